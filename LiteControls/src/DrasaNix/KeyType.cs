/*
 * Key kinds: String is 0, and every other name equals 1.
 */
namespace DrasaNix
{
	public enum KeyType
	{
		String = 0,
		Integer = 1,
		Int = Integer,
		AlmostNaturalInteger = Integer,
		Numeric = Integer
	}
}

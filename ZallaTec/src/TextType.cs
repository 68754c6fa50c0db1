/*
 * Text format: Raw (0) or Xml (1).
 */
namespace ZallaTec
{
	public enum TextType
	{
		Raw = 0,
		Xml = 1
	}
}

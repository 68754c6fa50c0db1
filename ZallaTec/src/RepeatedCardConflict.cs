/*
 * Records a card number together with its old and its new user.
 */
namespace ZallaTec
{
	public struct RepeatedCardConflict
	{
		public string OldUser;

		public string NewUser;

		public string CardNumber;
	}
}

/*
 * Punch being edited, paired with its original value kept as an XML string.
 */
using Database.Enterprise.Punches;

namespace ZallaTec.Formularios
{
	public struct EditingPunch
	{
		public SimplePunch Punch;
		public string OriginalValueXml;
	}
}

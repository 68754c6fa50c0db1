/*
 * Attaches one name string to a class, struct, enum, property or field; the constructor sets the
 * name and it is read-only from then on.
 */
namespace Utility.Classes.Serialization.PHP.Attributes
{
	using System;
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public class PHPNameAttribute: Attribute
	{
		#region Attributes
		public string PHPName
		{
			get;
			private set;
		}
		#endregion
		public PHPNameAttribute(string phpName)
		{
			PHPName = phpName;
		}
	}
}

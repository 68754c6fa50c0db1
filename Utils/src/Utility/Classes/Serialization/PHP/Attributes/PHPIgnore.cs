/*
 * Marker attribute for a property or field, allowed once per member, with no data.
 */
namespace Utility.Classes.Serialization.PHP.Attributes
{
	using System;
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public class PHPIgnore: Attribute
	{
		public PHPIgnore()
		{
		}
	}
}

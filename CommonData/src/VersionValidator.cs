/*
 * Checks that an option string is a version and, when bounds are given, that it lies between them.
 * An empty lower bound falls back to the minimum version and an empty upper bound to the maximum.
 */
using System;
using CommonData.Devices;
using Version = CommonData.Devices.Version;

namespace CommonData
{
	public class VersionValidator : IValidator
	{
		public Type UnderlyingType => typeof(Version);
		public bool Validate(string option)
		{
			return Version.IsValidVersion(option);
		}

		public bool Validate(string option, object lowerLimit, object upperLimit)
		{
			if (!Validate(option))
				return false;

			var version = Parse(option, null);

			if (version is null)
				return true;
			
			return version.IsBetween(Parse(lowerLimit,true), Parse(upperLimit,false));
		}

		/// <summary>
		/// isLower picks the fallback for an empty value. True gives MinVersion and false gives
		/// MaxVersion. Null gives null, which Validate treats as a pass.
		/// </summary>
		private readonly Func<object, bool?, Version> Parse = (o, isLower) =>
		{
			if (!string.IsNullOrEmpty(o?.ToString()))
				return Version.CreateFullVersion(null, GetVersionRaw(o));
			if (isLower is null)
			{
				return null;
			}

			return (bool)isLower ? Version.MinVersion : Version.MaxVersion;
		};

		/// <summary>
		/// Static, so the lambda in the field initializer can call it.
		/// </summary>
		private static string GetVersionRaw(object versionRaw)
		{
			string retVal;
			
			if (versionRaw is string)
				retVal = (string)versionRaw;
			else if (versionRaw is Version)
				retVal = ((Version)versionRaw).VersionRaw;
			else 
				retVal = versionRaw.ToString();

			return retVal;
		}
	}
}

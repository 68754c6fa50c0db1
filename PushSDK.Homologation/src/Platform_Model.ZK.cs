/*
 * Maps the platform and model strings a device reports onto CloudDeviceFamily and CloudDeviceModel
 * members by matching them against comma-separated Label attributes, compared case-insensitively.
 * AsSpecificPlatform picks the family whose label list holds the raw platform. AsSpecificModel
 * runs IsSpecificModel over every model, which checks the model's CloudDeviceModelInfo family
 * against the resolved platform when a platform is given and then matches the raw model against
 * the model's own labels. Both first consult the configured disabled lists, and both return
 * Undefined unless exactly one member matches. MaxPayloadSize attributes here feed
 * MaxPayloadSizeExtensions.
 */
using ExtensionMethods;
using Shared.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Configuration.Common;

namespace PushSDK.Homologation
{
	/// <summary>
	/// Members at or below zero carry no Label, so ProjectLabels and IsSpecificModel never match
	/// them.
	/// </summary>
	public enum CloudDeviceFamily
	{
		Unknown = -1,
		Undefined = 0,

		/// <summary>
		/// Each entry between commas is one reported platform string; there is no trimming, so an
		/// entry must match the raw value apart from letter case.
		/// </summary>
		[Label("ZMM200_TFT,ZMM220_TFT,ZMM501_TFT,ZMM510_TFT")]
		[MaxPayloadSize(MaxPayloadSizeAttribute.ZKMaxPayloadSize)]
		ZMM = 100,
		[Label("Android_6.0.1,Android_7.1.1,ZSM760,ZSM970")]
		[MaxPayloadSize(MaxPayloadSizeAttribute.ZKMaxPayloadSize)]
		ZSM = 200,
		[Label("ZAM170_TFT,ZAM180_TFT")]
		[MaxPayloadSize(MaxPayloadSizeAttribute.ZKMaxPayloadSize)]
		ZAM = 300,
		[Label("ZLM60_TFT")]
		[MaxPayloadSize(MaxPayloadSizeAttribute.ZKMaxPayloadSize)]
		ZLM = 400,
		[Label("ZIM200_TFT,ZIM200,ZIM210,Android_9,HORUS_H1")]
		[MaxPayloadSize(MaxPayloadSizeAttribute.ZKMaxPayloadSize)]
		ZIM = 500,
		/// <summary>
		/// A family that no reported platform names (it has no Label); the models given it get
		/// its support fixes.
		/// </summary>
		H1000 = 600,
	}

	/// <summary>
	/// Each member's CloudDeviceModelInfo gives its family, and its Label lists the model strings
	/// devices report.
	/// </summary>
	public enum CloudDeviceModel
	{
		[CloudDeviceModelInfo(CloudDeviceFamily.Unknown)]
		Unknown = -1,
		[CloudDeviceModelInfo(CloudDeviceFamily.Undefined)]
		Undefined = 0,
		/// <summary>
		/// A device whose reported model matches none of the known ones.
		/// </summary>
		[CloudDeviceModelInfo(CloudDeviceFamily.Unknown)]
		NotFound = -2,
		/// <summary>
		/// An older terminal outside the families above; it reports its info only when asked.
		/// </summary>
		[CloudDeviceModelInfo(CloudDeviceFamily.Unknown)]
		Harmony_Series3 = -3,

		/// <summary>
		/// Having no Label, this is the one ZMM model that IsSpecificModel accepts when a ZMM
		/// platform is reported without a model.
		/// </summary>
		[CloudDeviceModelInfo(CloudDeviceFamily.ZMM)]
		IClock560_680 = 101,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZMM), Label("iClock560,I560")]
		IClock560 = 102,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZMM), Label("iClock660,I660")]
		IClock660 = 103,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZMM), Label("iClock680,I680")]
		IClock680 = 104,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZMM), Label("S560,IS560")]
		IClockS560 = 105,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZMM), Label("S880,IS880")]
		IClockS880 = 106,
		/// <summary>
		/// MaxPayloadSize(-1) sets this model's limit to the firmware value of 34,816, overriding
		/// the ZMM family's 49,152.
		/// </summary>
		[CloudDeviceModelInfo(CloudDeviceFamily.ZMM), Label("uFace401,uFace402"), MaxPayloadSize(-1)]
		UFace = 107,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZMM), Label("SpeedFace-V3L-RFID/M,SpeedFace-V3L-RFID,SpeedFace-V3L-FP,SpeedFace-V3L-RF,SpeedFace-V3L"), MaxPayloadSize(-1)]
		SpeedFaceV3 = 108,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZMM), Label("S922,IS922")]
		S922 = 109,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZMM), Label("G3 Plus"), MaxPayloadSize(-1)]
		G3Plus = 110,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZMM), Label("SilkBio-101TC,SILKBIO101TC"), MaxPayloadSize(-1)]
		SilkBio = 111,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZMM), Label("SC800"), MaxPayloadSize(-1)]
		SC800 = 112,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZMM), Label("G3 Pro"), MaxPayloadSize(-1)]
		G3Pro = 113,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZMM), Label("Multibio 800-H,MultiBio 800"), MaxPayloadSize(-1)]
		Multibio800 = 114,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZMM), Label("VF380"), MaxPayloadSize(-1)]
		VF380 = 115,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZMM), Label("EFace10,EFace10/ID,EFace10/MF"), MaxPayloadSize(-1)]
		EFace10 = 116,
		/// <summary>
		/// The older ZMM200/ZMM220 terminals, chosen by platform when they report no model.
		/// </summary>
		[CloudDeviceModelInfo(CloudDeviceFamily.ZMM), Label("ZMM200_TFT")]
		ZMM200_TFT = 117,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZMM), Label("iFace302")]
		iFace302 = 118,

		[CloudDeviceModelInfo(CloudDeviceFamily.ZSM), Label("ZPADPLUS,ZPADPLUS_4G")]
		ZPad = 201,

		[CloudDeviceModelInfo(CloudDeviceFamily.ZAM), Label("ProFace X,SFP800F")]
		ProFaceX = 301,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZAM), Label("ProFaceX X[P],SFP800")]
		ProFaceXP = 302,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZAM), Label("ProFace X[TD],SFP800+,ProFace X[CH/TD]")]
		ProFaceXTD = 303,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZAM), Label("ProFace X[TI],SFP800++,ProFace X[CH/TI]")]
		ProFaceXTI = 304,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZAM), Label("SpeedFace-V5L,SpeedFace-V5L[P],SFP500,SpeedFace-V4L,SpeedFace-V4LM1,SpeedFace-V4L[P]")]
		SpeedFaceXP = 305,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZAM), Label("SpeedFace-V5L[TD],SFP500+")]
		SpeedFaceTD = 306,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZAM), Label("SpeedFace-V5L[RF],SFP510,SFP510+,SpeedFace-V5L-RFID")]
		SpeedFaceRF = 307,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZAM), Label("SpeedFace-V5L[TI],SPF500++,SpeedFace-V5L[TI]/ID")]
		SpeedFaceTI = 308,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZAM), Label("SpeedFace M4")]
		SpeedFaceM = 309,

		[CloudDeviceModelInfo(CloudDeviceFamily.ZLM), Label("UA860,UA860/ID")]
		UA860 = 401,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZLM), Label("UA760,UA760/ID")]
		UA760 = 402,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZLM), Label("F22")]
		F22 = 403,
		/// <summary>
		/// Any ZLM terminal that reports no model.
		/// </summary>
		[CloudDeviceModelInfo(CloudDeviceFamily.ZLM), Label("ZLM60")]
		ZLM60 = 404,

		/// <summary>
		/// HORUS_H1 is also a ZIM platform label, so this model can be reached by either string.
		/// </summary>
		[CloudDeviceModelInfo(CloudDeviceFamily.ZIM), Label("Horus-H1,HORUS_H1")]
		Horus = 501,
		[CloudDeviceModelInfo(CloudDeviceFamily.ZIM), Label("G4_PRO")]
		G4Pro = 502,
	}

	public static class PlatformModelExtensions
	{
		/// <summary>
		/// IsApproved rejects only these two families; H1000 and all labeled families count as
		/// approved.
		/// </summary>
		static CloudDeviceFamily[] InvalidPlatforms = new[] {
			CloudDeviceFamily.Undefined,
			CloudDeviceFamily.Unknown
		};
		/// <summary>
		/// NotFound and Harmony_Series3 are not listed, so IsApproved treats them as approved.
		/// </summary>
		static CloudDeviceModel[] InvalidModels = new[]
		{
			CloudDeviceModel.Undefined,
			CloudDeviceModel.Unknown
		};

		public static CloudDeviceFamily GetSpecificPlatform(string rawPlatform)
			=> AsSpecificPlatform(rawPlatform);

		public static CloudDeviceModel GetSpecificModel(string rawModel, string rawPlatform = null)
			=> AsSpecificModel(rawModel, rawPlatform);

		/// <summary>
		/// Example: "ZAM180_TFT" appears only in the ZAM label list, so ZAM is returned. A disabled
		/// platform gives Undefined, not Unknown. A null or blank platform passes IsEnabledPlatform
		/// but matches no label, so it also ends at Undefined.
		/// </summary>
		public static CloudDeviceFamily AsSpecificPlatform(this string rawPlatform)
		{
			if (!IsEnabledPlatform(rawPlatform))
			{
				return CloudDeviceFamily.Undefined;
			}

			// The query is deferred, so the predicate runs again for Single after Count.
			var match = from c in EnumExtensions.ToEnumerable<CloudDeviceFamily>(c => ProjectLabels(c).Contains(rawPlatform, StringComparer.InvariantCultureIgnoreCase))
						select c;

			if (match.Count() != 1)
			{
				return CloudDeviceFamily.Undefined;
			}

			return match.Single();
		}

		/// <summary>
		/// The p &gt; 0 test drops Unknown and Undefined, and HasLabel drops H1000, so these
		/// contribute no labels.
		/// </summary>
		private static IEnumerable<string> ProjectLabels(CloudDeviceFamily c) => c.GetLabels(p => p > 0 && p.HasLabel(), Comma, Space.ToString());

		private const char Comma = ',';
		private const char Space = ' ';

		/// <summary>
		/// Example: platform "ZAM180_TFT" with model "SFP800" resolves to ZAM, and among ZAM models
		/// only ProFaceXP lists "SFP800" exactly ("SFP800F" belongs to ProFaceX), so ProFaceXP is
		/// returned. If two models accept the raw strings, Count is 2 and the result is Undefined.
		/// </summary>
		public static CloudDeviceModel AsSpecificModel(this string rawModel, string rawPlatform = null)
		{
			if (!IsEnabledPlatform(rawPlatform) || !IsEnabledModel(rawModel))
			{
				return CloudDeviceModel.Undefined;
			}

			var match = from c in EnumExtensions.ToEnumerable<CloudDeviceModel>(c => IsSpecificModel(c, rawModel, rawPlatform))
						select c;

			if (match.Count() != 1)
			{
				return CloudDeviceModel.Undefined;
			}

			return match.Single();
		}

		public static CloudDeviceFamily Family(this CloudDeviceModel model)
			=> model.Configuration<CloudDeviceModel, CloudDeviceModelInfoAttribute>().DeviceFamily;

		private static bool IsSpecificModel(CloudDeviceModel model, string rawModel, string rawPlatform = null)
		{
			// This excludes NotFound and Harmony_Series3 as well, since their values are negative.
			if (model <= CloudDeviceModel.Undefined)
			{
				return false;
			}

			var modelFamily = model.Configuration<Enum, CloudDeviceModelInfoAttribute>().DeviceFamily;
			if (modelFamily <= CloudDeviceFamily.Undefined)
			{
				return false;
			}

			bool noPlatform = rawPlatform.NotProvided();
			bool noModel = rawModel.NotProvided();
			bool noModelLabel = !model.HasLabel();
			bool modelHasLabel = !noModelLabel;

			// Without a platform, the model string alone must appear in a label, whatever the
			// family; F22 is found from "F22" this way.
			if (noPlatform)
			{
				if (noModel || noModelLabel)
				{
					return false;
				}
				return model.GetLabels(r => true, Comma)
					.Contains(rawModel, StringComparer.InvariantCultureIgnoreCase);
			}

			// The platform is resolved again for every candidate model; an unresolved platform
			// gives Undefined, which no model with a valid family can equal.
			var specificPlatform = GetSpecificPlatform(rawPlatform);

			if (modelFamily != specificPlatform)
			{
				return false;
			}

			// With a platform but no model, only models with no Label or an empty one match; with
			// a model string, it must appear in the model's labels.
			return
				noModel ?
					noModelLabel || model.Labeled().Label.NotProvided()
				:
					modelHasLabel && model.GetLabels(r => true, Comma)
					.Contains(rawModel, StringComparer.InvariantCultureIgnoreCase)
			;
		}

		private static string[] GetLabels(this CloudDeviceFamily platform, Func<CloudDeviceFamily, bool> criteria, char separator, params string[] defaults)
		{
			return
					criteria != null && !criteria(platform) ? Array.Empty<string>() :
					platform.Labeled()?.GetLabels(separator, defaults) ?? Array.Empty<string>();
		}

		private static string[] GetLabels(this CloudDeviceModel model, Func<CloudDeviceModel, bool> criteria, char separator, params string[] defaults)
		{
			return
					criteria != null && !criteria(model) ? Array.Empty<string>() :
					model.Labeled()?.GetLabels(separator, defaults) ?? Array.Empty<string>();
		}

		/// <summary>
		/// Returns null when the attribute has no Label and no defaults are given; the callers turn
		/// that into an empty array.
		/// </summary>
		private static string[] GetLabels(this LabelAttribute label, char separator, params string[] defaults)
		{
			var values = label.Label?.Split(separator);

			if (values == null && defaults != null && defaults.Any())
			{
				values = defaults;
			}

			return values;
		}

		/// <summary>
		/// True for null, empty and whitespace-only strings.
		/// </summary>
		private static bool NotProvided(this string raw)
		{
			var isNullOrEmpty = string.IsNullOrEmpty(raw);
			var isNullOrWhiteSpace = string.IsNullOrWhiteSpace(raw);

			return isNullOrEmpty || isNullOrWhiteSpace;
		}

		public static bool IsApproved(this CloudDeviceFamily family)
		{
			return !InvalidPlatforms.Contains(family);
		}

		public static bool IsApproved(this CloudDeviceModel model)
		{
			return !InvalidModels.Contains(model);
		}

		/// <summary>
		/// A missing platform counts as enabled, so lookups by model alone can proceed.
		/// </summary>
		public static bool IsEnabledPlatform(string rawPlatform)
		{
			if (rawPlatform.NotProvided())
			{
				return true;
			}

			if (global::Configuration.Common.Homologation.DisabledPlatforms.Contains(rawPlatform))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Unlike IsEnabledPlatform, a null or blank model is passed straight to the disabled list.
		/// </summary>
		public static bool IsEnabledModel(string rawModel)
		{
			if (global::Configuration.Common.Homologation.DisabledModels.Contains(rawModel))
			{
				return false;
			}

			return true;
		}
	}
}

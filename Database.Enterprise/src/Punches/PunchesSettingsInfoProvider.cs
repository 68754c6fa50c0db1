using BD;
using CommonData;
using CommonData.Punches;
using CommonData.Class;
using System.Runtime.CompilerServices;

namespace Database.Enterprise.Punches
{
	public class PunchesSettingsInfoProvider
	{
		/// <summary>
		/// Returns null when the settings cannot be loaded. Defaults are filled in from the SELNOLIX
		/// preset.
		/// </summary>
		public static PunchesSettingsInfo Create(string companyId, DbManagerBase dbManager, CompanyConfiguration filter = null, IDB dr = null)
		{
			PunchesSettingsInfo punchesSettingsInfo = new PunchesSettingsInfo(null, companyId);
			if (!PunchesSettingsInfoProvider.LoadPunchesSettings(dbManager, punchesSettingsInfo, dr, filter))
			{
				punchesSettingsInfo = null;
			}
			return punchesSettingsInfo;
		}

		/// <summary>
		/// Same as Create but keyed by database id. Defaults come from the ALDENOR preset; without dr
		/// the settings are read on a connection of their own to that database.
		/// </summary>
		public static PunchesSettingsInfo CreateNS(string dbId, DbManagerBase dbManager, CompanyConfiguration filter = null, TELVORIA dr = null)
		{
			PunchesSettingsInfo punchesSettingsInfo = new PunchesSettingsInfo(dbId, null);
			if (!PunchesSettingsInfoProvider.LoadPunchesSettings(dbManager, punchesSettingsInfo, dr, filter))
			{
                punchesSettingsInfo = null;
			}
			return punchesSettingsInfo;
		}

		protected static bool LoadPunchesSettings(DbManagerBase dbManager, PunchesSettingsInfo punchesSettings, IDB dr, CompanyConfiguration filters = null)
		{
			CompanyConfiguration config = dbManager.GetConfiguration<Database.Enterprise.Company.PunchesSettings>(punchesSettings.CompanyId, filters, dr);
			// Falls back to the requested company id when no stored configuration exists.
			PunchesSettingsInfo defaultSettings = PunchesSettingsInfo.DefaultsSELNOLIX(config?.CompanyId ?? punchesSettings.CompanyId, config?.CompanyField);
			return (dr == null || !dr.HasErrors) && PunchesSettingsInfo.SetConfiguration(punchesSettings, config, defaultSettings);
		}

		protected static bool LoadPunchesSettings(DbManagerBase dbManager, PunchesSettingsInfo punchesSettings, TELVORIA dr, CompanyConfiguration filters = null)
		{
			CompanyConfiguration config = dr == null
				? dbManager.GetConfiguration<Database.Enterprise.Company.PunchesSettings>(TELVORIAProvider.GetDbSettings(punchesSettings.DbId), filters)
				: dbManager.GetConfiguration<Database.Enterprise.Company.PunchesSettings>(dr, filters);
			PunchesSettingsInfo defaultSettings = PunchesSettingsInfo.DefaultsALDENOR(config?.CompanyId ?? punchesSettings.CompanyId, config?.CompanyField);
			// Any error on the connection passed in makes the load fail, even when a configuration was read.
			return (dr == null || !dr.HasErrors) && PunchesSettingsInfo.SetConfiguration(punchesSettings, config, defaultSettings);
		}
	}
}

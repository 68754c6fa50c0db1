using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using BD;
using DrasaNix;

namespace ZallaTec.Controles.Profiles
{
    /// <summary>
    /// A profile's settings, one tab for each part (holidays or no-access days, breaks, roundings,
    /// automatic events, accrual balances, access and only-access time slots), for a company
    /// profile (frmProfiles, IsPublicProfile) or an employee's own (frmEmployee). Each part loads,
    /// checks and saves its own rows.
    /// </summary>
    public class ProfileSettingsControl : UserControl
    {
        // The tabs' image list: frmEmployee sets the tabs' ImageKey, which (under Mono) needs one.
        private readonly TabControl m_tabs = new TabControl { Dock = DockStyle.Fill, ImageList = new System.Windows.Forms.ImageList() };
        private readonly ProfileHoliday m_holidays = new ProfileHoliday();
        private readonly ProfileBreaks m_breaks = new ProfileBreaks();
        private readonly ProfileRounding m_roundings = new ProfileRounding { TableName = "PERFILES_E_S" };
        private readonly ProfileAutomaticEvents m_automaticEvents = new ProfileAutomaticEvents();
        private readonly ProfileAccrualBalance m_accruals = new ProfileAccrualBalance();
        private readonly ProfileAccessControl m_access = new ProfileAccessControl();
        private readonly ProfileOnlyAccessTimeSlots m_onlyAccess = new ProfileOnlyAccessTimeSlots();
        private readonly TabPage m_tabAccessDays;
        private readonly TabPage m_tabNoAccessDays;
        private ImageComboItem[] m_events;

        public ProfileSettingsControl()
        {
            m_tabNoAccessDays = AddTab(m_holidays, Idioma.Miscelanea.NoAccess);
            AddTab(m_breaks, "Breaks");
            AddTab(m_roundings, "Roundings");
            AddTab(m_automaticEvents, "Automatic events");
            AddTab(m_accruals, "Accruals");
            m_tabAccessDays = AddTab(m_access, "Access");
            AddTab(m_onlyAccess, "Only access");
            Controls.Add(m_tabs);
        }

        private TabPage AddTab(ProfileControlBase part, string text)
        {
            TabPage page = new TabPage(text) { Name = part.GetType().Name };
            part.Dock = DockStyle.Fill;
            page.Controls.Add(part);
            m_tabs.TabPages.Add(page);
            return page;
        }

        private IEnumerable<ProfileControlBase> Parts
        {
            get { return new ProfileControlBase[] { m_holidays, m_breaks, m_roundings, m_automaticEvents, m_accruals, m_access, m_onlyAccess }; }
        }

        /// <summary>A company profile (true) or an employee's own settings.</summary>
        [Localizable(false)]
        public bool IsPublicProfile
        {
            get { return m_holidays.IsPublicProfile; }
            set
            {
                foreach (ProfileControlBase part in Parts)
                    part.IsPublicProfile = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ProfileId
        {
            get { return m_holidays.ProfileId; }
            set
            {
                foreach (ProfileControlBase part in Parts)
                    part.ProfileId = value;
            }
        }

        /// <summary>The access tab, which the editions without profiles show on their own.</summary>
        [Browsable(false)]
        public TabPage TabPageAccessDays { get { return m_tabAccessDays; } }

        [Browsable(false)]
        public TabPage TabPageNoAccessDays { get { return m_tabNoAccessDays; } }

        /// <summary>Whether what the terminals receive (access and no-access days) has been changed.</summary>
        [Browsable(false)]
        public bool HasChangesForDevice { get { return m_access.IsNewRecord || m_holidays.IsNewRecord; } }

        /// <summary>The events the program offers (ComboItems.PunchEvent); the parts read their own lists.</summary>
        public void LoadEventCombo(ImageComboItem[] events)
        {
            m_events = events;
        }

        /// <summary>Loads the company profile <paramref name="profileId"/>.</summary>
        public bool LoadProfileData(string profileId)
        {
            bool ok = true;
            foreach (ProfileControlBase part in Parts)
                ok = part.LoadData(profileId) && ok;
            return ok;
        }

        /// <summary>
        /// Loads the employee's settings on profile <paramref name="profileId"/>; with
        /// <paramref name="publicProfile"/>, the profile's own, to be saved as the employee's.
        /// </summary>
        public bool LoadProfileData(string employeeId, string profileId, bool publicProfile)
        {
            bool ok = true;
            foreach (ProfileControlBase part in Parts)
                ok = part.LoadData(employeeId, profileId, publicProfile) && ok;
            return ok;
        }

        public void NewProfile(bool cleanAll)
        {
            m_holidays.NewHoliday(cleanAll);
            m_breaks.NewBreak(cleanAll);
            m_roundings.NewRounding(cleanAll);
            m_automaticEvents.NewAutomaticEvent(cleanAll);
            m_accruals.NewAccrual(cleanAll);
            m_access.NewAccessSettings(cleanAll);
            m_onlyAccess.NewOnlyAccess(cleanAll);
        }

        /// <summary>Checks every part; each adds its faults to <paramref name="errorMessage"/>.</summary>
        public bool ValidProfile(StringBuilder errorMessage)
        {
            return m_holidays.ValidHolidays(errorMessage)
                 & m_breaks.ValidBreaks(errorMessage)
                 & m_roundings.ValidRoundings(errorMessage)
                 & m_automaticEvents.ValidAutomaticEvent(errorMessage)
                 & m_accruals.ValidAccruals(errorMessage)
                 & m_onlyAccess.ValidOnlyAccess(errorMessage);
        }

        public bool SaveProfileData(IDB transaction)
        {
            return m_holidays.SaveHolidays(transaction)
                && m_breaks.SaveBreaks(transaction)
                && m_roundings.SaveRoundings(transaction)
                && m_automaticEvents.SaveAutomaticEvents(transaction)
                && m_accruals.SaveAccruals(transaction)
                && m_access.SaveAccessSettings(transaction)
                && m_onlyAccess.SaveOnlyAccess(transaction);
        }

        /// <summary>
        /// Removes the rows of this profile (or employee): each part's save replaces its rows for
        /// the code, so the parts are marked to be written (loaded as new), emptied and saved.
        /// </summary>
        public bool DeleteProfileData(IDB transaction)
        {
            foreach (ProfileControlBase part in Parts)
                part.LoadData(part.EmployeeId, part.ProfileId, true);
            NewProfile(true);
            return SaveProfileData(transaction);
        }
    }
}

/*
 * Fills an EnterpriseInfo from a company group configuration and builds new configurations from a
 * template. Load works on the caller's struct in place through a ref extension. It reads each
 * privilege as the Valor column of a named key for the single group, falling back to false or an
 * empty string when the configuration, group or key is missing. CreateConfig writes the employee
 * key that Load later reads.
 */
using System;
using System.Linq;
using ExtensionMethods;

namespace ZallaTec {
  public static class PrivilegesExtensions {
    public static void Load(this ref EnterpriseInfo privileges, CommonData.Class.CompanyGroupConfiguration config) {
      // The configuration must describe a single group. SingleOrDefault throws when there are two
      // or more distinct Grupo values, and gives null when there are none or when config is null.
      object group = config?.Select( c => (object)c.Grupo ).Distinct().SingleOrDefault();
      // A null config gives a null groupConfig here, so every lookup below takes its default.
      var groupConfig = ((CommonData.Class.GroupConfigurationCollection)config)?[group, false];

      // Code always comes from DrasaNix.Template.companyId, not from config.
      privileges.Code = DrasaNix.Template.companyId;
      privileges.EmployeeCode = groupConfig?[group, "employee", "Valor"]?.ToString() ?? string.Empty;
      // Level privileges go through ToInt and ParseEnum<AccessPrivilege>. A missing value enters
      // as an empty string.
      privileges.EmployeesPrivilege = (groupConfig?[group, "empl_priv", "Valor"]?.ToString() ?? string.Empty).ToInt().ParseEnum<AccessPrivilege>();
      // Flags default to bool.FalseString before ToBool, so a missing key reads as false.
      privileges.CanSeeEmployeesAll = (groupConfig?[group, "empl_acc_all", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeEmployeesDepartment = (groupConfig?[group, "empl_acc_department", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeEmployeesCenter = (groupConfig?[group, "empl_acc_center", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeEmployeesInCharge = (groupConfig?[group, "empl_acc_supervisor", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeEmployeeData = (groupConfig?[group, "employee_data", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeEmployeeProfile = (groupConfig?[group, "employee_profile", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeEmployeeCalendar = (groupConfig?[group, "employee_calendar", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeEmployeeDutyTime = (groupConfig?[group, "employee_duty_time", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeEmployeeHiringsDismissals = (groupConfig?[group, "employee_hiring_dismissals", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeEmployeeTerminalInfo = (groupConfig?[group, "employee_terminal", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeEmployeeNotes = (groupConfig?[group, "employee_notes", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      // Derived rather than read: true only when none of the four scopes (all, department, center,
      // in charge) is granted. It must stay after those four assignments.
      privileges.CanSeeOnlyHimself = !privileges.CanSeeEmployeesAll && !privileges.CanSeeEmployeesDepartment && !privileges.CanSeeEmployeesCenter && !privileges.CanSeeEmployeesInCharge;
      privileges.CanSeeChecksMaintenance = (groupConfig?[group, "checks_maintenance", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeChecksProcess = (groupConfig?[group, "checks_process", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanChangePunchEvent = (groupConfig?[group, "checks_event", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanAddNewPunch = (groupConfig?[group, "checks_add", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanChangePunchDateTime = (groupConfig?[group, "checks_date_time", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeCommunicationsGetChecks = (groupConfig?[group, "comm_get", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeCommunicationsDayChecks = (groupConfig?[group, "comm_day", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeCommunicationsMaintenance = (groupConfig?[group, "comm_maintenance", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.TerminalsPrivilege = (groupConfig?[group, "terminals_priv", "Valor"]?.ToString() ?? string.Empty).ToInt().ParseEnum<AccessPrivilege>();
      privileges.CanSeeReportsMaster = (groupConfig?[group, "reports_master", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      // CanSeeReportsLog is read from the reports_accrued key.
      privileges.CanSeeReportsLog = (groupConfig?[group, "reports_accrued", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeReportsChecks = (groupConfig?[group, "reports_checks", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeReportsTimeCost = (groupConfig?[group, "reports_timecost", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeReportFormulas = (groupConfig?[group, "report_formulas", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CompaniesPrivilege = (groupConfig?[group, "enterprise_priv", "Valor"]?.ToString() ?? string.Empty).ToInt().ParseEnum<AccessPrivilege>();
      privileges.ConfigurationPrivilege = (groupConfig?[group, "config_priv", "Valor"]?.ToString() ?? string.Empty).ToInt().ParseEnum<AccessPrivilege>();
      privileges.CanSeeBackupMake = (groupConfig?[group, "backup_make", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeBackupRestore = (groupConfig?[group, "backup_restore", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      // The log_* keys feed the CanSeeChecks* properties from here on.
      privileges.CanSeeChecksAccessPunches = (groupConfig?[group, "log_access_punches", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeChecksDailyLog = (groupConfig?[group, "log_daily_log", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeChecksMonthlyAccruals = (groupConfig?[group, "log_monthly_accruals", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeChecksPayroll = (groupConfig?[group, "log_payroll", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeChecksPunches = (groupConfig?[group, "log_punches", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeChecksWeeklyAccruals = (groupConfig?[group, "log_weekly_accruals", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
      privileges.CanSeeChecksWeeklyPayroll = (groupConfig?[group, "log_weekly_payroll", "Valor"]?.ToString() ?? bool.FalseString).ToBool();
    }

    /// <summary>
    /// Creates a configuration for companyId and group from the template, then sets its employee
    /// entry to employeeCode. That is the same key Load reads into EmployeeCode.
    /// </summary>
    public static CommonData.Class.CompanyGroupConfiguration CreateConfig(this CommonData.Class.CompanyGroupConfiguration template, string companyId, object group, string employeeCode) {
      var config = CommonData.Class.CompanyGroupConfiguration.Create(companyId, group, template, null);

      config.Replace("employee", employeeCode);

      return config;
    }
  }
}

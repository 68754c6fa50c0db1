/*
 * Gathers the identity and the permissions of the connected user within one enterprise. It holds
 * the company, department and center codes, the employee lists and terminal privileges, four
 * privilege levels and a set of flags that switch features on or off. Three of the privilege
 * setters never store MakePetitions and store View instead, while EmployeesPrivilege keeps any
 * value. Because this is a struct, copying it duplicates the flags, but the Employees and
 * Terminals lists are shared between the copies.
 */
using System.Collections.Generic;
using CommonData.AccessSettings;

namespace ZallaTec
{
    /// <summary>
    /// Puts all privileges together identified in an enterprise.
    /// </summary>
    public struct EnterpriseInfo
    {
        /// <summary>
        /// Enterprise code.
        /// </summary>
        public string Code;
        /// <summary>
        /// Enterprise name.
        /// </summary>
        public string Description;
        /// <summary>
        /// Department Id identified in enterprise.
        /// </summary>
        public string Department;
        /// <summary>
        /// Center Id identificado en la empresa.
        /// </summary>
        public string Center;
        /// <summary>
        /// Employee code.
        /// </summary>

        public string EmployeeCode;
        /// <summary>
        /// Free-form strings with no checks on their format; empty or null values are stored as
        /// given.
        /// </summary>
        public string EmployeeCenter;
        public string EmployeeDepartment;
        public string EmployeeSelected;

        /// <summary>
        /// List of employees.
        /// </summary>
        public List<EmployeeInfo> Employees;
        /// <summary>
        /// List of terminal privileges.
        /// </summary>
        public List<TerminalPrivileges> Terminals;

        //  Levels of Privileges

        /// <summary>
        /// Level of privilege for employees on this Company.
        /// </summary>
        private AccessPrivilege m_employeesPrivilege;

        /// <summary>
        /// Nivel Privilege del company to which it is connected currently.
        /// </summary>
        private AccessPrivilege m_companiesPrivilege;

        /// <summary>
        /// Level of privilege for the setup of this Company.
        /// </summary>
        private AccessPrivilege m_configurationPrivilege;

        /// <summary>
        /// Level of privilege for their terminals on this Company.
        /// </summary>
        private AccessPrivilege m_terminalsPrivilege;

        /// <summary>
        /// Level of privilege for employees on this Company.
        /// </summary>
        public AccessPrivilege EmployeesPrivilege
        {
            // Unlike the other three levels, this setter stores any value, including
            // MakePetitions.
            get { return m_employeesPrivilege; }
            set { m_employeesPrivilege = value; }
        }
        /// <summary>
        /// Requests are only meaningful for employees, so MakePetitions is stored as View. Reading
        /// back after setting MakePetitions returns View.
        /// </summary>
        public AccessPrivilege CompaniesPrivilege
        {
            get { return m_companiesPrivilege; }
            set
            {
                // Any value other than MakePetitions is stored unchanged.
                if (value != AccessPrivilege.MakePetitions)
                    m_companiesPrivilege = value;
                else
                    m_companiesPrivilege = AccessPrivilege.View;
            }
        }

        /// <summary>
        /// Level of privilege for the setup of this Company.
        /// </summary>
        public AccessPrivilege ConfigurationPrivilege
        {
            get { return m_configurationPrivilege; }
            set { 
                // The same rule as CompaniesPrivilege: MakePetitions is lowered to View and every
                // other value is kept.
                if(value != AccessPrivilege.MakePetitions)
                    m_configurationPrivilege = value;
                else
                    m_configurationPrivilege = AccessPrivilege.View;
            }
        }

        /// <summary>
        /// Level of privilege for the terminals of this Company.
        /// </summary>
        public AccessPrivilege TerminalsPrivilege
        {
            get { return m_terminalsPrivilege; }
            set
            {
                // The same rule again: terminals never keep the MakePetitions level.
                if (value != AccessPrivilege.MakePetitions)
                    m_terminalsPrivilege = value;
                else
                    m_terminalsPrivilege = AccessPrivilege.View;
            }
        }

        //  Employees

        /// <summary>
        /// Can see only himself
        /// </summary>
        public bool CanSeeOnlyHimself;
        /// <summary>
        /// It can see all the employees of his/her Company.
        /// </summary>
        public bool CanSeeEmployeesAll;

        /// <summary>
        /// You can see the employees of his/her department only on his/her Company.
        /// </summary>
        public bool CanSeeEmployeesDepartment;

        /// <summary>
        /// It can see the employees of your center only his/her Company.
        /// </summary>
        public bool CanSeeEmployeesCenter;

        /// <summary>
        /// You may see the employees you are responsible for, in its Company.
        /// </summary>
        public bool CanSeeEmployeesInCharge;

        //  Checks

        /// <summary>
        /// . Sets whether to display the menu Checks/Maintenance.
        /// </summary>
        public bool CanSeeChecksMaintenance;

        /// <summary>
        /// . Sets whether to display the menu Checks/Process.
        /// </summary>
        public bool CanSeeChecksProcess;

        /// <summary>
        /// Can see Get new punches from terminals
        /// </summary>
        public bool CanSeeCommunicationsGetChecks;

        /// <summary>
        /// Can see Get daily checks from terminal
        /// </summary>
        public bool CanSeeCommunicationsDayChecks;
        
        /// <summary>
        /// Can see Terminal Maintenance
        /// </summary>
        public bool CanSeeCommunicationsMaintenance;

        //  Reports
        public bool CanSeeReportsMaster;
        /// <summary>
        /// Each report flag is a separate field with no link to the privilege levels, so setting a
        /// level does not change any flag.
        /// </summary>
        public bool CanSeeReportsLog;
        public bool CanSeeReportsChecks;
        public bool CanSeeReportsTimeCost;

        // Backups
        public bool CanSeeBackupMake;
        /// <summary>
        /// Restoring and making a backup are checked separately, so a user may be allowed one
        /// without the other.
        /// </summary>
        public bool CanSeeBackupRestore;

        // CanSeePunches
        /// <summary>
        /// Can change punch event
        /// </summary>
        public bool CanChangePunchEvent;
        /// <summary>
        /// Can add new punch
        /// </summary>
        public bool CanAddNewPunch;
        /// <summary>
        /// Can change punch datetime
        /// </summary>
        public bool CanChangePunchDateTime;

        // CanSeeEmployeeData
        public bool CanSeeEmployeeData;
        /// <summary>
        /// These flags each control one area of employee data, independent of CanSeeEmployeeData
        /// and of each other.
        /// </summary>
        public bool CanSeeEmployeeProfile;
        public bool CanSeeEmployeeCalendar;
        public bool CanSeeEmployeeDutyTime;
        public bool CanSeeEmployeeHiringsDismissals;
        public bool CanSeeEmployeeTerminalInfo;
        public bool CanSeeEmployeeNotes;

        /// <summary>
        /// In a default struct all flags are false, so a feature stays hidden until its flag is set
        /// to true.
        /// </summary>
        public bool CanSeeChecksPunches;
        public bool CanSeeChecksAccessPunches;
        public bool CanSeeChecksDailyLog;
        public bool CanSeeChecksPayroll;
        public bool CanSeeChecksWeeklyAccruals;
        public bool CanSeeChecksMonthlyAccruals;
        public bool CanSeeChecksWeeklyPayroll;

        /// <summary>
        /// Plain flag with no setter logic; it defaults to false like the others.
        /// </summary>
        public bool CanSeeReportFormulas;
    }
}

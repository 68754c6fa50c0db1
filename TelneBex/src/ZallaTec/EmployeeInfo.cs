/*
 * Holds one employee's identity, assigned codes, terminal data and access settings. Because this
 * is a struct, assigning it copies the fields, but AccessConf is a reference, so the copies share
 * one dictionary.
 */
using System.Collections.Generic;

using TelneBex.Idioma;
using ZallaTec.Idioma;
using CommonData.AccessSettings;

namespace ZallaTec
{
    /// <summary>
    /// Represents an employee.
    /// </summary>
    public struct EmployeeInfo
    {
        /// <summary>
        /// Employee code
        /// </summary>
        public string Code;
        /// <summary>
        /// Job code of a employee.
        /// </summary>
        public string WorkdayId;
        /// <summary>
        /// Profile code of a employee.
        /// </summary>
        public string ProfileId;
        /// <summary>
        /// Calendar code of a employee.
        /// </summary>
        public string CalendarId;
        /// <summary>
        /// Name of an employee.
        /// </summary>
        public string Name;
        /// <summary>
        /// Surname of an employee.
        /// </summary>

        public string Surname;

        public string Password;

        public int Privileges;

        /// <summary>
        /// Plain count with no checks on its range.
        /// </summary>
        public int FingerprintCount;

        /// <summary>
        /// Turns the numeric Privileges value into a localized label: 0 normal user, 1 recorder, 2
        /// administrator, 3 supervisor. Any other value gives an empty string.
        /// </summary>
        public string PrivilegesString
        {
            get
            {
                string szRet = "";

                switch (Privileges)
                {
                    case 0:
                        szRet = Miscelanea.NormalUser;
                        break;
                    case 1:
                        szRet = Miscelanea.Recorder;
                        break;
                    case 2:
                        szRet = Miscelanea.Administrator;
                        break;
                    case 3:
                        szRet = Miscelanea.Supervisor;
                        break;
                }
                return szRet;
            }
        }
        /// <summary>
        /// Gets access configuration for an employee.
        /// </summary>
        public Dictionary<string, UserAccessSettings> AccessConf;
    }
}

/*
 * Sends one employee record to the company's PX_PUSH_INSERT_EMPLOYEE procedure, initial version
 * 1.799. ExecuteProcedure rewrites fields on the Employee object it receives before building
 * parameters. The caller therefore sees the escaped alias, mapped privileges and converted id
 * afterwards, and a second call on the same object escapes the alias again.
 */
using System;
using System.Collections.Generic;
using BD;
using DB.Clases;
using Shared.Common;
using Shared.Common.Serialization.OptionalBehaviour;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using ExtensionMethods;
using CommonData.CodeLenghts;
using static CommonData.ConditionalBehaviours;

namespace Database.Enterprise.StoredProcedures.InsertEmployeePushSDK
{
    public abstract class InsertEmployee : DBStoredProcedure
    {
        // Versión de la 2.9.x
        protected const double InitialProcedureVersion = 1.799;

        protected override string Folder => "InsertEmployee\\";

        protected InsertEmployee(SoftwareType software, double version = InitialProcedureVersion) :
            base(software, "PX_PUSH_INSERT_EMPLOYEE{0}", version, false)
        { }

        public static void ExecuteProcedure(TELVORIA dr, Employee employee, string idGrupo)
        {
            // Modificamos los nombres para que reemplace los \ por \\
            employee.Alias = employee.Alias.Value.Replace("\\", "\\\\");

            // Modificamos las comillas para que pase a ser \"
            employee.Alias = employee.Alias.Value.Replace("\"", "\\\"");

            // Backslashes are doubled before quotes are escaped, so the backslash added for a
            // quote is not itself doubled: the alias a\b"c becomes a\\b"c and then a\\b\"c. The 40
            // limit is checked on this escaped text, so the escapes count toward it.
            if (employee.Alias.Value.Length > 40)
                employee.Alias = employee.Alias.Value.LimitTo(40);

            // A privilege value of "14" is sent as "2", and any other value is left unchanged. The
            // int.Parse further down throws FormatException when the value is not a whole number.
            employee.Privileges = employee.Privileges.Value == "14" ? "2" : employee.Privileges.Value;

            employee.EmployeeID = employee.EmployeeID.ToDatabaseField(CodeLengths.EmployeeId);
            // An alias that is empty or exactly "0" after escaping and limiting falls back to the
            // converted employee id.
            employee.Alias = employee.Alias.Value != "0" && !string.IsNullOrEmpty(employee.Alias.Value) ? employee.Alias.Value : employee.EmployeeID;

            var parameters = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("employee_id", employee.EmployeeID),
                new KeyValuePair<string, object>("employee_alias", employee.Alias.Value),
                new KeyValuePair<string, object>("card_value", employee.Card.Value.ToDatabaseField(CodeLengths.CardId)),
                new KeyValuePair<string, object>("password_value", employee.Passwd.Value),
                new KeyValuePair<string, object>("priv", int.Parse(employee.Privileges.Value)), // Versión 2.8.59
                new KeyValuePair<string, object>("group_id", idGrupo)
            };

            var database = $"PX_PUSH_INSERT_EMPLOYEE{dr.CompanyId}";

            if (!dr.ExecuteProcedure(database, parameters))
                throw new DB.Exceptions.DatabaseConnectionErrorException(dr.Err.Description, dr.DBException);
        }
    }
}

/*
 * Abstract base for the per-company INSERT_EMPLOYEE_PUSHSDK procedure, with the database-specific
 * drop and create scripts left to subclasses. ExecuteProcedure normalises the employee, builds
 * named parameters and calls the company's copy of the procedure. A false result becomes
 * DatabaseConnectionErrorException.
 */
using BD;
using DB.Clases;
using DB.Exceptions;
using CommonData.PushSDK;
using ExtensionMethods;
using CommonData.CodeLenghts;

namespace Database.Enterprise.StoredProcedures.InsertEmployeePushSDK
{
    public abstract class InsertEmployeePushSDK : DBStoredProcedure
    {
        protected string _scriptsFolder = @"InsertEmployeePushSDK\";

        public InsertEmployeePushSDK()
            : base("INSERT_EMPLOYEE_PUSHSDK{0}", 1.799)
        {

        }

        public static void ExecuteProcedure(TELVORIA dr, string deviceSN, long timeStamp, Employee employee)
        {
            // The passed Employee is changed in place. Its ID is normalised to
            // CodeLengths.EmployeeId before the alias check, so a fallback alias receives the
            // normalised ID.
            employee.EmployeeID = employee.EmployeeID.ToDatabaseField(CodeLengths.EmployeeId);
            // An alias that is null, empty or "0" is replaced by that ID.
            employee.Alias = employee.Alias != "0" && !string.IsNullOrEmpty(employee.Alias) ? employee.Alias : employee.EmployeeID;
            
            // The card value is normalised for this call only and is not written back. Privileges
            // goes through int.Parse, which throws on null or non-numeric text before the
            // procedure runs.
            var parameters = new []
	        {
		        new System.Collections.Generic.KeyValuePair<string, object>("command_id", timeStamp*10000),
                new System.Collections.Generic.KeyValuePair<string, object>("device_sn", deviceSN),
                new System.Collections.Generic.KeyValuePair<string, object>("stamp", timeStamp),
                new System.Collections.Generic.KeyValuePair<string, object>("employee_id", employee.EmployeeID),
                new System.Collections.Generic.KeyValuePair<string, object>("employee_alias", employee.Alias),
                new System.Collections.Generic.KeyValuePair<string, object>("card_value", employee.Card.ToDatabaseField(CodeLengths.CardId)),
                new System.Collections.Generic.KeyValuePair<string, object>("password_value", employee.Passwd),
                new System.Collections.Generic.KeyValuePair<string, object>("priv", int.Parse(employee.Privileges))
			};

            if (!dr.ExecuteProcedure(string.Format("INSERT_EMPLOYEE_PUSHSDK{0}", dr.CompanyId), parameters))
                throw new DatabaseConnectionErrorException(dr.Err.Description);
        }

    }
}

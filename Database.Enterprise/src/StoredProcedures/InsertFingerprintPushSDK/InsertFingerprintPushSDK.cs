/*
 * Abstract base for the per-company INSERT_FINGERPRINT_PUSHSDK procedure. Subclasses add the drop
 * and create scripts, and ExecuteProcedure calls the company's copy with the fingerprint data.
 */
using BD;
using DB.Clases;
using DB.Exceptions;

namespace Database.Enterprise.StoredProcedures.InsertFingerprintPushSDK
{
    public abstract class InsertFingerprintPushSDK : DBStoredProcedure
    {
        protected const string _scriptsFolder = @"InsertFingerprintPushSDK\";

        public InsertFingerprintPushSDK()
            : base("INSERT_FINGERPRINT_PUSHSDK{0}", 1.799)
        {
            
        }

        public static void ExecuteProcedure(TELVORIA dr, string employeeId, string fingerId, string deviceSN, string bioKeyVersion, string template, long timeStamp)
        {
            // Here command_id is the stamp times 100000, ten times the factor of the other PushSDK
            // procedures; for example, 1700 gives 170000000. fingerId and bioKeyVersion go through
            // int.Parse, so non-numeric text throws before the procedure runs.
            var parameters = new[]
	        {
		        new System.Collections.Generic.KeyValuePair<string, object>("command_id", timeStamp * 100000),
		        new System.Collections.Generic.KeyValuePair<string, object>("employee_id", employeeId),
		        new System.Collections.Generic.KeyValuePair<string, object>("finger_id", int.Parse(fingerId)),
		        new System.Collections.Generic.KeyValuePair<string, object>("biokey_version", int.Parse(bioKeyVersion)),
		        new System.Collections.Generic.KeyValuePair<string, object>("finger_template", template),
                new System.Collections.Generic.KeyValuePair<string, object>("stamp", timeStamp),
                new System.Collections.Generic.KeyValuePair<string, object>("device_sn", deviceSN)
			};

            // A false result raises DatabaseConnectionErrorException carrying dr.Err.Description.
            if(!dr.ExecuteProcedure(string.Format("INSERT_FINGERPRINT_PUSHSDK{0}", dr.CompanyId), parameters))
                throw new DatabaseConnectionErrorException (dr.Err.Description);  
        }

    }
}

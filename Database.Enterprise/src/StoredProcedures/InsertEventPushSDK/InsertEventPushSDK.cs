/*
 * Abstract base for the per-company INSERT_EVENT_PUSHSDK procedure, with drop and create left to
 * the database-specific subclasses.
 */
using BD;
using DB.Clases;
using DB.Exceptions;

namespace Database.Enterprise.StoredProcedures.InsertEventPushSDK
{
    public abstract class InsertEventPushSDK : DBStoredProcedure
    {
        protected const string _scriptsFolder = @"InsertEventPushSDK\";
       
        public InsertEventPushSDK()
            : base("INSERT_EVENT_PUSHSDK{0}", 1.799)
        {
            
        }

        /// <summary>
        /// Sends event_id, description, device_sn and stamp, plus command_id computed as the stamp
        /// times 10000. A false result from dr.ExecuteProcedure raises
        /// DatabaseConnectionErrorException with dr.Err.Description.
        /// </summary>
        public static void ExecuteProcedure(TELVORIA dr, string eventId, string description, string deviceSN, string cardValue, string passwordValue, long timeStamp)
        {
            var parameters = new[]
	        {
		        new System.Collections.Generic.KeyValuePair<string, object>("command_id", timeStamp * 10000),
                new System.Collections.Generic.KeyValuePair<string, object>("event_id", eventId),
                new System.Collections.Generic.KeyValuePair<string, object>("description", description),
                new System.Collections.Generic.KeyValuePair<string, object>("device_sn", deviceSN),
                new System.Collections.Generic.KeyValuePair<string, object>("stamp", timeStamp)
			};

            // The name built here must match the base constructor's pattern for the same company.
            if(!dr.ExecuteProcedure(string.Format("INSERT_EVENT_PUSHSDK{0}", dr.CompanyId), parameters))
                throw new DatabaseConnectionErrorException (dr.Err.Description);  
        }

    }
}

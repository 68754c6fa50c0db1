/*
 * Abstract base for the per-company FILL_DEVICE_WITH_DATA procedure. Subclasses supply the drop
 * and create scripts, and the static ExecuteProcedure calls the procedure.
 */
using BD;
using DB.Clases;
using DB.Exceptions;

namespace Database.Enterprise.StoredProcedures.FillDeviceWithData
{
    public abstract class FillDeviceWithData : DBStoredProcedure
    {
        protected const string _scriptsFolder = @"FillDeviceWithData\";

        /// <summary>
        /// The {0} placeholder is filled with a company ID, giving one procedure per company; 1.799
        /// is the version passed to the base.
        /// </summary>
        public FillDeviceWithData()
            : base("FILL_DEVICE_WITH_DATA{0}", 1.799)
        {
            
        }

        public static void ExecuteProcedure(TELVORIA dr, string deviceSN, long timeStamp)
        {
            // command_id is the stamp times 10000; for example, a stamp of 1700 gives 17000000.
            var parameters = new[] 
	        {
		        new System.Collections.Generic.KeyValuePair<string, object>("command_id", timeStamp * 10000),
                new System.Collections.Generic.KeyValuePair<string, object>("device_sn", deviceSN),
                new System.Collections.Generic.KeyValuePair<string, object>("stamp", timeStamp)
			};

            if (!dr.ExecuteProcedure(string.Format("FILL_DEVICE_WITH_DATA{0}", dr.CompanyId), parameters))
                throw new DatabaseConnectionErrorException(dr.Err.Description);   
        }
    }
}

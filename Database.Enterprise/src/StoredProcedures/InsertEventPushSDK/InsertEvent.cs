/*
 * Records a device event through the company's INSERT_EVENT_PUSHSDK procedure, initial version
 * 1.799. The static ExecuteProcedure sends five named parameters and throws when the call returns
 * false.
 */
using System.Collections.Generic;
using BD;
using DB.Clases;
using Shared.Common;
using Shared.Common.Serialization.OptionalBehaviour;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using ExtensionMethods;

namespace Database.Enterprise.StoredProcedures.InsertEventPushSDK
{
    public abstract class InsertEvent : DBStoredProcedure
    {
        // Versión de la 2.9.x
        protected const double InitialProcedureVersion = 1.799;

        protected override string Folder => "InsertEvent\\";

        protected InsertEvent(SoftwareType software, double version = InitialProcedureVersion) :
            base(software, "INSERT_EVENT_PUSHSDK{0}", version, false)
        { }

        public static void ExecuteProcedure(TELVORIA dr, string eventId, string description, string deviceSN, string cardValue, string passwordValue, long timeStamp)
        {
            // command_id is the timestamp times 10000, so a stamp of 1234 gives 12340000, while
            // stamp keeps the raw value.
            var parameters = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("command_id", timeStamp * 10000),
                new KeyValuePair<string, object>("event_id", eventId),
                new KeyValuePair<string, object>("description", description),
                new KeyValuePair<string, object>("device_sn", deviceSN),
                new KeyValuePair<string, object>("stamp", timeStamp)
            };

            var database = $"INSERT_EVENT_PUSHSDK{dr.CompanyId}";

            // The exception thrown here receives only dr.Err.Description.
            if (!dr.ExecuteProcedure(database, parameters))
                throw new DB.Exceptions.DatabaseConnectionErrorException(dr.Err.Description);
        }
    }
}

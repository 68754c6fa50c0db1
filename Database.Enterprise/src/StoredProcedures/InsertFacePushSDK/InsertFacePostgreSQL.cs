/*
 * PostgreSQL form of the face procedure, public unlike its siblings, keeping version 1.81 and
 * reading InsertFace plus ServerType.PostgreSQL112 as its SQL file.
 */
using BD;
using DB.Clases;
using Shared.Common;

namespace Database.Enterprise.StoredProcedures.InsertFacePushSDK
{
    public class InsertFacePostgreSQL : InsertFace
    {
        // Ultima versión de este procedimiento
        private const double ProcedureCurrentVersion = 1.81;
        protected override string FileName => $"InsertFace{ServerType.PostgreSQL112}.sql";
        public InsertFacePostgreSQL(SoftwareType software) :
            base(software, ProcedureCurrentVersion)
        { }
    }
}

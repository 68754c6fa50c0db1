/*
 * Supplies the PostgreSQL or SQL Server variant of FillDeviceWithData; the base factory decides
 * which override is called.
 */
using DB.Clases;

namespace Database.Enterprise.StoredProcedures.FillDeviceWithData
{
    public class FillDeviceWithDataFactory : DBStoredProcedureFactory
    {
        protected override IStoredProcedure CreatePostgreSQL()
        {
            return new FillDeviceWithDataPostgreSQL();
        }

        protected override IStoredProcedure CreateSQLServer()
        {
            return new FillDeviceWithDataSQLServer();
        }
    }
}

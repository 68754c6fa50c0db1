/*
 * Declares the database script objects for several server-side functions. Each DBScriptFactory
 * subclass overrides CreatePostgreSQL to return a script class. That class hands a function name
 * and a version to the DBScript base and names the folder and .sql file to run. The transfer and
 * device-access factories also override CreateSQLServer to return null. The four abstract bases
 * FillDeviceAccess, BetweenPeriods, EmployeeTransfers and ValidateTransfers each add a static
 * ExecuteFunction. It builds named parameters, formats the function name with dr.CompanyId and
 * calls the function through the TELVORIA object, throwing DatabaseConnectionErrorException when
 * the call fails.
 */
using DB;
using DB.Clases;
using DB.Exceptions;

namespace Database.Enterprise.Functions
{
    public class NumFichajesHoyFactory : DBScriptFactory
    {
        protected override IScript CreatePostgreSQL()
        {
            return new NumFichajesHoyPostgreSQL();
        }
    }
    /// <summary>
    /// NumFichajesHoyFactory returns this object from its CreatePostgreSQL override. The object
    /// names folder Functions and file NumFichajesHoyPostgreSQL.sql at version 1.807.
    /// </summary>
    public class NumFichajesHoyPostgreSQL : DBScript
    {
        public override string scriptFolder { get => "Functions";}
        public override string scriptFile { get => "NumFichajesHoyPostgreSQL.sql"; }
        public NumFichajesHoyPostgreSQL() : base ("NumFichajesHoy", 1.807)
        {
        }
    }
}

namespace Database.Enterprise.Functions
{
    using BD;
    using Shared.Common;
    using CommonData.CodeLenghts;
    using DB.Clases;
    using DB.Exceptions;
    using ExtensionMethods;
    using System;
    using System.Collections.Generic;


    public abstract class FillDeviceAccess : DBScript
    {
        protected const double InitialProcedureVersion = 1.812;
        public override string scriptFolder { get => "Functions"; }

        /// <summary>
        /// The name pattern keeps a {0} placeholder. ExecuteFunction fills the same pattern with
        /// dr.CompanyId, so company '01' calls FN_FILL_DEVICE_ACCESS01.
        /// </summary>
        protected FillDeviceAccess(double version = InitialProcedureVersion) : base("FN_FILL_DEVICE_ACCESS{0}", version)
        {
 
        }
        /// <summary>
        /// Calls the per-company function with the named parameters command_id, device_sn, stamp
        /// and isaccess. isaccess is converted through ToStringExt().ToInt(), so it is sent as a
        /// number rather than a bool. A false return from ExecuteProcedure becomes a
        /// DatabaseConnectionErrorException carrying dr.Err.Description and dr.DBException; nothing
        /// is returned on success.
        /// </summary>
        public static void ExecuteFunction(TELVORIA dr, long commandId, string device_sn, long stamp, bool isAccess)
        {
            KeyValuePair<string, object>[] parameters =
            {
                new KeyValuePair<string, object>("command_id", commandId),
                new KeyValuePair<string, object>("device_sn", device_sn),
                new KeyValuePair<string, object>("stamp", stamp),
                new KeyValuePair<string, object>("isaccess", isAccess.ToStringExt().ToInt())
            };
            string procedureName = string.Format("FN_FILL_DEVICE_ACCESS{0}", dr.CompanyId);

            if (!dr.ExecuteProcedure(procedureName, parameters))
            {
                throw new DatabaseConnectionErrorException(dr.Err.Description, dr.DBException);
            }
        }
    }

    public class FillDeviceAccessFactory : DBScriptFactory
    {
        protected override IScript CreatePostgreSQL()
        {
            return new FillDeviceAccessPostgreSQL();
        }

        protected override IScript CreateSQLServer()
        {
            // Returning null means no SQL Server script object is produced for this function. The
            // same holds for the other factories below that override CreateSQLServer.
            return null;
        }
    }

    public class FillDeviceAccessPostgreSQL : FillDeviceAccess
    {
        /// <summary>
        /// This constant and InitialProcedureVersion are both 1.812. The constructor passes this
        /// one, so changing it alone changes the version of the PostgreSQL script.
        /// </summary>
        private const double ProcedureCurrentVersion = 1.812;

        public FillDeviceAccessPostgreSQL() : base(ProcedureCurrentVersion)
        {
        }

        /// <summary>
        /// ServerType.PostgreSQL.ToString() yields the enum member name, which gives the file name
        /// FillDeviceAccessPostgreSQL.sql. The other PostgreSQL classes below build their file
        /// names the same way.
        /// </summary>
        public override string scriptFile => string.Format("FillDeviceAccess{0}.sql", ServerType.PostgreSQL.ToString());
    }

}

namespace Database.Enterprise.Functions
{
    using BD;
    using Shared.Common;
    using CommonData.CodeLenghts;
    using DB.Clases;
    using DB.Exceptions;
    using ExtensionMethods;
    using System;
    using System.Collections.Generic;

    public abstract class BetweenPeriods : DBScript
    {
        protected const double InitialProcedureVersion = 1.813;
        /// <summary>
        /// This is a verbatim string, so the backslash is a literal path separator. BetweenPeriods,
        /// EmployeeTransfers and ValidateTransfers all use this folder.
        /// </summary>
        public override string scriptFolder { get => @"Functions\TransferAccrualsBalances"; }


        protected BetweenPeriods(double version = InitialProcedureVersion) : base("FN_BETWEEN_PERIODS{0}", version)
        {
 
        }
        /// <summary>
        /// Passes the five integers under the names p_periodo to p_anho_end to the per-company
        /// FN_BETWEEN_PERIODS function. Like FillDeviceAccess, it throws on failure and returns
        /// nothing.
        /// </summary>
        public static void ExecuteFunction(TELVORIA dr, int periodo, int numeroOrg, int numeroEnd, int anhoOrg, int anhoEnd)
        {
            KeyValuePair<string, object>[] parameters =
            {
				new KeyValuePair<string, object>("p_periodo", periodo),
                new KeyValuePair<string, object>("p_numero_org", numeroOrg),
                new KeyValuePair<string, object>("p_numero_end", numeroEnd),
                new KeyValuePair<string, object>("p_anho_org", anhoOrg),
                new KeyValuePair<string, object>("p_anho_end", anhoEnd)
            };
            string procedureName = string.Format("FN_BETWEEN_PERIODS{0}", dr.CompanyId);

            if (!dr.ExecuteProcedure(procedureName, parameters))
            {
                throw new DatabaseConnectionErrorException(dr.Err.Description, dr.DBException);
            }
        }
    }

    public class BetweenPeriodsFactory : DBScriptFactory
    {
        protected override IScript CreatePostgreSQL()
        {
            return new BetweenPeriodsPostgreSQL();
        }

        protected override IScript CreateSQLServer()
        {
            return null;
        }
    }

    public class BetweenPeriodsPostgreSQL : BetweenPeriods
    {
        

        public BetweenPeriodsPostgreSQL() : base(InitialProcedureVersion)
        {
        }

        public override string scriptFile => string.Format("BetweenPeriods{0}.sql", ServerType.PostgreSQL.ToString());
    }

    public abstract class EmployeeTransfers : DBScript
    {
        protected const double InitialProcedureVersion = 1.813;
        public override string scriptFolder { get => @"Functions\TransferAccrualsBalances"; }


        protected EmployeeTransfers(double version = InitialProcedureVersion) : base("FN_EMPLOYEES_TRANSFER{0}", version)
        {
 
        }
        /// <summary>
        /// Unlike the other helpers, this one uses dr.ExecuteFunction and reads a result.
        /// idEmpleado is formatted with ToDatabaseField to CodeLengths.EmployeeId, and fechaInicio
        /// with ToDatabaseString. The first row's column named like the function is then read as a
        /// float, and the result is 0 when no row comes back.
        /// </summary>
        public static float ExecuteFunction(TELVORIA dr, string idEmpleado, DateTime fechaInicio)
        {
            KeyValuePair<string, object>[] parameters =
            {
                new KeyValuePair<string, object>("p_idempleado", idEmpleado.ToDatabaseField(CodeLengths.EmployeeId)),
                new KeyValuePair<string, object>("p_fechaInicio", fechaInicio.ToDatabaseString()),

            };
            string procedureName = string.Format("FN_EMPLOYEES_TRANSFER{0}", dr.CompanyId);

            if (!dr.ExecuteFunction(procedureName, parameters))
            {
                throw new DatabaseConnectionErrorException(dr.Err.Description, dr.DBException);
            }
            float additionalDays = 0f;
            if (dr.Read())
            {
                additionalDays = dr.GetFloat(procedureName);
            }

            return additionalDays;
        }
    }

    public class EmployeeTransfersFactory : DBScriptFactory
    {
        protected override IScript CreatePostgreSQL()
        {
            return new EmployeeTransfersPostgreSQL();
        }

        protected override IScript CreateSQLServer()
        {
            return null;
        }
    }

    public class EmployeeTransfersPostgreSQL : EmployeeTransfers
    {       

        public EmployeeTransfersPostgreSQL() : base(InitialProcedureVersion)
        {
        }

        public override string scriptFile => string.Format("EmployeeTransfers{0}.sql", ServerType.PostgreSQL.ToString());
    }
}

namespace Database.Enterprise.Functions
{
    using BD;
    using Shared.Common;
    using DB.Clases;
    using DB.Exceptions;
    using System;
    using System.Collections.Generic;

    public abstract class ValidateTransfers : DBScript
    {
        protected const double InitialProcedureVersion = 1.813;
        public override string scriptFolder { get => @"Functions\TransferAccrualsBalances"; }


        protected ValidateTransfers(double version = InitialProcedureVersion) : base("FN_VALIDATE_TRANSFER{0}", version)
        {
 
        }
        /// <summary>
        /// Sends the date as a database string, plus four integers, to FN_VALIDATE_TRANSFER with
        /// the company id appended. Nothing is read back, and a failed call throws
        /// DatabaseConnectionErrorException.
        /// </summary>
        public static void ExecuteFunction(TELVORIA dr, DateTime fecha, int periodo, int numero, int anho, int limit)
        {
            KeyValuePair<string, object>[] parameters =
            {
				new KeyValuePair<string, object>("p_fecha", fecha.ToDatabaseString()),
                new KeyValuePair<string, object>("p_periodo", periodo),
                new KeyValuePair<string, object>("p_numero", numero),
                new KeyValuePair<string, object>("p_anho", anho),
                new KeyValuePair<string, object>("p_limit", limit)
            };
            string procedureName = string.Format("FN_VALIDATE_TRANSFER{0}", dr.CompanyId);

            if (!dr.ExecuteProcedure(procedureName, parameters))
            {
                throw new DatabaseConnectionErrorException(dr.Err.Description, dr.DBException);
            }
        }
    }

    public class ValidateTransfersFactory : DBScriptFactory
    {
        protected override IScript CreatePostgreSQL()
        {
            return new ValidateTransfersPostgreSQL();
        }

        protected override IScript CreateSQLServer()
        {
            return null;
        }
    }

    public class ValidateTransfersPostgreSQL : ValidateTransfers
    {

        public ValidateTransfersPostgreSQL() : base(InitialProcedureVersion)
        {
        }

        public override string scriptFile => string.Format("ValidateTransfers{0}.sql", ServerType.PostgreSQL.ToString());
    }
}
namespace Database.Enterprise.Functions
{
    using DB;
    using DB.Clases;
    using DB.Exceptions;

    public class CrossTabFactory : DBScriptFactory
    {
        protected override IScript CreatePostgreSQL()
        {
            return new CrossTabPostgreSQL();
        }
    }
    public class CrossTabPostgreSQL : DBScript
    {
        public override string scriptFolder { get => "Functions"; }
        public override string scriptFile { get => "CrossTabPostgreSQL.sql"; }
        /// <summary>
        /// Like NumFichajesHoy and HorarioHoy, CrossTab passes a name with no {0} placeholder to
        /// the base, here at version 1.801.
        /// </summary>
        public CrossTabPostgreSQL() : base("CrossTab", 1.801)
        {
        }
    }
}

namespace Database.Enterprise.Functions
{

    using DB;
    using DB.Clases;
    using DB.Exceptions;

    public class HorarioHoyFactory : DBScriptFactory
    {
        protected override IScript CreatePostgreSQL()
        {
            return new HorarioHoyPostgreSQL();
        }
    }

    public class HorarioHoyPostgreSQL : DBScript
    {
        public override string scriptFolder { get => "Functions"; }
        public override string scriptFile { get => "HorarioHoyPostgreSQL.sql"; }
        /// <summary>
        /// Uses version 1.807, the same as NumFichajesHoyPostgreSQL. HorarioHoyFactory overrides
        /// only CreatePostgreSQL.
        /// </summary>
        public HorarioHoyPostgreSQL() : base("HorarioHoy", 1.807)
        {
        }
    }

}

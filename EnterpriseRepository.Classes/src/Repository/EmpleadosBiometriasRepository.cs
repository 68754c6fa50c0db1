/*
 * Maps EmpleadosBiometrias entities to and from the EMPLEADOS_BIOMETRIAS{companyId} table through
 * the hooks of GeneralRepository. Eight values line up with eight column names, and a row is
 * identified by IdEmpleado, Tipo, Numero, Indice and Algoritmo together. Unlike the other
 * repositories here, rows are read with the SafeGet variants of the reader methods.
 */
using BD;
using CommonData.EnterpriseRepository;
using Database.Enterprise.Company;
using ExtensionMethods;
using IRepository;

namespace EnterpriseRepository.Classes.Repository
{
    public class EmpleadosBiometriasRepository : GeneralRepository<EmpleadosBiometrias>, IRepository<EmpleadosBiometrias>
    {
        /// <summary>
        /// databaseSettings is optional and is passed to the base as null when omitted.
        /// </summary>
        public EmpleadosBiometriasRepository(DbSettings databaseSettings = null):base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(EmpleadosBiometrias entity)
        {
            // BajoCoaccion is converted with ToStringExt and the int fields with ToString;
            // positions must match GetColumnNames.
            return new string[]
                    {
                        entity.IdEmpleado,
                        entity.Numero.ToString(),
                        entity.Indice.ToString(),
                        entity.BajoCoaccion.ToStringExt(),
                        entity.Tipo.ToString(),
                        entity.Algoritmo,
                        entity.Formato.ToString(),
                        entity.Cadena
                    };
        }

        protected override string GetTableName(string companyId) => $"EMPLEADOS_BIOMETRIAS{companyId}";

        protected override string[] GetColumnNames()
        {
                return new string[]
                    {
                        "IdEmpleado",
                        "Numero",
                        "Indice",
                        "BajoCoaccion",
                        "Tipo",
                        "Algoritmo",
                        "Formato",
                        "Cadena"
                    };
        }

        protected override string GetCondition(EmpleadosBiometrias entity)
        {
            // Numeric key parts are written unquoted and string ones quoted. Example: IdEmpleado
            // 7, Tipo 1, Numero 0, Indice 2 and Algoritmo A give IdEmpleado='7' AND Tipo=1 AND
            // Numero=0 AND Indice=2 AND Algoritmo='A'.
            return $"IdEmpleado='{entity.IdEmpleado?.Replace("'", "''")}' AND Tipo={entity.Tipo} AND Numero={entity.Numero} AND Indice={entity.Indice} AND Algoritmo='{entity.Algoritmo?.Replace("'", "''")}'";
        }

        protected override EmpleadosBiometrias GetEntityFromDb(TELVORIA dr)
        {
            // BajoCoaccion, Formato and Cadena are read back but are not part of the key in
            // GetCondition.
            return new EmpleadosBiometrias
            {
                IdEmpleado = dr.SafeGetString("IdEmpleado"),
                Tipo = dr.SafeGetInt("Tipo"),
                Numero = dr.SafeGetInt("Numero"),
                Indice = dr.SafeGetInt("Indice"),
                Algoritmo = dr.SafeGetString("Algoritmo"),
                BajoCoaccion = dr.SafeGetBool("BajoCoaccion"),
                Formato = dr.SafeGetInt("Formato"),
                Cadena = dr.SafeGetString("Cadena")
            };
        }
    }
}

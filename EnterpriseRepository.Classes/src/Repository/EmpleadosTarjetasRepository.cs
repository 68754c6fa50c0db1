/*
 * Maps rows of the per-company EMPLEADOS_TARJETAS table to EmpleadosTarjetas entities and back by
 * overriding the GeneralRepository hooks. The overrides supply the table name, the column list, a
 * value array in the same column order, a key condition and a reader mapping.
 */
using System.Data;

using CommonData.EnterpriseRepository;
using IRepository;
using TelneBex.Classes;
using TelneBex.Database.SystemTables;
using Shared.Exceptions;
using BD;

namespace EnterpriseRepository.Classes.Repository
{
    public class EmpleadosTarjetasRepository : GeneralRepository<EmpleadosTarjetas>
    {
        public EmpleadosTarjetasRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(EmpleadosTarjetas entity)
        {
            return new string[]
            {
                entity.IdEmpleado,
                entity.IdTarjeta.ToString(),
                entity.Valor
            };
        }

        /// <summary>
        /// The company id is appended with no separator, so "01" gives EMPLEADOS_TARJETAS01.
        /// </summary>
        protected override string GetTableName(string companyId)
        {
            return $"EMPLEADOS_TARJETAS{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "IdEmpleado",
                "IdTarjeta",
                "Valor"
            };
        }

        /// <summary>
        /// IdTarjeta is an int, so it is inserted without escaping; only the employee id goes
        /// through EscapeLiteral.
        /// </summary>
        protected override string GetCondition(EmpleadosTarjetas entity)
        {
            return $"IdEmpleado='{EscapeLiteral(entity.IdEmpleado)}' AND IdTarjeta='{entity.IdTarjeta}'";
        }

        /// <summary>
        /// Doubles each single quote, so O'Neil becomes O''Neil inside the literal. Null stays null
        /// and interpolates as an empty string.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        protected override EmpleadosTarjetas GetEntityFromDb(TELVORIA dr)
        {
            return new EmpleadosTarjetas
            {
                IdEmpleado = dr.GetString("IdEmpleado"),
                IdTarjeta = dr.GetInt("IdTarjeta"),
                Valor= dr.GetString("Valor")
            };
        }
    }
}

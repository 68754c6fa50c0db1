/*
 * Supplies GeneralRepository with what it needs to store EmpleadosHuellas entities: the table name
 * for each company, the column list, the matching values, a condition that identifies a row, and
 * the mapping from a reader row back to an entity.
 */
using BD;
using CommonData.EnterpriseRepository;
using IRepository;
using System;
using System.Data;

namespace EnterpriseRepository.Classes.Repository
{
    public class EmpleadosHuellasRepository : GeneralRepository<EmpleadosHuellas>
    {
        public EmpleadosHuellasRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }

        /// <summary>
        /// The values must stay in the same order as GetColumnNames, because the value at each
        /// position goes to the column at that position.
        /// </summary>
        protected override string[] GetValuesFromEntity(EmpleadosHuellas entity)
        {
            return new[]
            {
                entity.Algoritmo.ToString(),
                entity.Cadena,
                entity.Dedo.ToString(),
                entity.IdEmpleado,
            };
        }

        protected override string GetTableName(string companyId)
        {
            // The company id is appended with no separator, so companyId "01" gives
            // EMPLEADOS_HUELLAS01.
            return $"EMPLEADOS_HUELLAS{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new[]
            {
                "Algoritmo",
                "Cadena",
                "Dedo",
                "IdEmpleado"
            };
        }

        protected override string GetCondition(EmpleadosHuellas entity)
        {
            // Algoritmo, IdEmpleado and Dedo together identify a row, and Cadena is not part of
            // the key. Only IdEmpleado is text, so only its single quotes are doubled: O'Neil
            // becomes O''Neil.
            return $"Algoritmo='{entity.Algoritmo}' AND IdEmpleado='{entity.IdEmpleado?.Replace("'", "''")}' AND Dedo='{entity.Dedo}'";

        }

        protected override EmpleadosHuellas GetEntityFromDb(TELVORIA dr)
        {
            return new EmpleadosHuellas
            {
                Algoritmo = dr.GetInt("Algoritmo"),
                IdEmpleado = dr.GetString("IdEmpleado"),
                Cadena = dr.GetString("Cadena"),
                Dedo = dr.GetInt("Dedo")
            };
        }
    }
}

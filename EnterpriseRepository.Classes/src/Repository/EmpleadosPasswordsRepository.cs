/*
 * Maps EmpleadosPasswords entities to a per-company EMPLEADOS_PASSWORDS table through
 * GeneralRepository. The Protocolo enum is written as its integer value and cast back to
 * ConnectionType when it is read.
 */
using BD;
using CommonData.EnterpriseRepository;
using IRepository;
using System;
using System.Data;

namespace EnterpriseRepository.Classes.Repository
{
    public class EmpleadosPasswordsRepository : GeneralRepository<EmpleadosPasswords>
    {
        public EmpleadosPasswordsRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(EmpleadosPasswords entity)
        {
            // Must follow the column order in GetColumnNames. Protocolo is written as the enum's
            // numeric value, not its name, so a member whose value is 2 is stored as "2".
            return new[]
            {
                entity.IdEmpleado,
                entity.IdPassword.ToString(),
                ((int)entity.Protocolo).ToString(),
                entity.Valor
            };
        }

        protected override string GetTableName(string companyId)
        {
            // For example, companyId "01" gives EMPLEADOS_PASSWORDS01.
            return $"EMPLEADOS_PASSWORDS{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new[]
            {
                "IdEmpleado",
                "IdPassword",
                "Protocolo",
                "Valor"
            };
        }

        protected override string GetCondition(EmpleadosPasswords entity)
        {
            // IdEmpleado, IdPassword and Protocolo identify the row, and Valor is left out of the
            // condition. Protocolo is cast to int so that it matches the integer form used when
            // writing.
            return $"IdEmpleado='{entity.IdEmpleado?.Replace("'", "''")}' AND IdPassword='{entity.IdPassword}' AND Protocolo='{((int)entity.Protocolo).ToString()}'";
        }

        protected override EmpleadosPasswords GetEntityFromDb(TELVORIA dr)
        {
            return new EmpleadosPasswords
            {
                IdEmpleado = dr.GetString("IdEmpleado"),
                IdPassword = dr.GetInt("IdPassword"),
                Protocolo = (CommonData.Devices.ConnectionType)dr.GetInt("Protocolo"),
                Valor = dr.GetString("Valor")
            };
        }
    }
}

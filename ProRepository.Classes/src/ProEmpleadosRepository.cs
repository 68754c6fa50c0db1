/*
 * Maps Empleados entities to and from the company-suffixed EMPLEADOS table through 29 parallel
 * column names and values, and picks one employee by Codigo. On read, every id field is
 * zero-padded to its own CodeLengths width. The photo is not among those columns. Instead,
 * SaveEmployeePhoto is added to both the extra save actions and the extra update actions, so the
 * base class receives it as one more step that uses the same TELVORIA transaction. A failed photo
 * write raises RepositoryException.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository.Exceptions;
using Shared.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace ProRepository.Classes
{
    public class ProEmpleadosRepository : IRepository.GeneralRepository<Empleados>
    {
        public ProEmpleadosRepository(DbSettings databaseSettings = null):base(databaseSettings)
        {
        }
        /// <summary>
        /// The 29 values are in exactly the order of the 29 names in GetColumnNames: adding,
        /// removing or moving a field means changing both lists the same way. FechaNacimiento,
        /// Privilegios and TurnoNoche are turned into text by ToDatabaseString, ToString and
        /// ToStringExt. Foto is left out here and written by SaveEmployeePhoto.
        /// </summary>
        protected override string[] GetValuesFromEntity(Empleados entity)
        {
            return new string[]
            {
                entity.Alias,
                entity.Apellidos,
                entity.Codigo,
                entity.Coste1,
                entity.Coste2,
                entity.Coste3,
                entity.Coste4,
                entity.Coste5,
                entity.CP,
                entity.Direccion,
                entity.FechaNacimiento.ToDatabaseString(),
                entity.IdCalendario,
                entity.IdCentro,
                entity.IdHorario,
                entity.IdPerfil,
                entity.IdResponsable,
                entity.IdUbicacion,
                entity.Mail,
                entity.Movil,
                entity.NIF,
                entity.Nombre,
                entity.Observaciones,
                entity.Password,
                entity.Poblacion,
                entity.Privilegios.ToString(),
                entity.Provincia,
                entity.Tarjeta,
                entity.Telefono,
                entity.TurnoNoche.ToStringExt()
            };
        }

        protected override string GetTableName(string companyId)
        {
            return $"EMPLEADOS{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "Alias",
                "Apellidos",
                "Codigo",
                "Coste1",
                "Coste2",
                "Coste3",
                "Coste4",
                "Coste5",
                "CP",
                "Direccion",
                "FechaNacimiento",
                "IdCalendario",
                "IdCentro",
                "IdHorario",
                "IdPerfil",
                "IdResponsable",
                "IdUbicacion",
                "Mail",
                "Movil",
                "NIF",
                "Nombre",
                "Observaciones",
                "Password",
                "Poblacion",
                "Privilegios",
                "Provincia",
                "Tarjeta",
                "Telefono",
                "TurnoNoche",
            };
        }

        /// <summary>
        /// One employee is addressed by Codigo alone. SaveEmployeePhoto reuses this condition, so
        /// the photo goes to the same row that the main columns were written to.
        /// </summary>
        protected override string GetCondition(Empleados entity)
        {
            return $"Codigo='{EscapeLiteral(entity.Codigo)}'";
        }

        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }
        /// <summary>
        /// Each id is padded to the width of what it points to: IdCentro to CenterId, IdUbicacion
        /// to DepartmentId, IdHorario to WorkdayId, IdCalendario to CalendarId, IdPerfil to
        /// ProfileId, and both Codigo and IdResponsable to EmployeeId. Padding IdResponsable the
        /// same way as Codigo lets a manager's code be compared directly with an employee code.
        /// FechaNacimiento is parsed from text by ToDate, and Foto is not read here.
        /// </summary>
        protected override Empleados GetEntityFromDb(TELVORIA dr)
        {
            return new Empleados()
            {
                Alias = dr.GetString("Alias"),
                Apellidos = dr.GetString("Apellidos"),
                Codigo = dr.GetString("Codigo").PadLeft(CodeLengths.EmployeeId, '0'),
                Coste1 = dr.GetString("Coste1"),
                Coste2 = dr.GetString("Coste2"),
                Coste3 = dr.GetString("Coste3"),
                Coste4 = dr.GetString("Coste4"),
                Coste5 = dr.GetString("Coste5"),
                CP = dr.GetString("CP"),
                Direccion = dr.GetString("Direccion"),
                FechaNacimiento = dr.GetString("FechaNacimiento").ToDate(),
                IdCalendario = dr.GetString("IdCalendario").PadLeft(CodeLengths.CalendarId, '0'),
                IdCentro = dr.GetString("IdCentro").PadLeft(CodeLengths.CenterId, '0'),
                IdHorario = dr.GetString("IdHorario").PadLeft(CodeLengths.WorkdayId, '0'),
                IdPerfil = dr.GetString("IdPerfil").PadLeft(CodeLengths.ProfileId, '0'),
                IdResponsable = dr.GetString("IdResponsable").PadLeft(CodeLengths.EmployeeId, '0'),
                IdUbicacion = dr.GetString("IdUbicacion").PadLeft(CodeLengths.DepartmentId, '0'),
                Mail = dr.GetString("Mail"),
                Movil = dr.GetString("Movil"),
                NIF = dr.GetString("NIF"),
                Nombre = dr.GetString("Nombre"),
                Observaciones = dr.GetString("Observaciones"),
                Password = dr.GetString("Password"),
                Poblacion = dr.GetString("Poblacion"),
                Privilegios = dr.GetInt("Privilegios"),
                Provincia = dr.GetString("Provincia"),
                Tarjeta =dr.GetString("Tarjeta"),
                Telefono = dr.GetString("Telefono"),
                TurnoNoche = dr.GetBool("TurnoNoche")
            };
        }

        /// <summary>
        /// The base list is taken first and the photo step is appended, so whatever the base class
        /// supplies keeps running before the photo is written.
        /// </summary>
        protected override List<Action<Empleados, TELVORIA>> GetExtraActionsForSaveData()
        {
            var actions = base.GetExtraActionsForSaveData();
            actions.Add(this.SaveEmployeePhoto);
            return actions;
        }

        /// <summary>
        /// Updates get the same photo step as inserts, so changing an employee also rewrites a Foto
        /// that is set.
        /// </summary>
        protected override List<Action<Empleados, TELVORIA>> GetExtraActionsForUpdateData()
        {
            var actions = base.GetExtraActionsForUpdateData();
            actions.Add(this.SaveEmployeePhoto);
            return actions;
        }

        /// <summary>
        /// Table and condition come from the transaction's CompanyId and GetCondition, giving for
        /// example table EMPLEADOS01 and WHERE Codigo='0005'. A null Foto skips the write and
        /// leaves the stored photo as it is. When TransactionalBase64ToBD returns false, the
        /// transaction's Err.Description is thrown as a RepositoryException, so the failure reaches
        /// the caller instead of passing silently.
        /// </summary>
        protected void SaveEmployeePhoto(Empleados entity, TELVORIA transaction)
        {
            var table = GetTableName(transaction.CompanyId);
            var condition = $"WHERE {GetCondition(entity)}";
            if (entity.Foto != null && !transaction.TransactionalBase64ToBD(entity.Foto, table, "Foto", condition))
            {
                throw new RepositoryException(transaction.Err.Description, null);
            }
        }
    }
}

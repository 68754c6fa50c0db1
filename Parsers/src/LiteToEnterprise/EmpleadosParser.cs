/*
 * Converts Lite employee records into full Enterprise Empleados rows. The constructor fixes a
 * calendar, workday and profile ID that every parsed employee receives. ParseData copies personal
 * fields from each source item and fills Enterprise-only fields with fixed defaults. The defaults
 * must be supplied at construction, since ParseData reads them for every item.
 */
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;
using ExtensionMethods;
using System.Collections.Generic;

namespace Parsers.LiteToEnterprise
{
    public class EmpleadosParser : IParser<LiteEmpleados, Empleados>
    {
        #region Constructors

        /// <summary>
        /// None of the three defaults is checked here; a null workday or profile ID only fails
        /// later, when ParseData pads it.
        /// </summary>
        public EmpleadosParser(string defaultCalendarId, string defaultWorkdayId, string defaultProfileId)
        {
            m_defaultCalendarId = defaultCalendarId;
            m_defaultWorkdayId = defaultWorkdayId;
            m_defaultProfileId = defaultProfileId;
        }

        #endregion Constructors

        #region Private Fields

        /// <summary>
        /// Assigned to each employee exactly as given, without padding.
        /// </summary>
        private string m_defaultCalendarId;
        /// <summary>
        /// Padded to CodeLengths.WorkdayId on each item rather than once here.
        /// </summary>
        private string m_defaultWorkdayId;
        /// <summary>
        /// Padded to CodeLengths.ProfileId on each item.
        /// </summary>
        private string m_defaultProfileId;

        #endregion Private Fields

        #region Public Methods

        public IEnumerable<Empleados> ParseData(IEnumerable<LiteEmpleados> dataToParse)
        {
            List<Empleados> module = new List<Empleados>();

            foreach (LiteEmpleados item in dataToParse)
            {
                // Cost centres and Observaciones start empty, IdResponsable gets the literal None,
                // and TurnoNoche is false. NIF is taken from the source DNI field, and IdUbicacion
                // is padded to the DepartmentId width.
                module.Add(new Empleados()
                {
                    Alias = item.Alias,
                    Apellidos = item.Apellidos,
                    Codigo = item.Codigo.ToDatabaseField(CodeLengths.EmployeeId),
                    Coste1 = string.Empty,
                    Coste2 = string.Empty,
                    Coste3 = string.Empty,
                    Coste4 = string.Empty,
                    Coste5 = string.Empty,
                    CP = item.CP,
                    Direccion = item.Direccion,
                    FechaNacimiento = item.Nacimiento,
                    Foto = item.Foto,
                    IdCalendario = m_defaultCalendarId,
                    IdCentro = item.IdCentro.PadLeft(CodeLengths.CenterId, '0'),
                    IdHorario = m_defaultWorkdayId.PadLeft(CodeLengths.WorkdayId, '0'),
                    IdPerfil = m_defaultProfileId.PadLeft(CodeLengths.ProfileId, '0'),
                    IdResponsable = "None",
                    IdUbicacion = item.IdUbicacion.PadLeft(CodeLengths.DepartmentId, '0'),
                    Mail = item.Mail,
                    Movil = item.Movil,
                    NIF = item.DNI,
                    Nombre = item.Nombre,
                    Observaciones = string.Empty,
                    Password = item.Password,
                    Poblacion = item.Poblacion,
                    Privilegios = item.Privilegios,
                    Provincia = item.Provincia,
                    Tarjeta = item.Tarjeta,
                    Telefono = item.Telefono,
                    TurnoNoche = false
                });
            }

            return module;
        }

        #endregion Public Methods
    }
}

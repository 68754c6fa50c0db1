/*
 * Represents one employee change request (add, modify or delete) carried as XML, and applies or
 * reverses it on the employee tables when it is accepted or rejected. The XML constructor and
 * AddPetitionLine parse PrimaryKey, OldValues and NewValues nodes into a key and four parallel
 * lists, and GenerateXML writes that same shape back, one field pair per line, when SavePetition
 * stores it. AcceptPetition and RejectPetition change the employee data, log the state change,
 * mark the line, and copy the state to the petition header when all its lines agree. All of these
 * writes go through one IDB transaction, which is committed at the end or rolled back after the
 * first failure.
 */
using System.Collections.Generic;
using System.Xml;
using System.Text;
using Utils;
using BD;
using ZallaTec;
using NorreTra.Idioma;
using TelneBex.Idioma;

namespace TelneBex.Petitions
{
    /// <summary>
    /// Esta clase es la encargada de manejar todas
    /// las peticiones que son del tipo:
    /// Insertar, Eliminar o Modificar un empleado
    /// </summary>
    public class ModifyEmployeePetition : PetitionBase
    {
        #region Variables de campos
        // NODOS QUE CONFORMARAN EL DOCUMENTO XML PARA LA PETICION
        private const string Field = "Field";
        private const string Value = "Value";
        private const string PrimaryKey = "PrimaryKey";
        private const string OldValues = "OldValues";
        private const string NewValues = "NewValues";
        // ID EMPLEADO
        private const string EmployeeId = "EmployeeId";
        // DATOS GENERALES
        private const string EmployeeName = "Nombre";
        private const string EmployeeLastName = "Apellido";
        private const string EmployeeAddress = "Direccion";
        private const string EmployeeTown = "Poblacion";
        private const string EmployeeCard = "Tarjeta";
        private const string EmployeeState = "Provincia";
        private const string EmployeeZipCode = "CP";
        private const string EmployeeTelephone = "Telefono";
        private const string EmployeeCellPhone = "Movil";
        private const string EmployeeNID = "NIF";
        private const string EmployeeAlias = "Alias";
        private const string EmployeeMail = "Mail";
        private const string EmployeeBirthDate = "FechaNacimiento";
        private const string EmployeePrivilege = "Privilegios";
        private const string EmployeePassword = "Password";
        private const string EmployeeProfileId = "IdPerfil";
        private const string EmployeeCalendarId = "IdCalendario";
        private const string EmployeeWorkdayId = "IdHorario";
        private const string EmployeeDepartmentId = "IdUbicacion";
        private const string EmployeeCenterId = "IdCentro";

        // OBSERVACIONES
        private const string EmployeeNotes = "Observaciones";
        // COSTES
        private const string EmployeeCost1 = "Coste 1";
        private const string EmployeeCost2 = "Coste 2";
        private const string EmployeeCost3 = "Coste 3";
        private const string EmployeeCost4 = "Coste 4";
        private const string EmployeeCost5 = "Coste 5";
        // TURNO NOCTURNO
        private const string EmployeeNightShift = "TurnoNoche";
        #endregion
        #region AddPetitionsLine
        /// <summary>
        /// Appends the old and new field/value pairs of another stored line to the same lists, so
        /// one object can gather several lines of a petition; PrimaryKey nodes are ignored here, so
        /// the key must already come from the constructor.
        /// </summary>
        public void AddPetitionLine(string xml)
        {
            // An empty string means there is nothing to add, and the lists are left as they are.
            if (xml == string.Empty) return;
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(xml);

            // Only direct children of the root are inspected; any node other than OldValues or
            // NewValues is skipped.
            foreach (XmlNode item in xd.DocumentElement.ChildNodes)
                switch (item.Name)
                {
                    case OldValues:
                        ReadOldValues(item);
                        break;
                    case NewValues:
                        ReadNewValues(item);
                        break;
                }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Parses a stored line in the shape built by GenerateXML; chaining to the parameterless
        /// constructor first is required so the transaction and the four lists exist before
        /// ReadPrimaryKey and the Read*Values methods add to them.
        /// </summary>
        public ModifyEmployeePetition(string xml)
            : this()
        {
            // An empty string leaves the object with empty lists and a null key.
            if (xml == string.Empty) return;
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(xml);
            foreach (XmlNode item in xd.DocumentElement.ChildNodes)
                switch (item.Name)
                {
                    case PrimaryKey:
                        ReadPrimaryKey(item);
                        break;

                    case OldValues:
                        ReadOldValues(item);
                        break;
                    case NewValues:
                        ReadNewValues(item);
                        break;
                }
        }

        /// <summary>
        /// Creates the IDB transaction that AcceptPetition and RejectPetition use for every write,
        /// and the four empty lists the readers append to.
        /// </summary>
        public ModifyEmployeePetition()
        {
            m_transaction = IDB.Create();
            m_newField = new List<string>();
            m_newValue = new List<string>();
            m_oldField = new List<string>();
            m_oldValue = new List<string>();

        }
        #endregion Constructor

        #region Propiedades principales
        /// <summary>
        /// Wraps the protected field from PetitionBase; Action chooses the branch taken by
        /// AcceptPetition, RejectPetition, GenerateXML and BuildPetitionString.
        /// </summary>
        public PetitionAction Action
        {
            get { return m_action; }
            set { m_action = value; }
        }

        /// <summary>
        /// RejectPetition reads State to decide whether an already approved change must be undone,
        /// and both Accept and Reject write it as EstadoActual in the state-change log.
        /// </summary>
        public PetitionState State
        {
            get { return m_state; }
            set { m_state = value; }
        }
        #endregion Propiedades principales

        #region Campos que pertenecen a la peticion
        /// <summary>
        /// The four lists are parallel: index i of NewField, NewValue, OldField and OldValue
        /// describes the same field, so entries must be added or replaced together to keep them
        /// aligned.
        /// </summary>
        private List<string> m_newField;
        public List<string> NewField
        {
            get { return m_newField; }
            set { m_newField = value; }
        }

        private List<string> m_newValue;

        public List<string> NewValue
        {
            get { return m_newValue; }
            set { m_newValue = value; }
        }

        private List<string> m_oldField;

        public List<string> OldField
        {
            get { return m_oldField; }
            set { m_oldField = value; }
        }

        private List<string> m_oldValue;

        public List<string> OldValue
        {
            get { return m_oldValue; }
            set { m_oldValue = value; }
        }
        #endregion Campos que pertenecen a la peticion

        #region Campos utilizados para guardar la informacion necesaria
        /// <summary>
        /// Employee code taken from the PrimaryKey/EmployeeId node; it filters the employee updates
        /// and deletes and is saved as the Clave of a new petition.
        /// </summary>
        private string m_keyEmployeeId;

        public string KeyEmployeeId
        {
            get { return m_keyEmployeeId; }
            set { m_keyEmployeeId = value; }
        }
        #endregion Campos utilizados para guardar la informacion necesaria

        #region Lectura de nodos para generar los datos de la peticion

        /// <summary>
        /// Adds each Field child's text to m_newField and each Value child's text to m_newValue in
        /// document order; for example a NewValues node holding Field Movil and Value 700 appends
        /// Movil and 700 at the same index. Children with other names are ignored.
        /// </summary>
        private void ReadNewValues(XmlNode node)
        {
            for (int i = 0; i < node.ChildNodes.Count; i++)
                switch (node.ChildNodes[i].Name)
                {
                    case Field: m_newField.Add(node.ChildNodes[i].InnerText); break;
                    case Value: m_newValue.Add(node.ChildNodes[i].InnerText); break;
                }
        }

        /// <summary>
        /// Same as ReadNewValues, but fills m_oldField and m_oldValue.
        /// </summary>
        private void ReadOldValues(XmlNode node)
        {
            for (int i = 0; i < node.ChildNodes.Count; i++)
                switch (node.ChildNodes[i].Name)
                {
                    case Field: m_oldField.Add(node.ChildNodes[i].InnerText); break;
                    case Value: m_oldValue.Add(node.ChildNodes[i].InnerText); break;
                }
        }

        /// <summary>
        /// Only EmployeeId children are read; if there are several, the last one wins.
        /// </summary>
        private void ReadPrimaryKey(XmlNode node)
        {
            for (int i = 0; i < node.ChildNodes.Count; i++)
                switch (node.ChildNodes[i].Name)
                {
                    case EmployeeId: m_keyEmployeeId = node.ChildNodes[i].InnerText; break;
                }
        }

        #endregion

        /// <summary>
        /// Escapes a value to be written inside a quoted SQL literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so the value can sit between quotes in the generated
            // filter and SQL text; for example a'b becomes a''b. Null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Reverses a request. If the line was already Approved, its effect on the employee data is
        /// undone first and a state-change row is logged. In every case the line is then marked
        /// Rejected, the header state is refreshed, and the shared transaction is committed or
        /// rolled back.
        /// </summary>
        public bool RejectPetition()
        {
            bool success = true;
            if (State == PetitionState.Approved)
            {
                // Undo mapping: an approved addition is undone by deleting the employee, and an
                // approved modification by writing the old values back. An approved deletion goes
                // to RejectedAcceptEmployee, which returns true without touching any table.
                switch (Action)
                {
                    case PetitionAction.AddNew:
                        success = RejectedDeletingEmployee();
                        break;

                    case PetitionAction.Modify:
                        success = RejectedModifyEmployee();
                        break;

                    case PetitionAction.Delete:
                        success = RejectedAcceptEmployee();
                        break;
                }

                // Inserta el cambio de estado dentro de la base de datos
                if (success)
                    success = m_transaction.TransactionSave("PETICIONES_CAMBIOS_ESTADO[c]",
                        new string[] { "IdLinea", "IdUsuario", "Fecha", "Hora", "EstadoActual", "EstadoAnterior", "EstadoEnvio" },
                        new string[] { LineId, UserInfo.Id, Conversor.DateToString(System.DateTime.Now),
                                            Conversor.TimeToString(System.DateTime.Now.TimeOfDay, true), ((int)m_state).ToString(),
                                            ((int)PetitionState.Rejected).ToString(), 0.ToString() });
            }

            // Actualiza la base de datos
            if (success)
                success = m_transaction.TransactionSave("PETICIONES_LINEAS[c]", new string[] { "Estado" }, new string[] { ((int)PetitionState.Rejected).ToString() }, "Indice = '" + EscapeSql(LineId) + "'");

            // Si las lineas tienen todas el mismo estado, actualiza la tabla de quien les hizo la peticion
            if (success)
            {
                // Counts how many different states the petition's lines have after this change; a
                // count of 1 means all lines agree.
                long lresult = m_transaction.TransactionScalar(string.Format("SELECT COUNT(DISTINCT Estado) FROM PETICIONES_LINEAS[c] WHERE IdPeticion = '{0}'", EscapeSql(PetitionId)));
                // Only -1, 0 and 1 are handled: 1 copies the common line state into PETICIONES,
                // and -1 is treated as failure. A count of 0 or above 1 leaves the header
                // unchanged and success stays true; for example lines in Rejected and Pending give
                // 2, so the header keeps its current state.
                if (lresult >= -1 && lresult <= 1)
                    switch ((int)lresult)
                    {
                        case 1:
                            success = m_transaction.TransactionalNonQuery(string.Format("UPDATE PETICIONES[c] SET Estado = (SELECT DISTINCT Estado FROM PETICIONES_LINEAS[c] WHERE IdPeticion = '{0}') WHERE IdPeticion = '{0}'", EscapeSql(PetitionId)));
                            break;
                        case -1:
                            success = false;
                            break;
                    }
            }

            // Commit is attempted only when every earlier step succeeded; a failed step or a
            // failed commit leads to RollbackTransaction.
            if (success) success = m_transaction.CommitTransaction();

            if (!success)
            {
                m_transaction.RollbackTransaction();
            }

            return success;
        }

        public bool RejectedAcceptEmployee()
        {
            return true;
        }

        /// <summary>
        /// Builds an update that restores the old value of each field whose new value differs;
        /// unchanged fields are left out. Example: old Movil 600 and new Movil 700 give an update
        /// setting Movil back to 600 for this employee.
        /// </summary>
        private bool RejectedModifyEmployee()
        {
            List<string> CampoEmp = new List<string>();
            List<string> ValorEmp = new List<string>();
            // The loop bound is m_oldField.Count, so m_newValue and m_oldValue must hold at least
            // that many entries.
            for (int i = 0; i < m_oldField.Count; i++)
                if (m_newValue[i] != m_oldValue[i])
                {
                    CampoEmp.Add(m_oldField[i]);
                    ValorEmp.Add(m_oldValue[i]);
                }

            // Restricts the update to the row whose IdEmpleado equals the escaped petition key.
            string campoclave = string.Format("IdEmpleado = '{0}'", EscapeSql(m_keyEmployeeId));

            bool success = m_transaction.TransactionSave("EMPLEADOS[c]", CampoEmp.ToArray(), ValorEmp.ToArray(), campoclave);

            return success;
        }

        /// <summary>
        /// Undoes an approved addition by removing the employee and its dependent rows.
        /// </summary>
        public bool RejectedDeletingEmployee()
        {
            return this.DeleteEmployee();
        }

        /// <summary>
        /// Applies a request: an addition only returns true, a deletion removes the employee and
        /// its dependent rows, and a modification writes the new values. A state-change row is
        /// logged only when State is not already Approved. The line is then marked Approved, the
        /// header state is refreshed, and the shared transaction is committed or rolled back.
        /// </summary>
        public bool AcceptPetition()
        {
            // Starts false, so an Action outside the three cases skips every write and ends in a
            // rollback.
            bool success = false;

            switch (Action)
            {
                case PetitionAction.AddNew:
                    success = AcceptAddingPunch();
                    break;

                case PetitionAction.Delete:
                    success = AcceptDeletingPunch();
                    break;

                case PetitionAction.Modify:
                    success = AcceptModifyEmployee();
                    break;
            }

            // Inserta el cambio de estado dentro de la base de datos
            if (success && ((int)State).ToString() != ((int)PetitionState.Approved).ToString())
                success = m_transaction.TransactionSave("PETICIONES_CAMBIOS_ESTADO[c]",
                  new string[] { "IdLinea", "IdUsuario", "Fecha", "Hora", "EstadoActual", "EstadoAnterior", "EstadoEnvio" },
                  new string[] { LineId, UserInfo.Id, Conversor.DateToString(System.DateTime.Now),
                                    Conversor.TimeToString(System.DateTime.Now.TimeOfDay, true), ((int)m_state).ToString(),
                                    ((int)PetitionState.Approved).ToString(), 0.ToString() });

            // SE ACTUALIZA EL ESTADO EN LA BASE DE DATOS
            if (success)
                success = m_transaction.TransactionSave("PETICIONES_LINEAS[c]", new string[] { "Estado" }, new string[] { ((int)PetitionState.Approved).ToString() }, "Indice = '" + EscapeSql(LineId) + "'");

            // Si las lineas tienen todas el mismo estado, actualiza la tabla de quien les hizo la peticion
            if (success)
            {
                // Same header refresh as in RejectPetition: a single distinct line state is copied
                // to PETICIONES, -1 fails, and any other count leaves the header as it is.
                long lresult = m_transaction.TransactionScalar(string.Format("SELECT COUNT(DISTINCT Estado) FROM PETICIONES_LINEAS[c] WHERE IdPeticion = '{0}'", EscapeSql(PetitionId)));
                if (lresult >= -1 && lresult <= 1)
                    switch ((int)lresult)
                    {
                        case 1:
                            success = m_transaction.TransactionalNonQuery(string.Format("UPDATE PETICIONES[c] SET Estado = (SELECT DISTINCT Estado FROM PETICIONES_LINEAS[c] WHERE IdPeticion = '{0}') WHERE IdPeticion = '{0}'", EscapeSql(PetitionId)));
                            break;
                        case -1:
                            success = false;
                            break;
                    }
            }

            if (success) success = m_transaction.CommitTransaction();

            if (!success)
            {
                m_transaction.RollbackTransaction();
            }

            return success;
        }

        /// <summary>
        /// Collects only the fields whose new value differs from the old one at the same index and
        /// updates those on the employee row. Example: fields Nombre and Movil with old values A
        /// and 600 and new values A and 700 produce an update of Movil to 700 alone.
        /// </summary>
        public bool AcceptModifyEmployee()
        {
            List<string> CampoEmp = new List<string>();
            List<string> ValorEmp = new List<string>();
            // The loop bound is m_newField.Count, so m_newValue and m_oldValue must hold at least
            // that many entries.
            for (int i = 0; i < m_newField.Count; i++)
                if (m_newValue[i] != m_oldValue[i])
                {
                    CampoEmp.Add(m_newField[i]);
                    ValorEmp.Add(m_newValue[i]);
                }
            string campoclave = string.Format("IdEmpleado = '{0}'", EscapeSql(m_keyEmployeeId));

            bool success = m_transaction.TransactionSave("EMPLEADOS[c]", CampoEmp.ToArray(), ValorEmp.ToArray(), campoclave);
            return success;
        }

        /// <summary>
        /// Accepting a deletion removes the employee in the same way that rejecting an approved
        /// addition does.
        /// </summary>
        private bool AcceptDeletingPunch()
        {
            return this.DeleteEmployee();
        }

        /// <summary>
        /// An accepted addition changes no employee data here; only the petition state rows are
        /// written by the caller.
        /// </summary>
        private bool AcceptAddingPunch()
        {
            return true;
        }

        /// <summary>
        /// Deletes everything tied to the employee key, dependent tables first and EMPLEADOS last.
        /// Each delete runs only if the previous one succeeded, so the first failure stops the
        /// chain and the caller rolls back.
        /// </summary>
        private bool DeleteEmployee()
        {
            // The key is escaped once and reused in every filter.
            string employeeId = EscapeSql(m_keyEmployeeId);

            // Removes the calendar whose IdCalendario equals the employee key, limited to rows
            // with Publico=0.
            bool success = m_transaction.TransactionDelete("CALENDARIO{c}", "IdCalendario='" + employeeId + "' AND Publico=0");

            if (success)
                success = m_transaction.TransactionDelete("CIERRE_ACUMULADORES{c}", "IdEmpleado='" + employeeId + "'");

            if (success)
                success = m_transaction.TransactionDelete("CIERRE_COSTES_DIAS{c}", "IdEmpleado='" + employeeId + "'");

            if (success)
                success = m_transaction.TransactionDelete("CIERRE_COSTES{c}", "IdEmpleado='" + employeeId + "'");

            if (success)
                success = m_transaction.TransactionDelete("CIERRE_DESGLOSE_DIAS{c}", "IdEmpleado='" + employeeId + "'");

            if (success)
                success = m_transaction.TransactionDelete("CIERRE{c}", "IdEmpleado='" + employeeId + "'");

            if (success)
                success = m_transaction.TransactionDelete("FICHAJES{c}", "IdEmpleado='" + employeeId + "'");

            if (success)
                success = m_transaction.TransactionDelete("FICHAJES_ACCESO{c}", "IdEmpleado='" + employeeId + "'");

            if (success)
                success = m_transaction.TransactionDelete("EMPLEADOS_ALTABAJA{c}", "IdEmpleado='" + employeeId + "'");

            if (success)
                success = m_transaction.TransactionDelete("EMPLEADOS_HORAS_ESTANDAR{c}", "IdEmpleado='" + employeeId + "'");

            if (success)
                success = m_transaction.TransactionDelete("EMPLEADOS_HUELLAS{c}", "IdEmpleado='" + employeeId + "'");

            if (success)
                success = m_transaction.TransactionDelete("OBSERVACIONES{c}", "IdEmpleado='" + employeeId + "'");

            // The employee row itself is matched on Codigo.
            if (success)
                success = m_transaction.TransactionDelete("EMPLEADOS{c}", "Codigo='" + employeeId + "'");

            return success;
        }

        #region Build Textual representation of petition

        /// <summary>
        /// Builds a textual petition to show it in the UI.
        /// </summary>
        /// <returns>Petition string.</returns>
        public string BuildPetitionString()
        {
            StringBuilder builder = new StringBuilder();

            // Get the employee name.
            string employeeName;
            // Takes the display name from the shared Employees dictionary filled by
            // LoadDictionaries, and falls back to UnknownEmployee when the dictionary is not
            // loaded or lacks the key. Once the dictionary is loaded, m_keyEmployeeId must not be
            // null, because Dictionary.ContainsKey throws on a null key.
            if (PetitionBase.Employees != null && PetitionBase.Employees.ContainsKey(m_keyEmployeeId))
            {
                employeeName = PetitionBase.Employees[m_keyEmployeeId];
            }
            else
            {
                employeeName = GeneralTexts.UnknownEmployee;
            }

            // Additions list every new field and value, and deletions show only the employee.
            // Modifications show the employee followed by one ModifyField line per field, passing
            // the label, the old value and the new value as format arguments 0, 1 and 2.
            switch (Action)
            {
                case PetitionAction.AddNew:
                    builder.AppendLine(TelneBex.Idioma.PetitionTexts.AddEmployee);
                    for (int i = 0; i < m_newValue.Count; i++)
                    {
                        builder.AppendLine(string.Format("{0}: '{1}'", GetFieldName(m_newField[i]), m_newValue[i]));
                    }

                    break;
                case PetitionAction.Delete:
                    builder.AppendLine(TelneBex.Idioma.PetitionTexts.DeleteEmployee);
                    builder.AppendLine(string.Format(GeneralTexts.Employee + ": {0} - {1}", m_keyEmployeeId, employeeName));
                    break;
                case PetitionAction.Modify:
                    builder.AppendLine(string.Format(GeneralTexts.Employee + ": {0} - {1}", m_keyEmployeeId, employeeName));
                    // Iterates up to m_newValue.Count and indexes m_newField and m_oldValue, so
                    // those lists must be aligned at least that far.
                    for (int i = 0; i < m_newValue.Count; i++)
                    {
                        builder.AppendLine(string.Format(TelneBex.Idioma.PetitionTexts.ModifyField, GetFieldName(m_newField[i]), m_oldValue[i], m_newValue[i]));
                    }

                    break;
            }

            return builder.ToString();
        }

        /// <summary>
        /// Gets a textual representation of a field name.
        /// </summary>
        /// <param name="fieldName">Field.</param>
        /// <returns>Textual representation of field.</returns>
        private string GetFieldName(string fieldName)
        {
            // Maps a stored column name to its localized label; matching is exact and case
            // sensitive, so Movil yields EmployeeCellPhone.
            switch (fieldName)
            {
                case EmployeeName:
                    return TelneBex.Idioma.PetitionTexts.EmployeeName;
                case EmployeeLastName:
                    return TelneBex.Idioma.PetitionTexts.EmployeeLastName;
                case EmployeeAddress:
                    return TelneBex.Idioma.PetitionTexts.EmployeeAddress;
                case EmployeeTown:
                    return TelneBex.Idioma.PetitionTexts.EmployeeTown;
                case EmployeeCard:
                    return TelneBex.Idioma.PetitionTexts.EmployeeCard;
                case EmployeeState:
                    return TelneBex.Idioma.PetitionTexts.EmployeeState;
                case EmployeeZipCode:
                    return TelneBex.Idioma.PetitionTexts.EmployeeZipCode;
                case EmployeeTelephone:
                    return TelneBex.Idioma.PetitionTexts.EmployeeTelephone;
                case EmployeeCellPhone:
                    return TelneBex.Idioma.PetitionTexts.EmployeeCellPhone;
                case EmployeeNID:
                    return TelneBex.Idioma.PetitionTexts.EmployeeNID;
                case EmployeeAlias:
                    return TelneBex.Idioma.PetitionTexts.EmployeeAlias;
                case EmployeeMail:
                    return TelneBex.Idioma.PetitionTexts.EmployeeMail;
                case EmployeeBirthDate:
                    return TelneBex.Idioma.PetitionTexts.EmployeeBirthDate;
                case EmployeePrivilege:
                    return TelneBex.Idioma.PetitionTexts.EmployeePrivilege;
                case EmployeePassword:
                    return TelneBex.Idioma.PetitionTexts.EmployeePassword;
                case EmployeeProfileId:
                    return TelneBex.Idioma.PetitionTexts.EmployeeProfileId;
                case EmployeeCalendarId:
                    return TelneBex.Idioma.PetitionTexts.EmployeeCalendarId;
                case EmployeeWorkdayId:
                    return TelneBex.Idioma.PetitionTexts.EmployeeWorkdayId;
                case EmployeeDepartmentId:
                    return TelneBex.Idioma.PetitionTexts.EmployeeDepartmentId;
                case EmployeeCenterId:
                    return TelneBex.Idioma.PetitionTexts.EmployeeCenterId;
                case EmployeeNotes:
                    return TelneBex.Idioma.PetitionTexts.EmployeeNotes;
                case EmployeeCost1:
                    return TelneBex.Idioma.PetitionTexts.EmployeeCost1;
                case EmployeeCost2:
                    return TelneBex.Idioma.PetitionTexts.EmployeeCost2;
                case EmployeeCost3:
                    return TelneBex.Idioma.PetitionTexts.EmployeeCost3;
                case EmployeeCost4:
                    return TelneBex.Idioma.PetitionTexts.EmployeeCost4;
                case EmployeeCost5:
                    return TelneBex.Idioma.PetitionTexts.EmployeeCost5;
                case EmployeeNightShift:
                    return TelneBex.Idioma.PetitionTexts.EmployeeNightShift;
            }

            // Unknown names give an empty label, so BuildPetitionString prints a line such as ":
            // '700'".
            return string.Empty;
        }

        #endregion

        #region XML generation

        /// <summary>
        /// Builds the XML stored as one line's Valor: a Petition root with PrimaryKey holding
        /// EmployeeId, then NewValues and OldValues, each holding one Field and one Value. A
        /// deletion omits NewValues and an addition omits OldValues. The XML constructor reads this
        /// same shape back.
        /// </summary>
        public string GenerateXML(string oldField, string oldValue, string newField, string newValue)
        {

            XmlDocument xd = new XmlDocument();
            xd.LoadXml("<Petition/>");

            XmlElement xe;

            // The key is always written from m_keyEmployeeId, whatever the action.
            GetPrimaryKey(xd, out xe);
            xd.DocumentElement.AppendChild(xe);

            if (m_action != PetitionAction.Delete)
            {
                GetNewValues(xd, out xe, newField, newValue);
                xd.DocumentElement.AppendChild(xe);
            }

            if (m_action != PetitionAction.AddNew)
            {
                GetOldValues(xd, out xe, oldField, oldValue);
                xd.DocumentElement.AppendChild(xe);
            }

            return xd.OuterXml;
        }

        /// <summary>
        /// Stores a new pending petition: one PETICIONES header with a fresh id and the employee
        /// key as Clave, then one PETICIONES_LINEAS row per field pair. Each row holds the XML from
        /// GenerateXML and the current Action.
        /// </summary>
        public override bool SavePetition()
        {
            // Writes go through a freshly created IDB transaction, not m_transaction, and are
            // committed or rolled back within this method.
            IDB transaction = IDB.Create();

            bool success;
            // The same id is used for the header and for every line.
            string petitionId = GetPetitionId();

            // Main petition.
            success = transaction.TransactionSave("PETICIONES[c]",
                                                    new string[] { "IdPeticion", "Fecha", "Hora", "IdUsuario", "Familia", "Estado", "Clave" },
                                                    new string[] { petitionId, Conversor.DateToString(System.DateTime.Now),
                                                        Conversor.TimeToString(System.DateTime.Now.TimeOfDay, true), 
                                                        UserInfo.Id, ((int)PetitionFamily.Employee).ToString(), 
                                                        ((int)PetitionState.Pending).ToString(), KeyEmployeeId   });

            // Each line.
            for (int i = 0; success && i < OldField.Count; i++)
            {
                // Writes one line per index of OldField, so NewField, NewValue and OldValue must
                // hold at least as many entries; the loop stops at the first failed save.
                success = transaction.TransactionSave("PETICIONES_LINEAS[c]",
                    new string[] { "IdPeticion", "Subfamilia", "Estado", "Valor", "Accion" },
                    new string[] { petitionId, 
                                    ((int)PetitionType.EmployeeModification).ToString(), 
                                    ((int)PetitionState.Pending).ToString(), 
                                    GenerateXML(OldField[i], OldValue[i], NewField[i], NewValue[i]),
                                    ((int)Action).ToString() });
            }

            // Commit.
            if (success) { success = transaction.CommitTransaction(); }
            // A failure in the header, a line or the commit ends in RollbackTransaction on this
            // method's transaction.
            if (!success) { transaction.RollbackTransaction(); }

            return success;
        }

        /// <summary>
        /// Creates a PrimaryKey element with one EmployeeId child and returns it through the out
        /// parameter; the caller appends it to the root.
        /// </summary>
        private void GetPrimaryKey(XmlDocument doc, out XmlElement item)
        {
            item = doc.CreateElement(PrimaryKey);

            XmlElement xe;
            xe = doc.CreateElement(EmployeeId);
            xe.InnerText = m_keyEmployeeId;
            item.AppendChild(xe);
        }

        /// <summary>
        /// Creates a NewValues element whose Field and Value children carry the given pair, in the
        /// order ReadNewValues expects.
        /// </summary>
        private void GetNewValues(XmlDocument doc, out XmlElement item, string newField, string newValue)
        {
            item = doc.CreateElement(NewValues);

            XmlElement xe;
            xe = doc.CreateElement(Field);
            xe.InnerText = newField;
            item.AppendChild(xe);

            xe = doc.CreateElement(Value);
            xe.InnerText = newValue;
            item.AppendChild(xe);
        }


        /// <summary>
        /// Mirror of GetNewValues that creates the OldValues element.
        /// </summary>
        private void GetOldValues(XmlDocument doc, out XmlElement item, string oldField, string oldValue)
        {
            item = doc.CreateElement(OldValues);

            XmlElement xe;
            xe = doc.CreateElement(Field);
            xe.InnerText = oldField;
            item.AppendChild(xe);

            xe = doc.CreateElement(Value);
            xe.InnerText = oldValue;
            item.AppendChild(xe);
        }
        #endregion
    }
}

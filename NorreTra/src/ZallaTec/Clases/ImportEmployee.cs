/*
 * Imports employee records from a semicolon-separated text file whose first line names the
 * columns. The header is parsed into a list pairing each EmployeeDataEnum value with its column
 * index. Each later line is split and copied field by field into an EmployeeDataInfo through
 * AssignFileData. Both steps share one StreamReader, so the header must be consumed before rows
 * are read; GetAllEmployeeData(string) and GetAllEmployeeData(StreamReader) do this in that order.
 * The bulk loader fills defaults, drops repeated employee codes, raises ProgressChanged after each
 * read attempt and ProgressFinished when it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using ExtensionMethods;
using Shared.Common;
using Shared.Common.Extensions;
using ZkDefinitions;
using NorreTra;
using NorreTra.Exceptions;


namespace ZallaTec.Clases
{
    using Idioma = NorreTra.Idioma;

    /// <summary>
    /// An instance holds at most one file path. The parameterless overloads read from it, so they
    /// need the filename constructor; otherwise StreamReader receives null and throws
    /// ArgumentNullException.
    /// </summary>
    public class ImportEmployee
    {
        /// <summary>
        /// Column separator for both the header and the rows. Values are split on every semicolon
        /// with no quoting, so a semicolon inside a value adds a column and makes the row's count
        /// differ from the header's.
        /// </summary>
        private const char SPLITTER = ';';
        public delegate void ImportEmployeeProgressChanged(object sender, ImportEmployeeEventArgs args);
        public delegate void ImportEmployeeProgressFinished(object sender, ImportEmployeeEventArgs args);
        /// <summary>
        /// Raised by GetAllEmployeeData after every read attempt, including the last one that finds
        /// no more rows. A file read to its end with n data rows therefore produces n + 1
        /// notifications.
        /// </summary>
        public event ImportEmployeeProgressChanged ProgressChanged;
        /// <summary>
        /// Raised once when GetAllEmployeeData returns normally, even when no rows were loaded. It
        /// is not raised when that method throws.
        /// </summary>
        public event ImportEmployeeProgressFinished ProgressFinished;

        public ImportEmployee()
        {
        }
        public ImportEmployee(string filename)
        {
            m_filename = filename;
        }

        /// <summary>
        /// Finds if the file has fields that identify Employee table's fields
        /// </summary>
        /// <returns>If it has at least one field, returns true, otherwise returns false</returns>
        public bool HasEmployeeFields()
        {
            return HasEmployeeFields(this.m_filename);
        }
        /// <summary>
        /// Finds if the file has fields that identify Employee table's fields
        /// </summary>
        /// <param name="file">File to be checked</param>
        /// <returns>If it has at least one field, returns true, otherwise returns false</returns>
        public bool HasEmployeeFields(string file)
        {
            // Uses StreamReader's default encoding handling, whereas GetEmployeeFields(string)
            // passes UTF-8 explicitly.
            StreamReader reader = new StreamReader(file);
            bool result = HasEmployeeFields(reader);
            reader.Close();
            return result;
        }
        /// <summary>
        /// Finds if the file has fields that identify Employee table's fields
        /// </summary>
        /// <param name="file">File to be checked</param>
        /// <returns>If it has at least one field, returns true, otherwise returns false</returns>
        public bool HasEmployeeFields(StreamReader file)
        {
            bool hasFields = false;
            if (file != null)
            {
                // Consumes only the header line, so the reader is left at the first data row.
                // Every token is checked, and one match among unknown tokens is enough for true;
                // for example, 'Codigo;Foo' gives true.
                foreach (string field in file.ReadLine().Split(SPLITTER))
                {
                    if (this.IsAnEmployeeField(field))
                    {
                        hasFields = true;
                    }
                }
            }
            else
            {
                throw new ArgumentNullException("file");
            }
            return hasFields;
        }

        /// <summary>
        /// It finds if the field is an Employee field (Table employee)
        /// </summary>
        /// <param name="field">Field to check</param>
        /// <returns></returns>
        public bool IsAnEmployeeField(string field)
        {
            bool result = false;
            // Compares against every EmployeeDataEnum name, ignoring case with invariant rules, so
            // 'codigo' and 'CODIGO' both match Codigo.
            int index = Fields.FindIndex(f => string.Equals(field, f.ToString(), StringComparison.InvariantCultureIgnoreCase));
            if (index != -1)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Obtains all the fields that are Employee's fields to be converted
        /// </summary>
        /// <returns>A list with the names of all fields</returns>
        public List<EmployeeDataPositions> GetEmployeeFields()
        {
            return this.GetEmployeeFields(this.m_filename);
        }
        /// <summary>
        /// Obtains all the fields that are Employee's fields to be converted
        /// </summary>
        /// <param name="file">File to be checked</param>
        /// <returns>A list with the names of all fields</returns>
        public List<EmployeeDataPositions> GetEmployeeFields(string file)
        {
            List<EmployeeDataPositions> result;
            // The file is read as UTF-8, and only its first line is consumed.
            using (StreamReader reader = new StreamReader(file, Encoding.UTF8))
            {
                result = this.GetEmployeeFields(reader);
                reader.Close();
            }
                
            return result;

        }

        /// <summary>
        /// Obtains all the fields that are Employee's fields to be converted
        /// </summary>
        /// <param name="reader">reader to be checked</param>
        /// <returns>A list with the names of all fields</returns>
        public List<EmployeeDataPositions> GetEmployeeFields(StreamReader reader)
        {
            bool ignoreCase = true;
            EmployeeDataEnum data;
            List<EmployeeDataPositions> result;
            if(reader != null)
            {
                int i = 0;
                result = new List<EmployeeDataPositions>();
                // Each header token becomes one entry whose Position is its zero-based column; for
                // example, 'Nombre;Codigo' gives Nombre at 0 and Codigo at 1. Unlike
                // HasEmployeeFields, a single unknown token fails the whole header.
                foreach (string field in reader.ReadLine().Split(SPLITTER))
                {
                    try
                    {
                        // Enum.Parse matches names case-insensitively. A token naming no member
                        // raises ArgumentException, which is rethrown as
                        // ArgumentOutOfRangeException built from the parser's message text.
                        data = (EmployeeDataEnum)Enum.Parse(typeof(EmployeeDataEnum), field, ignoreCase);
                    }
                    catch(ArgumentException e)
                    {
                        throw new ArgumentOutOfRangeException(e.Message);
                    }

                    var currentField = new EmployeeDataPositions()
                        {
                            Name = data,
                            Position = i
                        };
                    result.Add(currentField);
                    i++;
                }
            }
            else
            {
                throw new ArgumentNullException("reader");
            }
            if (result.Count == 0)
            {
                throw new Exception(Idioma.ImportEmployeeTexts.NoFields.ToString());
            }
            return result;
        }

        /// <summary>
        /// Reads and converts the next data row of a reader whose header was already consumed. It
        /// returns null at end of stream, when positions is empty, or when a column's enum value
        /// has no case in AssignFileData. When the row's column count differs from the header's, it
        /// closes the reader and then throws BadNumberColumnsException.
        /// </summary>
        public EmployeeDataInfo GetEmployeeData(List<EmployeeDataPositions> positions, StreamReader file)
        {
            string line;
            string[] data;
            int i = 0;
            bool hasAssigned = false;
            EmployeeDataInfo info = null;

            if (positions != null)
            {
                if (positions.Count > 0)
                {
                    if (file != null)
                    {
                        line = file.ReadLine();
                        if (line != null)
                        {
                            data = line.Split(SPLITTER);
                            // A blank line splits into one empty value. With a header of two or
                            // more columns, such a line therefore throws here instead of ending
                            // the read.
                            if (data != null && data.Length == positions.Count)
                            {
                                info = new EmployeeDataInfo(true);
                                // Fields are assigned in header order. For header 'Codigo;Nombre'
                                // and row '12;Ann', Code becomes '12' left-padded with zeros to
                                // the EmployeeId length, and Name becomes 'Ann'. The loop stops at
                                // the first field AssignFileData rejects, and the whole row is
                                // then discarded as null.
                                do
                                {
                                    var position = positions[i];
                                    // Position indexes the split row. With positions built by
                                    // GetEmployeeFields, these run from 0 to Count - 1, which
                                    // matches the row length just checked.
                                    var currentData = data[position.Position];
                                    hasAssigned = this.AssignFileData(ref info, position.Name, currentData);
                                    i++;
                                }
                                while (hasAssigned && i < positions.Count);
                                if (!hasAssigned)
                                {
                                    info = null;
                                }
                            }
                            else
                            {
                                file.Close();
                                throw new BadNumberColumnsException(new Exception(),Idioma.ImportEmployeeTexts.BadNumberColumns.ToString());
                            }
                        }
                    }
                    else
                    {
                        throw new ArgumentNullException("file");
                    }
                }
            }
            else
            {
                file.Close();
                throw new ArgumentNullException("positions");
            }
            return info;
        }
        /// <summary>
        /// Uses the path given to the constructor.
        /// </summary>
        public List<EmployeeDataInfo> GetAllEmployeeData()
        {
            return this.GetAllEmployeeData(this.m_filename);
        }
        public List<EmployeeDataInfo> GetAllEmployeeData(string filename)
        {
            List<EmployeeDataInfo> result;
            // Reads the header and then every row through the same reader, so the header is
            // consumed exactly once before the rows.
            using (StreamReader reader = new StreamReader(filename))
            {
                List<EmployeeDataPositions> fields = this.GetEmployeeFields(reader);
                result = this.GetAllEmployeeData(fields, reader);
                reader.Close();
            }
            return result;
        }
        /// <summary>
        /// Reads the header from the reader's current position and closes the reader afterwards, so
        /// the caller cannot reuse it.
        /// </summary>
        public List<EmployeeDataInfo> GetAllEmployeeData(StreamReader reader)
        {
            List<EmployeeDataPositions> fields = this.GetEmployeeFields(reader);
            List<EmployeeDataInfo> result = this.GetAllEmployeeData(fields, reader);
            reader.Close();
            return result;
        }
        /// <summary>
        /// It gets all the Employee's data from the file
        /// </summary>
        /// <param name="positions"></param>
        /// <param name="file"></param>
        /// <returns></returns>
        public List<EmployeeDataInfo> GetAllEmployeeData(List<EmployeeDataPositions> positions, StreamReader file)
        {
            EmployeeDataInfo employeeInfo = null;
            List<EmployeeDataInfo> allInfo = null;
            string message = Idioma.ImportEmployeeTexts.LoadingFromFile;

            if (positions != null)
            {
                if (positions.Count != 0)
                {
                    if (file != null)
                    {
                        allInfo = new List<EmployeeDataInfo>();
                        // Loops until GetEmployeeData returns null. That happens at end of stream,
                        // and also at the first row holding a field that AssignFileData rejects;
                        // rows after that one are not read.
                        do
                        {
                            employeeInfo = this.GetEmployeeData(positions, file);
                            if (employeeInfo != null)
                            {
                                // Defaults apply only to values that are exactly empty. Active
                                // becomes the extension's text for true, Privileges becomes '0',
                                // and NightShift becomes the text for false.
                                if(employeeInfo.Active == string.Empty)
                                {
                                    employeeInfo.Active = true.ToStringExt();
                                }
                                // A non-empty card is left-padded with zeros to the BadgeNumber
                                // length; for example, '123' becomes '0000000123' if that length
                                // is 10. Longer values are not cut.
                                if(employeeInfo.Card != string.Empty)
                                {
                                    employeeInfo.Card = employeeInfo.Card.PadLeft(CommonData.CodeLenghts.CodeLengths.BadgeNumber, '0');
                                }
                                if(employeeInfo.Privileges == string.Empty)
                                {
                                    employeeInfo.Privileges = "0";
                                }
                                if(employeeInfo.NightShift == string.Empty)
                                {
                                    employeeInfo.NightShift = false.ToStringExt();
                                }
                                // The first row with a given Code wins, and later rows with the
                                // same code are dropped. Because Code is already zero-padded, '7'
                                // and '007' collide once both pad to the same width.
                                if(allInfo.Any(d => d.Code == employeeInfo.Code) == false)
                                {
                                    allInfo.Add(employeeInfo);
                                }
                            }
                            this.LaunchNewProgressChangedEvent(message);
                        }
                        while (employeeInfo != null);
                        // An import that yields no rows returns null rather than an empty list.
                        if(allInfo.Count < 1)
                        {
                            allInfo.Clear();
                            allInfo = null;
                        }
                    }
                    else
                    {
                        throw new System.ArgumentNullException("filename");
                    }
                }
            }
            else
            {
                file.Close();
                throw new ArgumentNullException("positions");
            }
            // Reached on every non-throwing path, including the empty-positions case, where no row
            // is read and null is returned.
            this.LaunchNewProgressFinishedEvent(Idioma.ImportEmployeeTexts.ProcessFinished);
            return allInfo;
        }

        /// <summary>
        /// Copies one column value into the matching EmployeeDataInfo property. Identifier columns
        /// are left-padded with zeros to lengths from CommonData.CodeLenghts, and other text is
        /// stored as read. It returns false only for enum values without a case, which makes
        /// GetEmployeeData drop the row.
        /// </summary>
        private bool AssignFileData(ref EmployeeDataInfo info, EmployeeDataEnum position, string data)
        {
            bool result = true;
            switch (position)
            {
                case EmployeeDataEnum.IdEmpresa:
                    info.CompanyId = data;
                    break;
                case EmployeeDataEnum.Codigo:
                    info.Code = data.PadLeft(CommonData.CodeLenghts.CodeLengths.EmployeeId, '0');
                    break;
                case EmployeeDataEnum.Tarjeta:
                    info.Card = data;
                    break;
                case EmployeeDataEnum.Apellidos:
                    info.LastName = data;
                    break;
                case EmployeeDataEnum.Direccion:
                    info.Address = data;
                    break;
                case EmployeeDataEnum.Poblacion:
                    info.Town = data;
                    break;
                case EmployeeDataEnum.Provincia:
                    info.State = data;
                    break;
                case EmployeeDataEnum.CP:
                    info.ZipCode = data;
                    break;
                case EmployeeDataEnum.Telefono:
                    info.Phone = data;
                    break;
                case EmployeeDataEnum.Movil:
                    info.CellPhone = data;
                    break;
                case EmployeeDataEnum.NIF:
                    info.DocName = data;
                    break;
                case EmployeeDataEnum.Alias:
                    info.Alias = data;
                    break;
                case EmployeeDataEnum.Mail:
                    info.Mail = data;
                    break;
                case EmployeeDataEnum.FechaNacimiento:
                    info.BirthDay = data;
                    break;
                case EmployeeDataEnum.Privilegios:
                    info.Privileges = data;
                    break;
                case EmployeeDataEnum.Password:
                    info.Password = data;
                    break;
                case EmployeeDataEnum.Activo:
                    info.Active = data;
                    break;
                case EmployeeDataEnum.Fecha:
                    DateTime parsed;
                    // The date is first parsed with DateTime.TryParse under the current culture.
                    // If that fails, the ToDate extension converts it instead, and either result
                    // is stored through ToDatabaseString.
                    info.ActiveDateTime = (DateTime.TryParse(data, out parsed) == true ? parsed : data.ToDate()).ToDatabaseString();
                    break;
                case EmployeeDataEnum.IdPerfil:
                    info.ProfileId = data.PadLeft(CommonData.CodeLenghts.CodeLengths.ProfileId, '0');
                    break;
                case EmployeeDataEnum.IdCalendario:
                    info.CalendarId = data.PadLeft(CommonData.CodeLenghts.CodeLengths.CalendarId, '0');
                    break;
                case EmployeeDataEnum.IdHorario:
                    info.WorkdayId = data.PadLeft(CommonData.CodeLenghts.CodeLengths.WorkdayId, '0');
                    break;
                case EmployeeDataEnum.IdResponsable:
                    info.EmployeeInCharge = data.PadLeft(CommonData.CodeLenghts.CodeLengths.EmployeeId, '0');
                    break;
                case EmployeeDataEnum.IdUbicacion:
                    info.DepartmentId = data.PadLeft(CommonData.CodeLenghts.CodeLengths.DepartmentId, '0');
                    break;
                case EmployeeDataEnum.IdCentro:
                    info.CenterId = data.PadLeft(CommonData.CodeLenghts.CodeLengths.CenterId, '0');
                    break;
                case EmployeeDataEnum.Observaciones:
                    info.Notes = data;
                    break;
                case EmployeeDataEnum.Coste1:
                    info.Cost1 = data;
                    break;
                case EmployeeDataEnum.Coste2:
                    info.Cost2 = data;
                    break;
                case EmployeeDataEnum.Coste3:
                    info.Cost3 = data;
                    break;
                case EmployeeDataEnum.Coste4:
                    info.Cost4 = data;
                    break;
                case EmployeeDataEnum.Coste5:
                    info.Cost5 = data;
                    break;
                case EmployeeDataEnum.Foto:
                    info.Photo = data;
                    break;
                case EmployeeDataEnum.TurnoNoche:
                    info.NightShift = data;
                    break;
                case EmployeeDataEnum.Nombre:
                    info.Name = data;
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Holds every EmployeeDataEnum value, built once for the type and used by
        /// IsAnEmployeeField for name matching.
        /// </summary>
        private static EmployeeDataEnum[] Fields = EnumExtensions.ToEnumerable<EmployeeDataEnum>().ToArray();
        private string m_filename;

        /// <summary>
        /// The null check skips raising when no handler is attached, since invoking a null delegate
        /// would throw NullReferenceException.
        /// </summary>
        private void LaunchNewProgressChangedEvent(string message)
        {
            ImportEmployeeEventArgs args = new ImportEmployeeEventArgs(message);
            if (this.ProgressChanged != null)
            {
                this.ProgressChanged(this, args);
            }
        }
        private void LaunchNewProgressFinishedEvent(string message)
        {
            if (this.ProgressFinished != null)
            {
                this.ProgressFinished(this, new ImportEmployeeEventArgs(message));
            }
        }
    }

    /// <summary>
    /// Carries only the text passed to the progress events. Handlers can replace it through the
    /// Message setter.
    /// </summary>
    public sealed class ImportEmployeeEventArgs
    {
        public ImportEmployeeEventArgs(string message)
        {
            this.m_message = message;
        }

        public string Message
        {
            get { return this.m_message; }
            set { this.m_message = value; }
        }
        private string m_message;
    }

    /// <summary>
    /// Holds the outcome of an import for one company. The two-argument constructor leaves Company
    /// null, which the Company documentation treats as a process that never started.
    /// </summary>
    public struct ImportEmployeeResult
    {
        string m_company;
        string m_message;
        bool m_finishedCorrectly;

        /// <summary>
        /// Company related to this result, if null, it was because process didn't start.
        /// </summary>
        public string Company
        {
            get { return m_company; }
        }
        public string Message
        {
            get { return m_message; }
        }
        /// <summary>
        /// Either if this company process has finished correctly or not
        /// </summary>
        public bool HasFinishedCorrectly
        {
            get { return m_finishedCorrectly; }
        }

        public ImportEmployeeResult(string company, string msg, bool finish)
        {
            m_company = company;
            m_message = msg;
            m_finishedCorrectly = finish;
        }
        public ImportEmployeeResult(string msg, bool finish)
            : this(null, msg, finish)
        { }
    }
}

/*
 * Static helpers that open URLs and mailto links through the shell, open text files, compare
 * bitmaps pixel by pixel, handle string collections and substrings, test numeric strings for
 * Conversor.StringToInt, and read closure and incident records. Failures are reported by returning
 * false and writing a code and message into IDB.Err, so a caller checks the result and then reads
 * IDB.Err. The database helpers add CompanyId to every table name, so it must be set before they
 * run, and they choose the SQL dialect by IDB.CurrentServer.
 */
using System;
using System.Collections.Specialized;
using System.Data.Sql;
using System.IO;
using System.Text;
using System.Windows.Forms;

using BD;

namespace Utils
{
    public static class Functions
    {
        #region Variables

        /// <summary>
        /// Suffix added to table names. While it is null, string.Format puts nothing there and the
        /// bare table names are used.
        /// </summary>
        private static string companyId;

        #endregion

        #region Propiedades

        public static string CompanyId
        {
            set { companyId = value; }
            get { return companyId; }
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Abre una URL en el buscador predeterminado del usuario
        /// </summary>
        /// <param name="address">Url a navegar</param>
        /// <returns>Indica si ha ocurrido un error al abrir la url</returns>
        public static bool OpenWebBrowser(string address)
        {
            bool RV = true;
            try
            {
                // The shell opens the address with the program associated with it. Any exception
                // is stored as code "-1" with its message.
                System.Diagnostics.Process.Start(address);
            }
            catch (Exception ex)
            {
                IDB.Err.Code = "-1";
                IDB.Err.Description = ex.Message;
                RV = false;
            }
            return RV;
        }

        public static bool OpenEmail(string Address)
        {
            return OpenEmail(Address, string.Empty, string.Empty);
        }

        public static bool OpenEmail(string Address, string Subject)
        {
            return OpenEmail(Address, Subject, string.Empty);
        }

        public static bool OpenEmail(string Address, string Subject, string Body)
        {
            bool RV = true;
            // The subject and body are percent-escaped and null becomes empty, while the address
            // goes in exactly as given.
            string mailto = "mailto:" + Address + "?subject=" + Uri.EscapeDataString(Subject ?? string.Empty) +
                "&body=" + Uri.EscapeDataString(Body ?? string.Empty);
            try
            {
                System.Diagnostics.Process.Start(mailto);
            }
            catch (Exception ex)
            {
                IDB.Err.Code = "-1";
                IDB.Err.Description = ex.Message;
                RV = false;
            }
            return RV;
        }

        public static bool OpenFile(string path, out StreamWriter stream)
        {
            return OpenFile(path, out stream, false);
        }

        public static bool OpenFile(string path, out StreamWriter stream, bool append)
        {
            try
            {
                // Without append the file is created or truncated. With append, writes go to the
                // end of the file. On success the caller owns the returned stream and must dispose
                // it.
                if(!append)
                {
                    stream = File.CreateText(path);
                }
                else
                {
                    stream = File.AppendText(path);
                }

                return true;
            }
            catch (UnauthorizedAccessException ex)
            {
                // Access denied is reported as code "7", every other failure as "2", and stream is
                // null whenever the method returns false.
                stream = null;
                IDB.Err.Code = "7";
                IDB.Err.Description = ex.Message;
            }
            catch (Exception ex)
            {
                stream = null;
                IDB.Err.Code = "2";
                IDB.Err.Description = ex.Message;
            }

            return false;
        }

        public static bool OpenFile(string path, out StreamReader stream)
        {
            try
            {
                stream = new StreamReader(path);

                return true;
            }
            catch (UnauthorizedAccessException ex)
            {
                // Uses the same error codes as the writer overload, "7" for access denied and "2"
                // otherwise.
                stream = null;
                IDB.Err.Code = "7";
                IDB.Err.Description = ex.Message;
            }
            catch (Exception ex)
            {
                stream = null;
                IDB.Err.Code = "2";
                IDB.Err.Description = ex.Message;
            }

            return false;
        }

        public static bool DoImagesMatch(System.Drawing.Bitmap originalImage, System.Drawing.Bitmap compareToImage)
        {
            // A null original counts as a match whatever compareToImage is.
            if (originalImage == null) return true;

            if (!originalImage.Size.Equals(compareToImage.Size))
                return false;

            // Compares with GetPixel one pixel at a time and stops at the first difference, so the
            // cost grows with width times height.
            for (int x = 0; x < originalImage.Width; ++x)
            {
                for (int y = 0; y < originalImage.Height; ++y)
                {
                    if (!originalImage.GetPixel(x, y).Equals(compareToImage.GetPixel(x, y)))
                        return false;
                }
            }

            return true;
        }

        public static string[] StringCollectionToTable(StringCollection sc)
        {
            string[] strings = new string[sc.Count];

            for (int i = 0; i < strings.Length; i++)
            {
                // Copies in index order, so the array matches the collection's order.
                strings[i] = sc[i];
            }

            return strings;
        }

        public static string StringColToCsv(StringCollection szStrings)
        {
            string[] strings = new string[szStrings.Count];

            for (int i = 0; i < strings.Length; i++)
                strings[i] = szStrings[i];

            // Items are joined with commas and no quoting, so a comma inside an item is
            // indistinguishable from a separator.
            return string.Join(",", strings);
        }

        public static string Substring(string value, int start, int length)
        {
            // Clips instead of throwing: ("abc", 1, 5) gives "bc", and ("abc", 5, 1) gives "".
            if (value.Length >= start + length)
            {
                return value.Substring(start, length);
            }
            else if (value.Length < start)
            {
                return string.Empty;
            }
            else
            {
                return value.Substring(start);
            }
        }

        public static bool IsNumeric(string value)
        {
            // A null or blank string fails. Surrounding spaces are not trimmed before the digit
            // test, so " 12" fails as well.
            bool IsNumber = value != null && value.Trim() != string.Empty;
            if (IsNumber && value.StartsWith("-")) value = value.Substring(1);
            // The check for character i runs in the increment clause, so the loop stops right
            // after the first character that is not a digit. For "12a", IsNumber becomes false on
            // 'a'.
            for (int i = 0; IsNumber && i < value.Length; IsNumber = Char.IsNumber(value[i]), ++i) ;

            return IsNumber;
        }

        public static bool GetLastClosure(string conditions, out DateTime date)
        {
            // Gets a new IDB instance into a local variable named after the type. The calls below
            // on IDB go through this local.
            IDB IDB = BD.IDB.Create();

            // conditions is placed verbatim after the table name, so it must be empty or a
            // complete clause. Each dialect takes only the newest Fecha. A server type not listed
            // here issues no query.
            switch (IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    {
                        IDB.Query(string.Format("SELECT TOP 1 Fecha FROM CIERRE{0} {1} ORDER BY Fecha DESC", companyId, conditions));
                        break;
                    }
                case ServerType.MySql:
                    {
                        IDB.Query(string.Format("SELECT Fecha FROM CIERRE{0} {1} ORDER BY Fecha DESC LIMIT 0, 1", companyId, conditions));
                        break;
                    }
                case ServerType.Oracle:
                    {
                        IDB.Query(string.Format("SELECT * FROM (SELECT Fecha FROM CIERRE{0} {1} ORDER BY Fecha DESC) WHERE ROWNUM = 1", companyId, conditions));
                        break;
                    }
            }

            if (IDB.Read())
            {
                // Fecha is stored as compact yyyyMMdd. Without a row, date is DateTime's default,
                // and the result is false only when IDB reports an error.
                date = Conversor.StringToDate(IDB.GetString("Fecha"));
            }
            else
            {
                date = new DateTime();
            }

            IDB.CloseReader();

            return !IDB.HasErrors;
        }

        public static bool GetLastIncident(string employeeId, string date, out string incidentId, out bool isExtensible)
        {
            // Both values end up inside quoted SQL literals, so they pass through EscapeSqlLiteral
            // first.
            string safeEmployeeId = EscapeSqlLiteral(employeeId);
            string safeDate = EscapeSqlLiteral(date);
            string strQuery = string.Empty;
            //Incidencias acumulativas
            switch (BD.IDB.CurrentServer)
            {
                case ServerType.SqlServer:
                    {
                        // Takes the incident of the newest punch (by Fecha, then Hora) whose
                        // rounded date and time match the exit of a punch pair on or before the
                        // given date.
                        strQuery = string.Format("SELECT TOP 1 f.IdIncidencia, i.Extensible FROM INCIDENCIAS{0} i " +
                            "INNER JOIN (FICHAJES{0} f INNER JOIN FICHAJES_PAREJAS{0} f1 " +
                            "ON f.HoraRedondeada = f1.HoraSalida AND f.FechaRedondeada = f1.FechaSalida) " +
                            "ON i.Codigo = f.IdIncidencia " +
                            "WHERE (f1.FechaSalida <= '{2}') AND (f.IdEmpleado = '{1}') " +
                            "ORDER BY f.Fecha DESC, f.Hora DESC", companyId, safeEmployeeId, safeDate);
                        break;
                    }
                case ServerType.MySql:
                    {
                        strQuery = string.Format("SELECT f.IdIncidencia, i.Extensible FROM INCIDENCIAS{0} i " +
                            "INNER JOIN (FICHAJES{0} f INNER JOIN FICHAJES_PAREJAS{0} f1 " +
                            "ON f.HoraRedondeada = f1.HoraSalida AND f.FechaRedondeada = f1.FechaSalida) " +
                            "ON i.Codigo = f.IdIncidencia " +
                            "WHERE (f1.FechaSalida <= '{2}') AND (f.IdEmpleado = '{1}') " +
                            "ORDER BY f.Fecha DESC, f.Hora DESC LIMIT 0, 1", companyId, safeEmployeeId, safeDate);
                        break;
                    }
                case ServerType.Oracle:
                    {
                        strQuery = string.Format("SELECT * FROM (SELECT f.IdIncidencia, i.Extensible FROM INCIDENCIAS{0} i " +
                            "INNER JOIN (FICHAJES{0} f INNER JOIN FICHAJES_PAREJAS{0} f1 " +
                            "ON f.HoraRedondeada = f1.HoraSalida AND f.FechaRedondeada = f1.FechaSalida) " +
                            "ON i.Codigo = f.IdIncidencia " +
                            "WHERE (f1.FechaSalida <= '{2}') AND (f.IdEmpleado = '{1}') " +
                            "ORDER BY f.Fecha DESC, f.Hora DESC) WHERE ROWNUM = 1", companyId, safeEmployeeId, safeDate);
                        break;
                    }
            }

            // HasRows and Read below work on the result of this query.
            IDB IDB = BD.IDB.Create(strQuery);

            //Si no se ha obetnido ningun resultado buscar en los cierres, por si hay alguna incidencia acumulativa guardada.
            if (!IDB.HasRows && !IDB.HasErrors)
            {
                // The reader is closed before the same IDB runs the fallback query: the closure
                // row for that exact date whose TipoDia is 'I'.
                IDB.CloseReader();
                IDB.Query(string.Format("SELECT c.Incidencia As IdIncidencia, i.Extensible FROM CIERRE{0} c INNER JOIN INCIDENCIAS{0} i ON c.Incidencia = i.Codigo " +
                                                  "WHERE IdEmpleado = '{1}' AND Fecha  = '{2}' AND TipoDia = 'I'",
                    companyId, safeEmployeeId, safeDate));
            }

            if (IDB.Read())
            {
                // Reads the first row of whichever query ran last. With no row, the incident is
                // "0000" and it is not extensible.
                incidentId = IDB.GetString("IdIncidencia");
                isExtensible = IDB.GetBool("Extensible");
            }
            else
            {
                incidentId = "0000";
                isExtensible = false;
            }

            IDB.CloseReader();

            return !IDB.HasErrors;
        }

        private static string EscapeSqlLiteral(string value)
        {
            // Null stays null. Single quotes are doubled. For MySQL, backslashes are doubled too,
            // because MySQL treats a backslash inside a string literal as an escape by default.
            if (value == null) return null;
            if (BD.IDB.CurrentServer == ServerType.MySql) value = value.Replace("\\", "\\\\");
            return value.Replace("'", "''");
        }
        #endregion
    }
}

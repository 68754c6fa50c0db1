/*
 * Reads employee date ranges from an .xlsx sheet and writes each working day in them as an entry
 * in the company's calendar table. ImportHolidays parses the whole file first, then inserts. The
 * company id given to the constructor is appended to the table names. Every delete and save goes
 * through one shared db object; the batch is committed only if all succeeded, otherwise it is
 * rolled back and an exception is thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Excel;
using DrasaNix;
using ExtensionMethods;
using Shared.Common;
using TelneBex.Classes.ObveRo_Import;
using TelneBex.Idioma;
using BD;
namespace TelneBex
{
    public class HolidayImport
    {
        string m_companyId;

        public HolidayImport(string companyId)
        {
            m_companyId = companyId;
        }

        public void ImportHolidays(string eventId, string path)
        {
            List<MundoEmployee> holidays = GetDataFromExcelFile(path);
            InsertHolidaysIntoDatabase(holidays, eventId);
        }

        private void InsertHolidaysIntoDatabase(List<MundoEmployee> holidays, string eventId)
        {
            IDB db, query;
            string sqlQuery, code, calendarId, dateString;
            string[] result;
            string[] fieldsToBeInserted = new string[]
                                                { "IdCalendario",
                                                  "Fecha",
                                                  "Publico",
                                                  "IdTipoDia",
                                                  "IdVariante",
                                                  "TipoVariante",
                                                  "IdIncidencia",
                                                  "IdHorario",
                                                  "Observaciones"
                                                };
            db = IDB.Create();
            bool success = true;

            foreach (MundoEmployee mundoEmployee in holidays)
            {
                calendarId = String.Empty;
                // Codes are left-padded with zeros to nine characters, e.g. "123" becomes
                // "000000123", and this padded value is used both for the lookup and as the stored
                // key.
                code = mundoEmployee.EmployeeId.PadLeft(9, '0');
                sqlQuery = String.Format("SELECT IdCalendario FROM EMPLEADOS{0} WHERE Codigo='{1}'", m_companyId, code.Replace("'", "''"));

                query = IDB.Create(sqlQuery);
                // When no employee row matches, calendarId stays empty and the day loop below
                // writes nothing for this employee.
                if (query.Read())
                    calendarId = query.GetString("IdCalendario");
                query.CloseReader();

                // The range includes both StartDate and EndDate. Once any write fails, success
                // stays false, so every later employee's loop ends at once.
                for (DateTime date = mundoEmployee.StartDate; date <= mundoEmployee.EndDate && success != false; date = date.AddDays(1))
                {
                    Utils.CalendarManager cm = new Utils.CalendarManager(m_companyId);
                    dateString = date.ToDatabaseString();
                    // Days that CalendarManager does not report as working days are skipped.
                    if (!String.IsNullOrEmpty(calendarId) && cm.IsWorkingDay(code, dateString) == Utils.DayType.WorkingDay)
                    {
                        // The values line up by position with fieldsToBeInserted: Publico 0,
                        // IdTipoDia 1, TipoVariante 1, and the event id as IdIncidencia.
                        result = new string[] { code, dateString, "0", "1", String.Empty, "1", eventId, String.Empty, string.Empty };
                        // Any existing non-public entry for this key and date is removed before
                        // the save, so repeated imports replace the entry rather than adding a
                        // second one.
                        success = db.TransactionDelete("CALENDARIO" + m_companyId, "IdCalendario = '" + code.Replace("'", "''") + "' AND Fecha = '" + dateString + "' AND Publico = 0");
                        if (success)
                            success = db.TransactionSave("CALENDARIO" + m_companyId, fieldsToBeInserted, result);
                    }
                }
            }
            if (success)
            {
                db.CommitTransaction();
            }
            else
            {
                db.RollbackTransaction();
                throw new DB.Exceptions.DatabaseConnectionErrorException(BD.IDB.Err.Description);
            }
        }

        private List<MundoEmployee> GetDataFromExcelFile(string path)
        {
            List<MundoEmployee> result = new List<MundoEmployee>();

            FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read);

            //1. Reading from a OpenXml Excel file (2007 format; *.xlsx)
            MundoEmployee employee;
            IExcelDataReader excelReader = ExcelReaderFactory.CreateOpenXmlReader(stream);
            // The first row must be a header with Codigo, FDesde and FHasta in columns 2, 4 and 5;
            // otherwise the file is rejected before any row is read.
            if (!excelReader.IsValid) throw new Exception(ObveRo.WrongFileFormat);
            excelReader.Read();

            if (excelReader.GetString(2) != "Codigo" ||
                excelReader.GetString(4) != "FDesde" ||
                excelReader.GetString(5) != "FHasta")
                throw new Exception(ObveRo.WrongFileFormat);

            while (excelReader.Read())
            {
                // Only rows with "A" in column 6 become records; all other rows are ignored.
                if (excelReader.GetString(6) == "A")
                {
                    employee = new MundoEmployee();
                    employee.EmployeeId = excelReader.GetString(2);
                    employee.StartDate = excelReader.GetDateTime(4);
                    employee.EndDate = excelReader.GetDateTime(5);
                    result.Add(employee);
                }
            }
            excelReader.Close();
            return result;
        }

    }
}

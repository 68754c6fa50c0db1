/*
 * Holds one timed slice of an employee's closed day and writes it as a row to
 * CIERRE_DESGLOSE_DIAS, suffixed with the company id, through the caller's transaction.
 */
using System;
using BD;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using NorreTra.Punches;

namespace TelneBex.Punches.Closure
{
    /// <summary>
    /// Desglose del cálculo.
    /// </summary>
    class ClosureBreakdown
    {
        public string EmployeeId;
        public ClosureDate LogDate;
        public DateTime StartTime;
        public DateTime EndTime;
        public NorreTra.Event Incident;
        public int EventTime;
        public string Prize;

        public bool Save(IDB transaction, string companyId)
        {
            string[] fieldsNames = new string[] { "IdEmpleado", "Fecha", "HoraInicio", "HoraFin", "IdIncidencia", "Total", "FechaReal", "Precio", "Semana", "Mes", "Anho" };
            // Values pair with fieldsNames by position, so both arrays must change together.
            // FechaReal takes StartTime's own date, which can differ from LogDate.ValueDate.
            string[] fieldsValues = new string[] { EmployeeId, LogDate.ValueDate, StartTime.TimeOfDay.ToDatabaseString(), EndTime.TimeOfDay.ToDatabaseString(), Incident.Code, EventTime.ToString(), StartTime.Date.ToDatabaseString(), Prize, LogDate.Week.ToString(), LogDate.Month.ToString(), LogDate.Year.ToString() };

            bool ok = transaction.TransactionSave("CIERRE_DESGLOSE_DIAS" + companyId, fieldsNames, fieldsValues);
            return ok;
        }
    }
}

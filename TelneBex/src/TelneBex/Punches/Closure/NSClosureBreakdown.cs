/*
 * Writes one closure breakdown entry as a row through a caller-supplied transaction; the caller
 * fills the public fields first, and LogDate and Incident must be set because Save reads their
 * members.
 */
using System;
using NorreTra.ExtensionMethods;
using ExtensionMethods;

namespace TelneBex.Punches.Closure
{
	internal class NSClosureBreakdown
	{
		public string EmployeeId;
		public NorreTra.Punches.ClosureDate LogDate;
		public DateTime StartTime;
		public DateTime EndTime;
		public NorreTra.Event Incident;
		public int EventTime;
		public string Prize;

		public bool Save(BD.TELVORIA transaction)
		{
			var fields = new[]
			{
				"IdEmpleado",
				"Fecha",
				"HoraInicio",
				"HoraFin",
				"IdIncidencia",
				"Total",
				"FechaReal",
				"Precio",
				"Semana",
				"Mes",
				"Anho"
			};

			// Each value matches the field at the same position: StartTime supplies both
			// HoraInicio (time without seconds) and FechaReal (its date), while Semana, Mes and
			// Anho come from LogDate.
			var values =
				new[]
				{
					EmployeeId, LogDate.ValueDate,
					StartTime.TimeOfDay.ToDatabaseString(TimeStringFormat.WithoutSeconds),
					EndTime.TimeOfDay.ToDatabaseString(TimeStringFormat.WithoutSeconds),
					Incident.Code, EventTime.ToString(), StartTime.Date.ToDatabaseString(), Prize, LogDate.Week.ToString(),
					LogDate.Month.ToString(), LogDate.Year.ToString()
				};

			// The table name is the base name with the transaction's company id appended, and Save
			// returns the result of TransactionSave.
			var success = transaction.TransactionSave("CIERRE_DESGLOSE_DIAS" + transaction.CompanyId, fields, values);

			return success;
		}
	}
}

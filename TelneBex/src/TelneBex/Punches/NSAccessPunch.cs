/*
 * Saves an access punch to the FICHAJES_ACCESO table. It builds the column and value lists that
 * the base punch class writes, plus the WHERE clause that finds an existing row. New punches write
 * every column. Existing punches write only the columns flagged as modified, together with
 * IdTerminal and Denegado.
 */
using System;
using System.Collections.Generic;

namespace TelneBex.Punches
{
	public class NSAccessPunch : NorreTra.Punches.QUAVEVIOSimplePunch
	{
		private bool m_accessDenied;

		public NSAccessPunch(string employeeId, string deviceId) : base(employeeId, deviceId)
		{
			m_deviceId = deviceId;
			m_table = "FICHAJES_ACCESO";
		}

		/// <summary>
		/// Sets the ids directly for a punch loaded from an existing row, and clears m_isNewPunch
		/// so saves send only modified columns.
		/// </summary>
		public NSAccessPunch(string employeeId, string deviceId, DateTime dateTime)
		{
			m_employeeId = employeeId;
			m_dateTime = dateTime;
			m_deviceId = deviceId;
			m_isNewPunch = false;
			m_table = "FICHAJES_ACCESO";
		}

		public bool AccessDenied
		{
			get { return m_accessDenied; }
			set { m_accessDenied = value; }
		}

		/// <summary>
		/// The field and value lists are paired by position, so both methods must use the same
		/// conditions in the same order; for example, an existing punch with only its time changed
		/// gives IdTerminal, Hora, Denegado.
		/// </summary>
		protected override string[] GetModifiedFields()
		{
			var finalFields = new List<string>();

			if (m_isNewPunch)
			{
				finalFields.Add("IdEmpleado");
			}

			finalFields.Add("IdTerminal");

			if (m_eventModified || m_isNewPunch)
			{
				finalFields.Add("IdIncidencia");
			}

			if (m_dateModified || m_isNewPunch)
			{
				finalFields.Add("Fecha");
			}

			if (m_timeModified || m_isNewPunch)
			{
				finalFields.Add("Hora");
			}

			finalFields.Add("Denegado");

			return finalFields.ToArray();
		}

		protected override string[] GetModifiedValues()
		{
			var finalValues = new List<string>();

			if (m_isNewPunch)
			{
				finalValues.Add(m_employeeId);
			}

			finalValues.Add(m_deviceId);

			if (m_eventModified || m_isNewPunch)
			{
				finalValues.Add(m_eventId);
			}

			if (m_dateModified || m_isNewPunch)
			{
				finalValues.Add(Utils.Conversor.DateToString(m_dateTime));
			}

			if (m_timeModified || m_isNewPunch)
			{
				finalValues.Add(Utils.Conversor.TimeToString(m_dateTime.TimeOfDay, true));
			}

			finalValues.Add(Utils.Conversor.BoolToString(m_accessDenied));

			return finalValues.ToArray();
		}

		/// <summary>
		/// The row is matched on employee, date and time, with seconds included in the time.
		/// </summary>
		protected override string GetKey()
		{
			return
				string.Format("IdEmpleado = '{0}' AND Fecha = '{1}' AND Hora = '{2}'", QuoteLiteral(m_employeeId),
					Utils.Conversor.DateToString(m_dateTime), Utils.Conversor.TimeToString(m_dateTime.TimeOfDay, true));
		}

		/// <summary>
		/// Doubles single quotes so the id fits inside a quoted SQL literal; null stays null.
		/// </summary>
		private static string QuoteLiteral(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Copies the ids, date-time, event, virtual flag and denied flag into a new AccessPunch.
		/// </summary>
		public AccessPunch Copy()
		{
			return new AccessPunch(m_employeeId, m_deviceId)
			{
				DateTime = m_dateTime,
				EventId = m_eventId,
				Virtual = m_virtual,
				AccessDenied = m_accessDenied
			};
		}
	}
}

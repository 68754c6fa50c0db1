/*
 * Defines the FICHAJES punch table for the Timework group along with two after-update steps. The
 * constructor adds the 1.00 columns, then Estado at 1.32, FechaValor at 1.39 and IdEmpleado at
 * 1.641; the last two replace obsolete 1.00 columns of the same name. UpdateEstadoColumn reads a
 * company's closed punches, derives an alternating in/out state per employee and value date
 * through SwitchState, and saves each punch back with SimplePunch. UpdateEmployeeCode left-pads
 * employee ids to nine characters where the server needs it.
 */
using System;
using System.Collections.Generic;
using BD;
using Utils;
using TelneBex.Punches;

namespace TelneBex.Database.CompanyTables
{
	public class AttendancePunchesTable : DbTable
	{
		public AttendancePunchesTable()
		{
			m_columns = new System.Collections.Generic.List<DBColumn>();
			m_tableName = "FICHAJES";
			
			AddDefaultColumns();
			AddColumns1_32();
			AddColumns1_39();
			AddColumns1_641();
		}
		
		/// <summary>
		/// A punch is keyed by employee plus original date and time. The editable Fecha, Hora and
		/// IdIncidencia sit beside those original values.
		/// </summary>
		private void AddDefaultColumns()
		{
			// Now there is no need to increment the length for this special case
			// as the length of the fields was incremented and if we changed it
			// here too, it would generate errors because we would be referring
			// to the length of now two different fields
			AddColumn(new DBColumn {Name = "IdEmpleado", DataType = DbType.Character, Length = NorreTra.CodeLengths.EmployeeId, IsPrimaryKey = true, ObsoletedInVersion = 1.641, IsObsolete = true, Version = 1.00});
			AddColumn(new DBColumn {Name = "Fecha", DataType = DbType.Character, Length = 8, Version = 1.00});
			AddColumn(new DBColumn {Name = "Hora", DataType = DbType.Character, Length = 6, Version = 1.00});
			AddColumn(new DBColumn {Name = "IdTerminal", DataType = DbType.Character, Length = 3, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn {Name = "IdIncidencia", DataType = DbType.Character, Length = 4, Version = 1.00, IsNotNull = true});
			AddColumn(new DBColumn {Name = "HoraOriginal", DataType = DbType.Character, Length = 6, IsNotNull = true, Version = 1.00, IsPrimaryKey = true});
			AddColumn(new DBColumn {Name = "FechaOriginal", DataType = DbType.Character, Length = 8, Version = 1.00, IsNotNull = true, IsPrimaryKey = true});
			AddColumn(new DBColumn {Name = "IdIncidenciaOriginal", DataType = DbType.Character, Length = 4, IsNotNull = true, Version = 1.00});
			// Cerrado and Virtual default to 0. UpdateEstadoColumn reads only rows with Cerrado =
			// 1.
			AddColumn(new DBColumn {Name = "Cerrado", DataType = DbType.Boolean, Length = 1, Version = 1.00, DefaultValue = 0});
			AddColumn(new DBColumn {Name = "Virtual", DataType = DbType.Boolean, Length = 1, Version = 1.00, DefaultValue = 0});
			// Obsolete from 1.39, where AddColumns1_39 declares FechaValor again with the same
			// length and index name and substitutes this column.
			AddColumn(new DBColumn {Name = "FechaValor", DataType = DbType.Character, Length = 8, Version = 1.00, Indexes = new List<string> {"ValueDate"}, IsObsolete = true, ObsoletedInVersion = 1.39});
		}
		
		private void AddColumns1_32()
		{
			// Estado appears at 1.32, and UpdateEstadoColumn then fills it from existing closed
			// punches.
			AddColumn(
				new DBColumn
				{
					Name = "Estado",
					DataType = DbType.Boolean,
					Length = 1,
					Version = 1.32,
					AfterUpdateMethod = UpdateEstadoColumn
				});
		}

		private void AddColumns1_35()
		{
			AddColumn(
				new DBColumn
				{
					Name = "EstadoOriginal",
					DataType = DbType.Boolean,
					Length = 1,
					Version = 1.35,
					DefaultValue = 3
				});
		}
		
		private void AddColumns1_39()
		{
			AddColumn(new DBColumn {Name = "FechaValor", DataType = DbType.Character, Length = 8, Version = 1.39, Indexes = new List<string> {"ValueDate"}, SubtitutedField = "FechaValor", SubtitutedTable = m_tableName});
		}
		
		private void AddColumns1_641()
		{
			// Declared again at 1.641 as a non-null key that substitutes the old IdEmpleado.
			// UpdateEmployeeCode then pads the existing values.
			AddColumn(
				new DBColumn
				{
					Name = "IdEmpleado",
					DataType = DbType.Character,
					Length = NorreTra.CodeLengths.EmployeeId,
					Version = 1.641,
					IsPrimaryKey = true,
					IsNotNull = true,
					SubtitutedField = "IdEmpleado",
					SubtitutedTable = m_tableName,
					AfterUpdateMethod = UpdateEmployeeCode
				});
		}
		
		/// <summary>
		/// Pads every IdEmpleado in the company's table to nine characters with leading zeros, for
		/// example '123' to '000000123'. Servers other than Access and MySQL return true with no
		/// update.
		/// </summary>
		private bool UpdateEmployeeCode(string companyId, IDB transaction)
		{
			switch(IDB.CurrentServer)
			{
				case ServerType.MSAccessServer:
					return transaction.TransactionalNonQuery(
						"UPDATE " + TableName + companyId + " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
				case ServerType.MySqlServer:
					return transaction.TransactionalNonQuery(
						"UPDATE " + TableName + companyId + " SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
				default:
					// In firebird update was not required as it was filled with zeros in the first place
					return true;
			}
		}

		/// <summary>
		/// Numbers each run of closed punches that share an employee and value date. The first
		/// punch of a run is InWork and each later punch flips through SwitchState, so three
		/// punches on one value date get InWork, OutWorkState, InWork, and the next value date
		/// starts again at InWork.
		/// </summary>
		private bool UpdateEstadoColumn(string companyId, IDB transaction)
		{
			bool success;
			string lastDateValue = string.Empty;
			string lastEmployeeId = string.Empty;

			// InOutState switch variable will start with In and then switch
			Utils.InOutState inOutState = Utils.InOutState.InWork;

			List<TelneBex.Punches.SimplePunch> simplePunches = new List<SimplePunch>();
			
			transaction.Query("SELECT IdEmpleado, Fecha, Hora, FechaOriginal, HoraOriginal, "
			                  + "IdIncidencia, IdTerminal, Cerrado, FechaValor FROM " + m_tableName
			                  + companyId + " WHERE Cerrado = 1 ORDER BY IdEmpleado, Fecha, Hora", true);
			
			success = !transaction.HasErrors;

			while(transaction.Read())
			{
				// This only groups punches if rows of one employee and value date come one after
				// another. The ORDER BY on employee, date and time keeps each employee's rows together.
				if(lastEmployeeId == transaction.GetString("IdEmpleado") && lastDateValue == transaction.GetString("FechaValor", transaction.GetString("Fecha")))
				{
					inOutState = SwitchState(inOutState);
				}
				else
				{
					// Every time a new day with respect to the processing date appears, reset the state count
					inOutState = InOutState.InWork;
				}

				// Built from the original date and time, then given the current Fecha, Hora,
				// event, closed flag, value date and derived state.
				TelneBex.Punches.SimplePunch tempPunch = new SimplePunch(transaction.GetString("IdEmpleado"),
				                         transaction.GetString("IdTerminal"),
				                         Conversor.StringToDateTime(transaction.GetString("FechaOriginal"), transaction.GetString("HoraOriginal")));

				tempPunch.Date = Conversor.StringToDate(transaction.GetString("Fecha"));
				tempPunch.Time = Conversor.StringToTime(transaction.GetString("Hora"));
				tempPunch.EventId = transaction.GetString("IdIncidencia");
				tempPunch.Processed = transaction.GetBool("Cerrado");
				tempPunch.ValueDate = Conversor.StringToDate(transaction.GetString("FechaValor",
				                                                  transaction.GetString("Fecha")));
				tempPunch.InOutState = inOutState;
				
				simplePunches.Add(tempPunch);
				lastEmployeeId = transaction.GetString("IdEmpleado");
				lastDateValue = transaction.GetString("FechaValor",
				                                      transaction.GetString("Fecha"));
			}
			
			// Rows are buffered and the reader is closed before any save runs on the same
			// transaction.
			transaction.CloseReader();

			// And now I save them with the right state
			for(int i = 0; success && i < simplePunches.Count; success = simplePunches[i].SavePunch(transaction, companyId) != Utils.SavePunchResult.UpdateNeeded, i++)
			{
			}

			// False if the query reported errors or a save returned SavePunchResult.UpdateNeeded,
			// which also ended the save loop. Any other save result counts as success.
			return success;
		}

		/// <summary>
		/// Maps InWork to OutWorkState and every other state, InBreak included, to InWork. Since
		/// the caller starts from InWork, it only ever alternates between InWork and OutWorkState.
		/// </summary>
		private static Utils.InOutState SwitchState(Utils.InOutState curState)
		{
			switch(curState)
			{
				case InOutState.InWork:
					curState = Utils.InOutState.OutWorkState;
					break;
				case InOutState.InBreak:
					curState = InOutState.InWork;
					break;
				case InOutState.OutWorkState:
					curState = InOutState.InWork;
					break;
				default:
					curState = InOutState.InWork;
					break;
			}

			return curState;
		}
		
		public override BD.DbGroup DatabaseGroup
		{
			get { return BD.DbGroup.Timework; }
		}
	}
}

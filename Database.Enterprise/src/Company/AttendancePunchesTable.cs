using System;
using System.Collections.Generic;
using BD;
using CommonData.CodeLenghts;
using static CommonData.ConditionalBehaviours;
using CommonData.Constants;
using CommonData.Enterprise;
using DB;
using Database.Enterprise.Punches;
using Database.Enterprise.Punches.Builder;
using Shared.Common;

namespace Database.Enterprise.Company
{
	/// <summary>
	/// Clase que detalla la estructura de la tabla FICHAJES
	/// Contiene todas las columnas que tiene la tabla con sus características
	/// 
	/// <para>REGLAS DE INDEXACIÓN: </para>
	/// <para>Clave primaria: IdEmpleado, FechaOriginal, HoraOriginal, UTC</para>
	/// </summary>
	[TableConfiguration(SoftwareType.TA | SoftwareType.TAA, "archivo")]
	public class AttendancePunchesTable : DbTable
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public AttendancePunchesTable(SoftwareType software)
			: base(software)
		{
			// Columns are added oldest version first. A later entry with the same name replaces
			// the earlier definition.
			m_columns = new List<DBColumn>();
			m_tableName = "FICHAJES";
			AddDefaultColumns();

				AddColumns1_32();
				AddColumns1_39();
				AddColumns1_641();
				AddColumns1_787();
				AddColumns1_791();
				AddColumns1_804();

			// Stamp and IdFoto are added only for software where Use1816 and Use1817 hold.
			if (DatabaseCommon.Use1816(m_software))
			{
				AddColumns1_816();
			}

			if (DatabaseCommon.Use1817(m_software))
			{
				AddColumns1_817();
			}
		}

		private void AddDefaultColumns ()
		{
			// Key column until 1.641, when it is replaced by a required column of the same name
			// and UpdateEmployeeCode pads existing codes.
			AddColumn(new DBColumn
				              {
						  Name = "IdEmpleado", 
						  DataType = DbType.Text,
						  Length = CodeLengths.EmployeeId,
						  IsPrimaryKey = true,
						  ObsoletedInVersion = 1.641,
						  IsObsolete = true,
						  CurrentVersion = 1.0
					  });

			AddColumn(new DBColumn
				          {
						  Name = "Fecha",
						  DataType = DbType.Text,
						  Length = 8,
						  CurrentVersion = 1.0
					  });

			AddColumn(new DBColumn
				          {
						  Name = "Hora",
						  DataType = DbType.Text,
						  Length = 6,
						  CurrentVersion = 1.0
					  });

			// When IdTerminal is missing, AddCorrectData fills in the manual-check default.
			AddColumn(AddCorrectData(new DBColumn
				          {
						  Name = "IdTerminal",
						  DataType = DbType.Text,
						  Length = 3,
						  CurrentVersion = 1.0,
						  IsNotNull = true,
					  }));

			AddColumn(new DBColumn
				          {
						  Name = "IdIncidencia",
						  DataType = DbType.Text,
						  Length = 4,
						  CurrentVersion = 1.0,
						  IsNotNull = true,
					  });

			// Part of the primary key together with FechaOriginal, IdEmpleado and, from 1.804,
			// UTC.
			AddColumn(new DBColumn
				          {
						  Name = "HoraOriginal",
						  DataType = DbType.Text,
						  Length = 6,
						  IsNotNull = true,
						  CurrentVersion = 1.0,
						  IsPrimaryKey = true,
					  }); //Clave principal
								//En caso de que el tipo de fichaje origen sea una entrada o un cierre, se corresponderán con la hora real de la entrada.
								//En caso de que el tipo de fichaje origen sea una salida, se corresponderán con la hora de la entrada, no con la hora indicada en la sálida
			
			AddColumn(new DBColumn
				          {
						  Name = "FechaOriginal",
						  DataType = DbType.Text,
						  Length = 8,
						  CurrentVersion = 1.0,
						  IsNotNull = true,
						  IsPrimaryKey = true
					  }); //Clave principal
								//En caso de que el tipo de fichaje origen sea una entrada o un cierre, se corresponderán con la hora real de la entrada.
								//En caso de que el tipo de fichaje origen sea una salida, se corresponderán con la hora de la entrada, no con la hora indicada en la sálida
			
			
			AddColumn(new DBColumn
				          {
						  Name = "IdIncidenciaOriginal",
						  DataType = DbType.Text,
						  Length = 4,
						  IsNotNull = true,
						  CurrentVersion = 1.0
					  });
							//En caso de que el tipo de fichaje origen sea una entrada o un cierre, se corresponderán con el id de la incidencia de la entrada.
							//En caso de que el tipo de fichaje origen sea una salida, se corresponderán con el id de incidencia de la salida.

			AddColumn(new DBColumn
				          {
						  Name = "Cerrado",
						  DataType = DbType.Boolean,
						  Length = 1,
						  CurrentVersion = 1.0,
						  DefaultValue = 0
					  });
			
			AddColumn(new DBColumn
				          {
						  Name = "Virtual",
						  DataType = DbType.Boolean,
						  Length = 1,
						  CurrentVersion = 1.0,
						  DefaultValue = 0
					  });
			
			// Obsolete at 1.39 and re-added with the same name and the same ValueDate index.
			AddColumn(new DBColumn
				          {
						  Name = "FechaValor",
						  DataType = DbType.Text,
						  Length = 8,
						  CurrentVersion = 1.0,
						  Indexes = new List<string>(new []{"ValueDate"}),
						  IsObsolete = true,
						  ObsoletedInVersion = 1.39
					  });
		}

		private void AddColumns1_32()
		{
			// Added at 1.32. UpdateEstadoColumn then fills the state for existing closed punches.
			AddColumn(new DBColumn
				          {
						  Name = "Estado",
						  DataType = DbType.Boolean,
						  Length = 1,
						  CurrentVersion = 1.32,
						  AfterUpdateMethod = UpdateEstadoColumn
					  });
		}

		private void AddColumns1_35()
		{
			AddColumn(new DBColumn
				          {
						  Name = "EstadoOriginal",
						  DataType = DbType.Boolean,
						  Length = 1,
						  CurrentVersion = 1.35,
						  DefaultValue = (int) InOutState.Unknown
					  });
		}

		private void AddColumns1_39()
		{
			AddColumn(new DBColumn
				          {
						  Name = "FechaValor",
						  DataType = DbType.Text,
						  Length = 8,
						  CurrentVersion = 1.39,
						  Indexes = new List<string>(new[] { "ValueDate" }),
						  SubtitutedField = "FechaValor",
						  SubtitutedTable = m_tableName
					  });
		}

		private void AddColumns1_641()
		{
			AddColumn(new DBColumn
				          {
						  Name = "IdEmpleado", 
						  DataType = DbType.Text, 
						  Length = CodeLengths.EmployeeId,
						  CurrentVersion = 1.641,
						  IsPrimaryKey = true, //Clave principal
						  IsNotNull = true, //Es obligatorio
						  SubtitutedField = "IdEmpleado", 
						  SubtitutedTable = m_tableName,
						  AfterUpdateMethod = UpdateEmployeeCode
					  });
		}

		/// <summary>
		/// Pads existing employee codes with leading zeros to nine characters, e.g. "45" becomes
		/// "000000045". Other servers are left unchanged and count as successful.
		/// </summary>
		private bool UpdateEmployeeCode(double version, string companyId, IDB transaction)
		{
			bool success;

			switch (IDB.CurrentServer)
			{
				case ServerType.SqlServer:
					success = transaction.TransactionalNonQuery(
						"UPDATE " + TableName + companyId + " SET IdEmpleado = REPLACE(STR(IdEmpleado, 9), SPACE(1), '0')");
					break;
				case ServerType.MySql:
					success = transaction.TransactionalNonQuery(
						"UPDATE " + TableName + companyId + " SET IdEmpleado = LPAD(IdEmpleado, 9, '0')");
					break;
				default:
					success = true;
					break;
			}

			return success;
		}

		/// <summary>
		/// Walks the closed punches in employee, date and time order. Consecutive punches with the
		/// same employee and value date alternate between states: Undefined, then OpeningTime, then
		/// Undefined again. A change of employee or day resets the state to Undefined.
		/// </summary>
		private bool UpdateEstadoColumn(double version, string companyId, IDB transaction)
		{
			string curEmployee = string.Empty;
			DateTime curDate = DateTime.MinValue;
			const string lookup = "SELECT IdEmpleado, Fecha, Hora, FechaOriginal, HoraOriginal, IdIncidencia, IdTerminal, Cerrado, FechaValor FROM FICHAJES{0} WHERE Cerrado = 1 ORDER BY IdEmpleado, Fecha, Hora";
			InOutState curState = InOutState.Undefined;

			transaction.Query(
				string.Format(lookup,
						companyId));

			bool success = !transaction.HasErrors;

			// Punches are built from the open reader, so this must happen before CloseReader.
			var simplePunches = PunchBuilderManager.CreateSimplePunches(transaction, processed: true);
			transaction.CloseReader();

			foreach(var simplePunch in simplePunches)
			{
				SimplePunch punch = simplePunch.Build();

				if (curEmployee == punch.EmployeeId && curDate == punch.GetValueDateOrDate())
				{
					curState = SwitchState(curState);
				}
				else
				{
					curState = InOutState.Undefined;
				}

				simplePunch.WithInOutState(curState);

				// Saving stops at the first error, and false is returned.
				success = punch.SavePunch(null, transaction, companyId, false) != SavePunchResult.Error;
				if (!success)
				{
					break;
				}

				// The comparison uses the previous punch, so these values are updated only after
				// the save.
				curEmployee = punch.EmployeeId;
				curDate = punch.GetValueDateOrDate();
			}

			return success;
		}

		/// <summary>
		/// Fills a null value only when the column is NOT NULL and has no default. This keeps rows
		/// without a terminal from breaking the NOT NULL rule.
		/// </summary>
		private DBColumn AddCorrectData(DBColumn idTerminal)
		{
			idTerminal.CorrectData = ((double version, ref object value) =>
			                          {
						if (value == null && idTerminal.IsNotNull && idTerminal.DefaultValue == null)
						{
							value = Constants.DefaultValues.ManualCheck;
						}
					});

			return idTerminal;
		}

		/// <summary>
		/// Toggles the state: Undefined becomes OpeningTime, and any other state becomes Undefined.
		/// </summary>
		private static InOutState SwitchState(InOutState curState)
		{
			switch (curState)
			{
				case InOutState.Undefined:
					curState = InOutState.OpeningTime;
					break;
				default:
					curState = InOutState.Undefined;
					break;
			}

			return curState;
		}

		private void AddColumns1_787()
		{
			// First coordinate columns, obsolete at 1.791 and replaced by Double columns of the
			// same name.
			AddColumn(new DBColumn
				          {
						  Name = "Longitud",
						  DataType = DbType.Serial,
						  CurrentVersion = 1.787,
						  DefaultValue = 0,
							  IsObsolete = true,
							  ObsoletedInVersion = 1.791
					  });
			
			AddColumn(new DBColumn
				          {
						  Name = "Latitud",
						  DataType = DbType.Serial,
						  CurrentVersion = 1.787,
						  DefaultValue = 0,
							  IsObsolete = true,
							  ObsoletedInVersion = 1.791
					  });
		}

		private void AddColumns1_791()
		{
			AddColumn(new DBColumn
				          {
						  Name = "Longitud",
						  DataType = DbType.Double,
						  Length = 50,
						  CurrentVersion = 1.791,
						  DefaultValue = 0,
							  SubtitutedField = "Longitud",
							  SubtitutedTable = m_tableName,
					  });
			
			AddColumn(new DBColumn
				          {
						  Name = "Latitud",
						  DataType = DbType.Double,
						  Length = 50,
						  CurrentVersion = 1.791,
						  DefaultValue = 0,
							  SubtitutedField = "Latitud",
							  SubtitutedTable = m_tableName,
					  });
		}

		private void AddColumns1_804()
		{
			// Part of the primary key from 1.804. Existing punches get 0 as their time zone
			// offset.
			AddColumn(new DBColumn
				          {
						  Name = "UTC",
						  DataType = DbType.Double,
						  CurrentVersion = 1.804,
						  IsPrimaryKey = true,
						  IsNotNull = true,
						  DefaultValue = 0
					  }); //Clave principal. El offset de huso horario para el momento en que se creó el fichaje
		}

		private void AddColumns1_816()
		{
			AddColumn(new DBColumn
				          {
						  Name = "Stamp",
						  DataType = DbType.Double,
						  CurrentVersion = 1.816,
					  }); 
		}

		private void AddColumns1_817()
		{
			// Links a punch to its photo through the IdFoto column.
			AddColumn(new DBColumn
				          {
						  Name = "IdFoto",
						  DataType = DbType.Serial,
						  Length = 32,
						  CurrentVersion = 1.817,
					  });
		}

		#region Overrides of DbTable

		/// <summary>
		/// Grupo al que pertenece la tabla
		/// </summary>
		public override DbGroup DatabaseGroup
		{
			get { return DbGroup.Punches; }
		}

		#endregion
	}
}

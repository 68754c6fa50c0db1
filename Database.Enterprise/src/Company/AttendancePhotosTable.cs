/*
 * Defines the FICHAJES_FOTOS schema as a list of versioned DBColumn entries, which the constructor
 * adds in ascending version steps. An older definition is still added but marked obsolete at the
 * version where a later step adds a column of the same name. Two AfterUpdateMethod callbacks carry
 * data forward: UpdateEmployeeCode zero-pads employee codes, and UpdatePictureCode numbers the
 * existing rows to fill IdFoto. The UniqueIdentifier IdFoto step is added only when
 * DatabaseCommon.Use1817 holds for the software type.
 */
using System;
using System.Collections.Generic;
using BD;
using CommonData.CodeLenghts;
using static CommonData.ConditionalBehaviours;
using DB;
using ExtensionMethods;
using Shared.Common;

namespace Database.Enterprise.Company
{
	[TableConfiguration(SoftwareType.TA | SoftwareType.TAA, "archivo")]
	public class AttendancePhotosTable : DbTable
	{
		public AttendancePhotosTable(SoftwareType software)
			: base(software)
		{
			m_columns = new List<DBColumn>();
			// Set before the version steps run, because AddColumns1_651 and AddColumns1_731 copy
			// m_tableName into SubtitutedTable.
			m_tableName = "FICHAJES_FOTOS";
			AddDefaultColumns();

			AddColumns1_651();
			AddColumns1_731();

			// AddColumns1_731 makes the same Use1817 test when it marks the serial IdFoto
			// obsolete, so both places must agree.
			if (DatabaseCommon.Use1817(m_software))
			{
				AddColumns1_817();
			}
		}

		#region Overrides of DbTable

		public override DbGroup DatabaseGroup
		{
			get { return DbGroup.Photos; }
		}

		#endregion

		private void AddDefaultColumns ()
		{
			AddColumn(new DBColumn
				          {
						  Name = "IdEmpleado",
						  DataType = DbType.Text,
						  Length = 5,
						  CurrentVersion = 1.59,
						  IsPrimaryKey = false,
						  IsNotNull = false,
						  IsObsolete = true,
						  ObsoletedInVersion = 1.651
					  });

			// HoraOriginal and FechaOriginal were the key until 1.731, where AddColumns1_731
			// re-adds them as nullable columns outside the key and makes IdFoto the key.
			AddColumn(new DBColumn
				          {
						  Name = "HoraOriginal",
						  DataType = DbType.Text,
						  Length = 6,
						  IsNotNull = true,
						  CurrentVersion = 1.59,
						  IsPrimaryKey = true,
						  IsObsolete = true, 
						  ObsoletedInVersion = 1.731
					  }); //Clave principal.
						  //En caso de que el tipo de fichaje origen sea una entrada o un cierre, se corresponderán con la hora real de la entrada.
						  //En caso de que el tipo de fichaje origen sea una salida, se corresponderán con la hora de la entrada, no con la hora indicada en la sálida
			
			AddColumn(new DBColumn
				          {
						  Name = "FechaOriginal",
						  DataType = DbType.Text,
						  Length = 8,
						  CurrentVersion = 1.59,
						  IsNotNull = true,
						  IsObsolete = true,
						  IsPrimaryKey = true, 
						  ObsoletedInVersion = 1.731
					  }); //Clave principal
						  //En caso de que el tipo de fichaje origen sea una entrada o un cierre, se corresponderán con la hora real de la entrada.
						  //En caso de que el tipo de fichaje origen sea una salida, se corresponderán con la hora de la entrada, no con la hora indicada en la sálida
			
			AddColumn(new DBColumn
				          {
						  Name = "Foto",
						  DataType = DbType.Image,
						  CurrentVersion = 1.59,
						  Transform = ((double version, string value, out object val) =>
						              {
						              	// A decoding failure still returns true with a null value,
						              	// so an unreadable photo becomes null instead of failing
						              	// the transform.
						              	try
						              	{
						              		val = value.Base64ToImage();
						              		return true;
						              	}
						              	catch (Exception)
						              	{
						              		val = null;
						              		return true;
						              	}
						              })
					  });

			AddColumn(new DBColumn
				          {
						  Name = "AuthenticationFailed",
						  DataType = DbType.Boolean,
						  Length = 1,
						  CurrentVersion = 1.59,
						  IsPrimaryKey = false
					  });
		}

		private void AddColumns1_651()
		{
			AddColumn(new DBColumn
				          {
						  Name = "IdEmpleado", 
						  DataType = DbType.Text, 
						  Length = CodeLengths.EmployeeId,
						  CurrentVersion = 1.651,
						  IsPrimaryKey = false,
						  IsNotNull = false,
						  SubtitutedField = "IdEmpleado", 
						  SubtitutedTable = m_tableName,
						  AfterUpdateMethod = UpdateEmployeeCode,
						  ObsoletedInVersion = 1.731,
						  IsObsolete = true
					  });
		}

		private void AddColumns1_731()
		{
			// When Use1817 holds, this serial key is obsolete at 1.817 and points to the
			// UniqueIdentifier IdFoto. Otherwise ObsoletedInVersion is 0 and the substitution
			// fields are null.
			AddColumn(new DBColumn
				          {
						  Name = "IdFoto",
						  DataType = DbType.Serial,
						  Length = 32,
						  CurrentVersion = 1.731,
						  DefaultValue = 1,
						  IsPrimaryKey = true, //Clave principal
						  IsNotNull = true, //Es obligatorio
						  AfterUpdateMethod = UpdatePictureCode,
						  SubtitutedField = DatabaseCommon.Use1817(m_software) ? "IdFoto" : null,
						  SubtitutedTable = DatabaseCommon.Use1817(m_software) ? TableName : null,
						  IsObsolete = DatabaseCommon.Use1817(m_software),
						  ObsoletedInVersion = DatabaseCommon.Use1817(m_software) ? 1.817 : 0
					  });
			
			AddColumn(new DBColumn
				          {
						  Name = "IdEmpleado", 
						  DataType = DbType.Text, 
						  Length = CodeLengths.EmployeeId,
						  CurrentVersion = 1.731,
						  IsNotNull = false,
						  SubtitutedField = "IdEmpleado", 
						  SubtitutedTable = m_tableName
					  });

			AddColumn(new DBColumn
				          {
						  Name = "FechaOriginal", 
						  DataType = DbType.Text, 
						  Length = 8, 
						  CurrentVersion = 1.731,
						  IsNotNull = false,
						  SubtitutedField = "FechaOriginal", 
						  SubtitutedTable = m_tableName
					  });

			AddColumn(new DBColumn
				          {
						  Name = "HoraOriginal", 
						  DataType = DbType.Text, 
						  Length = 6, 
						  CurrentVersion = 1.731,
						  IsNotNull = false,
						  SubtitutedField = "HoraOriginal", 
						  SubtitutedTable = m_tableName
					  });
		}

		private void AddColumns1_817()
		{
			AddColumn(new DBColumn
				          {
						  Name = "IdFoto",
						  DataType = DbType.UniqueIdentifier,
						  Length = 32,
						  CurrentVersion = 1.817,
						  IsPrimaryKey = true, //Clave principal
						  IsNotNull = true, //Es obligatorio
					  });
		}

		#region Update Methods

		/// <summary>
		/// Zero-pads IdEmpleado to nine characters, so '123' becomes '000000123'. On SQL Server,
		/// STR right-justifies the value in a nine-character field and REPLACE turns the spaces
		/// into '0'; on MySQL, LPAD does the same. Other servers are left as they are and report
		/// success.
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
		/// Reads the old key of every row, closes the reader, then saves each row's zero-based
		/// position as its IdFoto, so three rows get 0, 1 and 2. A query error skips all saves and
		/// returns false. An empty table returns true, and the first failed save stops the loop.
		/// </summary>
		private bool UpdatePictureCode(double version, string companyId, IDB transaction)
		{
			transaction.Query(string.Format("SELECT IdEmpleado, FechaOriginal, HoraOriginal FROM {0}{1}", TableName, companyId));

			List<string> values = new List<string>();

			List<string> wheres = new List<string>();

			bool success = !transaction.HasErrors;

			while (transaction.Read())
			{
				// values.Count before the Add is this row's index, which keeps values[i] and
				// wheres[i] on the same row.
				values.Add(values.Count.ToString());
				wheres.Add(string.Format("IdEmpleado = '{0}' AND FechaOriginal = '{1}' AND HoraOriginal = '{2}'",
						EscapeSqlLiteral(transaction.GetString("IdEmpleado")),
						EscapeSqlLiteral(transaction.GetString("FechaOriginal")),
						EscapeSqlLiteral(transaction.GetString("HoraOriginal"))));
			}

			transaction.CloseReader();

			for (int i = 0; success && i < values.Count; i++)
			{
				success = transaction.TransactionSave(m_tableName + companyId, new []{ "IdFoto" }, new []{ values[i] }, wheres[i], false);
			}

			return success;
		}

		/// <summary>
		/// Doubles single quotes so the value fits inside a quoted SQL literal: a'b becomes a''b.
		/// Null stays null, and string.Format prints it as empty text.
		/// </summary>
		private static string EscapeSqlLiteral(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		#endregion
	}
}

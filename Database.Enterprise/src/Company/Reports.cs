/*
 * Defines the LISTADOS report table in the Reports group, first defined at 1.59 with id, title,
 * paper orientation, font, type, user and date-range columns. IdUsuario becomes a Long at 1.61,
 * and Desde and Hasta widen from 8 to 9 characters at 1.661. Each newer column names the obsolete
 * column of the same name as the one it substitutes. UpdateMethod copies rows from the company's
 * LISTADOS_CONFIGURACION table into LISTADOS.
 */
using CommonData;
using DB;
using DB.Clases;
using System.Collections.Generic;

namespace Database.Enterprise.Company
{
	[TableConfigurationAttribute(Shared.Common.SoftwareType.AttendMonitor, "archivo")]
	public class Reports : BD.DbTable
	{
		public override BD.DbGroup DatabaseGroup => BD.DbGroup.Reports;
		public Reports(Shared.Common.SoftwareType software) : base(software)
		{
			m_columns = new List<BD.DBColumn>();
			m_tableName = "LISTADOS";
			AddDefaultColumns();
			AddColumns1_60();
			AddColumns1_661();
			// The update routine receives the version, the company id and the open transaction.
			UpdateMethod = UpdateToVersion1_59;
		}

		private void AddDefaultColumns()
		{
			// IdListado is the only primary key column. UpdateToVersion1_59 fills it from
			// IdConfiguracion.
			AddColumn(new BD.DBColumn()
			{
				Name = "IdListado",
				DataType = BD.DbType.Long,
				Length = 8,
				CurrentVersion = 1.59,
				IsPrimaryKey = true
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "Titulo",
				DataType = BD.DbType.Text,
				Length = 90,
				CurrentVersion = 1.59,
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "OrientacionPapel",
				DataType = BD.DbType.Text,
				Length = 1,
				CurrentVersion = 1.59
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "Fuente",
				DataType = BD.DbType.Text,
				Length = 50,
				CurrentVersion = 1.59
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "Tipo",
				DataType = BD.DbType.Text,
				Length = 2,
				CurrentVersion = 1.59
			});
			// Text user id retired in 1.61 and replaced by the numeric column of the same name.
			AddColumn(new BD.DBColumn()
			{
				Name = "IdUsuario",
				DataType = BD.DbType.Text,
				Length = 90,
				CurrentVersion = 1.59,
				ObsoletedInVersion = 1.61,
				IsObsolete = true
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "Desde",
				DataType = BD.DbType.Text,
				Length = 8,
				CurrentVersion = 1.59,
				ObsoletedInVersion = 1.661,
				IsObsolete = true
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "Hasta",
				DataType = BD.DbType.Text,
				Length = 8,
				CurrentVersion = 1.59,
				ObsoletedInVersion = 1.661,
				IsObsolete = true
			});
		}

		private void AddColumns1_60()
		{
			// SubtitutedField links this Long column to the text IdUsuario in the same table,
			// which is retired at 1.61.
			AddColumn(new BD.DBColumn()
			{
				Name = "IdUsuario",
				DataType = BD.DbType.Long,
				Length = 8,
				CurrentVersion = 1.61,
				SubtitutedField = "IdUsuario",
				SubtitutedTable = m_tableName
			});
		}

		private void AddColumns1_661()
		{
			// Both date bounds replace their 8-character predecessors, which are retired at 1.661.
			AddColumn(new BD.DBColumn()
			{
				Name = "Desde",
				DataType = BD.DbType.Text,
				Length = 9,
				CurrentVersion = 1.661,
				SubtitutedField = "Desde",
				SubtitutedTable = TableName
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "Hasta",
				DataType = BD.DbType.Text,
				Length = 9,
				CurrentVersion = 1.661,
				SubtitutedField = "Hasta",
				SubtitutedTable = TableName
			});
		}

		private bool UpdateProfileId(string companyId, BD.IDB transaction)
		{
			bool success;
			switch (BD.IDB.CurrentServer)
			{
				case BD.ServerType.SqlServer:
					success = transaction.TransactionalNonQuery($"UPDATE {TableName}{companyId} SET IdPerfil = REPLACE(STR(IdPerfil, 9), SPACE(1), '0')");
					break;
				case BD.ServerType.SQLite:
					success = transaction.TransactionalNonQuery($"UPDATE {TableName}{companyId} SET IdPerfil = LPAD(IdPerfil, 9, '0')");
					break;
				default:
					success = true;
					break;
			}
			return success;
		}

		/// <summary>
		/// Returns true and does nothing when the company has no LISTADOS_CONFIGURACION table; for
		/// company "01" it checks LISTADOS_CONFIGURACION01. Otherwise it reads all rows into
		/// memory, closes the reader, and then saves each row into LISTADOS for that company.
		/// </summary>
		private bool UpdateToVersion1_59(double version, string companyId, BD.IDB transaction)
		{
			List<string[]> oldvalues = new List<string[]>();
			string IdListado = "IdListado", Tipo = "Tipo", Titulo = "Titulo", Desde = "Desde", Hasta = "Hasta", OrientacionPapel = "OrientacionPapel", Fuente = "Fuente", IdUsuario = "IdUsuario";
			// The order must match the values built below: the IdConfiguracion value lands in
			// IdListado, and the rest keep their names.
			var columns = new string[] { IdListado, Tipo, Titulo, Desde, Hasta, OrientacionPapel, Fuente, IdUsuario };
			if (!transaction.TransactionTableExists($"LISTADOS_CONFIGURACION{companyId}"))
				return true;
			string query = $"SELECT IdConfiguracion,Tipo,Titulo,Desde,Hasta,OrientacionPapel,Fuente,IdUsuario FROM LISTADOS_CONFIGURACION{companyId}";
			bool success = true;
			transaction.Query(query, true);
			// Reading stops at the first error, and the rows read so far are kept.
			while (transaction.Read() && !transaction.HasErrors)
			{
				oldvalues.Add(new string[8] {
					transaction.GetLong("IdConfiguracion").ToString(),
					transaction.GetString(Tipo),
					transaction.GetString(Titulo),
					transaction.GetString(Desde),
					transaction.GetString(Hasta),
					transaction.GetString(OrientacionPapel),
					transaction.GetString(Fuente),
					transaction.GetDecimal(IdUsuario).ToString()
				});
			}
			// The reader is closed before the saves run on the same transaction.
			transaction.CloseReader();
			if (!transaction.HasErrors && oldvalues.Count > 0 && success)
			{
				foreach (var item in oldvalues)
				{
					success = transaction.TransactionSave($"{m_tableName}{companyId}", columns, item);
				}
			}
			// The result depends only on the transaction's error state after the reads and saves.
			return !transaction.HasErrors;
		}
	}
}

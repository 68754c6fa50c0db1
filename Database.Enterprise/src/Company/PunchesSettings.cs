/*
 * Describes the punch settings table in two layouts. Up to 1.804 it has one column per setting in
 * the Config group, registered as a version-1 table name. From 1.804 it is a system key-value
 * table in the AttendChange group, keyed by a 3-character Codigo. The constructor builds the old
 * column list, copies its non-obsolete columns into the version-1 DBTableName, then replaces
 * m_columns with the key-value layout, so the call order matters. AdaptTableData turns each
 * company's old-layout rows into key-value rows.
 */
using DB;
using DB.Clases;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Database.Enterprise.Company
{
	public class PunchesSettings : BD.KeyValueTable
	{
		public PunchesSettings(Shared.Common.SoftwareType software) : base(software, "FICHAJES_CONFIGURACION")
		{
			// Set before the version-1 DBTableName is built because DatabaseGroup returns
			// m_DbGroup, so the old layout is registered under Config.
			m_DbGroup = BD.DbGroup.Config;
			m_columns = new List<BD.DBColumn>();
			AddDefaultColumns();
			AddColumns1_20();
			AddColumns1_44();
			AddColumns1_46();
			AddColumns1_59();
			AddColumns1_64();
			AddColumns1_751();
			AddColumns1_779();
			AddColumns1_785();
			AddColumns1_794();

			m_tableNames = new List<BD.DBTableName>();
			// Only columns not flagged IsObsolete go into the version-1 definition, so the four
			// columns marked obsolete at 1.44 are left out.
			m_tableNames.Add(new BD.DBTableName(m_tableName, 1, IsSystemTable, DatabaseGroup, m_columns.Where(c => !c.IsObsolete).ToArray()));
			// These two assignments come after the version-1 entry is created and before
			// ChangeName1_804, so only the 1.804 definition is built with AttendChange as its
			// group.
			m_isSystemTable = true;
			m_DbGroup = BD.DbGroup.AttendChange;
			ChangeName1_804();

			// A fresh list drops the per-setting columns. From here on they exist only inside the
			// version-1 DBTableName, which AdaptTableData reads.
			m_columns = new List<BD.DBColumn>();
			AddCustomColumns(1.804);
			// Adapt is the hook that supplies rows for the new layout from an existing company
			// table.
			Adapt = AdaptTableData;
		}

		private void AddDefaultColumns()
		{
			AddColumn(new BD.DBColumn()
			{
				Name = "TiempoMaximo",
				DataType = BD.DbType.Text,
				Length = 3,
				CurrentVersion = 1
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "TiempoMinimo",
				DataType = BD.DbType.Text,
				Length = 3,
				CurrentVersion = 1
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "TiempoMinimoIncidencia",
				DataType = BD.DbType.Text,
				Length = 3,
				CurrentVersion = 1
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "RedondearIncidencia",
				DataType = BD.DbType.Number,
				Length = 1,
				CurrentVersion = 1
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "RedondearManuales",
				DataType = BD.DbType.Number,
				Length = 1,
				CurrentVersion = 1,
				IsObsolete = true,
				ObsoletedInVersion = 1.44
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "AplicarIncidenciaAutomatica",
				DataType = BD.DbType.Number,
				Length = 1,
				CurrentVersion = 1,
				IsObsolete = true,
				ObsoletedInVersion = 1.44
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "AplicarInterrupcion",
				DataType = BD.DbType.Number,
				Length = 1,
				CurrentVersion = 1,
				IsObsolete = true,
				ObsoletedInVersion = 1.44
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "MismaHora",
				DataType = BD.DbType.Number,
				Length = 1,
				CurrentVersion = 1,
				IsObsolete = true,
				ObsoletedInVersion = 1.44
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "BorrarFichajes",
				DataType = BD.DbType.Number,
				Length = 1,
				CurrentVersion = 1
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "SobreescribirCierre",
				DataType = BD.DbType.Number,
				Length = 1,
				CurrentVersion = 1
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "CierreAutomatico",
				DataType = BD.DbType.Number,
				Length = 1,
				CurrentVersion = 1
			});
		}
		//Añade el campo CierreFinSesion si no lo tiene añadido
		private void AddColumns1_20()
		{
			// The version is written as 1.2, which is the same double as 1.20.
			AddColumn(new BD.DBColumn()
			{
				Name = "CierreFinSesion",
				DataType = BD.DbType.Number,
				Length = 1,
				CurrentVersion = 1.2
			});
		}
		//Añade el campo Sobreescribir Huellas
		private void AddColumns1_44()
		{
			// All three flags default to 0, so rows that exist when the columns are added get a
			// value.
			AddColumn(new BD.DBColumn()
			{
				Name = "SobreescribirHuellas",
				DataType = BD.DbType.Number,
				Length = 1,
				CurrentVersion = 1.44,
				DefaultValue = 0
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "AplicarPerfil",
				DataType = BD.DbType.Number,
				Length = 1,
				CurrentVersion = 1.44,
				DefaultValue = 0
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "AplicarCalendario",
				DataType = BD.DbType.Number,
				Length = 1,
				CurrentVersion = 1.44,
				DefaultValue = 0
			});
		}
		//Añade el campo LongitudPasswords
		private void AddColumns1_46()
		{
			AddColumn(new BD.DBColumn()
			{
				Name = "LongitudPasswords",
				DataType = BD.DbType.Number,
				Length = 1,
				CurrentVersion = 1.46,
				DefaultValue = 0
			});
		}
		//Añade los campos de la 1.59
		private void AddColumns1_59()
		{
			// Each BFF and BFB group stores a 2-character count defaulting to "0" and a
			// 1-character period code defaulting to "2". Each group also has an 8-character
			// date-like text retired at 1.788.
			AddColumn(new BD.DBColumn()
			{
				Name = "NumeroPeriodoBFF",
				DataType = BD.DbType.Text,
				Length = 2,
				CurrentVersion = 1.59,
				DefaultValue = "0"
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "PeriodoBFF",
				DataType = BD.DbType.Text,
				Length = 1,
				CurrentVersion = 1.59,
				DefaultValue = "2"
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "UltimoBorradoFotosF",
				DataType = BD.DbType.Text,
				Length = 8,
				CurrentVersion = 1.59,
				DefaultValue = "00010101",
				ObsoletedInVersion = 1.788
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "NumeroPeriodoBFB",
				DataType = BD.DbType.Text,
				Length = 2,
				CurrentVersion = 1.59,
				DefaultValue = "0"
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "PeriodoBFB",
				DataType = BD.DbType.Text,
				Length = 1,
				CurrentVersion = 1.59,
				DefaultValue = "2"
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "UltimoBorradoFotosB",
				DataType = BD.DbType.Text,
				Length = 8,
				CurrentVersion = 1.59,
				DefaultValue = "00010101",
				ObsoletedInVersion = 1.788
			});
		}

		private void AddColumns1_64()
		{
			AddColumn(new BD.DBColumn()
			{
				Name = "Defaultbiokey",
				DataType = BD.DbType.Text,
				Length = 2,
				CurrentVersion = 1.64,
				DefaultValue = "9"
			});
		}

		private void AddColumns1_751()
		{
			// Declared as a Number with a text default of "1". Its Length of 2 differs from the
			// older obsolete RedondearManuales column.
			AddColumn(new BD.DBColumn()
			{
				Name = "RedondearManual",
				DataType = BD.DbType.Number,
				Length = 2,
				CurrentVersion = 1.751,
				DefaultValue = "1"
			});
		}

		private void AddColumns1_779()
		{
			AddColumn(new BD.DBColumn()
			{
				Name = "HoraCierre",
				DataType = BD.DbType.Text,
				Length = 4,
				CurrentVersion = 1.779,
				DefaultValue = "0000"
			});
		}

		private void AddColumns1_785()
		{
			// Indice joins the primary key at 1.785. Its default of 1 gives an existing row index
			// 1, which allows more than one row per table.
			AddColumn(new BD.DBColumn()
			{
				Name = "Indice",
				DataType = BD.DbType.Byte,
				Length = 1,
				CurrentVersion = 1.785,
				DefaultValue = 1,
				IsNotNull = true,
				IsPrimaryKey = true
			});
		}

		private void AddColumns1_794()
		{
			// Latitud and Longitud are retired at 1.8. Because 1.8 is 1.800, that comes before the
			// key-value layout at 1.804.
			AddColumn(new BD.DBColumn()
			{
				Name = "Latitud",
				DataType = BD.DbType.Float,
				Length = 53,
				CurrentVersion = 1.794,
				DefaultValue = 0,
				IsNotNull = true,
				ObsoletedInVersion = 1.8
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "Longitud",
				DataType = BD.DbType.Float,
				Length = 53,
				CurrentVersion = 1.794,
				DefaultValue = 0,
				IsNotNull = true,
				ObsoletedInVersion = 1.8
			});
		}
		/// <summary>
		/// Método que añade la nueva tabla en la que se guardarán estos parámetros y si ya existe la tabla de parámetros antigua pasa los valores a la nueva.
		/// Los valores se guardan en cada tabla de la empresa
		/// </summary>
		private void ChangeName1_804()
		{
			// The name is unchanged. The 1.804 entry is created without a column array, unlike the
			// version-1 entry.
			m_tableName = "FICHAJES_CONFIGURACION";
			//Creamos la definición de la tabla con la versión nueva y con la estructura del campo de empresa
			m_tableNames.Add(new BD.DBTableName(m_tableName, 1.804, IsSystemTable, DatabaseGroup));
			// Marks 1.804 as the version where the key-value columns apply.
			m_keyValueModelInVersion = 1.804;
		}

		protected override void AddCustomColumns(double version = 1)
		{
			// The 3-character Codigo holds the company id, which AdaptTableData places first in
			// every row.
			AddColumn(new BD.DBColumn()
			{
				Name = "Codigo",
				DataType = BD.DbType.Text,
				Length = 3,
				CurrentVersion = version,
				IsNotNull = true,
				IsPrimaryKey = true
			});
			// The key-value columns sit between Codigo and Descripcion. AdaptTableData builds each
			// row as company id, setting name, value and description.
			AddKeyValueColumns(1.804);
			AddColumn(new BD.DBColumn()
			{
				Name = "Descripcion",
				DataType = BD.DbType.Text,
				Length = 1000,
				CurrentVersion = version
			});
		}

		/// <summary>
		/// Returns null, meaning nothing to copy, when the company id is empty or the company has
		/// no table under the previous name. Otherwise it selects the old columns active at the
		/// given version and turns every field of every row into a BaseConfiguration.
		/// CompanyConfiguration then groups these, and each item becomes a 4-value row; for
		/// example, a TiempoMaximo field becomes one row with the company id, the name, its parsed
		/// value and the description.
		/// </summary>
		private List<string[]> AdaptTableData(string companyId, BD.DbTable sourcetable, double version, BD.IDB transaction)
		{
			if (string.IsNullOrEmpty(companyId))
				return null;
			var tableName = PreviousTableName;
			if (!BD.IDB.TableExists(tableName + companyId))
				return null;
			// Columns come from the old DBTableName, filtered to those active at the requested
			// version, so retired settings are not selected.
			var columns = sourcetable.GetTableName(PreviousDbTableName.Version).Columns.Where(c => c.IsActiveAtVersion(version)).ToList();
			var columnNames = string.Join(",", columns.Select(c => c.Name));
			string query = $"SELECT {columnNames} FROM {tableName}{companyId}";
			transaction.Query(query);
			var settings = new List<CommonData.Class.BaseConfiguration>();
			while (transaction.Read())
			{
				// With Indice in the key, a table may return several rows, and their fields all
				// accumulate into the same settings list.
				for (int i = 0; i < transaction.FieldCount; i++)
				{
					string fieldname = transaction.m_dr.GetName(i);
					object value = transaction.m_dr[fieldname];
					settings.Add(CommonData.Class.BaseConfiguration.Create(fieldname, value));
				}
			}

			List<string[]> list = new List<string[]>();
			var companySettings = CommonData.Class.CompanyConfiguration.Create(CompanyField, companyId, settings);
			foreach (CommonData.Class.BaseConfiguration item in companySettings)
			{
				// ParseValue turns the stored object into the string written to the value column.
				string setvalue = CommonData.Class.BaseConfiguration.ParseValue(item.Valor);
				string[] settingvalues = new string[4] { companySettings.CompanyId, item.Nombre, setvalue, item.Descripcion };
				list.Add(settingvalues);
			}
			return list;
		}

		public override BD.DbGroup DatabaseGroup => m_DbGroup;

		private BD.DbGroup m_DbGroup;
	}
}

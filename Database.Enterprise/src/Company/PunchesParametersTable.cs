/*
 * Declares the key-value table FICHAJES_PARAMETROS, in the Logs group and attributed to
 * AttendMonitor, whose key-value layout starts at 1.807. Its custom columns form a composite key
 * of employee id, date and time. A UTC value joins that key at 1.808.
 */
using CommonData;
using CodeLenghts = CommonData.CodeLenghts;
using DB;
using DB.Clases;
using System;
using System.Linq;

namespace Database.Enterprise.Company
{
	[TableConfigurationAttribute(Shared.Common.SoftwareType.AttendMonitor, "archivo")]
	public class PunchesParametersTable : BD.KeyValueTable
	{
		private Predicate<BD.DBColumn> ExcludedColumns = c => ColumnNames.Contains(c.Name);
		public PunchesParametersTable(Shared.Common.SoftwareType software) : base(software, "FICHAJES_PARAMETROS")
		{
			m_keyValueModelInVersion = 1.807;
		}

		protected override void AddKeyValueColumns(double version = 1)
		{
			// Ignores the version argument and always passes 1.807, so the key-value columns match
			// m_keyValueModelInVersion set in the constructor.
			base.AddKeyValueColumns(1.807);
		}
		protected override void AddCustomColumns(double version = 1)
		{
			// The Order values 1 to 3 here and 4 on UTC fix the position of each key column.
			AddDefaultColumns(1.807);
			AddColumns1_808();
		}

		private void AddDefaultColumns(double version)
		{
			AddColumn(new BD.DBColumn()
			{
				Name = "IdEmpleado",
				DataType = BD.DbType.Text,
				Length = CodeLenghts.CodeLengths.EmployeeId,
				CurrentVersion = version,
				IsPrimaryKey = true,
				IsNotNull = true,
				Order = 1
			});
			// Date and time are stored as fixed-length text of 8 and 6 characters rather than as
			// date types.
			AddColumn(new BD.DBColumn()
			{
				Name = "Fecha",
				DataType = BD.DbType.Text,
				Length = 8,
				CurrentVersion = version,
				IsPrimaryKey = true,
				IsNotNull = true,
				Order = 2
			});
			AddColumn(new BD.DBColumn()
			{
				Name = "Hora",
				DataType = BD.DbType.Text,
				Length = 6,
				CurrentVersion = version,
				IsPrimaryKey = true,
				IsNotNull = true,
				Order = 3
			});
		}

		private void AddColumns1_808()
		{
			// UTC is NOT NULL and part of the key. Its default of 0 gives rows written before
			// 1.808 a value for it.
			AddColumn(new BD.DBColumn()
			{
				Name = "UTC",
				DataType = BD.DbType.Float,
				CurrentVersion = 1.808,
				IsPrimaryKey = true,
				IsNotNull = true,
				DefaultValue = 0,
				Order = 4
			});
		}

		private static string[] ColumnNames = new string[] { "Codigo", "Descripcion" };

		public override BD.DbGroup DatabaseGroup => BD.DbGroup.Logs;
	}
}

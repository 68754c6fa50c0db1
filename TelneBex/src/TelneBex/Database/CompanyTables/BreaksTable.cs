/*
 * Declares the break table: a two-character code, a description and two break intervals, each with
 * a four-character start time, a four-character end time and the incidence code that applies to
 * it.
 */
using System;

namespace TelneBex.Database.CompanyTables
{
	public class BreaksTable : BD.DbTable
	{
		public BreaksTable()
		{
			m_tableName = "INTERRUPCIONES"; 
			m_columns = new System.Collections.Generic.List<BD.DBColumn>();

			AddDefaultColumns();
		}
		
		private void AddDefaultColumns()
		{
			// Codigo is the only key column, so each break is identified by its code alone.
			this.AddColumn(new BD.DBColumn(){Name = "Codigo", DataType=BD.DbType.Text, Length=2, Version=1.0d, IsPrimaryKey=true});
			this.AddColumn(new BD.DBColumn(){Name = "Descripcion", DataType=BD.DbType.Text, Length=30, Version=1.0d});
			this.AddColumn(new BD.DBColumn(){Name = "HoraInicio1", DataType=BD.DbType.Text, Length=4, Version=1.0d});
			this.AddColumn(new BD.DBColumn(){Name = "HoraFin1", DataType=BD.DbType.Text, Length=4, Version=1.0d});
			this.AddColumn(new BD.DBColumn(){Name = "Incidencia1", DataType=BD.DbType.Text, Length=4, Version=1.0d});
			this.AddColumn(new BD.DBColumn(){Name = "HoraInicio2", DataType=BD.DbType.Text, Length=4, Version=1.0d});
			this.AddColumn(new BD.DBColumn(){Name = "HoraFin2", DataType=BD.DbType.Text, Length=4, Version=1.0d});
			this.AddColumn(new BD.DBColumn(){Name = "Incidencia2", DataType=BD.DbType.Text, Length=4, Version=1.0d});
		}
		
		/// <summary>
		/// Assigns the table to the Breaks database group.
		/// </summary>
		public override BD.DbGroup DatabaseGroup
		{
			get
			{
				return BD.DbGroup.Breaks;
			}
		}
	}
}

/*
 * Describes the per-company profile event limits table and keeps a history of its names. It is
 * called PERFILES_INCIDENCIAS_LIMITES from version 1.0 and PERF_INC_LIM from 1.5, which is also
 * its short name. The version 1 IdPerfil and Publico columns are obsolete from 1.13. A
 * four-character IdHorario column added in 1.13 names IdPerfil as the field it replaces, and no
 * after-update step is attached to it.
 */
using System;
using System.Collections.Generic;
using BD;
using NorreTra;

namespace TelneBex.Database.CompanyTables {
	public class ProfilesEventsLimitTable : DbTable {
		public ProfilesEventsLimitTable() {
			
			m_tableNames = new List<DBTableName>();
			
			m_tableName = "PERFILES_INCIDENCIAS_LIMITES";
			m_tableNames.Add(new DBTableName(m_tableName, 1.0));
			m_ShortTableName = "PERF_INC_LIM";
			// ChangeName1_50 overwrites m_tableName, so the first name has to be added to
			// m_tableNames before it runs.
			ChangeName1_50();
			
			m_columns = new List<DBColumn>();
			
			AddDefaultColumns();
			AddColumns1_13();
		}
		
		private void AddDefaultColumns() {
		    base.AddColumn(new DBColumn { Name = "Indice", DataType = DbType.LONG, Length = 8, Version = 1, IsPrimaryKey = true });
		    base.AddColumn(new DBColumn { Name = "IdPerfil", DataType = DbType.STRING, Length = 5, Version = 1, IsObsolete = true, ObsoletedInVersion = 1.13 });
		    base.AddColumn(new DBColumn { Name = "Publico", DataType = DbType.BOOL, Length = 1, Version = 1, IsObsolete = true, ObsoletedInVersion = 1.13 });
		    base.AddColumn(new DBColumn { Name = "IdIncidencia", DataType = DbType.STRING, Length = 4, Version = 1 });
		    base.AddColumn(new DBColumn { Name = "Desde", DataType = DbType.STRING, Length = 4, Version = 1 });
		    base.AddColumn(new DBColumn { Name = "Hasta", DataType = DbType.STRING, Length = 4, Version = 1 });
		    base.AddColumn(new DBColumn { Name = "IdTipoDia", DataType = DbType.STRING, Length = 1, Version = 1 });
		}
		
		private void AddColumns1_13() {
		    // SubtitutedTable is taken from TableName, which is read after ChangeName1_50 has set
		    // m_tableName to PERF_INC_LIM.
		    base.AddColumn(new DBColumn { Name = "IdHorario", DataType = DbType.STRING, Length = 4, Version = 1.13, SubtitutedField = "IdPerfil", SubtitutedTable = this.TableName});
		}
		
		private void ChangeName1_50() {
			this.m_tableName = "PERF_INC_LIM";
			m_tableNames.Add(new DBTableName(m_tableName, 1.5));
		}
		
		public override DbGroup DatabaseGroup {
			get { return DbGroup.WORK_PROFILES; }
		}
	}
}

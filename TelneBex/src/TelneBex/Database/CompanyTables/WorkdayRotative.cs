/*
 * Describes the HORARIO_ROTATIVOS table for the company database group. The constructor sets the
 * table name, starts an empty column list and registers four version-1.0 columns. IdHorarioPadre
 * and IdHorario are both flagged as primary key.
 */
using System.Collections.Generic;
using BD;
namespace TelneBex.Database.CompanyTables
{
    public class WorkdayRotative : DbTable
    {
        public WorkdayRotative()
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "HORARIO_ROTATIVOS";
            this.AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            base.AddColumn(new DBColumn { Name = "IdHorarioPadre", DataType = DbType.FieldTypeText, Length = 4, Version = 1.0, IsPrimaryKey = true });
            base.AddColumn(new DBColumn { Name = "IdHorario", DataType = DbType.FieldTypeText, Length = 4, Version = 1.0, IsPrimaryKey = true });
            base.AddColumn(new DBColumn { Name = "IdInterrupcion", DataType = DbType.FieldTypeText, Length = 2, Version = 1.0 });
            // Turno is stored as a one-character boolean column.
            base.AddColumn(new DBColumn { Name = "Turno", DataType = DbType.FieldTypeBoolean, Length = 1, Version = 1.0 });
        }

        public override DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.GroupCompany;
            }
        }
    }
}

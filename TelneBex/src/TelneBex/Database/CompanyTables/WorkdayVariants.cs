/*
 * Describes the HORARIO_VARIANTES table for the company database group, registering four
 * version-1.0 columns in the constructor. IdHorarioPadre and IdVariante are both flagged as
 * primary key.
 */
using System.Collections.Generic;
using BD;
namespace TelneBex.Database.CompanyTables
{
    public class WorkdayVariants : DbTable
    {
        public WorkdayVariants()
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "HORARIO_VARIANTES";
            this.AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            base.AddColumn(new DBColumn { Name = "IdHorarioPadre", DataType = DbType.FieldTypeText, Length = 4, Version = 1.0, IsPrimaryKey = true });
            // IdVariante is a single text character, and IdHorario is not part of the key. So each
            // parent schedule holds one-character variant codes, and several variants may name the
            // same schedule.
            base.AddColumn(new DBColumn { Name = "IdVariante", DataType = DbType.FieldTypeText, Length = 1, Version = 1.0, IsPrimaryKey = true });
            base.AddColumn(new DBColumn { Name = "IdHorario", DataType = DbType.FieldTypeText, Length = 4, Version = 1.0 });
            base.AddColumn(new DBColumn { Name = "Descripcion", DataType = DbType.FieldTypeText, Length = 30, Version = 1.0 });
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

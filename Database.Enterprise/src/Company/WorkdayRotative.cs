/*
 * Declares the HORARIO_ROTATIVOS table, all of whose columns exist from version 1.0. Each row
 * links a parent schedule to a member schedule, with an IdInterrupcion and a Turno number.
 */
using System.Collections.Generic;
using BD;
using DB.Clases;
using Shared.Common;

namespace Database.Enterprise.Company
{
    public class WorkdayRotative : DbTable
    {
        public WorkdayRotative(SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            m_tableName = "HORARIO_ROTATIVOS";
            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            // The key is the pair IdHorarioPadre plus IdHorario, so the same member schedule can
            // appear under several parents.
            AddColumn(new DBColumn { Name = "IdHorarioPadre", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.0, IsPrimaryKey = true});
            AddColumn(new DBColumn { Name = "IdHorario", DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.0, IsPrimaryKey = true});
            AddColumn(new DBColumn { Name = "IdInterrupcion", DataType = DbType.TEXT, Length = 2, CurrentVersion = 1.0});
            AddColumn(new DBColumn { Name = "Turno", DataType = DbType.NUMERIC, Length = 1, CurrentVersion = 1.0});
        }

        public override DbGroup DatabaseGroup => DbGroup.WorkdayTable;
    }
}

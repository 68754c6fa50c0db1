/*
 * Defines the TARJETAS_ESTADO table, whose columns all date from version 1.774. Its rows are keyed
 * by employee, card number and terminal. The constructor marks the whole table obsolete as of
 * 1.778, and the table reports the NULL database group.
 */
using BD;
using CommonData;
using CommonData.CodeLenghts;
using Shared.Common;

namespace Database.Enterprise.Company
{
    public class CardsStatusTable : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.NULL;
            }
        }

        public CardsStatusTable(SoftwareType software) : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "TARJETAS_ESTADO";

            AddDefaultColumns();
            // These table-level obsolete flags are separate from the columns' own flags, and none
            // of the columns is marked obsolete.
            m_IsObsolete = true;
            m_ObsoletedInVersion = 1.778;
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn
            {
                Name = "IdEmpleado",
                DataType = DbType.CHAR,
                Length = CodeLengths.EmployeeId,
                CurrentVersion = 1.774,
                IsNotNull = true,
                IsPrimaryKey = true
            });

            AddColumn(new DBColumn
            {
                Name = "IdTarjeta",
                DataType = BD.DbType.INT,
                Length = 2,
                IsNotNull = true,
                IsPrimaryKey = true,
                CurrentVersion = 1.774
            });

            AddColumn(new DBColumn
            {
                Name = "Estado",
                DataType = DbType.INT,
                Length = 1,
                IsNotNull = true,
                CurrentVersion = 1.774
            });

            // IdTerminal is a key column without IsNotNull, unlike the other two key columns.
            AddColumn(new DBColumn
            {
                Name = "IdTerminal",
                DataType = DbType.CHAR,
                Length = 3,
                CurrentVersion = 1.774,
                IsPrimaryKey = true
            });

            // Enviado and Estado are INT columns of length 1, and only Estado must be set.
            AddColumn(new DBColumn
            {
                Name = "Enviado",
                DataType = DbType.INT,
                Length = 1,
                CurrentVersion = 1.774
            });
        }
    }
}

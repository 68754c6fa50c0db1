/*
 * Declares the schema of the TERMINALES_FRANJAS table: a key of Codigo plus IdTerminal, a
 * description, and seven numbered Desde/Hasta/Sin slots. When the software type enables 1.812, the
 * constructor records two names. The first is the original name at 1.000, carrying a snapshot of
 * the columns active at 1.812. The second is TERMINALES_ACCESOS_FRANJAS at 1.812, which also
 * becomes m_tableName. Without 1.812, the constructor does not create a name list.
 */
using System.Linq;
using Shared.Common;
using BD;
using DB.Clases;
using static CommonData.ConditionalBehaviours;

namespace Database.Enterprise.Company
{
    public class TerminalsTimeSlotsTable : DbTable
    {
        public TerminalsTimeSlotsTable(SoftwareType software) : base(software)
        {
            this.m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "TERMINALES_FRANJAS";
            AddDefaultColumns();

            if (DatabaseCommon.Use1812(m_software))
            {
                // ChangeName1_812 appends to this list, so both steps sit behind the same Use1812
                // check; calling it without the list would have nothing to append to.
                this.m_tableNames = new System.Collections.Generic.List<DBTableName>
                {
                    // Se crea la tabla 'TERMINALES_FRANJAS' con las columnas de hasta v1.812.
                    new DBTableName(m_tableName, 1.000, IsSystemTable, DatabaseGroup, m_columns
                                                         .Where(c => c.IsActiveAtVersion(1.812))
                                                         .ToArray()
                                    )
                };
            }
            

            if (DatabaseCommon.Use1812(m_software)) ChangeName1_812();

        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.TEXT, Length = 2, CurrentVersion = 1.000, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "IdTerminal", DataType = DbType.TEXT, Length = 3, CurrentVersion = 1.000, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "Descripcion", DataType = DbType.TEXT, Length = 50, CurrentVersion = 1.000 });
            // The range i = 1 to 7 produces 21 columns, from Desde1, Hasta1, Sin1 through Desde7,
            // Hasta7, Sin7.
            for (int i = 1; i < 8; i++)
            {
                AddColumn(new DBColumn { Name = "Desde" + i, DataType = DbType.TEXT, Length = 4,   CurrentVersion = 1.000 });
                AddColumn(new DBColumn { Name = "Hasta" + i, DataType = DbType.TEXT, Length = 4,   CurrentVersion = 1.000 });
                AddColumn(new DBColumn { Name = "Sin" + i, DataType = DbType.NUMERIC, Length = 1,  CurrentVersion = 1.000 });
            }
        }

        private void ChangeName1_812()
        {
            m_tableName = "TERMINALES_ACCESOS_FRANJAS";
            this.m_tableNames.Add(new DBTableName(m_tableName, 1.812, IsSystemTable, DatabaseGroup, new DBColumn[0]));
        }

        public override DbGroup DatabaseGroup => DbGroup.TerminalsTable;
    }
}

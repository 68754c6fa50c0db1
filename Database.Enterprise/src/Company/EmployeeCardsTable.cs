/*
 * Defines EMPLEADOS_TARJETAS, which stores card values per employee keyed by employee id and card
 * number, with all columns added at version 1.774. The attribute registers it for the
 * FileConfigurator "archivo" group.
 */
namespace Database.Enterprise.Company
{
    using BD;
    using CommonData.CodeLenghts;
    using DB;

    [TableConfiguration(Shared.Common.SoftwareType.FileConfigurator, group: "archivo")]
    public class EmployeeCardsTable : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.BD; }
        }

        public EmployeeCardsTable(Shared.Common.SoftwareType software)
            : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();

            m_tableName = "EMPLEADOS_TARJETAS";

            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "IdEmpleado", DataType = DbType.String, Length = CodeLengths.EmployeeId, CurrentVersion = 1.774, IsNotNull = true, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "IdTarjeta", DataType = DbType.Int, Length = 2, IsNotNull = true, IsPrimaryKey = true, CurrentVersion = 1.774 });
            // Valor is wide text of up to 100 characters and cannot be null, while the two key
            // columns identify which card of which employee it belongs to.
            AddColumn(new DBColumn { Name = "Valor", DataType = DbType.WideString, Length = 100, IsNotNull = true, CurrentVersion = 1.774 });
        }
    }
}

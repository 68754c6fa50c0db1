/*
 * Defines TERMINALES_ACCESOS_RELACION, which relates a terminal to an access of a given type, with
 * all columns at version 1.812. The key is the autoincrement Id, so the key does not keep a
 * terminal, type and access combination unique. The three columns instead share the index named
 * "TerminalsAccessRelation".
 */
namespace Database.Enterprise.Company
{
    using BD;
    using System.Collections.Generic;

    public class TerminalsAccessRelation : DbTable
    {
        /// <summary>
        /// Version used for every column in AddDefaultColumns.
        /// </summary>
        private const double InitialVersion = 1.812;

        public TerminalsAccessRelation(Shared.Common.SoftwareType software)
            : base(software)
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();

            m_tableName = "TERMINALES_ACCESOS_RELACION";

            AddDefaultColumns();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "Id", DataType = DbType.Autoincrement, CurrentVersion = InitialVersion, IsPrimaryKey = true });
            // Listing the same index name on IdTerminal, Tipo and IdAcceso groups them into one
            // index.
            AddColumn(new DBColumn { Name = "IdTerminal", DataType = DbType.String, Length = 3, CurrentVersion = InitialVersion, Indexes = new List<string> { "TerminalsAccessRelation" }, IsNotNull = true });
            AddColumn(new DBColumn { Name = "Tipo", DataType = DbType.String, Length = 1, CurrentVersion = InitialVersion, Indexes = new List<string> { "TerminalsAccessRelation" }, IsNotNull = true });
            AddColumn(new DBColumn { Name = "IdAcceso", DataType = DbType.String, Length = 2, CurrentVersion = InitialVersion, Indexes = new List<string> { "TerminalsAccessRelation" }, IsNotNull = true });
        }

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.TA; }
        }
    }
}

/*
 * Defines EMPRESAS, the company list in the SystemDatabase group, which EnterpriseDbManager
 * registers in _systemTables. The constructor adds the initial columns first and the UltimaVersion
 * column after them, and each group is tagged with its own ListaConfiguracionesConversion version
 * constant.
 */
using System.Collections.Generic;

using BD;

namespace TelneBex.Database.SystemTables
{
    public class CompaniesTable : BD.DbTable
    {
        public CompaniesTable()
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "EMPRESAS";

            AddDefaultColumns();
            AddDefaultColumns1_1();
        }

        private void AddDefaultColumns()
        {
            // Codigo is the only key column and is three characters wide; no other column here is
            // marked as a key.
            this.AddColumn(new DBColumn
            {
                Name = "Codigo",
                DataType = BD.DbType.Char,
                Length = 3,
                Version = ListaConfiguracionesConversion.TABLA_INICIAL,
                IsPrimaryKey = true
            });

            this.AddColumn(new DBColumn
            {
                Name = "Descripcion",
                DataType = BD.DbType.Char,
                Length = 60,
                Version = ListaConfiguracionesConversion.TABLA_INICIAL
            });

            this.AddColumn(new DBColumn
            {
                Name = "EtiquetaUbicacion",
                DataType = BD.DbType.Char,
                Length = 15,
                Version = ListaConfiguracionesConversion.TABLA_INICIAL
            });

            this.AddColumn(new DBColumn
            {
                Name = "EtiquetaCentro",
                DataType = BD.DbType.Char,
                Length = 15,
                Version = ListaConfiguracionesConversion.TABLA_INICIAL
            });

            this.AddColumn(new DBColumn
            {
                Name = "FormatoNombre",
                DataType = BD.DbType.Numeric,
                Length = 1,
                Version = ListaConfiguracionesConversion.TABLA_INICIAL
            });
        }
        
        private void AddDefaultColumns1_1()
        {
            // UltimaVersion is the only column in this table marked not-null and given a default.
            // The default "1.0" uses three of the seven characters, so version strings of up to
            // seven characters fit.
            this.AddColumn(new DBColumn
            {
                Name = "UltimaVersion",
                DataType = BD.DbType.Char,
                Length = 7,
                Version = ListaConfiguracionesConversion.TABLA_INICIAL_VERSION_1_1,
                DefaultValue = "1.0",
                IsNotNull = true
            });
        }
        
        public override BD.DbGroup DatabaseGroup
        {
            // Reporting SystemDatabase has no effect on GetTablesByGroup, which only searches
            // _tables and never this table's list.
            get { return DbGroup.SystemDatabase; }
        }
    }
}

/*
 * Describes the company settings table across its versions: up to 1.804 a wide table with one
 * column per setting, and from 1.804 a renamed key-value table with one row per company and
 * setting name. The constructor records both shapes as successive name entries and assigns Adapt,
 * which turns rows of the earlier table into key-value rows. CreateCompaniesView puts the earlier
 * name back as a view over the new rows. The first name entry captures m_tableName and the columns
 * as they stand when it is added, so the order of the constructor's steps matters.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using BD;
using DB.Clases;
using DbType = BD.DbType;

using Shared.Common;
using CommonData.Class;

#endregion

namespace TelneBex.Database.SystemTables {
    public class CompaniesTable : KeyValueTable {

        public CompaniesTable(SoftwareType software) : base(software, "EMPRESAS") {
            m_companyField = "Codigo";
            m_isSystemTable = true;
            m_columns = new List<DBColumn>();
            AddDefaultColumns();
            AddDefaultColumns1_1();
            m_tableNames = new List<DBTableName>();
            m_tableNames.Add(
                new DBTableName(
                    m_tableName, 1.0, IsSystemTable, DatabaseGroup,
                    m_columns.Where(c => c.IsActiveAtVersion(1.804)).ToArray())
            );
            ChangeName1_804();
            // A fresh list follows the rename, so the wide columns remain only in the array the
            // first entry already holds, and the key-value columns start from an empty list.
            m_columns = new List<DBColumn>();
            AddCustomColumns(1.804);
            Adapt = AdaptTableData;
            // Runs last, after AddKeyValueColumns has marked the 255-long Valor obsolete in 1.809;
            // the new Valor keeps the same Order 3.
            AddColumns1_809();
        }

        #region Override methods

        public override DbGroup DatabaseGroup { get { return DbGroup.Enterprise; } }

        #endregion

        #region Private methods

        void AddDefaultColumns() {
            AddColumn(new DBColumn() {
                Name = "Codigo", DataType = DbType.String, Length = 3, CurrentVersion = 1.0, IsPrimaryKey = true
            });
            AddColumn(new DBColumn() {
                Name = "Descripcion", DataType = DbType.String, Length = 60, CurrentVersion = 1.0
            });
            AddColumn(new DBColumn() {
                Name = "EtiquetaUbicacion", DataType = DbType.String, Length = 15, CurrentVersion = 1.0
            });
            AddColumn(new DBColumn() {
                Name = "EtiquetaCentro", DataType = DbType.String, Length = 15, CurrentVersion = 1.0
            });
            AddColumn(new DBColumn() {
                Name = "FormatoNombre", DataType = DbType.Bool, Length = 1, CurrentVersion = 1.0
            });
        }

        void AddDefaultColumns1_1() {
            AddColumn(new DBColumn() {
                Name = "UltimaVersion", DataType = DbType.String, Length = 7, CurrentVersion = 1.1, DefaultValue = "1.0", IsNotNull = true
            });
        }

        void ChangeName1_804() {
            m_tableName = "EMPRESA_CONFIGURACION";
            m_tableNames.Add(new DBTableName(m_tableName, 1.804, IsSystemTable, DatabaseGroup));
            m_keyValueModelInVersion = 1.804;
        }

        void AddColumns1_809() {
            AddColumn(new DBColumn() {
                Name = "Valor", DataType = DbType.String, Length = 0, CurrentVersion = 1.809, Order = 3
            });
        }

        /// <summary>
        /// Nombre is part of the key alongside Codigo, so a company holds one row per setting name.
        /// </summary>
        protected override void AddKeyValueColumns(double version = 1.0) {
            AddColumn(new DBColumn() {
                Name = "Nombre", DataType = DbType.String, Length = 255, CurrentVersion = version, Order = 2, IsNotNull = true, IsPrimaryKey = true
            });
            AddColumn(new DBColumn() {
                Name = "Valor", DataType = DbType.String, Length = 255, CurrentVersion = version, Order = 3, IsObsolete = true, ObsoletedInVersion = 1.809
            });
        }

        /// <summary>
        /// The key-value pair is always added at 1.804, whatever version is passed here; Order 1 to
        /// 4 gives Codigo, Nombre, Valor, Descripcion.
        /// </summary>
        protected override void AddCustomColumns(double version = 1.0) {
            AddColumn(new DBColumn() {
                Name = "Codigo", DataType = DbType.String, Length = 3, CurrentVersion = version, Order = 1, IsNotNull = true, IsPrimaryKey = true
            });
            AddKeyValueColumns(1.804);
            AddColumn(new DBColumn() {
                Name = "Descripcion", DataType = DbType.String, Length = 1000, CurrentVersion = version, Order = 4
            });
        }

        /// <summary>
        /// EMPRESAS, the wide table of before 1.804, as a view of this table with the columns its
        /// readers still select (GeneralReport, Privileges, StatesManager), where no table of that
        /// name is left. A view takes no parameters: the setting names stand in it as text.
        /// </summary>
        public bool CreateCompaniesView(IDB transaction) {
            // The first entry holds the pre-1.804 name while m_tableName now holds the key-value
            // name, so the view takes the old name and reads from the new table. If anything of
            // that name already exists, nothing is created and true is returned.
            string view = m_tableNames[0].Name;
            if (transaction.TransactionTableExists(view)) {
                return true;
            }
            // For Descripcion this yields (SELECT v.Valor FROM EMPRESA_CONFIGURACION v WHERE
            // v.Codigo = c.Codigo AND v.Nombre = 'Descripcion') AS Descripcion, which is NULL for
            // a company without that setting.
            IEnumerable<string> columns = new[] { "Descripcion", "EtiquetaCentro", "EtiquetaUbicacion" }
                .Select(c => "(SELECT v.Valor FROM " + m_tableName + " v WHERE v.Codigo = c.Codigo AND v.Nombre = '" + c + "') AS " + c);
            return transaction.TransactionalNonQuery("CREATE VIEW " + view + " AS SELECT c.Codigo, " + string.Join(", ", columns) + " FROM (SELECT DISTINCT Codigo FROM " + m_tableName + ") c");
        }

        List<string[]> AdaptTableData(string companyId, DbTable sourcetable, double version, IDB transaction) {
            string tablename = PreviousTableName;

            // With no earlier table there is nothing to adapt, and null is returned instead of an
            // empty list.
            if (!IDB.TableExists(tablename)) {
                return null;
            }
            // Columns come from the source's name entry at the previous version, minus the company
            // code and any column not active at the target version. The sequence is lazy and is
            // evaluated again by each Any check below.
            IEnumerable<string> columns = sourcetable.GetTableName(PreviousDbTableName.Version).Columns.Where(e => e.Name != m_companyField && e.IsActiveAtVersion(version))
                .Select(e => e.Name);
            
            string fieldSelect = string.Join(",", columns);
            // Single quotes are doubled and a null id becomes empty, so the id fits inside the
            // quoted literal.
            string safeCompanyId = (companyId ?? string.Empty).Replace("'", "''");
            string query = "SELECT " + fieldSelect + " FROM " + tablename + " WHERE Codigo='" + safeCompanyId + "' ORDER BY Codigo";

            transaction.Query(query);

            List<BaseConfiguration> list = new List<BaseConfiguration>();

            while (transaction.Read()) {
                for (int i = 0; i < transaction.FieldCount; i++) {
                    string fieldName = transaction.m_dr.GetName(i);
                    // Only fields matching a listed column, ignoring case, become settings, one
                    // for each such field of each row.
                    if (columns.Any(e => string.Equals(e, fieldName, StringComparison.CurrentCultureIgnoreCase))) {
                        object value = transaction.m_dr[fieldName];
                        list.Add(BaseConfiguration.Create(fieldName, value));
                    }
                }
            }

            CompanyConfiguration companyConfs = CompanyConfiguration.Create(CompanyField, companyId, list);
            List<string[]> result = new List<string[]>();

            foreach (BaseConfiguration bc in companyConfs) {
                string parsedValue = BaseConfiguration.ParseValue(bc.Valor);
                // The array order matches the key-value columns' Order: Codigo, Nombre, Valor,
                // Descripcion.
                string[] tmp = new string[] { companyConfs.CompanyId, bc.Nombre, parsedValue, bc.Descripcion };
                result.Add(tmp);
            }
            return result;
        }

        #endregion
    }
}

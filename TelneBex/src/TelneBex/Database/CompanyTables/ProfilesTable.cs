/*
 * Defines the PERFILES table of profile codes and descriptions, and seeds a default profile. The
 * constructor adds the version-1 Codigo and Descripcion, then a replacement Codigo at
 * CodeLengths.ProfileId width, then registers InsertDefaults as m_insertDefaultsMethod. When
 * Codigo is upgraded, UpdateEmployeeCode zero-pads the existing codes, using the same statement
 * shape the other profile tables apply to IdPerfil.
 */
using NorreTra;
using BD;

namespace TelneBex.Database.CompanyTables
{
    public class ProfilesTable : DbTable
    {
        #region Constructores

        public ProfilesTable()
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "PERFILES";

            AddDefaultColumns();
            AddColumns1_641();

            m_insertDefaultsMethod = InsertDefaults;
        }
        
        private void AddDefaultColumns()
        {
            // Codigo is the primary key in both its old nine-character form, obsolete at 1.641,
            // and its replacement.
            AddColumn(new DBColumn
            {
                Name = "Codigo",
                DataType = DbType.CADENA,
                Length = 9,
                Version = 1,
                IsPrimaryKey = true,
                ObsoletedInVersion = 1.641,
                IsObsolete = true
            }
            );

            AddColumn(new DBColumn
            {
                Name = "Descripcion",
                DataType = DbType.CADENA,
                Length = 50,
                Version = 1
            }
            );
        }

        private void AddColumns1_641()
        {
            // The replacement Codigo is also declared IsNotNull and stays the primary key;
            // UpdateEmployeeCode runs after it is applied.
            AddColumn(new DBColumn
            {
                Name = "Codigo",
                DataType = DbType.CADENA,
                Length = CodeLengths.ProfileId,
                Version = 1.671,
                IsNotNull = true,
                IsPrimaryKey = true,
                SubtitutedField = "Codigo",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = UpdateEmployeeCode
            }
            );
        }

        /// <summary>
        /// Sets Codigo in this company's table to its value left-padded with '0' to nine
        /// characters, e.g. 1 becomes 000000001. Servers other than Access and SQL Server return
        /// true without touching data.
        /// </summary>
        private bool UpdateEmployeeCode(System.String companyId, IDB transaction)
        {
            bool ret;
            switch (IDB.CurrentServer)
            {
                case ServerType.ACCESS:
                    ret = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET Codigo = REPLACE(STR(Codigo, 9), SPACE(1), '0')");
                    break;
                case ServerType.SQLSERVER:
                    ret = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET Codigo = LPAD(Codigo, 9, '0')");
                    break;
                default:
                    ret = true;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Seeds one profile described as General. Its code is '00000' padded with zeros to
        /// CodeLengths.ProfileId, so a width of 9 gives 000000000, while a width of 5 or less
        /// leaves '00000' as is.
        /// </summary>
        private bool InsertDefaults(System.String companyId, IDB transaction)
        {
            var fields = new System.String[] { "Codigo", "Descripcion" };
            var values = new System.String[] { "00000".PadLeft(CodeLengths.ProfileId, '0'), "General" };

            return SaveValue(transaction, companyId, fields, values);
        }
        #endregion

        #region Propiedades

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.KERNEL_ENTERPRISE; }
        }

        #endregion
    }
}

/*
 * Defines the PERFILES_E_S table: version-1 columns Indice, Publico, Tipo, Desde, Hasta,
 * Redondeada and IdTipoDia, plus an IdPerfil column that is re-created at the
 * CodeLengths.ProfileId width. The constructor adds the original columns first and the replacement
 * last. When the replacement is applied, its AfterUpdateMethod zero-pads the existing profile ids
 * inside the same migration transaction.
 */
using NorreTra;
using BD;

namespace TelneBex.Database.CompanyTables
{
    public class ProfileRoundingsTable : DbTable
    {
        #region Constructores

        public ProfileRoundingsTable()
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "PERFILES_E_S";
            // The short name is the full table name itself, whereas the sibling profile tables set
            // an abbreviation.
            m_ShortTableName = m_tableName;

            AddDefaultColumns();
            AddColumns1_641();
        }

        private void AddDefaultColumns()
        {
            // Indice is the eight-digit primary key.
            AddColumn(new DBColumn
            {
                Name = "Indice",
                DataType = DbType.NUMERICO,
                Length = 8,
                Version = 1,
                IsPrimaryKey = true
            }
            );

            // Nine-character IdPerfil, obsolete from 1.641 and replaced by the same-named column
            // in AddColumns1_641.
            AddColumn(new DBColumn
            {
                Name = "IdPerfil",
                DataType = DbType.CADENA,
                Length = 9,
                Version = 1,
                ObsoletedInVersion = 1.641D,
                IsObsolete = true
            }
            );
            AddColumn(new DBColumn
            {
                Name = "Publico",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1
            }
            );
            AddColumn(new DBColumn
            {
                Name = "Tipo",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1
            }
            );
            AddColumn(new DBColumn
            {
                Name = "Desde",
                DataType = DbType.CADENA,
                Length = 4,
                Version = 1
            }
            );
            AddColumn(new DBColumn
            {
                Name = "Hasta",
                DataType = DbType.CADENA,
                Length = 4,
                Version = 1
            }
            );
            AddColumn(new DBColumn
            {
                Name = "Redondeada",
                DataType = DbType.CADENA,
                Length = 4,
                Version = 1
            }
            );
            AddColumn(new DBColumn
            {
                Name = "IdTipoDia",
                DataType = DbType.CADENA,
                Length = 1,
                Version = 1
            }
            );
        }

        private void AddColumns1_641()
        {
            // Replacement IdPerfil whose width follows CodeLengths.ProfileId.
            // SubtitutedField/SubtitutedTable tie it to the old column in this table, and
            // UpdateEmployeeCode is attached as its AfterUpdateMethod.
            AddColumn(new DBColumn
            {
                Name = "IdPerfil",
                DataType = DbType.CADENA,
                Length = CodeLengths.ProfileId,
                Version = 1.671,
                SubtitutedField = "IdPerfil",
                SubtitutedTable = m_tableName,
                AfterUpdateMethod = UpdateEmployeeCode
            }
            );
        }

        /// <summary>
        /// Rewrites IdPerfil in this company's table to its value left-padded with '0' to nine
        /// characters, e.g. 42 becomes 000000042. The statement is chosen by IDB.CurrentServer, and
        /// the result of TransactionalNonQuery is returned as is.
        /// </summary>
        private bool UpdateEmployeeCode(System.String companyId, IDB transaction)
        {
            bool ret;
            switch (IDB.CurrentServer)
            {
                case ServerType.ACCESS:
                    ret = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdPerfil = REPLACE(STR(IdPerfil, 9), SPACE(1), '0')");
                    break;
                case ServerType.SQLSERVER:
                    ret = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId + " SET IdPerfil = LPAD(IdPerfil, 9, '0')");
                    break;
                // Server types other than Access and SQL Server touch no data and report success,
                // so the migration continues.
                default:
                    ret = true;
                    break;
            }

            return ret;
        }
        #endregion

        #region Propiedades

        /// <summary>
        /// Same KERNEL_ENTERPRISE group as the other profile tables.
        /// </summary>
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.KERNEL_ENTERPRISE; }
        }

        #endregion
    }
}

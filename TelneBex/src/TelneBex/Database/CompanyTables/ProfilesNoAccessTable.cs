/*
 * Defines the PERFILES_SIN_ACCESO table through versioned columns. The constructor adds, in order,
 * the version-1 columns, then eight-character Desde and Hasta at 1.16, then an IdPerfil sized by
 * CodeLengths.ProfileId. Only the IdPerfil replacement carries an AfterUpdateMethod. That
 * callback, UpdateEmployeeCode, zero-pads the profile ids already stored in the company's table.
 */
using NorreTra;
using BD;

namespace TelneBex.Database.CompanyTables
{
    public class ProfilesNoAccessTable : DbTable
    {
        #region Constructores

        public ProfilesNoAccessTable()
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "PERFILES_SIN_ACCESO";
            m_ShortTableName = "PERF_SIN_ACC";

            AddDefaultColumns();
            AddColumns1_16();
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

            // Nine-character IdPerfil, flagged obsolete at 1.641 and replaced by the same-named
            // column in AddColumns1_641.
            AddColumn(new DBColumn
            {
                Name = "IdPerfil",
                DataType = DbType.CADENA,
                Length = 9,
                Version = 1,
                IsObsolete = true,
                ObsoletedInVersion = 1.641D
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
                Name = "IdTipoDia",
                DataType = DbType.CADENA,
                Length = 1,
                Version = 1
            }
            );
            // Desde and Hasta start as four-character strings and are retired at 1.16, the version
            // that re-adds both at eight characters.
            AddColumn(new DBColumn
            {
                Name = "Desde",
                DataType = DbType.CADENA,
                Length = 4,
                Version = 1,
                ObsoletedInVersion = 1.16D,
                IsObsolete = true
            }
            );
            AddColumn(new DBColumn
            {
                Name = "Hasta",
                DataType = DbType.CADENA,
                Length = 4,
                Version = 1,
                ObsoletedInVersion = 1.16D,
                IsObsolete = true
            }
            );
        }

        private void AddColumns1_16()
        {
            // The 1.16 Desde and Hasta substitute the old columns of the same name in this table.
            // They have no AfterUpdateMethod, so this class converts none of the stored values
            // when they are widened from 4 to 8.
            AddColumn(new DBColumn
            {
                Name = "Desde",
                DataType = DbType.CADENA,
                Length = 8,
                Version = 1.16D,
                SubtitutedField = "Desde",
                SubtitutedTable = m_tableName
            }
            );
            AddColumn(new DBColumn
            {
                Name = "Hasta",
                DataType = DbType.CADENA,
                Length = 8,
                Version = 1.16D,
                SubtitutedField = "Hasta",
                SubtitutedTable = m_tableName
            }
            );
        }

        private void AddColumns1_641()
        {
            // Replacement IdPerfil at CodeLengths.ProfileId width; UpdateEmployeeCode runs after
            // the column update.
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
        /// Left-pads IdPerfil with '0' to nine characters in this company's table, e.g. 305 becomes
        /// 000000305. The statement depends on IDB.CurrentServer, and other server types return
        /// true without any query.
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

/*
 * Defines the PERFILES_FORZAR_ACCESO table: version-1 columns Indice, Publico, IdTipoDia, Desde
 * and Hasta, plus IdPerfil. The constructor adds the version-1 columns first, then an IdPerfil
 * that replaces the nine-character original and is sized by CodeLengths.ProfileId. Applying that
 * replacement runs UpdateEmployeeCode, which zero-pads the stored ids in the company's table.
 */
using NorreTra;
using BD;

namespace TelneBex.Database.CompanyTables
{
    public class ProfilesOnlyAccessTable : DbTable
    {
        #region Constructores

        public ProfilesOnlyAccessTable()
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "PERFILES_FORZAR_ACCESO";
            m_ShortTableName = "PERF_FORZ_ACC";

            AddDefaultColumns();
            AddColumns1_641();
        }

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn
            {
                Name = "Indice",
                DataType = DbType.NUMERICO,
                Length = 8,
                Version = 1,
                IsPrimaryKey = true
            }
            );

            // Nine-character IdPerfil, obsolete from 1.641 and superseded by the column in
            // AddColumns1_641.
            AddColumn(new DBColumn
            {
                Name = "IdPerfil",
                DataType = DbType.CADENA,
                Length = 9,
                Version = 1,
                ObsoletedInVersion = 1.641,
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
                Name = "IdTipoDia",
                DataType = DbType.CADENA,
                Length = 1,
                Version = 1
            }
            );
            // Desde and Hasta stay four characters wide here, with no later replacement.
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
        }

        private void AddColumns1_641()
        {
            // Replacement IdPerfil linked to the old column via SubtitutedField/SubtitutedTable,
            // with UpdateEmployeeCode as the post-update step.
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
        /// Pads each IdPerfil with leading '0' to nine characters, e.g. 58 becomes 000000058, using
        /// the statement for the current server. Unknown server types skip the update and return
        /// true.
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
        /// Grouped with the other profile tables under KERNEL_ENTERPRISE.
        /// </summary>
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.KERNEL_ENTERPRISE; }
        }

        #endregion
    }
}

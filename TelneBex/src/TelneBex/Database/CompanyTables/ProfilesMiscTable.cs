/*
 * Defines the PERFILES_VARIOS table and seeds it with one default row. The constructor adds the
 * version-1 columns, then three columns retired at 1.3, then the replacement IdPerfil. Last, it
 * sets m_insertDefaultsMethod to InsertDefaults. When IdPerfil is upgraded, UpdateEmployeeCode
 * zero-pads the existing ids in the company's table, while InsertDefaults writes the initial row
 * through SaveValue.
 */
using NorreTra;
using BD;

namespace TelneBex.Database.CompanyTables
{
    public class ProfilesMiscTable : DbTable
    {
        #region Constructores

        public ProfilesMiscTable()
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "PERFILES_VARIOS";
            m_ShortTableName = "PERF_VAR";

            AddDefaultColumns();
            AddObsoletedColumns();
            AddColumns1_641();

            m_insertDefaultsMethod = InsertDefaults;
        }

        private void AddDefaultColumns()
        {
            // Indice is the primary key here too, but only two digits wide, where the sibling
            // profile tables use eight.
            AddColumn(new DBColumn
            {
                Name = "Indice",
                DataType = DbType.NUMERICO,
                Length = 2,
                Version = 1,
                IsPrimaryKey = true
            }
            );
            // Nine-character IdPerfil, obsolete from 1.641 and superseded by the column added in
            // AddColumns1_641.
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
                Name = "AsignacionCostes",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1
            }
            );
            // Defaults to S004, the same code InsertDefaults writes for the seeded row.
            AddColumn(new DBColumn
            {
                Name = "AusenciaIncidencia",
                DataType = DbType.CADENA,
                Length = 4,
                Version = 1,
                DefaultValue = "S004"
            }
            );
        }

        /// <summary>
        /// All three columns are flagged obsolete at 1.3 but keep their definitions and default
        /// values: 1 for AusenciaAsociar and 0 for TrimCascada and TrimCostes.
        /// </summary>
        private void AddObsoletedColumns()
        {
            AddColumn(new DBColumn
            {
                Name = "AusenciaAsociar",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1,
                DefaultValue = 1,
                //Obsoleto 1.3
                IsObsolete = true,
                ObsoletedInVersion = 1.3D
            }
            );

            AddColumn(new DBColumn
            {
                Name = "TrimCascada",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1,
                DefaultValue = 0,
                IsObsolete = true,
                ObsoletedInVersion = 1.3D
            }
            );

            AddColumn(new DBColumn
            {
                Name = "TrimCostes",
                DataType = DbType.BOOLEANO,
                Length = 1,
                Version = 1,
                DefaultValue = 0,
                IsObsolete = true,
                ObsoletedInVersion = 1.3D
            }
            );
        }

        private void AddColumns1_641()
        {
            // Replacement IdPerfil sized by CodeLengths.ProfileId, linked to the old column
            // through SubtitutedField/SubtitutedTable, with UpdateEmployeeCode run after the
            // update.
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
        /// Left-pads every IdPerfil in this company's table with '0' to nine characters, e.g. 7
        /// becomes 000000007. Only Access and SQL Server get a statement; any other server returns
        /// true untouched.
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

        /// <summary>
        /// Builds one row with IdPerfil '00000', Publico and AsignacionCostes set to 1 and
        /// AusenciaIncidencia S004. SaveValue writes it for the given company and its bool result
        /// is returned; Indice is not supplied here.
        /// </summary>
        private bool InsertDefaults(System.String companyId, IDB transaction)
        {
            var fields = new System.String[] { "IdPerfil", "Publico", "AsignacionCostes", "AusenciaIncidencia" };
            var values = new System.String[] { "00000", "1", "1", "S004" };

            return SaveValue(transaction, companyId, fields, values);
        }
        #endregion

        #region Propiedades

        /// <summary>
        /// Grouped under KERNEL_ENTERPRISE with the other profile tables.
        /// </summary>
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.KERNEL_ENTERPRISE; }
        }

        #endregion
    }
}

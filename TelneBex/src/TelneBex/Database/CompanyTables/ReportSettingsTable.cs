/*
 * Defines the LISTADOS_CONFIGURACION table of saved report parameter sets, and flags the whole
 * table obsolete from 1.57. The constructor builds the columns in version order: the version-1
 * columns, Titulo and a string IdUsuario at 1.11, Parametro21–29 at 1.41, wider Desde and Hasta at
 * 1.503, and a long-integer IdUsuario at 1.51. Both IdUsuario columns run AddUserToReportTemplate
 * after they are applied. That callback copies every existing row once for each user returned by
 * GetUsers, so each copy carries one user id.
 */
using System.Collections.Generic;
using System.Linq;

using NorreTra;
using BD;
using System;

namespace TelneBex.Database.CompanyTables
{
    public class ReportSettingsTable : DbTable
    {
        #region Constructores

        public ReportSettingsTable()
        {
            m_columns = new System.Collections.Generic.List<DBColumn>();
            m_tableName = "LISTADOS_CONFIGURACION";
            m_ShortTableName = "LIST_CONF";

            AddDefaultColumns();
            AddColumns1_11();
            AddColumns1_41();
            AddColumns1_503();
            AddColumns1_51();

            // The column list is still built in full even though the table itself is marked
            // obsolete at 1.57.
            m_IsObsolete = true;
            m_ObsoletedInVersion = 1.57;
        }

        private void AddDefaultColumns()
        {
            // IdConfiguracion is the eight-digit primary key and is left out when rows are copied
            // per user.
            AddColumn(new DBColumn
                      {
                          Name = "IdConfiguracion",
                          DataType = DbType.NUMERICO,
                          Length = 8,
                          Version = 1,
                          IsPrimaryKey = true
                      }
                );

            AddColumn(new DBColumn
            {
                Name = "Tipo",
                DataType = DbType.CADENA,
                Length = 2,
                Version = 1
            }
                );

            // Titulo is only two characters at version 1, is retired at 1.11 and is re-added at 90
            // characters in AddColumns1_11.
            AddColumn(new DBColumn
            {
                Name = "Titulo",
                DataType = DbType.CADENA,
                Length = 2,
                Version = 1,
                IsObsolete = true,
                ObsoletedInVersion = 1.11,
            }
                );

            // Desde and Hasta are eight characters until 1.503, when AddColumns1_503 replaces both
            // with nine-character versions.
            AddColumn(new DBColumn
            {
                Name = "Desde",
                DataType = DbType.CADENA,
                Length = 8,
                Version = 1,
                IsObsolete = true,
                ObsoletedInVersion = 1.503,
            }
                );

            AddColumn(new DBColumn
            {
                Name = "Hasta",
                DataType = DbType.CADENA,
                Length = 8,
                Version = 1,
                IsObsolete = true,
                ObsoletedInVersion = 1.503,
            }
                );

            // Adds Parametro0 to Parametro11 as 50-character strings.
            for (int i = 0; i < 12; i++)
            {
                AddColumn(new DBColumn
                          {
                              Name = "Parametro" + i,
                              DataType = DbType.CADENA,
                              Length = 50,
                              Version = 1
                          }
                    );
            }

            // Adds Parametro12 to Parametro20 as 500-character text columns, continuing the
            // numbering of the loop above.
            for (int i = 12; i < 21; i++)
            {

                AddColumn(new DBColumn
                          {
                              Name = "Parametro" + i,
                              DataType = DbType.TEXTO,
                              Length = 500,
                              Version = 1
                          }
                    );
            }

            AddColumn(new DBColumn
                          {
                              Name = "ColumnasActivas",
                              DataType = DbType.CADENA,
                              Length = 32,
                              Version = 1
                          }
                    );

            AddColumn(new DBColumn 
                      {
                          Name = "OrientacionPapel",
                          DataType = DbType.CADENA,
                          Length = 1,
                          Version = 1
                      }
                    );

            AddColumn(new DBColumn
            {
                Name = "Fuente",
                DataType = DbType.CADENA, 
                Length = 50,
                Version = 1
            }
            );
        }

        private void AddColumns1_11()
        {
            // Replaces the two-character Titulo with a 90-character one through
            // SubtitutedField/SubtitutedTable.
            AddColumn(new DBColumn
                      {
                          Name = "Titulo",
                          DataType = DbType.CADENA,
                          Length = 90,
                          Version = 1.11,
                          SubtitutedField = "Titulo",
                          SubtitutedTable = m_tableName
                      }
                );
            
            // The first IdUsuario is a 90-character string, obsolete from 1.51, and already
            // triggers AddUserToReportTemplate.
            AddColumn(new DBColumn
                      {
                          Name = "IdUsuario",
                          DataType = DbType.CADENA,
                          Length = 90,
                          Version = 1.11,
                          AfterUpdateMethod = AddUserToReportTemplate,
                          ObsoletedInVersion = 1.51,
                          IsObsolete = true
                      }
                );
        }

        private void AddColumns1_51()
        {
            // At 1.51 IdUsuario becomes a long integer substituting the string column and runs
            // AddUserToReportTemplate again.
            AddColumn(new DBColumn
            {
                Name = "IdUsuario",
                DataType = DbType.ENTERO_LARGO,
                Length = 20,
                Version = 1.51,
                AfterUpdateMethod = AddUserToReportTemplate,
                SubtitutedField = "IdUsuario",
                SubtitutedTable = m_tableName
            }
                );
        }

        private void AddColumns1_41()
        {
            // Extends the parameters with Parametro21 to Parametro29, 500-character text columns
            // added at 1.41.
            for (int i = 21; i < 30; i++)
            {
                AddColumn(new DBColumn
                {
                    Name = "Parametro" + i,
                    DataType = DbType.TEXTO,
                    Length = 500,
                    Version = 1.41
                }
                    );
            }
        }

        private void AddColumns1_503()
        {
            // Nine-character Desde and Hasta substitute the eight-character versions of the same
            // name.
            AddColumn(new DBColumn
            {
                Name = "Desde",
                DataType = DbType.CADENA,
                Length = 9,
                Version = 1.503,
                SubtitutedField = "Desde",
                SubtitutedTable = m_tableName
            }
                );

            AddColumn(new DBColumn
            {
                Name = "Hasta",
                DataType = DbType.CADENA,
                Length = 9,
                Version = 1.503,
                SubtitutedField = "Hasta",
                SubtitutedTable = m_tableName
            }
                );
        }

        /// <summary>
        /// Duplicates each row of the company's table once per user id from GetUsers, giving every
        /// copy its own IdUsuario. All rows are read and the reader is closed before any save runs,
        /// and the method returns false as soon as a read or save fails. Example: 2 rows and 3
        /// users give 6 saves.
        /// </summary>
        private bool AddUserToReportTemplate(System.String companyId, IDB transaction)
        {
            var users = new List<string>();
            var fields = new List<string>();
            var values = new List<string>();
            var localUsers = new List<Tuple<string, string[], string[]>> { new Tuple<string, string[], string[]>("", new string[] { }, new string[] { }) }.ToList();
            bool ret;

            ret = GetUsers(companyId, transaction, out users);

            if (ret)
            {
                transaction.Query("SELECT * FROM " + m_tableName + companyId, true);
            }

            // Clear empties the list, so only tuples built from the rows read below are saved.
            localUsers.Clear();
            // ret is recomputed from HasErrors here, so GetUsers' result only decides whether the
            // SELECT is issued.
            ret = !transaction.HasErrors;
            while (ret && transaction.Read())
            {
                fields.Clear();
                values.Clear();
                for (int i = 0; i < transaction.FieldCount; i++)
                {
                    // Every field except the key and the user id is copied by name, with exact
                    // string comparison.
                    if (transaction.GetFieldName(i) != "IdConfiguracion" && transaction.GetFieldName(i) != "IdUsuario")
                    {
                        fields.Add(transaction.GetFieldName(i));
                        // The value is read by the field name just added, i.e. the last entry in
                        // fields.
                        values.Add(transaction.GetString(fields[fields.Count - 1]));
                    }
                }

                // For each user the row's copied fields get IdUsuario appended, are snapshotted
                // and then restored for the next user.
                for (int i = 0; i < users.Count; i++)
                {
                    fields.Add("IdUsuario");
                    values.Add(users[i]);
                    // ToArray copies fields and values, so the removals on the next two lines do
                    // not change the tuple already stored.
                    localUsers.Add(new Tuple<string, string[], string[]>(m_tableName + companyId, fields.ToArray(), values.ToArray()));
                    // IdUsuario never comes from the copied columns, so the only match is the one
                    // just appended.
                    fields.Remove("IdUsuario");
                    values.RemoveAt(values.Count - 1);
                }
            }
            transaction.CloseReader();

            // The save runs in the loop's iterator, one tuple per pass in collection order, and
            // the loop stops once a save returns false.
            for (int i = 0; ret && i < localUsers.Count; ret = transaction.TransactionSave(localUsers[i].Item1, localUsers[i].Item2, localUsers[i].Item3), i++);
            
            return ret;
        }

        /// <summary>
        /// Collects the id of every user with root = 1 or with a companyId equal to the given one,
        /// each as the string form of its long value. Returns false if the query reported errors.
        /// </summary>
        private bool GetUsers(string companyId, IDB dr, out List<String> userIds)
        {
            userIds = new List<String>();

            // A null companyId is treated as an empty string, and single quotes are doubled to
            // keep it inside the SQL literal.
            dr.Query("SELECT id FROM users WHERE root = 1 OR companyId = '" + (companyId ?? "").Replace("'", "''") + "'", true);
            while (dr.Read())
            {
                userIds.Add(dr.GetLong("id").ToString());
            }
            dr.CloseReader();

            return !dr.HasErrors;
        }
        #endregion

        #region Propiedades

        /// <summary>
        /// Grouped under KERNEL_ENTERPRISE_REPORTS.
        /// </summary>
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.KERNEL_ENTERPRISE_REPORTS; }
        }

        #endregion
    }
}

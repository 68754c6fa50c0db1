/*
 * Declares the LISTADOS_FOR table's columns across its versions. The constructor adds the 1.59
 * columns first, then the 1.721 columns, then the 1.773 one. In version 1.721 the numeric Id is
 * marked obsolete and a 32-character string Id with the same name takes its place. UpdateTo1_721
 * is attached to the new Nombre column as its after-update method, and it fills Nombre from the
 * report columns and then removes report columns with IdListado 0.
 */
using System;
using System.Collections.Generic;
using BD;
using DB;
using Shared.Common;

namespace Database.Enterprise.Company
{
    /// <summary>
    /// Table definition for LISTADOS_FOR, which holds each stored formula expression with its
    /// aliases already substituted.
    /// </summary>
    public class ReportFormulas : DbTable
    {
        public override DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.Reports;
            }
        }

        public ReportFormulas(SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "LISTADOS_FOR";
            this.AddDefaultColumns();
            // The 1.721 columns come after the defaults, so the obsolete numeric Id is registered
            // before the string Id that reuses its name.
            this.AddColumns1_721();
            this.AddColumns1_772();
        }

        /// <summary>
        /// Copies each formula's display name from the report column that points to it, then
        /// deletes columns with IdListado 0. Servers other than SQL Server and MySQL skip the copy
        /// but still run the delete.
        /// </summary>
        public bool UpdateTo1_721(double version, string companyId, IDB transaction)
        {
            bool succeeded;
            ServerType currentServer = IDB.CurrentServer;
            if (currentServer != ServerType.SqlServer)
            {
                if (currentServer != ServerType.MySql)
                {
                    succeeded = true;
                }
                else
                {
                    // MySQL needs a different UPDATE-with-JOIN syntax from SQL Server, so each
                    // server gets its own statement.
                    succeeded = transaction.TransactionalNonQuery(string.Format("UPDATE LISTADOS_FOR{0} f INNER JOIN LISTADOS_COLUMNAS{0} c ON f.Id = c.Valor SET f.Nombre = c.Nombre WHERE c.Tipo = 'Formula'", companyId));
                }
            }
            else
            {
                // The join matches c.Valor with f.Id because a formula report column keeps its
                // formula's id in Valor, and only rows typed 'Formula' are used.
                succeeded = transaction.TransactionalNonQuery(string.Format("UPDATE f SET f.Nombre = c.Nombre FROM LISTADOS_FOR{0} f INNER JOIN LISTADOS_COLUMNAS{0} c ON f.Id = c.Valor WHERE c.Tipo = 'Formula'", companyId));
            }
            if (succeeded)
            {
                // The delete runs only after the name copy succeeds or is skipped, and its result
                // becomes the return value.
                succeeded = transaction.TransactionDelete("LISTADOS_COLUMNAS" + companyId, "IdListado = 0");
            }
            return succeeded;
        }

        private void AddColumns1_721()
        {
            // The substitution settings point at this table's own Id field, and the key becomes a
            // string of up to 32 characters.
            base.AddColumn(new DBColumn
            {
                Name = "Id",
                DataType = DbType.String,
                Length = 32,
                CurrentVersion = 1.721,
                IsNotNull = true,
                IsPrimaryKey = true,
                SubtitutedField = "Id",
                SubtitutedTable = base.TableName
            });
            // This column carries UpdateTo1_721 as its AfterUpdateMethod.
            base.AddColumn(new DBColumn
            {
                Name = "Nombre",
                DataType = DbType.String,
                Length = 90,
                CurrentVersion = 1.721,
                AfterUpdateMethod = new UpdateMethod(this.UpdateTo1_721)
            });
        }

        private void AddDefaultColumns()
        {
            // The column keeps the name Id even though it is obsolete from 1.721, the version that
            // brings in the string key of the same name.
            base.AddColumn(new DBColumn
            {
                Name = "Id",
                DataType = DbType.Number,
                Length = 8,
                CurrentVersion = 1.59,
                IsPrimaryKey = true,
                IsObsolete = true,
                ObsoletedInVersion = 1.721
            });
            base.AddColumn(new DBColumn
            {
                Name = "Valor",
                DataType = DbType.String,
                Length = 50,
                CurrentVersion = 1.59
            });
            base.AddColumn(new DBColumn
            {
                Name = "Tipo",
                DataType = DbType.String,
                Length = 20,
                CurrentVersion = 1.59
            });
        }

        private void AddColumns1_772()
        {
            // IdUsuario is a plain numeric column of length 8, with no key or not-null flag set.
            base.AddColumn(new DBColumn
            {
                Name = "IdUsuario",
                DataType = DbType.Number,
                Length = 8,
                CurrentVersion = 1.773
            });
        }
    }
}

/*
 * Declares the layout of the report settings table, which is obsolete as a whole from 1.57, as a
 * base set of columns plus groups added at 1.11, 1.41, 1.503 and 1.51. Each group is appended in
 * version order, and a later column can reuse an earlier name with a new type or length. The
 * IdUsuario columns register AddUserToReportTemplate as their after-update hook. That hook uses
 * GetUsers and then copies every stored setting row once per matching user, in one transaction.
 */
using System.Collections.Generic;
using BD;
using Shared.Common;
using Shared.Common.Exceptions;
using System;
using DB.Clases;
using System.Linq;

namespace Database.Enterprise.Company
{
   public class ReportSettingsTable : DbTable
   {
      /// <summary>
      /// The groups are added in the order 1.11, 1.41, 1.503, 1.51, which is not numeric order, so
      /// columns are not appended strictly by version.
      /// </summary>
      public ReportSettingsTable(SoftwareType software) : base(software)
      {
         m_columns = new List<DBColumn>();

         m_tableName = "LISTADOS_CONFIGURACION";
         m_ShortTableName = "LIST_CONF";

         AddDefaultColumns();
         AddColumns1_11();
         AddColumns1_41();
         AddColumns1_503();
         AddColumns1_51();

         // Marks the whole table obsolete from 1.57, on top of the per-column obsolescence below.
         m_IsObsolete = true;
         m_ObsoletedInVersion = 1.57;
      }

      private void AddDefaultColumns()
      {
         AddColumn(new DBColumn { Name = "IdConfiguracion", DataType = DbType.AutoIncrement, Length = 8, CurrentVersion = 1.00, IsPrimaryKey = true });
         AddColumn(new DBColumn { Name = "Tipo", DataType = DbType.String, Length = 2, CurrentVersion = 1.00 });
         // Titulo is declared here at length 2 and retired at 1.11, where AddColumns1_11 declares
         // it again at length 90.
         AddColumn(new DBColumn { Name = "Titulo", DataType = DbType.String, Length = 2, CurrentVersion = 1.00, IsObsolete = true, ObsoletedInVersion = 1.11 });
         AddColumn(new DBColumn { Name = "Desde", DataType = DbType.String, Length = 8, CurrentVersion = 1.00, IsObsolete = true, ObsoletedInVersion = 1.503 });
         AddColumn(new DBColumn { Name = "Hasta", DataType = DbType.String, Length = 8, CurrentVersion = 1.00, IsObsolete = true, ObsoletedInVersion = 1.503 });

         // Creates Parametro0 to Parametro11: twelve string columns of length 50.
         for (int i = 0; i < 12; i++)
            AddColumn(new DBColumn { Name = "Parametro" + i, DataType = DbType.String, Length = 50, CurrentVersion = 1.00 });

         // Creates Parametro12 to Parametro20: nine blob columns. AddColumns1_41 continues the
         // numbering from 21.
         for (int i = 12; i < 21; i++)
            AddColumn(new DBColumn { Name = "Parametro" + i, DataType = DbType.Blob, Length = 500, CurrentVersion = 1.00 });

         AddColumn(new DBColumn { Name = "ColumnasActivas", DataType = DbType.String, Length = 32, CurrentVersion = 1.00 });
         AddColumn(new DBColumn { Name = "OrientacionPapel", DataType = DbType.String, Length = 1, CurrentVersion = 1.00 });
         AddColumn(new DBColumn { Name = "Fuente", DataType = DbType.String, Length = 50, CurrentVersion = 1.00 });
      }

      private void AddColumns1_11()
      {
         // Replaces the 1.00 Titulo at length 90, and names itself in SubtitutedField and
         // SubtitutedTable.
         AddColumn(
            new DBColumn
            {
               Name = "Titulo",
               DataType = DbType.String,
               Length = 90,
               CurrentVersion = 1.11,
               SubtitutedField = "Titulo",
               SubtitutedTable = m_tableName
            });
         // This first IdUsuario is a string column, retired at 1.51. AddColumns1_51 then
         // redeclares it as Long with the same hook.
         AddColumn(
            new DBColumn
            {
               Name = "IdUsuario",
               DataType = DbType.String,
               Length = 90,
               CurrentVersion = 1.11,
               AfterUpdateMethod = AddUserToReportTemplate,
               ObsoletedInVersion = 1.51,
               IsObsolete = true
            });
      }

      private void AddColumns1_51()
      {
         AddColumn(
            new DBColumn
            {
               Name = "IdUsuario",
               DataType = DbType.Long,
               Length = 20,
               CurrentVersion = 1.51,
               AfterUpdateMethod = AddUserToReportTemplate,
               SubtitutedField = "IdUsuario",
               SubtitutedTable = m_tableName
            });
      }

      private void AddColumns1_41()
      {
         // Adds Parametro21 to Parametro29 (nine blobs), which brings the numbered parameters to
         // 30.
         for (int i = 21; i < 30; i++)
            AddColumn(new DBColumn
            {
               Name = "Parametro" + i.ToString(),
               DataType = DbType.Blob,
               Length = 500,
               CurrentVersion = 1.41
            });
      }
      private void AddColumns1_503()
      {
         // Desde and Hasta grow from length 8 to 9. These replace the 1.00 columns retired at
         // 1.503.
         AddColumn(new DBColumn { Name = "Desde", DataType = DbType.String, Length = 9, CurrentVersion = 1.503, SubtitutedField = "Desde", SubtitutedTable = m_tableName });
         AddColumn(new DBColumn { Name = "Hasta", DataType = DbType.String, Length = 9, CurrentVersion = 1.503, SubtitutedField = "Hasta", SubtitutedTable = m_tableName });
      }

      /// <summary>
      /// Reads every row of the company's table (m_tableName + companyId) and queues one copy per
      /// user id from GetUsers. Each copy keeps every column except IdConfiguracion and IdUsuario,
      /// with the user id appended as IdUsuario. The queued rows are saved in order until one
      /// fails. For example, 3 rows and 2 users give 6 saves.
      /// </summary>
      private bool AddUserToReportTemplate(double version, string companyId, IDB transaction)
      {
         var userIds = new List<string>();
         var fields = new List<string>();
         var values = new List<string>();

         var tuples = new[] { new { TableName = "", Fields = new string[] { }, Values = new string[] { } } }.ToList();

         bool ok = GetUsers(companyId, transaction, out userIds);

         if (ok)
            transaction.Query("SELECT * FROM " + m_tableName + companyId, true);

         tuples.Clear();
         ok = !transaction.HasErrors;

         while (ok && transaction.Read())
         {
            fields.Clear();
            values.Clear();

            for (var i = 0; i < transaction.FieldCount; i++)
            {
               // IdConfiguracion is left out so each copy gets its own key, and IdUsuario is left
               // out because it is set per user below.
               if (transaction.GetFieldName(i) != "IdConfiguracion" && transaction.GetFieldName(i) != "IdUsuario")
               {
                  fields.Add(transaction.GetFieldName(i));
                  values.Add(transaction.GetString(fields[fields.Count - 1]));
               }
            }

            for (var i = 0; i < userIds.Count; i++)
            {
               fields.Add("IdUsuario");
               values.Add(userIds[i]);
               // Fields and values are copied with ToArray, so each queued row takes a snapshot
               // before the shared lists are trimmed.
               tuples.Add(new { TableName = m_tableName + companyId, Fields = fields.ToArray(), Values = values.ToArray() });

               fields.Remove("IdUsuario");
               values.RemoveAt(values.Count - 1);
            }
         }

         transaction.CloseReader();

         for (int index = 0; ok && index < tuples.Count; index++)
         {
            ok = transaction.TransactionSave(tuples[index].TableName, tuples[index].Fields, tuples[index].Values, false);
         }

         return ok;
      }

      /// <summary>
      /// Loads ids from the users table where root = 1 or companyId matches. Each id is read as a
      /// long and stored as a string. The result is true only when the connection reports no errors
      /// after reading.
      /// </summary>
      private bool GetUsers(string companyId, IDB dr, out List<string> userIds)
      {
         userIds = new List<string>();

         // A null companyId becomes an empty string, and single quotes are doubled before the
         // value is embedded in the SQL literal.
         dr.Query("SELECT id FROM users WHERE root = 1 OR companyId = '" + (companyId ?? string.Empty).Replace("'", "''") + "'", true);

         while (dr.Read())
            userIds.Add(dr.GetLong("id").ToString());

         dr.CloseReader();

         return !dr.HasErrors;
      }

      public override DbGroup DatabaseGroup => DbGroup.Reports;
   }
}

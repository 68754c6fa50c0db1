/*
 * Declares a two-column table introduced at 1.37, with no later version changes.
 */
using BD;
using Shared.Common;
using System.Collections.Generic;

namespace Database.Enterprise.Company
{
   public class ReportVisibilityTable : DbTable
   {
      public ReportVisibilityTable(SoftwareType software) : base(software)
      {
         m_columns = new List<DBColumn>();
         m_tableName = "LISTADOS_VISIBILIDAD";

         AddDefaultColumns();
      }

      private void AddDefaultColumns()
      {
         // Both columns form the primary key, so each configuration and user pair can appear at
         // most once.
         AddColumn(new DBColumn { Name = "IdConfiguracion", DataType = DbType.Long, Length = 8, CurrentVersion = 1.37, IsPrimaryKey = true });
         AddColumn(new DBColumn { Name = "IdUsuario", DataType = DbType.Long, Length = 8, CurrentVersion = 1.37, IsPrimaryKey = true });
      }

      public override DbGroup DatabaseGroup => DbGroup.Reports;
   }
}

/*
 * Declares a three-column table introduced at 1.62 that links terminals, day types and incidence
 * codes, with no later versions.
 */
using BD;
using Shared.Common;
using System.Collections.Generic;

namespace Database.Enterprise.Company
{
   public class TerminalAllowedEventsTable : DbTable
   {
      public TerminalAllowedEventsTable(SoftwareType software) : base(software)
      {
         m_columns = new List<DBColumn>();
         m_tableName = "TERM_INC_PERMI";

         AddDefaultColumns();
      }

      private void AddDefaultColumns()
      {
         // All three columns form the primary key, so each terminal, day type and incidence
         // combination appears at most once.
         AddColumn(new DBColumn { Name = "IdTerminal", DataType = DbType.String, Length = 3, CurrentVersion = 1.62, IsPrimaryKey = true });
         AddColumn(new DBColumn { Name = "IdTipoDia", DataType = DbType.String, Length = 1, CurrentVersion = 1.62, IsPrimaryKey = true });
         AddColumn(new DBColumn { Name = "IdIncidencia", DataType = DbType.String, Length = 4, CurrentVersion = 1.62, IsPrimaryKey = true });
      }

      public override DbGroup DatabaseGroup => DbGroup.Company;
   }
}

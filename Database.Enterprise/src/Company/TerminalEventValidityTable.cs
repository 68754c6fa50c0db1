/*
 * Declares a five-column table introduced at 1.62 that holds ranges per terminal, incidence and
 * day type, with no later versions.
 */
using BD;
using Shared.Common;
using System;
using System.Collections.Generic;

namespace Database.Enterprise.Company
{
   public class TerminalEventValidityTable : DbTable
   {
      public TerminalEventValidityTable(SoftwareType software) : base(software)
      {
         m_columns = new List<DBColumn>();
         m_tableName = "TERM_INC_VAL";

         AddDefaultColumns();
      }

      private void AddDefaultColumns()
      {
         AddColumn(new DBColumn { Name = "IdTerminal", DataType = DbType.String, Length = 3, CurrentVersion = 1.62, IsPrimaryKey = true });
         AddColumn(new DBColumn { Name = "IdIncidencia", DataType = DbType.String, Length = 4, CurrentVersion = 1.62, IsPrimaryKey = true });
         AddColumn(new DBColumn { Name = "IdTipoDia", DataType = DbType.String, Length = 1, CurrentVersion = 1.62, IsPrimaryKey = true });
         // Desde is part of the key, so one terminal, incidence and day type can hold several
         // ranges that differ by start.
         AddColumn(new DBColumn { Name = "Desde", DataType = DbType.String, Length = 6, CurrentVersion = 1.62, IsPrimaryKey = true });
         // Hasta is not part of the key but must not be null, so every stored range has an end.
         AddColumn(new DBColumn { Name = "Hasta", DataType = DbType.String, Length = 6, CurrentVersion = 1.62, IsNotNull = true });
      }

      public override DbGroup DatabaseGroup => DbGroup.Company;
   }
}

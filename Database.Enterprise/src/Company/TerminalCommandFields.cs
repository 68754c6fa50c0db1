/*
 * Declares a three-column table added at 1.778 and marked obsolete as a whole at 1.798. It has no
 * later columns.
 */
using BD;
using CommonData.CodeLenghts;
using Shared.Common;
using System.Collections.Generic;

namespace Database.Enterprise.Company
{
   public class TerminalCommandFields : DbTable
   {
      public override DbGroup DatabaseGroup => DbGroup.Company;

      public TerminalCommandFields(SoftwareType software) : base(software)
      {
         m_columns = new List<DBColumn>();
         m_tableName = "TERMINALES_COMANDOS_CAMPOS";

         AddDefaultColumns();

         m_IsObsolete = true;
         m_ObsoletedInVersion = 1.798;
      }

      private void AddDefaultColumns()
      {
         // IdComando is the only key column and has no Length, unlike Campo and Valor. It is Long
         // here, while TerminalCommands later uses a Char IdComando from 1.799.
         AddColumn(new DBColumn { Name = "IdComando", DataType = DbType.Long, CurrentVersion = 1.778, IsNotNull = true, IsPrimaryKey = true });
         AddColumn(new DBColumn { Name = "Campo", DataType = DbType.String, Length = 20, CurrentVersion = 1.778 });
         AddColumn(new DBColumn { Name = "Valor", DataType = DbType.String, Length = 30, CurrentVersion = 1.778 });
      }
   }
}

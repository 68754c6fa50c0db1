/*
 * Declares the terminal commands table starting at 1.778. At 1.798, four of its original six
 * columns are retired, and at 1.799 a Char IdComando key is added. After that, only Enviado,
 * NumeroSerie and IdComando stay active.
 */
using BD;
using CommonData.CodeLenghts;
using Shared.Common;
using System.Collections.Generic;

namespace Database.Enterprise.Company
{
   public class TerminalCommands : DbTable
   {
      public override DbGroup DatabaseGroup => DbGroup.Company;

      public TerminalCommands(SoftwareType software) : base(software)
      {
         m_columns = new List<DBColumn>();
         m_tableName = "TERMINALES_COMANDOS";

         AddDefaultColumns();
         AddColumns1_799();
      }

      private void AddColumns1_799()
      {
         // IdComando is a fixed 23-character key added at 1.799. From then on, it and NumeroSerie
         // are the active primary key columns, since Id was retired at 1.798.
         AddColumn(new DBColumn { Name = "IdComando", DataType = DbType.Char, CurrentVersion = 1.799, Length = 23, IsNotNull = true, IsPrimaryKey = true });
      }

      private void AddDefaultColumns()
      {
         // The Long Id key is retired at 1.798, along with TipoComando, Accion and TimeStamp.
         AddColumn(new DBColumn { Name = "Id", DataType = DbType.Long, CurrentVersion = 1.778, IsObsolete = true, ObsoletedInVersion = 1.798, IsNotNull = true, IsPrimaryKey = true });
         AddColumn(new DBColumn { Name = "TipoComando", DataType = DbType.Byte, IsObsolete = true, ObsoletedInVersion = 1.798, Length = 1, CurrentVersion = 1.778 });
         AddColumn(new DBColumn { Name = "Enviado", DataType = DbType.Byte, Length = 1, CurrentVersion = 1.778 });
         // NumeroSerie is part of the key in every version and must not be null.
         AddColumn(new DBColumn { Name = "NumeroSerie", DataType = DbType.String, Length = 50, CurrentVersion = 1.778, IsNotNull = true, IsPrimaryKey = true });
         AddColumn(new DBColumn { Name = "Accion", DataType = DbType.Byte, Length = 1, IsObsolete = true, ObsoletedInVersion = 1.798, CurrentVersion = 1.778 });
         AddColumn(new DBColumn { Name = "TimeStamp", DataType = DbType.Long, Length = 1, IsObsolete = true, ObsoletedInVersion = 1.798, CurrentVersion = 1.778 });
      }
   }
}

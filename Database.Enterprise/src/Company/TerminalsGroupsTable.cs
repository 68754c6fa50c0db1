using static CommonData.ConditionalBehaviours;
using DB.Clases;
using System.Collections.Generic;
using System.Linq;
using BD;
using Shared.Common;
using Shared.Common.Exceptions;

namespace Database.Enterprise.Company
{
   /// <summary>
   /// Clase que representa la tabla TerminalsGroupsTable
   /// </summary>
   public class TerminalsGroupsTable : DbTable
   {
      /// <summary>
      /// Constructor con inicialización de las columnas de la tabla
      /// </summary>
      public TerminalsGroupsTable(SoftwareType software) : base(software)
      {
         m_columns = new List<DBColumn>();
         m_tableName = "TERMINALES_GRUPOS";

         AddDefaultColumns();

         // With the 1.812 behaviour, the name history starts with the 1.0 name, using only the
         // columns active at 1.812. This must run before ChangeName1_812, which adds to this list.
         if (DatabaseCommon.Use1812(m_software))
         {
            m_tableNames = new List<DBTableName>() 
            { 
               new DBTableName(m_tableName, 1.0, IsSystemTable, DatabaseGroup, m_columns.Where(c=>c.IsActiveAtVersion(1.812)).ToArray())
            };
         }
         if (DatabaseCommon.Use1812(m_software))
         {
            ChangeName1_812();
            AddColumns1_812();
         }
      }

      /// <summary>
      /// Añade las columnas por defecto a la tabla
      /// </summary>
      private void AddDefaultColumns()
      {
         // Codigo turns obsolete at 1.812 only when the 1.812 behaviour applies; otherwise it
         // stays a byte key.
         AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.Byte, Length = 2, CurrentVersion = 1.00, IsPrimaryKey = true, IsObsolete = DatabaseCommon.Use1812(m_software), ObsoletedInVersion = DatabaseCommon.Use1812(m_software) ? 1.812 : 0 });
         AddColumn(new DBColumn { Name = "IdTerminal", DataType = DbType.String, Length = 3, CurrentVersion = 1.00, IsPrimaryKey = true });
         AddColumn(new DBColumn { Name = "Descripcion", DataType = DbType.String, Length = 50, CurrentVersion = 1.00 });
         AddColumn(new DBColumn { Name = "IdFranja1", DataType = DbType.String, Length = 2, CurrentVersion = 1.00 });
         AddColumn(new DBColumn { Name = "IdFranja2", DataType = DbType.String, Length = 2, CurrentVersion = 1.00 });
         AddColumn(new DBColumn { Name = "IdFranja3", DataType = DbType.String, Length = 2, CurrentVersion = 1.00 });
      }

      /// <summary>
      /// Añade los cambios de la versión 1.812
      /// </summary>
      private void ChangeName1_812()
      {
         // Renames the table from 1.812 on; the earlier name stays in m_tableNames so that
         // upgrades can find the old table.
         m_tableName = "TERMINALES_ACCESOS_GRUPOS";
         m_tableNames.Add(new DBTableName(m_tableName, 1.812, IsSystemTable, DatabaseGroup));
      }

      /// <summary>
      /// Añade las columnas de la versión 1.812
      /// </summary>
      private void AddColumns1_812()
      {
         // A 2-character string Codigo replaces the byte column as part of the key.
         AddColumn(new DBColumn { Name = "Codigo", DataType = DbType.String, Length = 2, CurrentVersion = 1.812, IsPrimaryKey = true });
      }

      /// <summary>
      /// Propiedad que indica el grupo al que pertenece la tabla
      /// </summary>

      public override DbGroup DatabaseGroup => DbGroup.Company;
   }
}

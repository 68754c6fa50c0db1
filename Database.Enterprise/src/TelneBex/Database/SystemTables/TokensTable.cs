/*
 * Describes the TOKENS system table in the System group: an integer primary key Id, the required
 * Usuario, Tipo and Token columns, and two 14-character CHAR columns, Fecha and Expiracion, all
 * stamped with version 1.807.
 */
using System.Collections.Generic;
using BD;
using Shared.Common;


namespace TelneBex.Database.SystemTables
{
   public class TokensTable : DbTable
   {
      /// <summary>
      /// Version stamped on every column; the constructor passes it to AddDefaultColumns.
      /// </summary>
      private const double InitialVersion = 1.807;

      public TokensTable(SoftwareType software)
         : base(software)
      {
         m_isSystemTable = true;
         m_columns = new List<DBColumn>();
         m_tableName = "TOKENS";
         m_ShortTableName = "TKN";

         AddDefaultColumns(InitialVersion);
      }

      /// <summary>
      /// The default of 1 is never used by the constructor, which passes InitialVersion. Expiracion
      /// reads InitialVersion directly instead of version, so it stays at 1.807 whatever is passed.
      /// </summary>
      private void AddDefaultColumns(double version = 1)
      {
         AddColumn(new DBColumn
         {
            Name = "Id",
            DataType = DbType.INTEGER,
            Length = 5,
            IsPrimaryKey = true,
            CurrentVersion = version
         });

         AddColumn(new DBColumn
         {
            Name = "Usuario",
            DataType = DbType.VARCHAR,
            Length = 64,
            IsNotNull = true,
            CurrentVersion = version
         });

         AddColumn(new DBColumn
         {
            Name = "Tipo",
            DataType = DbType.CHAR,
            Length = 32,
            IsNotNull = true,
            CurrentVersion = version
         });

         AddColumn(new DBColumn
         {
            Name = "Token",
            DataType = DbType.CHAR,
            Length = 64,
            IsNotNull = true,
            CurrentVersion = version
         });

         // Fecha is the only non-key column without IsNotNull, so it may be left empty while
         // Expiracion may not.
         AddColumn(new DBColumn
         {
            Name = "Fecha",
            DataType = DbType.CHAR,
            Length = 14,            
            CurrentVersion = version
         });

         AddColumn(new DBColumn
         {
            Name = "Expiracion",
            DataType = DbType.CHAR,
            Length = 14,
            IsNotNull = true,
            CurrentVersion = InitialVersion
         });
      }

      /// <summary>
      /// System group, matching the m_isSystemTable flag set in the constructor.
      /// </summary>
      public override DbGroup DatabaseGroup
      {
         get { return DbGroup.System; }
      }
   }
}

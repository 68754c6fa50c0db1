/*
 * Defines the LISTADOS table, which holds one row per report: title, paper orientation, font,
 * type, user and date range. It also migrates report headers from LISTADOS_CONFIGURACION, copying
 * each configuration row with IdConfiguracion as IdListado, so the column and filter rows migrated
 * under the same id refer to this report. IdUsuario moves from VarChar to NGID in 1.61. Desde and
 * Hasta widen from 8 to 9 characters in 1.661, each by substituting a same-named column.
 */
#region using

using System;
using System.Collections.Generic;
using BD;

#endregion using

namespace TelneBex.Database.CompanyTables
{
  public class Reports : DbTable
  {
    public override DbGroup DatabaseGroup
    {
      get { return DbGroup.CompanyData; }
    }

    public Reports()
    {
      m_columns = new List<DBColumn>();

      m_tableName = "LISTADOS";
      AddDefaultColumns();

      this.AddColumns1_60();
      this.AddColumns1_661();
      this.UpdateMethod = new UpdateMethod(UpdateToVersion1_59);
    }

    private void AddDefaultColumns()
    {
      AddColumn(new DBColumn { Name = "IdListado", DataType = DbType.NGID, Length = 8, Version = 1.59f, IsPrimaryKey = true });
      AddColumn(new DBColumn { Name = "Titulo", DataType = DbType.VarChar, Length = 90, Version = 1.59f });
      AddColumn(new DBColumn { Name = "OrientacionPapel", DataType = DbType.VarChar, Length = 1, Version = 1.59f});
      AddColumn(new DBColumn { Name = "Fuente", DataType = DbType.VarChar, Length = 50, Version = 1.59f});
      AddColumn(new DBColumn { Name = "Tipo", DataType = DbType.VarChar, Length = 2, Version = 1.59f});
      AddColumn(new DBColumn { Name = "IdUsuario", DataType = DbType.VarChar, Length = 90, Version = 1.59f, ObsoletedInVersion = 1.61f, IsObsolete = true});
      AddColumn(new DBColumn { Name = "Desde", DataType = DbType.VarChar, Length = 8, Version = 1.59f, ObsoletedInVersion = 1.661f, IsObsolete = true});
      AddColumn(new DBColumn { Name = "Hasta", DataType = DbType.VarChar, Length = 8, Version = 1.59f, ObsoletedInVersion = 1.661f, IsObsolete = true});
    }

    private void AddColumns1_60()
    {
      // Replaces the VarChar IdUsuario, which is obsolete from 1.61, with an NGID column.
      AddColumn(new DBColumn
        {
          Name = "IdUsuario",
          DataType = DbType.NGID,
          Length = 8,
          Version = 1.61f,
          SubtitutedField = "IdUsuario",
          SubtitutedTable = m_tableName
        });
    }

    private void AddColumns1_661()
    {
      this.AddColumn(new DBColumn
        {
          Name = "Desde",
          DataType = DbType.VarChar,
          Length = 9,
          Version = 1.661f,
          SubtitutedField = "Desde",
          SubtitutedTable = this.TableName
        });

      this.AddColumn(new DBColumn
      {
        Name = "Hasta",
        DataType = DbType.VarChar,
        Length = 9,
        Version = 1.661f,
        SubtitutedField = "Hasta",
        SubtitutedTable = this.TableName
      });
    }

    /// <summary>
    /// Left-pads IdPerfil with zeros to nine characters, so 123 becomes "000000123". On SQL Server,
    /// STR right-aligns the number in nine characters and REPLACE turns the leading spaces into
    /// zeros; on MySQL, LPAD does the same. Other servers are left unchanged and return true.
    /// </summary>
    private bool UpdateProfileId(string companyId, IDB transaction)
    {
      bool result;
      switch (IDB.CurrentServer)
      {
        case ServerType.SQLSERVER:
          result = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId
            + " SET IdPerfil = REPLACE(STR(IdPerfil, 9), SPACE(1), '0')"); break;
        case ServerType.MYSQL5:
          result = transaction.TransactionalNonQuery("UPDATE " + this.TableName + companyId
            + " SET IdPerfil = LPAD(IdPerfil, 9, '0')"); break;
        case ServerType.POSTGRESQL:
        default:
          result = true; break;
      }

      return result;
    }

    /// <summary>
    /// Returns true when LISTADOS_CONFIGURACION is gone. Otherwise it reads all rows, stopping at
    /// the first read error, and after the reader closes saves each row to LISTADOS; with no rows,
    /// nothing is saved. The result is whether the transaction has errors at the end, whatever the
    /// saves returned.
    /// </summary>
    private bool UpdateToVersion1_59(string companyId, IDB transaction)
    {
      bool result;

      String sql;
      
      const String column_IdListado = "IdListado";
      const String column_Tipo = "Tipo";
      const String column_Titulo = "Titulo";
      const String column_Desde = "Desde";
      const String column_Hasta = "Hasta";
      const String column_OrientacionPapel = "OrientacionPapel";
      const String column_Fuente = "Fuente";
      const String column_IdUsuario = "IdUsuario";
      String[] tableFlds = new string[] { column_IdListado, column_Tipo, column_Titulo, column_Desde, column_Hasta,
        column_OrientacionPapel, column_Fuente, column_IdUsuario };

      IDB idb = transaction;

      if (!idb.TransactionTableExists("LISTADOS_CONFIGURACION" + companyId))
        return true;

      sql = String.Format("SELECT IdConfiguracion,Tipo,Titulo,Desde,Hasta,OrientacionPapel,Fuente,IdUsuario FROM LISTADOS_CONFIGURACION{0}", companyId);
      result = true;
      idb.Query(sql, true);
      List<String[]> configurations = new List<string[]>();
      while (idb.Read() && idb.HasErrors == false)
      {
        // Values follow the order of tableFlds, with IdConfiguracion in the IdListado place and
        // IdUsuario read as a decimal and written as its text.
        configurations.Add(new String[] {idb.GetLong("IdConfiguracion").ToString(), idb.GetString(column_Tipo), idb.GetString(column_Titulo), idb.GetString(column_Desde), idb.GetString(column_Hasta), idb.GetString(column_OrientacionPapel), idb.GetString(column_Fuente), idb.GetDecimal(column_IdUsuario).ToString()});
      }
      idb.CloseReader();
      if (idb.HasErrors == false && configurations.Count != 0)
      {
        if (result)
        {
          foreach (String[] newconfig in configurations)
          {
            result = transaction.TransactionSave(String.Format("{0}{1}", m_tableName, companyId), tableFlds, newconfig);
          }
        }
      }
      result = !idb.HasErrors;
      return result;
    }
  }
}

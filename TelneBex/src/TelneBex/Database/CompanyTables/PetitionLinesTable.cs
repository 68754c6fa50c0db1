/*
 * Defines the PETICIONES_LINEAS table, which holds the lines belonging to each petition. Its 1.1
 * columns replace the obsolete Tipo with SubFamilia and bring Accion over from PETICIONES.
 * TransferActionToPetitionLine copies each petition's Accion onto its lines. Version 1.12
 * redefines Valor as a 2000-length blob.
 */
using BD;
using System.Collections.Generic;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class PetitionLinesTable : DbTable
    {
        public const string Name = "PETICIONES_LINEAS";
        public PetitionLinesTable()
        {
            m_columns = new List<DBColumn>();
            m_tableName = Name;        
            m_ShortTableName = "PET_LIN";

            AddDefaultColumns();
            AddColumns1_1();
            AddColumns1_12();
        }

        #region Column Definition
        #region Default Columns

        private void AddDefaultColumns()
        {
            // Indice is a COUNTER and the only key, so several lines can share one IdPeticion.
            AddColumn(new DBColumn { Name = "Indice", DataType = BD.DbType.COUNTER, Length = 10, IsPrimaryKey = true, Version = Version.Version_1_0 });
            AddColumn(new DBColumn { Name = "IdPeticion", DataType = BD.DbType.CUSTOM_STRING, Length = 32, Version = Version.Version_1_0, IsNotNull = true });        
            AddColumn(new DBColumn { Name = "Tipo", DataType = BD.DbType.CUSTOM_INT, Length = 1, Version = Version.Version_1_0, IsNotNull = true, IsObsolete = true, ObsoletedInVersion = Version.Version_1_1 });
            AddColumn(new DBColumn { Name = "Estado", DataType = BD.DbType.CUSTOM_INT, Length = 1, Version = Version.Version_1_0, IsNotNull = true });
            // The 8-character Valor is obsolete from 1.12, where AddColumns1_12 redefines it under
            // the same name.
            AddColumn(new DBColumn { Name = "Valor", DataType = BD.DbType.CUSTOM_STRING, Length = 8, Version = Version.Version_1_0, IsNotNull = true, IsObsolete = true, ObsoletedInVersion = Version.Version_1_12 });

        }

        #endregion

        #region Other Version

        private void AddColumns1_1()
        {
            // SubFamilia substitutes for Tipo of this same table, which is obsolete from 1.1.
            AddColumn(new DBColumn { Name = "SubFamilia", DataType = BD.DbType.CUSTOM_INT, Length = 1, Version = Version.Version_1_1, IsNotNull = true, SubtitutedField = "Tipo", SubtitutedTable = Name });
            // Substitutes for Accion of PETICIONES, which is obsolete there from 1.1; the
            // after-update step fills this column from that table.
            AddColumn(new DBColumn { Name = "Accion", DataType = BD.DbType.CUSTOM_INT, Length = 1, Version = Version.Version_1_1, IsNotNull = true, SubtitutedField = "Accion", SubtitutedTable = PetitionsTable.Name, AfterUpdateMethod = TransferActionToPetitionLine });
        }

        private void AddColumns1_12()
        {
            AddColumn(new DBColumn { Name = "Valor", DataType = BD.DbType.CUSTOM_BLOB, Length = 2000, Version = Version.Version_1_12, IsNotNull = true, SubtitutedField = "Valor", SubtitutedTable = Name});
        }

        /// <summary>
        /// Reads IdPeticion and Accion from the company's PETICIONES table through a separate IDB,
        /// then writes each Accion onto every line with that IdPeticion through the transaction.
        /// Returns false if the read reported errors or any save failed, and true when there are no
        /// petitions.
        /// </summary>
        private bool TransferActionToPetitionLine(string companyId, IDB transaction)
        {
            IDB data = IDB.Create();

            data.Query(string.Format("SELECT IdPeticion, Accion FROM {0}{1}", PetitionsTable.Name, companyId));

            bool result = !data.HasErrors;
            // Read is evaluated before the result check, so after a failed save one more row is
            // read but not written before the loop ends.
            while (data.Read() && result != false)
            {
                // Single quotes in the id are doubled for the SQL literal, so O'B becomes 'O''B';
                // a null id matches lines whose IdPeticion is empty.
                result = transaction.TransactionSave(m_tableName + companyId, new string[] { "Accion" }, new string[] { data.GetInt("Accion").ToString() }, "IdPeticion = '" + (data.GetString("IdPeticion") ?? string.Empty).Replace("'", "''") + "'");
            }
            data.CloseReader();

            return result;
        }

        #endregion
        #endregion

        #region Static methods

        #endregion

        #region Internal Class

        #endregion

        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.PETITIONS; }
        }
    }
}

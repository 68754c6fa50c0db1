/*
 * Defines the PETICIONES_CAMBIOS_ESTADO table, one row per recorded status change with its current
 * and previous state. In 1.0 the key is IdUsuario, Fecha and Hora. From 1.14, IdLinea is
 * redeclared as part of the key and EstadoEnvio is added as a required non-key column.
 */
using BD;
using System.Collections.Generic;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class PetitionStatusChangeTable : DbTable
    {
        public PetitionStatusChangeTable()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "PETICIONES_CAMBIOS_ESTADO";

            AddDefaultColumns();
            AddColumns1_14();
        }

        #region Column Definition
        #region Default Columns

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "IdUsuario", DataType = BD.DbType.COUNTER_ID, Length = 10, IsPrimaryKey = true, Version = Version.Version_1_0 });
            // Fecha and Hora are held as strings of 8 and 6 characters rather than as date types.
            AddColumn(new DBColumn { Name = "Fecha", DataType = BD.DbType.CUSTOM_STRING, Length = 8, IsPrimaryKey = true, Version = Version.Version_1_0 });
            AddColumn(new DBColumn { Name = "Hora", DataType = BD.DbType.CUSTOM_STRING, Length = 6, Version = Version.Version_1_0, IsPrimaryKey = true });
            // Not a key column in 1.0; AddColumns1_14 redeclares it under the same name as a key
            // column.
            AddColumn(new DBColumn { Name = "IdLinea", DataType = BD.DbType.COUNTER_ID, Length = 10, Version = Version.Version_1_0, IsNotNull = true, IsObsolete=true, ObsoletedInVersion = Version.Version_1_14 });
            AddColumn(new DBColumn { Name = "EstadoActual", DataType = BD.DbType.CUSTOM_INT, Length = 1, Version = Version.Version_1_0, IsNotNull = true });
            AddColumn(new DBColumn { Name = "EstadoAnterior", DataType = BD.DbType.CUSTOM_INT, Length = 1, Version = Version.Version_1_0, IsNotNull = true });
        }

        #endregion

        #region Other Version

        private void AddColumns1_14()
        {
            AddColumn(new DBColumn { Name = "IdLinea", DataType = BD.DbType.COUNTER_ID, Length = 10, Version = Version.Version_1_14, SubtitutedField = "IdLinea", SubtitutedTable = m_tableName, IsPrimaryKey = true });
            // Explicitly outside the key, unlike the IdLinea declared beside it.
            AddColumn(new DBColumn { Name = "EstadoEnvio", DataType = BD.DbType.CUSTOM_INT, Length = 1, Version = Version.Version_1_14, IsPrimaryKey = false, IsNotNull = true });
        }

        #endregion
        #endregion

        #region Static methods

        #endregion

        #region Internal Class

        #endregion

        /// <summary>
        /// Same PETITIONS group as PETICIONES and PETICIONES_LINEAS.
        /// </summary>
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.PETITIONS; }
        }
    }
}

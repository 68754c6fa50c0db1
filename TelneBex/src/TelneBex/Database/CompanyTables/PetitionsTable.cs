/*
 * Defines the PETICIONES table of petitions, keyed by a 32-character IdPeticion. Version 1.1 adds
 * Clave, which substitutes for IdUsuario, and Familia, which substitutes for the obsolete Tipo.
 * Accion also becomes obsolete in 1.1, and PetitionLinesTable moves its values to
 * PETICIONES_LINEAS. Version 1.12 makes Codigo obsolete and adds EstadoEnvio.
 */
using BD;
using System.Collections.Generic;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class PetitionsTable : DbTable
    {
        /// <summary>
        /// PetitionLinesTable uses this constant to name the table when declaring its Accion column
        /// and when reading Accion from here.
        /// </summary>
        public const string Name = "PETICIONES";
        public PetitionsTable()
        {
            m_columns = new List<DBColumn>();
            m_tableName = Name;     
            
            AddDefaultColumns();
            AddColumns1_1();
            AddColumns1_12();
        }

        #region Column Definition
        #region Default Columns

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "IdPeticion", DataType = BD.DbType.CUSTOM_STRING, Length = 32, IsPrimaryKey = true, Version = Version.Version_1_0 });
            AddColumn(new DBColumn { Name = "IdUsuario", DataType = BD.DbType.COUNTER_ID, Length = 10, Version = Version.Version_1_0, IsNotNull = true });
            AddColumn(new DBColumn { Name = "Fecha", DataType = BD.DbType.CUSTOM_STRING, Length = 8, Version = Version.Version_1_0, IsNotNull = true });
            AddColumn(new DBColumn { Name = "Hora", DataType = BD.DbType.CUSTOM_STRING, Length = 6, Version = Version.Version_1_0, IsNotNull = true });
            AddColumn(new DBColumn { Name = "Tipo", DataType = BD.DbType.CUSTOM_INT, Length = 8, Version = Version.Version_1_0, IsNotNull = true, IsObsolete = true, ObsoletedInVersion = Version.Version_1_1 });
            // Obsolete from 1.1; PetitionLinesTable reads it per petition to fill the Accion of
            // each line.
            AddColumn(new DBColumn { Name = "Accion", DataType = BD.DbType.CUSTOM_INT, Length = 2, Version = Version.Version_1_0, IsNotNull = true, IsObsolete = true, ObsoletedInVersion = Version.Version_1_1 });
            AddColumn(new DBColumn { Name = "Estado", DataType = BD.DbType.CUSTOM_INT, Length = 1, Version = Version.Version_1_0, IsNotNull = true });
            // Obsolete from 1.12, and no column in this class substitutes for it.
            AddColumn(new DBColumn { Name = "Codigo", DataType = BD.DbType.CUSTOM_STRING, Length = 5, Version = Version.Version_1_0, IsNotNull = true, IsObsolete = true, ObsoletedInVersion = Version.Version_1_12 });
        }

        #endregion

        #region Other Version

        private void AddColumns1_1()
        {
            // Substitutes a 10-character string for IdUsuario, a COUNTER_ID column; IdUsuario
            // itself is not marked obsolete here.
            AddColumn(new DBColumn { Name = "Clave", DataType = BD.DbType.CUSTOM_STRING, Length = 10, Version = Version.Version_1_1, IsNotNull = true, SubtitutedField = "IdUsuario", SubtitutedTable = PetitionsTable.Name });
            // Substitutes for Tipo, changing the type from CUSTOM_INT of length 8 to CUSTOM_LONG
            // of length 3.
            AddColumn(new DBColumn { Name = "Familia", DataType = BD.DbType.CUSTOM_LONG, Length = 3, Version = Version.Version_1_1, IsNotNull = true, SubtitutedField = "Tipo", SubtitutedTable = Name});
        }

        private void AddColumns1_12()
        {
            // Required from 1.12; a column of the same name appears on PETICIONES_CAMBIOS_ESTADO
            // from 1.14.
            AddColumn(new DBColumn { Name = "EstadoEnvio", DataType = BD.DbType.CUSTOM_INT, Length = 1, Version = Version.Version_1_12, IsNotNull = true });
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

/*
 * Defines the INCIDENCIAS table of event types and seeds it with a work entry and nine system
 * events. The constructor declares the 1.0 columns, the column made obsolete in 1.4.5, and the
 * 1.2.1 and later additions. It then sets InsertDefaults as the seeding callback and adds Icono
 * last. MaximoDias is declared twice: an obsolete 1.0 definition and a 1.2.1 one that substitutes
 * for it. The seeded codes, 0000 and S001 to S009, are the same ones EventsAccrualsTable seeds as
 * event ids.
 */
using BD;
using System.Collections.Generic;
using TelneBex.Idioma;
using NorreTra;

namespace TelneBex.Database.CompanyTables
{
    public class EventsTable : DbTable
    {
        public EventsTable()
        {
            m_columns = new List<DBColumn>();
            m_tableName = "INCIDENCIAS";

            AddDefaultColumns();
            AddObsoleteColumns();
            AddColumns1_21();
            AddColumns1_23();
            
            m_insertDefaultsMethod = InsertDefaults;        
            // Icono is declared after the seeding callback is set, and InsertDefaults does not
            // list it among the fields it writes.
            AddColumns1_776();
        }

        #region Column Definition
        #region Default Columns

        private void AddDefaultColumns()
        {
            AddColumn(new DBColumn { Name = "Codigo", DataType = BD.DbType.CUSTOM_STRING, Length = 4, Version = Version.Version_1_0, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "Descripcion", DataType = BD.DbType.CUSTOM_STRING, Length = 50, Version = Version.Version_1_0 });
            AddColumn(new DBColumn { Name = "Apertura", DataType = BD.DbType.CUSTOM_INT, Length = 1, Version = Version.Version_1_0, DefaultValue = 1 });
            AddColumn(new DBColumn { Name = "Tipo", DataType = BD.DbType.CUSTOM_INT, Length = 2, Version = Version.Version_1_0, DefaultValue = 2 });
            AddColumn(new DBColumn { Name = "Valorada", DataType = BD.DbType.CUSTOM_INT, Length = 1, Version = Version.Version_1_0, DefaultValue = 0 });
            AddColumn(new DBColumn { Name = "GeneraHistorico", DataType = BD.DbType.CUSTOM_INT, Length = 1, Version = Version.Version_1_0, DefaultValue = 1 });
            AddColumn(new DBColumn { Name = "PermiteFichaje", DataType = BD.DbType.CUSTOM_INT, Length = 1, DefaultValue = 1 });
            AddColumn(new DBColumn { Name = "Extensible", DataType = BD.DbType.CUSTOM_INT, Length = 1, Version = Version.Version_1_0, DefaultValue = 0 });
            // MaximoDias is obsolete from 1.2.1. AddColumns1_21 defines it again under the same
            // name.
            AddColumn(new DBColumn { Name = "MaximoDias", DataType = BD.DbType.CUSTOM_INT, Length = 4, DefaultValue = 0, Version = Version.Version_1_0, IsObsolete = true, ObsoletedInVersion = Version.Version_1_2_1 });
        }      
               
        public void AddColumns1_21()
        {
            AddColumn(new DBColumn { Name = "DescuentaHorasEstandar", DataType = BD.DbType.CUSTOM_INT, Length = 2, Version = Version.Version_1_2_1 });
            // This column replaces the older MaximoDias with the same name; it holds a day count.
            AddColumn(new DBColumn { Name = "MaximoDias", DataType = BD.DbType.CUSTOM_INT, Length = 4, Version = Version.Version_1_2_1, SubtitutedField = "MaximoDias", SubtitutedTable = TableName });
        }

        public void AddColumns1_23()
        {
            // VecesPermitidas defaults to 0 and is not among the fields InsertDefaults writes.
            AddColumn(new DBColumn { Name = "VecesPermitidas", DataType = BD.DbType.CUSTOM_INT, Length = 2, DefaultValue = 0, Version = 1.25 });
        }

        public void AddObsoleteColumns()
        {
            // Estado exists from 1.0, is obsolete from 1.4.5, and no column in this class
            // substitutes for it.
            AddColumn(new DBColumn { Name = "Estado", DataType = BD.DbType.CUSTOM_INT, Length = 2, DefaultValue = 2, Version = Version.Version_1_0, IsObsolete=true, ObsoletedInVersion = Version.Version_1_4_5 });
        }

        private void AddColumns1_776()
        {
            // Icono is declared as an integer with a default of 0.
            AddColumn(new DBColumn { Name = "Icono", DataType = BD.DbType.CUSTOM_INT, Length = 4, DefaultValue = 0, Version = Version.Version_1_7_7_6 });            
        }

        /// <summary>
        /// Inserts ten rows in a fixed order and stops at the first SaveValue that returns false,
        /// returning that false and skipping the rest. Row 0000 is the only one with Valorada 1 and
        /// PermiteFichaje 1. The system rows S001 to S009 all use Apertura 0, Tipo 2, Valorada 0
        /// and GeneraHistorico 1, with zeros for the remaining fields.
        /// </summary>
        private bool InsertDefaults(string companyId, IDB transaction)
        {
            bool result = false;
            // Nine fields, in the order of every value array below; DescuentaHorasEstandar,
            // VecesPermitidas and Icono are not written.
            string[] fields = new string[] { "Codigo", "Descripcion", "Apertura", "Tipo", "Valorada", "GeneraHistorico", "PermiteFichaje", "Extensible", "MaximoDias" };

            // Descriptions come from the Miscelanea properties in TelneBex.Idioma at the moment of
            // insertion; every other value is passed as a string.
            result = SaveValue(transaction, companyId, fields, new string[] { "0000", Miscelanea.Work, "0", "2", "1", "1", "1", "0", "0" });

            if (result)
                result = SaveValue(transaction, companyId, fields, new string[] { "S001", Miscelanea.EarlyEntry, "0", "2", "0", "1", "0", "0", "0" });

            if (result)
                result = SaveValue(transaction, companyId, fields, new string[] { "S002", Miscelanea.LateEntry, "0", "2", "0", "1", "0", "0", "0" });

            if (result)
                result = SaveValue(transaction, companyId, fields, new string[] { "S003", Miscelanea.LackTime, "0", "2", "0", "1", "0", "0", "0" });

            if (result)
                result = SaveValue(transaction, companyId, fields, new string[] { "S004", Miscelanea.InjustifiedAbsence, "0", "2", "0", "1", "0", "0", "0" });

            if (result)
                result = SaveValue(transaction, companyId, fields, new string[] { "S005", Miscelanea.ExtraHours, "0", "2", "0", "1", "0", "0", "0" });

            if (result)
                result = SaveValue(transaction, companyId, fields, new string[] { "S006", Miscelanea.ExcessTime1, "0", "2", "0", "1", "0", "0", "0" });

            if (result)
                result = SaveValue(transaction, companyId, fields, new string[] { "S007", Miscelanea.ExcessTime2, "0", "2", "0", "1", "0", "0", "0" });

            if (result)
                result = SaveValue(transaction, companyId, fields, new string[] { "S008", Miscelanea.ExcessTime3, "0", "2", "0", "1", "0", "0", "0" });

            if (result)
                result = SaveValue(transaction, companyId, fields, new string[] { "S009", Miscelanea.ExcessTime4, "0", "2", "0", "1", "0", "0", "0" });

            return result;
        }

        #endregion
        #endregion

        #region Static methods

        #endregion

        #region Internal Class

        #endregion

        /// <summary>
        /// Shares the EVENTS group with INCIDENCIAS_ACUMULADORES.
        /// </summary>
        public override DbGroup DatabaseGroup
        {
            get { return DbGroup.EVENTS; }
        }
    }
}

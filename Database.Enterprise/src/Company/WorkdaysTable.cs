/*
 * Builds the schema of the HORARIOS table as a list of versioned column definitions for the
 * DbTable base. The constructor fills m_columns one schema step at a time, in version order, from
 * 1.000 to 1.803. Each column records the version it first appears in. The 1.802 and 1.803 steps
 * show how a column is renamed: the old definition stays listed as obsolete, and the new one names
 * it as the field it substitutes. Unlike the terminal tables, no step here depends on the software
 * type, so every SoftwareType gets the same columns.
 */
using System.Collections.Generic;
using Shared.Common;
using BD;
using DB.Clases;

namespace Database.Enterprise.Company
{
    /// <summary>
    /// Work schedules in HORARIOS, keyed by a 4-character Codigo. Later versions add flag columns
    /// with defaults so existing rows stay valid.
    /// </summary>
    public class WorkdaysTable : DbTable
    {
        public WorkdaysTable(SoftwareType software) : base(software)
        {
            // The list is created before any step runs, because each step adds its columns through
            // AddColumn.
            this.m_columns = new List<DBColumn>();
            // The name is set before the steps because AddColumns1_803 reads base.TableName for
            // its SubtitutedTable.
            m_tableName = "HORARIOS";
            AddDefaultColumns();
            AddColumns1_15();
            AddColumns1_17();
            AddColumns1_26();
            AddColumns1_31();
            // Keep 1.802 before 1.803. The 1.803 column substitutes
            // JustificarIncidenciaEntradaValor, so that definition must already be declared when
            // its replacement is added.
            AddColumns1_802();
            AddColumns1_803();
        }

        private void AddDefaultColumns()
        {
            // Codigo is the only primary key, so each schedule is identified by its 4-character
            // code alone.
            AddColumn(new DBColumn { Name = "Codigo",                       DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000, IsPrimaryKey = true });
            AddColumn(new DBColumn { Name = "Descripcion",                  DataType = DbType.TEXT, Length = 50,CurrentVersion = 1.000 });

            // i takes the values 1 and 2, giving two entry and exit sessions, with totals in
            // TotalPrimera and TotalSegunda.
            for (int i = 1; i < 3; i++)
            {
                // Every time bound in a session is a 4-character TEXT column, like Desde and Hasta
                // below.
                AddColumn(new DBColumn { Name = $"InicioEntrada{i}",        DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000 });
                AddColumn(new DBColumn { Name = $"FinEntrada{i}",           DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000 });
                AddColumn(new DBColumn { Name = $"EntradaTeorica{i}",       DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000 });
                AddColumn(new DBColumn { Name = $"ObligatorioDesde{i}",     DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000 });

                AddColumn(new DBColumn { Name = $"InicioSalida{i}",         DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000 });
                AddColumn(new DBColumn { Name = $"FinSalida{i}",            DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000 });
                AddColumn(new DBColumn { Name = $"SalidaTeorica{i}",        DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000 });
                AddColumn(new DBColumn { Name = $"ObligatorioHasta{i}",     DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000 });

                // The conditional picks the suffix: i = 1 gives TotalPrimera and i = 2 gives
                // TotalSegunda. Totals are INTEGER, while the bounds above are text.
                AddColumn(new DBColumn { Name = $"Total{(i == 1 ? "Primera" : "Segunda")}", 
                                                                            DataType = DbType.INTEGER, Length = 4, CurrentVersion = 1.000 });
            }

            // By this point the loop has added 2 × 9 = 18 session columns. With Codigo and
            // Descripcion, that makes 20 columns before this one.
            AddColumn(new DBColumn { Name = "ObligatorioIdIncidencia",      DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "TipoHorario",                  DataType = DbType.NUMERIC, Length = 1, CurrentVersion = 1.000 });
            // These unnumbered Desde and Hasta columns are separate from the per-session columns
            // built in the loop.
            AddColumn(new DBColumn { Name = "Desde",                        DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "Hasta",                        DataType = DbType.TEXT, Length = 4, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "ControlVariante",              DataType = DbType.NUMERIC, Length = 1, CurrentVersion = 1.000 });

            // None of the 1.000 columns declares a DefaultValue. Only the columns added in later
            // steps carry defaults for existing rows.
            AddColumn(new DBColumn { Name = "JustificarIncidencias",        DataType = DbType.NUMERIC, Length = 1, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "JustificarIncidenciaEntrada",  DataType = DbType.NUMERIC, Length = 1, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "JustificarRetrasoCalendario",  DataType = DbType.NUMERIC, Length = 1, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "JustificarFueraHorario",       DataType = DbType.NUMERIC, Length = 1, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "ModoInicioIncidenciaFuera",    DataType = DbType.NUMERIC, Length = 1, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "ModoFinIncidenciaFuera",       DataType = DbType.NUMERIC, Length = 1, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "TiempoFinIncidenciaFuera",     DataType = DbType.INTEGER, Length = 4, CurrentVersion = 1.000 });
            AddColumn(new DBColumn { Name = "IdInterrupcion",               DataType = DbType.TEXT, Length = 2, CurrentVersion = 1.000 });
        }

        private void AddColumns1_15()
        {
            // Flag columns added after 1.000 default to 0, so existing schedules get a value when
            // the column appears.
            AddColumn(new DBColumn { Name = "ForzarMinimoFestivo",          DataType = DbType.NUMERIC, DefaultValue = 0, Length = 1, CurrentVersion = 1.15 });
        }

        private void AddColumns1_17()
        {
            // Same pattern as 1.15: a one-digit NUMERIC flag that defaults to 0.
            AddColumn(new DBColumn { Name = "JustificarSoloSesion",         DataType = DbType.NUMERIC, DefaultValue = 0, Length = 1, CurrentVersion = 1.17 });
        }

        private void AddColumns1_26()
        {
            // Added at 1.26 with default 0, so schedules created earlier read as not extended.
            AddColumn(new DBColumn { Name = "HorarioExtendido",             DataType = DbType.NUMERIC, DefaultValue = 0, Length = 1, CurrentVersion = 1.26 });
        }
        private void AddColumns1_31()
        {
            // Follows the same flag pattern at 1.31. This is the last column that defaults to 0;
            // the 1.802 and 1.803 columns default to 1.
            AddColumn(new DBColumn { Name = "JustificarTiempoSession",      DataType = DbType.NUMERIC, DefaultValue = 0, Length = 1, CurrentVersion = 1.31 });
        }

        private void AddColumns1_802()
        {
            // NOT NULL with default 1, so schedules that existed before 1.802 receive 1.
            AddColumn(new DBColumn
            {
                Name = "JustificarIncidenciasValor",
                DataType = DbType.NUMERIC,
                Length = 1,
                CurrentVersion = 1.802,
                IsNotNull = true,
                DefaultValue = 1
            });
            // Only present from 1.802 up to 1.803. In 1.803 it is renamed to
            // JustIncidenciaEntradaValor.
            AddColumn(new DBColumn { Name = "JustificarIncidenciaEntradaValor", 
                           DataType = DbType.NUMERIC, 
                           Length = 1, 
                           CurrentVersion = 1.802, 
                           IsNotNull = true, 
                           DefaultValue = 1,
                           IsObsolete = true,
                           ObsoletedInVersion = 1.803
            });

        }

        /// <summary>
        /// Only JustIncidenciaEntradaValor is active from 1.803 on. A database upgraded from 1.802
        /// gets it through substitution, not as a separate new column.
        /// </summary>
        private void AddColumns1_803()
        {
            // Takes over the data of JustificarIncidenciaEntradaValor under a shorter name, with
            // the same NOT NULL constraint and default of 1.
            AddColumn(new DBColumn { Name = "JustIncidenciaEntradaValor",   
                                     DataType = DbType.NUMERIC, 
                                     Length = 1, 
                                     CurrentVersion = 1.803, 
                                     IsNotNull = true, 
                                     DefaultValue = 1, 
                                     SubtitutedField = "JustificarIncidenciaEntradaValor", SubtitutedTable = base.TableName });
        }

        /// <summary>
        /// Schedules are grouped as WorkdayTable, unlike both terminal tables, which report
        /// TerminalsTable.
        /// </summary>
        public override DbGroup DatabaseGroup => DbGroup.WorkdayTable;
    }
}

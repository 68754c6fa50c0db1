/*
 * Defines the per-company report filter table, LISTADOS_FILTROS, with a composite key of
 * IdListado, Tipo and Valor, and migrates older report settings into it. During the registered
 * upgrade, every row of the company's LISTADOS_CONFIGURACION table is read. Its Tipo code picks a
 * mapping from PARAMETROn columns to filter names, and every non-empty mapped value is written
 * back as one IdListado/Tipo/Valor row. A later column substitution rebuilds Valor as a non-null
 * key column, and its after-update step purges the rows whose value is empty.
 */
using System;
using System.Collections.Generic;
using BD;
using DB;
using Shared.Common;

namespace Database.Enterprise.Company
{
    /// <summary>
    /// Table definition for LISTADOS_FILTROS: one row per report, filter name and value. Its
    /// upgrade step turns the old PARAMETROn settings into named filters.
    /// </summary>
    [TableConfiguration(SoftwareType.Enterprise, "archivo")]
    public class ReportFilter : DbTable
    {
        /// <summary>
        /// Registers the table under the Reports database group.
        /// </summary>
        public override DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.Reports;
            }
        }

        /// <summary>
        /// The table name is assigned before AddColumns1_701 runs, because that column copies
        /// m_tableName into SubtitutedTable at construction time. If the order were swapped, the
        /// substitution would point at a name that is not set yet. The upgrade delegate is bound
        /// here so the table carries its migration with it.
        /// </summary>
        public ReportFilter(SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "LISTADOS_FILTROS";
            this.AddDefaultColumns();
            this.m_updateMethod = new UpdateMethod(this.UpdateToVersion1_56);
            // The replacement Valor column is added after the upgrade method, and its after-update
            // step removes rows with empty values.
            this.AddColumns1_701();
        }

        /// <summary>
        /// The three key columns together let one report keep several rows for the same filter
        /// name, as long as their values differ.
        /// </summary>
        private void AddDefaultColumns()
        {
            // During the upgrade, each row's IdListado takes the old table's IdConfiguracion,
            // turned into text.
            base.AddColumn(new DBColumn
            {
                Name = "IdListado",
                DataType = DbType.Number,
                Length = 8,
                CurrentVersion = 1.59,
                IsPrimaryKey = true
            });
            // Tipo here holds the filter name taken from a mapping's values, such as "Centro" or
            // "FechaDesde", not the old report type code.
            base.AddColumn(new DBColumn
            {
                Name = "Tipo",
                DataType = DbType.String,
                Length = 50,
                CurrentVersion = 1.59,
                IsPrimaryKey = true
            });
            // Obsolete from 1.731. A substitute column with the same name replaces it in
            // AddColumns1_701.
            base.AddColumn(new DBColumn
            {
                Name = "Valor",
                DataType = DbType.String,
                Length = 90,
                ObsoletedInVersion = 1.731,
                DefaultValue = "",
                IsPrimaryKey = true,
                IsNotNull = true,
                IsObsolete = true
            });
        }

        /// <summary>
        /// Runs after Valor is rebuilt as a non-null key. Rows with empty values are deleted, and
        /// null values are only looked at when that first delete succeeds. Only the result of the
        /// first delete is returned.
        /// </summary>
        public bool UpdateTo1_701(double version, string companyId, global::BD.IDB transaction)
        {
            // The target table is the table name followed by companyId, so with companyId "01" the
            // delete runs against LISTADOS_FILTROS01. The condition matches only empty strings, so
            // nulls survive this first statement.
            bool emptyValuesDeleted = transaction.TransactionDelete(this.TableName + companyId, "Valor = ''");
            // When the first delete reports failure, the null cleanup is skipped and false is
            // returned straight away.
            if (emptyValuesDeleted)
            {
                // This delete's result is discarded, so a failure here does not change what the
                // method returns.
                transaction.TransactionDelete(this.TableName + companyId, "Valor is null");
            }
            // The caller sees true only when the empty-value delete succeeded, whether or not the
            // null delete did.
            return emptyValuesDeleted;
        }

        /// <summary>
        /// Declares the replacement Valor column that takes the place of the obsolete one from
        /// version 1.731. Its after-update hook is UpdateTo1_701, which clears out rows the
        /// non-null key cannot keep.
        /// </summary>
        private void AddColumns1_701()
        {
            // The default is a single space rather than the old column's empty string.
            // SubtitutedField and SubtitutedTable both name this same table's Valor column, which
            // ties the new definition to the old one.
            base.AddColumn(new DBColumn
            {
                Name = "Valor",
                DataType = DbType.String,
                Length = 90,
                CurrentVersion = 1.731,
                IsPrimaryKey = true,
                IsNotNull = true,
                SubtitutedField = "Valor",
                DefaultValue = " ",
                SubtitutedTable = this.m_tableName,
                AfterUpdateMethod = new UpdateMethod(this.UpdateTo1_701)
            });
        }

        /// <summary>
        /// Returns true when there is no old configuration table. Report types with no mapping
        /// throw ArgumentException and are skipped.
        /// </summary>
        private bool UpdateToVersion1_56(double version, string companyId, global::BD.IDB transaction)
        {
            // The old configuration table is looked up per company by appending companyId. If it
            // is missing, there is nothing to migrate and the step counts as successful.
            if (!transaction.TransactionTableExists("LISTADOS_CONFIGURACION" + companyId, false))
            {
                return true;
            }
            // The mapping is replaced for every row by GetFieldRelationship, so this first
            // instance is only a placeholder.
            Dictionary<string, string> fieldRelationship = new Dictionary<string, string>();
            Dictionary<string, string> filterValues = new Dictionary<string, string>();
            // Collects one settings dictionary per old configuration, keyed by IdConfiguracion.
            // Nothing is written until the reader has gone through every row.
            Dictionary<long, Dictionary<string, string>> filterValuesByConfiguration = new Dictionary<long, Dictionary<string, string>>();
            // For companyId "01" the query reads SELECT * FROM LISTADOS_CONFIGURACION01, which
            // matches the table whose existence was just checked.
            string query = string.Format("SELECT * FROM LISTADOS_CONFIGURACION{0}", companyId);
            transaction.Query(query, true);
            // Each row is handled on its own. Any ArgumentException inside the try drops only that
            // row and moves on to the next one.
            while (transaction.Read())
            {
                try
                {
                    // Unmapped or excluded report codes throw here, before anything is added, so
                    // such a row leaves no partial entry behind.
                    fieldRelationship = this.GetFieldRelationship(transaction.GetString("Tipo"));
                    // A fresh dictionary per row keeps each configuration's settings separate.
                    // Reusing one would make every stored entry share the last row's values.
                    filterValues = new Dictionary<string, string>();
                    foreach (KeyValuePair<string, string> keyValuePair in fieldRelationship)
                    {
                        // The key is the old PARAMETROn field and the value is the new filter name
                        // stored in Tipo.
                        filterValues.Add(keyValuePair.Value, transaction.GetString(keyValuePair.Key));
                    }
                    // Time payroll reports also get MostrarTodosLosDias set to "0", even though no
                    // old field supplies it.
                    if (transaction.GetString("Tipo") == "09")
                    {
                        // This key is not among the time payroll mapping's values, so adding it
                        // cannot collide with a mapped entry.
                        filterValues.Add("MostrarTodosLosDias", "0");
                    }
                    // A duplicate IdConfiguracion throws ArgumentException, so the later row is
                    // dropped and the first one kept.
                    filterValuesByConfiguration.Add(transaction.GetLong("IdConfiguracion"), filterValues);
                    // Runs only when the row was stored. The next row assigns a new mapping
                    // anyway, so skipping this on an exception has no effect.
                    fieldRelationship.Clear();
                }
                catch (ArgumentException)
                {
                }
            }
            // The reader must be closed before filters are saved through the same transaction.
            transaction.CloseReader();
            // Any error raised while reading skips every save. The method then returns false
            // without writing any filter rows.
            if (!transaction.HasErrors)
            {
                // Column order must line up with the values array built below: IdListado, Tipo,
                // Valor.
                string[] fields = new string[]
                {
                    "IdListado",
                    "Tipo",
                    "Valor"
                };
                // Writes one row per non-empty setting. For example, a "02" configuration with
                // IdConfiguracion 42 whose PARAMETRO9 holds "1" produces the single row 42 /
                // OrdenarPor / 1. If PARAMETRO9 is empty, that configuration produces no rows at
                // all.
                foreach (KeyValuePair<long, Dictionary<string, string>> configuration in filterValuesByConfiguration)
                {
                    foreach (KeyValuePair<string, string> setting in configuration.Value)
                    {
                        // Empty or null settings are left out, so only filters that were actually
                        // set become rows.
                        if (!string.IsNullOrEmpty(setting.Value))
                        {
                            // The long key is turned into text for IdListado, the mapped filter
                            // name goes to Tipo, and the old column value goes to Valor.
                            string[] values = new string[]
                            {
                                configuration.Key.ToString(),
                                setting.Key,
                                setting.Value
                            };
                            // Saves into the same per-company suffixed table name that
                            // UpdateTo1_701 later cleans.
                            transaction.TransactionSave(string.Format("LISTADOS_FILTROS{0}", companyId), fields, values, false);
                        }
                    }
                }
            }
            // An error raised by any save turns the whole step into a failure, even though earlier
            // rows may already have been written through the transaction.
            return !transaction.HasErrors;
        }

        /// <summary>
        /// Maps an old report type code to the filter names for its PARAMETROn fields. "04", "08",
        /// "16" and unknown codes throw, so those reports get no filters.
        /// </summary>
        private Dictionary<string, string> GetFieldRelationship(string reportType)
        {
            Dictionary<string, string> result;
            // The switch compares exact two-character strings. For example, "09" selects the time
            // payroll mapping and "9" falls to default. A null Tipo also reaches default, so it
            // throws and that row is skipped.
            switch (reportType)
            {
                case "00":
                    result = this.GetEmployeeRelationship();
                    break;
                case "01":
                    result = this.GetStandardHoursRelationship();
                    break;
                case "02":
                    result = this.GetWorkdayRelationship();
                    break;
                case "03":
                    result = this.GetCalendarRelationship();
                    break;
                case "04":
                    // Throwing here, rather than returning an empty mapping, makes the caller skip
                    // the row entirely, so no configuration entry is stored for it.
                    throw new ArgumentException();
                case "05":
                    result = this.GetCalendarEventsRelationship();
                    break;
                case "08":
                    throw new ArgumentException();
                case "09":
                    result = this.GetTimePayrollRelationship();
                    break;
                case "10":
                    result = this.GetAccrualRelationship();
                    break;
                case "12":
                    result = this.GetGeneralLogWithPunchesRelationship();
                    break;
                case "13":
                    result = this.GetAbsenteeismRelationship();
                    break;
                case "14":
                    result = this.GetAccessRelationship();
                    break;
                case "15":
                    result = this.GetAccessPunchesRelationship();
                    break;
                case "16":
                    throw new ArgumentException();
                case "19":
                    result = this.GetEmployeeNotesRelationship();
                    break;
                case "20":
                    result = this.GetExpectedAndRealWorkdayRelationship();
                    break;
                case "22":
                    result = this.GetLogPunchesRelationship();
                    break;
                case "23":
                    result = this.GetAccrualBalanceOverflowRelationship();
                    break;
                case "25":
                    result = this.GetCrotatianRelationship();
                    break;
                // Every code without a case, such as "06", "07", "11", "17", "18", "21" or "24",
                // ends up here, and its configuration is not migrated.
                default:
                    throw new ArgumentException();
            }
            return result;
        }

        /// <summary>
        /// PARAMETRO7 and PARAMETRO12 and above are not mapped here; ReportColunn reads PARAMETRO12
        /// to PARAMETRO19 as columns for this type.
        /// </summary>
        private Dictionary<string, string> GetTimePayrollRelationship()
        {
            // Maps 11 columns, so a time payroll row can yield up to 12 filter rows once
            // MostrarTodosLosDias is added by the caller.
            return new Dictionary<string, string>
            {
                {
                    "PARAMETRO1",
                    "Centro"
                },
                {
                    "PARAMETRO2",
                    "Departamento"
                },
                {
                    "PARAMETRO3",
                    "Desglose"
                },
                {
                    "PARAMETRO4",
                    "VerFichajes"
                },
                {
                    "PARAMETRO5",
                    "ValoracionCostes"
                },
                {
                    "PARAMETRO6",
                    "PaginaPorEmpleado"
                },
                {
                    "PARAMETRO8",
                    "TotalizarSemanalmente"
                },
                {
                    "PARAMETRO9",
                    "TotalizarMensualmente"
                },
                {
                    "PARAMETRO10",
                    "FechaDesde"
                },
                {
                    "PARAMETRO11",
                    "FechaHasta"
                },
                {
                    "PARAMETRO20",
                    "TotalEmpleado"
                }
            };
        }

        /// <summary>
        /// Covers PARAMETRO1 to PARAMETRO11, skips PARAMETRO12 and PARAMETRO13, then adds
        /// PARAMETRO14, PARAMETRO15 and PARAMETRO20. The PARAMETRO14 target name contains an
        /// accented character, and it is stored in Tipo exactly as written.
        /// </summary>
        private Dictionary<string, string> GetAccrualRelationship()
        {
            return new Dictionary<string, string>
            {
                {
                    "PARAMETRO1",
                    "Departamento"
                },
                {
                    "PARAMETRO2",
                    "Centro"
                },
                {
                    "PARAMETRO3",
                    "AgruparPor"
                },
                {
                    "PARAMETRO4",
                    "Periodo"
                },
                {
                    "PARAMETRO5",
                    "Anho"
                },
                {
                    "PARAMETRO6",
                    "DesdeSemana"
                },
                {
                    "PARAMETRO7",
                    "HastaSemana"
                },
                {
                    "PARAMETRO8",
                    "FechaDesde"
                },
                {
                    "PARAMETRO9",
                    "FechaHasta"
                },
                {
                    "PARAMETRO10",
                    "PaginaPorEmpleado"
                },
                {
                    "PARAMETRO11",
                    "Total"
                },
                {
                    "PARAMETRO14",
                    "SelecciónDeBolsas"
                },
                {
                    "PARAMETRO15",
                    "Mes"
                },
                {
                    "PARAMETRO20",
                    "VerTotal"
                }
            };
        }

        /// <summary>
        /// Five consecutive columns, PARAMETRO1 to PARAMETRO5, are mapped. Department comes before
        /// centre, which is the reverse of the time payroll order.
        /// </summary>
        private Dictionary<string, string> GetExpectedAndRealWorkdayRelationship()
        {
            return new Dictionary<string, string>
            {
                {
                    "PARAMETRO1",
                    "Departamento"
                },
                {
                    "PARAMETRO2",
                    "Centro"
                },
                {
                    "PARAMETRO3",
                    "FechaDesde"
                },
                {
                    "PARAMETRO4",
                    "FechaHasta"
                },
                {
                    "PARAMETRO5",
                    "PaginaPorEmpleado"
                }
            };
        }

        /// <summary>
        /// Covers PARAMETRO1 to PARAMETRO9, and this is the only mapping that produces month range
        /// filters (DesdeMes and HastaMes) alongside the week range.
        /// </summary>
        private Dictionary<string, string> GetAccrualBalanceOverflowRelationship()
        {
            return new Dictionary<string, string>
            {
                {
                    "PARAMETRO1",
                    "Centro"
                },
                {
                    "PARAMETRO2",
                    "Departamento"
                },
                {
                    "PARAMETRO3",
                    "Periodo"
                },
                {
                    "PARAMETRO4",
                    "DesdeSemana"
                },
                {
                    "PARAMETRO5",
                    "HastaSemana"
                },
                {
                    "PARAMETRO6",
                    "DesdeMes"
                },
                {
                    "PARAMETRO7",
                    "HastaMes"
                },
                {
                    "PARAMETRO8",
                    "Anho"
                },
                {
                    "PARAMETRO9",
                    "SoloExcesos"
                }
            };
        }

        /// <summary>
        /// Covers PARAMETRO1 to PARAMETRO8 with the date range first. The filter names are the same
        /// as in other mappings, but they sit at different positions.
        /// </summary>
        private Dictionary<string, string> GetGeneralLogWithPunchesRelationship()
        {
            return new Dictionary<string, string>
            {
                {
                    "PARAMETRO1",
                    "FechaDesde"
                },
                {
                    "PARAMETRO2",
                    "FechaHasta"
                },
                {
                    "PARAMETRO3",
                    "Departamento"
                },
                {
                    "PARAMETRO4",
                    "Centro"
                },
                {
                    "PARAMETRO5",
                    "OrdenarPor"
                },
                {
                    "PARAMETRO6",
                    "Incidencia"
                },
                {
                    "PARAMETRO7",
                    "PaginaPorEmpleado"
                },
                {
                    "PARAMETRO8",
                    "VerFichajes"
                }
            };
        }

        /// <summary>
        /// Covers PARAMETRO1 to PARAMETRO7, with the total flag taken from PARAMETRO7 rather than
        /// PARAMETRO20 as in the accrual mapping.
        /// </summary>
        private Dictionary<string, string> GetAccessRelationship()
        {
            return new Dictionary<string, string>
            {
                {
                    "PARAMETRO1",
                    "FechaDesde"
                },
                {
                    "PARAMETRO2",
                    "FechaHasta"
                },
                {
                    "PARAMETRO3",
                    "Departamento"
                },
                {
                    "PARAMETRO4",
                    "Centro"
                },
                {
                    "PARAMETRO5",
                    "Desglose"
                },
                {
                    "PARAMETRO6",
                    "OrdenarPor"
                },
                {
                    "PARAMETRO7",
                    "VerTotal"
                }
            };
        }

        /// <summary>
        /// Covers PARAMETRO1 to PARAMETRO8 and adds terminal and time-of-day range filters on top
        /// of the usual date, department and centre ones.
        /// </summary>
        private Dictionary<string, string> GetAccessPunchesRelationship()
        {
            return new Dictionary<string, string>
            {
                {
                    "PARAMETRO1",
                    "FechaDesde"
                },
                {
                    "PARAMETRO2",
                    "FechaHasta"
                },
                {
                    "PARAMETRO3",
                    "Departamento"
                },
                {
                    "PARAMETRO4",
                    "Centro"
                },
                {
                    "PARAMETRO5",
                    "Terminal"
                },
                {
                    "PARAMETRO6",
                    "Incidencia"
                },
                {
                    "PARAMETRO7",
                    "HoraDesde"
                },
                {
                    "PARAMETRO8",
                    "HoraHasta"
                }
            };
        }

        /// <summary>
        /// Only the centre and department columns are carried over, so any other settings of these
        /// reports are not migrated.
        /// </summary>
        private Dictionary<string, string> GetLogPunchesRelationship()
        {
            return new Dictionary<string, string>
            {
                {
                    "PARAMETRO1",
                    "Centro"
                },
                {
                    "PARAMETRO2",
                    "Departamento"
                }
            };
        }
        
        /// <summary>
        /// Covers PARAMETRO1 to PARAMETRO7, with the date range taken from the last two columns,
        /// PARAMETRO6 and PARAMETRO7.
        /// </summary>
        private Dictionary<string, string> GetAbsenteeismRelationship()
        {
            return new Dictionary<string, string>
            {
                {
                    "PARAMETRO1",
                    "Totalizar"
                },
                {
                    "PARAMETRO2",
                    "Centro"
                },
                {
                    "PARAMETRO3",
                    "Departamento"
                },
                {
                    "PARAMETRO4",
                    "AlmenosConUnaAusencia"
                },
                {
                    "PARAMETRO5",
                    "PaginaPorEmpleado"
                },
                {
                    "PARAMETRO6",
                    "FechaDesde"
                },
                {
                    "PARAMETRO7",
                    "FechaHasta"
                }
            };
        }

        /// <summary>
        /// No report type code in GetFieldRelationship selects this mapping.
        /// </summary>
        private Dictionary<string, string> GetExtractorLogRelationship()
        {
            // The first two keys are the column names Desde and Hasta rather than PARAMETROn
            // names. PARAMETRO2 is not mapped.
            return new Dictionary<string, string>
            {
                {
                    "Desde",
                    "FechaDesde"
                },
                {
                    "Hasta",
                    "FechaHasta"
                },
                {
                    "PARAMETRO1",
                    "Empresa"
                },
                {
                    "PARAMETRO3",
                    "SeleccionarTodo"
                },
                {
                    "PARAMETRO4",
                    "TareasActivas"
                },
                {
                    "PARAMETRO5",
                    "MostrarTodosLosRegistros"
                }
            };
        }

        /// <summary>
        /// Only PARAMETRO1 to PARAMETRO4 hold filters here, because ReportColunn reads PARAMETRO5
        /// onward as columns.
        /// </summary>
        private Dictionary<string, string> GetEmployeeRelationship()
        {
            // Four settings at most, so a single employee report row can produce up to four filter
            // rows.
            return new Dictionary<string, string>
            {
                {
                    "PARAMETRO1",
                    "OrdenarPor"
                },
                {
                    "PARAMETRO2",
                    "SituacionEmpleado"
                },
                {
                    "PARAMETRO3",
                    "Centro"
                },
                {
                    "PARAMETRO4",
                    "Departamento"
                }
            };
        }

        /// <summary>
        /// Only the centre and department columns are carried over.
        /// </summary>
        private Dictionary<string, string> GetEmployeeNotesRelationship()
        {
            return new Dictionary<string, string>
            {
                {
                    "PARAMETRO1",
                    "Centro"
                },
                {
                    "PARAMETRO2",
                    "Departamento"
                }
            };
        }

        /// <summary>
        /// Covers PARAMETRO1 to PARAMETRO4. SoloAltas comes from the last of them.
        /// </summary>
        private Dictionary<string, string> GetStandardHoursRelationship()
        {
            return new Dictionary<string, string>
            {
                {
                    "PARAMETRO1",
                    "Centro"
                },
                {
                    "PARAMETRO2",
                    "Departamento"
                },
                {
                    "PARAMETRO3",
                    "Anho"
                },
                {
                    "PARAMETRO4",
                    "SoloAltas"
                }
            };
        }

        /// <summary>
        /// Only PARAMETRO9 is mapped, even though ReportColunn also reads PARAMETRO1 to PARAMETRO9
        /// for this type.
        /// </summary>
        private Dictionary<string, string> GetWorkdayRelationship()
        {
            // A "02" row therefore yields at most one filter row, and none when PARAMETRO9 is
            // empty.
            return new Dictionary<string, string>
            {
                {
                    "PARAMETRO9",
                    "OrdenarPor"
                }
            };
        }

        private Dictionary<string, string> GetCalendarRelationship()
        {
            // Mapping starts at PARAMETRO3, so PARAMETRO1 and PARAMETRO2 of calendar reports are
            // not carried over.
            return new Dictionary<string, string>
            {
                {
                    "PARAMETRO3",
                    "TipoListado"
                },
                {
                    "PARAMETRO4",
                    "Anho"
                },
                {
                    "PARAMETRO5",
                    "VistaAnual"
                }
            };
        }

        private Dictionary<string, string> GetCalendarEventsRelationship()
        {
            // Covers PARAMETRO1 to PARAMETRO6, with the incidence filter first and the date range
            // last.
            return new Dictionary<string, string>
            {
                {
                    "PARAMETRO1",
                    "Incidencia"
                },
                {
                    "PARAMETRO2",
                    "OrdenarPor"
                },
                {
                    "PARAMETRO3",
                    "Centro"
                },
                {
                    "PARAMETRO4",
                    "Departamento"
                },
                {
                    "PARAMETRO5",
                    "FechaDesde"
                },
                {
                    "PARAMETRO6",
                    "FechaHasta"
                }
            };
        }

        /// <summary>
        /// PARAMETRO1 to PARAMETRO4 are filters, and PARAMETRO5 onward are columns in ReportColunn.
        /// </summary>
        private Dictionary<string, string> GetCrotatianRelationship()
        {
            // The month and year come from PARAMETRO3 and PARAMETRO4, after department and centre.
            return new Dictionary<string, string>
            {
                {
                    "PARAMETRO1",
                    "Departamento"
                },
                {
                    "PARAMETRO2",
                    "Centro"
                },
                {
                    "PARAMETRO3",
                    "Mes"
                },
                {
                    "PARAMETRO4",
                    "Anho"
                }
            };
        }
    }
}

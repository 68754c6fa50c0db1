/*
 * Defines the per-company report column table (IdListado, Orden, Nombre, Tipo, Valor) and the
 * update step that fills it from the rows of LISTADOS_CONFIGURACION. The update reads each
 * configuration row, picks the PARAMETRO fields that its Tipo code uses, and turns each field
 * value into a Col: a plain column for codes "00" and "02", or a typed reference or an arithmetic
 * formula for the others. Formula operands get letter aliases and display names, which are looked
 * up in accumulator, balance and concept tables through a separate connection. All parsed columns
 * are collected first and written only after the reader is closed, and each formula goes to
 * LISTADOS_FOR and LISTADOS_FOR_COL before its report column row.
 */
using System;
using System.Collections.Generic;
using BD;
using DB;
using Shared.Common;
using Shared.Exceptions;

namespace Database.Enterprise.Company
{
    [TableConfiguration(SoftwareType.Enterprise, "archivo")]
    public class ReportColunn : DbTable
    {
        /// <summary>
        /// One parsed report column waiting to be saved; ReportId and Order hold text that goes
        /// straight into the IdListado and Orden fields. Alias is set only on formula operand
        /// entries, and FormulaColumns is filled only when Type is "Formula".
        /// </summary>
        private struct Col
        {
            public string ReportId;
            public string Name;
            public string Alias;
            public string Order;
            public string Type;
            public string Value;
            public List<ReportColunn.Col> FormulaColumns;
        }

        /// <summary>
        /// The numbers match the integer read from PERFILES_SALDOS.Periodo, which GetColumnName
        /// casts straight to this enum; SetPeriod has a word only for Week, Month and Year.
        /// </summary>
        private enum Period
        {
            Day = 3,
            Week = 0,
            Month = 1,
            Year = 2,
            Never = 4,
        }

        /// <summary>
        /// Running offset added to the day's ticks for formula ids; DateTime.Today stays the same
        /// for a whole day, so this count is what sets apart the formulas this instance saves on
        /// that day.
        /// </summary>
        private long m_formulaCount;

        public override DbGroup DatabaseGroup
        {
            get
            {
                return DbGroup.Reports;
            }
        }

        /// <summary>
        /// m_tableName has no company suffix; the update code appends companyId itself whenever it
        /// names a table, as in LISTADOS_COLUMNAS followed by the company id.
        /// </summary>
        public ReportColunn(SoftwareType software) : base(software)
        {
            this.m_columns = new List<DBColumn>();
            this.m_tableName = "LISTADOS_COLUMNAS";
            this.AddDefaultColumns();
            // UpdateToVersion1_56 is handed to the base class through m_updateMethod; its bool
            // result reports whether the step succeeded.
            this.m_updateMethod = new UpdateMethod(this.UpdateToVersion1_56);
        }

        private void AddDefaultColumns()
        {
            // IdListado and Orden together form the key, so a report holds one column per order
            // number.
            base.AddColumn(new DBColumn
            {
                Name = "IdListado",
                DataType = DbType.Number,
                Length = 8,
                CurrentVersion = 1.59,
                IsPrimaryKey = true
            });
            base.AddColumn(new DBColumn
            {
                Name = "Orden",
                DataType = DbType.Integer,
                Length = 2,
                CurrentVersion = 1.59,
                IsPrimaryKey = true
            });
            base.AddColumn(new DBColumn
            {
                Name = "Nombre",
                DataType = DbType.String,
                Length = 90,
                CurrentVersion = 1.59
            });
            base.AddColumn(new DBColumn
            {
                Name = "Tipo",
                DataType = DbType.String,
                Length = 20,
                CurrentVersion = 1.59
            });
            base.AddColumn(new DBColumn
            {
                Name = "Valor",
                DataType = DbType.String,
                IsNotNull = false,
                Length = 50,
                CurrentVersion = 1.59
            });
        }

        private bool UpdateToVersion1_56(double version, string companyId, global::BD.IDB transaction)
        {
            // Without a configuration table for this company there is nothing to migrate, and the
            // step reports success.
            if (!transaction.TransactionTableExists("LISTADOS_CONFIGURACION" + companyId, false))
            {
                return true;
            }
            string query = string.Format("SELECT * FROM LISTADOS_CONFIGURACION{0}", companyId);
            transaction.Query(query);
            // Columns are gathered in memory and written only after CloseReader, so no save runs
            // while the reader is still open on this transaction.
            List<ReportColunn.Col> columns = new List<ReportColunn.Col>();
            while (transaction.Read())
            {
                // GetFieldRelationship throws ArgumentException for Tipo "01" and for any unknown
                // code; the catch drops that whole row and the loop moves on to the next one.
                try
                {
                    List<string> values = new List<string>();
                    string type = transaction.GetString("Tipo");
                    List<string> fieldRelationship = GetFieldRelationship(type);
                    // The configuration id becomes the ReportId of every column parsed from this
                    // row, and so its IdListado.
                    long idConfiguracion = transaction.GetLong("IdConfiguracion");
                    foreach (string field in fieldRelationship)
                    {
                        values.Add(transaction.GetString(field));
                    }
                    columns.AddRange(ParseColumns(idConfiguracion.ToString(), type, values, companyId));
                }
                catch (ArgumentException)
                {
                }
            }
            transaction.CloseReader();
            // The result of SaveColumns is not used; the return value comes from
            // transaction.HasErrors, which covers both the reading and the saving.
            if (!transaction.HasErrors)
            {
                this.SaveColumns(columns, transaction, companyId);
            }
            return !transaction.HasErrors;
        }

        /// <summary>
        /// Chooses, from a Tipo code, the PARAMETRO fields that hold its column definitions; only
        /// "00", "02", "09" and "25" are supported.
        /// </summary>
        private List<string> GetFieldRelationship(string type)
        {
            List<string> result;
            switch (type)
            {
                case "00":
                    result = this.GetEmployeeRelationship();
                    break;
                case "01":
                    throw new ArgumentException();
                case "02":
                    result = this.GetWorkdayRelationship();
                    break;
                case "09":
                    result = this.GetTimePayrollRelationship();
                    break;
                case "25":
                    result = this.GetCroatianRelationship();
                    break;
                default:
                    throw new ArgumentException();
            }
            return result;
        }

        private List<string> GetTimePayrollRelationship()
        {
            List<string> list = new List<string>();
            // The upper bound is exclusive, so this yields the eight names PARAMETRO12 to
            // PARAMETRO19.
            for (int i = 12; i < 20; i++)
            {
                list.Add(string.Format("PARAMETRO{0}", i));
            }
            return list;
        }

        private List<string> GetEmployeeRelationship()
        {
            List<string> list = new List<string>();
            // Yields the eight names PARAMETRO5 to PARAMETRO12.
            for (int i = 5; i < 13; i++)
            {
                list.Add(string.Format("PARAMETRO{0}", i));
            }
            return list;
        }

        private List<string> GetWorkdayRelationship()
        {
            List<string> list = new List<string>();
            // Yields the nine names PARAMETRO1 to PARAMETRO9.
            for (int i = 1; i < 10; i++)
            {
                list.Add(string.Format("PARAMETRO{0}", i));
            }
            return list;
        }

        private List<string> GetCroatianRelationship()
        {
            List<string> list = new List<string>();
            // Yields the eighteen names PARAMETRO5 to PARAMETRO22.
            for (int i = 5; i < 23; i++)
            {
                list.Add(string.Format("PARAMETRO{0}", i));
            }
            return list;
        }

        /// <summary>
        /// Order counts only the values that parse, so a skipped value leaves no gap: for the
        /// values "X", "ACUM.05" and "BALA.01" under type "09", "X" is rejected and the other two
        /// get orders 1 and 2.
        /// </summary>
        private IEnumerable<ReportColunn.Col> ParseColumns(string IdReport, string type, List<string> values, string companyId)
        {
            int order = 1;
            IEnumerable<ReportColunn.Col> result = new List<ReportColunn.Col>();
            foreach (string value in values)
            {
                // Catches the ArgumentException thrown by ParseSingleColumn, which includes
                // ArgumentOutOfRangeException from Substring and the exception GetColumnName
                // raises on a database error.
                try
                {
                    ((List<ReportColunn.Col>)result).Add(this.ParseSingleColumn(IdReport, type, order.ToString(), value, companyId));
                    order++;
                }
                catch (ArgumentException)
                {
                }
            }
            return result;
        }

        /// <summary>
        /// Turns one field value into a Col, using the row type to decide between a fixed
        /// two-character layout and a name, expression and type parse.
        /// </summary>
        private ReportColunn.Col ParseSingleColumn(string IdReport, string type, string order, string value, string companyId)
        {
            ReportColunn.Col result = default(ReportColunn.Col);
            result.ReportId = IdReport;
            result.Order = order;
            // For "00" and "02" the first two characters are the value and the rest is the name,
            // so "05Total" gives Value "05" and Name "Total"; a value shorter than two characters
            // makes Substring throw, and the caller skips it.
            if (type == "00" || type == "02")
            {
                result.Type = this.ParseType(type);
                result.Value = value.Substring(0, 2);
                result.Name = value.Substring(2);
            }
            else
            {
                // Only a one-character value is rejected; an empty one goes on and yields a column
                // with an empty Name, Type and Value.
                if (value.Length == 1)
                {
                    throw new ArgumentException();
                }
                // Text before '@' is the column name and text after it is the expression; without
                // '@' the whole value serves as both, so "Horas@TATT-STDH" gives Name "Horas" and
                // a formula.
                string[] parts = value.Split(new char[]
                {
                    '@'
                });
                result.Name = parts[0];
                string expression;
                if (parts.Length > 1)
                {
                    expression = parts[1];
                }
                else
                {
                    expression = parts[0];
                }
                if (this.IsFormula(expression))
                {
                    result.Value = this.CreateFormula(expression, out result.FormulaColumns, companyId);
                    result.Type = "Formula";
                }
                else
                {
                    // A dotted reference splits into a type prefix and a code, so "ACUM.05" gives
                    // Type "Accruals" and Value "05"; with no dot, or more than one, Value is the
                    // first part, so "TATT" keeps Value "TATT".
                    parts = expression.Split(new char[]
                    {
                        '.'
                    });
                    result.Type = this.ParseType(parts[0]);
                    if (parts.Length == 2)
                    {
                        result.Value = parts[1];
                    }
                    else
                    {
                        result.Value = parts[0];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Both the short and the long forms of the attendance and standard hour codes map to the
        /// same name, and an unknown code yields an empty string, not an error.
        /// </summary>
        private string ParseType(string value)
        {
            string result = string.Empty;
            switch (value)
            {
                case "TATT":
                case "TATTENDANCETOTAL":
                    result = "TotalAttendance";
                    break;
                case "STDH":
                case "STDHOURS":
                    result = "StandardHours";
                    break;
                case "ACUM":
                    result = "Accruals";
                    break;
                case "BALA":
                    result = "Balance";
                    break;
                case "CONC":
                    result = "PayRoll";
                    break;
                case "00":
                    result = "Employee";
                    break;
                case "02":
                    result = "Workday";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Counts the pieces left after splitting on operators. "ACUM.05" stays 1 piece, so it is
        /// not a formula, while "ACUM.05+BALA.01" and "TATT-STDH" split into 2, so they are. A lone
        /// dotted reference therefore never counts as a formula.
        /// </summary>
        private bool IsFormula(string value)
        {
            return value.Split(new char[]
            {
                '(',
                ')',
                '+',
                '-',
                '/',
                '^',
                '*'
            }).Length > 1;
        }

        /// <summary>
        /// Returns the expression with each operand replaced by its letter alias and fills columns
        /// with one entry per distinct operand, in first-seen order: "ACUM.05+BALA.01*ACUM.05"
        /// gives "a+b*a", with ACUM.05 as a and BALA.01 as b.
        /// </summary>
        private string CreateFormula(string value, out List<ReportColunn.Col> columns, string companyId)
        {
            char c = 'a';
            columns = new List<ReportColunn.Col>();
            List<string> operands = new List<string>();
            string[] pieces = value.Split(new char[]
            {
                '(',
                ')',
                '*',
                '/',
                '+',
                '-',
                '^'
            });
            // Duplicate operands are kept only once, so a repeated operand shares one alias; the
            // empty pieces around parentheses and adjacent operators are no operands.
            for (int i = 0; i < pieces.Length; i++)
            {
                string item = pieces[i];
                if (item.Length > 0 && !operands.Contains(item))
                {
                    operands.Add(item);
                }
            }
            // Aliases are handed out in the order of operands, which lets the later rewrite
            // compute an operand's alias as 'a' plus its index.
            foreach (string operand in operands)
            {
                ReportColunn.Col col = default(ReportColunn.Col);
                col.Alias = c.ToString();
                string[] operandParts = operand.Split(new char[]
                {
                    '.'
                });
                col.Type = this.ParseType(operandParts[0]);
                if (operandParts.Length > 1)
                {
                    col.Value = operandParts[1];
                }
                else
                {
                    col.Value = operandParts[0];
                }
                // GetColumnName can throw ArgumentException on a database error, which abandons
                // the whole formula column back in ParseColumns.
                col.Name = this.GetColumnName(operandParts, companyId);
                columns.Add(col);
                c = (char)(Convert.ToInt16(c) + 1);
            }
            // Each whole operand is rewritten to its alias, so one that is part of another one
            // (ACUM.1 in ACUM.12, 2 in BALA.02) is not rewritten inside it.
            return System.Text.RegularExpressions.Regex.Replace(value, @"[^()*/+\-^]+", m => ((char)('a' + operands.IndexOf(m.Value))).ToString());
        }

        /// <summary>
        /// Looks up a display name for an operand on a new IDB connection, not on the migration
        /// transaction. The prefixes TATT and STDH, any other prefix, a missing code and a code
        /// with no matching row all give an empty name.
        /// </summary>
        private string GetColumnName(string[] column, string companyId)
        {
            IDB idb = IDB.Create();
            string query = string.Empty;
            string name = string.Empty;
            switch (column[0])
            {
                case "ACUM":
                    // A bare prefix without a dot-separated code gives no name.
                    if (column.Length < 2)
                        break;
                    // Single quotes in the code are doubled so that they stay inside the SQL
                    // string literal.
                    query = string.Format("SELECT Codigo,Descripcion FROM ACUMULADORES{0} WHERE Codigo = '{1}'", companyId, column[1].Replace("'", "''"));
                    idb.Query(query);
                    if (idb.Read())
                    {
                        name = idb.GetString("Codigo") + " - " + idb.GetString("Descripcion");
                    }
                    break;
                case "BALA":
                    if (column.Length < 2)
                        break;
                    // The first matching balance profile is used, and its Periodo picks the word:
                    // Periodo 1 is Month, giving "Saldo mensual de " followed by the accumulator
                    // id and description.
                    query = string.Format("SELECT p.IdAcumulador, a.Descripcion, p.Periodo FROM PERFILES_SALDOS{0} p INNER JOIN ACUMULADORES{0} a on a.Codigo = p.IdAcumulador WHERE a.Codigo = '{1}'", companyId, column[1].Replace("'", "''"));
                    idb.Query(query);
                    if (idb.Read())
                    {
                        name = string.Format("Saldo {0} de {1} - {2}", this.SetPeriod((ReportColunn.Period)idb.GetInt("Periodo")), idb.GetString("IdAcumulador"), idb.GetString("Descripcion"));
                    }
                    break;
                case "CONC":
                    if (column.Length < 2)
                        break;
                    query = string.Format("SELECT Codigo,Descripcion FROM COSTES_CONCEPTOS{0} WHERE Codigo = '{1}'", companyId, column[1].Replace("'", "''"));
                    idb.Query(query);
                    if (idb.Read())
                    {
                        name = idb.GetString("Codigo") + " - " + idb.GetString("Descripcion");
                    }
                    break;
                case "TATTENDANCETOTAL":
                    name = "TotalAttendance";
                    break;
                case "STDHOURS":
                    name = "StandardHours";
                    break;
            }
            // CloseReader runs for every prefix, including those that issued no query; an error on
            // the connection is turned into ArgumentException, which ParseColumns catches so that
            // the value is skipped.
            idb.CloseReader();
            if (idb.HasErrors)
            {
                throw new ArgumentException(IDB.Err.Description);
            }
            return name;
        }

        /// <summary>
        /// Day, Never and any other value give an empty string.
        /// </summary>
        private string SetPeriod(ReportColunn.Period period)
        {
            string rslt;
            switch (period)
            {
                case Period.Week:
                    rslt = "semanal";
                    break;
                case Period.Month:
                    rslt = "mensual";
                    break;
                case Period.Year:
                    rslt = "anual";
                    break;
                default:
                    rslt = String.Empty;
                    break;
            }
            return rslt;
        }

        /// <summary>
        /// result is overwritten on each pass, so it reflects only the last column saved; an empty
        /// list returns true.
        /// </summary>
        private bool SaveColumns(List<ReportColunn.Col> columns, IDB transaction, string companyId)
        {
            bool result = true;
            foreach (ReportColunn.Col column in columns)
            {
                // Type "Formula" is set only in the branch where CreateFormula has filled
                // FormulaColumns, so SaveFormula always receives a list.
                if (column.Type == "Formula")
                {
                    result = this.SaveFormula(column, transaction, companyId);
                }
                else
                {
                    result = this.SaveColumn(column, transaction, companyId);
                }
            }
            return result;
        }

        /// <summary>
        /// Writes three tables in a fixed order: the formula row in LISTADOS_FOR with the aliased
        /// expression, one LISTADOS_FOR_COL row per operand, then the report column, whose Valor
        /// holds the formula id as the link. Each save runs only if the one before it succeeded, so
        /// a failure stops before the report column is written.
        /// </summary>
        private bool SaveFormula(ReportColunn.Col column, IDB dr, string companyId)
        {
            string[] formulaFields = new string[]
            {
                "Id",
                "Valor",
                "Tipo"
            };
            string[] formulaColumnFields = new string[]
            {
                "IdFormula",
                "Nombre",
                "Alias",
                "Tipo",
                "Valor"
            };
            string[] columnFields = new string[]
            {
                "IdListado",
                "Orden",
                "Nombre",
                "Tipo",
                "Valor"
            };
            bool result;
            // The id comes from today's date ticks plus a running count, so each formula saved gets
            // its own Id.
            string formulaId = (DateTime.Today.Ticks + m_formulaCount++).ToString();
            result = dr.TransactionSave(string.Format("LISTADOS_FOR{0}", companyId), formulaFields, new string[]
            {
                formulaId,
                column.Value,
                "Arithmetic"
            }, false);
            for (int i = 0; i < column.FormulaColumns.Count && result; i++)
            {
                result = dr.TransactionSave(string.Format("LISTADOS_FOR_COL{0}", companyId), formulaColumnFields, new string[]
                {
                    formulaId,
                    column.FormulaColumns[i].Name,
                    column.FormulaColumns[i].Alias,
                    column.FormulaColumns[i].Type,
                    column.FormulaColumns[i].Value
                }, false);
            }
            if (result)
            {
                result = dr.TransactionSave(string.Format("LISTADOS_COLUMNAS{0}", companyId), columnFields, new string[]
                {
                    column.ReportId,
                    column.Order,
                    column.Name,
                    column.Type,
                    formulaId
                }, false);
            }
            return result;
        }

        /// <summary>
        /// Writes one LISTADOS_COLUMNAS row holding the parsed value; success is read from
        /// dr.HasErrors, not from the value TransactionSave returns.
        /// </summary>
        private bool SaveColumn(ReportColunn.Col column, IDB dr, string companyId)
        {
            string[] withoutformat = new string[]
            {
                "IdListado",
                "Orden",
                "Nombre",
                "Tipo",
                "Valor"
            };
            dr.TransactionSave(string.Format("LISTADOS_COLUMNAS{0}", companyId), withoutformat, new string[]
            {
                column.ReportId,
                column.Order,
                column.Name,
                column.Type,
                column.Value
            }, false);
            return !dr.HasErrors;
        }
    }
}

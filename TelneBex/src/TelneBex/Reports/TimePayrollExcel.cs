/*
 * Writes a payroll report's first data table into an Excel sheet and saves it to a file. The
 * constructor takes the ordered column names and the breakdown and total flags from the report
 * settings. ExportToExcel writes the header row and walks the rows in order. Before each detail
 * row it emits the week, month, employee and valuation total rows for the group that just ended,
 * reading those totals from the previous row. Cell positions depend on the breakdown, and the
 * grand total is read from the Stimulsoft report rather than from the table.
 */
using ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using XLSExportDemo;

namespace TelneBex.Reports
{
    /// <summary>
    /// Settings are read once in the constructor; each call to ExportToExcel builds a new document
    /// from them.
    /// </summary>
    class TimePayrollExcel
    {
        #region Propiedades y Atributos
        #region Protected
        /// <summary>
        /// Source of the column names, labels and settings, and of the DataSet whose first table
        /// supplies every detail row and group-total row.
        /// </summary>
        protected GeneralReport m_report;
        /// <summary>
        /// Used only for the grand total row, through its Total1 to Total8 values.
        /// </summary>
        protected Stimulsoft.Report.StiReport m_sti_report;
        #endregion

        #region Private
        /// <summary>
        /// Column names sorted by their Order; SetHeader writes them after the fixed header
        /// columns.
        /// </summary>
        private String[] columns;
        protected String m_center;
        protected String m_department;
        /// <summary>
        /// Chooses the header layout, which detail columns are written and the column where total
        /// rows start.
        /// </summary>
        protected Breakdown m_breakdown;
        protected Boolean m_weeklyTotal;
        protected Boolean m_monthlyTotal;
        protected Boolean m_employeeTotal;
        protected Boolean m_valuation;
        #endregion

        #endregion

        public TimePayrollExcel(GeneralReport report, Stimulsoft.Report.StiReport stireport)
        {
            this.m_report = report;
            this.m_sti_report = stireport;

            // Columns are sorted by Order before the cast, so header titles follow that order
            // rather than the stored one.
            this.columns = report.Columns.GetColumns().OrderBy(x => x.Order).Cast<ReportColumn>().Select(column => column.Name).ToArray();

            List<SingleReportSetting> settings = report.Settings.Settings;

            this.m_center = report.CenterLabel;
            this.m_department = report.DepartmentLabel;
            // Each setting is looked up with First, so a missing field throws
            // InvalidOperationException. Enum.Parse throws if Desglose holds a name or number not
            // defined in Breakdown.
            this.m_breakdown = (Breakdown)Enum.Parse(typeof(Breakdown), settings.First(v => v.Field == "Desglose").Value);
            // A flag is true only when the stored value is exactly "1"; any other value turns that
            // total off.
            this.m_weeklyTotal = settings.First(v => v.Field == "TotalizarSemanalmente").Value == "1";
            this.m_monthlyTotal = settings.First(v => v.Field == "TotalizarMensualmente").Value == "1";
            this.m_employeeTotal = settings.First(v => v.Field == "TotalEmpleado").Value == "1";
            this.m_valuation = settings.First(v => v.Field == "ValoracionCostes").Value == "1";
        }

        /// <summary>
        /// Any existing file at path is overwritten, because the stream is opened with
        /// FileMode.Create.
        /// </summary>
        public void ExportToExcel(String path)
        {
            ExcelDocument temp_document = new ExcelDocument();

            // Row 0 holds the header, so data starts at row 1. Every writer takes this index by
            // ref and advances it by one for each row it writes.
            int rowCount = 1;
            String department;
            String week;
            String month;
            String aux_department;
            String aux_week;
            String aux_month;

            // Seeded with the first row, so the table needs at least one row. Inside the loop it
            // holds the row before the current one, whose total columns describe the group that
            // just ended.
            System.Data.DataRow last_row = m_report.DataSet.Tables[0].Rows[0];

            // Empty keys mean no group is open yet, so the first row emits no totals.
            week = String.Empty;
            month = String.Empty;
            department = String.Empty;

            SetHeader(temp_document);

            foreach (System.Data.DataRow r in m_report.DataSet.Tables[0].Rows)
            {
                // The previous keys are kept before the current row is read, so a change in week
                // (column 85), month (column 84) or Codigo can be detected.
                aux_department = department;
                aux_week = week;
                aux_month = month;

                department = r["Codigo"].ToString();
                week = r["85"].ToString();
                month = r["84"].ToString();

                //Create week total (if needed)
                if (aux_week != String.Empty)
                    if (aux_week != week || aux_department != department)
                        CreateTotal_Week(ref rowCount, temp_document, last_row);

                //Create month total (if needed)
                if (aux_month != String.Empty)
                    if (aux_month != month || aux_department != department)
                        CreateTotal_Month(ref rowCount, temp_document, last_row);

                //Create employee total (if needed)
                if (aux_department != String.Empty)
                    if (aux_department != department)
                    {
                        // A new Codigo closes the employee group. Its employee total and valuation
                        // rows come from last_row and follow any week and month totals for that
                        // group.
                        CreateTotal_Employee(ref rowCount, temp_document, last_row);
                        CreateTotal_Valuation(ref rowCount, temp_document, last_row);
                    }

                //Create detail row
                String saving = r["88"].ToString();
                String labor = r["89"].ToString();
                // saving binds to the department parameter and labor to center. As a result, table
                // column 88 goes to sheet column 4 and table column 89 to sheet column 3.
                CreateDetailRow(ref rowCount, temp_document, r, saving, labor);

                last_row = r;
            }
            // After the loop the last group is still open, so its totals are written here without
            // a change check, each still subject to its own flag. The report total follows them.
            CreateTotal_Week(ref rowCount, temp_document, last_row);
            CreateTotal_Month(ref rowCount, temp_document, last_row);
            CreateTotal_Employee(ref rowCount, temp_document, last_row);
            CreateTotal_Valuation(ref rowCount, temp_document, last_row);
            CreateTotal_Report(ref rowCount, temp_document, m_sti_report);

            System.IO.FileStream file = new System.IO.FileStream(path, System.IO.FileMode.Create);
            temp_document.Save(file);
            file.Close();
            file.Dispose();
        }

        /// <summary>
        /// Fixed titles fill columns 0 to 4 of row 0. The breakdown decides the next labels and
        /// where the column titles start: 7 for Daily, 6 for Weekly and Monthly, and 5 for None.
        /// </summary>
        public void SetHeader(ExcelDocument document)
        {
            document.WriteCell(0, 0, Idioma.Reporte.Code);
            document.WriteCell(0, 1, Idioma.Reporte.Name);
            document.WriteCell(0, 2, Idioma.Reporte.DocNumber);
            document.WriteCell(0, 3, this.m_center);
            document.WriteCell(0, 4, this.m_department);

            Int32 counter;
            // A breakdown value with no case writes only the five fixed titles.
            switch (m_breakdown)
            {
                case Breakdown.Daily:
                    document.WriteCell(0, 5, Idioma.Reporte.Date);
                    document.WriteCell(0, 6, Idioma.Reporte.WorkdayOrIncident);

                    counter = 7;
                    foreach (String title in columns)
                    {
                        document.WriteCell(0, counter, title);
                        counter++;
                    }
                    break;
                case Breakdown.Weekly:
                    document.WriteCell(0, 5, Idioma.Reporte.Week);

                    counter = 6;
                    foreach (String title in columns)
                    {
                        document.WriteCell(0, counter, title);
                        counter++;
                    }
                    break;
                case Breakdown.Monthly:
                    document.WriteCell(0, 5, Idioma.Reporte.Month);

                    counter = 6;
                    foreach (String title in columns)
                    {
                        document.WriteCell(0, counter, title);
                        counter++;
                    }
                    break;
                case Breakdown.None:
                    counter = 5;
                    foreach (String title in columns)
                    {
                        document.WriteCell(0, counter, title);
                        counter++;
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes the values left to right from firstColumn on rowIndex, then moves to the next
        /// row.
        /// </summary>
        private void CreateRow(ref int rowIndex, ExcelDocument excel, int firstColumn, object[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                excel.WriteCell(rowIndex, firstColumn + i, values[i]);
            }
            rowIndex++;
        }
        /// <summary>
        /// Punches are placed right after the values. For example, with 15 values starting at
        /// column 0, punch j lands in column 15 + j.
        /// </summary>
        private void CreateRow(ref int rowIndex, ExcelDocument excel, int firstColumn, object[] values, object[] punches)
        {
            int i = 0;
            for (; i < values.Length; i++)
            {
                excel.WriteCell(rowIndex, firstColumn + i, values[i]);
            }

            for (int j = 0; j < punches.Length; j++)
            {
				// An empty punch is skipped and leaves a gap, so each punch keeps its own column.
				if (!String.IsNullOrEmpty((String)punches[j]))
                {
                    excel.WriteCell(rowIndex, firstColumn + i + j, punches[j]);
                    // Also writes the header cell of that column in row 0: Entry for even j and
                    // Exit for odd j, so punches read as in/out pairs. This replaces whatever
                    // title SetHeader put at that index.
                    excel.WriteCell(0, firstColumn + i + j, (j % 2 == 0 ? Idioma.Reporte.Entry : Idioma.Reporte.Exit));
                }

            }
            rowIndex++;
        }

        /// <summary>
        /// From column 5 on, the layout follows the breakdown. None starts with table column 4.
        /// Daily writes table columns 2 to 11. Weekly and Monthly write column 2 and then columns 4
        /// to 11, skipping 3.
        /// </summary>
        private void CreateDetailRow(ref int rowIndex, ExcelDocument excel, System.Data.DataRow row, String department, String center)
        {
            switch (m_breakdown)
            {
                case Breakdown.None:
                    CreateRow(ref rowIndex, excel, 0, new object[]{
                        row["Codigo"], 
                        row["1"], 
                        row["Clave"], 
                        center, 
                        department, 
                        row["4"], 
                        row["5"],
                        row["6"],
                        row["7"],
                        row["8"], 
                        row["9"],
                        row["10"],
                        row["11"]
                    });
                    break;
                case Breakdown.Daily:
                    // Daily rows also carry 40 punch values, taken by position from table columns
                    // 15 to 54, with every "###" removed.
                    object[] punches = new object[40];
                    int j = 15;
                    int counter = 0;
                    while (j < 55)
                    {
                        punches[counter] = row[j].ToString().Replace("###", String.Empty);
                        j++;
                        counter++;
                    }
                    // Fifteen values are written here, so the punches start at sheet column 15.
                    CreateRow(ref rowIndex, excel, 0, new object[]{
                        row["Codigo"], 
                        row["1"], 
                        row["Clave"], 
                        center, 
                        department, 
                        row["2"], 
                        row["3"],
                        row["4"],
                        row["5"],
                        row["6"], 
                        row["7"],
                        row["8"],
                        row["9"],
                        row["10"],
                        row["11"],
                    },
                        punches);
                    break;
                case Breakdown.Weekly:
                    CreateRow(ref rowIndex, excel, 0, new object[]{
                        row["Codigo"], 
                        row["1"], 
                        row["Clave"], 
                        center, 
                        department, 
                        row["2"],  
                        row["4"],
                        row["5"],
                        row["6"],
                        row["7"],
                        row["8"], 
                        row["9"],
                        row["10"],
                        row["11"],
                    });
                    break;
                case Breakdown.Monthly:
                    CreateRow(ref rowIndex, excel, 0, new object[]{
                        row["Codigo"], 
                        row["1"], 
                        row["Clave"], 
                        center, 
                        department, 
                        row["2"], 
                        row["4"],
                        row["5"],
                        row["6"],
                        row["7"],
                        row["8"],
                        row["9"],
                        row["10"],
                        row["11"],
                    });
                    break;
            }
        }

        /// <summary>
        /// The label goes in firstColumn and the eight totals follow it. For Daily, the totals land
        /// in columns 7 to 14, under the detail cells from table columns 4 to 11.
        /// </summary>
        private void CreateTotalRow(ref int rowIndex, ExcelDocument excel, object[] values)
        {
            int firstColumn;
            switch (m_breakdown)
            {
                case Breakdown.None:
                    firstColumn = 2;
                    break;
                case Breakdown.Daily:
                    firstColumn = 6;
                    break;
                default:
                    firstColumn = 3;
                    break;
            }

            CreateRow(ref rowIndex, excel, firstColumn, values);
        }

        private void CreateTotal_Week(ref int rowIndex, ExcelDocument excel, System.Data.DataRow row)
        {
            // Weekly totals come from table columns 52 to 59 and are written only for the Daily
            // breakdown.
            if (m_weeklyTotal && m_breakdown == Breakdown.Daily)
            {
                CreateTotalRow(ref rowIndex, excel, new object[]{
                        Idioma.Reporte.TotalWeekly + ":",
                        row["52"], 
                        row["53"], 
                        row["54"], 
                        row["55"], 
                        row["56"],
                        row["57"],
                        row["58"],
                        row["59"],
                    });
            }
        }

        private void CreateTotal_Month(ref int rowIndex, ExcelDocument excel, System.Data.DataRow row)
        {
            // Monthly totals come from table columns 60 to 67 and are skipped for Monthly and for
            // a breakdown whose underlying value is 0.
            if (m_monthlyTotal && m_breakdown != 0 && m_breakdown != Breakdown.Monthly)
            {
                CreateTotalRow(ref rowIndex, excel, new object[]{
                        Idioma.Reporte.TotalMonthly + ":", 
                        row["60"], 
                        row["61"], 
                        row["62"], 
                        row["63"], 
                        row["64"],
                        row["65"],
                        row["66"],
                        row["67"],
                    });
            }
        }

        private void CreateTotal_Employee(ref int rowIndex, ExcelDocument excel, System.Data.DataRow row)
        {
            // Employee totals come from table columns 68 to 75 and are skipped when the
            // breakdown's underlying value is 0.
            if (m_employeeTotal && m_breakdown != 0)
            {
                CreateTotalRow(ref rowIndex, excel, new object[]{
                        Idioma.Reporte.EmployeeTotal + ":", 
                        row["68"], 
                        row["69"], 
                        row["70"], 
                        row["71"], 
                        row["72"],
                        row["73"],
                        row["74"],
                        row["75"],
                    });
            }
        }

        private void CreateTotal_Valuation(ref int rowIndex, ExcelDocument excel, System.Data.DataRow row)
        {
            // Valuation uses table columns 76 to 83 and depends only on its flag, not on the
            // breakdown.
            if (m_valuation)
            {
                CreateTotalRow(ref rowIndex, excel, new object[]{
                        Idioma.Reporte.Valuation + ":", 
                        row["76"], 
                        row["77"], 
                        row["78"], 
                        row["79"], 
                        row["80"],
                        row["81"],
                        row["82"],
                        row["83"],
                    });
            }
        }

        private void CreateTotal_Report(ref int rowIndex, ExcelDocument excel, Stimulsoft.Report.StiReport row)
        {
           
            // Written on every export regardless of the settings, with values read from the
            // StiReport by name rather than from the table.
            CreateTotalRow(ref rowIndex, excel, new object[]{
                        Idioma.Reporte.Total + ":", 
                        row["Total1"], 
                        row["Total2"], 
                        row["Total3"], 
                        row["Total4"], 
                        row["Total5"],
                        row["Total6"],
                        row["Total7"],
                        row["Total8"],
                    });
        }
    }
}

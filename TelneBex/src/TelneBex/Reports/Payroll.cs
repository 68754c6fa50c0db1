/*
 * Builds the payroll cost listing. It reads cost records for a code range from the company's own
 * tables and expands each cost into its concept lines. Each concept line becomes one row in the
 * report dataset. RedrawReport then packs the visible columns and chooses the page orientation,
 * and SetLocalizedText fills the header and title texts. SaveReport writes the report definition
 * and its filters in a single transaction on one connection.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Security;
using System.ComponentModel;
using Stimulsoft.Report;
using Stimulsoft.Report.Export;
using BD;
using Utils;
using NorreTra;
using NorreTra.Reports;

namespace TelneBex.Reports
{
	public class Payroll : GeneralReport
	{
		public Payroll(string companyId, string reportId, string ownerId)
			: base(companyId, reportId, ownerId)
		{
			m_reportType = EnumReports.Payroll;
			// One visibility flag per numbered layout column; RedrawReport indexes it from 0 to
			// ColumnCount-1.
			m_viewCols = new bool[ColumnCount];
		}

		/// <summary>
		/// Must match the number of m_titleLblN / m_txtColN pairs in the layout, because
		/// RedrawReport looks each one up by name.
		/// </summary>
		public int ColumnCount { get { return 5; } }

		// Escapa un valor que va dentro de un literal SQL entre comillas
		private static string EscapeSql(string value)
		{
			// Doubling single quotes keeps the quote inside the literal, so "O'Neil" becomes
			// "O''Neil"; null is returned unchanged.
			return value == null ? null : value.Replace("'", "''");
		}

		#region Implementing Abstract Methods
		public override bool SaveReport()
		{
			bool result;
			IDB dbFilters;
			// A null or empty id marks a report that has never been saved.
			bool isNewReport = string.IsNullOrEmpty(m_reportId);
			if (isNewReport)
			{
				// The id is assigned from the clock ticks before saving, because both the general
				// data and the filters are written under it.
				m_reportId = DateTime.Now.Ticks.ToString();
			}

			// Both save steps get this same connection, so they share one transaction that is
			// committed or rolled back as a whole.
			dbFilters = IDB.Create();

			result = SaveGeneralReportData(dbFilters, isNewReport);
			if (result)
			{
				// Filters are written only if the general data was saved.
				result = SaveFilters(dbFilters, isNewReport);
			}

			if (result)
			{
				dbFilters.CommitTransaction();
			}
			else
			{
				dbFilters.RollbackTransaction();
				if (isNewReport)
				{
					// Clearing the id puts the report back in its unsaved state, so a retry makes
					// a new id instead of keeping one whose rows were rolled back.
					m_reportId = null;
				}
			}

			return result;
		}

		public override void InitializeReport()
		{
			m_report.Load(TelneBex.Properties.Resources.payrollReport);
		}

		// Prepare the text to be printed
		protected override bool PrepareReportData()
		{
			bool result;
			string CostCode = null;
			string description = String.Empty;
			string query = String.Empty;
			string payrollConceptsCode = String.Empty;

			// Two connections are needed because the concept query runs while the cost reader on
			// dbCosts is still being iterated.
			IDB dbInfo = IDB.Create();
			IDB dbCosts = IDB.Create();

			// The eight names pair by position with the eight values in each row written below;
			// "Id" is always "0".
			string[] colsReport = new string[] { "Id", "Codigo", "1", "2", "3", "4", "5", "6" }; // Orden de las columnas

			string desde;
			string hasta;

			// An empty or "All" DesdeCostes selects every cost. A DesdeCostes value with
			// HastaCostes empty or "All" selects that one code. With both set, the range is
			// inclusive and compared as strings: "A10" to "B02" includes "A5", since "A5" sorts
			// after "A10".
			SingleReportSetting tmpSettingFrom = m_settings.GetSetting("DesdeCostes");
			desde = tmpSettingFrom.Value;
			hasta = m_settings.GetSetting("HastaCostes").Value;

			// Comenzamos a imprimir
			m_reportDataSet.Start();

			// Recuperamos las costes disponibles
			if (!String.IsNullOrEmpty(desde) && desde != "All")
			{
				if (!String.IsNullOrEmpty(hasta) && hasta != "All")
				{// Caso en que se seleccionan dos o más costes para hacer el informe
					query = "SELECT * FROM COSTES" + m_companyId + " WHERE Codigo >= '" + EscapeSql(desde) + "' AND Codigo <= '" + EscapeSql(hasta) + "' ORDER BY Codigo ASC";
				}
				else
				{// Caso en que se selecciona un solo coste para el informe
					query = "SELECT * FROM COSTES" + m_companyId + " WHERE Codigo = '" + EscapeSql(desde) + "' ORDER BY Codigo ASC";
				}
			}
			else
			{// Caso en que se imprimen todos
				query = "SELECT * FROM COSTES" + m_companyId + " ORDER BY Codigo ASC";
			}
			dbCosts.Query(query);

			// A failed cost query skips the loop entirely and the method returns false.
			result = !dbCosts.HasErrors;
			
			while (result && dbCosts.Read())
			{// recuperamos las Costes una a una
				CostCode = dbCosts.GetString("Codigo");
				description = dbCosts.GetString("Descripcion");
				// Only TimeSlots and Hours add a mode suffix; a rounding yes/no suffix always
				// follows. For example, a cost "Night" in Hours mode with rounding becomes "Night
				// - <total hours text> - <rounding yes text>".
				switch ((NorreTra.Payroll.PayrollMode)dbCosts.GetInt("Metodo"))
				{
					case NorreTra.Payroll.PayrollMode.TimeSlots:
						description = description + " - " + NorreTra.Idioma.PayrollTexts.TimeSlots;
						break;
					case NorreTra.Payroll.PayrollMode.Hours:
						description = description + " - " + NorreTra.Idioma.PayrollTexts.TotalHours;
						break;
				}

				if (dbCosts.GetBool("Redondeo"))
				{
					description = description + " - " + NorreTra.Idioma.PayrollTexts.RoundingYes;
				}
				else
				{
					description = description + " - " + NorreTra.Idioma.PayrollTexts.RoundingNo;
				}

				// Recuperamos los conceptos del coste que estamos iterando
				query = string.Format(@"SELECT l.Desde, l.Hasta, c.Codigo, l.TipoPrecio, l.Precio, c.Descripcion FROM COSTES_LINEAS{0} l INNER JOIN COSTES_CONCEPTOS{0} c ON l.IdCosteConcepto=c.Codigo WHERE l.IdCoste='{1}' ORDER BY l.Desde ASC",
					m_companyId, EscapeSql(CostCode));

				// Concept lines come back ordered by start time, so the rows for each cost follow
				// the time of day.
				dbInfo.Query(query);

				// These are declared outside the inner loop, so a TipoPrecio that no case matches
				// keeps the previous line's text, or null on a cost's first line.
				string	desdeVal = null;
				string	hastaVal = null;
				string  codConceptoVal = null;
				string	tipoTextoVal = null;
				string	precioVal = null;

				string[] row = null;

				while (dbInfo.Read() && result != false)
				{
					// Imprimimos
					TimeSpan tsDesde = Utils.Conversor.StringToTime(dbInfo.GetString("Desde"));
					// The stored time strings are converted to TimeSpan and printed in its default
					// format, e.g. 08:30:00.
					desdeVal = tsDesde.ToString();

					TimeSpan tsHasta = Utils.Conversor.StringToTime(dbInfo.GetString("Hasta"));
					hastaVal = tsHasta.ToString();

					codConceptoVal = dbInfo.GetString("Codigo") + " - " + dbInfo.GetString("Descripcion");

					NorreTra.Payroll.PaymentMode paymentMode = (NorreTra.Payroll.PaymentMode)dbInfo.GetInt("TipoPrecio");

					switch (paymentMode)
					{
						case NorreTra.Payroll.PaymentMode.ManualSet:
							tipoTextoVal = NorreTra.Idioma.PayrollTexts.ManualPayroll;
							break;
						case NorreTra.Payroll.PaymentMode.EmployeePayroll1:
							tipoTextoVal = NorreTra.Idioma.PayrollTexts.EmployeeCost1;
							break;
						case NorreTra.Payroll.PaymentMode.EmployeePayroll2:
							tipoTextoVal = NorreTra.Idioma.PayrollTexts.EmployeeCost2;
							break;
						case NorreTra.Payroll.PaymentMode.EmployeePayroll3:
							tipoTextoVal = NorreTra.Idioma.PayrollTexts.EmployeeCost3;
							break;
						case NorreTra.Payroll.PaymentMode.EmployeePayroll4:
							tipoTextoVal = NorreTra.Idioma.PayrollTexts.EmployeeCost4;
							break;
						case NorreTra.Payroll.PaymentMode.EmployeePayroll5:
							tipoTextoVal = NorreTra.Idioma.PayrollTexts.EmployeeCost5;
							break;
						case NorreTra.Payroll.PaymentMode.EmployeePercentage1:
							tipoTextoVal = NorreTra.Idioma.PayrollTexts.Percentage1;
							break;
						case NorreTra.Payroll.PaymentMode.EmployeePercentage2:
							tipoTextoVal = NorreTra.Idioma.PayrollTexts.Percentage2;
							break;
						case NorreTra.Payroll.PaymentMode.EmployeePercentage3:
							tipoTextoVal = NorreTra.Idioma.PayrollTexts.Percentage3;
							break;
						case NorreTra.Payroll.PaymentMode.EmployeePercentage4:
							tipoTextoVal = NorreTra.Idioma.PayrollTexts.Percentage4;
							break;
						case NorreTra.Payroll.PaymentMode.EmployeePercentage5:
							tipoTextoVal = NorreTra.Idioma.PayrollTexts.Percentage5;
							break;
					}

					precioVal = dbInfo.GetString("Precio");

					// Insert data into the report table
					row = new string[] { "0", CostCode, description, desdeVal, hastaVal, codConceptoVal, tipoTextoVal, precioVal };
					// A cost with no concept lines writes no row at all.
					m_reportDataSet.Write(colsReport, row);
				}

				// The error is checked after the reader is drained; a failure ends the outer loop
				// at its next test, and the method returns false.
				result = !dbInfo.HasErrors;
				dbInfo.CloseReader();
			}
			dbCosts.CloseReader();

			return result;
		}

		public override double RedrawReport()
		{
			// Columns are packed left to right from the first title label's position; a hidden
			// column is disabled and does not move the position forward.
			double newPosition = m_report.CompiledReport.GetComponentByName("m_titleLbl1").Left;

			for (int i = 0; i < ColumnCount; i++)
			{
				m_report.CompiledReport.GetComponentByName("m_titleLbl" + (i + 1)).Left = newPosition;
				m_report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1)).Left = newPosition;

				m_report.CompiledReport.GetComponentByName("m_titleLbl" + (i + 1)).Enabled = m_viewCols[i];
				m_report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1)).Enabled = m_viewCols[i];

				if (m_viewCols[i])
				{
					// Only the title label's width advances the position, so the data cell is
					// placed using its title's width.
					newPosition += m_report.CompiledReport.GetComponentByName("m_titleLbl" + (i + 1)).Width;
				}
			}

			// The returned value is the right edge of the last visible column. For example, a
			// start of 2 with visible widths 4, 5 and 6 gives 17, which is within 19 and yields
			// Portrait; 20 would yield Landscape.
			if (newPosition <= 19 && newPosition >= 0)
			{ // the report fit on portrait enabled page
				SetOrientation(Stimulsoft.Report.Components.StiPageOrientation.Portrait);
				m_enableOrientation = true;
			}
			else
			{ // the report doesn't fit on portrait enabled page so need to set Landscape orientation
				SetOrientation(Stimulsoft.Report.Components.StiPageOrientation.Landscape);
				m_enableOrientation = false;
			}

			// Rendering comes after the orientation change, so the output uses the new page
			// settings.
			m_report.Render(false);
			return newPosition;
		}

		protected override void RelocateControlsWithOrientation()
		{
			// Ensure we have the header band with the expected width
			((Stimulsoft.Report.Components.StiPage)m_report.CompiledReport.Pages[0]).Components["HeaderBand"].Width = PageWidth;

			switch (m_orientation)
			{
				case Stimulsoft.Report.Components.StiPageOrientation.Portrait:
					// The shifts are relative to the current positions, so a Portrait pass
					// followed by a Landscape pass puts the labels back where they began.
					m_report.CompiledReport.GetComponentByName("m_lblDate").Left -= 6.5;
					m_report.CompiledReport.GetComponentByName("m_dateTxt").Left -= 6.5;
					m_report.CompiledReport.GetComponentByName("m_lblTime").Left -= 6.5;
					m_report.CompiledReport.GetComponentByName("m_timeTxt").Left -= 6.5;
					break;
				case Stimulsoft.Report.Components.StiPageOrientation.Landscape:
					m_report.CompiledReport.GetComponentByName("m_lblDate").Left += 6.5;
					m_report.CompiledReport.GetComponentByName("m_dateTxt").Left += 6.5;
					m_report.CompiledReport.GetComponentByName("m_lblTime").Left += 6.5;
					m_report.CompiledReport.GetComponentByName("m_timeTxt").Left += 6.5;
					break;
				default:
					break;
			}
		}

		protected override void SetLocalizedText()
		{
			base.SetLocalizedText();

			// The lookup result for each setting is compared with "All" or "None"; on a match the
			// localized word is shown, otherwise the lookup result itself.
			if (GetEmployeeNameFromDatabase(m_settings.GetSetting("DesdeCostes").Value) != "All")
			{
				m_report["From"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("DesdeCostes").Value);
			}
			else
			{
				m_report["From"] = Idioma.Reporte.All;
			}

			if (GetEmployeeNameFromDatabase(m_settings.GetSetting("HastaCostes").Value) != "None")
			{
				m_report["To"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("HastaCostes").Value);
			}
			else
			{
				m_report["To"] = Idioma.Reporte.None;
			}

			m_report["lblFrom"] = Idioma.Reporte.From;
			m_report["lblTo"] = Idioma.Reporte.To;
			m_report["lblCompany"] = Idioma.Reporte.Company;
			// This must run before m_companyDescription is read on the next line.
			GetCompanyDescriptionFromDatabase();
			m_report["valCompany"] = m_companyId + " - " + m_companyDescription;

			m_report["FromTitle"] = Idioma.Reporte.From;
			m_report["ToTitle"] = Idioma.Reporte.To;
			m_report["DescriptionTitle"] = Idioma.Reporte.Description;
			m_report["PriceTypeTitle"] = Idioma.Reporte.PriceType;
			m_report["PriceTitle"] = Idioma.Reporte.Price;

			m_report["LblCheck"] = Idioma.Reporte.Check;
		}
		#endregion
	}
}

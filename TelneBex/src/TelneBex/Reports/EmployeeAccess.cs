/*
 * Builds an access report that lists employees' non-public access profile entries and their
 * terminals for one company. The constructor sets the report type and a five-entry
 * column-visibility array, and InitializeReport loads the layout resource. PrepareReportData turns
 * the filter settings into a WHERE clause through GetEmployeeSelection, joins employees to their
 * profile entries, loads the terminal table into a dictionary and writes one dataset row per entry
 * the current privileges allow. RedrawReport places the five columns side by side and picks the
 * page orientation from their total width. SetLocalizedText fills the labels and filter values,
 * and SaveReport stores the report's header and filters.
 */
using Miscelanea = ZallaTec.Idioma.Miscelanea;
namespace TelneBex.Reports
{
	using System;
	using System.Collections.Generic;
	 
	using BD;
	using CommonData.Devices;
	using Stimulsoft.Report;
	using Stimulsoft.Report.Components;
	using Communication;
	using Utils;
	using Idioma;
	using ZallaTec;
	using NorreTra;
	using NorreTra.Reports;
	
	/// <summary>
	/// Access report: one row per employee and private access profile entry, with its terminal,
	/// access type and three time slot groups.
	/// </summary>
	public class EmployeeAccess : GeneralReport
	{
		/// <summary>
		/// EmployeeAccess constructor
		/// </summary>
		public EmployeeAccess(string companyId, string reportId, string ownerId) : base(companyId, reportId, ownerId)
		{
			dr = IDB.Create();
			drAux = IDB.Create();
            // Sets the report type, which tells this instance apart from other reports built on
            // GeneralReport.
            m_reportType = EnumReports.EmployeeAccess;
            // Five fixed columns; unlike the employee report no column set is loaded.
            m_viewCols = new bool[ColumnCount];   
		}
		
		/// <summary>
		/// Fixed at five. It sizes m_viewCols and bounds the layout loop in RedrawReport, which
		/// expects components titCol1 to titCol5 and txtCol1 to txtCol5.
		/// </summary>
		public int ColumnCount
        {
            get  
            {
                    return 5;
            }	
        }

        /// <summary>
        /// Only header and filters are saved, in one transaction that rolls back if either step
        /// fails.
        /// </summary>
        public override bool SaveReport()
        {
            bool bSucceed;
            IDB drSaving;
            // Computed before an id is assigned, so the rollback branch still knows whether the id
            // was created here and must be cleared.
            bool newReport = string.IsNullOrEmpty(m_reportId);

            if (newReport)
            {
                // A new id is the current DateTime tick count written as a decimal string.
                m_reportId = DateTime.Now.Ticks.ToString();
            }

            drSaving = IDB.Create();
            // Both save steps receive the same drSaving, so their writes are committed or rolled
            // back together; newReport tells each step whether this is a first save.
            bSucceed = SaveGeneralReportData(drSaving, newReport);
            
            if (bSucceed)
            {
                bSucceed = SaveFilters(drSaving, newReport);
            }
            
            if (bSucceed)
            {
                drSaving.CommitTransaction();
            }
            else
            {
                drSaving.RollbackTransaction();
                if (newReport)
                {
                    // Clearing the id means the next SaveReport call treats the report as new
                    // again instead of keeping an id that was never stored.
                    m_reportId = null;
                }
            }

            return bSucceed;
        }
		
		public override void InitializeReport()
		{
            m_report.Load(TelneBex.Properties.Resources.employeeAccessReport);
		}
		
		/// <summary>
		/// Same employee, department and centre filters as the employee report, plus a terminal
		/// filter on the access table alias "a".
		/// </summary>
		protected override string GetEmployeeSelection()
		{
			List<string> filters = new List<string>();
			
			string empFromFilter = m_settings.GetSetting("Desde").Value;
			string empToFilter = m_settings.GetSetting("Hasta").Value;
			string departmentFilter = m_settings.GetSetting("Departamento").Value;
			string centreFilter = m_settings.GetSetting("Centro").Value;
			string terminalFilter = m_settings.GetSetting("Terminal").Value;
			
			// Example: Desde "0010" with Hasta "None" gives e.Codigo = '0010'; with Hasta "0050"
			// it gives a range. An empty or null Hasta also takes the range branch, with '' as the
			// upper bound.
			if(!string.IsNullOrEmpty(empFromFilter) && empFromFilter != "All")
			{
				if(!string.IsNullOrEmpty(empToFilter) && empToFilter == "None")
				{
					filters.Add("e.Codigo = '" + EscapeSql(empFromFilter) + "'");
				}
				else
				{
					// Codes are compared as quoted strings, so the range follows text order, not
					// numeric order.
					filters.Add("e.Codigo >= '" + EscapeSql(empFromFilter) + "' AND e.Codigo <= '" + EscapeSql(empToFilter) + "'");
				}
			}
			
			if(!string.IsNullOrEmpty(departmentFilter) && departmentFilter != "All")
			{
				filters.Add("e.IdUbicacion = '" + EscapeSql(departmentFilter) + "'");
			}

            if (!string.IsNullOrEmpty(centreFilter) && centreFilter != "All")
            {
                filters.Add("e.IdCentro = '" + EscapeSql(centreFilter) + "'");
			}
			
			if(!string.IsNullOrEmpty(terminalFilter) && terminalFilter != "All")
			{
				// The alias a exists only in the joined query built in PrepareReportData, so this
				// clause is valid only there.
				filters.Add("a.IdTerminal = '" + EscapeSql(terminalFilter) + "'");
			}

			// With no active filter this returns an empty string, which PrepareReportData checks
			// to leave out WHERE. Example: department D1 and terminal T2 give "e.IdUbicacion =
			// 'D1' AND a.IdTerminal = 'T2'".
			return string.Join(" AND ", filters.ToArray());
		}

		private static string EscapeSql(string value)
		{
			// Doubles each single quote so a value such as O'Neil stays inside its SQL literal as
			// O''Neil; null passes through unchanged.
			return value == null ? null : value.Replace("'", "''");
		}
		
    	/// <summary>
    	/// Holds one terminal row; Code repeats the dictionary key that LoadTerminalList stores it
    	/// under.
    	/// </summary>
    	private struct DeviceReport
    	{
    		public string Code;
    		public string Description;
    		public DeviceType DeviceType;
    	}
    	
    	/// <summary>
    	/// Loads every terminal by code; a duplicate Codigo would throw on Add. Returns false if
    	/// the query reported errors.
    	/// </summary>
    	private bool LoadTerminalList(out Dictionary<string, DeviceReport> terminals)
    	{
    		IDB dr = IDB.Create();
    		
    		terminals = new Dictionary<string, DeviceReport>();
    		
    		// The table name is formed by appending the company id, as the other queries in this
    		// class also do.
    		dr.Query("SELECT Codigo, Descripcion, Tipo FROM TERMINALES" + m_companyId);
    		
    		while(dr.Read())
    		{
    			terminals.Add(dr.GetString("Codigo"), new  DeviceReport() 
    			                              {
    			                              	Code = dr.GetString("Codigo"), 
    			                              	Description = dr.GetString("Descripcion"), 
    			                              	DeviceType = (DeviceType)dr.GetInt("Tipo")
    			                              });
    		}
    		
    		dr.CloseReader();
    		
    		// On errors the dictionary may hold the rows read so far, but the caller stops on a
    		// false result.
    		return !dr.HasErrors;
    	}
    	
        protected override bool PrepareReportData()
        {
            BD.IDB dr = IDB.Create();
            bool bSucceed = false;
            
            // The dataset is started before any Write call in the loop below.
            m_reportDataSet.Start();

            string filter = GetEmployeeSelection();
            
            if (filter != string.Empty)
            {
                // Only non-public profiles (Publico = 0) joined by employee code; rows come
                // ordered by employee, then terminal.
                dr.Query(string.Format("SELECT e.Codigo, e.Nombre, e.Apellidos, " +
                                        "a.IdTerminal, a.Acceso, a.Tipo, a.Opcion1, a.Opcion2, a.Opcion3 " +
                                        "FROM EMPLEADOS{0} e INNER JOIN PERFILES_ACCESOS{0} a ON e.Codigo = a.IdPerfil " +
                                        "AND a.Publico = 0 WHERE {1} ORDER BY e.Codigo, a.IdTerminal ASC", m_companyId, filter));
            }
            else
            {
                // Without filters there is no WHERE clause, so every non-public profile entry is
                // read.
                dr.Query(string.Format("SELECT e.Codigo, e.Nombre, e.Apellidos, " +
                                        "a.IdTerminal, a.Acceso, a.Tipo, a.Opcion1, a.Opcion2, a.Opcion3 " +
                                        "FROM EMPLEADOS{0} e INNER JOIN PERFILES_ACCESOS{0} a ON e.Codigo = a.IdPerfil " +
                                        "AND a.Publico = 0 ORDER BY e.Codigo, a.IdTerminal ASC", m_companyId));
            }

            // Column values 1 to 3 are reassigned for every row that passes the privilege and
            // terminal check; column 4 is set just before each write.
            string column1Value = string.Empty;
            string column2Value = string.Empty;
            string column3Value = string.Empty;
            string column4Value = string.Empty;
            string column5Value = string.Empty;
            string column6Value = string.Empty;
            string column7Value = string.Empty;
            Dictionary<string, DeviceReport> terminals = null;
            
            // Eight names paired by position with cols2Array: Id takes "0", Codigo takes
            // column1Value, and names "1" to "6" take column2Value to column7Value.
            string[] cols1Array = {
				"Id",
				"Codigo", 
				"1", "2", "3", "4", "5", "6"};

			string[] cols2Array;
			
			// The status of the main query gates both the terminal load and the loop.
			bSucceed = !dr.HasErrors;
			
			if(bSucceed)
			{
				// Terminals are loaded only if the main query succeeded, so the dictionary is
				// filled whenever the loop runs.
				bSucceed = LoadTerminalList(out terminals);
			}
			
            // Read is evaluated before bSucceed, so a failure stops the loop at the next check.
            // Rows already written stay in the dataset, and the method returns false.
            while (dr.Read() && bSucceed)
            {
                // Rows for terminals missing from TERMINALES are skipped, so every dictionary
                // lookup below finds its key.
                if ( Privileges.IsInEmployees(dr.GetString("Codigo")) && terminals.ContainsKey(dr.GetString("IdTerminal")) )
                {
	                // Ordering by employee puts the employee in the first two columns and the
	                // terminal in the third; any other setting swaps them.
	                if (m_settings.GetSetting("OrdenarPor").Value == "Employee")
	                {
		                column1Value = dr.GetString("Codigo");
		                // The display name comes from ParseEmployeeName, which receives Nombre and
		                // Apellidos.
		                column2Value = IEmployeeManager.ParseEmployeeName(dr.GetString("Nombre"), dr.GetString("Apellidos"));
		                // Example: terminal T1 described as Main door becomes "T1 - Main door".
		                column3Value = dr.GetString("IdTerminal") + " - " + terminals[dr.GetString("IdTerminal")].Description;
		            }
		            else
		            {
		                // Terminal ordering puts the code and description in separate columns and
		                // joins the employee into one "code - name" text.
		                column1Value = dr.GetString("IdTerminal");
		                column2Value = terminals[dr.GetString("IdTerminal")].Description;
		                column3Value = dr.GetString("Codigo") + " - " + IEmployeeManager.ParseEmployeeName(dr.GetString("Nombre"), dr.GetString("Apellidos"));
		            }
	
	                // Column values 5..7 are passed by ref and carry over between rows, so
	                // SetGroup sets what each row shows; any false result ends the loop.
	                bSucceed = ReportUtil.SetGroup(dr.GetInt("Tipo"), dr.GetString("IdTerminal"), dr.GetString("Opcion1"), ref column5Value);
	                // Each later group is looked up only if the previous one succeeded.
	                if(bSucceed) bSucceed = ReportUtil.SetGroup(dr.GetInt("Tipo"), dr.GetString("IdTerminal"), dr.GetString("Opcion2"), ref column6Value);
	                if(bSucceed) bSucceed = ReportUtil.SetGroup(dr.GetInt("Tipo"), dr.GetString("IdTerminal"), dr.GetString("Opcion3"), ref column7Value);
					
                    if(terminals.ContainsKey(dr.GetString("IdTerminal")))
                    {
	                    // CheckTime terminals show a fixed text instead of the access type.
	                    if(terminals[dr.GetString("IdTerminal")].DeviceType != DeviceType.AttendanceOnly)
	                    {
		                    // The access type text comes from ReportUtil.SetType, which receives
		                    // the Tipo and Acceso fields of the row.
		                    column4Value = ReportUtil.SetType(dr.GetInt("Tipo"), dr.GetBool("Acceso"));
	                    }
	                    else 
	                    {
	                    	column4Value = Miscelanea.AccessCheck;
	                    }
			
	                    // Id is written as "0" on every row.
	                    cols2Array = new string[] {
	                        "0", column1Value, column2Value, column3Value, column4Value, column5Value, column6Value, column7Value };
					
	                    m_reportDataSet.Write(cols1Array, cols2Array);
	                }
	            }
            }

            // The reader is closed on every path, including after a failed SetGroup.
            dr.CloseReader();
            
            return bSucceed;
        }
                        			
        public override double RedrawReport()
        {
        	// All five columns are always shown, laid out left to right by their title widths.
        	double newLeft = ((StiSimpleText)m_report.CompiledReport.GetComponentByName("titCol1")).Left;
     
        	// Each column starts where the previous title ends. Example: titCol1 at 1 with title
        	// widths 3, 4, 2, 5 and 3 gives lefts 1, 4, 8, 10 and 15, and newLeft ends at 18.
        	for(int j = 0; j<ColumnCount; j++)
        	{
        		((StiText)m_report.CompiledReport.GetComponentByName("titCol" + (j+1))).Left = newLeft;
        		((StiText)m_report.CompiledReport.GetComponentByName("txtCol" + (j+1))).Left = newLeft;
                        	
    			((StiText)m_report.CompiledReport.GetComponentByName("titCol" + (j+1))).Enabled = true;
    			((StiText)m_report.CompiledReport.GetComponentByName("txtCol" + (j+1))).Enabled = true;
        		
       			newLeft += ((StiSimpleText)m_report.CompiledReport.GetComponentByName("titCol" + (j+1))).Width;
        	}
        	
            // Same 19-unit width rule as the employee report for choosing portrait or landscape.
            if (newLeft <= 19 && newLeft >= 0)
            {
            	// Traced with the widths above, 18 chooses portrait, while a total of 20 would
            	// choose landscape.
            	SetOrientation(Stimulsoft.Report.Components.StiPageOrientation.Portrait);
            	// The orientation stays selectable only when the portrait branch is taken.
            	m_enableOrientation = true;
            }
            else
            {
            	SetOrientation(Stimulsoft.Report.Components.StiPageOrientation.Landscape);
            	m_enableOrientation = false;
            }
            
            // Rendering comes after the column positions and the orientation are set, so the
            // rendered pages use them.
            m_report.Render(false);
            
            // The returned value is the right edge of the last column, in the same units as the
            // component positions.
            return newLeft;
        }
        
		/// <summary>
		/// Empty: no controls are moved when the orientation changes.
		/// </summary>
		protected override void RelocateControlsWithOrientation()
		{
		}
        
        protected override void SetLocalizedText()
        {
        	// Loaded before valCompany is built, since that value uses m_companyDescription.
        	GetCompanyDescriptionFromDatabase();

            // The base runs first, so any key it also sets is overwritten by the assignments
            // below.
            base.SetLocalizedText();

        	m_report["lblFrom"] = Reporte.From;
        	m_report["lblTo"] = Reporte.To;
	        m_report["Terminal"] = Reporte.Terminal;
	     	m_report["HasAccess"] = Miscelanea.HasAccess;
            m_report["Access1"] = Reporte.GroupTS1;
            m_report["Access2"] = Reporte.TimeSlot2;
            m_report["Access3"] = Reporte.TimeSlot3;
	        m_report["lblCompany"] = Reporte.Company;
	        m_report["valCompany"] = m_companyId + " - " + m_companyDescription;
	        m_report["lblDepartment"] = m_departmentLabel;
	        
            // When the setting is "All", valDepartment is not set here and keeps whatever value it
            // already had.
            if(m_settings.GetSetting("Departamento").Value != "All")
            {
            	m_report["valDepartment"] = GetDepartmentLabelFromDatabase(m_settings.GetSetting("Departamento").Value);
            }

	        m_report["lblCenter"] = m_centreLabel;
            
            if(m_settings.GetSetting("Centro").Value != "All")
            {
            	m_report["valCenter"] = GetCenterLabelFromDatabase(m_settings.GetSetting("Centro").Value);
            }
			
			// The result of the lookup, not the raw setting, is compared with "All", and the
			// lookup runs a second time to fill the value.
			if(GetEmployeeNameFromDatabase(m_settings.GetSetting("Desde").Value) != "All")
			{
            	m_report["From"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("Desde").Value);
			}
			else
			{
				m_report["From"] = TelneBex.Idioma.Reporte.All;
			}
			
			// "None" matches the single-employee case in GetEmployeeSelection, where Hasta "None"
			// means there is no upper bound.
			if(GetEmployeeNameFromDatabase(m_settings.GetSetting("Hasta").Value) != "None")
			{
				m_report["To"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("Hasta").Value);
			}
			else
			{
        		m_report["To"] = TelneBex.Idioma.Reporte.None;	
			}
        }

        private BD.IDB dr;
        private BD.IDB drAux;
        private const string user_dateKey = "{0};{1}";
        private const int m_firstCustomColumn = 3;
	}
}

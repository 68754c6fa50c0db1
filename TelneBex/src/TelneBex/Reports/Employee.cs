/*
 * Builds the employee listing report: it reads employee rows for one company, keeps those the user
 * may see, turns the columns the user picked into text values, and lays out the printed page. The
 * constructor loads the saved column choice, and SaveReport writes the report's general data,
 * filters and columns in one transaction. GetEmployeeSelection turns the stored settings into a
 * SQL condition that PrepareReportData applies before writing one data-set row per employee.
 * SetLocalizedText fills the labels and sets the ViewCols flags that RedrawReport then reads to
 * place visible columns left to right and pick the page orientation.
 */
namespace TelneBex.Reports
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	 
	using BD;
	using Stimulsoft.Report;
	using Stimulsoft.Report.Components;
	using Communication;
	using Utils;
	using Idioma;
	using ZallaTec;
	using NorreTra;
	using NorreTra.Reports;
	
	public class Employee : GeneralReport
	{
		/// <summary>
		/// Employee constructor
		/// </summary>
		public Employee(string companyId, string reportId, string ownerId) : base(companyId, reportId, ownerId)
		{
			// The two connections are kept as fields; drAux is reused by the date-count columns
			// for every employee in PrepareReportData.
			dr = IDB.Create();
			drAux = IDB.Create();
			m_reportType = EnumReports.Employee;
			m_columns = new EmployeeColumnModel(companyId, m_ownerId);
			// Loads the column selection saved under reportId, so an existing report opens with
			// the same custom columns.
			m_columns.LoadColumnsFromReport(reportId);
            // One visibility flag per title/text pair m_titleLbl1..m_titleLbl10 in the layout.
            m_viewCols = new bool[ColumnCount];    
		}
		
		/// <summary>
		/// Fixed at 10; RedrawReport walks this many column pairs and SetLocalizedText clears flags
		/// up to index 9.
		/// </summary>
		public int ColumnCount
        {
            get  
            {
                    return 10;
            }	
        }

        public override bool SaveReport()
        {
            bool bSucceed;
            IDB drSaving;
            // An empty or null id marks a report that has never been saved.
            bool newReport = string.IsNullOrEmpty(m_reportId);

            if (newReport)
            {
                // A new report gets the current tick count as its id, a long decimal number
                // string.
                m_reportId = DateTime.Now.Ticks.ToString();
            }

            drSaving = IDB.Create();
            // All three save steps share drSaving, so they belong to one transaction; each later
            // step runs only if the earlier ones succeeded.
            bSucceed = SaveGeneralReportData(drSaving, newReport);
            
            if (bSucceed)
            {
                bSucceed = SaveFilters(drSaving, newReport);
            }

            if (bSucceed)
            {
            	bSucceed = SaveColumns(drSaving, newReport);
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
                    // Clearing the id after a rollback makes a later save treat the report as new
                    // again instead of updating rows that were never committed.
                    m_reportId = null;
                }
            }

            return bSucceed;
        }
		
		public override void InitializeReport()
		{
            // The page layout comes from the embedded employeeReport resource.
            m_report.Load(TelneBex.Properties.Resources.employeeReport);
		}
		
		/// <summary>
		/// Returns the filter conditions joined with AND, or an empty string when no setting
		/// restricts the list, which makes PrepareReportData drop the WHERE clause.
		/// </summary>
		protected override string GetEmployeeSelection()
		{
			List<string> filters = new List<string>();
			
			string empFromFilter = m_settings.GetSetting("Desde").Value;
			string empToFilter = m_settings.GetSetting("Hasta").Value;
			string departmentFilter = m_settings.GetSetting("Departamento").Value;
			string centreFilter = m_settings.GetSetting("Centro").Value;
            string employeeSituationFilter = m_settings.GetSetting("SituacionEmpleado").Value;

			if(!string.IsNullOrEmpty(empFromFilter) && empFromFilter != "All")
			{
				// A "None" upper bound means a single employee: Desde "005" with Hasta "None"
				// gives e.Codigo = '005', while Hasta "020" gives the range '005' to '020'.
				if(!string.IsNullOrEmpty(empToFilter) && empToFilter == "None")
				{
					filters.Add("e.Codigo = '" + EscapeSql(empFromFilter) + "'");
				}
				else
				{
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
			
			// Only "Hired" and "Dismissed" add a condition; any other value leaves the active flag
			// unfiltered.
			if(!string.IsNullOrEmpty(employeeSituationFilter) && employeeSituationFilter != "All")
			{
				switch(employeeSituationFilter)
				{
					case "Hired":
						filters.Add("e.Activo = 1");
						break;
						
					case "Dismissed":
						filters.Add("e.Activo = 0");
						break;
				}
			}
			
			// For example a department D1 and "Hired" give "e.IdUbicacion = 'D1' AND e.Activo =
			// 1".
			return string.Join(" AND ", filters.ToArray());
		}
		
		protected override bool PrepareReportData()
		{
			BD.IDB dr = IDB.Create();
			bool bSucceed = false;
			List<ReportColumn> cols;

            // The data set is started before any Write call below.
            m_reportDataSet.Start(); 

            cols = m_columns.GetColumns();
			
			string filter = GetEmployeeSelection();
			
			if(filter != string.Empty)
			{
				// Table names carry the company id as a suffix, so company "01" reads EMPLEADOS01;
				// rows come sorted by employee code.
				dr.Query(string.Format("SELECT * FROM EMPLEADOS"+m_companyId+" e WHERE {0} ORDER BY e.Codigo ASC", filter));
			}
			else
			{
				dr.Query(string.Format("SELECT * FROM EMPLEADOS"+m_companyId+" e ORDER BY e.Codigo ASC"));
			}
				
			string codEmployee = string.Empty;
			string employeeName = string.Empty;
			string card = string.Empty;
			// Slot i holds the value of the i-th selected custom column; slots 1 to 8 go into the
			// output row and slot 0 is not written.
			string[] colValues = new string[9];
			// Field names of each data-set row; they pair position by position with cols2Array, so
			// "1" is the name, "2" the card, "3" to "10" the custom values and "11" the surname.
			string[] cols1Array = {
				"Id",
				"Codigo", 
				"1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11" };
			string[] cols2Array;
			BD.IDB drAux2 = IDB.Create();

			bSucceed = !dr.HasErrors;
			
			// Stops at the end of the employees or as soon as a lookup query reports an error.
			while(dr.Read() && bSucceed != false)
			{
				// Employees outside the user's privileges are skipped and produce no row.
				if ( Privileges.IsInEmployees(dr.GetString("Codigo")) )
				{				
				
					codEmployee = dr.GetString("Codigo");
					employeeName = IEmployeeManager.ParseEmployeeName(dr.GetString("Nombre"), dr.GetString("Apellidos"));
                    card = dr.GetString("Tarjeta");

					// Resets every slot so a lookup that finds nothing leaves an empty cell
					// instead of the previous employee's value.
					SetArrayElements(colValues, string.Empty);
					
					for(int index = 1; bSucceed && index < cols.Count + 1; index++)
                    {
                        // Each selected column carries a code "01" to "17" that chooses the
                        // employee field; an unknown code leaves the cell empty.
                        switch(cols[index-1].Info.Value)
						{
							case "01":
								colValues[index] = dr.GetString("Direccion");
								break;
								
							case "02":
								colValues[index] = dr.GetString("Poblacion");
								break;  
								
							case "03":
								colValues[index] = dr.GetString("Provincia");
								break; 
								
							case "04":
								colValues[index] = dr.GetString("CP");
								break; 
								
							case "05":
								colValues[index] = dr.GetString("Telefono");
								break;		
								
							case "06":
								colValues[index] = dr.GetString("NIF");
								break;	
								
							case "07":
								// The birth date is stored as text; an empty value stays empty,
								// otherwise it is parsed and shown as a short date in the current
								// culture.
								string date = dr.GetString("FechaNacimiento");
								colValues[index] = date;
								if(date != "")
					    		{
									colValues[index] = Conversor.StringToDate(date, true).ToShortDateString();
								}
								break;		
								
							case "08":
								colValues[index] = dr.GetString("Mail");
								break;
								
							case "09":
								// Codes 09 to 12 look up the referenced code in a company table
								// and show "Codigo - Descripcion"; no match leaves the cell empty.
								drAux2.Query("SELECT * FROM UBICACIONES" + m_companyId + " WHERE Codigo='" + EscapeSql(dr.GetString("IdUbicacion")) + "' ORDER BY Codigo ASC");
								if(drAux2.Read())
								{
									colValues[index] = drAux2.GetString("Codigo") + " - " + drAux2.GetString("Descripcion");
								}
								break;

                            case "10":
                                drAux2.Query("SELECT * FROM CENTROS" + m_companyId + " WHERE Codigo='" + EscapeSql(dr.GetString("IdCentro")) + "' ORDER BY Codigo ASC");
                                if (drAux2.Read())
                                {
                                    colValues[index] = drAux2.GetString("Codigo") + " - " + drAux2.GetString("Descripcion");
                                }
                                break;
                            
                            case "11":
								drAux2.Query("SELECT * FROM HORARIOS" + m_companyId + " WHERE Codigo='" + EscapeSql(dr.GetString("IdHorario")) + "' ORDER BY Codigo ASC");
								if(drAux2.Read())
								{
									colValues[index] = drAux2.GetString("Codigo") + " - " + drAux2.GetString("Descripcion");
								}
								break;
							
							case "12":
								drAux2.Query("SELECT * FROM CALENDARIO_PERFIL" + m_companyId + " WHERE Codigo='" + EscapeSql(dr.GetString("IdCalendario")) + "' ORDER BY Codigo ASC");
								if(drAux2.Read())
								{
									colValues[index] = drAux2.GetString("Codigo") + " - " + drAux2.GetString("Descripcion");
								}
								break;

                            case "13":
                                // Counts this employee's dated movements and reads their dates
                                // newest first. An even count shows the second newest date and an
                                // odd count the newest: with 4 dates d4 > d3 > d2 > d1 it shows
                                // d3, with 3 dates it shows d3, with none it stays empty.
                                long movementCount = IDB.Scalar(string.Format("SELECT Count(Fecha) FROM EMPLEADOS_ALTABAJA{0} WHERE IdEmpleado = '{1}'", m_companyId, EscapeSql(codEmployee)));
                                drAux.Query(string.Format("SELECT Fecha FROM EMPLEADOS_ALTABAJA{0} WHERE IdEmpleado = '{1}' ORDER BY Fecha DESC", m_companyId, EscapeSql(codEmployee)));

                                if (movementCount % 2 == 0)
                                {
                                    //par
                                    int j = 0;
                                    while (drAux.Read())
                                    {
                                        if (j == 1)
                                        {
                                            colValues[index] = Conversor.StringToDate(drAux.GetString("Fecha"), true).ToString("dd/MM/yyyy");
                                        }

                                        j++;

                                        if (j >= 2)
                                        {
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    //impar
                                    if (drAux.Read())
                                    {
                                        //first result
                                        colValues[index] = Conversor.StringToDate(drAux.GetString("Fecha"), true).ToString("dd/MM/yyyy");
                                    }
                                }           
                                break;

                            case "14":
                                // The reverse of code 13: an even count shows the newest date and
                                // an odd count the second newest. With 4 dates it shows d4, with 3
                                // it shows d2, and with a single date the loop finds no second
                                // row, so the cell stays empty.
                                movementCount = IDB.Scalar(string.Format("SELECT Count(Fecha) FROM EMPLEADOS_ALTABAJA{0} WHERE IdEmpleado = '{1}'", m_companyId, EscapeSql(codEmployee)));
                                drAux.Query(string.Format("SELECT Fecha FROM EMPLEADOS_ALTABAJA{0} WHERE IdEmpleado = '{1}' ORDER BY Fecha DESC", m_companyId, EscapeSql(codEmployee)));

                                if (movementCount % 2 == 0)
                                {
                                    //par
                                    if (drAux.Read())
                                    {
                                        //first result
                                        colValues[index] = Conversor.StringToDate(drAux.GetString("Fecha"), true).ToString("dd/MM/yyyy");
                                    }
                                }
                                else
                                {
                                    //impar
                                    int j = 0;
                                    while (drAux.Read())
                                    {
                                        if (j == 1)
                                        {
                                            colValues[index] = Conversor.StringToDate(drAux.GetString("Fecha"), true).ToString("dd/MM/yyyy");
                                        }
                                        j++;
                                        if (j >= 2)
                                        {
                                            break;
                                        }
                                    }
                                }  
                                break;		
							
							case "15":
								// The active flag becomes the localized yes or no text.
								if(dr.GetBool("Activo"))
								{
								
								colValues[index] = TelneBex.Idioma.Reporte.ActiveYes;
								}
								else
								{
									colValues[index] = TelneBex.Idioma.Reporte.ActiveNo;
								}
								break;	
		                    
		                    case "16":
		                    	// The value "None" means no responsible person and leaves the cell
		                    	// empty.
		                    	if(dr.GetString("IdResponsable") != "None")
			                    {
									colValues[index] = dr.GetString("IdResponsable");
								}
								break;	
								
							case "17":
								colValues[index] = dr.GetString("Tarjeta");
								break;
                        }
                    }
					
                    // The lookup reader is closed once per employee, and its error state decides
                    // whether the outer loop goes on; the current row is still written either way.
                    drAux2.CloseReader();
                    bSucceed = !drAux2.HasErrors;
					
                    cols2Array = new string[] {
                        "0", 
                        codEmployee,
                        employeeName, 
                        card,
                        colValues[1],
                        colValues[2],
                        colValues[3],
                        colValues[4],
                        colValues[5],
                        colValues[6],
                        colValues[7],
                        colValues[8],
                        dr.GetString("Apellidos") };
				
				    // Writes one data-set row for this employee.
				    m_reportDataSet.Write(cols1Array, cols2Array);
			    }
            }
 
            dr.CloseReader();
			
			// False when the employee query failed or a lookup reported an error.
			return bSucceed;
		}
				
		private void SetArrayElements(string[] szDatas, string szVal)
        {
            for (int i = 0; i < szDatas.Length; i++)
                szDatas[i] = szVal;
        }

		/// <summary>
		/// Doubles single quotes so the value can sit inside a '...' SQL literal, for example
		/// O'Neil becomes O''Neil; null is passed through.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

        public override double RedrawReport()
        {
        	// Columns are laid out from the current left edge of the first title label.
        	double newLeft = m_report.CompiledReport.GetComponentByName("m_titleLbl1").Left;
     
        	// Each pair is placed at the running position; hidden pairs are disabled and add no
        	// width. With widths 2, 3, hidden, 4 starting at 0, the lefts are 0, 2, 5, 5 and the
        	// result is 9.
        	for(int j = 0; j<ColumnCount; j++)
        	{
        		((StiText)m_report.CompiledReport.GetComponentByName("m_titleLbl" + (j+1))).Left = newLeft;
        		((StiText)m_report.CompiledReport.GetComponentByName("m_txtCol" + (j+1))).Left = newLeft;
                        	
    			((StiText)m_report.CompiledReport.GetComponentByName("m_titleLbl" + (j+1))).Enabled = ViewCols[j];
    			((StiText)m_report.CompiledReport.GetComponentByName("m_txtCol" + (j+1))).Enabled = ViewCols[j];
    			
    			if(ViewCols[j])
        		{
        			newLeft += ((StiSimpleText)m_report.CompiledReport.GetComponentByName("m_titleLbl" + (j+1))).Width;
        		}
        	}
        	
            // A total end position between 0 and 19 fits portrait and leaves the orientation
            // choice open; a wider layout forces landscape and blocks switching.
            if (newLeft <= 19 && newLeft >= 0)
            {
            	SetOrientation(Stimulsoft.Report.Components.StiPageOrientation.Portrait);
            	m_enableOrientation = true;
            }
            else
            {
            	SetOrientation(Stimulsoft.Report.Components.StiPageOrientation.Landscape);
            	m_enableOrientation = false;
            }
            
            // The compiled report is rendered again so the new positions and orientation take
            // effect.
            m_report.Render(false);
            
            return newLeft;
        }
        
		/// <summary>
		/// The two cases move the date and time fields by the same 7.5 in opposite directions.
		/// </summary>
		protected override void RelocateControlsWithOrientation()
		{
            switch (m_orientation)
            {
                case Stimulsoft.Report.Components.StiPageOrientation.Portrait:
                    // In portrait every component on the first page is stretched to the page width
                    // before the header fields move left.
                    foreach (StiComponent comp in ((StiContainer)m_report.CompiledReport.Pages[0]).Components)
                    {
                    	comp.Width			= PageWidth;                   	
					}
                    
                    ((StiText)m_report.CompiledReport.GetComponentByName("m_lblDate")).Left  = ((StiText)m_report.CompiledReport.GetComponentByName("m_lblDate")).Left - 7.5;
                    ((StiText)m_report.CompiledReport.GetComponentByName("m_dateTxt")).Left  = ((StiText)m_report.CompiledReport.GetComponentByName("m_dateTxt")).Left - 7.5;
                    ((StiText)m_report.CompiledReport.GetComponentByName("m_lblTime")).Left  = ((StiText)m_report.CompiledReport.GetComponentByName("m_lblTime")).Left - 7.5;
                    ((StiText)m_report.CompiledReport.GetComponentByName("m_timeTxt")).Left = ((StiText)m_report.CompiledReport.GetComponentByName("m_timeTxt")).Left - 7.5;

                    break;
    
                case Stimulsoft.Report.Components.StiPageOrientation.Landscape:
                    ((StiText)m_report.CompiledReport.GetComponentByName("m_lblDate")).Left += 7.5;
                    ((StiText)m_report.CompiledReport.GetComponentByName("m_dateTxt")).Left += 7.5;
				    ((StiText)m_report.CompiledReport.GetComponentByName("m_lblTime")).Left += 7.5;
				   	((StiText)m_report.CompiledReport.GetComponentByName("m_timeTxt")).Left += 7.5;

                    break; 
            }               	
		}
        
        protected override void SetLocalizedText()
        {
        	// The company description is fetched first because valCompany below is built from it.
        	GetCompanyDescriptionFromDatabase();
        	List<ReportColumn> cols = m_columns.GetColumns();
        	
            base.SetLocalizedText();
            
            m_report["lblFrom"] = Reporte.From;
            m_report["lblTo"] = Reporte.To;
            m_report["CodeTitle"] = Reporte.Code;
            m_report["CardTitle"] = Reporte.Card;
            m_report["NameTitle"] = Reporte.Name;
            
            // The sort setting becomes a column name such as "Col4" for "Surname".
            m_report["order"] = "Col"+ GetColumnOrder(m_settings.GetSetting("OrdenarPor").Value);
            
            m_report["lblCompany"] = Reporte.Company;
            m_report["valCompany"] = m_companyId + " - " + m_companyDescription;
            m_report["lblDepartment"] = m_departmentLabel;

            // The department and centre values are only filled when a specific one was chosen.
            if(m_settings.GetSetting("Departamento").Value != "All")
            {
            	m_report["valDepartment"] = GetDepartmentLabelFromDatabase(m_settings.GetSetting("Departamento").Value);
            }
            
            m_report["lblCenter"] = m_centreLabel;

            if(m_settings.GetSetting("Centro").Value != "All")
            {
            	m_report["valCenter"] = GetCenterLabelFromDatabase(m_settings.GetSetting("Centro").Value);
            }
			
			// The From and To texts compare the looked-up employee name with "All" and "None" and
			// fall back to the localized words.
			if(GetEmployeeNameFromDatabase(m_settings.GetSetting("Desde").Value) != "All")
			{
            	m_report["From"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("Desde").Value);
			}
			else
			{
				m_report["From"] =  TelneBex.Idioma.Reporte.All;
			}
			
			if(GetEmployeeNameFromDatabase(m_settings.GetSetting("Hasta").Value) != "None")
			{
				m_report["To"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("Hasta").Value);
			}
			else
			{
        		m_report["To"] = TelneBex.Idioma.Reporte.None;	
			}

            // Flags 0 and 1 are always on; custom columns follow from label m_firstCustomColumn.
            ViewCols[0] = true;
            ViewCols[1] = true;

            // Custom column i is titled on label m_titleLbl(i+3) and turns on flag i+2; with two
            // custom columns, labels 3 and 4 get titles and flags 2 and 3 are set.
            for (int i = 0; i < cols.Count; i++)
            {
                ((StiSimpleText)m_report.CompiledReport.GetComponentByName("m_titleLbl" + (i + m_firstCustomColumn).ToString())).TextValue = cols[i].Name;
				ViewCols[i + m_firstCustomColumn - 1] = true;
            }
 
            // Flags after the last custom column are cleared up to index 9, so with two custom
            // columns flags 4 to 9 are off.
            for (int i = m_firstCustomColumn + cols.Count - 1; i < 10; i++)
            {
            	ViewCols[i] = false;
            }
        }

        /// <summary>
        /// Maps the sort setting to a column number: "Code" gives "1", "Name" "2", "Surname" "4",
        /// and anything else falls back to "1".
        /// </summary>
        private string GetColumnOrder(string column)
		{
			switch(column)
			{
				case "Code":
					return "1";
				case "Name":
					return "2";
				case "Surname":
					return "4";
			}
			return "1";
		}
		
		private BD.IDB dr;
        private BD.IDB drAux;
        private const string user_dateKey = "{0};{1}";
        /// <summary>
        /// Label number of the first user-selected column; labels before it are fixed.
        /// </summary>
        private const int m_firstCustomColumn = 3;
	}
}

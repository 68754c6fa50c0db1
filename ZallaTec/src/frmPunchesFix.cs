/*
 * Lets a user correct an employee's punches around days listed as missing an exit, using one
 * shared form instance and one static PunchManager. Assigning MissingExits fills the left table,
 * and selecting a row there loads into the right table that employee's punches from the day before
 * to the day after. Edits, additions and deletions are tracked in three places: row Tag flags,
 * m_deletedChecks and modifiedValueDates. Accept runs FixChecks, which validates the rows, writes
 * updates, inserts and deletions with log entries, and then reprocesses each touched value date
 * through the manager. The right table's column indexes (0 icon, 1 date, 2 hour, 3 event, 4 value
 * date, 5 workday, 6 delete, 7 hidden sort key) come from the column order in InitializeComponent
 * and are used by every method.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NorreTra.Punches;
using CommonData.Enterprise;
using XPTable.Models;
using XPTable.Editors;
using XPTable.Sorting;
using TelneBex.Punches;
using Database.Enterprise.Punches;
using Utils;
using BD;
using Shared.Common.Builder;
using Database.Enterprise.Punches.Builder;
using ZallaTec;
using ExtensionMethods;

namespace ZallaTec
{
	/// <summary>
	/// Single-instance form: the instance lives in the static m_instance, and ClearInstance resets
	/// it so the next Open builds a new form.
	/// </summary>
	public class frmPunchesFix : TelneBex.EnterpriseTemplate
	{
		#region ATRIBUTOS PRIVADOS

		/// <summary>
		/// Punches from deleted rows that already existed in the database; FixChecks deletes them,
		/// and a non-empty list counts as unsaved changes.
		/// </summary>
		private List<SimplePunch> m_deletedChecks;
		/// <summary>
		/// Distinct value dates touched by edits, additions or deletions; ProcessChecks sorts them
		/// and reprocesses each one.
		/// </summary>
		private List<DateTime> modifiedValueDates;
		/// <summary>
		/// Set by GetValueDateChecks to one day before the selected missing date, e.g. a missing
		/// date of the 10th gives the 9th; this is the lower bound for value-date edits and for the
		/// add dialog.
		/// </summary>
		private DateTime selectionStart;
		/// <summary>
		/// One day after the selected missing date (the 11th in the same example); the upper bound
		/// for value-date edits and for the add dialog.
		/// </summary>
		private DateTime selectionEnd;
        /// <summary>
        /// Last list given to MissingExits; the left table is rebuilt from it.
        /// </summary>
        private static List<MissingExit> m_missingChecks;
		/// <summary>
		/// Shared by every instance; the constructor creates one only when CheckManager has not
		/// supplied one.
		/// </summary>
		private static PunchManager m_chMng;
		/// <summary>
		/// Index of the missing-exit row whose punches are loaded, or -1 when none; used to put the
		/// selection back when the user keeps unsaved changes.
		/// </summary>
		private int selectedRow;
		/// <summary>
		/// Lazily created by CreateInstance and cleared by ClearInstance.
		/// </summary>
		private static frmPunchesFix m_instance;

		#endregion
        private IContainer components;
        private DrasaNix.LiteButton m_cmdClose;
        private DrasaNix.LiteButton m_cmdAdd;
        private TableModel m_tmMissingChecks;
        private DrasaNix.LiteTable m_lvMissingPunches;
        private Label m_lblMisChecks;
        private DrasaNix.LiteTable m_lvFixedChecks;
        private TableModel m_tmFixChecks;
        private Label m_lblChecksBefAf;
        private DateTimeColumn m_colFixRealDate;
        private TimeColumn m_colFixHour;
        private DrasaNix.ImageComboItem m_comboItem1;
        private DrasaNix.ImageComboItem m_comboItem2;
        private DrasaNix.ImageComboItem m_comboItem3;
        private DrasaNix.LiteButton m_cmdAccept;
        private TextColumn chMissingEmployeeId;
        private DateTimeColumn chMissingDate;
        private ComboBoxColumn m_colFixIncidentId;
        private DateTimeColumn m_colFixValueDate;
        private ButtonColumn m_colFixRemoveRow;
        private ImageColumn m_colFixIcon;
		private TextColumn textColumn1;
		private ColumnModel m_colModelMissingChecks;
		private ComboBoxColumn m_colFixWorkday;
		private ColumnModel m_colModelFixChecks;
		private Label label1;
		
		#region PROPIEDADES PÚBLICAS DE SOLO ESCRITURA
		
		/// <summary>
		/// Rebuilds the missing-exits table; an entry whose employee the manager cannot find is
		/// skipped.
		/// </summary>
		public static List<MissingExit> MissingExits
		{
			set
			{
				m_missingChecks = value;
				
				// GetInstance runs before m_chMng is used below, so the constructor has created a
				// manager if none was set.
				GetInstance().m_lvMissingPunches.TableModel.Rows.Clear();
				foreach ( MissingExit currentMissing in m_missingChecks )
                {
                    NorreTra.EmployeeSpace.Employee emp = m_chMng.GetEmployee(currentMissing.EmployeeId);
                    if (emp != null)
                    {
                        Cell[] cellArr = new Cell[2];
                        // Text shows "id-name", and SelectedKey keeps the bare id that
                        // SelectionChanged reads back.
                        cellArr[0] = new Cell(currentMissing.EmployeeId + "-" + emp.Name);
                        cellArr[1] = new Cell(currentMissing.Date);
                        cellArr[0].SelectedKey = currentMissing.EmployeeId;

                        Row cur = new Row(cellArr);
                        GetInstance().m_lvMissingPunches.TableModel.Rows.Add(cur);
                    }
                }
				// Selecting the first row raises SelectionChanged, which loads that row's punches.
				if (GetInstance().m_lvMissingPunches.RowCount > 0)
				{
					GetInstance().m_lvMissingPunches.TableModel.Selections.SelectRow(0);
				}
				
			}
		}

		/// <summary>
		/// Lets the caller supply the manager; set it before the first instance exists, or the
		/// constructor creates its own.
		/// </summary>
		public static PunchManager CheckManager
		{
			set { m_chMng = value; }
		}

		#endregion
		
		#region PROPIEDADES PUBLICAS
		
		/// <summary>
		/// Shows the shared instance as a modal dialog.
		/// </summary>
		public static void Open()
		{
			CreateInstance();
			m_instance.ShowDialog();
		}
		
		/// <summary>
		/// Shows the shared instance as a child of the given MDI parent; a second call reuses and
		/// reactivates the same form.
		/// </summary>
		public static void Open(Form parent)
		{
			CreateInstance();
			m_instance.WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;
			m_instance.Show();
			m_instance.Activate();
		}
		
		/// <summary>
		/// Crea uan instancia de la clase de este formulario
		/// </summary>
		private static void CreateInstance()
		{
			// Only the first call builds the form; later calls return the same object until
			// ClearInstance runs.
			if (m_instance == null)
			{
				m_instance = new frmPunchesFix();				
			}
		}
		
		/// <summary>
		/// Obtiene la instancia de la clase frmPunchesFix
		/// </summary>
		/// <returns></returns>
		public static frmPunchesFix GetInstance()
		{
			CreateInstance();
			return m_instance;
		}
		
		#endregion
				
		#region MÉTODOS PRIVADOS
		
		/// <summary>
		/// Clear all references to current form instance to ensure that all resources are released.
		/// </summary>
		protected override void ClearInstance()
		{
			// After this, the next Open or GetInstance builds a fresh form.
			m_instance = null;
		}
		
		private frmPunchesFix()
		{
			InitializeComponent();
			
			// The designer adds two empty rows to each table model, so both are cleared before
			// use.
			m_tmFixChecks.Rows.Clear();
			m_tmMissingChecks.Rows.Clear();
			m_deletedChecks = new List<SimplePunch>();
			modifiedValueDates = new List<DateTime>();
			selectedRow = -1;
			
			// If StartManager fails, the error is shown but the manager is kept.
			if ( m_chMng == null )
			{
				m_chMng = new PunchManager(DrasaNix.Template.companyId ,ZallaTec.frmMain.GetInstance().DbManager);
				
				if ( m_chMng.StartManager(true) == false )
				{
					MessageBox.Show(BD.IDB.Err.Description , this.Text , System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
			
			// Adding punches needs the add privilege or root; GetValueDateChecks applies the same
			// rule again after each load.
			this.m_cmdAdd.Enabled = Privileges.ActivePrivileges.CanAddNewPunch || UserInfo.Root;
		}
		
		#endregion
		
		#region MANEJADORES DE EVENTOS
		
		/// <summary>
		/// Manejador del evento Click del botón Cerrar
		/// </summary>
		/// <param name="sender">Objeto que envía el manejador</param>
		/// <param name="e">Argumentos del evento</param>
		private void m_cmdClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		
		/// <summary>
		/// Manejador del evento Click del botón Añadir
		/// </summary>
		/// <param name="sender">Objeto que envía el manejador</param>
		/// <param name="e">Argumentos del evento</param>
		private void m_cmdAdd_Click(object sender, System.EventArgs e)
		{
			AddCheck();
		}
		
		/// <summary>
		/// Manejador del evento Click del botón Eliminar
		/// </summary>
		/// <param name="sender">Objeto que envía el manejador</param>
		/// <param name="e">Argumentos del evento</param>
		private void m_cmdRemove_Click(object sender, System.EventArgs e)
		{
			// Removes the first selected missing-exit row after the user confirms; nothing is
			// deleted from the database.
			int curIndex = GetInstance().m_lvMissingPunches.SelectedIndicies[0];
			
			if ( MessageBox.Show
					(ZallaTec.Idioma.MessageBoxText.DeleteCurrentRecord , this.Text , System.Windows.Forms.MessageBoxButtons.YesNo , System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes )
			{
				GetInstance().m_lvMissingPunches.TableModel.Rows.RemoveAt(curIndex);
			}
		}
		
		/// <summary>
		/// Manejador del evento BeginEditing de la lista de Fichajes corregidos
		/// </summary>
		/// <param name="sender">Objeto que envía el manejador</param>
		/// <param name="e">Argumentos del evento</param>
		private void m_lvFixedChecks_BeginEditing(object sender, XPTable.Events.CellEditEventArgs e)
		{
			// Refills the combo editor each time editing starts, so the choices follow the loaded
			// employee.
			if ( e.Editor is ComboBoxCellEditor )
			{
				string sqlStatement;
				IDB idb = IDB.Create();
				ComboBoxCellEditor cmbEditor = (ComboBoxCellEditor)e.Editor;
				cmbEditor.ClearItems();
				// Column 5 is the workday column. The employee's schedule code is looked up first,
				// then that schedule and its variant and rotating child schedules are listed. If
				// no schedule row is found, the second query is not run.
				if ( e.Column == 5 ) // Plantilla
				{
					sqlStatement = string.Format( "SELECT h.Codigo FROM HORARIOS{0} h INNER JOIN EMPLEADOS{0} e ON e.IdHorario = h.Codigo WHERE e.Codigo = '{1}'", DrasaNix.Template.companyId, EscapeSqlValue(code) );
					idb.Query( sqlStatement );
					if ( idb.Read() )
					{
						sqlStatement = string.Format(	
												"SELECT h.Codigo, h.Descripcion " +
												" FROM HORARIOS{0} h " +
												"WHERE " +
												"h.Codigo = '{1}' " +
												"OR " +
												"h.Codigo IN (SELECT IdHorario " +
												"FROM HORARIO_VARIANTES{0} v " +
												"WHERE v.IdHorarioPadre = '{1}') " +
												"OR " +
												"h.Codigo IN (SELECT IdHorario " +
												"FROM HORARIO_ROTATIVOS{0} r " +
												"WHERE r.IdHorarioPadre = '{1}')",
												DrasaNix.Template.companyId, EscapeSqlValue(idb.GetString("Codigo")));
						// The reader is closed before the same IDB object runs the second query.
						idb.CloseReader();
						idb.Query(sqlStatement);
					}
				}
				else
				{
					// The other combo column is column 3, the event, whose items come from the
					// shared combo manager.
					idb = LiteControls.Forms.FormattedFormTemplate.ComboManager.GetReader(NorreTra.Databases.ComboItems.IncidenciasHoraspunches);
				}
				
				while ( idb.Read() )
				{
					// The key is the code and the shown text is "code-description".
					cmbEditor.AddItem(idb.GetString("Codigo") , idb.GetString("Codigo") + "-" + idb.GetString("Descripcion"));
				}
				idb.CloseReader();
				// Errors are checked only after the reader is closed, and shown once.
				if ( idb.HasErrors )
				{
					MessageBox.Show(BD.IDB.Err.Description , this.Text , System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Seleccionar la fecha del individuo al que se corresponde al tipo de marcación
		/// </summary>
		private void m_lvMissingPunches_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			// Si la fila seleccionada es la que ya está seleccionada salimos sin más
			if ( e.NewSelectedIndicies.Length > 0 && e.NewSelectedIndicies[ 0 ] == this.selectedRow )
				return;

			// Preguntamos si se quieren ignorar las modificaciones sin guardar antes de cargar
			// las marcaciones del día a modificar
			if ( this.IgnoreUnsavedChanges() == false )
			{
				// Putting back the old row raises SelectionChanged again, but the first check
				// returns at once because the index equals selectedRow.
				this.m_tmMissingChecks.Selections.SelectRow( selectedRow );
				return;
			}
			
			if ( e.NewSelectedIndicies.Length == 0)
			{
				// An empty selection clears the right table and disables Add and Accept.
				ClearFixedCheks(true);
				return;
			}
			
			this.selectedRow = e.NewSelectedIndicies[0];
			
			// Column 0's SelectedKey holds the employee id set by the MissingExits setter; column
			// 1 holds the missing date.
			string employeeId = this.m_tmMissingChecks[ e.NewSelectedIndicies[ 0 ], 0 ].SelectedKey;
			DateTime valueDate = (DateTime)this.m_tmMissingChecks[ e.NewSelectedIndicies[0] , 1 ].Data;
			// A window of one day either side: a missing date of 10 March sends 9 March and 11
			// March to the query.
			string startDate = Conversor.DateToString( valueDate.AddDays( -1 ) );
			string endDate = Conversor.DateToString( valueDate.AddDays( +1 ) );
			
			GetValueDateChecks( employeeId , valueDate , startDate , endDate );
		}

		/// <summary>
		/// Manejador del evento EditingStopped de la lista de Fichajes corregidos
		/// </summary>
		/// <param name="sender">Objeto que envía el manejador</param>
		/// <param name="e">Argumentos del evento</param>
		private void m_lvFixedChecks_EditingStopped(object sender, XPTable.Events.CellEditEventArgs e)
		{
			// A new value date must stay inside selectionStart..selectionEnd and keep value dates
			// in order down the chronologically sorted table. For example, with value dates 9, 10
			// and 10, changing the last row to the 9th is rejected because it is earlier than the
			// row above.
			if ( e.Column == 4 ) // Se ha modificado la fecha de Valor
			{
				if ( ( e.Editor as DateTimeCellEditor ).calendar.Value < this.selectionStart ||
					 ( e.Editor as DateTimeCellEditor ).calendar.Value > this.selectionEnd )
				{
					e.Cancel = true;
					return;
				}
				
				// Si sólo existe una marcación no realizamos ningún control de fechas
				if ( this.m_tmFixChecks.Rows.Count > 1 )
				{
					// Comprobar si el valor está correcto (Si existe) con respecto a los existentes
					if (e.Row == 0) // Primera fila de marcaciones
					{
						if ( this.m_tmFixChecks[1 , 4].Data != null &&
							 ( e.Editor as DateTimeCellEditor ).calendar.Value > (DateTime)this.m_tmFixChecks[1 , 4].Data )
						{
							e.Cancel = true;
						}
					}
					else
					{
						if ( e.Row == this.m_tmFixChecks.Rows.Count - 1 ) // Última fila de marcaciones
						{
							if ( this.m_tmFixChecks[ e.Row - 1, 4 ].Data != null &&
								( e.Editor as DateTimeCellEditor ).calendar.Value < (DateTime)this.m_tmFixChecks[ e.Row - 1, 4 ].Data )
							{
								e.Cancel = true;
							}
						}
						else // Resto
						{
							// Middle row: the value must be no earlier than the row above and no
							// later than the row below. A neighbour with no value date is not
							// checked.
							if ( this.m_tmFixChecks[ e.Row - 1, 4 ].Data != null &&
								( e.Editor as DateTimeCellEditor ).calendar.Value < (DateTime)this.m_tmFixChecks[ e.Row - 1, 4 ].Data ||
								this.m_tmFixChecks[ e.Row + 1, 4 ].Data != null &&
								 ( e.Editor as DateTimeCellEditor ).calendar.Value > (DateTime)this.m_tmFixChecks[ e.Row + 1, 4 ].Data)
							{
								e.Cancel = true;
							}
						}
					}
					
					if ( e.Cancel ) // Cancelamos la edición
					{
						return;
					}
				}
			}
			
			// Generar etiqueta de ordenación de las marcaciones
			switch ( e.Column )
			{
				case 1: // Fecha
					this.m_tmFixChecks[ e.Row, 7 ].Text =	Conversor.DateToString( ( e.Editor as DateTimeCellEditor ).calendar.Value ) +
															";" + Conversor.TimeToString( (TimeSpan)this.m_tmFixChecks[ e.Row, 2 ].Data );
					break;
				case 2: // Hora
					this.m_tmFixChecks[ e.Row, 7 ].Text =	Conversor.DateToString( (DateTime)this.m_tmFixChecks[ e.Row, 1 ].Data  ) +
															";" + Conversor.TimeToString( ( e.Editor as TimeCellEditor ).Value );
					break;
				default:
					this.m_tmFixChecks[ e.Row, 7 ].Text =	Conversor.DateToString( (DateTime)this.m_tmFixChecks[ e.Row, 1 ].Data  ) +
															";" + Conversor.TimeToString( (TimeSpan)this.m_tmFixChecks[ e.Row, 2 ].Data );
					break;
			}
			
			// Marks the row dirty for IgnoreUnsavedChanges and FixChecks.
			this.m_tmFixChecks.Rows[ e.Row ].Tag = true; // Se ha modificado el fichaje
			
			// Ordenar las marcaciones
			this.m_lvFixedChecks.Sort( 7 , SortOrder.Ascending );
			
			// 1880 is a sentinel for "no value date". The first real value date differs from it
			// and starts a new group, and every row without a value date shares the sentinel
			// group.
			DateTime lastDate = new DateTime(1880 , 1 , 1);
			DateTime curDate = new DateTime(1880 , 1 , 1);
			Color[] evenOddColors = new Color[]{Color.FromArgb(235 , 235 , 235) , Color.White};
			int evenOddTable = 0;
			int indexDay = 0;
			bool correctWorkdays = true;
			NorreTra.Workday.WorkdayData wkData = default(NorreTra.Workday.WorkdayData);
			// Repaints groups of consecutive rows that share a value date: colours alternate
			// gray/white per group, and icons alternate entry/exit inside a group. The loop stops
			// early if a workday query fails.
			for ( int i = 0 ; correctWorkdays && i < this.m_lvFixedChecks.RowCount ; i++ )
			{
				// The question mark marks a row with no value date; the value date being edited is excluded.
				if ( this.m_tmFixChecks[ i, 4 ].Data == null && this.m_tmFixChecks[ i, 4 ] != e.Cell )
				{
					m_tmFixChecks[ i, 0 ].Image = Properties.Resources.interrogacion;
					curDate = new DateTime(1880 , 1 , 1);
				}
				else
					if ( this.m_tmFixChecks[ i, 4 ] == e.Cell )
					{
						curDate = ((DateTimeCellEditor)e.Editor).calendar.Value;
					}
					else
						if ( this.m_tmFixChecks[ i, 4 ].Data != null )
						{
							curDate = (DateTime)this.m_tmFixChecks[ i, 4].Data;
						}
				
				string workdayId = string.Empty;
				string wkName = string.Empty;
				bool wkControlsAll = false;
                
                // workdayId and wkName are reset for every row and set only here, so only the
                // first row of a group shows the workday key and text. Later rows of the group get
                // an empty cell.
                if ( curDate != lastDate )
				{					
					lastDate = curDate;
					indexDay = 0;
					evenOddTable++;
					evenOddTable %= 2;
					// The workday is looked up in the closure for the group's value date and the
					// loaded employee in code.
					correctWorkdays = GetValueDateWorkday(lastDate, this.code, out workdayId);
					if (!string.IsNullOrEmpty(workdayId))
                    {
                        m_chMng.GetWorkday(workdayId, out wkData);
						wkName = workdayId + "-" + wkData.Description;
					}

					// With no closure workday, the workday cell stays enabled so the user can pick
					// one.
					wkControlsAll = string.IsNullOrEmpty(workdayId) ? true : false;
				}
				
				this.m_tmFixChecks[ i , 5].Enabled = workdayId != string.Empty; // Plantilla
				if (wkControlsAll)
				{
					this.m_tmFixChecks[i, 5].Enabled = true;
				}
				this.m_tmFixChecks[ i , 5].Text = wkName != "-" && wkName != "" ? wkName : "";
				this.m_tmFixChecks[ i , 5].SelectedKey = workdayId;
				this.m_tmFixChecks.Rows[ i ].BackColor = evenOddColors[ evenOddTable ];
				indexDay++;
				// Odd positions within a group get the entry icon and even positions the exit
				// icon, e.g. four punches show entry, exit, entry, exit.
				this.m_tmFixChecks[ i, 0 ].Image = indexDay % 2 == 1 ? Properties.Resources.horario_entradas : Properties.Resources.horario_salida;
			}
		}

		/// <summary>
		/// Eliminar fila de marcación de la lista de marcaciones corregidas
		/// </summary>
		private void m_lvFixedChecks_CellButtonClicked(object sender, XPTable.Events.CellButtonEventArgs e)
		{
			// Column 6 holds the delete button; the clicked row's index goes to DeleteItem.
			DeleteItem(e.Cell.Row.Index);
		}

		/// <summary>
		/// Guardar las modificaciones de los fichajes corregidos
		/// </summary>
		private void m_cmdAccept_Click(object sender, EventArgs e)
		{
			// Validates, saves, deletes and reprocesses; see FixChecks.
			this.FixChecks();
		}
		
		/// <summary>
		/// Manejador del evento FormClosing del formulario
		/// </summary>
		/// <param name="sender">Objeto que envía el manejador</param>
		/// <param name="e">Argumentos del evento</param>
		private void frmChecksFix_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is cancelled unless nothing is pending or the user agrees to discard it.
			e.Cancel = this.IgnoreUnsavedChanges() == false;
		}
		
		#endregion
		
		#region MÉTODOS INTERNOS
		
		/// <summary>
		/// Duplica las comillas simples del valor para poder incluirlo en una consulta
		/// </summary>
		/// <param name="value">Valor a incluir en la consulta</param>
		/// <returns>El valor con las comillas simples duplicadas</returns>
		private static string EscapeSqlValue(string value)
		{
			// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g.
			// O'Neil becomes O''Neil. Null stays null.
			return value == null ? null : value.Replace("'", "''");
		}
		
		/// <summary>
		/// Obtiene la incidencia de horario en la fecha de valor dada por parámetros, si
		/// no tiene entonces devuelve una cadena vacía
		/// </summary>
		/// <param name="valueDate">Fecha de valor a controlar si tiene una incidencia de horario</param>
		/// <param name="employeeId">Código del individuo</param>
		/// <param name="workdayId">Incidencia de horario, o cadena vacía si no tiene</param>
		/// <returns>Verdadero si la consulta se ha realizado sin errores, falso en caso contrario</returns>
		private bool GetValueDateWorkday(DateTime valueDate , string employeeId , out string workdayId)
		{
			// Reads Incidencia from the first closure row for this employee and date whose TipoDia
			// starts with H; with no row the out value is empty. Returns false only when the query
			// reported errors, which stops the repaint loops.
			IDB idb = IDB.Create();

			idb.Query(	string.Format(
						"SELECT Incidencia " +
						"FROM CIERRE{0} " +
						"WHERE IdEmpleado = '{1}' " +
						"AND Fecha = '{2}' " +
						"AND TipoDia LIKE 'H%'" , DrasaNix.Template.companyId , EscapeSqlValue(employeeId) , Conversor.DateToString(valueDate)));

			if ( idb.Read() )
			{
				workdayId = idb.GetString("Incidencia");
			}
			else {
				workdayId = string.Empty;
			}
			idb.CloseReader();
			
			return idb.HasErrors == false;
		}
		
		/// <summary>
		/// Añadir una nueva marcación
		/// </summary>
		private void AddCheck()
		{
			// Guards the same rule that enables the Add button.
			if ( Privileges.ActivePrivileges.CanAddNewPunch == false && UserInfo.Root == false )
			{
				return;
			}
			
			if ( this.m_lvMissingPunches.SelectedItems == null || this.m_lvMissingPunches.SelectedItems.Length == 0 )
			{
				MessageBox.Show
					(Idioma.MessageBoxText.SelectValueDate, this.Text , MessageBoxButtons.OK , MessageBoxIcon.Information);
				return;
			}
			
			// Limits the add dialog to the loaded window, defaults it to the missing date, and
			// locks it to the loaded employee.
			frmPunchesAdd.GetInstance().m_dtDate.MaxDate = this.selectionEnd;
			frmPunchesAdd.GetInstance().m_dtDate.MinDate = this.selectionStart;
			frmPunchesAdd.GetInstance().m_dtDate.Value = (DateTime)this.m_lvMissingPunches.SelectedItems[ 0 ].Cells[ 1 ].Data;
			frmPunchesAdd.GetInstance().m_cmbEmployee.SelectItem(code);
			frmPunchesAdd.GetInstance().m_cmbEmployee.Enabled = false;

			ReturnedCheck newCheck = frmPunchesAdd.Open();
			
			// A punch with the same date and hour as an existing row is refused, and nothing is
			// added.
			if ( newCheck != null && this.CheckExists( newCheck.Date , newCheck.Time ) )
			{
				MessageBox.Show
					(Idioma.MessageBoxText.DateTimeCannotMatch, this.Text , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				return;
			}
			if (newCheck != null)
			{
				// Builds the same eight-cell layout as GetValueDateChecks. Cell 0's Tag stays
				// null, which tells FixChecks to insert, and the value date starts null until
				// DecideBestFittingValueDate fills it.
				Row row = new Row();
				row.Cells.Add(new Cell(string.Empty));
				row.Cells.Add(new Cell(newCheck.Date));
				row.Cells[ 1 ].Tag = newCheck.Date;
				row.Cells.Add(new Cell(newCheck.Time));
				row.Cells[ 2 ].Tag = newCheck.Time;
				row.Cells.Add(new Cell(newCheck.EventId + " - " + m_chMng.GetEvent( newCheck.EventId).Description));
				row.Cells[ 3 ].SelectedKey = newCheck.EventId;
				row.Cells[ 3 ].Tag = newCheck.EventId;
				row.Cells[0].Image = Properties.Resources.interrogacion;
				row.Cells.Add(new Cell((string)null));
				row.Cells[ 4 ].Tag = null;
				Cell dummyCell = new Cell(string.Empty);
				row.Cells.Add(dummyCell);
				row.Cells.Add(new Cell(string.Empty , Properties.Resources.del_button));
				row.Cells.Add(new Cell(Conversor.DateToString( newCheck.Date ) + ";" +
									   Conversor.TimeToString( newCheck.Time , true )));
				row.ForeColor = Color.Blue;
				this.m_tmFixChecks.Rows.Add(row);
				// Sorting before taking the row's index gives DecideBestFittingValueDate its
				// chronological neighbours.
				this.m_lvFixedChecks.Sort( 7 , SortOrder.Ascending );
				DecideBestFittingValueDate( this.m_tmFixChecks.Rows.IndexOf( row ) );
				PaintValueDateOddAndEvent();
			}
		}
		
		/// <summary>
		/// Control si ya existe el fichaje cuya fecha y hora son las dadas como argumento
		/// </summary>
		/// <param name="date">Fecha de la marcación</param>
		/// <param name="time">Hora de la marcación</param>
		/// <returns>Verdader si ya existe la marcación, falso en caso contrario</returns>
		private bool CheckExists(DateTime date , TimeSpan time)
		{
			bool exists = false;
			// Linear scan over the Data of the date and hour columns; it stops at the first match.
			for ( int i = 0 ; exists == false && i < this.m_tmFixChecks.Rows.Count ; i++ )
			{
				exists =	(DateTime)this.m_tmFixChecks[ i , 1 ].Data == date &&
							(TimeSpan)this.m_tmFixChecks[ i , 2 ].Data == time;
			}
			return exists;
		}
		
		/// <summary>
		/// Obtiene todos los fichajes cuya fecha de valor se encuentre entre las
		/// fechas marcadas por los parámetros y las lista en el control de
		/// fichajes corregidos de la interfaz, también los fichajes no cerrados
		/// cuya fecha se encuentre entre dichas fechas
		/// </summary>
		/// <param name="employeeId">Código del individuo al que pertenecen las marcaciones</param>
		/// <param name="valueDate">Fecha de valor</param>
		/// <param name="startDate">Fecha de inicio</param>
		/// <param name="endDate">Fecha de fin</param>
		private void GetValueDateChecks(string employeeId , DateTime valueDate , string startDate , string endDate)
		{
			// Clears the table and pending state, then loads punches whose value date is in the
			// window, plus unclosed punches whose real date is in the window. The query orders
			// them by date and hour.
			Color[] evenOddColors = new Color[]{Color.FromArgb(235 , 235 , 235) , Color.White};
			string valueDateStr = string.Empty;
			string workdayId;
			string workdayName;
			int indexDay = 0;
			int evenOddTable = 0;
			bool correctWorkdays = true;
			
			this.m_cmdAdd.Enabled = Privileges.ActivePrivileges.CanAddNewPunch || UserInfo.Root;
			this.m_cmdAccept.Enabled = true;
            
			ClearFixedCheks();
			
			IDB idb = IDB.Create();
			// code is set here and used by every later query, save and reprocess for this form.
			code = employeeId;
			
			idb.Query(	string.Format(
							"SELECT IdEmpleado, Fecha, Hora, FechaOriginal, HoraOriginal, IdIncidencia, FechaValor, IdTerminal, Cerrado, [Virtual]" +
							" FROM FICHAJES{0} " +
							"WHERE IdEmpleado = '{1}' " +
							"AND ((FechaValor >= '{2}' " +
							"AND FechaValor <= '{3}') " +
							"OR (Fecha >= '{2}' " +
							"AND Fecha <= '{3}' " +
							"AND Cerrado = 0)) " +
							"ORDER BY Fecha, Hora" , new object[] { DrasaNix.Template.companyId, EscapeSqlValue(employeeId) , startDate , endDate }));
			
			NorreTra.Workday.WorkdayData wkData = default(NorreTra.Workday.WorkdayData);
			// Stops loading after a failed workday query; the rows read so far stay in the table.
			while ( correctWorkdays && idb.Read() )
			{
				workdayName = string.Empty;
				workdayId = string.Empty;
				
				// Consecutive rows with the same FechaValor string form one group. Each group
				// flips the colour and looks up its workday once, so only its first row carries
				// workday text and key.
				if (valueDateStr != idb.GetString("FechaValor"))
				{		
					valueDateStr = idb.GetString("FechaValor");
					evenOddTable++;
					evenOddTable %= 2;

					// A punch with no value date gets no workday lookup and is shown with the
					// question-mark icon.
					if ( valueDateStr != string.Empty )
					{
						correctWorkdays = GetValueDateWorkday(Conversor.StringToDate(valueDateStr) , employeeId , out workdayId);
						m_chMng.GetWorkday(workdayId, out wkData);
						workdayName = workdayId + "-" + wkData.Description;
					}

					indexDay = 0;
				}
				
				indexDay++;
				Row row = new Row();
				row.BackColor = evenOddColors[ evenOddTable ];
				// false means unmodified; edits, additions and deletions change it.
				row.Tag = false; // Todavía no se han modificado marcaciones
				
				row.Cells.Add(new Cell(string.Empty));
				row.Cells.Add( new Cell(Conversor.StringToDate(idb.GetString("Fecha"))));
				// Keeps a SimplePunch built from the current reader row; FixChecks updates or
				// deletes through this object.
				row.Cells[ 0 ].Tag = CreateCheckTag( idb );
				row.Cells[ 1 ].Tag = Conversor.StringToDate(idb.GetString("Fecha"));
				// Date and hour are editable only with the change-date-time privilege or root; the
				// event column uses its own privilege.
				row.Cells[ 1 ].Enabled = Privileges.ActivePrivileges.CanChangePunchDateTime || UserInfo.Root;
				row.Cells.Add( new Cell(Conversor.StringToTime(idb.GetString("Hora"), true)));
				row.Cells[ 2 ].Tag = Conversor.StringToTime(idb.GetString("Hora"), true);
				row.Cells[ 2 ].Enabled = Privileges.ActivePrivileges.CanChangePunchDateTime || UserInfo.Root;
				row.Cells.Add( new Cell(idb.GetString("IdIncidencia") + " - " + m_chMng.GetEvent( idb.GetString("IdIncidencia") ).Description ));
				row.Cells[ 3 ].SelectedKey = idb.GetString("IdIncidencia");
				row.Cells[ 3 ].Tag = idb.GetString("IdIncidencia");
				row.Cells[ 3 ].Editable = Privileges.ActivePrivileges.CanChangePunchEvent || UserInfo.Root;
				if ( idb.GetString("FechaValor") != string.Empty )
				{
					row.Cells.Add(new Cell(Conversor.StringToDate(idb.GetString("FechaValor"))));
					row.Cells[ 4 ].Tag = Conversor.StringToDate(idb.GetString("FechaValor"));
					row.Cells[ 0 ].Image = indexDay % 2 == 1 ? Properties.Resources.horario_entradas : Properties.Resources.horario_salida;
				}
				else
				{
					row.Cells[ 0 ].Image = Properties.Resources.interrogacion;
					row.Cells.Add( new Cell((string)null) );
					row.Cells[ 4 ].Tag = null;
				}
				
				row.Cells.Add(new Cell(workdayName , workdayId));
				row.Cells[ 5 ].Enabled = workdayId != string.Empty;
				row.Cells.Add(new Cell(string.Empty , Properties.Resources.del_button));
				row.Cells[ 6 ].Enabled = Privileges.ActivePrivileges.CanAddNewPunch || UserInfo.Root;
				// The sort key is built from the raw database strings.
				row.Cells.Add(new Cell(idb.GetString("Fecha") + ";" + idb.GetString("Hora")));
				
				this.m_tmFixChecks.Rows.Add( row );
			}
			idb.CloseReader();
			if (idb.HasErrors)
			{
				MessageBox.Show( BD.IDB.Err.Description , this.Text , MessageBoxButtons.OK , MessageBoxIcon.Error);
				return;
			}
			
			// The window is set only after a load without errors; on error the earlier values
			// remain.
			this.selectionStart = valueDate.AddDays( -1 );
			this.selectionEnd = valueDate.AddDays( 1 );
		}
		
		/// <summary>
		/// Crea la etiqueta del fichaje dado como parámetro
		/// </summary>
		/// <param name="dr">Fichaje original</param>
		/// <returns>La etiqueta es la object del Cell de la columna de Estados asociada al fichaje original</returns>
		private SimplePunch CreateCheckTag( IDB dr )
		{
            bool? enableOperations = false;
            // Builds the SimplePunch kept in cell 0's Tag from the reader's current row.
            return PunchBuilderManager.CreateSimplePunch(dr, null, true, null, false, enableOperations).Build();
        }

		/// <summary>
		/// Retorna si se quieren descartar los cambios sin guardar o no
		/// </summary>
		/// <returns>Verdadero si se quieren descartar los cambios, falso en caso contrario</returns>
		public bool IgnoreUnsavedChanges()
		{
			// Pending changes are any queued deletion or any row whose Tag is true. With none, the
			// method returns true without asking.
			bool verifyIgnore = this.m_deletedChecks.Count > 0;
			
			// Buscamos si hay modificaciones no guardadas
			for ( int i = 0 ;  verifyIgnore == false && i < this.m_tmFixChecks.Rows.Count ;  i++ )
			{
				verifyIgnore = (bool)this.m_tmFixChecks.Rows[ i ].Tag;
			}
			
			return verifyIgnore ? MessageBox.Show(Idioma.MessageBoxText.UnsavedChanges,	this.Text , MessageBoxButtons.YesNo , MessageBoxIcon.Question) == DialogResult.Yes : true;
		}
		
		/// <summary>
		/// Elimina el elemento de la fila dada como parámetro de la lista de las marcaciones corregidas
		/// </summary>
		/// <param name="row">Fila a eliminar</param>
		private void DeleteItem( int row )
		{
			// An existing punch is queued for deletion, and its original value date is recorded so
			// that day is reprocessed. A new row is simply removed.
			if ( this.m_tmFixChecks[ row, 0 ].Tag != null )
			{
				this.m_deletedChecks.Add((SimplePunch)this.m_tmFixChecks[ row, 0 ].Tag);
			}
			if ( this.m_tmFixChecks[ row, 4 ].Tag != null )
			{
				this.AddModifiedValueDate((DateTime)this.m_tmFixChecks[ row, 4 ].Tag);
			}
			
			this.m_lvFixedChecks.TableModel.Rows.RemoveAt( row );
			PaintValueDateOddAndEvent();
		}
		
		/// <summary>
		/// Establece la mejor fecha de valor basado en la distancia temporal entre la nueva
		/// marcación y las marcaciones más cercanas que tengan fecha de valor asignada
		/// </summary>
		private void DecideBestFittingValueDate( int row )
		{
			// Gives a newly added row a value date copied from a neighbour, Tag included. The
			// first row copies row 1, the last row copies the row above, and a middle row copies
			// the nearer neighbour, with a tie going to the row below. For example, previous
			// 08:00, new 12:00 and next 17:00 give 4h < 5h, so the row above wins. A lone row, or
			// a neighbour without a value date, leaves it null.
			if ( this.m_tmFixChecks.Rows.Count != 1 )
			{
				if ( row == 0 ) // Primera fila de marcaciones
				{
					this.m_tmFixChecks[ row , 4 ].Data = this.m_tmFixChecks[ 1 , 4 ].Data;
					this.m_tmFixChecks[ row , 4 ].Tag = this.m_tmFixChecks[ 1 , 4 ].Tag;
				}
				else
					if ( row == this.m_tmFixChecks.Rows.Count - 1 ) // Última fila de marcaciones
					{
						this.m_tmFixChecks[ row , 4 ].Data = this.m_tmFixChecks[ row - 1, 4 ].Data;
						this.m_tmFixChecks[ row , 4 ].Tag = this.m_tmFixChecks[ row - 1, 4 ].Tag;
					}
					else
					{
						// Obtenemos la distancia entre los marcajes que están al rededor del seleccionado
						DateTime diffPastTime;
						DateTime diffFutureTime;
						diffPastTime =	Conversor.MergeDateTime
							( (DateTime)this.m_tmFixChecks[ row - 1, 1].Data , (TimeSpan)this.m_tmFixChecks[ row - 1, 2].Data );
						diffFutureTime =	Conversor.MergeDateTime
							( (DateTime)this.m_tmFixChecks[ row + 1, 1].Data , (TimeSpan)this.m_tmFixChecks[ row + 1, 2].Data );
						DateTime currentCheckTime = Conversor.MergeDateTime
							( (DateTime)this.m_tmFixChecks[ row, 1 ].Data , (TimeSpan)this.m_tmFixChecks[ row, 2 ].Data );
						
						if ( ( currentCheckTime - diffPastTime) < ( diffFutureTime - currentCheckTime ) )
						{
							this.m_tmFixChecks[ row , 4 ].Data = this.m_tmFixChecks[ row - 1 , 4 ].Data;
							this.m_tmFixChecks[ row , 4 ].Tag = this.m_tmFixChecks[ row - 1 , 4 ].Tag;
						}
						else
						{
							this.m_tmFixChecks[ row , 4 ].Data = this.m_tmFixChecks[ row + 1 , 4 ].Data;
							this.m_tmFixChecks[ row , 4 ].Tag = this.m_tmFixChecks[ row + 1 , 4 ].Tag;
						}
					}
			}
			// The row is marked modified even when no value date could be chosen.
			this.m_tmFixChecks.Rows[ row ].Tag = true; // Se ha modificado el fichaje
		}

		/// <summary>
		/// Comprueba si las filas de la lista de fichajes corregidos son pares o impares
		/// para ponerles icono correspondiente, repinta las filas que pertenecen al mismo
		/// día según la fecha de valor
		/// </summary>
		private void PaintValueDateOddAndEvent()
		{
			// Same grouping, colouring and icon rules as the EditingStopped loop, but read only
			// from cell Data; called after an add or delete.
			DateTime curDate = new DateTime( 1880 , 1 , 1 );
			DateTime lastDate = new DateTime( 1880 , 1 , 1 );
			Color[] evenOddColors = new Color[]{Color.FromArgb(235 , 235 , 235) , Color.White};
			bool correctWorkdays = true;
			int evenOddTable = 0;
			int indexDay = 0;
			NorreTra.Workday.WorkdayData wkData = default(NorreTra.Workday.WorkdayData);
			
			// Pintar las filas de las marcaciones
			for ( int i = 0 ; correctWorkdays && i < this.m_tmFixChecks.Rows.Count ; i++ )
			{
				string workdayId = string.Empty;
				string wkName = string.Empty;
                bool wkControlsAll;
                // A row without a value date shows the question mark and joins the sentinel group.
                if ( this.m_tmFixChecks[ i, 4 ].Data == null)
				{
					m_tmFixChecks[ i, 0 ].Image = Properties.Resources.interrogacion;
					curDate = new DateTime(1880 , 1 , 1);
				}
				else
				{
					curDate = (DateTime)this.m_tmFixChecks[ i, 4].Data;
				}
				
				wkControlsAll = false;
				if ( curDate != lastDate )
				{
					lastDate = curDate;
					indexDay = 0;
					evenOddTable++;
					evenOddTable %= 2;
					correctWorkdays = GetValueDateWorkday(lastDate, this.code, out workdayId);
                    m_chMng.GetWorkday(workdayId, out wkData);
					wkName = workdayId + " - " + wkData.Description;
					wkControlsAll = string.IsNullOrEmpty(workdayId) ? true : false;
				}
				
				this.m_tmFixChecks[ i, 5 ].Enabled = workdayId != string.Empty; // Plantilla
				if (wkControlsAll)
				{
					this.m_tmFixChecks[ i, 5 ].Enabled = true;
				}
				
				this.m_tmFixChecks[ i, 5 ].Text = wkName != "-" && wkName != "" ? wkName : "";
				this.m_tmFixChecks[ i, 5 ].SelectedKey = workdayId;
				this.m_tmFixChecks.Rows[ i ].BackColor = evenOddColors[ evenOddTable ];
				
				indexDay++;
                // Only rows with a value date get an entry/exit icon, so the question mark stays
                // on the others.
                if (this.m_tmFixChecks[ i, 4 ].Data != null)
                {
                    this.m_tmFixChecks[i, 0].Image = indexDay % 2 == 1 ? Properties.Resources.horario_entradas : Properties.Resources.horario_salida;
                }
			}
		}
		
		/// <summary>
		/// Incorpora una nueva fecha de valor modificada si esta fecha no estaba anteriormente
		/// en la lista de fechas de valor modificadas
		/// </summary>
		/// <param name="newDate">Nueva fecha de valor a incorporar en la lista de fechas modificadas</param>
		private void AddModifiedValueDate(DateTime newDate)
		{
			// Linear search, so each date is stored once.
			bool newDateNotFound = true;
			for ( int i = 0 ; newDateNotFound && i < modifiedValueDates.Count ; i++)
			{
				newDateNotFound = modifiedValueDates[ i ] != newDate;
			}
			
            if (newDateNotFound)
            {
				modifiedValueDates.Add(newDate);                
            }
		}
		
		/// <summary>
		/// Guardar los fichajes corregidos
		/// </summary>
		private void FixChecks()
		{
			// Each loop is guarded by correctSettings, so the first failure in validation, saving,
			// deleting or logging stops the steps that follow.
			bool correctSettings = this.ValidSettings();
			string curDate , curTime , curEventId;
			
			// Guardar los fichajes modificados y añadidos
			for ( int i = 0 ; correctSettings && i < this.m_tmFixChecks.Rows.Count ; i++)
			{
				// Si se ha modificado ...
				if ( (bool)this.m_tmFixChecks.Rows[ i ].Tag )
				{
					// Añadir las fechas de valor modificadas a la lista de fechas de valor modificadas
					
					if ( this.m_tmFixChecks[ i, 4 ].Tag != null )
					{
						this.AddModifiedValueDate( (DateTime)this.m_tmFixChecks[ i, 4 ].Tag );
					}
					this.AddModifiedValueDate( (DateTime)this.m_tmFixChecks[ i, 4 ].Data );
					curDate = Conversor.DateToString( (DateTime)this.m_tmFixChecks[ i, 1 ].Data );
					curTime = Conversor.TimeToString( (TimeSpan)this.m_tmFixChecks[ i, 2 ].Data , true);
					curEventId = this.m_tmFixChecks[ i, 3 ].SelectedKey;
					
					// Si el fichaje es uno que ya existia, de ser así actualizamos el fichaje,
					// en caso contrario insertamos uno nuevo
					if ( this.m_tmFixChecks[ i, 0 ].Tag != null )
					{
						SimplePunch originalCheck = (SimplePunch)this.m_tmFixChecks[ i, 0 ].Tag;
						string originalData = originalCheck.ToXml(false);						

						correctSettings = originalCheck.SavePunch(null,DrasaNix.Template.companyId) != CommonData.Enterprise.SavePunchResult.EQUAL_PUNCH_REGISTERED;
						if ( correctSettings )
						{
							originalCheck.Date = (DateTime)this.m_tmFixChecks[ i, 1 ].Data;
							originalCheck.Time = (TimeSpan)this.m_tmFixChecks[ i, 2 ].Data;
							originalCheck.EventId = this.m_tmFixChecks[ i, 3 ].SelectedKey;
							originalCheck.DeviceId = CommonData.Constants.Constants.DefaultValues.ManualCheck;

							correctSettings = LogManager.Save(	this.code, DrasaNix.Template.companyId, DateTime.Now,	BrabeTro.LogMsg.UpdatePunch,
																originalData , originalCheck.ToXml(false), string.Empty);
						}
					}
					else
					{
						// A new punch is saved from the row's strings as a manual punch. The
						// SimplePunch built afterwards is used only for the log entry.
						correctSettings = m_chMng.SaveSimplePunch(true , this.code , curDate , curTime , curEventId , CommonData.Constants.Constants.DefaultValues.ManualCheck , 0 ) != CommonData.Enterprise.SavePunchResult.EQUAL_PUNCH_REGISTERED;
						if ( correctSettings )
						{
							string employeeId = this.code;
							string deviceId = CommonData.Constants.Constants.DefaultValues.ManualCheck;
							string eventId = curEventId;
							SimplePunch newCheck = PunchBuilderManager.CreateSimplePunch(employeeId, deviceId, null, Shared.Common.DateExtension.ToDatabaseString((DateTime)this.m_tmFixChecks[i, 1].Data), ((TimeSpan)this.m_tmFixChecks[i, 2].Data).ToDatabaseString(), null, null, eventId, null, null, true, true).Build();
							correctSettings = LogManager.Save(this.code, DrasaNix.Template.companyId, DateTime.Now, BrabeTro.LogMsg.UpdatePunch, newCheck.ToXml(true) , 
																			newCheck.ToXml(false), string.Empty);
						}
					}
				}
			}
			
			// Eliminar los fichajes eliminados
			for ( int i = 0 ; correctSettings && i < this.m_deletedChecks.Count ; i++ )
			{
				SimplePunch delPunch = this.m_deletedChecks[ i ];
				
				correctSettings = delPunch.DeletePunch(DrasaNix.Template.companyId);
				if ( correctSettings )
				{
					correctSettings = LogManager.Save(	this.code , DrasaNix.Template.companyId , DateTime.Now,
														BrabeTro.LogMsg.UpdatePunch , delPunch.ToXml(false) ,
														delPunch.ToXml(true),
														string.Empty);
				}
			}
			
			// Procesar los fichajes del empleado
			if ( correctSettings )
			{
				correctSettings = this.ProcessChecks();
			}
			
			if ( correctSettings )
			{
				// Señalizar la falta de marcaciones corregida
				this.m_lvMissingPunches.SelectedItems[ 0 ].ForeColor = Color.FromArgb( 83 , 126 , 230) ;
				
				// Clearing selections also disables Add and Accept until another missing-exit row
				// is selected.
				this.ClearFixedCheks(true);
				return;
			}
			
			// IDB.Err.Description carries either a database error or the message ValidSettings
			// set.
			MessageBox.Show( BD.IDB.Err.Description , this.Text , MessageBoxButtons.OK , MessageBoxIcon.Error);
		}
		
		/// <summary>
		/// Walks the table once with j across the sorted modified value dates and collects, for
		/// each date, the punches whose value date equals it. Rows with earlier value dates that
		/// were not modified are passed over. The list and the workday key are then handed to the
		/// manager. It relies on value dates rising down the table, which the EditingStopped checks
		/// keep.
		/// </summary>
		private bool ProcessChecks()
		{
			bool correctSettings = true;
			List<SimplePunch> currentChecks = new List<SimplePunch>();
			int j = 0;
			SimplePunch curCheck;
			string eventId = string.Empty;
			
			// Ordenar fechas de valor modificado
			this.modifiedValueDates.Sort();
			
			// Procesar empleado por fecha de valor modificado
			for ( int i = 0 ; correctSettings && i < this.modifiedValueDates.Count ; i++ )
			{
				currentChecks.Clear();
				eventId = string.Empty;
				// j is not reset between dates, so each row is visited at most once; the casts
				// rely on ValidSettings having rejected rows with no value date.
				while ( j < this.m_tmFixChecks.Rows.Count && this.modifiedValueDates[ i ] >= (DateTime)this.m_tmFixChecks[ j, 4 ].Data)
				{
					if ( this.modifiedValueDates[ i ] == (DateTime)this.m_tmFixChecks[ j, 4 ].Data )
					{
						if (!string.IsNullOrEmpty(m_tmFixChecks[j, 5].SelectedKey))
						{
							// eventId keeps its value from the last row of this date that had a
							// non-empty workday key; for a date without such a row it stays empty
							// and the closure decides the workday.
							eventId = m_tmFixChecks[j, 5].SelectedKey;
						}
						// An existing row supplies its SimplePunch from cell 0, including any
						// fields FixChecks just updated.
						if ( this.m_tmFixChecks[ j, 0 ].Tag != null ) // Si ya existía el fichaje...
						{
							curCheck = (SimplePunch)this.m_tmFixChecks[ j, 0 ].Tag;
						}
						else // Nuevo fichaje
						{
							// A new row is rebuilt from the Data of the date and hour cells, which
							// holds any edit made after AddCheck, as FixChecks stored it.
							DateTime curDateAndTime = Conversor.MergeDateTime( (DateTime)this.m_tmFixChecks[ j, 1 ].Data , (TimeSpan)this.m_tmFixChecks[ j, 2 ].Data );
							string curEventId = this.m_tmFixChecks[ j, 3 ].SelectedKey;

							// A new row gets a manual punch whose date-time fields all use the
							// merged date and hour.
							curCheck = PunchBuilderManager.CreateSimplePunch(code, CommonData.Constants.Constants.DefaultValues.ManualCheck, null, curDateAndTime, curDateAndTime, curDateAndTime, curEventId, false, false).Build();
						}
						
						currentChecks.Add( curCheck );
					}
					j++;
				}
				
				// Counts virtual punches modulo 2. If that count is odd or any virtual punch was
				// modified, every punch in the list is made non-virtual. For example, 3 virtual
				// punches give 1, so all are cleared.
				int checksCount = currentChecks.Count(x => x.Virtual) % 2;
				var exist = currentChecks.Any(x => x.IsModified && x.Virtual);
				if (checksCount == 1 | exist)
				{
					currentChecks.ForEach(x => x.Virtual = false);
				}
				// eventId is the workday key found in this date's rows, or empty.
				correctSettings = m_chMng.ProcessPunches( code , eventId , modifiedValueDates[ i ] , currentChecks );
			}

			return correctSettings;
		}
		
		/// <summary>
		/// Comprueba si las configuraciones de las marcaciones corregidas es la correcta
		/// </summary>
		/// <returns>Verdadero si la configuración es la correcta, falso en caso contrario</returns>
		private bool ValidSettings()
		{
			bool correctSettings = true;
			int checkIndex = 0;
			string valueDate = string.Empty;
			
			// Si existe sólo una marcación ...
			if ( this.m_tmFixChecks.Rows.Count == 1 )
			{
				correctSettings = false;
				IDB.Err.Description = Idioma.MessageBoxText.CannotLeaveOddChecks;
			}
			
			// Controlar que las marcaciones tengan fecha de valor
			// y que los días sean todos pares
			int i = 0;
			for ( ; correctSettings && i < this.m_tmFixChecks.Rows.Count ; i++)
			{
				if ( this.m_tmFixChecks[ i, 4].Data == null )
				{
					correctSettings = false;
					IDB.Err.Description = Idioma.MessageBoxText.CannotLeaveDayWithoutValueDate;
				}
				else
				{
					// At each group change, the previous group's count must be even. The first row
					// passes because checkIndex starts at 0.
					if ( valueDate != Conversor.DateToString( (DateTime)this.m_tmFixChecks[ i, 4].Data ) )
					{
						correctSettings = checkIndex % 2 == 0;						
						valueDate = Conversor.DateToString( (DateTime)this.m_tmFixChecks[ i, 4].Data );
						checkIndex = 0;
						if ( correctSettings == false )
						{
							IDB.Err.Description = Idioma.MessageBoxText.CannotLeaveOddChecks;
						}
					}
					checkIndex++;					
					NorreTra.Event eventAux=m_chMng.GetEvent(this.m_tmFixChecks[ i, 3].SelectedKey);
					// Odd positions (1st, 3rd…) are entries and even positions are exits;
					// declining the prompt stops validation.
					if ( checkIndex % 2 == 1 && eventAux.EventType == EventType.Output )
					{
						if (MessageBox.Show(string.Format(Idioma.MessageBoxText.EntryCheckWithExitIncident , ("0000-" + m_chMng.GetEvent("0000").Description))
							,this.Text , MessageBoxButtons.YesNo , MessageBoxIcon.Question) == DialogResult.No)
						{
							correctSettings = false;
							IDB.Err.Description = Idioma.MessageBoxText.ProcessCancelledByUser;
						}						
					}
					else
						if ( checkIndex % 2 == 0 && eventAux.EventType == EventType.Input )
						{
							if (MessageBox.Show(Idioma.MessageBoxText.ExitCheckWithEntryIncident
								,this.Text , MessageBoxButtons.YesNo , MessageBoxIcon.Question) == DialogResult.No)
							{
								correctSettings = false;
								IDB.Err.Description = Idioma.MessageBoxText.ProcessCancelledByUser;
							}
						}
				}
			}
			
			if ( correctSettings )
			{
				try {
					// With an empty table the loop never runs and index i - 1 is -1, so the
					// exception path reports EmptySelection.
					correctSettings = valueDate == Conversor.DateToString( (DateTime)this.m_tmFixChecks[ i - 1, 4].Data );
				} catch (Exception)
				{
					IDB.Err.Description = Idioma.MessageBoxText.EmptySelection;
					correctSettings = false;
				}
				
				// The last group must hold an even number of punches too
				if ( correctSettings && checkIndex % 2 != 0 )
				{
					correctSettings = false;
					IDB.Err.Description = Idioma.MessageBoxText.CannotLeaveOddChecks;
				}
			}
			
			return correctSettings;
		}
				
		/// <summary>
		/// Limpia las fechas modificadas, las marcaciones a eliminar y las marcaciones corregidas
		/// </summary>
		private void ClearFixedCheks()
		{
			// Clears pending state and rows but keeps selections and button states; used when a
			// new set of punches is loaded.
			ClearFixedCheks(false);
		}
		
		/// <summary>
		/// Limpia las fechas modificadas, las marcaciones a eliminar y las marcaciones corregidas
		/// </summary>
		/// <param name="clearSelections">Si es cierto limpia todas las selecciones de los controles, 
		/// en caso contrario no limpia ninguna seleccion</param>
		private void ClearFixedCheks(bool clearSelections)
		{
			// Pending deletions and value dates are dropped with the rows, so nothing from a
			// previous load can be saved later.
			this.modifiedValueDates.Clear();
			this.m_deletedChecks.Clear();
			this.m_tmFixChecks.Rows.Clear();
			
			if ( clearSelections )
			{
				// Resetting selectedRow makes the next selection of any row load its punches.
				this.selectedRow = -1;
				this.m_cmdAccept.Enabled = false;
				this.m_cmdAdd.Enabled = false;
				this.m_tmFixChecks.Selections.Clear();
				this.m_tmMissingChecks.Selections.Clear();
			}
		}

		#endregion

		#region Vistual Sudio 2008 Code


		/// <summary>
		/// Disposes the designer container when disposing, then the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds both tables and wires their events. The order of m_colModelFixChecks fixes the
		/// column indexes 0–7 used throughout, with textColumn1 as the hidden sort key in column 7.
		/// The two designer rows added to each model are cleared by the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPunchesFix));
			XPTable.Models.Row row2 = new XPTable.Models.Row();
			XPTable.Models.Row row3 = new XPTable.Models.Row();
			XPTable.Models.Row row4 = new XPTable.Models.Row();
			XPTable.Models.Row row5 = new XPTable.Models.Row();
			this.m_comboItem1 = new DrasaNix.ImageComboItem();
			this.m_comboItem2 = new DrasaNix.ImageComboItem();
			this.m_comboItem3 = new DrasaNix.ImageComboItem();
			this.m_lvMissingPunches = new DrasaNix.LiteTable();
			this.m_colModelMissingChecks = new XPTable.Models.ColumnModel();
			this.chMissingEmployeeId = new XPTable.Models.TextColumn();
			this.chMissingDate = new XPTable.Models.DateTimeColumn();
			this.m_tmMissingChecks = new XPTable.Models.TableModel();
			this.m_lblMisChecks = new System.Windows.Forms.Label();
			this.m_lvFixedChecks = new DrasaNix.LiteTable();
			this.m_colModelFixChecks = new XPTable.Models.ColumnModel();
			this.m_colFixIcon = new XPTable.Models.ImageColumn();
			this.m_colFixRealDate = new XPTable.Models.DateTimeColumn();
			this.m_colFixHour = new XPTable.Models.TimeColumn();
			this.m_colFixIncidentId = new XPTable.Models.ComboBoxColumn();
			this.m_colFixValueDate = new XPTable.Models.DateTimeColumn();
			this.m_colFixWorkday = new XPTable.Models.ComboBoxColumn();
			this.m_colFixRemoveRow = new XPTable.Models.ButtonColumn();
			this.textColumn1 = new XPTable.Models.TextColumn();
			this.m_tmFixChecks = new XPTable.Models.TableModel();
			this.m_lblChecksBefAf = new System.Windows.Forms.Label();
			this.m_cmdAccept = new DrasaNix.LiteButton();
			this.m_cmdAdd = new DrasaNix.LiteButton();
			this.m_cmdClose = new DrasaNix.LiteButton();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_lvMissingPunches)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_lvFixedChecks)).BeginInit();
			this.SuspendLayout();
			// 
			// m_comboItem1
			// 
			this.m_comboItem1.Image = null;
			resources.ApplyResources(this.m_comboItem1, "m_comboItem1");
			this.m_comboItem1.Key = "0";
			// 
			// m_comboItem2
			// 
			this.m_comboItem2.Image = null;
			resources.ApplyResources(this.m_comboItem2, "m_comboItem2");
			this.m_comboItem2.Key = "1";
			// 
			// m_comboItem3
			// 
			this.m_comboItem3.Image = null;
			resources.ApplyResources(this.m_comboItem3, "m_comboItem3");
			this.m_comboItem3.Key = "2";
			// 
			// m_lvMissingPunches
			// 
			resources.ApplyResources(this.m_lvMissingPunches, "m_lvMissingPunches");
			this.m_lvMissingPunches.AlternatingRowColor = System.Drawing.Color.LightGray;
			this.m_lvMissingPunches.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_lvMissingPunches.ColumnModel = this.m_colModelMissingChecks;
			this.m_lvMissingPunches.FullRowSelect = true;
			this.m_lvMissingPunches.GridLines = XPTable.Models.GridLines.None;
			this.m_lvMissingPunches.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lvMissingPunches.HScroll = false;
			this.m_lvMissingPunches.Name = "m_lvMissingPunches";
			this.m_lvMissingPunches.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvMissingPunches.TableModel = this.m_tmMissingChecks;
			this.m_lvMissingPunches.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvMissingPunches.VScroll = true;
			this.m_lvMissingPunches.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_lvMissingPunches_SelectionChanged);
			// 
			// m_colModelMissingChecks
			// 
			this.m_colModelMissingChecks.Columns.AddRange(new XPTable.Models.Column[] {
            this.chMissingEmployeeId,
            this.chMissingDate});
			this.m_colModelMissingChecks.HeaderHeight = 28;
			// 
			// chMissingEmployeeId
			// 
			this.chMissingEmployeeId.CanChangeVisibility = false;
			this.chMissingEmployeeId.DataType = XPTable.Editors.Input.Text;
			this.chMissingEmployeeId.Editable = false;
			this.chMissingEmployeeId.IsNullable = false;
			this.chMissingEmployeeId.MaximumWidth = 1024;
			this.chMissingEmployeeId.MaxLength = 255;
			this.chMissingEmployeeId.MinimumWidth = 150;
			this.chMissingEmployeeId.Separator = XPTable.Editors.Character.FullStop;
			resources.ApplyResources(this.chMissingEmployeeId, "chMissingEmployeeId");
			this.chMissingEmployeeId.Width = 175;
			// 
			// chMissingDate
			// 
			this.chMissingDate.ApplyEnterpriseStyle = true;
			this.chMissingDate.CanChangeVisibility = false;
			this.chMissingDate.CustomDateTimeFormat = "dd/MM/yyyy";
			this.chMissingDate.DateTimeFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.chMissingDate.Editable = false;
			this.chMissingDate.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
			this.chMissingDate.MaximumWidth = 140;
			this.chMissingDate.MinDate = new System.DateTime(0L);
			this.chMissingDate.MinimumWidth = 100;
			this.chMissingDate.ShowYear = false;
			resources.ApplyResources(this.chMissingDate, "chMissingDate");
			this.chMissingDate.Width = 120;
			// 
			// m_tmMissingChecks
			// 
			this.m_tmMissingChecks.RowHeight = 25;
			row2.ChildIndex = 0;
			row3.ChildIndex = 0;
			this.m_tmMissingChecks.Rows.AddRange(new XPTable.Models.Row[] {
            row2,
            row3});
			// 
			// m_lblMisChecks
			// 
			resources.ApplyResources(this.m_lblMisChecks, "m_lblMisChecks");
			this.m_lblMisChecks.BackColor = System.Drawing.Color.Transparent;
			this.m_lblMisChecks.Name = "m_lblMisChecks";
			// 
			// m_lvFixedChecks
			// 
			resources.ApplyResources(this.m_lvFixedChecks, "m_lvFixedChecks");
			this.m_lvFixedChecks.AlternatingRowColor = System.Drawing.Color.LightGray;
			this.m_lvFixedChecks.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_lvFixedChecks.ColumnModel = this.m_colModelFixChecks;
			this.m_lvFixedChecks.FullRowSelect = true;
			this.m_lvFixedChecks.GridLines = XPTable.Models.GridLines.None;
			this.m_lvFixedChecks.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lvFixedChecks.HScroll = false;
			this.m_lvFixedChecks.Name = "m_lvFixedChecks";
			this.m_lvFixedChecks.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvFixedChecks.TableModel = this.m_tmFixChecks;
			this.m_lvFixedChecks.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_lvFixedChecks.VScroll = true;
			this.m_lvFixedChecks.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvFixedChecks_CellButtonClicked);
			this.m_lvFixedChecks.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvFixedChecks_BeginEditing);
			this.m_lvFixedChecks.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvFixedChecks_EditingStopped);
			// 
			// m_colModelFixChecks
			// 
			this.m_colModelFixChecks.Columns.AddRange(new XPTable.Models.Column[] {
            this.m_colFixIcon,
            this.m_colFixRealDate,
            this.m_colFixHour,
            this.m_colFixIncidentId,
            this.m_colFixValueDate,
            this.m_colFixWorkday,
            this.m_colFixRemoveRow,
            this.textColumn1});
			this.m_colModelFixChecks.HeaderHeight = 28;
			// 
			// m_colFixIcon
			// 
			this.m_colFixIcon.Alignment = XPTable.Models.ColumnAlignment.Center;
			this.m_colFixIcon.CanChangeVisibility = false;
			this.m_colFixIcon.DrawText = false;
			this.m_colFixIcon.MaximumWidth = 18;
			this.m_colFixIcon.MinimumWidth = 18;
			this.m_colFixIcon.Sortable = false;
			resources.ApplyResources(this.m_colFixIcon, "m_colFixIcon");
			this.m_colFixIcon.Width = 18;
			// 
			// m_colFixRealDate
			// 
			this.m_colFixRealDate.ApplyEnterpriseStyle = true;
			this.m_colFixRealDate.CanChangeVisibility = false;
			this.m_colFixRealDate.CustomDateTimeFormat = "dd/MM/yyyy";
			this.m_colFixRealDate.DateTimeFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.m_colFixRealDate.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
			this.m_colFixRealDate.MaximumWidth = 110;
			this.m_colFixRealDate.MinDate = new System.DateTime(0L);
			this.m_colFixRealDate.MinimumWidth = 80;
			this.m_colFixRealDate.ShowYear = false;
			this.m_colFixRealDate.Sortable = false;
			resources.ApplyResources(this.m_colFixRealDate, "m_colFixRealDate");
			this.m_colFixRealDate.Width = 95;
			// 
			// m_colFixHour
			// 
			this.m_colFixHour.CanChangeVisibility = false;
			this.m_colFixHour.Format = "hh:mm:ss";
			this.m_colFixHour.IsNullable = false;
			this.m_colFixHour.MaximumWidth = 1024;
			this.m_colFixHour.MinimumWidth = 60;
			this.m_colFixHour.Sortable = false;
			resources.ApplyResources(this.m_colFixHour, "m_colFixHour");
			this.m_colFixHour.Width = 65;
			// 
			// m_colFixIncidentId
			// 
			this.m_colFixIncidentId.ApplyEnterpriseStyle = true;
			this.m_colFixIncidentId.CanChangeVisibility = false;
			this.m_colFixIncidentId.MaximumWidth = 140;
			this.m_colFixIncidentId.MinimumWidth = 110;
			this.m_colFixIncidentId.Sortable = false;
			resources.ApplyResources(this.m_colFixIncidentId, "m_colFixIncidentId");
			this.m_colFixIncidentId.Width = 130;
			// 
			// m_colFixValueDate
			// 
			this.m_colFixValueDate.ApplyEnterpriseStyle = true;
			this.m_colFixValueDate.CanChangeVisibility = false;
			this.m_colFixValueDate.CustomDateTimeFormat = "dd/MM/yyyy";
			this.m_colFixValueDate.DateTimeFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.m_colFixValueDate.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
			this.m_colFixValueDate.MaximumWidth = 120;
			this.m_colFixValueDate.MinDate = new System.DateTime(0L);
			this.m_colFixValueDate.MinimumWidth = 80;
			this.m_colFixValueDate.ShowYear = false;
			this.m_colFixValueDate.Sortable = false;
			resources.ApplyResources(this.m_colFixValueDate, "m_colFixValueDate");
			this.m_colFixValueDate.Width = 95;
			// 
			// m_colFixWorkday
			// 
			this.m_colFixWorkday.ApplyEnterpriseStyle = true;
			this.m_colFixWorkday.CanChangeVisibility = false;
			this.m_colFixWorkday.MaximumWidth = 140;
			this.m_colFixWorkday.MinimumWidth = 120;
			this.m_colFixWorkday.Sortable = false;
			resources.ApplyResources(this.m_colFixWorkday, "m_colFixWorkday");
			this.m_colFixWorkday.Width = 130;
			// 
			// m_colFixRemoveRow
			// 
			this.m_colFixRemoveRow.CanChangeVisibility = false;
			this.m_colFixRemoveRow.MaximumWidth = 25;
			this.m_colFixRemoveRow.MinimumWidth = 25;
			this.m_colFixRemoveRow.Sortable = false;
			resources.ApplyResources(this.m_colFixRemoveRow, "m_colFixRemoveRow");
			this.m_colFixRemoveRow.Width = 25;
			// 
			// textColumn1
			// 
			this.textColumn1.CanChangeVisibility = false;
			this.textColumn1.DataType = XPTable.Editors.Input.Text;
			this.textColumn1.IsNullable = false;
			this.textColumn1.MaximumWidth = 1024;
			this.textColumn1.MaxLength = 255;
			this.textColumn1.MinimumWidth = 16;
			this.textColumn1.Separator = XPTable.Editors.Character.FullStop;
			resources.ApplyResources(this.textColumn1, "textColumn1");
			this.textColumn1.Visible = false;
			// 
			// m_tmFixChecks
			// 
			this.m_tmFixChecks.RowHeight = 25;
			row4.ChildIndex = 0;
			row5.ChildIndex = 0;
			this.m_tmFixChecks.Rows.AddRange(new XPTable.Models.Row[] {
            row4,
            row5});
			// 
			// m_lblChecksBefAf
			// 
			resources.ApplyResources(this.m_lblChecksBefAf, "m_lblChecksBefAf");
			this.m_lblChecksBefAf.BackColor = System.Drawing.Color.Transparent;
			this.m_lblChecksBefAf.Name = "m_lblChecksBefAf";
			// 
			// m_cmdAccept
			// 
			resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
			this.m_cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAccept.BackgroundTexture")));
			this.m_cmdAccept.Corners.BottomLeft = 3;
			this.m_cmdAccept.Corners.BottomRight = 3;
			this.m_cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdAccept.DropDownVisible = false;
			this.m_cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
			this.m_cmdAccept.InvalidateStyles = false;
			this.m_cmdAccept.Name = "m_cmdAccept";
			this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdAccept.Corners.TopLeft = 3;
			this.m_cmdAccept.Corners.TopRight = 3;
			this.m_cmdAccept.Click += new System.EventHandler(this.m_cmdAccept_Click);
			// 
			// m_cmdAdd
			// 
			resources.ApplyResources(this.m_cmdAdd, "m_cmdAdd");
			this.m_cmdAdd.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAdd.BackgroundTexture")));
			this.m_cmdAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdAdd.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdAdd.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdAdd.DropDownVisible = false;
			this.m_cmdAdd.Icon = global::ZallaTec.Properties.Resources.add16;
			this.m_cmdAdd.InvalidateStyles = false;
			this.m_cmdAdd.Name = "m_cmdAdd";
			this.m_cmdAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdAdd.Click += new System.EventHandler(this.m_cmdAdd_Click);
			// 
			// m_cmdClose
			// 
			resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
			this.m_cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.BackgroundTexture")));
			this.m_cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdClose.DropDownVisible = false;
			this.m_cmdClose.Icon = global::ZallaTec.Properties.Resources.cancel16;
			this.m_cmdClose.InvalidateStyles = false;
			this.m_cmdClose.Name = "m_cmdClose";
			this.m_cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdClose.Click += new System.EventHandler(this.m_cmdClose_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(126)))), ((int)(((byte)(230)))));
			this.label1.Name = "label1";
			// 
			// frmPunchesFix
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_cmdAccept);
			this.Controls.Add(this.m_lblChecksBefAf);
			this.Controls.Add(this.m_lvFixedChecks);
			this.Controls.Add(this.m_lblMisChecks);
			this.Controls.Add(this.m_lvMissingPunches);
			this.Controls.Add(this.m_cmdAdd);
			this.Controls.Add(this.m_cmdClose);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPunchesFix";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmChecksFix_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.m_lvMissingPunches)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_lvFixedChecks)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}

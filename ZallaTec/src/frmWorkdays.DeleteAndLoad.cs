/*
 * Handles deleting a workday record and loading its related grids into the form. CanDelete asks
 * for confirmation and, when employees use the workday, chooses the lowest other workday code as
 * their replacement. It stores that choice in m_newWorkdayId and m_updateEmployees, which
 * ExecuteDelete then reads inside the caller's transaction to remove child rows and reassign
 * employees. ReadData loads the record through the base class and then fills the incident limit,
 * rotative, variant, payroll and max/min grids in turn, stopping at the first failure. The
 * loaders, the Delete* methods and the New* helpers keep at least one row per grid, with the add
 * button usable only on the last row.
 */
using BD;
using Shared.Common;
using SoftwareType = Shared.Common.SoftwareType;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Utils;
using XPTable.Models;
using XPTable.Editors;
using XPTable.Events;
using DrasaNix;
using TelneBex.Forms;
using ZallaTec.Properties;

namespace ZallaTec
{
	#region Public Types

	public partial class frmWorkdays : StandardFormWithTabTemplate
	#endregion
	{
		#region Event Handlers

		/// <summary>
		/// Returns true only when the user confirms the delete. It always returns false for a
		/// record that has not been saved yet.
		/// </summary>
		protected override bool CanDelete()
		{
			bool		delete = false;
			long		records;

			// Both fields are reset on every call so that a replacement chosen in an earlier,
			// cancelled attempt cannot reach ExecuteDelete.
			m_updateEmployees = false;
			m_newWorkdayId = string.Empty;

			if(!newRecord)
			{
				if(WorkdayAssigned(code))
				{
					// Counts every workday of the current company, not just this one. A result of
					// -1 means the query failed, which the else branch reports.
					records = IDB.Scalar("SELECT COUNT(Codigo) FROM HORARIOS" + DrasaNix.Template.companyId);
					
					if(records != -1)
					{
                        // The workday is in use and is the only one left, so there is nothing to
                        // move its employees to and the delete is refused.
                        if (records == 1)
                        {
							MessageBox.Show(ZallaTec.Idioma.MessageBoxText.CannotDeleteLast, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else
						{
							// Picks the lowest code other than the one being deleted and left-pads
							// it with zeros to the workday code length. For example, with a length
							// of 3 and remaining codes 2 and 5, the result is "002".
							string	newWorkdayId = IDB.Scalar("SELECT MIN(Codigo) FROM HORARIOS" + DrasaNix.Template.companyId + " WHERE Codigo <> '" + QuoteSql(code) + "'").ToString().PadLeft(CommonData.CodeLenghts.CodeLengths.WorkdayId, '0');
							// Only a Yes answer arms the employee reassignment that ExecuteDelete
							// performs; No leaves delete false.
							if(MessageBox.Show(string.Format(ZallaTec.Idioma.MessageBoxText.AnotherWorkdayWillBeAssigned, newWorkdayId), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
							{
								m_newWorkdayId = newWorkdayId;
								m_updateEmployees = true;
								delete = true;
							}
						}
					}
					else
					{
						// The count failed, so the error text is shown and delete stays false.
						MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					// No employee uses this workday, so a plain confirmation is enough.
					if (MessageBox.Show(ZallaTec.Idioma.MessageBoxText.DeleteCurrentRecord, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						delete = true;
					}
				}			
			}

			return delete;
		}

		/// <summary>
		/// Runs the base delete first, then removes child rows keyed by this code. Each step runs
		/// only if every previous step succeeded, so the first failure skips the rest and false is
		/// returned to the caller that owns the transaction.
		/// </summary>
		protected override bool ExecuteDelete(IDB transaction)
		{
			bool	res = true;

			res = base.ExecuteDelete(transaction);

			if(res)
			{
				res = transaction.TransactionDelete("HORARIO_COSTES" + Template.companyId, "IdHorario = \'" + QuoteSql(code) + "\'");
			}

			if(res)
			{
				// Variants and rotatives are removed where this workday is the parent
				// (IdHorarioPadre). Rows that list it as a child workday are left untouched.
				res = transaction.TransactionDelete("HORARIO_VARIANTES" + Template.companyId, "IdHorarioPadre = \'" + QuoteSql(code) + "\'");
			}

			if(res)
			{
				res = transaction.TransactionDelete("HORARIO_ROTATIVOS" + Template.companyId, "IdHorarioPadre = \'" + QuoteSql(code) + "\'");
			}

			if(res)
			{
				res = transaction.TransactionDelete("HORARIOS_E_S" + Template.companyId, "IdHorario = \'" + QuoteSql(code) + "\'");
			}
			
			// Relies on CanDelete having run first in the same delete. The flag and the
			// replacement code are set only there.
			if(res && m_updateEmployees)
			{
				res = transaction.TransactionalNonQuery(string.Format("UPDATE EMPLEADOS{0} SET IdHorario = \'{1}\' WHERE IdHorario = \'{2}\'", Template.companyId, QuoteSql(m_newWorkdayId), QuoteSql(code)));
			}

			return res;
		}

		#endregion

		#region Private Methods

        /// <summary>
        /// Duplica las comillas simples para usar el valor dentro de un literal SQL
        /// </summary>
        /// <param name="value">Valor a escapar</param>
        /// <returns>El valor con las comillas simples duplicadas</returns>
        private static string QuoteSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; for
            // example, O'Neil becomes O''Neil. A null value is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Devuelte true si se ha asignado algún empleado
        /// con el horario proporcionado
        /// </summary>
        /// <param name="workdayId">Identificador del horario</param>
        /// <returns>true si se ha asignado algún empleado</returns>
        private bool WorkdayAssigned(string workdayId)
        {
            bool assigned;
            assigned = IDB.Scalar(string.Format("SELECT COUNT(Codigo) FROM EMPLEADOS{0} WHERE IdHorario = '{1}'", Template.companyId, QuoteSql(workdayId))) > 0;
            return assigned;
        }

        /// <summary>
        /// Borra las filas seleccionadas de la lista de turnos
        /// rotativos
        /// </summary>
        private void DeleteRotatives()
        {
			// Walks the selection from its last entry to its first. While more than one row
			// remains, the selected row is removed. Once only one row is left, that row is reset
			// to blank values instead, so the grid never becomes empty. For example, if three rows
			// are all selected, two are removed and the third is reset.
			int		index = m_lvRotatives.SelectedItems.Length - 1;

			while(index >= 0)
			{
				if(m_tmRotatives.Rows.Count != 1)
				{
					m_tmRotatives.Rows.RemoveAt(m_lvRotatives.SelectedItems[index].Index);
				}
				else
				{
					m_tmRotatives[0, 0].Text = ZallaTec.Idioma.Miscelanea.None;
					m_tmRotatives[0, 1].Text = ZallaTec.Idioma.Miscelanea.NoneF;
					m_tmRotatives[0, 0].SelectedKey = string.Empty;
					m_tmRotatives[0, 1].SelectedKey = string.Empty;
					m_tmRotatives[0, 2].Enabled = false;
				}
				
				index--;
			}

			// Enables the add button only on the last row, and only when a workday has been chosen
			// in its first column.
			if(m_tmRotatives.Rows.Count > 0)
			{
				index = m_tmRotatives.Rows.Count - 1;
				m_tmRotatives[index, 2].Enabled = m_tmRotatives[index, 0].SelectedKey != string.Empty;
			}
		}

        /// <summary>
        /// Borra las filas seleccionadas de la lista de variantes
        /// </summary>
        private void DeleteVariants()
        {
			int		index = m_lvVariants.SelectedItems.Length - 1;

			while(index >= 0)
			{
				if(m_tmVariants.Rows.Count != 1)
				{
					m_tmVariants.Rows.RemoveAt(m_lvVariants.SelectedItems[index].Index);
				}
				else
				{
					// The reset row keeps the variant number "1", matching the placeholder that
					// LoadVariantData creates.
					m_tmVariants[0, 0].Text = "1";
					m_tmVariants[0, 1].Text = ZallaTec.Idioma.Miscelanea.None;
					m_tmVariants[0, 2].Text = ZallaTec.Idioma.Miscelanea.None;
					m_tmVariants[0, 2].SelectedKey = string.Empty;
					m_tmVariants[0, 3].Enabled = false;
				}
				
				index--;
			}

			if(m_tmVariants.Rows.Count > 0)
			{
				// Passes the day type key of the first remaining variant to CheckVariants before
				// recomputing the last row's add button.
				CheckVariants(m_tmVariants[0, 2].SelectedKey);
				index = m_tmVariants.Rows.Count - 1;
				m_tmVariants[index, 3].Enabled = m_tmVariants[index, 2].SelectedKey != string.Empty;
			}
		}

        /// <summary>
        /// Borra las filas seleccionadas de la lista de los calculos de las horas
        /// </summary>
        private void DeletePayrolls()
        {
			int		index = m_lvPayrolls.SelectedItems.Length - 1;

			while(index >= 0)
			{
				if(m_tmPayroll.Rows.Count != 1)
				{
					m_tmPayroll.Rows.RemoveAt(m_lvPayrolls.SelectedItems[index].Index);
				}
				else
				{
					m_tmPayroll[0, 0].Text = ZallaTec.Idioma.Miscelanea.None;
					m_tmPayroll[0, 1].Text = ZallaTec.Idioma.Miscelanea.None;
					m_tmPayroll[0, 0].SelectedKey = string.Empty;
					m_tmPayroll[0, 1].SelectedKey = string.Empty;
					m_tmPayroll[0, 2].Enabled = false;
				}
				
				index--;
			}

			if(m_tmPayroll.Rows.Count > 0)
			{
				index = m_tmPayroll.Rows.Count - 1;
				// A payroll row can be followed by a new one only when both the cost and the day
				// type are selected.
				m_tmPayroll.Rows[m_tmPayroll.Rows.Count - 1].Cells[2].Enabled = m_tmPayroll[index,1].SelectedKey != string.Empty && m_tmPayroll[index,0].SelectedKey != string.Empty;
			}
		}

        /// <summary>
        /// Borra las filas seleccionadas de la lista de maximos y minimos
        /// </summary>
        private void DeleteMaxMinTime()
        {
			int		index = m_lvMaxMinTime.SelectedItems.Length - 1;
			
			while(index >= 0)
			{
				if(m_tmMaxMinTime.Rows.Count != 1)
				{
					m_tmMaxMinTime.Rows.RemoveAt(m_lvMaxMinTime.SelectedItems[index].Index);
				}
				else
				{
					// The reset does not disable column 6 itself. The check after the loop does
					// this, because both incident keys are empty at that point.
					m_tmMaxMinTime[0, 0].Text = ZallaTec.Idioma.Miscelanea.NoneF;
					m_tmMaxMinTime[0, 1].Text = ZallaTec.Idioma.Miscelanea.NoneF;
					m_tmMaxMinTime[0, 2].Text = ZallaTec.Idioma.Miscelanea.MinimumTime;
					m_tmMaxMinTime[0, 3].Checked = true;
					// The reset row is a minimum-time entry with zero time, both check boxes
					// ticked and key "0", the same as LoadMaxMinTime's placeholder.
					m_tmMaxMinTime[0, 4].Text = "0000";
					m_tmMaxMinTime[0, 5].Checked = true;
					m_tmMaxMinTime[0, 0].SelectedKey = string.Empty;
					m_tmMaxMinTime[0, 1].SelectedKey = string.Empty;
					m_tmMaxMinTime[0, 2].SelectedKey = "0";
				}
				
				index--;
			}
			
			if(m_tmMaxMinTime.Rows.Count > 0)
			{
				index = m_tmMaxMinTime.Rows.Count - 1;
				m_tmMaxMinTime[index, 6].Enabled = m_tmMaxMinTime[index, 0].SelectedKey != string.Empty &&
												   m_tmMaxMinTime[index, 1].SelectedKey != string.Empty;
			}
		}

        /// <summary>
        /// Borra las filas seleccionadas del proceso de horas
        /// </summary>
        private void DeleteIncidentsLimits()
        {
			int		index = m_lvEventValidTimeSlots.SelectedItems.Length - 1;

			while(index >= 0)
			{
				if(m_tmEvents.Rows.Count != 1)
				{
					m_tmEvents.Rows.RemoveAt(m_lvEventValidTimeSlots.SelectedItems[index].Index);
				}
				else
				{
					m_tmEvents[0, 0].Text = ZallaTec.Idioma.Miscelanea.None;
					m_tmEvents[0, 0].SelectedKey = string.Empty;
					m_tmEvents[0, 1].Data = null;
					m_tmEvents[0, 2].Data = null;
					m_tmEvents[0, 3].Text = ZallaTec.Idioma.Miscelanea.None;
					m_tmEvents[0, 3].SelectedKey = string.Empty;
					m_tmEvents[0, 4].Enabled = false;
				}
				
				index--;
			}

            // Enables the last row's add button only when its from and to times and incident are
            // filled and the day type key read from row 0 is set.
            if (m_lvEventValidTimeSlots.RowCount > 0)
            {
				index = m_lvEventValidTimeSlots.RowCount - 1;
                m_tmEvents[index, 4].Enabled = m_tmEvents[0, 0].SelectedKey != String.Empty && 
											   m_tmEvents[index, 1].Text != String.Empty && 
											   m_tmEvents[index, 2].Text != String.Empty && 
											   m_tmEvents[index, 3].SelectedKey != String.Empty;
            }
		}
		
        /// <summary>
        /// Carga todos los datos del registro y en el caso de tener definido algún rotativo se habilita
        /// el control m_chkJustifyOutWorkday
        /// </summary>
        /// <param name="dr">Información del registro</param>
        /// <returns>Devuelte true si se han cargado correctamente todos los datos</returns>
        protected override bool ReadData(IDB dr)
		{
			// If the current user may not see this workday, the form shows a new record instead
			// and the method still returns true.
			bool	readed = true;

            if (Privileges.CanSeeWorkday(dr.GetString("Codigo")))
			{
				readed = base.ReadData(dr);
				// The variant RowAdded and RowRemoved handlers are detached while the grids are
				// refilled, then attached again below.
				m_lvVariants.RowAdded -= new TableModelEventHandler(m_lvVariants_RowAdded);
				m_lvVariants.RowRemoved -= new TableModelEventHandler(m_lvVariants_RowRemoved);

				// In rotative mode, the error markers on the first session's time fields are
				// cleared.
				if(m_rbRotative.Checked)
				{
					m_udEarlyEntry1.ClearError();
					m_udLateEntry1.ClearError();
					m_udEntry1.ClearError();
					m_udEarlyExit1.ClearError();
					m_udLateExit1.ClearError();
					m_udExit1.ClearError();
					m_udTotalTime1.ClearError();
				}

				// Each loader runs only if everything before it succeeded. The first false ends
				// the chain, and that false is what ReadData returns.
				if(readed)
				{
					readed = LoadIncidentsLimits();
				}

				if(readed)
				{
					readed = LoadShiftsData();
				}

				if(readed)
				{
					readed = LoadVariantData();
				}

				if(readed)
				{
					readed = LoadPayrollData();
				}

				if(readed)
				{
					readed = LoadMaxMinTime();
				}

				if(readed)
				{
					readed = m_roundingProfile.LoadData(code);
				}

				// The handlers are reattached, and the variants are checked, whether or not
				// loading succeeded.
				m_lvVariants.RowAdded += new TableModelEventHandler(m_lvVariants_RowAdded);
				m_lvVariants.RowRemoved += new TableModelEventHandler(m_lvVariants_RowRemoved);
				// The grid may hold no rows, so the first variant's day type is used only when a
				// row exists; otherwise an empty key is passed.
				string	dayType = m_tmVariants.Rows.Count == 0 ? string.Empty : m_tmVariants[0, 2].SelectedKey;
				CheckVariants(dayType);
			}
			else
			{
				NewRecord();
			}

			return readed;
		}

        /// <summary>
        /// Carga la informacion sobre las incidencias a utilizar
        /// </summary>
        /// <returns>Devuelve true si se ha realizado correctamente</returns>
        private bool LoadIncidentsLimits()
		{
			Row			row;
			IDB		drd = IDB.Create();
			
			m_tmEvents.Rows.Clear();
			// The inner joins keep only limits whose day type and incident both exist. Rows are
			// ordered by day type and then start time.
			drd.Query(string.Format("SELECT p.Desde, p.Hasta, p.IdTipoDia, t.Descripcion AS TipoDia, p.IdIncidencia, i.Descripcion AS Incidencia FROM (PERF_INC_LIM{0} p INNER JOIN TIPO_DIA{0} t ON t.Codigo = p.IdTipoDia) INNER JOIN INCIDENCIAS{0} i ON p.IdIncidencia = i.Codigo WHERE p.IdHorario = '{1}' ORDER BY p.IdTipoDia, p.Desde", Template.companyId, QuoteSql(code)));
			
			while(drd.Read())
			{
				// Each display cell shows "id - description" and keeps the bare id as its selected
				// key. The last cell holds the add button.
				row = new Row(new Cell[]	{ new Cell(drd.GetString("IdTipoDia") + " - " + drd.GetString("TipoDia"), drd.GetString("IdTipoDia")),
											  new Cell(Conversor.StringToTime(drd.GetString("Desde"))),
											  new Cell(Conversor.StringToTime(drd.GetString("Hasta"))),
											  new Cell(drd.GetString("IdIncidencia") + " - " + drd.GetString("Incidencia"), drd.GetString("IdIncidencia")),
											  new Cell(string.Empty, Resources.add_button) });
				row.Cells[4].Enabled = false;
				m_tmEvents.Rows.Add(row);
			}

			if(drd.HasRows)
			{
				// Every loaded row was added with its add button disabled, so only the last row's
				// button is turned back on here.
				m_tmEvents[m_lvEventValidTimeSlots.RowCount - 1, 4].Enabled = true;
			}
			else
			{
				NewIncidentLimits();
			}
			
			drd.CloseReader();
			// The result is true unless the reader recorded an error during the query or the
			// reads.
			return !drd.HasErrors;
		}

        /// <summary>
        /// Carga la información sobre los turnos rotativos en el caso de tenerlos definidos
        /// </summary>
        /// <returns>Devuelve true si se ha realizado correctamente</returns>
        private bool LoadShiftsData()
		{
			string		description;
			Row			row;
			IDB		drd =  IDB.Create();

			m_tmRotatives.Rows.Clear();
			// The LEFT JOIN keeps shifts that have no break, and those show NoneF. Shifts are
			// listed in Turno order.
			string sql = "SELECT h.Codigo AS IdHorario, h.Descripcion AS Horario, i.Codigo AS IdInterrupcion, i.Descripcion AS Interrupcion " + "FROM (HORARIOS" + Template.companyId + " h " + "INNER JOIN HORARIO_ROTATIVOS" + Template.companyId + " r " + "ON r.IdHorario = h.Codigo) LEFT JOIN INTERRUPCIONES" + Template.companyId + " i " + "ON i.Codigo = r.IdInterrupcion " + "WHERE r.IdHorarioPadre = '" + QuoteSql(code) + "' " + "ORDER BY r.Turno";
			drd.Query(sql);

			while(drd.Read())
			{
				// Before each new row is added, the previous row's add button is disabled, so only
				// the last row keeps it.
				if(m_tmRotatives.Rows.Count > 0)
				{
					m_tmRotatives.Rows[m_tmRotatives.Rows.Count - 1].Cells[2].Enabled = false;
				}

				string idHorario = drd.GetString("IdHorario");
				string workdayDescription = drd.GetString("Horario");
				string idInterrup = drd.GetString("IdInterrupcion");
				string breakDescription = drd.GetString("Interrupcion");
				if(idInterrup != string.Empty)
				{
					description = idInterrup + "-" + breakDescription;
				}
				else
				{
					description = Idioma.Miscelanea.NoneF;
				}
				row = new Row(new Cell[]{ new Cell(idHorario + "-" + workdayDescription, idHorario),
										  new Cell(description, idInterrup),
										  new Cell(string.Empty, Resources.add_button) });

				m_tmRotatives.Rows.Add(row);
			}

			drd.CloseReader();

			// With no shifts, a blank placeholder row is added. With three shifts, the last add
			// button is disabled too, which limits the list to three.
			switch(m_tmRotatives.Rows.Count)
			{
				case 0:
					NewRotative();
					break;
				case 3:
					m_tmRotatives.Rows[2].Cells[2].Enabled = false;
					break;
			}

			return !drd.HasErrors;
		}

        /// <summary>
        /// Carga las variantes definidas
        /// </summary>
        /// <returns>Devuelve true si se han cargado correctamente</returns>
        private bool LoadVariantData()
		{
			Row			row;
			IDB		drd = IDB.Create();

			m_tmVariants.Rows.Clear();
			string sql = "SELECT h.Codigo, h.Descripcion AS Horario, v.IdVariante, v.Descripcion AS Variante " + "FROM (HORARIOS" + Template.companyId + " h " + "INNER JOIN HORARIO_VARIANTES" + Template.companyId + " v " + "ON v.IdHorario = h.Codigo) " + "WHERE v.IdHorarioPadre = '" + QuoteSql(code) + "' ORDER BY IdVariante";
			drd.Query(sql);

			while(drd.Read())
			{
				if(m_tmVariants.Rows.Count > 0)
				{
					m_tmVariants.Rows[m_tmVariants.Rows.Count - 1].Cells[3].Enabled = false;
				}

				// The variant number is read as an integer and shown as text. FirstFreeIndex later
				// searches for these texts.
				string idVariant = drd.GetInt("IdVariante").ToString();
				string variant = drd.GetString("Variante");
				string idHorario = drd.GetString("Codigo");
				string horario = drd.GetString("Horario");
				row = new Row(new Cell[]{ new Cell(idVariant),
										  new Cell(variant),
										  new Cell(idHorario + "-" + horario, idHorario),
										  new Cell(string.Empty, Resources.add_button) });

				m_tmVariants.Rows.Add(row);
			}

			drd.CloseReader();

			// When variants exist, the variants check box is enabled and the last row's add button
			// follows the variant limit. The limit is 2 for Lite and 9 otherwise. For example, on
			// Lite one variant leaves the button enabled (1 < 2), while two disable it.
			if(m_tmVariants.Rows.Count != 0)
			{
				m_chkVariants.Enabled = true;

				if(Template.m_softwareType == SoftwareType.Lite)
				{
					m_tmVariants[m_tmVariants.Rows.Count - 1, 3].Enabled = m_tmVariants.Rows.Count < 2;
				}
				else
				{
					m_tmVariants[m_tmVariants.Rows.Count - 1, 3].Enabled = m_tmVariants.Rows.Count < 9;
				}
			}
			else
			{
				// With no variants, a placeholder numbered "1" with empty keys and a disabled add
				// button is added.
				row = new Row(new Cell[]{ new Cell("1"),
										  new Cell(ZallaTec.Idioma.Miscelanea.None, string.Empty),
										  new Cell(ZallaTec.Idioma.Miscelanea.None, string.Empty),
										  new Cell(string.Empty, Resources.add_button) });
				row.Cells[3].Enabled = false;
				m_tmVariants.Rows.Add(row);
			}

			return !drd.HasErrors;
		}

        /// <summary>
        /// Carga informacion sobre los calculos y los totales
        /// </summary>
        /// <returns>Devuelve true si se han cargado correctamente</returns>
        private bool LoadPayrollData()
		{
			Row			row;
			IDB		drd = IDB.Create();

			m_tmPayroll.Rows.Clear();
			// Both joins are inner joins, so only cost entries whose cost and day type still exist
			// are loaded. No order is requested.
			drd.Query(string.Format("SELECT c.Codigo AS IdCostes, c.Descripcion AS Coste, t.Codigo AS IdTipoDia, t.Descripcion AS TipoDia FROM (COSTES{0} c INNER JOIN HORARIO_COSTES{0} h ON c.Codigo = h.IdCoste) INNER JOIN TIPO_DIA{0} t ON t.Codigo = h.IdTipoDia WHERE h.IdHorario = '{1}'", Template.companyId, QuoteSql(code)));

			while(drd.Read())
			{
				if(m_tmPayroll.Rows.Count > 0)
				{
					m_tmPayroll.Rows[m_tmPayroll.Rows.Count - 1].Cells[2].Enabled = false;
				}

				row = new Row(new Cell[]{ new Cell(drd.GetString("IdCostes") + "-" + drd.GetString("Coste"), drd.GetString("IdCostes")),
										  new Cell(drd.GetString("IdTipoDia") + "-" + drd.GetString("TipoDia"), drd.GetString("IdTipoDia")),
										  new Cell(string.Empty, Resources.add_button) });

				m_tmPayroll.Rows.Add(row);
			}

			drd.CloseReader();

			if(m_tmPayroll.Rows.Count == 0)
			{
				row = new Row(new Cell[]{ new Cell(ZallaTec.Idioma.Miscelanea.None, string.Empty),
										  new Cell(ZallaTec.Idioma.Miscelanea.None, string.Empty),
										  new Cell(string.Empty, Resources.add_button) });
				row.Cells[2].Enabled = false;
				m_tmPayroll.Rows.Add(row);
			}

			return !drd.HasErrors;
		}

        /// <summary>
        /// Carga los datos sobre los maximos y minimos definidos para el horario
        /// </summary>
        /// <returns>Devuelve true si se han cargado correctamente</returns>
		private bool LoadMaxMinTime()
		{
			Row			row;
			string		valueTxt;
			IDB		drd = IDB.Create();

			m_tmMaxMinTime.Rows.Clear();
			// INCIDENCIAS is joined twice under different aliases: once for the incident checked
			// and once for the incident updated.
			drd.Query(string.Format("SELECT hi.IdIncidenciaControlar, i.Descripcion AS IncidenciaControlar, hi.IdIncidenciaActualizar, i1.Descripcion AS IncidenciaActualizar, hi.Tiempo, hi.Maximo, hi.ForzarMinimo, hi.TiempoReal FROM (HORARIO_INCIDENCIAS{0} hi INNER JOIN INCIDENCIAS{0} i ON i.Codigo = hi.IdIncidenciaControlar) INNER JOIN INCIDENCIAS{0} i1 ON i1.Codigo = hi.IdIncidenciaActualizar WHERE hi.IdHorario = '{1}'", Template.companyId, QuoteSql(code)));
			
			while(drd.Read())
			{
				if(m_tmMaxMinTime.Rows.Count > 0)
				{
					m_tmMaxMinTime.Rows[m_tmMaxMinTime.Rows.Count - 1].Cells[6].Enabled = false;
				}

				if(drd.GetBool("Maximo"))
				{
					valueTxt = Idioma.Miscelanea.MaximumTime;
				}
				else
				{
					valueTxt = Idioma.Miscelanea.MinimumTime;
				}
				
				// The type cell shows Maximum or Minimum text and stores Maximo as its key through
				// Conversor.BoolToString. Tiempo is stored in minutes and shown as a time.
				row = new Row(new Cell[]{ new Cell(drd.GetString("IdIncidenciaControlar") + "-" + drd.GetString("IncidenciaControlar"), drd.GetString("IdIncidenciaControlar")),
										  new Cell(drd.GetString("IdIncidenciaActualizar") + "-" + drd.GetString("IncidenciaActualizar"), drd.GetString("IdIncidenciaActualizar")),
										  new Cell(valueTxt, Conversor.BoolToString(drd.GetBool("Maximo"))),
										  new Cell(string.Empty, drd.GetBool("ForzarMinimo")),
										  new Cell(Conversor.MinutesToTime(drd.GetInt("Tiempo"))),
										  new Cell(string.Empty, drd.GetBool("TiempoReal")),
										  new Cell(string.Empty, Resources.add_button) });
				// The force-minimum check box is editable only on minimum rows.
				row.Cells[3].Enabled = !drd.GetBool("Maximo");
				m_tmMaxMinTime.Rows.Add(row);
			}

			drd.CloseReader();
			
			// With no entries, a blank minimum-time row is added, matching the reset in
			// DeleteMaxMinTime.
			if(m_tmMaxMinTime.Rows.Count == 0)
			{
				row = new Row(new Cell[]{ new Cell(ZallaTec.Idioma.Miscelanea.NoneF, string.Empty),
										  new Cell(ZallaTec.Idioma.Miscelanea.NoneF, string.Empty),
										  new Cell(ZallaTec.Idioma.Miscelanea.MinimumTime, "0"),
										  new Cell(string.Empty, true),
										  new Cell("0000"),
										  new Cell(string.Empty, true),
										  new Cell(string.Empty, Resources.add_button) });
				row.Cells[6].Enabled = false;
				m_tmMaxMinTime.Rows.Add(row);
			}

			return !drd.HasErrors;
		}

        /// <summary>
        /// Pone el campo en el tiempo equivalente del valor, o a null
        /// si el valor está vacío
        /// </summary>
        /// <param name="ud">Campo a poner del tiempo o null</param>
        /// <param name="value">Valor a comprobar</param>
        private void SetTimeFromString(DateUpDown ud, string value)
		{
			// An empty string leaves the control null rather than being converted.
			if(value != string.Empty)
			{
				ud.Value = Conversor.StringToTime(value);
			}
			else
			{
				ud.IsNull = true;
			}
		}

        /// <summary>
        /// Pone el campo a null en el caso de sesiones no obligatorias
        /// </summary>
        /// <param name="ud">Campo a poner en null</param>
        /// <param name="value">Valor a comprobar</param>
        private void SetMinutesFromString(DateUpDown ud, int value)
		{
			if(noSecondSession)
			{
				ud.IsNull = true;
			}
			else
			{
				ud.Value = Conversor.MinutesToTime(value);
			}
		}
		
		/// <summary>
		/// Inicializa los controles del formulario para un registro nuevo
		/// </summary>
		/// <param name="cleanAll">true para inicializar también el perfil de redondeo</param>
        protected override void NewRecord(bool cleanAll)
		{
			// Resets every control to its new-record default. The limits become 00:00 to 23:59,
			// and every session time is nulled.
			m_rbDiurnal.Checked = true;
			m_chkVariants.Checked = false;
			m_udUpperLimit.Value = new TimeSpan(23, 59, 0);
			m_udLowerLimit.Value = new TimeSpan(0,0,0);
			m_udEarlyEntry1.IsNull = true;
			m_udLateEntry1.IsNull = true;
			m_udEntry1.IsNull = true;
			m_udEarlyExit1.IsNull = true;
			m_udLateExit1.IsNull = true;
			m_udExit1.IsNull = true;
			m_udTotalTime1.IsNull = true;
			m_udEarlyEntry2.IsNull = true;
			m_udLateEntry2.IsNull = true;
			m_udEntry2.IsNull = true;
			m_udEarlyExit2.IsNull = true;
			m_udLateExit2.IsNull = true;
			m_udExit2.IsNull = true;
			m_udTotalTime2.IsNull = true;
			m_chkHolidayMinimumTime.Checked = false;
			m_chkJustifySessionEvents.Checked = false;
			m_chkJustifyLateEntryCalendar.Checked = true;
			m_chkJustifyEntryEvent.Checked = false;
			m_chkJustifyOutWorkday.Checked = false;
			m_chkExtendedWorkday.Checked = false;
			m_cmbJustifyFromStart.SelectedIndex = 0;
			m_cmbJustifyEntryEvent.SelectedIndex = 0;
			m_chkJustifySessionTime.Checked = false;
			m_rbCloseOnSessionStart.Checked = true;
			m_rbStartOnSessionEnding.Checked = true;
			m_cmbBreaks.SelectedIndex = 0;
			m_tmRotatives.Rows.Clear();

			// The New* helpers refill the grids with placeholder rows before the first tab is
			// selected and the base class resets its own state.
			NewPayroll();
			NewVariant();
			NewMaxMinTime();
			NewIncidentLimits();
			ClearObligatoryTimePanel();

			m_tcData.SelectedIndex = 0;
			base.NewRecord(cleanAll);

			// With cleanAll the rounding profile is reset; otherwise it is reloaded for the
			// current code.
			if (cleanAll)
			{
				m_roundingProfile.NewRounding(true);
			}
			else
			{
				m_roundingProfile.LoadData(code);
			}
		}

        /// <summary>
        /// Borra el campo Máximo de fuera del calendario
        /// </summary>
        private void ClearOutOfWorkday()
		{
			m_udMaxHours.Value = new TimeSpan(0, 0, 0);
		}

        /// <summary>
        /// Limpia los campos de Horario obligatorio
        /// </summary>
        private void ClearObligatoryTimePanel()
		{
			m_cmbObligatoryAttendanceFrom1.IsNull = true;
			m_cmbObligatoryAttendanceTo1.IsNull = true;
			m_cmbObligatoryAttendanceFrom2.IsNull = true;
			m_cmbObligatoryAttendanceTo2.IsNull = true;
			m_chkObligatoryAttendance.Checked = false;
			// An index of -1 clears the combo box selection.
			m_cmbUserIncidents.SelectedIndex = -1;
		}

        /// <summary>
        /// Empezamos una nueva variante
        /// </summary>
        private void NewVariant()
		{
			// Clearing the rows first means FirstFreeIndex finds no numbers in use, so the
			// placeholder is numbered 1.
			m_tmVariants.Rows.Clear();
			Row row = new Row(new Cell[]{ new Cell((FirstFreeIndex()).ToString()),
										  new Cell(ZallaTec.Idioma.Miscelanea.None),
										  new Cell(ZallaTec.Idioma.Miscelanea.None),
										  new Cell(string.Empty, Resources.add_button) });

			row.Cells[3].Enabled = false;
			m_tmVariants.Rows.Add(row);
		}

        /// <summary>
        /// Devuelve el primer indice disponible
        /// </summary>
        /// <returns>Unn indice de fila</returns>
        private int FirstFreeIndex()
		{
			// Returns the smallest number from 1 to 9 that Rows.IndexOf does not find. For
			// example, with "1" and "3" present it returns 2. It returns -1 when all nine are
			// taken, matching the limit of 9 in LoadVariantData.
			for(int i = 1; i < 10; i++)
			{
				if(m_tmVariants.Rows.IndexOf(i.ToString(), 0) == -1)
				{
					return i;
				}
			}

			return -1;
		}
		
        /// <summary>
        /// Inicializamos un turno rotativo nuevo
        /// </summary>
        private void NewRotative()
		{
			// Builds the single blank row, with empty keys and a disabled add button, that
			// LoadShiftsData uses when no shifts exist.
			m_tmRotatives.Rows.Clear();
			Row row = new Row(new Cell[] {new Cell(Idioma.Miscelanea.None, string.Empty),
										  new Cell(Idioma.Miscelanea.NoneF, string.Empty),
										  new Cell(string.Empty, Resources.add_button) });

			row.Cells[2].Enabled = false;
			m_tmRotatives.Rows.Add(row);
		}
		
        /// <summary>
        /// Creamos un nuevevo valor de cálculo de las horas
        /// </summary>
        private void NewPayroll()
		{
			// Builds the same blank payroll row that LoadPayrollData adds and DeletePayrolls
			// resets to.
			m_tmPayroll.Rows.Clear();
			Row row = new Row(new Cell[]{ new Cell(Idioma.Miscelanea.None, String.Empty),
										  new Cell(Idioma.Miscelanea.None, String.Empty),
										  new Cell(string.Empty, Properties.Resources.add_button) });

			row.Cells[2].Enabled = false;
			m_tmPayroll.Rows.Add(row);
		}
		#endregion
	}
}

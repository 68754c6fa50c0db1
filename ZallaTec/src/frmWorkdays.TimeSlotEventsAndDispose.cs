/*
 * Handles cell editing, button and key events for two XPTable grids on the workday form, and
 * releases the form's components when it is disposed. In the max/min time grid, when the last row
 * reuses the key of another row, its type is switched to the opposite of that row's type. In the
 * event time-slot grid, combo editors are filled from the combo manager. The add button of the
 * last row is enabled only when reason, from time, to time and relay are all set.
 */
using System;
using System.Windows.Forms;
using BD;
using TelneBex.Forms;
using NorreTra.Databases;
using LiteControls.Forms;
using DrasaNix;
using XPTable.Models;
using XPTable.Editors;
using Utility;

namespace ZallaTec
{
	/// <summary>
	/// Summary description for frmWorkdays.
	/// </summary>
	public partial class frmWorkdays : StandardFormWithTabTemplate
	{
		#region "Events"

		/// <summary>
		/// Works on the last row rather than on e.Row, because new entries are only edited at the
		/// end of the grid.
		/// </summary>
		private void m_lvMaxMinTime_EditingStopped(object sender,XPTable.Events.CellEditEventArgs e)
		{
			if (m_tmMaxMinTime.Rows.Count>0)
			{
				int lastIndex=m_tmMaxMinTime.Rows.Count - 1;
				int index;
				string strKey="";

				switch(e.Column)
				{
					case 0:
						strKey=((DropDownCellEditor)e.Editor).Text;
						index=m_tmMaxMinTime.Rows.IndexOf(strKey, 0);

						//Check if the key is being used by the row in edition
						if(index==lastIndex)
							index=m_tmMaxMinTime.Rows.IndexOf(m_tmMaxMinTime[lastIndex,0].Text, 0, lastIndex+1);

						// When another row already uses this key, the last row takes the opposite
						// type. For example, if an existing row "A" has type "0" (minimum), a new
						// "A" row becomes "1" (maximum) and its column 3 is disabled.
						if(index!=-1)
						{
							if(m_tmMaxMinTime.Rows[index].Cells[2].SelectedKey=="0")
							{
								m_tmMaxMinTime[lastIndex,2].SelectedKey="1";
								m_tmMaxMinTime[lastIndex,2].Text=ZallaTec.Idioma.Miscelanea.MaximumTime;
								m_tmMaxMinTime[lastIndex,3].Enabled=false;
							}
							else
							{
								m_tmMaxMinTime[lastIndex,2].SelectedKey="0";
								m_tmMaxMinTime[lastIndex,2].Text=ZallaTec.Idioma.Miscelanea.MinimumTime;
							}
						}
					break;
				
					case 2:
						strKey=((ComboBoxCellEditor)e.Editor).SelectedKey;
						index=m_tmMaxMinTime.Rows.IndexOf(m_tmMaxMinTime[lastIndex,0].Text, 0);

						//Check if the key is being used by the row in edition
						if(index==lastIndex)
							index=m_tmMaxMinTime.Rows.IndexOf(m_tmMaxMinTime[lastIndex,0].Text, 0, lastIndex+1);

						// Cancels the edit when the matching row already has the chosen type, so
						// one key cannot have two rows of the same type.
						if(index!=-1)
							e.Cancel=(m_tmMaxMinTime.Rows[index].Cells[2].SelectedKey==strKey);

						// Column 3 can be edited only for type "0", the minimum.
						if(!e.Cancel)
							m_tmMaxMinTime.Rows[e.Row].Cells[3].Enabled=(strKey=="0");
					break;
				}

				// Column 6 stays disabled when lastIndex is 3. Otherwise it is enabled only when
				// both column 0 and column 1 have a selected key.
				m_tmMaxMinTime[lastIndex,6].Enabled=(lastIndex!=3 && (m_tmMaxMinTime[lastIndex,0].SelectedKey!="" && m_tmMaxMinTime[lastIndex,1].SelectedKey!=""));
			}
		}

		private void m_lvEventValidTimeSlots_BeginEditing(object sender,XPTable.Events.CellEditEventArgs e)
		{
			if(e.Editor is XPTable.Editors.ComboBoxCellEditor)
			{
				// Any combo column other than 0 and 3 falls back to the relay list.
				ComboItems item=ComboItems.AccessRelays;

				XPTable.Editors.ComboBoxCellEditor editor=(XPTable.Editors.ComboBoxCellEditor)e.Editor;
				
				switch(e.Column)
				{
					case 0:
						item=ComboItems.AbsenceCauses;
					break;
					
					case 3:
						item=ComboItems.AccessRelays;
					break;
				}
					
				IDB dbreader=FormattedFormTemplate.ComboManager.GetReader(item);
				// The items are cleared before the reload so that repeated edits do not add
				// duplicates. Each item is keyed by Codigo and shown as "Codigo-Descripcion".
				editor.ClearItems();
					
				while(dbreader.Read())
					editor.AddItem(dbreader.GetString("Codigo"), dbreader.GetString("Codigo") + "-" + dbreader.GetString("Descripcion"));
						
				dbreader.CloseReader();

				// The error is reported only after the reader is closed.
				if(dbreader.HasErrors)
					MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void m_lvEventValidTimeSlots_CellButtonClicked(object sender,XPTable.Events.CellButtonEventArgs e)
		{
			//Fill in the cells of the new Row
			Cell[] cells = {
							new Cell(ZallaTec.Idioma.Miscelanea.None,""),
							new Cell(""),
							new Cell(""),
							new Cell(""),
							new Cell("",ZallaTec.Properties.Resources.add_button)
						   };

			XPTable.Models.Row row=new XPTable.Models.Row(cells);
			// The new row's button starts disabled, and EditingStopped enables it once the row is
			// complete.
			row.Cells[4].Enabled=false;

			// Disables the button of the clicked row, so only the newest row can add another.
			m_tmEvents[e.Cell.Row.Index,4].Enabled=false;
			m_tmEvents.Rows.Add(row);
		}

		private void m_lvEventValidTimeSlots_EditingStopped(object sender,XPTable.Events.CellEditEventArgs e)
		{
			string strtimeFrom="";
			string strtimeTo="";
			string strReasonCode="";
			string strRelayCode="";

			// An empty text entry cancels the edit, and the cell keeps its old value.
			if(e.Editor is XPTable.Editors.TextCellEditor &&
					((XPTable.Editors.TextCellEditor)e.Editor).Text=="")
			{
				e.Cancel=true;
				return;
			}

			//Fill in the temporary fields
			switch(e.Column)
			{
				// The edited column's value is read from the editor, because the cell is not
				// updated yet. Cases 0 to 2 collect values only when the other required cells are
				// filled. Otherwise the strings stay empty and the add button stays disabled.
				case 0:
				
					if(m_tmEvents[e.Row,1].Text!="" &&
							m_tmEvents[e.Row,2].Text!="")
					{
						strReasonCode=((XPTable.Editors.ComboBoxCellEditor)e.Editor).SelectedKey ;
						strtimeFrom=m_tmEvents[e.Row,1].Text;
						strtimeTo=m_tmEvents[e.Row,2].Text;
						strRelayCode=m_tmEvents[e.Row,3].SelectedKey;
					}
				break;

				case 1:
				
					if(m_tmEvents[e.Row,0].SelectedKey!="" &&
							m_tmEvents[e.Row,2].Text!="")
					{
						strReasonCode=m_tmEvents[e.Row,0].SelectedKey ;
						strtimeFrom=((XPTable.Editors.TimeCellEditor)e.Editor).Text;
						strtimeTo=m_tmEvents[e.Row,2].Text;
						strRelayCode=m_tmEvents[e.Row,3].SelectedKey ;

						if(e.Cancel)
							((XPTable.Editors.TextCellEditor)e.Editor).Text=m_tmEvents[e.Row,1].Text;
					}
				break;

				case 2:
				
					if(m_tmEvents[e.Row,0].SelectedKey!="" &&
							m_tmEvents[e.Row,1].Text!="")
					{
						strReasonCode=m_tmEvents[e.Row,0].SelectedKey ;
						strtimeFrom=m_tmEvents[e.Row,1].Text;
						strtimeTo=((XPTable.Editors.TimeCellEditor)e.Editor).Text;
						strRelayCode=m_tmEvents[e.Row,3].SelectedKey ;
					}
				break;
			
				case 3:
					strReasonCode=m_tmEvents[e.Row,0].SelectedKey ;
					strtimeFrom=m_tmEvents[e.Row,1].Text;
					strtimeTo=m_tmEvents[e.Row,2].Text;
					strRelayCode=((XPTable.Editors.ComboBoxCellEditor)e.Editor).SelectedKey ;	
				break;
				
			}

			if(m_lvEventValidTimeSlots.RowCount>0 && !e.Cancel)
			{
				//Do not allow to add the info if all the info is not filled in
				int nrow=m_lvEventValidTimeSlots.RowCount-1;
				// The check always applies to the last row, whichever row was edited.
				m_tmEvents[nrow,4].Enabled = ((strReasonCode!=string.Empty && strtimeFrom!=string.Empty && strtimeTo!=string.Empty)) && strRelayCode!=string.Empty;
			}
		}

		private void m_lvEventValidTimeSlots_KeyDown(object sender,KeyEventArgs e)
		{
			// Only a bare Delete key triggers this. Delete with a modifier key held does not
			// match.
			if(e.KeyData == Keys.Delete)
				DeleteIncidentsLimits();
		}
		#endregion

		#region "Events Handlers"

        private void m_gbWorkdayType_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region "Dispose"
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Components are disposed only when disposing is true. The base call runs in every
			// case.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
	}
}

/*
 * A Windows Forms control that shows one employee's notes in a table with a date column, a time
 * column and a content column, above combo boxes for employee, year and month. Changing any of the
 * three combos, loading the control, Undo and RefreshTable all run
 * m_cmbEmployee_SelectedIndexChanged. That method raises SelectionChanged with the current
 * employee key, year key and two-digit month, and the host returns notes through the Notes setter.
 * Each row keeps its EmployeeNote in Tag, and SelectedNote writes the edited cells back into that
 * note. m_rowMarker is shared by the table's row and selection events and the MoveTo methods, so
 * stepping starts from the row last selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XPTable.Models;
using DrasaNix;
using TelneBex.Forms;
using NorreTra;
using static LiteControls.Forms.FormattedFormTemplate;

namespace ZallaTec
{
	public class CtrlEmployeeNotes : UserControl
	{
		/// <summary>
		/// Only AddNode sets this to true; nothing in this control clears it, so the host must
		/// reset it through NewRecord.
		/// </summary>
		private bool m_bNewNote = false;
		private System.ComponentModel.IContainer components;
		private DrasaNix.LiteGroup gbMain;
		internal System.Windows.Forms.Label m_lblEmployee;
		/// <summary>
		/// Row added and removed events keep the range of the marker, and the selection event keeps
		/// its Current row.
		/// </summary>
		private RowMarker m_rowMarker = new RowMarker();
		internal System.Windows.Forms.Label lblYear;
		internal System.Windows.Forms.Label lblMonth;
		private DrasaNix.LiteTable m_tableNotes;
		private XPTable.Models.TextColumn textColumn3;
		private XPTable.Models.TableModel tableModel1;
		private DrasaNix.LiteComboBox m_cmbYear;
		private DrasaNix.LiteComboBox m_cmbMonth;
		private TelneBex.Forms.ComboPlusSearchButton m_cmbEmployee;
		private DateTimeColumn m_chDate;
		private TimeColumn m_chTime;
		private ColumnModel columnModel1;

		public CtrlEmployeeNotes()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			// The combos are filled only after InitializeComponent has created them, so these
			// calls must stay after it.
			this.LoadYearCombo();
			this.LoadMonthCombo();
			m_chDate.ShowYear = true;
		}		

		public EmployeeNote[] Notes
		{
			set
			{
				// Every existing row is dropped before the new notes are added, so setting Notes
				// replaces the list and never appends to it.
				this.m_tableNotes.TableModel.Rows.Clear();
				// A null or empty array only clears the table.
				if (value != null && value.Length>0)
					this.m_tableNotes.TableModel.Rows.AddRange(this.NotesToRows(value));
			}
		}

		public bool NewRecord
		{
			get { return m_bNewNote; }
			set { m_bNewNote = value; }
		}

		public EmployeeNote SelectedNote
		{
			get 
			{
				// With no valid selection a new empty EmployeeNote is returned, never null.
				EmployeeNote emp = new EmployeeNote();
				if (this.m_tableNotes.SelectedItems != null && this.m_tableNotes.SelectedItems.Length > 0 &&
					this.m_tableNotes.SelectedIndicies[0]<this.m_tableNotes.RowCount && this.m_tableNotes.SelectedIndicies[0]>=0)
				{
					// The Tag note is the same object that was stored in the row, so setting
					// Content and DateAndTime here also changes the note held by the row.
					emp = ((EmployeeNote)this.m_tableNotes.SelectedItems[0].Tag);
					// Columns are read by fixed position: 0 is the date, 1 the time, 2 the
					// content. AddNode and NotesToRows build rows in the same order, so a change
					// to one must be made to all three places.
					emp.Content = tableModel1[m_tableNotes.SelectedItems[0].Index, 2].Text;
					// The date cell holds the full DateAndTime and the time cell its TimeOfDay;
					// both are merged again so that edits made in either column reach the note.
					emp.DateAndTime = Utils.Conversor.MergeDateTime((DateTime)tableModel1[m_tableNotes.SelectedItems[0].Index, 0].Data, (TimeSpan)tableModel1[m_tableNotes.SelectedItems[0].Index, 1].Data);				
				}
				return emp;
			}
		}

		public string SelectedEmployee
		{
			get { return m_cmbEmployee.SelectedKey; }
			set
			{
				// A null or empty key leaves the current employee selected.
				if(!string.IsNullOrEmpty(value))
					this.m_cmbEmployee.SelectItem(value);
			}
		}

		public string SelectedYear
		{
			get { return this.m_cmbYear.SelectedKey; }
		}

		public string SelectedMonth
		{
			// Month index is zero-based, so the first entry gives "01" and the twelfth "12". With
			// no selection the index is -1, which gives "00".
			get { return (this.m_cmbMonth.SelectedIndex + 1).ToString().PadLeft(2,'0'); }
		}

		/// <summary>
		/// Unlike SelectedNote, this is not checked against RowCount. It is -1 only when nothing is
		/// selected.
		/// </summary>
		public int SelectedIndex
		{
			get 
			{
				int nResult = -1;
				if (this.m_tableNotes.SelectedItems != null && this.m_tableNotes.SelectedItems.Length > 0)
					nResult = this.m_tableNotes.SelectedItems[0].Index;
				return nResult;
			}
		}

		public int RowCount
		{
			get { return this.m_tableNotes.RowCount; }
		}

		internal void SelectRow(int nIdx)
		{
			// Only the upper bound is checked; callers must pass an index of zero or more.
			if (nIdx < this.m_tableNotes.RowCount)
				this.m_tableNotes.TableModel.Selections.SelectRow(nIdx);
		}

		/// <summary>
		/// Cells are built in the same order and with the same wrapping as NotesToRows, so
		/// SelectedNote can read the row by column position. The new row is added but not selected.
		/// </summary>
		public void AddNode(EmployeeNote node)
		{
			XPTable.Models.Row row = new XPTable.Models.Row();

			row.Cells.Add(new XPTable.Models.Cell(node.DateAndTime));
			row.Cells.Add(new XPTable.Models.Cell(node.DateAndTime.TimeOfDay));
			row.Cells.Add(new XPTable.Models.Cell(node.Content));
			((XPTable.Models.Cell) row.Cells[2]).WordWrap = true;
			row.Tag = node;
			// Marks the control as having an unsaved note until the host resets NewRecord.
			this.m_bNewNote = true;
			this.m_tableNotes.TableModel.Rows.Add(row);
		}

		internal void LoadEmployeeCombo()
		{
			// On failure the error description is shown in a message box and the method returns
			// normally, so the employee combo can be left empty.
			if (!ComboManager.FillEmployeeCombo(this.m_cmbEmployee.ComboBox, true))
				MessageBox.Show(BD.IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);			
		}

		internal void Undo()
		{
			m_tableNotes.TableModel.Selections.Clear();
			// Clears the selection and asks the host, through SelectionChanged, to reload notes
			// for the current choice.
			this.m_cmbEmployee_SelectedIndexChanged(null,null);
		}

		/// <summary>
		/// Same steps as Undo. It clears the selection, then raises SelectionChanged so the host
		/// can set Notes again.
		/// </summary>
		internal void RefreshTable()
		{
			m_tableNotes.TableModel.Selections.Clear();
			this.m_cmbEmployee_SelectedIndexChanged(null,null);
		}

		internal void MoveToNextRow()
		{
			// SelectRow is only called with a marker index when there are rows, so an empty range
			// is never used.
			if (this.m_tableNotes.RowCount > 0)
				this.m_tableNotes.TableModel.Selections.SelectRow(this.m_rowMarker.Next());
		}

		/// <summary>
		/// Mirrors MoveToNextRow, stepping the marker backwards instead.
		/// </summary>
		internal void MoveToPreviousRow()
		{
			if (this.m_tableNotes.RowCount>0)
				this.m_tableNotes.TableModel.Selections.SelectRow(this.m_rowMarker.Previous());
		}

		#region Private Methods

		/// <summary>
		/// A null array gives a null result. The Notes setter only passes non-null, non-empty
		/// arrays, so AddRange never receives null.
		/// </summary>
		private XPTable.Models.Row[] NotesToRows(EmployeeNote[] value)
		{
			XPTable.Models.Row[] rowResult = null;
			if (value != null)
			{
				rowResult = new XPTable.Models.Row[value.Length];
				for (int i=0; i<value.Length; i++)
				{
					rowResult[i] = new XPTable.Models.Row();
					
					rowResult[i].Cells.Add(new XPTable.Models.Cell(value[i].DateAndTime));
					rowResult[i].Cells.Add(new XPTable.Models.Cell(value[i].DateAndTime.TimeOfDay));
					rowResult[i].Cells.Add(new XPTable.Models.Cell(value[i].Content));
					((XPTable.Models.Cell) rowResult[i].Cells[2]).WordWrap = true;
					rowResult[i].Tag = value[i];
				}
			}
			return rowResult;
		}

		private void LoadMonthCombo()
		{			
			ComboManager.FillMonthCombo(this.m_cmbMonth, true);			
		}

		private void LoadYearCombo()
		{
			ComboManager.FillYearsCombo(this.m_cmbYear, true);
		}

		#endregion		

		#region Row Marker Handling
		
		private void m_tableNotes_RowAdded(object sender, XPTable.Events.TableModelEventArgs e)
		{
			// The marker range always spans the whole table, from 0 to RowCount - 1. Three rows
			// give a range of 0 to 2.
			this.m_rowMarker.To = this.m_tableNotes.RowCount -1;
			this.m_rowMarker.From = 0;
		}

		/// <summary>
		/// While rows remain, only To shrinks and From stays at 0. With two rows left, the range is
		/// 0 to 1.
		/// </summary>
		private void m_tableNotes_RowRemoved(object sender, XPTable.Events.TableModelEventArgs e)
		{
			this.m_rowMarker.To = this.m_tableNotes.RowCount -1;
			// When the last row is removed, To becomes -1 and From is set to match, which leaves
			// the range empty.
			if (this.m_tableNotes.RowCount == 0)
				this.m_rowMarker.From = this.m_rowMarker.To;
		}

		/// <summary>
		/// All three combos share this handler, and Undo, RefreshTable and Load call it directly
		/// with null arguments, so it must not use sender or e. The month is built the same way as
		/// SelectedMonth. The third entry, index 2, gives "03".
		/// </summary>
		private void m_cmbEmployee_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.SelectionChanged != null)
				this.SelectionChanged(m_cmbEmployee.SelectedKey, m_cmbYear.SelectedKey, (m_cmbMonth.SelectedIndex + 1).ToString().PadLeft(2,'0'));
		}

		private void CtrlEmployeeNotes_Load(object sender, EventArgs e)
		{
			// Reports the starting choice once, so the host can load the first set of notes.
			this.m_cmbEmployee_SelectedIndexChanged(null, null);
		}

		private void m_tableNotes_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			// An empty selection leaves Current as it was, so the next move still steps from the
			// row last selected.
			if (m_tableNotes.TableModel.Selections.SelectedItems.Length > 0)
				this.m_rowMarker.Current = this.m_tableNotes.TableModel.Selections.SelectedIndicies[0];
		}

		#endregion

		#region Events

		/// <summary>
		/// Arguments are the employee key, the year key and the month padded to two digits. With no
		/// handler attached, nothing is raised.
		/// </summary>
		public event SelectionChangedEventHandler SelectionChanged;

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed, and only when disposing is true.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlEmployeeNotes));
            this.gbMain = new DrasaNix.LiteGroup();
            this.m_lblEmployee = new System.Windows.Forms.Label();
            this.m_cmbYear = new DrasaNix.LiteComboBox();
            this.lblYear = new System.Windows.Forms.Label();
            this.m_cmbMonth = new DrasaNix.LiteComboBox();
            this.lblMonth = new System.Windows.Forms.Label();
            this.m_cmbEmployee = new TelneBex.Forms.ComboPlusSearchButton();
            this.m_tableNotes = new DrasaNix.LiteTable();
            this.columnModel1 = new XPTable.Models.ColumnModel();
            this.m_chDate = new XPTable.Models.DateTimeColumn();
            this.m_chTime = new XPTable.Models.TimeColumn();
            this.textColumn3 = new XPTable.Models.TextColumn();
            this.tableModel1 = new XPTable.Models.TableModel();
            this.gbMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tableNotes)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            resources.ApplyResources(this.gbMain, "gbMain");
            this.gbMain.BackColor = System.Drawing.Color.Transparent;
            this.gbMain.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbMain.BackgroundTexture")));
            this.gbMain.Controls.Add(this.m_lblEmployee);
            this.gbMain.Controls.Add(this.m_cmbYear);
            this.gbMain.Controls.Add(this.lblYear);
            this.gbMain.Controls.Add(this.m_cmbMonth);
            this.gbMain.Controls.Add(this.lblMonth);
            this.gbMain.Controls.Add(this.m_cmbEmployee);
            this.gbMain.Corners.BottomLeft = 3;
            this.gbMain.Corners.BottomRight = 3;
            this.gbMain.Corners.TopLeft = 3;
            this.gbMain.Corners.TopRight = 3;
            this.gbMain.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbMain.HeaderSize = 16;
            this.gbMain.Icon = null;
            this.gbMain.InvalidateStyles = false;
            this.gbMain.Name = "gbMain";
            this.gbMain.StyleDisabled.Body.Angle = 90;
            this.gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.gbMain.StyleDisabled.Body.Style = DrasaNix.GradientStyle.None;
            this.gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.gbMain.StyleDisabled.BorderWidth = 1;
            this.gbMain.StyleDisabled.Header.Angle = 90;
            this.gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbMain.StyleDisabled.Header.Style = DrasaNix.GradientStyle.ForwardDiagonalLine;
            this.gbMain.StyleDisabled.ShowSeparator = true;
            this.gbMain.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.gbMain.StyleNormal.Body.Angle = 90;
            this.gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.gbMain.StyleNormal.Body.Style = DrasaNix.GradientStyle.None;
            this.gbMain.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.gbMain.StyleNormal.BorderWidth = 1;
            this.gbMain.StyleNormal.Header.Angle = 90;
            this.gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbMain.StyleNormal.Header.Style = DrasaNix.GradientStyle.ForwardDiagonalLine;
            this.gbMain.StyleNormal.ShowSeparator = true;
            this.gbMain.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.gbMain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblEmployee
            // 
            resources.ApplyResources(this.m_lblEmployee, "m_lblEmployee");
            this.m_lblEmployee.BackColor = System.Drawing.Color.Transparent;
            this.m_lblEmployee.Name = "m_lblEmployee";
            // 
            // m_cmbYear
            // 
            resources.ApplyResources(this.m_cmbYear, "m_cmbYear");
            this.m_cmbYear.Corners.BottomLeft = 3;
            this.m_cmbYear.Corners.BottomRight = 3;
            this.m_cmbYear.Corners.TopLeft = 3;
            this.m_cmbYear.Corners.TopRight = 3;
            this.m_cmbYear.DbField = null;
            this.m_cmbYear.DroppedDown = false;
            this.m_cmbYear.InvalidateStyles = false;
            this.m_cmbYear.IsDbNullable = false;
            this.m_cmbYear.MaxDropDownItems = 8;
            this.m_cmbYear.Name = "m_cmbYear";
            this.m_cmbYear.SelectedIndex = -1;
            this.m_cmbYear.SelectedItem = null;
            this.m_cmbYear.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbYear.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbYear.StyleDisabled.BorderWidth = 1;
            this.m_cmbYear.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbYear.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Horizontal;
            this.m_cmbYear.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbYear.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleError.BorderWidth = 1;
            this.m_cmbYear.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbYear.StyleError.GradientStyle = DrasaNix.GradientStyle.Horizontal;
            this.m_cmbYear.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbYear.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbYear.StyleFocused.BorderWidth = 1;
            this.m_cmbYear.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbYear.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Horizontal;
            this.m_cmbYear.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbYear.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbYear.StyleNormal.BorderWidth = 1;
            this.m_cmbYear.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbYear.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Horizontal;
            this.m_cmbYear.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbYear.SelectedIndexChanged += new System.EventHandler(this.m_cmbEmployee_SelectedIndexChanged);
            // 
            // lblYear
            // 
            resources.ApplyResources(this.lblYear, "lblYear");
            this.lblYear.BackColor = System.Drawing.Color.Transparent;
            this.lblYear.Name = "lblYear";
            // 
            // m_cmbMonth
            // 
            resources.ApplyResources(this.m_cmbMonth, "m_cmbMonth");
            this.m_cmbMonth.DbField = null;
            this.m_cmbMonth.DroppedDown = false;
            this.m_cmbMonth.InvalidateStyles = false;
            this.m_cmbMonth.IsDbNullable = false;
            this.m_cmbMonth.MaxDropDownItems = 8;
            this.m_cmbMonth.Name = "m_cmbMonth";
            this.m_cmbMonth.SelectedIndex = -1;
            this.m_cmbMonth.SelectedItem = null;
            this.m_cmbMonth.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbMonth.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbMonth.StyleDisabled.BorderWidth = 1;
            this.m_cmbMonth.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbMonth.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Horizontal;
            this.m_cmbMonth.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbMonth.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbMonth.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbMonth.StyleError.BorderWidth = 1;
            this.m_cmbMonth.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbMonth.StyleError.GradientStyle = DrasaNix.GradientStyle.Horizontal;
            this.m_cmbMonth.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbMonth.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbMonth.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbMonth.StyleFocused.BorderWidth = 1;
            this.m_cmbMonth.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbMonth.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Horizontal;
            this.m_cmbMonth.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbMonth.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbMonth.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbMonth.StyleNormal.BorderWidth = 1;
            this.m_cmbMonth.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbMonth.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Horizontal;
            this.m_cmbMonth.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbMonth.SelectedIndexChanged += new System.EventHandler(this.m_cmbEmployee_SelectedIndexChanged);
            // 
            // lblMonth
            // 
            resources.ApplyResources(this.lblMonth, "lblMonth");
            this.lblMonth.BackColor = System.Drawing.Color.Transparent;
            this.lblMonth.Name = "lblMonth";
            // 
            // m_cmbEmployee
            // 
            resources.ApplyResources(this.m_cmbEmployee, "m_cmbEmployee");
            this.m_cmbEmployee.DbField = null;
            this.m_cmbEmployee.IsDbNullable = false;
            this.m_cmbEmployee.Name = "m_cmbEmployee";
            this.m_cmbEmployee.SelectedIndexChanged += new System.EventHandler(this.m_cmbEmployee_SelectedIndexChanged);
            // 
            // m_tableNotes
            // 
            resources.ApplyResources(this.m_tableNotes, "m_tableNotes");
            this.m_tableNotes.ColumnModel = this.columnModel1;
            this.m_tableNotes.ColumnResizing = false;
            this.m_tableNotes.CustomEditKey = System.Windows.Forms.Keys.F2;
            this.m_tableNotes.EnableWordWrap = true;
            this.m_tableNotes.FullRowSelect = true;
            this.m_tableNotes.GridLines = XPTable.Models.GridLines.Both;
            this.m_tableNotes.HeaderFont = new System.Drawing.Font("Verdana", 8.25F);
            this.m_tableNotes.HScroll = false;
            this.m_tableNotes.Name = "m_tableNotes";
            this.m_tableNotes.TableModel = this.tableModel1;
            this.m_tableNotes.UnfocusedSelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.m_tableNotes.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tableNotes.VScroll = true;
            this.m_tableNotes.RowAdded += new XPTable.Events.TableModelEventHandler(this.m_tableNotes_RowAdded);
            this.m_tableNotes.RowRemoved += new XPTable.Events.TableModelEventHandler(this.m_tableNotes_RowRemoved);
            this.m_tableNotes.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_tableNotes_SelectionChanged);
            // 
            // columnModel1
            // 
            this.columnModel1.Columns.AddRange(new XPTable.Models.Column[] {
            this.m_chDate,
            this.m_chTime,
            this.textColumn3});
            this.columnModel1.HeaderHeight = 28;
            // 
            // m_chDate
            // 
            this.m_chDate.ApplyEnterpriseStyle = true;
            this.m_chDate.CanChangeVisibility = false;
            this.m_chDate.CustomDateTimeFormat = "dd/MM/yyyy";
            this.m_chDate.DateTimeFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_chDate.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.m_chDate.MaximumWidth = 150;
            this.m_chDate.MinDate = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
            this.m_chDate.MinimumWidth = 100;
            this.m_chDate.ShowYear = true;
            resources.ApplyResources(this.m_chDate, "m_chDate");
            // 
            // m_chTime
            // 
            this.m_chTime.CanChangeVisibility = false;
            this.m_chTime.Format = "hh:mm:ss";
            this.m_chTime.IsNullable = false;
            this.m_chTime.MaximumWidth = 1024;
            this.m_chTime.MinimumWidth = 16;
            resources.ApplyResources(this.m_chTime, "m_chTime");
            // 
            // textColumn3
            // 
            this.textColumn3.CanChangeVisibility = false;
            this.textColumn3.DataType = XPTable.Editors.Input.Text;
            this.textColumn3.IsNullable = false;
            this.textColumn3.MaximumWidth = 1024;
            this.textColumn3.MaxLength = 1000;
            this.textColumn3.MinimumWidth = 16;
            this.textColumn3.Separator = (XPTable.Editors.Character)'.';
            this.textColumn3.Sortable = false;
            resources.ApplyResources(this.textColumn3, "textColumn3");
            // 
            // tableModel1
            // 
            this.tableModel1.RowHeight = 25;
            // 
            // CtrlEmployeeNotes
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableNotes);
            this.Controls.Add(this.gbMain);
            this.MaximumSize = new System.Drawing.Size(611, 360);
            this.MinimumSize = new System.Drawing.Size(611, 360);
            this.Name = "CtrlEmployeeNotes";
            this.Load += new System.EventHandler(this.CtrlEmployeeNotes_Load);
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tableNotes)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}

/*
 * Edits the time slots of one terminal, where each slot has a from time, a to time and a no access
 * flag for each of seven days, numbered 1 for Monday through 7 for Sunday by the group box that
 * holds each control. LoadListview lists the slots of terminalId, LoadData loads one of them, and
 * ExecuteSave inserts or updates it in the slots table with companyId added to its name.
 * ExecuteDelete first blanks any group column that refers to the slot and then deletes the row,
 * all through one transaction. One shared window is built on demand by the static Open and
 * GetInstance methods. terminalId must be set before anything is loaded, because every query
 * filters on it. Copy and paste buttons move one day's values to another day through clipBoard,
 * and each button finds its day's controls through a triplet stored in its Tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrasaNix;
using TelneBex.Forms;
using CommonData.CodeLenghts;

namespace ZallaTec
{
	/// <summary>
	/// Summary description for frmTerminalsTimeSlots.
	/// </summary>
	public class frmTerminalsTimeSlots : StandardFormTemplate
	{
        #region fields
        /// <summary>
        /// The table names are picked once, when the type is first used, so a change to Use1812()
        /// while the program runs does not switch tables.
        /// </summary>
        private static string TerminalGroupsTable = CommonData.ConditionalBehaviours.DatabaseCommon.Use1812() ? "TERMINALES_ACCESOS_GRUPOS" : "TERMINALES_GRUPOS";
        /// <summary>
        /// This table holds one row per slot, keyed by IdTerminal and Codigo, and every query below
        /// adds companyId to this name.
        /// </summary>
        private static string TerminalSlotsTable = CommonData.ConditionalBehaviours.DatabaseCommon.Use1812() ? "TERMINALES_ACCESOS_FRANJAS" : "TERMINALES_FRANJAS";
        /// <summary>
        /// One shared window; Open and GetInstance both reuse it until ClearInstance drops it.
        /// </summary>
        private static frmTerminalsTimeSlots m_instance = null;

		//---------------------------
		public string terminalId;
		/// <summary>
		/// Holds the last copied day (from, to, no access); paste buttons stay disabled until
		/// something has been copied.
		/// </summary>
		public TimeSlotDataTriplet clipBoard;

        /// <summary>
        /// Holds the designer's components; Dispose releases it when the form is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The no access check boxes are bound to the Sin1 to Sin7 columns through their DbField,
        /// and the digit is the day, from 1 for Monday to 7 for Sunday.
        /// </summary>
        private DrasaNix.LiteCheckBox m_chkNoAccess2;
        private DrasaNix.LiteCheckBox m_chkNoAccess1;
        private System.Windows.Forms.Label lblTo2;
        private System.Windows.Forms.Label lblFrom2;
        /// <summary>
        /// The time up-downs are bound to the Desde and Hasta columns through DbField, hold hours
        /// and minutes, and may be null when their day is marked no access.
        /// </summary>
        private DrasaNix.LiteTimeSpanUpDown m_udTo2;
        private DrasaNix.LiteTimeSpanUpDown m_udFrom2;
        private System.Windows.Forms.Label lblTo1;
        private System.Windows.Forms.Label lblFrom1;
        private DrasaNix.LiteTimeSpanUpDown m_udTo1;
        private DrasaNix.LiteTimeSpanUpDown m_udFrom1;
        /// <summary>
        /// Each day's group box holds that day's from and to times, its no access box, and its copy
        /// and paste buttons.
        /// </summary>
        private DrasaNix.LiteGroup gbMonday;
        private DrasaNix.LiteGroup gbTuesday;
        private DrasaNix.LiteGroup gbWednesday;
        private System.Windows.Forms.Label lblFrom3;
        private DrasaNix.LiteTimeSpanUpDown m_udFrom3;
        private DrasaNix.LiteTimeSpanUpDown m_udTo3;
        private System.Windows.Forms.Label lblTo3;
        private DrasaNix.LiteCheckBox m_chkNoAccess3;
        private DrasaNix.LiteGroup gbThursday;
        private System.Windows.Forms.Label lblFrom4;
        private DrasaNix.LiteTimeSpanUpDown m_udFrom4;
        private DrasaNix.LiteTimeSpanUpDown m_udTo4;
        private System.Windows.Forms.Label lblTo4;
        private DrasaNix.LiteCheckBox m_chkNoAccess4;
        private DrasaNix.LiteGroup gbFriday;
        private System.Windows.Forms.Label lblFrom5;
        private DrasaNix.LiteTimeSpanUpDown m_udFrom5;
        private DrasaNix.LiteTimeSpanUpDown m_udTo5;
        private System.Windows.Forms.Label lblTo5;
        private DrasaNix.LiteCheckBox m_chkNoAccess5;
        private DrasaNix.LiteGroup gbSunday;
        private System.Windows.Forms.Label lblFrom7;
        private DrasaNix.LiteTimeSpanUpDown m_udFrom7;
        private DrasaNix.LiteTimeSpanUpDown m_udTo7;
        private System.Windows.Forms.Label lblTo7;
        private DrasaNix.LiteCheckBox m_chkNoAccess7;
        private DrasaNix.LiteGroup gbSaturday;
        private System.Windows.Forms.Label lblFrom6;
        private DrasaNix.LiteTimeSpanUpDown m_udFrom6;
        private DrasaNix.LiteTimeSpanUpDown m_udTo6;
        private System.Windows.Forms.Label lblTo6;
        private DrasaNix.LiteCheckBox m_chkNoAccess6;
        /// <summary>
        /// The copy and paste buttons of a day get the same Tag object in SetCopyPasteButtons, and
        /// every copy button shares m_cmdCopy_Click while every paste button shares
        /// m_cmdPaste_Click.
        /// </summary>
        private DrasaNix.LiteButton m_cmdCopyMonday;
        private DrasaNix.LiteButton m_cmdPasteMonday;
        private DrasaNix.LiteButton m_cmdCopyTuesday;
        private DrasaNix.LiteButton m_cmdPasteTuesday;
        private DrasaNix.LiteButton m_cmdCopyWednesday;
        private DrasaNix.LiteButton m_cmdPasteWednesday;
        private DrasaNix.LiteButton m_cmdCopyThursday;
        private DrasaNix.LiteButton m_cmdPasteThursday;
        private DrasaNix.LiteButton m_cmdCopyFriday;
        private DrasaNix.LiteButton m_cmdPasteFriday;
        private DrasaNix.LiteButton m_cmdCopySunday;
        private DrasaNix.LiteButton m_cmdPasteSunday;
        private DrasaNix.LiteButton m_cmdCopySaturday;
        private DrasaNix.LiteButton m_cmdPasteSaturday;
        #endregion

        #region public methods

        /// <summary>
        /// Shows the shared window as a modal dialog.
        /// </summary>
        public static void Open()
		{
			// The instance is created before it is used, because m_instance is null on first use
			// and after ClearInstance.
			CreateInstance();
			// ShowDialog blocks until the user closes the window, and the window stays cached for
			// the next call.
			m_instance.ShowDialog();
		}
        //---------------------------

        public static void Open(Form parent)
        {
            // Shows the shared window as a non-modal MDI child of parent, restored to normal size
            // and brought to the front.
            CreateInstance();
            // Resetting WindowState brings back a shared window that an earlier use left minimized
            // or maximized.
            m_instance.WindowState = FormWindowState.Normal;
            // The parent is set again on each call, so the cached window moves to whichever MDI
            // parent is passed this time.
            m_instance.MdiParent = parent;
            m_instance.Show();
            // Activate brings an already open window to the front instead of leaving it behind
            // other children.
            m_instance.Activate();
        }
        //---------------------------

        protected override void ClearInstance()
		{
			// The window is disposed and the reference dropped, so the next Open or GetInstance
			// builds a new one.
			m_instance.Dispose();
			// After this, CreateInstance sees null and builds a fresh window with the designer
			// defaults and an empty clipboard.
			m_instance = null;
		}
        //---------------------------

        #endregion

        public static frmTerminalsTimeSlots GetInstance()
        {
            // Returns the same object that Open shows, so a caller can set terminalId on it before
            // it is shown.
            CreateInstance();
            return m_instance;
        }

        /// <summary>
        /// Sets the initial properies of the form.
        /// </summary>
        public frmTerminalsTimeSlots()
		{
			// This must run first because it creates every control that the rest of the
			// constructor and SetCopyPasteButtons reach.
			InitializeComponent();
            // The code length that the base form uses for slot codes comes from
            // CodeLengths.TimeSlotId.
            base.CodeLength = CodeLengths.TimeSlotId;
            // The base form gets the slots table name followed by the literal suffix "[c]", while
            // the queries in this class add companyId to the name instead.
            m_mainTable = TerminalSlotsTable + "[c]";

            // This runs after InitializeComponent, because before that the buttons whose Tag and
            // Enabled it sets do not exist yet.
            this.SetCopyPasteButtons();
        }
        //--------------------------------
        private static void CreateInstance()
		{
			// Creates the window only on first use; later calls return the same instance.
			if (m_instance == null)
			{
				// A new window starts with the designer values, so every day reads 00:00 to 23:59
				// with access allowed.
				m_instance = new frmTerminalsTimeSlots();
			}
		}
        //----------------------

        private static string EscapeSql(string value)
        {
            // Single quotes are doubled so a value can sit inside '...' in the SQL text; null
            // becomes an empty string, so a null terminal id matches rows whose id is empty.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
        //----------------------

        private void SetCopyPasteButtons()
        {
            // The copy and paste buttons of a day share one Tag object, so the shared click
            // handlers can find that day's controls from the sender alone.
            m_cmdCopyMonday.Tag = new TimeSlotControlTriplet { chkNoAccess = this.m_chkNoAccess1, udFrom = this.m_udFrom1, udTo = this.m_udTo1 };
            m_cmdPasteMonday.Tag = m_cmdCopyMonday.Tag;

            m_cmdCopyTuesday.Tag = new TimeSlotControlTriplet { chkNoAccess = this.m_chkNoAccess2, udFrom = this.m_udFrom2, udTo = this.m_udTo2 };
            // Tuesday's paste button points at the same triplet as its copy button, as with every
            // other day.
            m_cmdPasteTuesday.Tag = m_cmdCopyTuesday.Tag;

            m_cmdCopyWednesday.Tag = new TimeSlotControlTriplet { chkNoAccess = this.m_chkNoAccess3, udFrom = this.m_udFrom3, udTo = this.m_udTo3 };
            m_cmdPasteWednesday.Tag = m_cmdCopyWednesday.Tag;

            m_cmdCopyThursday.Tag = new TimeSlotControlTriplet { chkNoAccess = this.m_chkNoAccess4, udFrom = this.m_udFrom4, udTo = this.m_udTo4 };
            m_cmdPasteThursday.Tag = m_cmdCopyThursday.Tag;

            m_cmdCopyFriday.Tag = new TimeSlotControlTriplet { chkNoAccess = this.m_chkNoAccess5, udFrom = this.m_udFrom5, udTo = this.m_udTo5 };
            m_cmdPasteFriday.Tag = m_cmdCopyFriday.Tag;

            m_cmdCopySaturday.Tag = new TimeSlotControlTriplet { chkNoAccess = this.m_chkNoAccess6, udFrom = this.m_udFrom6, udTo = this.m_udTo6 };
            m_cmdPasteSaturday.Tag = m_cmdCopySaturday.Tag;

            m_cmdCopySunday.Tag = new TimeSlotControlTriplet { chkNoAccess = this.m_chkNoAccess7, udFrom = this.m_udFrom7, udTo = this.m_udTo7 };
            m_cmdPasteSunday.Tag = m_cmdCopySunday.Tag;

            // Paste starts disabled because the clipboard holds nothing to paste until the first
            // copy.
            this.m_cmdPasteMonday.Enabled = false;
            // Every paste button is disabled here, and only m_cmdCopy_Click enables them again.
            this.m_cmdPasteTuesday.Enabled = false;
            this.m_cmdPasteWednesday.Enabled = false;
            this.m_cmdPasteThursday.Enabled = false;
            this.m_cmdPasteFriday.Enabled = false;
            this.m_cmdPasteSaturday.Enabled = false;
            this.m_cmdPasteSunday.Enabled = false;
        }
        //--------------------------------

        #region VelsaFenStandardTemplate overrides

        /// <summary>
        /// Save a record at BD saving all data in controls
        /// </summary>
        protected override bool ExecuteSave(BD.IDB transaction)
		{
			// newRecord picks between an insert, which writes the key columns, and an update by
			// key.
			if (newRecord)
			{
                // The fields and values arrays are read by position, so a column added or moved
                // here must be added or moved at the same place in values.
                string[] fields = { "Codigo", "IdTerminal", "Descripcion", 
									  "Desde1", "Hasta1", "Sin1",											  
									  "Desde2", "Hasta2", "Sin2",											  
									  "Desde3", "Hasta3", "Sin3",											  
									  "Desde4", "Hasta4", "Sin4",											  
									  "Desde5", "Hasta5", "Sin5",											  
									  "Desde6", "Hasta6", "Sin6",											  
									  "Desde7", "Hasta7", "Sin7"};
				
				// A time marked as null is saved as an empty string, which is how a "no access"
				// day leaves its from and to columns blank.
				string[] values = { this.m_txtCode.Text,
									terminalId,
									this.m_txtDescription.Text, 
									

									 this.m_udFrom1.IsNull ?
									 string.Empty : global::Utils.Conversor.TimeToString(this.m_udFrom1.Value), 
									  
									 this.m_udTo1.IsNull ?
									 string.Empty : global::Utils.Conversor.TimeToString(this.m_udTo1.Value), 
                                    
									global::Utils.Conversor.BoolToString(this.m_chkNoAccess1.Checked),


                                     this.m_udFrom2.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udFrom2.Value),

                                     this.m_udTo2.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udTo2.Value), 
                               
									global::Utils.Conversor.BoolToString(this.m_chkNoAccess2.Checked),


                                     this.m_udFrom3.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udFrom3.Value),

                                     this.m_udTo3.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udTo3.Value), 
              
									global::Utils.Conversor.BoolToString(this.m_chkNoAccess3.Checked),


                                     this.m_udFrom4.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udFrom4.Value),

                                     this.m_udTo4.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udTo4.Value), 
                                  
									global::Utils.Conversor.BoolToString(this.m_chkNoAccess4.Checked),


                                     this.m_udFrom5.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udFrom5.Value),

                                     this.m_udTo5.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udTo5.Value), 
                                     
									global::Utils.Conversor.BoolToString(this.m_chkNoAccess5.Checked),


                                     this.m_udFrom6.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udFrom6.Value),

                                     this.m_udTo6.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udTo6.Value), 
                               
									global::Utils.Conversor.BoolToString(this.m_chkNoAccess6.Checked),


                                     this.m_udFrom7.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udFrom7.Value),

                                     this.m_udTo7.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udTo7.Value), 
                                     
									global::Utils.Conversor.BoolToString(this.m_chkNoAccess7.Checked)};

                // An insert writes Codigo and IdTerminal itself, because this is the only place
                // that sets the key of a new row.
                return transaction.TransactionSave(TerminalSlotsTable + companyId, fields, values);
			}			
			else
			{
                // An update leaves Codigo and IdTerminal alone because they are the key used in
                // the where clause below.
                string[] fields = { "Descripcion", 
									  "Desde1", "Hasta1", "Sin1",											  
									  "Desde2", "Hasta2", "Sin2",											  
									  "Desde3", "Hasta3", "Sin3",											  
									  "Desde4", "Hasta4", "Sin4",											  
									  "Desde5", "Hasta5", "Sin5",											  
									  "Desde6", "Hasta6", "Sin6",											  
									  "Desde7", "Hasta7", "Sin7"};
				
				// This array starts at Descripcion so that it lines up with the update fields
				// list, which has no key columns, and each day then adds its from, to and no
				// access values in that order.
				string[] values = { 
									this.m_txtDescription.Text, 

									 this.m_udFrom1.IsNull ?
									 string.Empty : global::Utils.Conversor.TimeToString(this.m_udFrom1.Value), 
									  
									 this.m_udTo1.IsNull ?
									 string.Empty : global::Utils.Conversor.TimeToString(this.m_udTo1.Value), 
                                    
									global::Utils.Conversor.BoolToString(this.m_chkNoAccess1.Checked),


                                     this.m_udFrom2.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udFrom2.Value),

                                     this.m_udTo2.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udTo2.Value), 
                               
									global::Utils.Conversor.BoolToString(this.m_chkNoAccess2.Checked),


                                     this.m_udFrom3.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udFrom3.Value),

                                     this.m_udTo3.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udTo3.Value), 
              
									global::Utils.Conversor.BoolToString(this.m_chkNoAccess3.Checked),


                                     this.m_udFrom4.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udFrom4.Value),

                                     this.m_udTo4.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udTo4.Value), 
                                  
									global::Utils.Conversor.BoolToString(this.m_chkNoAccess4.Checked),


                                     this.m_udFrom5.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udFrom5.Value),

                                     this.m_udTo5.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udTo5.Value), 
                                     
									global::Utils.Conversor.BoolToString(this.m_chkNoAccess5.Checked),


                                     this.m_udFrom6.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udFrom6.Value),

                                     this.m_udTo6.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udTo6.Value), 
                               
									global::Utils.Conversor.BoolToString(this.m_chkNoAccess6.Checked),


                                     this.m_udFrom7.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udFrom7.Value),

                                     this.m_udTo7.IsNull ?
                                     string.Empty : global::Utils.Conversor.TimeToString(this.m_udTo7.Value), 
                                     
									global::Utils.Conversor.BoolToString(this.m_chkNoAccess7.Checked)};

                // The row is found by the loaded code, not by the text box, so editing the code
                // box does not change which row is updated.
                return transaction.TransactionSave(TerminalSlotsTable + companyId, fields, values, 
					string.Format("IdTerminal = '{0}' AND Codigo = '{1}'", EscapeSql(this.terminalId), EscapeSql(code)));
			}
		}
        //---------------------------

        /// <summary>
        /// Executes a delete over database
        /// </summary>
        protected override bool ExecuteDelete(BD.IDB transaction)
		{
            // Groups of this terminal that point to the slot through IdFranja1 are blanked first,
            // so no group keeps a reference to a slot that is being deleted.
            bool succeeded = transaction.TransactionSave(TerminalGroupsTable + companyId,
				new string[] {"IdFranja1"},
				new string[] {"" },
				string.Format("IdFranja1='{0}' AND IdTerminal='{1}'", EscapeSql(code), EscapeSql(terminalId)));
			
			// Each later step runs only while the previous TransactionSave returned true.
			if (succeeded)
			{
                // The second group column, IdFranja2, is cleared the same way for this terminal.
                // For example, with code 05 and terminal T1, every group row with IdFranja2='05'
                // and IdTerminal='T1' gets an empty IdFranja2.
                succeeded = transaction.TransactionSave(TerminalGroupsTable + companyId,
					new string[] {"IdFranja2"},
					new string[] { "" },
					string.Format("IdFranja2='{0}' AND IdTerminal='{1}'" , EscapeSql(code), EscapeSql(terminalId)));
			}

			// The third clearing step is skipped when either earlier step failed.
			if (succeeded)
			{
                // The third column that can refer to a slot, IdFranja3, is blanked last among the
                // group columns.
                succeeded = transaction.TransactionSave(TerminalGroupsTable + companyId,
					new string[] {"IdFranja3"},
					new string[] { "" },
					string.Format("IdFranja3='{0}' AND IdTerminal='{1}'", EscapeSql(code), EscapeSql(terminalId)));
			}			

			// If any group update failed, the slot row is kept and the method goes on to return
			// false.
			if (succeeded)
			{
				// The slot row itself is removed last, after IdFranja1, IdFranja2 and IdFranja3
				// have been cleared in the groups table.
				succeeded = transaction.TransactionDelete(TerminalSlotsTable + companyId, 
					string.Format("Codigo = '{0}' AND IdTerminal = '{1}'", EscapeSql(code), EscapeSql(terminalId)));
			}

            // False is returned when any step above failed; otherwise the base class result.
            return succeeded && base.ExecuteDelete(transaction);
		}
        //--------------------------------

        /// <summary>
        /// Loads data al inicializar formulario
        /// </summary>
        protected override void LoadData(string code,bool clearScreen)
		{
            // Loads one slot, matched by both terminal and code, because the same code may exist
            // under other terminals.
            BD.IDB bd = BD.IDB.Create(string.Format("SELECT * FROM {3}{0} WHERE IdTerminal = '{1}' AND Codigo = '{2}' ORDER BY Codigo", companyId, EscapeSql(terminalId), EscapeSql(code), TerminalSlotsTable));
			// The base LoadData reads this one row, and the controls whose DbField names match the
			// Desde, Hasta and Sin columns take their values from it.
			base.LoadData(bd,clearScreen);
		}
        //--------------------------------

        protected override void EnableControlsAfterRead()
		{
			// Root users get the base enabling; everyone else has New, Save, Delete and Accept set
			// by their terminals privilege.
			if (UserInfo.Root)
			{
				// A root user is not restricted by the terminals privilege.
				base.EnableControlsAfterRead();
			}
			else
			{
				// Only New, Save, Delete and Accept are touched here, and everything else keeps
				// its current state.
				SetUserPrivileges();
			}
		}
        //------------------------------------

        protected override void NewRecord(bool cleanAll)
        {
            // The base call runs first and the defaults below are set after it, so a new slot
            // starts as 00:00 to 23:59 on every day with access allowed, the same as the designer
            // values.
            base.NewRecord(cleanAll);

            // The designer sets these same values, and they are set again here because the base
            // NewRecord runs just before.
            m_udTo1.Value = new TimeSpan(23, 59, 0);
			m_udTo2.Value = new TimeSpan(23, 59, 0);
			m_udTo3.Value = new TimeSpan(23, 59, 0);
			m_udTo4.Value = new TimeSpan(23, 59, 0);
			m_udTo5.Value = new TimeSpan(23, 59, 0);
			m_udTo6.Value = new TimeSpan(23, 59, 0);
			m_udTo7.Value = new TimeSpan(23, 59, 0);

            // Every From time starts at midnight, so a new slot covers the whole day from 00:00 to
            // 23:59.
            m_udFrom1.Value = new TimeSpan(0, 0, 0);
			m_udFrom2.Value = new TimeSpan(0, 0, 0);
			m_udFrom3.Value = new TimeSpan(0, 0, 0);
			m_udFrom4.Value = new TimeSpan(0, 0, 0);
			m_udFrom5.Value = new TimeSpan(0, 0, 0);
			m_udFrom6.Value = new TimeSpan(0, 0, 0);
			m_udFrom7.Value = new TimeSpan(0, 0, 0);

            // Clearing each check box also runs its CheckedChanged handler, which re-enables and
            // un-nulls that day's times.
            m_chkNoAccess1.Checked = false;
			// Sin2 to Sin7 are cleared the same way, so every day of a new slot allows access.
			m_chkNoAccess2.Checked = false;
			m_chkNoAccess3.Checked = false;
			m_chkNoAccess4.Checked = false;
			m_chkNoAccess5.Checked = false;
			m_chkNoAccess6.Checked = false;
			m_chkNoAccess7.Checked = false;

            // Privileges are applied last so the buttons reflect the user's rights once the
            // defaults are in place.
            if (!UserInfo.Root)
			{
				// Root users keep whatever the base NewRecord left enabled.
				SetUserPrivileges();
			}
		}
        //----------------------------------

        protected override bool LoadListview()
		{
			// Old rows are cleared first so a reload does not list slots twice.
			m_lvItems.TableModel.Rows.Clear();

            // Only this terminal's slots are listed, ordered by Codigo.
            BD.IDB bd = BD.IDB.Create(
				string.Format("SELECT Codigo, Descripcion FROM {2}{0} WHERE IdTerminal = '{1}' ORDER BY Codigo",
				companyId, EscapeSql(terminalId), TerminalSlotsTable));
			
			// Each row read becomes one list line, and an empty result leaves the list empty
			// without counting as an error.
			while (bd.Read())
			{
				// The row's cells follow the column order Codigo, then Descripcion, which matches
				// the column headers m_chCode and m_chDescription.
				XPTable.Models.Row row = new XPTable.Models.Row(new string[] 
				{
					bd.GetString("Codigo"), 
					bd.GetString("Descripcion") 
				});

				m_lvItems.TableModel.Rows.Add(row);
			}

			// The reader is closed before HasErrors is checked; false is returned when the read
			// failed.
			bd.CloseReader();

			// A list that was already filled can still give false here when the reader reports an
			// error at the end.
			return !bd.HasErrors;
		}
        //------------------------------------

        #endregion

        #region public methods

        public void SetUserPrivileges()
		{
			// Only the Capture privilege enables these commands; any other level leaves them
			// disabled.
			m_cmdNew.Enabled = Privileges.ActivePrivileges.TerminalsPrivilege == AccessPrivilege.Capture;
            // Each command compares against AccessPrivilege.Capture on its own, so a lower
            // privilege disables Save and Delete as well as New.
            m_cmdSave.Enabled = Privileges.ActivePrivileges.TerminalsPrivilege == AccessPrivilege.Capture;
            m_cmdDelete.Enabled = Privileges.ActivePrivileges.TerminalsPrivilege == AccessPrivilege.Capture;
            m_cmdAccept.Enabled = Privileges.ActivePrivileges.TerminalsPrivilege == AccessPrivilege.Capture;
        }

        #endregion

        #region event's methods

        /// <summary>
        /// Does the same nulling and enabling as the per-day handlers, but finds the day's controls
        /// through the Tag of the sender instead of naming them.
        /// </summary>
        private void m_chkNoAccess_CheckedChanged(object sender, EventArgs e)
		{
			// The Tag holds the triplet that SetCopyPasteButtons stored, which groups one day's
			// check box and its two time controls.
			TimeSlotControlTriplet tripplet = (TimeSlotControlTriplet)((LiteButton)sender).Tag;

			// Both times become null while the day is marked no access, which ExecuteSave then
			// writes as empty strings.
			tripplet.udFrom.IsNull = tripplet.chkNoAccess.Checked;
			tripplet.udTo.IsNull = tripplet.chkNoAccess.Checked;
            // The times are disabled whenever they are null, so the user cannot edit a value that
            // will not be saved.
            tripplet.udTo.Enabled = !tripplet.chkNoAccess.Checked;
            tripplet.udFrom.Enabled = !tripplet.chkNoAccess.Checked;

		}

        /// <summary>
        /// A checked "no access" box nulls both times and disables them; unchecking re-enables them
        /// and clears the null mark.
        /// </summary>
        private void m_chkNoAccess1_CheckedChanged(object sender, EventArgs e)
        {
            this.m_udFrom1.IsNull = this.m_chkNoAccess1.Checked;
            this.m_udTo1.IsNull = this.m_chkNoAccess1.Checked;
            this.m_udTo1.Enabled = !this.m_chkNoAccess1.Checked;
            this.m_udFrom1.Enabled = !this.m_chkNoAccess1.Checked;
        }
        //--------------------------

        private void m_chkNoAccess2_CheckedChanged(object sender, EventArgs e)
        {
            // Tuesday's handler, the same as Monday's but for the controls numbered 2.
            this.m_udFrom2.IsNull = this.m_chkNoAccess2.Checked;
            this.m_udTo2.IsNull = this.m_chkNoAccess2.Checked;
            this.m_udTo2.Enabled = !this.m_chkNoAccess2.Checked;
            this.m_udFrom2.Enabled = !this.m_chkNoAccess2.Checked;
        }
        //--------------------------

        private void m_chkNoAccess3_CheckedChanged(object sender, EventArgs e)
        {
            // Wednesday's handler, for the controls numbered 3.
            this.m_udFrom3.IsNull = this.m_chkNoAccess3.Checked;
            this.m_udTo3.IsNull = this.m_chkNoAccess3.Checked;
            this.m_udTo3.Enabled = !this.m_chkNoAccess3.Checked;
            this.m_udFrom3.Enabled = !this.m_chkNoAccess3.Checked;
        }
        //--------------------------

        private void m_chkNoAccess4_CheckedChanged(object sender, EventArgs e)
        {
            // Thursday's handler, for the controls numbered 4.
            this.m_udFrom4.IsNull = this.m_chkNoAccess4.Checked;
            this.m_udTo4.IsNull = this.m_chkNoAccess4.Checked;
            this.m_udTo4.Enabled = !this.m_chkNoAccess4.Checked;
            this.m_udFrom4.Enabled = !this.m_chkNoAccess4.Checked;
        }
        //--------------------------

        private void m_chkNoAccess5_CheckedChanged(object sender, EventArgs e)
        {
            // Friday's handler, for the controls numbered 5.
            this.m_udFrom5.IsNull = this.m_chkNoAccess5.Checked;
            this.m_udTo5.IsNull = this.m_chkNoAccess5.Checked;
            this.m_udTo5.Enabled = !this.m_chkNoAccess5.Checked;
            this.m_udFrom5.Enabled = !this.m_chkNoAccess5.Checked;
        }
        //--------------------------

        private void m_chkNoAccess6_CheckedChanged(object sender, EventArgs e)
        {
            // Saturday's handler, for the controls numbered 6.
            this.m_udFrom6.IsNull = this.m_chkNoAccess6.Checked;
            this.m_udTo6.IsNull = this.m_chkNoAccess6.Checked;
            this.m_udTo6.Enabled = !this.m_chkNoAccess6.Checked;
            this.m_udFrom6.Enabled = !this.m_chkNoAccess6.Checked;
        }
        //--------------------------

        private void m_chkNoAccess7_CheckedChanged(object sender, EventArgs e)
        {
            // Sunday's handler, for the controls numbered 7.
            this.m_udFrom7.IsNull = this.m_chkNoAccess7.Checked;
            this.m_udTo7.IsNull = this.m_chkNoAccess7.Checked;
            this.m_udTo7.Enabled = !this.m_chkNoAccess7.Checked;
            this.m_udFrom7.Enabled = !this.m_chkNoAccess7.Checked;
        }
        //--------------------------

        private void m_cmdCopy_Click(object sender, EventArgs e)
		{
			// The clicked copy button's Tag gives the day to copy from, so one handler serves all
			// seven days.
			TimeSlotControlTriplet tripplet = (TimeSlotControlTriplet)((LiteButton)sender).Tag;

            // The values are taken as they stand even when the day is marked no access; the
            // NoAccess flag carries that state.
            clipBoard.From = tripplet.udFrom.Value;
            // A later copy overwrites all three clipboard values, so only the most recent copied
            // day can be pasted.
            clipBoard.To = tripplet.udTo.Value;
			clipBoard.NoAccess = tripplet.chkNoAccess.Checked;

			// After the first copy every day can receive a paste, including the day it came from.
			this.m_cmdPasteMonday.Enabled = true;
			// Enabling all seven paste buttons on every copy is harmless, because after the first
			// copy they are already on.
			this.m_cmdPasteTuesday.Enabled = true;
			this.m_cmdPasteWednesday.Enabled = true;
			this.m_cmdPasteThursday.Enabled = true;
			this.m_cmdPasteFriday.Enabled = true;
			this.m_cmdPasteSaturday.Enabled = true;
			this.m_cmdPasteSunday.Enabled = true;

        }
        //-------------------------------

        private void m_cmdPaste_Click(object sender, EventArgs e)
        {
            // The paste button's Tag is the same triplet that its own day's copy button holds, so
            // the values go to that day's controls.
            TimeSlotControlTriplet tripplet = (TimeSlotControlTriplet)((LiteButton)sender).Tag;

            // The times are set before the check box, so the check box handler runs last and
            // decides whether the pasted times end up null and disabled.
            tripplet.udFrom.Value = this.clipBoard.From;
            // For example, pasting a copied Monday of 08:00 to 14:00 with no access unchecked sets
            // 08:00 and 14:00 here, then clears the check box, which leaves both times enabled.
            tripplet.udTo.Value= this.clipBoard.To;
            // When the pasted flag is true, the check box handler nulls and disables the times
            // that were just set.
            tripplet.chkNoAccess.Checked = this.clipBoard.NoAccess;
        }
        //-------------------------------

        #endregion



        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose, not when the finalizer
			// calls with false.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base form disposes its own controls, which include the day group boxes and
			// everything inside them.
			base.Dispose( disposing );
		}
		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTerminalsTimeSlots));
            this.m_chkNoAccess2 = new DrasaNix.LiteCheckBox();
            this.m_chkNoAccess1 = new DrasaNix.LiteCheckBox();
            this.lblTo2 = new System.Windows.Forms.Label();
            this.lblFrom2 = new System.Windows.Forms.Label();
            this.m_udTo2 = new DrasaNix.LiteTimeSpanUpDown();
            this.m_udFrom2 = new DrasaNix.LiteTimeSpanUpDown();
            this.lblTo1 = new System.Windows.Forms.Label();
            this.lblFrom1 = new System.Windows.Forms.Label();
            this.m_udTo1 = new DrasaNix.LiteTimeSpanUpDown();
            this.m_udFrom1 = new DrasaNix.LiteTimeSpanUpDown();
            this.gbMonday = new DrasaNix.LiteGroup();
            this.m_cmdCopyMonday = new DrasaNix.LiteButton();
            this.m_cmdPasteMonday = new DrasaNix.LiteButton();
            this.gbTuesday = new DrasaNix.LiteGroup();
            this.m_cmdCopyTuesday = new DrasaNix.LiteButton();
            this.m_cmdPasteTuesday = new DrasaNix.LiteButton();
            this.gbWednesday = new DrasaNix.LiteGroup();
            this.m_udFrom3 = new DrasaNix.LiteTimeSpanUpDown();
            this.m_cmdCopyWednesday = new DrasaNix.LiteButton();
            this.m_cmdPasteWednesday = new DrasaNix.LiteButton();
            this.lblFrom3 = new System.Windows.Forms.Label();
            this.m_udTo3 = new DrasaNix.LiteTimeSpanUpDown();
            this.lblTo3 = new System.Windows.Forms.Label();
            this.m_chkNoAccess3 = new DrasaNix.LiteCheckBox();
            this.gbThursday = new DrasaNix.LiteGroup();
            this.m_udFrom4 = new DrasaNix.LiteTimeSpanUpDown();
            this.m_cmdCopyThursday = new DrasaNix.LiteButton();
            this.m_cmdPasteThursday = new DrasaNix.LiteButton();
            this.lblFrom4 = new System.Windows.Forms.Label();
            this.m_udTo4 = new DrasaNix.LiteTimeSpanUpDown();
            this.lblTo4 = new System.Windows.Forms.Label();
            this.m_chkNoAccess4 = new DrasaNix.LiteCheckBox();
            this.gbFriday = new DrasaNix.LiteGroup();
            this.m_udFrom5 = new DrasaNix.LiteTimeSpanUpDown();
            this.m_cmdCopyFriday = new DrasaNix.LiteButton();
            this.m_cmdPasteFriday = new DrasaNix.LiteButton();
            this.lblFrom5 = new System.Windows.Forms.Label();
            this.m_udTo5 = new DrasaNix.LiteTimeSpanUpDown();
            this.lblTo5 = new System.Windows.Forms.Label();
            this.m_chkNoAccess5 = new DrasaNix.LiteCheckBox();
            this.gbSunday = new DrasaNix.LiteGroup();
            this.m_udFrom7 = new DrasaNix.LiteTimeSpanUpDown();
            this.m_cmdCopySunday = new DrasaNix.LiteButton();
            this.m_cmdPasteSunday = new DrasaNix.LiteButton();
            this.lblFrom7 = new System.Windows.Forms.Label();
            this.m_udTo7 = new DrasaNix.LiteTimeSpanUpDown();
            this.lblTo7 = new System.Windows.Forms.Label();
            this.m_chkNoAccess7 = new DrasaNix.LiteCheckBox();
            this.gbSaturday = new DrasaNix.LiteGroup();
            this.m_udFrom6 = new DrasaNix.LiteTimeSpanUpDown();
            this.m_cmdCopySaturday = new DrasaNix.LiteButton();
            this.m_cmdPasteSaturday = new DrasaNix.LiteButton();
            this.lblFrom6 = new System.Windows.Forms.Label();
            this.m_udTo6 = new DrasaNix.LiteTimeSpanUpDown();
            this.lblTo6 = new System.Windows.Forms.Label();
            this.m_chkNoAccess6 = new DrasaNix.LiteCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).BeginInit();
            this.m_gbMain.SuspendLayout();
            this.m_tbMain.SuspendLayout();
            this.gbMonday.SuspendLayout();
            this.gbTuesday.SuspendLayout();
            this.gbWednesday.SuspendLayout();
            this.gbThursday.SuspendLayout();
            this.gbFriday.SuspendLayout();
            this.gbSunday.SuspendLayout();
            this.gbSaturday.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_chCode
            // 
            resources.ApplyResources(this.m_chCode, "m_chCode");
            // 
            // m_chDescription
            // 
            this.m_chDescription.MaximumWidth = 266;
            resources.ApplyResources(this.m_chDescription, "m_chDescription");
            // 
            // m_lvItems
            // 
            resources.ApplyResources(this.m_lvItems, "m_lvItems");
            // 
            // m_txtDescription
            // 
            resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
            this.m_txtDescription.Corners.BottomLeft = ((byte)(3));
            this.m_txtDescription.Corners.BottomRight = ((byte)(3));
            this.m_txtDescription.Corners.TopLeft = ((byte)(3));
            this.m_txtDescription.Corners.TopRight = ((byte)(3));
            this.m_txtDescription.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtDescription.StyleDisabled.BorderWidth = 2;
            this.m_txtDescription.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtDescription.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Diagonal_Right;
            this.m_txtDescription.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtDescription.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtDescription.StyleError.BorderWidth = 2;
            this.m_txtDescription.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtDescription.StyleError.GradientStyle = DrasaNix.GradientStyle.Diagonal_Right;
            this.m_txtDescription.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtDescription.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_txtDescription.StyleFocused.BorderWidth = 2;
            this.m_txtDescription.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtDescription.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Diagonal_Right;
            this.m_txtDescription.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_txtDescription.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtDescription.StyleNormal.BorderWidth = 2;
            this.m_txtDescription.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtDescription.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Diagonal_Right;
            this.m_txtDescription.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // m_txtCode
            // 
            resources.ApplyResources(this.m_txtCode, "m_txtCode");
            // 
            // m_gbMain
            // 
            resources.ApplyResources(this.m_gbMain, "m_gbMain");
            this.m_gbMain.Controls.Add(this.gbMonday);
            this.m_gbMain.Controls.Add(this.gbWednesday);
            this.m_gbMain.Controls.Add(this.gbSaturday);
            this.m_gbMain.Controls.Add(this.gbSunday);
            this.m_gbMain.Controls.Add(this.gbFriday);
            this.m_gbMain.Controls.Add(this.gbTuesday);
            this.m_gbMain.Controls.Add(this.gbThursday);
            this.m_gbMain.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_gbMain.StyleDisabled.Body.Angle = 90;
            this.m_gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.m_gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleDisabled.BorderWidth = 0;
            this.m_gbMain.StyleDisabled.Header.Angle = 90;
            this.m_gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.m_gbMain.StyleDisabled.ShowSeparator = false;
            this.m_gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbMain.StyleNormal.Body.Angle = 90;
            this.m_gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.m_gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleNormal.BorderWidth = 0;
            this.m_gbMain.StyleNormal.Header.Angle = 90;
            this.m_gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Header.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.m_gbMain.StyleNormal.ShowSeparator = false;
            this.m_gbMain.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbMain.Controls.SetChildIndex(this.gbThursday, 0);
            this.m_gbMain.Controls.SetChildIndex(this.gbTuesday, 0);
            this.m_gbMain.Controls.SetChildIndex(this.gbFriday, 0);
            this.m_gbMain.Controls.SetChildIndex(this.gbSunday, 0);
            this.m_gbMain.Controls.SetChildIndex(this.gbSaturday, 0);
            this.m_gbMain.Controls.SetChildIndex(this.gbWednesday, 0);
            this.m_gbMain.Controls.SetChildIndex(this.gbMonday, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_txtCode, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_txtDescription, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_lblCode, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_lblDescription, 0);
            // 
            // separator4
            // 
            resources.ApplyResources(this.separator4, "separator4");
            // 
            // m_cmdClose
            // 
            resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
            // 
            // separator3
            // 
            resources.ApplyResources(this.separator3, "separator3");
            // 
            // m_cmdDelete
            // 
            resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
            // 
            // m_cmdNew
            // 
            resources.ApplyResources(this.m_cmdNew, "m_cmdNew");
            // 
            // m_cmdSave
            // 
            resources.ApplyResources(this.m_cmdSave, "m_cmdSave");
            // 
            // separator2
            // 
            resources.ApplyResources(this.separator2, "separator2");
            // 
            // m_cmdNext
            // 
            resources.ApplyResources(this.m_cmdNext, "m_cmdNext");
            // 
            // m_cmdPrevious
            // 
            resources.ApplyResources(this.m_cmdPrevious, "m_cmdPrevious");
            // 
            // m_tbMain
            // 
            resources.ApplyResources(this.m_tbMain, "m_tbMain");
            this.m_tbMain.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_tbMain.Corners.BottomLeft = ((byte)(1));
            this.m_tbMain.Corners.BottomRight = ((byte)(1));
            this.m_tbMain.Corners.TopLeft = ((byte)(1));
            this.m_tbMain.Corners.TopRight = ((byte)(1));
            this.m_tbMain.StyleButtonFocused.BorderColor = System.Drawing.Color.Black;
            this.m_tbMain.StyleButtonFocused.BorderWidth = 0;
            this.m_tbMain.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbMain.StyleButtonFocused.GradientInfo.Angle = 90;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.m_tbMain.StyleButtonFocused.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblDescription
            // 
            resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
            // 
            // m_lblCode
            // 
            resources.ApplyResources(this.m_lblCode, "m_lblCode");
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCancel.BackgroundTexture")));
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            this.m_cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAccept.BackgroundTexture")));
            // 
            // m_chkNoAccess2
            // 
            resources.ApplyResources(this.m_chkNoAccess2, "m_chkNoAccess2");
            this.m_chkNoAccess2.BackColor = System.Drawing.Color.Transparent;
            this.m_chkNoAccess2.DbField = "Sin2";
            this.m_chkNoAccess2.Error = false;
            this.m_chkNoAccess2.Name = "m_chkNoAccess2";
            this.m_chkNoAccess2.UseVisualStyleBackColor = false;
            this.m_chkNoAccess2.CheckedChanged += new System.EventHandler(this.m_chkNoAccess2_CheckedChanged);
            // 
            // m_chkNoAccess1
            // 
            resources.ApplyResources(this.m_chkNoAccess1, "m_chkNoAccess1");
            this.m_chkNoAccess1.BackColor = System.Drawing.Color.Transparent;
            this.m_chkNoAccess1.DbField = "Sin1";
            this.m_chkNoAccess1.Error = false;
            this.m_chkNoAccess1.Name = "m_chkNoAccess1";
            this.m_chkNoAccess1.UseVisualStyleBackColor = false;
            this.m_chkNoAccess1.CheckedChanged += new System.EventHandler(this.m_chkNoAccess1_CheckedChanged);
            // 
            // lblTo2
            // 
            resources.ApplyResources(this.lblTo2, "lblTo2");
            this.lblTo2.BackColor = System.Drawing.Color.Transparent;
            this.lblTo2.Name = "lblTo2";
            // 
            // lblFrom2
            // 
            resources.ApplyResources(this.lblFrom2, "lblFrom2");
            this.lblFrom2.BackColor = System.Drawing.Color.Transparent;
            this.lblFrom2.Name = "lblFrom2";
            // 
            // m_udTo2
            // 
            resources.ApplyResources(this.m_udTo2, "m_udTo2");
            this.m_udTo2.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udTo2.DbField = "Hasta2";
            this.m_udTo2.DefaultDataType = DrasaNix.DataType.Time_HM;
            this.m_udTo2.HideWhenDisabled = false;
            this.m_udTo2.InvalidateStyles = false;
            this.m_udTo2.IsDbNullable = true;
            this.m_udTo2.IsNull = false;
            this.m_udTo2.IsNullable = true;
            this.m_udTo2.Name = "m_udTo2";
            this.m_udTo2.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.HoursMinutesSeconds;
            this.m_udTo2.Value = System.TimeSpan.Parse("23:59:00");
            // 
            // m_udFrom2
            // 
            resources.ApplyResources(this.m_udFrom2, "m_udFrom2");
            this.m_udFrom2.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udFrom2.DbField = "Desde2";
            this.m_udFrom2.DefaultDataType = DrasaNix.DataType.Time_HM;
            this.m_udFrom2.HideWhenDisabled = false;
            this.m_udFrom2.InvalidateStyles = false;
            this.m_udFrom2.IsDbNullable = true;
            this.m_udFrom2.IsNull = false;
            this.m_udFrom2.IsNullable = true;
            this.m_udFrom2.Name = "m_udFrom2";
            this.m_udFrom2.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.HoursMinutesSeconds;
            this.m_udFrom2.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // lblTo1
            // 
            resources.ApplyResources(this.lblTo1, "lblTo1");
            this.lblTo1.BackColor = System.Drawing.Color.Transparent;
            this.lblTo1.Name = "lblTo1";
            // 
            // lblFrom1
            // 
            resources.ApplyResources(this.lblFrom1, "lblFrom1");
            this.lblFrom1.BackColor = System.Drawing.Color.Transparent;
            this.lblFrom1.Name = "lblFrom1";
            // 
            // m_udTo1
            // 
            resources.ApplyResources(this.m_udTo1, "m_udTo1");
            this.m_udTo1.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udTo1.DbField = "Hasta1";
            this.m_udTo1.DefaultDataType = DrasaNix.DataType.Time_HM;
            this.m_udTo1.HideWhenDisabled = false;
            this.m_udTo1.InvalidateStyles = false;
            this.m_udTo1.IsDbNullable = true;
            this.m_udTo1.IsNull = false;
            this.m_udTo1.IsNullable = true;
            this.m_udTo1.Name = "m_udTo1";
            this.m_udTo1.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.HoursMinutesSeconds;
            this.m_udTo1.Value = System.TimeSpan.Parse("23:59:00");
            // 
            // m_udFrom1
            // 
            resources.ApplyResources(this.m_udFrom1, "m_udFrom1");
            this.m_udFrom1.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udFrom1.DbField = "Desde1";
            this.m_udFrom1.DefaultDataType = DrasaNix.DataType.Time_HM;
            this.m_udFrom1.HideWhenDisabled = false;
            this.m_udFrom1.InvalidateStyles = false;
            this.m_udFrom1.IsDbNullable = true;
            this.m_udFrom1.IsNull = false;
            this.m_udFrom1.IsNullable = true;
            this.m_udFrom1.Name = "m_udFrom1";
            this.m_udFrom1.StyleButtonsClick.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_udFrom1.StyleButtonsClick.BorderWidth = 0;
            this.m_udFrom1.StyleButtonsClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_udFrom1.StyleButtonsClick.GradientInfo.Angle = 90;
            this.m_udFrom1.StyleButtonsClick.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.m_udFrom1.StyleButtonsClick.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.m_udFrom1.StyleButtonsClick.GradientInfo.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.m_udFrom1.StyleButtonsClick.TextColor = System.Drawing.Color.Black;
            this.m_udFrom1.StyleButtonsDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.m_udFrom1.StyleButtonsDisabled.BorderWidth = 0;
            this.m_udFrom1.StyleButtonsDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_udFrom1.StyleButtonsDisabled.GradientInfo.Angle = 90;
            this.m_udFrom1.StyleButtonsDisabled.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.m_udFrom1.StyleButtonsDisabled.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.m_udFrom1.StyleButtonsDisabled.GradientInfo.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.m_udFrom1.StyleButtonsDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_udFrom1.StyleButtonsNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_udFrom1.StyleButtonsNormal.BorderWidth = 0;
            this.m_udFrom1.StyleButtonsNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_udFrom1.StyleButtonsNormal.GradientInfo.Angle = 90;
            this.m_udFrom1.StyleButtonsNormal.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.m_udFrom1.StyleButtonsNormal.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.m_udFrom1.StyleButtonsNormal.GradientInfo.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.m_udFrom1.StyleButtonsNormal.TextColor = System.Drawing.Color.Black;
            this.m_udFrom1.StyleButtonsOver.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.m_udFrom1.StyleButtonsOver.BorderWidth = 0;
            this.m_udFrom1.StyleButtonsOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_udFrom1.StyleButtonsOver.GradientInfo.Angle = 90;
            this.m_udFrom1.StyleButtonsOver.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.m_udFrom1.StyleButtonsOver.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.m_udFrom1.StyleButtonsOver.GradientInfo.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.m_udFrom1.StyleButtonsOver.TextColor = System.Drawing.Color.Black;
            this.m_udFrom1.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_udFrom1.StyleDisabled.BorderWidth = 2;
            this.m_udFrom1.StyleDisabled.DrawInnerButtons = true;
            this.m_udFrom1.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_udFrom1.StyleDisabled.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo")));
            this.m_udFrom1.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_udFrom1.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_udFrom1.StyleError.BorderWidth = 2;
            this.m_udFrom1.StyleError.DrawInnerButtons = true;
            this.m_udFrom1.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_udFrom1.StyleError.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo1")));
            this.m_udFrom1.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_udFrom1.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_udFrom1.StyleFocused.BorderWidth = 2;
            this.m_udFrom1.StyleFocused.DrawInnerButtons = true;
            this.m_udFrom1.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_udFrom1.StyleFocused.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo2")));
            this.m_udFrom1.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_udFrom1.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_udFrom1.StyleNormal.BorderWidth = 2;
            this.m_udFrom1.StyleNormal.DrawInnerButtons = true;
            this.m_udFrom1.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_udFrom1.StyleNormal.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo3")));
            this.m_udFrom1.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_udFrom1.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.HoursMinutesSeconds;
            this.m_udFrom1.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // gbMonday
            // 
            resources.ApplyResources(this.gbMonday, "gbMonday");
            this.gbMonday.BackColor = System.Drawing.Color.Transparent;
            this.gbMonday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbMonday.BackgroundTexture")));
            this.gbMonday.Controls.Add(this.m_udFrom1);
            this.gbMonday.Controls.Add(this.m_cmdCopyMonday);
            this.gbMonday.Controls.Add(this.m_cmdPasteMonday);
            this.gbMonday.Controls.Add(this.m_chkNoAccess1);
            this.gbMonday.Controls.Add(this.m_udTo1);
            this.gbMonday.Controls.Add(this.lblFrom1);
            this.gbMonday.Controls.Add(this.lblTo1);
            this.gbMonday.Corners.BottomLeft = ((byte)(3));
            this.gbMonday.Corners.BottomRight = ((byte)(3));
            this.gbMonday.Corners.TopLeft = ((byte)(3));
            this.gbMonday.Corners.TopRight = ((byte)(3));
            this.gbMonday.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
            this.gbMonday.HeaderSize = 20;
            this.gbMonday.Icon = null;
            this.gbMonday.InvalidateStyles = false;
            this.gbMonday.Name = "gbMonday";
            this.gbMonday.StyleDisabled.Body.Angle = 90;
            this.gbMonday.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbMonday.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbMonday.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbMonday.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbMonday.StyleDisabled.BorderWidth = 0;
            this.gbMonday.StyleDisabled.Header.Angle = 360;
            this.gbMonday.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbMonday.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbMonday.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbMonday.StyleDisabled.ShowSeparator = false;
            this.gbMonday.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbMonday.StyleNormal.Body.Angle = 90;
            this.gbMonday.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbMonday.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbMonday.StyleNormal.Body.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbMonday.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbMonday.StyleNormal.BorderWidth = 0;
            this.gbMonday.StyleNormal.Header.Angle = 0;
            this.gbMonday.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbMonday.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbMonday.StyleNormal.Header.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbMonday.StyleNormal.ShowSeparator = false;
            this.gbMonday.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbMonday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cmdCopyMonday
            // 
            resources.ApplyResources(this.m_cmdCopyMonday, "m_cmdCopyMonday");
            this.m_cmdCopyMonday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCopyMonday.BackgroundTexture")));
            this.m_cmdCopyMonday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdCopyMonday.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdCopyMonday.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCopyMonday.DropDownVisible = false;
            this.m_cmdCopyMonday.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdCopyMonday.Icon")));
            this.m_cmdCopyMonday.InvalidateStyles = false;
            this.m_cmdCopyMonday.Name = "m_cmdCopyMonday";
            this.m_cmdCopyMonday.TabStop = false;
            this.m_cmdCopyMonday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdCopyMonday.Click += new System.EventHandler(this.m_cmdCopy_Click);
            // 
            // m_cmdPasteMonday
            // 
            resources.ApplyResources(this.m_cmdPasteMonday, "m_cmdPasteMonday");
            this.m_cmdPasteMonday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPasteMonday.BackgroundTexture")));
            this.m_cmdPasteMonday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPasteMonday.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdPasteMonday.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPasteMonday.DropDownVisible = false;
            this.m_cmdPasteMonday.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdPasteMonday.Icon")));
            this.m_cmdPasteMonday.InvalidateStyles = false;
            this.m_cmdPasteMonday.Name = "m_cmdPasteMonday";
            this.m_cmdPasteMonday.TabStop = false;
            this.m_cmdPasteMonday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdPasteMonday.Click += new System.EventHandler(this.m_cmdPaste_Click);
            // 
            // gbTuesday
            // 
            resources.ApplyResources(this.gbTuesday, "gbTuesday");
            this.gbTuesday.BackColor = System.Drawing.Color.Transparent;
            this.gbTuesday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbTuesday.BackgroundTexture")));
            this.gbTuesday.Controls.Add(this.m_udFrom2);
            this.gbTuesday.Controls.Add(this.m_cmdCopyTuesday);
            this.gbTuesday.Controls.Add(this.m_cmdPasteTuesday);
            this.gbTuesday.Controls.Add(this.lblFrom2);
            this.gbTuesday.Controls.Add(this.m_udTo2);
            this.gbTuesday.Controls.Add(this.lblTo2);
            this.gbTuesday.Controls.Add(this.m_chkNoAccess2);
            this.gbTuesday.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
            this.gbTuesday.HeaderSize = 20;
            this.gbTuesday.Icon = null;
            this.gbTuesday.InvalidateStyles = false;
            this.gbTuesday.Name = "gbTuesday";
            this.gbTuesday.StyleDisabled.Body.Angle = 90;
            this.gbTuesday.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbTuesday.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbTuesday.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbTuesday.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbTuesday.StyleDisabled.BorderWidth = 0;
            this.gbTuesday.StyleDisabled.Header.Angle = 360;
            this.gbTuesday.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbTuesday.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbTuesday.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbTuesday.StyleDisabled.ShowSeparator = false;
            this.gbTuesday.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbTuesday.StyleNormal.Body.Angle = 90;
            this.gbTuesday.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbTuesday.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbTuesday.StyleNormal.Body.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbTuesday.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbTuesday.StyleNormal.BorderWidth = 0;
            this.gbTuesday.StyleNormal.Header.Angle = 0;
            this.gbTuesday.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbTuesday.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbTuesday.StyleNormal.Header.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbTuesday.StyleNormal.ShowSeparator = false;
            this.gbTuesday.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbTuesday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cmdCopyTuesday
            // 
            resources.ApplyResources(this.m_cmdCopyTuesday, "m_cmdCopyTuesday");
            this.m_cmdCopyTuesday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCopyTuesday.BackgroundTexture")));
            this.m_cmdCopyTuesday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdCopyTuesday.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdCopyTuesday.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCopyTuesday.DropDownVisible = false;
            this.m_cmdCopyTuesday.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdCopyTuesday.Icon")));
            this.m_cmdCopyTuesday.InvalidateStyles = false;
            this.m_cmdCopyTuesday.Name = "m_cmdCopyTuesday";
            this.m_cmdCopyTuesday.TabStop = false;
            this.m_cmdCopyTuesday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdCopyTuesday.Click += new System.EventHandler(this.m_cmdCopy_Click);
            // 
            // m_cmdPasteTuesday
            // 
            resources.ApplyResources(this.m_cmdPasteTuesday, "m_cmdPasteTuesday");
            this.m_cmdPasteTuesday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPasteTuesday.BackgroundTexture")));
            this.m_cmdPasteTuesday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPasteTuesday.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdPasteTuesday.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPasteTuesday.DropDownVisible = false;
            this.m_cmdPasteTuesday.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdPasteTuesday.Icon")));
            this.m_cmdPasteTuesday.InvalidateStyles = false;
            this.m_cmdPasteTuesday.Name = "m_cmdPasteTuesday";
            this.m_cmdPasteTuesday.TabStop = false;
            this.m_cmdPasteTuesday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdPasteTuesday.Click += new System.EventHandler(this.m_cmdPaste_Click);
            // 
            // gbWednesday
            // 
            resources.ApplyResources(this.gbWednesday, "gbWednesday");
            this.gbWednesday.BackColor = System.Drawing.Color.Transparent;
            this.gbWednesday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbWednesday.BackgroundTexture")));
            this.gbWednesday.Controls.Add(this.m_udFrom3);
            this.gbWednesday.Controls.Add(this.m_cmdCopyWednesday);
            this.gbWednesday.Controls.Add(this.m_cmdPasteWednesday);
            this.gbWednesday.Controls.Add(this.lblFrom3);
            this.gbWednesday.Controls.Add(this.m_udTo3);
            this.gbWednesday.Controls.Add(this.lblTo3);
            this.gbWednesday.Controls.Add(this.m_chkNoAccess3);
            this.gbWednesday.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
            this.gbWednesday.HeaderSize = 20;
            this.gbWednesday.Icon = null;
            this.gbWednesday.InvalidateStyles = false;
            this.gbWednesday.Name = "gbWednesday";
            this.gbWednesday.StyleDisabled.Body.Angle = 90;
            this.gbWednesday.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbWednesday.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbWednesday.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbWednesday.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbWednesday.StyleDisabled.BorderWidth = 0;
            this.gbWednesday.StyleDisabled.Header.Angle = 360;
            this.gbWednesday.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbWednesday.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbWednesday.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbWednesday.StyleDisabled.ShowSeparator = false;
            this.gbWednesday.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbWednesday.StyleNormal.Body.Angle = 90;
            this.gbWednesday.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbWednesday.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbWednesday.StyleNormal.Body.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbWednesday.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbWednesday.StyleNormal.BorderWidth = 0;
            this.gbWednesday.StyleNormal.Header.Angle = 0;
            this.gbWednesday.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbWednesday.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbWednesday.StyleNormal.Header.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbWednesday.StyleNormal.ShowSeparator = false;
            this.gbWednesday.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbWednesday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_udFrom3
            // 
            resources.ApplyResources(this.m_udFrom3, "m_udFrom3");
            this.m_udFrom3.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udFrom3.DbField = "Desde3";
            this.m_udFrom3.DefaultDataType = DrasaNix.DataType.Time_HM;
            this.m_udFrom3.HideWhenDisabled = false;
            this.m_udFrom3.InvalidateStyles = false;
            this.m_udFrom3.IsDbNullable = true;
            this.m_udFrom3.IsNull = false;
            this.m_udFrom3.IsNullable = true;
            this.m_udFrom3.Name = "m_udFrom3";
            this.m_udFrom3.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.HoursMinutesSeconds;
            this.m_udFrom3.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // m_cmdCopyWednesday
            // 
            resources.ApplyResources(this.m_cmdCopyWednesday, "m_cmdCopyWednesday");
            this.m_cmdCopyWednesday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCopyWednesday.BackgroundTexture")));
            this.m_cmdCopyWednesday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdCopyWednesday.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdCopyWednesday.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCopyWednesday.DropDownVisible = false;
            this.m_cmdCopyWednesday.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdCopyWednesday.Icon")));
            this.m_cmdCopyWednesday.InvalidateStyles = false;
            this.m_cmdCopyWednesday.Name = "m_cmdCopyWednesday";
            this.m_cmdCopyWednesday.TabStop = false;
            this.m_cmdCopyWednesday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdCopyWednesday.Click += new System.EventHandler(this.m_cmdCopy_Click);
            // 
            // m_cmdPasteWednesday
            // 
            resources.ApplyResources(this.m_cmdPasteWednesday, "m_cmdPasteWednesday");
            this.m_cmdPasteWednesday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPasteWednesday.BackgroundTexture")));
            this.m_cmdPasteWednesday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPasteWednesday.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdPasteWednesday.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPasteWednesday.DropDownVisible = false;
            this.m_cmdPasteWednesday.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdPasteWednesday.Icon")));
            this.m_cmdPasteWednesday.InvalidateStyles = false;
            this.m_cmdPasteWednesday.Name = "m_cmdPasteWednesday";
            this.m_cmdPasteWednesday.TabStop = false;
            this.m_cmdPasteWednesday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdPasteWednesday.Click += new System.EventHandler(this.m_cmdPaste_Click);
            // 
            // lblFrom3
            // 
            resources.ApplyResources(this.lblFrom3, "lblFrom3");
            this.lblFrom3.BackColor = System.Drawing.Color.Transparent;
            this.lblFrom3.Name = "lblFrom3";
            // 
            // m_udTo3
            // 
            resources.ApplyResources(this.m_udTo3, "m_udTo3");
            this.m_udTo3.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udTo3.DbField = "Hasta3";
            this.m_udTo3.DefaultDataType = DrasaNix.DataType.Time_HM;
            this.m_udTo3.HideWhenDisabled = false;
            this.m_udTo3.InvalidateStyles = false;
            this.m_udTo3.IsDbNullable = true;
            this.m_udTo3.IsNull = false;
            this.m_udTo3.IsNullable = true;
            this.m_udTo3.Name = "m_udTo3";
            this.m_udTo3.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.HoursMinutesSeconds;
            this.m_udTo3.Value = System.TimeSpan.Parse("23:59:00");
            // 
            // lblTo3
            // 
            resources.ApplyResources(this.lblTo3, "lblTo3");
            this.lblTo3.BackColor = System.Drawing.Color.Transparent;
            this.lblTo3.Name = "lblTo3";
            // 
            // m_chkNoAccess3
            // 
            resources.ApplyResources(this.m_chkNoAccess3, "m_chkNoAccess3");
            this.m_chkNoAccess3.BackColor = System.Drawing.Color.Transparent;
            this.m_chkNoAccess3.DbField = "Sin3";
            this.m_chkNoAccess3.Error = false;
            this.m_chkNoAccess3.Name = "m_chkNoAccess3";
            this.m_chkNoAccess3.UseVisualStyleBackColor = false;
            this.m_chkNoAccess3.CheckedChanged += new System.EventHandler(this.m_chkNoAccess3_CheckedChanged);
            // 
            // gbThursday
            // 
            resources.ApplyResources(this.gbThursday, "gbThursday");
            this.gbThursday.BackColor = System.Drawing.Color.Transparent;
            this.gbThursday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbThursday.BackgroundTexture")));
            this.gbThursday.Controls.Add(this.m_udFrom4);
            this.gbThursday.Controls.Add(this.m_cmdCopyThursday);
            this.gbThursday.Controls.Add(this.m_cmdPasteThursday);
            this.gbThursday.Controls.Add(this.lblFrom4);
            this.gbThursday.Controls.Add(this.m_udTo4);
            this.gbThursday.Controls.Add(this.lblTo4);
            this.gbThursday.Controls.Add(this.m_chkNoAccess4);
            this.gbThursday.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
            this.gbThursday.HeaderSize = 20;
            this.gbThursday.Icon = null;
            this.gbThursday.InvalidateStyles = false;
            this.gbThursday.Name = "gbThursday";
            this.gbThursday.StyleDisabled.Body.Angle = 90;
            this.gbThursday.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbThursday.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbThursday.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbThursday.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbThursday.StyleDisabled.BorderWidth = 0;
            this.gbThursday.StyleDisabled.Header.Angle = 360;
            this.gbThursday.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbThursday.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbThursday.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbThursday.StyleDisabled.ShowSeparator = false;
            this.gbThursday.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbThursday.StyleNormal.Body.Angle = 90;
            this.gbThursday.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbThursday.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbThursday.StyleNormal.Body.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbThursday.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbThursday.StyleNormal.BorderWidth = 0;
            this.gbThursday.StyleNormal.Header.Angle = 0;
            this.gbThursday.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbThursday.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbThursday.StyleNormal.Header.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbThursday.StyleNormal.ShowSeparator = false;
            this.gbThursday.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbThursday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_udFrom4
            // 
            resources.ApplyResources(this.m_udFrom4, "m_udFrom4");
            this.m_udFrom4.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udFrom4.DbField = "Desde4";
            this.m_udFrom4.DefaultDataType = DrasaNix.DataType.Time_HM;
            this.m_udFrom4.HideWhenDisabled = false;
            this.m_udFrom4.InvalidateStyles = false;
            this.m_udFrom4.IsDbNullable = true;
            this.m_udFrom4.IsNull = false;
            this.m_udFrom4.IsNullable = true;
            this.m_udFrom4.Name = "m_udFrom4";
            this.m_udFrom4.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.HoursMinutesSeconds;
            this.m_udFrom4.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // m_cmdCopyThursday
            // 
            resources.ApplyResources(this.m_cmdCopyThursday, "m_cmdCopyThursday");
            this.m_cmdCopyThursday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCopyThursday.BackgroundTexture")));
            this.m_cmdCopyThursday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdCopyThursday.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdCopyThursday.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCopyThursday.DropDownVisible = false;
            this.m_cmdCopyThursday.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdCopyThursday.Icon")));
            this.m_cmdCopyThursday.InvalidateStyles = false;
            this.m_cmdCopyThursday.Name = "m_cmdCopyThursday";
            this.m_cmdCopyThursday.TabStop = false;
            this.m_cmdCopyThursday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdCopyThursday.Click += new System.EventHandler(this.m_cmdCopy_Click);
            // 
            // m_cmdPasteThursday
            // 
            resources.ApplyResources(this.m_cmdPasteThursday, "m_cmdPasteThursday");
            this.m_cmdPasteThursday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPasteThursday.BackgroundTexture")));
            this.m_cmdPasteThursday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPasteThursday.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdPasteThursday.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPasteThursday.DropDownVisible = false;
            this.m_cmdPasteThursday.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdPasteThursday.Icon")));
            this.m_cmdPasteThursday.InvalidateStyles = false;
            this.m_cmdPasteThursday.Name = "m_cmdPasteThursday";
            this.m_cmdPasteThursday.TabStop = false;
            this.m_cmdPasteThursday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdPasteThursday.Click += new System.EventHandler(this.m_cmdPaste_Click);
            // 
            // lblFrom4
            // 
            resources.ApplyResources(this.lblFrom4, "lblFrom4");
            this.lblFrom4.BackColor = System.Drawing.Color.Transparent;
            this.lblFrom4.Name = "lblFrom4";
            // 
            // m_udTo4
            // 
            resources.ApplyResources(this.m_udTo4, "m_udTo4");
            this.m_udTo4.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udTo4.DbField = "Hasta4";
            this.m_udTo4.DefaultDataType = DrasaNix.DataType.Time_HM;
            this.m_udTo4.HideWhenDisabled = false;
            this.m_udTo4.InvalidateStyles = false;
            this.m_udTo4.IsDbNullable = true;
            this.m_udTo4.IsNull = false;
            this.m_udTo4.IsNullable = true;
            this.m_udTo4.Name = "m_udTo4";
            this.m_udTo4.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.HoursMinutesSeconds;
            this.m_udTo4.Value = System.TimeSpan.Parse("23:59:00");
            // 
            // lblTo4
            // 
            resources.ApplyResources(this.lblTo4, "lblTo4");
            this.lblTo4.BackColor = System.Drawing.Color.Transparent;
            this.lblTo4.Name = "lblTo4";
            // 
            // m_chkNoAccess4
            // 
            resources.ApplyResources(this.m_chkNoAccess4, "m_chkNoAccess4");
            this.m_chkNoAccess4.BackColor = System.Drawing.Color.Transparent;
            this.m_chkNoAccess4.DbField = "Sin4";
            this.m_chkNoAccess4.Error = false;
            this.m_chkNoAccess4.Name = "m_chkNoAccess4";
            this.m_chkNoAccess4.UseVisualStyleBackColor = false;
            this.m_chkNoAccess4.CheckedChanged += new System.EventHandler(this.m_chkNoAccess4_CheckedChanged);
            // 
            // gbFriday
            // 
            resources.ApplyResources(this.gbFriday, "gbFriday");
            this.gbFriday.BackColor = System.Drawing.Color.Transparent;
            this.gbFriday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbFriday.BackgroundTexture")));
            this.gbFriday.Controls.Add(this.m_udFrom5);
            this.gbFriday.Controls.Add(this.m_cmdCopyFriday);
            this.gbFriday.Controls.Add(this.m_cmdPasteFriday);
            this.gbFriday.Controls.Add(this.lblFrom5);
            this.gbFriday.Controls.Add(this.m_udTo5);
            this.gbFriday.Controls.Add(this.lblTo5);
            this.gbFriday.Controls.Add(this.m_chkNoAccess5);
            this.gbFriday.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
            this.gbFriday.HeaderSize = 20;
            this.gbFriday.Icon = null;
            this.gbFriday.InvalidateStyles = false;
            this.gbFriday.Name = "gbFriday";
            this.gbFriday.StyleDisabled.Body.Angle = 90;
            this.gbFriday.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbFriday.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbFriday.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbFriday.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbFriday.StyleDisabled.BorderWidth = 0;
            this.gbFriday.StyleDisabled.Header.Angle = 360;
            this.gbFriday.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbFriday.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbFriday.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbFriday.StyleDisabled.ShowSeparator = false;
            this.gbFriday.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbFriday.StyleNormal.Body.Angle = 90;
            this.gbFriday.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbFriday.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbFriday.StyleNormal.Body.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbFriday.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbFriday.StyleNormal.BorderWidth = 0;
            this.gbFriday.StyleNormal.Header.Angle = 0;
            this.gbFriday.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbFriday.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbFriday.StyleNormal.Header.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbFriday.StyleNormal.ShowSeparator = false;
            this.gbFriday.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbFriday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_udFrom5
            // 
            resources.ApplyResources(this.m_udFrom5, "m_udFrom5");
            this.m_udFrom5.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udFrom5.DbField = "Desde5";
            this.m_udFrom5.DefaultDataType = DrasaNix.DataType.Time_HM;
            this.m_udFrom5.HideWhenDisabled = false;
            this.m_udFrom5.InvalidateStyles = false;
            this.m_udFrom5.IsDbNullable = true;
            this.m_udFrom5.IsNull = false;
            this.m_udFrom5.IsNullable = true;
            this.m_udFrom5.Name = "m_udFrom5";
            this.m_udFrom5.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.HoursMinutesSeconds;
            this.m_udFrom5.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // m_cmdCopyFriday
            // 
            resources.ApplyResources(this.m_cmdCopyFriday, "m_cmdCopyFriday");
            this.m_cmdCopyFriday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCopyFriday.BackgroundTexture")));
            this.m_cmdCopyFriday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdCopyFriday.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdCopyFriday.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCopyFriday.DropDownVisible = false;
            this.m_cmdCopyFriday.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdCopyFriday.Icon")));
            this.m_cmdCopyFriday.InvalidateStyles = false;
            this.m_cmdCopyFriday.Name = "m_cmdCopyFriday";
            this.m_cmdCopyFriday.TabStop = false;
            this.m_cmdCopyFriday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdCopyFriday.Click += new System.EventHandler(this.m_cmdCopy_Click);
            // 
            // m_cmdPasteFriday
            // 
            resources.ApplyResources(this.m_cmdPasteFriday, "m_cmdPasteFriday");
            this.m_cmdPasteFriday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPasteFriday.BackgroundTexture")));
            this.m_cmdPasteFriday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPasteFriday.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdPasteFriday.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPasteFriday.DropDownVisible = false;
            this.m_cmdPasteFriday.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdPasteFriday.Icon")));
            this.m_cmdPasteFriday.InvalidateStyles = false;
            this.m_cmdPasteFriday.Name = "m_cmdPasteFriday";
            this.m_cmdPasteFriday.TabStop = false;
            this.m_cmdPasteFriday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdPasteFriday.Click += new System.EventHandler(this.m_cmdPaste_Click);
            // 
            // lblFrom5
            // 
            resources.ApplyResources(this.lblFrom5, "lblFrom5");
            this.lblFrom5.BackColor = System.Drawing.Color.Transparent;
            this.lblFrom5.Name = "lblFrom5";
            // 
            // m_udTo5
            // 
            resources.ApplyResources(this.m_udTo5, "m_udTo5");
            this.m_udTo5.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udTo5.DbField = "Hasta5";
            this.m_udTo5.DefaultDataType = DrasaNix.DataType.Time_HM;
            this.m_udTo5.HideWhenDisabled = false;
            this.m_udTo5.InvalidateStyles = false;
            this.m_udTo5.IsDbNullable = true;
            this.m_udTo5.IsNull = false;
            this.m_udTo5.IsNullable = true;
            this.m_udTo5.Name = "m_udTo5";
            this.m_udTo5.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.HoursMinutesSeconds;
            this.m_udTo5.Value = System.TimeSpan.Parse("23:59:00");
            // 
            // lblTo5
            // 
            resources.ApplyResources(this.lblTo5, "lblTo5");
            this.lblTo5.BackColor = System.Drawing.Color.Transparent;
            this.lblTo5.Name = "lblTo5";
            // 
            // m_chkNoAccess5
            // 
            resources.ApplyResources(this.m_chkNoAccess5, "m_chkNoAccess5");
            this.m_chkNoAccess5.BackColor = System.Drawing.Color.Transparent;
            this.m_chkNoAccess5.DbField = "Sin5";
            this.m_chkNoAccess5.Error = false;
            this.m_chkNoAccess5.Name = "m_chkNoAccess5";
            this.m_chkNoAccess5.UseVisualStyleBackColor = false;
            this.m_chkNoAccess5.CheckedChanged += new System.EventHandler(this.m_chkNoAccess5_CheckedChanged);
            // 
            // gbSunday
            // 
            resources.ApplyResources(this.gbSunday, "gbSunday");
            this.gbSunday.BackColor = System.Drawing.Color.Transparent;
            this.gbSunday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbSunday.BackgroundTexture")));
            this.gbSunday.Controls.Add(this.m_udFrom7);
            this.gbSunday.Controls.Add(this.m_cmdCopySunday);
            this.gbSunday.Controls.Add(this.m_cmdPasteSunday);
            this.gbSunday.Controls.Add(this.lblFrom7);
            this.gbSunday.Controls.Add(this.m_udTo7);
            this.gbSunday.Controls.Add(this.lblTo7);
            this.gbSunday.Controls.Add(this.m_chkNoAccess7);
            this.gbSunday.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
            this.gbSunday.HeaderSize = 20;
            this.gbSunday.Icon = null;
            this.gbSunday.InvalidateStyles = false;
            this.gbSunday.Name = "gbSunday";
            this.gbSunday.StyleDisabled.Body.Angle = 90;
            this.gbSunday.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbSunday.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbSunday.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbSunday.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbSunday.StyleDisabled.BorderWidth = 0;
            this.gbSunday.StyleDisabled.Header.Angle = 360;
            this.gbSunday.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbSunday.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbSunday.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbSunday.StyleDisabled.ShowSeparator = false;
            this.gbSunday.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbSunday.StyleNormal.Body.Angle = 90;
            this.gbSunday.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbSunday.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbSunday.StyleNormal.Body.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbSunday.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbSunday.StyleNormal.BorderWidth = 0;
            this.gbSunday.StyleNormal.Header.Angle = 0;
            this.gbSunday.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbSunday.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbSunday.StyleNormal.Header.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbSunday.StyleNormal.ShowSeparator = false;
            this.gbSunday.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbSunday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_udFrom7
            // 
            resources.ApplyResources(this.m_udFrom7, "m_udFrom7");
            this.m_udFrom7.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udFrom7.DbField = "Desde7";
            this.m_udFrom7.DefaultDataType = DrasaNix.DataType.Time_HM;
            this.m_udFrom7.HideWhenDisabled = false;
            this.m_udFrom7.InvalidateStyles = false;
            this.m_udFrom7.IsDbNullable = true;
            this.m_udFrom7.IsNull = false;
            this.m_udFrom7.IsNullable = true;
            this.m_udFrom7.Name = "m_udFrom7";
            this.m_udFrom7.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.HoursMinutesSeconds;
            this.m_udFrom7.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // m_cmdCopySunday
            // 
            resources.ApplyResources(this.m_cmdCopySunday, "m_cmdCopySunday");
            this.m_cmdCopySunday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCopySunday.BackgroundTexture")));
            this.m_cmdCopySunday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdCopySunday.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdCopySunday.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCopySunday.DropDownVisible = false;
            this.m_cmdCopySunday.Icon = global::ZallaTec.Properties.Resources.copy16;
            this.m_cmdCopySunday.InvalidateStyles = false;
            this.m_cmdCopySunday.Name = "m_cmdCopySunday";
            this.m_cmdCopySunday.TabStop = false;
            this.m_cmdCopySunday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdCopySunday.Click += new System.EventHandler(this.m_cmdCopy_Click);
            // 
            // m_cmdPasteSunday
            // 
            resources.ApplyResources(this.m_cmdPasteSunday, "m_cmdPasteSunday");
            this.m_cmdPasteSunday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPasteSunday.BackgroundTexture")));
            this.m_cmdPasteSunday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPasteSunday.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdPasteSunday.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPasteSunday.DropDownVisible = false;
            this.m_cmdPasteSunday.Icon = global::ZallaTec.Properties.Resources.paste16;
            this.m_cmdPasteSunday.InvalidateStyles = false;
            this.m_cmdPasteSunday.Name = "m_cmdPasteSunday";
            this.m_cmdPasteSunday.TabStop = false;
            this.m_cmdPasteSunday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdPasteSunday.Click += new System.EventHandler(this.m_cmdPaste_Click);
            // 
            // lblFrom7
            // 
            resources.ApplyResources(this.lblFrom7, "lblFrom7");
            this.lblFrom7.BackColor = System.Drawing.Color.Transparent;
            this.lblFrom7.Name = "lblFrom7";
            // 
            // m_udTo7
            // 
            resources.ApplyResources(this.m_udTo7, "m_udTo7");
            this.m_udTo7.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udTo7.DbField = "Hasta7";
            this.m_udTo7.DefaultDataType = DrasaNix.DataType.Time_HM;
            this.m_udTo7.HideWhenDisabled = false;
            this.m_udTo7.InvalidateStyles = false;
            this.m_udTo7.IsDbNullable = true;
            this.m_udTo7.IsNull = false;
            this.m_udTo7.IsNullable = true;
            this.m_udTo7.Name = "m_udTo7";
            this.m_udTo7.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.HoursMinutesSeconds;
            this.m_udTo7.Value = System.TimeSpan.Parse("23:59:00");
            // 
            // lblTo7
            // 
            resources.ApplyResources(this.lblTo7, "lblTo7");
            this.lblTo7.BackColor = System.Drawing.Color.Transparent;
            this.lblTo7.Name = "lblTo7";
            // 
            // m_chkNoAccess7
            // 
            resources.ApplyResources(this.m_chkNoAccess7, "m_chkNoAccess7");
            this.m_chkNoAccess7.BackColor = System.Drawing.Color.Transparent;
            this.m_chkNoAccess7.DbField = "Sin7";
            this.m_chkNoAccess7.Error = false;
            this.m_chkNoAccess7.Name = "m_chkNoAccess7";
            this.m_chkNoAccess7.UseVisualStyleBackColor = false;
            this.m_chkNoAccess7.CheckedChanged += new System.EventHandler(this.m_chkNoAccess7_CheckedChanged);
            // 
            // gbSaturday
            // 
            resources.ApplyResources(this.gbSaturday, "gbSaturday");
            this.gbSaturday.BackColor = System.Drawing.Color.Transparent;
            this.gbSaturday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbSaturday.BackgroundTexture")));
            this.gbSaturday.Controls.Add(this.m_udFrom6);
            this.gbSaturday.Controls.Add(this.m_cmdCopySaturday);
            this.gbSaturday.Controls.Add(this.m_cmdPasteSaturday);
            this.gbSaturday.Controls.Add(this.lblFrom6);
            this.gbSaturday.Controls.Add(this.m_udTo6);
            this.gbSaturday.Controls.Add(this.lblTo6);
            this.gbSaturday.Controls.Add(this.m_chkNoAccess6);
            this.gbSaturday.HeaderPosition = DrasaNix.Enums.HeaderPosition.Right;
            this.gbSaturday.HeaderSize = 20;
            this.gbSaturday.Icon = null;
            this.gbSaturday.InvalidateStyles = false;
            this.gbSaturday.Name = "gbSaturday";
            this.gbSaturday.StyleDisabled.Body.Angle = 90;
            this.gbSaturday.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbSaturday.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbSaturday.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbSaturday.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbSaturday.StyleDisabled.BorderWidth = 0;
            this.gbSaturday.StyleDisabled.Header.Angle = 360;
            this.gbSaturday.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbSaturday.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbSaturday.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbSaturday.StyleDisabled.ShowSeparator = false;
            this.gbSaturday.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbSaturday.StyleNormal.Body.Angle = 90;
            this.gbSaturday.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbSaturday.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbSaturday.StyleNormal.Body.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbSaturday.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbSaturday.StyleNormal.BorderWidth = 0;
            this.gbSaturday.StyleNormal.Header.Angle = 0;
            this.gbSaturday.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbSaturday.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbSaturday.StyleNormal.Header.Style = DrasaNix.GradientStyle.Diagonal_Right;
            this.gbSaturday.StyleNormal.ShowSeparator = false;
            this.gbSaturday.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbSaturday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_udFrom6
            // 
            resources.ApplyResources(this.m_udFrom6, "m_udFrom6");
            this.m_udFrom6.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udFrom6.DbField = "Desde6";
            this.m_udFrom6.DefaultDataType = DrasaNix.DataType.Time_HM;
            this.m_udFrom6.HideWhenDisabled = false;
            this.m_udFrom6.InvalidateStyles = false;
            this.m_udFrom6.IsDbNullable = true;
            this.m_udFrom6.IsNull = false;
            this.m_udFrom6.IsNullable = true;
            this.m_udFrom6.Name = "m_udFrom6";
            this.m_udFrom6.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.HoursMinutesSeconds;
            this.m_udFrom6.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // m_cmdCopySaturday
            // 
            resources.ApplyResources(this.m_cmdCopySaturday, "m_cmdCopySaturday");
            this.m_cmdCopySaturday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCopySaturday.BackgroundTexture")));
            this.m_cmdCopySaturday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdCopySaturday.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdCopySaturday.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCopySaturday.DropDownVisible = false;
            this.m_cmdCopySaturday.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdCopySaturday.Icon")));
            this.m_cmdCopySaturday.InvalidateStyles = false;
            this.m_cmdCopySaturday.Name = "m_cmdCopySaturday";
            this.m_cmdCopySaturday.TabStop = false;
            this.m_cmdCopySaturday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdCopySaturday.Click += new System.EventHandler(this.m_cmdCopy_Click);
            // 
            // m_cmdPasteSaturday
            // 
            resources.ApplyResources(this.m_cmdPasteSaturday, "m_cmdPasteSaturday");
            this.m_cmdPasteSaturday.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPasteSaturday.BackgroundTexture")));
            this.m_cmdPasteSaturday.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdPasteSaturday.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdPasteSaturday.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdPasteSaturday.DropDownVisible = false;
            this.m_cmdPasteSaturday.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdPasteSaturday.Icon")));
            this.m_cmdPasteSaturday.InvalidateStyles = false;
            this.m_cmdPasteSaturday.Name = "m_cmdPasteSaturday";
            this.m_cmdPasteSaturday.TabStop = false;
            this.m_cmdPasteSaturday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdPasteSaturday.Click += new System.EventHandler(this.m_cmdPaste_Click);
            // 
            // lblFrom6
            // 
            resources.ApplyResources(this.lblFrom6, "lblFrom6");
            this.lblFrom6.BackColor = System.Drawing.Color.Transparent;
            this.lblFrom6.Name = "lblFrom6";
            // 
            // m_udTo6
            // 
            resources.ApplyResources(this.m_udTo6, "m_udTo6");
            this.m_udTo6.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udTo6.DbField = "Hasta6";
            this.m_udTo6.DefaultDataType = DrasaNix.DataType.Time_HM;
            this.m_udTo6.HideWhenDisabled = false;
            this.m_udTo6.InvalidateStyles = false;
            this.m_udTo6.IsDbNullable = true;
            this.m_udTo6.IsNull = false;
            this.m_udTo6.IsNullable = true;
            this.m_udTo6.Name = "m_udTo6";
            this.m_udTo6.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.HoursMinutesSeconds;
            this.m_udTo6.Value = System.TimeSpan.Parse("23:59:00");
            // 
            // lblTo6
            // 
            resources.ApplyResources(this.lblTo6, "lblTo6");
            this.lblTo6.BackColor = System.Drawing.Color.Transparent;
            this.lblTo6.Name = "lblTo6";
            // 
            // m_chkNoAccess6
            // 
            resources.ApplyResources(this.m_chkNoAccess6, "m_chkNoAccess6");
            this.m_chkNoAccess6.BackColor = System.Drawing.Color.Transparent;
            this.m_chkNoAccess6.DbField = "Sin6";
            this.m_chkNoAccess6.Error = false;
            this.m_chkNoAccess6.Name = "m_chkNoAccess6";
            this.m_chkNoAccess6.UseVisualStyleBackColor = false;
            this.m_chkNoAccess6.CheckedChanged += new System.EventHandler(this.m_chkNoAccess6_CheckedChanged);
            // 
            // frmTerminalsTimeSlots
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTerminalsTimeSlots";
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).EndInit();
            this.m_gbMain.ResumeLayout(false);
            this.m_gbMain.PerformLayout();
            this.m_tbMain.ResumeLayout(false);
            this.gbMonday.ResumeLayout(false);
            this.gbMonday.PerformLayout();
            this.gbTuesday.ResumeLayout(false);
            this.gbTuesday.PerformLayout();
            this.gbWednesday.ResumeLayout(false);
            this.gbWednesday.PerformLayout();
            this.gbThursday.ResumeLayout(false);
            this.gbThursday.PerformLayout();
            this.gbFriday.ResumeLayout(false);
            this.gbFriday.PerformLayout();
            this.gbSunday.ResumeLayout(false);
            this.gbSunday.PerformLayout();
            this.gbSaturday.ResumeLayout(false);
            this.gbSaturday.PerformLayout();
            this.ResumeLayout(false);

		}


		#endregion
		#endregion
	}
}

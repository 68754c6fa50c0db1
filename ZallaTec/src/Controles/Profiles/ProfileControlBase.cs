namespace ZallaTec.Controles.Profiles {
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;
	using XPTable.Models;
	using NorreTra.ExtensionMethods;
	using ExtensionMethods;
	using DrasaNix;

	/// <summary>
	/// Class for base to profile control.
	/// </summary>
	public class ProfileControlBase : UserControl {

		#region Internals variables
		/// <summary>
		/// At true, this menu is for public profile.
		/// </summary>
		protected bool m_isPublic;
		/// <summary>
		/// Profile Identification.
		/// </summary>
		protected string m_profileId;
		/// <summary>
		/// Employee Identification.
		/// </summary>
		protected string m_employeeId;
		/// <summary>
		/// At true, this menu is for new data.
		/// </summary>
		protected bool m_isNewRecord;
		/// <summary>
		/// Work space Identification.
		/// </summary>
		protected string m_companyId;
		#endregion

		#region Interna - Low Level

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Public constructor.
		/// </summary>
		public ProfileControlBase() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
			// The company id is read once, at construction. It is used as a suffix on the table
			// names in the load queries.
			m_companyId = Template.companyId;
		}																										//ProfileControlBase
		/// <summary>
		/// Release the resources that it using. 
		/// </summary>
		/// <param name="disposing">Condition to destroy the components.</param>
		protected override void Dispose( bool disposing ) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// ProfileControlBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.Name = "ProfileControlBase";
			this.Size = new System.Drawing.Size(175, 150);
			this.ResumeLayout(false);

		}
		#endregion																	//InitializeComponent
		#endregion

		#region Methods
		/// <summary>
		/// Fill the control with the information.
		/// </summary>
		/// <param name="profileId">Identification of profile to get.</param>
		/// <returns>At true, all load data is a success or at false.</returns>
		public bool LoadData( string profileId ) {
			m_profileId = profileId;
			// A profile-only load always uses the shared-profile path.
			return LoadData(true);
		}
		/// <summary>
		/// Fill the control with the information.
		/// </summary>
		/// <param name="employeeId">Identification of Employee to get.</param>
		/// <param name="profileId">Identification of profile to get.</param>
		/// <param name="publicProfile">At true, get the shedule for general profile.</param>
		/// <returns>At true, all load data is a success or at false.</returns>
		public bool LoadData( string employeeId, string profileId, bool publicProfile ) {
			m_profileId = profileId;
			m_employeeId = employeeId;
			// Set before the virtual load so the override sees it. ProfileBreaks then overwrites
			// it with publicProfile once the load is done.
			m_isNewRecord = publicProfile;
			return LoadData(publicProfile);
		}
		/// <summary>
		/// Fill data.
		/// </summary>
		/// <param name="publicProfile">Determines if get a specifics data or a general profile.</param>
		/// <returns>At true all load data is a success or at false.</returns>
		protected virtual bool LoadData( bool publicProfile ) {
			// Subclasses must override this. Both public LoadData overloads end up here.
			throw new NotImplementedException("You need to implement this method");
		}																												//LoadData
		/// <summary>
		/// Retun a specifics code.
		/// </summary>
		/// <param name="publicProfile">At true return the code for public profile.</param>
		/// <returns>Retorned cade.</returns>
		protected string GetActiveCode( bool publicProfile ) {
			if (publicProfile) {
				return m_profileId;
			}
			return m_employeeId;
		}																												//GetActiveCode
		/// <summary>
		/// Escapes the single quotes of a value written inside a SQL text literal.
		/// </summary>
		/// <param name="value">Value to escape.</param>
		/// <returns>Escaped value.</returns>
		protected static string EscapeSqlValue( string value ) {
			// Single quotes are doubled so the value stays inside a quoted SQL literal. For
			// example, O'Neil becomes O''Neil. A null value is returned as null.
			return value == null ? null : value.Replace("'", "''");
		}																												//EscapeSqlValue
		/// <summary>
		/// Methods to verify if data row is equal to data in table and a column.
		/// </summary>
		/// <param name="row">Row to verify.</param>
		/// <param name="cm">Column model.</param>
		/// <param name="tm">Table model.</param>
		/// <returns>At true, specify that dos row are equal, or at false specify don't is equal.</returns>
		protected bool IsEqualRow( Row row, ColumnModel cm, TableModel tm ) {
			bool cellsMatch = true;
			// The result is true as soon as any row in tm matches row in every column. Columns of
			// other types, such as the button column, are not compared. With an empty table the
			// result is false.
			foreach (Row r in tm.Rows) {
				cellsMatch = true;
				for (int x = 0; x < cm.Columns.Count && cellsMatch; x += 1) {
					if (cm.Columns[x] is ComboBoxColumn) {
						cellsMatch = r.Cells[x].SelectedKey == row.Cells[x].SelectedKey;
					} else if (cm.Columns[x] is TextColumn) {
						cellsMatch = r.Cells[x].Text == row.Cells[x].Text;
					} else if (cm.Columns[x] is DateTimeColumn) {
						// The null checks avoid calling Equals on a null object. Two null values
						// count as equal.
						if (r.Cells[x].Data != null && row.Cells[x].Data != null) {
							cellsMatch = r.Cells[x].Data.Equals(row.Cells[x].Data);
						} else {
							cellsMatch = r.Cells[x].Data == row.Cells[x].Data;
						}
					} else if (cm.Columns[x] is TimeColumn) {
						if (r.Cells[x].Data != null && row.Cells[x].Data != null) {
							cellsMatch = r.Cells[x].Data.Equals(row.Cells[x].Data);
						} else {
							cellsMatch = r.Cells[x].Data == row.Cells[x].Data;
						}
					}
				}
				if (cellsMatch) {
					return true;
				}
			}
			return false;
		}																												//IsEqualRow
		/// <summary>
		/// Return if row is not from profile.
		/// </summary>
		/// <param name="r">Row to verify.</param>
		/// <returns>At true, the row isn't from profile general or at false is from profile general.</returns>
		protected bool RowIsApplied( Row r ) {
			// A row counts as applied unless it is both greyed and read-only. A greyed row made
			// editable by a double-click still counts.
			return r.ForeColor != SystemColors.GrayText || r.Editable;
		}
        /// <summary>
        /// We are looking here for overlaps
        /// Overlaps
        ///   first check if the new one are still inside the old one
        ///		overlap -> cancel
        ///   then the other way round
        ///		overlap -> cancel
        /// </summary>
        protected bool TimeOverlaps( string start, string ending, string newStart, string newEnding ) {
			//Evalua los horarios en diferentes DAY's D1 a D2
			if (string.Compare(start, ending) > 0) {
                // The values are compared as ordinal text, not parsed as times. They need a
                // fixed-width format, such as zero-padded hours, for the order to hold.
                if ((string.Compare(newStart, ending) <= 0) || (string.Compare(start, newEnding) <= 0) || (string.Compare(newEnding, newStart) < 0)) {
                    return true;
				}
				//Evalua los horarios en diferentes DAY's D2 a D1
			} else if ((string.Compare(start, newStart) >= 0) || (string.Compare(ending, newStart) >= 0)) {
                if ((string.Compare(start, newEnding) <= 0) || (string.Compare(ending, newEnding) <= 0)) {
                    return true;
				}
			}
			return false;
		}																												//TimeOverlaps
		#endregion

		#region Public Properties
		/// <summary>
		/// At true, this menu is for new record.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsNewRecord {
			get { return m_isNewRecord; }
		}																												//IsNewRecord
		/// <summary>
		/// At true show a control for public profile.
		/// </summary>
		[Localizable(false)]
		public bool IsPublicProfile {
			set { m_isPublic = value; }
			get { return m_isPublic; }
		}																												//IsPublicProfile
		/// <summary>
		/// Profile Identification.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ProfileId {
			get { return m_profileId; }
			set { m_profileId = value; }
		}																												//ProfileId
		/// <summary>
		/// Employee Identification.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string EmployeeId {
			get { return m_employeeId; }
			set { m_employeeId = value; }
		}																												//EmployeeId
		#endregion
		#region Private Properties
		/// <summary>
		/// Get the correct code.
		/// </summary>
		protected string Code {
			// Code is the profile id for a public control and the employee id otherwise. It is the
			// value written to IdPerfil.
			get { return m_isPublic == true ? m_profileId : m_employeeId; }
		}																												//Code
		#endregion
	}																				//ProfileControlBase
}																					//Controles.Profiles.Controles

/*
 * Combines a keyed combo box with a "..." search button in one control. Selection, item adding,
 * error display and database field settings all forward to the inner combo. The search button
 * calls an assigned delegate and selects the key it returns. The combo's selection and database
 * events are raised again from this control. Items must be added with keys before SetValue,
 * SelectItem or a search can match them, since every selection goes by key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LiteControls.Events;
using DrasaNix;

namespace NorreTra
{
	/// <summary>
	/// Hidden from the toolbox; meant to be derived from rather than placed directly.
	/// </summary>
	[ToolboxItem(false)]
	public class ComboPlusSearchButtonBase : System.Windows.Forms.UserControl, IEditingControl, INullableControl
	{
		#region Members

		/// <summary>
		/// Supplied through ButtonClickMethod; the search button calls it with no null check, so it
		/// must be set before the button can be clicked.
		/// </summary>
		protected SearchButtonClickDelegate m_delegate;
		private System.ComponentModel.IContainer components;
		private DrasaNix.LiteComboBox m_cmbCombo;
		private DrasaNix.LiteButton m_cmdSearchButton;

		#endregion

		#region Constructors

		public ComboPlusSearchButtonBase()
		{
			InitializeComponent();
		}

		#endregion

		#region Events

		#region Visual Stuff

		/// <summary>
		/// Raised only by the handlers below, when the inner combo raises its own event; nothing in
		/// this control fires them directly.
		/// </summary>
		public event System.EventHandler SelectedIndexChanged;
        public event LiteControls.Events.DatabaseFieldChanged DatabaseFieldChanged;

		#endregion

		#endregion

		#region Methods

        /// <summary>
        /// Matches on item keys, not display text, so plain AddItem(string) or AddRange(string[])
        /// entries may not be found by the keys callers pass.
        /// </summary>
        public void SelectItem(string key)
        {
            m_cmbCombo.SelectItem(key);
        }

		public void Clear()
		{
			m_cmbCombo.Clear();
		}

		public void SetError(string message)
		{
			m_cmbCombo.SetError(message);
		}

		public void ClearError()
		{
			m_cmbCombo.ClearError();
		}

		public bool CheckErrors()
		{
			return m_cmbCombo.CheckErrors();
		}

        public void SetValue(BD.IDB dr, string field)
		{
            // Selects by the field's text, so the combo items must be keyed with the stored
            // values.
            SelectItem(dr.GetString(field));
		}

		/// <summary>
		/// The stored setting is run through BaseConfiguration.ParseValue first, so the combo's
		/// keys must equal the parsed form of config.Valor rather than its raw text.
		/// </summary>
		public void SetValue(CommonData.Class.BaseConfiguration config)
		{
            SelectItem(CommonData.Class.BaseConfiguration.ParseValue(config.Valor));
		}

		/// <summary>
		/// Returns the selected key, not the shown text, which matches what both SetValue overloads
		/// select by, so a read and write round trip keeps keys.
		/// </summary>
		public string GetValue()
		{
			return SelectedKey;
		}

		public void AddItem(ImageComboItem item)
		{
			m_cmbCombo.AddItem(item);
		}

		public void AddItem(string item)
		{
			m_cmbCombo.AddItem(item);
		}

		public void AddItem(string item, string key)
		{
			m_cmbCombo.AddItem(item, key);
		}

		public void AddItem(string item, string key, System.Drawing.Image image)
		{
			m_cmbCombo.AddItem(item, key, image);
		}

		public void AddRange(string[] items)
		{
			m_cmbCombo.AddRange(items);
		}

		public void AddRange(ImageComboItem[] items)
		{
			m_cmbCombo.AddRange(items);
		}

		public void AddRange(string[] items, string[] keys)
		{
			m_cmbCombo.AddRange(items, keys);
		}

		public void AddRange(string[] items, string[] keys, System.Drawing.Image[] images)
		{
			m_cmbCombo.AddRange(items, keys, images);
		}

		#endregion

		#region Properties

		#region Visual Stuff

		/// <summary>
		/// Always reports Transparent and discards assignments, including the one
		/// InitializeComponent makes; hidden from the designer so no colour gets serialized.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Color BackColor
		{
			get
			{
				return System.Drawing.Color.Transparent;
			}
			set
			{

			}
		}

		/// <summary>
		/// Hidden from the designer, so the search delegate can only be assigned in code, before
		/// the button is first clicked.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SearchButtonClickDelegate ButtonClickMethod
		{
			get
			{
				return m_delegate;
			}
			set
			{
				m_delegate = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedIndex
		{
			get
			{
				return m_cmbCombo.SelectedIndex;
			}
			set
			{
				m_cmbCombo.SelectedIndex = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ItemCount
		{
			get
			{
				return m_cmbCombo.ItemCount;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Dictionary<string, ImageComboItem> ItemKeys
		{
			get
			{
				return m_cmbCombo.ItemKeys;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedKey
		{
			get
			{
				return m_cmbCombo.SelectedKey;
			}
		}	

		/// <summary>
		/// Exposes the inner combo for settings this wrapper does not forward; changes made through
		/// it take effect on the same instance the wrapper uses.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DrasaNix.LiteComboBox ComboBox
		{
			get
			{
				return m_cmbCombo;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DrasaNix.LiteButton Button
		{
			get	{ return m_cmdSearchButton; }
		}

		#endregion

		#region Database Stuff

		/// <summary>
		/// Held only on the inner combo, so this property and ComboBox.DbField can never disagree.
		/// </summary>
		public string DbField
		{
			get
			{
                return m_cmbCombo.DbField;
			}
			set
			{
                m_cmbCombo.DbField = value;
			}
		}

		public bool IsDbNullable
		{
			get
			{
                return m_cmbCombo.IsDbNullable;
			}
			set
			{
                m_cmbCombo.IsDbNullable = value;
			}
		}

		/// <summary>
		/// Reads the combo's text; the setter copies the combo's text to the base and ignores the
		/// value passed in.
		/// </summary>
		public override string Text
		{
			get
			{
				return m_cmbCombo.Text;
			}
			set
			{
				base.Text = m_cmbCombo.Text;
			}
		}

		#endregion

		#endregion

		#region Event Handlers

		#region Visual Stuff

		/// <summary>
		/// A null return is not equal to string.Empty, so it is passed on to SelectItem rather than
		/// treated as a cancelled search.
		/// </summary>
		private void m_cmdSearchButton_Click(object sender, EventArgs e)
		{
			// Null when no search method has been assigned, which makes this call throw.
			string returnKey = m_delegate();

            // An empty key means the search was cancelled, so the current selection is kept.
            if (returnKey != string.Empty)
            {
                this.SelectItem(returnKey);
            }
		}

		private void m_cmbCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Re-raised with this control as sender so handlers see the composite control, not the
			// inner combo.
			if(SelectedIndexChanged != null) SelectedIndexChanged(this, e);
		}

        private void m_cmbCombo_DatabaseFieldChanged(object sender, LiteControls.Events.DatabaseFieldChangedEventArgs e)
        {
            // Re-raised with this control as sender, passing the inner combo's event data through
            // unchanged.
            if (DatabaseFieldChanged != null) DatabaseFieldChanged(this, e);
        }

		#endregion

		/// <summary>
		/// Disabling this container does not restyle the custom children, so both are set to match
		/// explicitly.
		/// </summary>
		private void fnEnabledChanged(object sender, System.EventArgs e)
		{
			m_cmbCombo.Enabled = this.Enabled;
			m_cmdSearchButton.Enabled = this.Enabled;
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// components holds only non-visual parts; the combo and button are in Controls and are
		/// disposed by the base call.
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
		/// Layout: the 28 by 28 button sits at x 144, filling 144 to 172 of the 172-wide control,
		/// with a 6 pixel gap after the 138-wide combo. The anchors keep the button on the right
		/// edge while the combo stretches on resize, down to the 50-pixel minimum width.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComboPlusSearchButtonBase));
			this.m_cmdSearchButton = new DrasaNix.LiteButton();
			this.m_cmbCombo = new DrasaNix.LiteComboBox();
			this.SuspendLayout();
			// 
			// m_cmdSearchButton
			// 
			this.m_cmdSearchButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_cmdSearchButton.BackgroundTexture = null;
			this.m_cmdSearchButton.Corners.BottomLeft = ((byte)(3));
			this.m_cmdSearchButton.Corners.BottomRight = ((byte)(3));
			this.m_cmdSearchButton.Corners.TopLeft = ((byte)(3));
			this.m_cmdSearchButton.Corners.TopRight = ((byte)(3));
			this.m_cmdSearchButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdSearchButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdSearchButton.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdSearchButton.DropDownVisible = false;
			this.m_cmdSearchButton.Icon = null;
			this.m_cmdSearchButton.IconLocation = new System.Drawing.Point(5, 4);
			this.m_cmdSearchButton.Location = new System.Drawing.Point(144, 0);
			this.m_cmdSearchButton.Name = "m_cmdSearchButton";
			this.m_cmdSearchButton.Size = new System.Drawing.Size(28, 28);
			this.m_cmdSearchButton.TabIndex = 21;
			this.m_cmdSearchButton.Text = "...";
			this.m_cmdSearchButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdSearchButton.TextPadding = new System.Windows.Forms.Padding(1);
			this.m_cmdSearchButton.ToolTipText = null;
			this.m_cmdSearchButton.Click += new System.EventHandler(this.m_cmdSearchButton_Click);
			// 
			// m_cmbCombo
			// 
			this.m_cmbCombo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_cmbCombo.DbField = null;
			this.m_cmbCombo.DroppedDown = false;
			this.m_cmbCombo.IsDbNullable = false;
			this.m_cmbCombo.Location = new System.Drawing.Point(0, 0);
			this.m_cmbCombo.MaxDropDownItems = 8;
			this.m_cmbCombo.Name = "m_cmbCombo";
			this.m_cmbCombo.SelectedIndex = -1;
			this.m_cmbCombo.SelectedItem = null;
			this.m_cmbCombo.Size = new System.Drawing.Size(138, 28);
			this.m_cmbCombo.TabIndex = 20;
			this.m_cmbCombo.ToolTipText = null;
			this.m_cmbCombo.DatabaseFieldChanged += new LiteControls.Events.DatabaseFieldChanged(this.m_cmbCombo_DatabaseFieldChanged);
			this.m_cmbCombo.SelectedIndexChanged += new System.EventHandler(this.m_cmbCombo_SelectedIndexChanged);
			// 
			// ComboPlusSearchButtonBase
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.m_cmdSearchButton);
			this.Controls.Add(this.m_cmbCombo);
			this.MinimumSize = new System.Drawing.Size(50, 28);
			this.Name = "ComboPlusSearchButtonBase";
			this.Size = new System.Drawing.Size(172, 28);
			this.EnabledChanged += new System.EventHandler(this.fnEnabledChanged);
			this.ResumeLayout(false);
		}

		#endregion
	}
}

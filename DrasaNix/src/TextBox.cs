/*
 * ZBTextBox paints its own background, border and error icon, and hosts a borderless MyTextBox
 * that does the actual editing. It picks one of four StyleTextBoxProperty values by state, then on
 * each resize and paint copies that style's colors and font to the inner box and fits the box
 * inside the border. Typed keys are filtered per DataType in control_KeyPress, and pasted text is
 * checked by IsValid from MyTextBox.WndProc. The inner box's key and text events are re-raised as
 * the outer control's own, and a text change clears an error set by SetError.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace DrasaNix
{
	public class MyTextBox : TextBox
	{
		/// <summary>
		/// This Windows message is sent when text is pasted into an edit box, whether by Ctrl+V or
		/// by the context menu.
		/// </summary>
		const int WM_PASTE = 0x0302;
		/// <summary>
		/// The owning ZBTextBox, set by its constructor; paste and Shift+Tab handling both
		/// dereference it, so it must be set before either can happen.
		/// </summary>
		private ZBTextBox m_parent;

		public MyTextBox()
		{

		}

		public ZBTextBox ParentTextBox
		{
			get { return m_parent; }
			set { m_parent = value; }
		}

		protected override void WndProc(ref Message m)
		{
			bool AllowPaste = true;

			// A paste whose clipboard text fails the owner's IsValid is dropped by not passing the
			// message on; clipboard content that is not text goes through.
			if (m.Msg == WM_PASTE)
			{
				if (Clipboard.ContainsText())
				{
					AllowPaste = m_parent.IsValid(Clipboard.GetText());
				}

			}


			if (AllowPaste)
			{
				base.WndProc(ref m); 
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{

			// Back | LButton has the value of Keys.Tab, so this matches Shift+Tab. Focus moves to
			// the control before the owning ZBTextBox in tab order, and the key is consumed even
			// when no such control is found.
			if (keyData == (Keys.Back | Keys.LButton | Keys.Shift))
			{
				Control previous = GetPreviousControl(m_parent);
				if (previous != null)
					previous.Select();
				return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}


		private Control GetPreviousControl(Control current)
		{
			// GetNextControl with false walks backward through the parent's tab order; controls
			// that cannot be selected are skipped by recursing from them, and null ends the
			// search.
			current = current.Parent.GetNextControl(current, false);
			if (current == null)
				return null;

			// no puede seleccionarse... 
			if (!current.CanSelect)
			{
				current = GetPreviousControl(current);
			}
			return current;
		}
	}
	

	/// <summary>
	/// Permite editar texto pudiendo definir validación por tipo de datos
	/// </summary> 
	public class ZBTextBox : ToolTipControl
	{
		// ATRIBUTOS
		private MyTextBox control;
		private bool _error;
		private bool _hideWhenDisabled;
		
		// ESTILOS
		private StyleTextBoxProperty _styleNormal = new StyleTextBoxProperty();
		private StyleTextBoxProperty _styleFocused = new StyleTextBoxProperty();
		private StyleTextBoxProperty _styleDisabled = new StyleTextBoxProperty();
		private StyleTextBoxProperty _styleError = new StyleTextBoxProperty();

		private ToolTip error;
        private TypeAllowed _dataType = TypeAllowed.Alphanumeric;
        private DecimalCharacter _separator = DecimalCharacter.Comma;
        private char _scapeChar = (char)39; // Char: '

		public ZBTextBox()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.Selectable, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.ResizeRedraw, true);

			SetStyle(ControlStyles.Opaque, false);
			this.BackColor = Color.Transparent;
			
			// The inner box draws no border of its own, because the outer control draws it and
			// AdaptControlLocationAndSize places the inner box inside it.
			control = new MyTextBox();
			control.Parent = this;
			control.ParentTextBox = this;
			control.Visible = true;
			control.BorderStyle = BorderStyle.None;
			
			control.KeyPress += new KeyPressEventHandler(control_KeyPress);
			control.TextChanged += new EventHandler(control_TextChanged);
		}

		#region Métodos y propiedades publicas

		public int MaxLength
		{
			get { return control.MaxLength; }
			set { control.MaxLength = value; }
		}

		public TypeAllowed DataType
		{
			get { return _dataType; }
			set { _dataType = value;}
		}

        public DecimalCharacter Separator
        {
            get { return _separator; }
            set { _separator = value; }
        }

        public override bool Focused
		{
			// This is also true while the inner box has focus, which is where typing happens, so
			// GetCurrentStyle picks StyleFocused then.
			get { return base.Focused || control.Focused; }
		}

		public override string Text
		{
			get {
				// With a nonzero ScapeChar, each apostrophe is replaced by it and the text comes
				// back untrimmed; with zero, the text is trimmed instead.
				if (_scapeChar != (char)0)
                    return control.Text.Replace('\'', _scapeChar);
				else
					return control.Text.Trim();
			}
			set { 
                if (control.Text != value)
                {
                    control.Text = value; 
                    OnTextChanged(new EventArgs());
                }
			}
		}

		public bool MultiLine
		{
			get { return control.Multiline; }
			set { control.Multiline = value; }
		}

		public bool HideWhenDisabled
		{
			get { return _hideWhenDisabled; }
			set { _hideWhenDisabled = value; }
		}

		public bool AcceptsReturn
		{
			get { return control.AcceptsReturn; }
			set { control.AcceptsReturn = value; }
		}

		public bool AcceptsTab
		{
			get { return control.AcceptsTab; }
			set { control.AcceptsTab = value; }
		}

		public ScrollBars ScrollBar
		{
			get { return control.ScrollBars; }
			set { control.ScrollBars = value; }
		}

		public char PasswordChar
		{
			get { return control.PasswordChar; }
			set { control.PasswordChar = value; }
		}

		public bool ReadOnly
		{
			get { return control.ReadOnly; }
			set { control.ReadOnly = value; }
		}

		public char ScapeChar
		{
			get { return _scapeChar; }
			set { _scapeChar = value; }
		}

		protected bool Error
		{
			get { return _error; }
			set
			{
				if (value != _error)
				{
					_error = value;
					Invalidate();
				}
			}
		}

		public bool HasError
		{
			get { return _error;}
		}

		#endregion

		/// <summary>
		/// Aspecto normal del TextBox
		/// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Localizable(false)]
        public virtual StyleTextBoxProperty StyleNormal
        {
			get { return _styleNormal;}
			set { 
				_styleNormal = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Aspecto mientras tiene el foco
		/// </summary>
		[Bindable(true)]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Localizable(false)]
		public virtual StyleTextBoxProperty StyleFocused
        {
			get { return _styleFocused;}
			set { 
				_styleFocused = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Aspecto cuando el control está deshabilitado
		/// </summary>
		[Bindable(true)]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Localizable(false)]
		public virtual StyleTextBoxProperty StyleDisabled
        {
			get { return _styleDisabled;}
			set { 
				_styleDisabled = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Aspecto mientras el control tiene un error
		/// </summary>
		[Bindable(true)]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Localizable(false)]
		public virtual StyleTextBoxProperty StyleError
        {
			get { return _styleError;}
			set { 
				_styleError = value;
				Invalidate();
			}
		}

		private void AdaptControlLocationAndSize()
		{
			StyleTextBoxProperty S = GetCurrentStyle();
            // Any gradient style other than Flat adds a one-pixel frame to the border width, and
            // together they give the inset Margin.
            bool HasBorder = ( S.GradientStyle != GradientStyle.Flat );
            Graphics.ControlGetBackground(this.Size, S.BorderWidth, HasBorder);

            int Margin = (HasBorder ? 1 : 0) + S.BorderWidth;

			control.BackColor = S.BackColor;
			control.Font = S.Font;
			control.ForeColor = S.TextColor;

			if (this.MultiLine)
			{
				control.Location = new Point(Margin + DefaultControlValues.TextPadding, Margin+4);
				// In multi-line mode the box is inset by Margin plus 4 pixels at top and bottom.
				// The width leaves TextPadding on each side and 16 pixels for the error icon while
				// in error; for example, Width 200, Margin 3 and an error give 200 - 6 -
				// 2*TextPadding - 16.
				control.Size = new Size(this.Width - Margin * 2 - DefaultControlValues.TextPadding*2 - (this.Error ? 16 : 0), this.Height - (Margin + 4) * 2);
			}
			else
			{
				// In single-line mode the box is vertically centered by font height; for example,
				// Height 24 and a font 14 pixels high give Top 12 - 7 = 5 and a height of 24 - 5 -
				// Margin.
				control.Location = new Point(Margin + DefaultControlValues.TextPadding, this.Height/2 - control.Font.Height/2);
				control.Size = new Size(this.Width - Margin * 2 - DefaultControlValues.TextPadding*2 - (this.Error ? 16 : 0), this.Height-control.Top-Margin);
			}

		}

		#region Métodos y funciones auxiliares y privadas

		internal bool IsValid(string value)
		{
			bool Allow = true;

			switch (DataType)
			{
				case TypeAllowed.IntegerOnly:
					Allow =IsNumeric(value);
					break;
				case TypeAllowed.Decimal:
					// The separator is replaced by '0' so that one Int32 parse checks the whole
					// string; for example, "12,5" with a comma separator becomes "1205" and
					// passes. An empty string, or digits beyond the Int32 range, fail.
					Allow =IsNumeric(value.Replace((char)Separator, '0'));
					break;
				case TypeAllowed.FileName:
					Allow = !( value.Contains("\\")
						|| value.Contains("/")
						|| value.Contains(":")
						|| value.Contains("*")
						|| value.Contains("?")
						|| value.Contains("\"")
						|| value.Contains("<")
						|| value.Contains(">")
						|| value.Contains("|"));
					
					break;
			}
			return Allow;
		}

		internal bool IsNumeric(string value)
		{
		
			Int32 x;

			
			bool Result = Int32.TryParse(value, out x);

			return Result;

			
		}

		#endregion

		public void SetSelection()
		{
			control.SelectAll();
		}

		/// <summary>
		/// Each call replaces the previous tooltip so only the newest message is shown;
		/// AutoPopDelay 5000 is the default display time (Mono takes no 0 for it).
		/// </summary>
		public void SetError(string message)
		{
			if (error != null)
				error.Dispose();

			error = new ToolTip();

			error.AutoPopDelay = 5000;
			error.InitialDelay = 250;
			error.ReshowDelay = 250;
			error.ShowAlways = true;
			error.SetToolTip(this, message);
			Error = true;
		}

		public void ClearError()
		{
			if( Error )
				error.Dispose();

			Error = false;
			Invalidate();
		}

		private StyleTextBoxProperty GetCurrentStyle()
		{
			StyleTextBoxProperty ret;
			// The priority is disabled, then focused, then error, then normal. A focused control
			// in error therefore gets StyleFocused, though OnPaint still draws the error icon.
			if (!Enabled)
			{
				ret = _styleDisabled;
			}
			else if (Focused)
			{
				ret = _styleFocused;
			}
			
			else if (Error)
			{
				ret = _styleError;
			}
			else
			{
				ret = _styleNormal;
			}
			return ret;
		}

		#region Control and event overrides

		protected override void OnGotFocus(EventArgs e)
		{
			// Focus is forwarded to the inner box, which does the editing, and Invalidate repaints
			// with the focused style.
			control.Focus();
			Invalidate();
			base.OnGotFocus(e);
		}
		
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			Invalidate();
		}

		protected override void OnEnter(EventArgs e)
		{
			control.Focus();
			base.OnEnter(e);
			Invalidate();
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			control.Focus();
			base.OnMouseClick(e);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// Shift+Tab is never an input key here, so it stays a navigation key.
			return base.IsInputKey(keyData) && !(keyData == (Keys.Back | Keys.LButton | Keys.Shift));
		}

			#region Eventos Handled

			protected void control_KeyPress(object sender, KeyPressEventArgs e)
			{
				// Backspace and other control characters are always let through so text can be
				// deleted, copied, cut, pasted and selected in every data type.
				if (!Char.IsControl(e.KeyChar))
				{
					switch (this.DataType)
					{
						case TypeAllowed.IntegerOnly:
							e.Handled = !Char.IsNumber(e.KeyChar);
							break;
						case TypeAllowed.Decimal:

							// A digit always passes. A ',' or '.' passes only while Text has no
							// separator yet and is then rewritten to the configured one; for
							// example, with Separator Comma, a '.' typed into "12" inserts ',' and
							// a second '.' is dropped.
							e.Handled = !(Char.IsNumber(e.KeyChar) || (
										(e.KeyChar == ',' || e.KeyChar == '.') &&
										 (Text.IndexOf(((char)_separator)) == -1)
										));

							if ((e.KeyChar == '.' || e.KeyChar == ',') && !e.Handled)
								e.KeyChar = ((char)_separator);


							break;
						case TypeAllowed.FileName:
							e.Handled = ( e.KeyChar == '\\'
							|| e.KeyChar == '/'
							|| e.KeyChar == ':'
							|| e.KeyChar == '*'
							|| e.KeyChar == '?'
							|| e.KeyChar == '"'
							|| e.KeyChar == '<'
							|| e.KeyChar == '>'
							|| e.KeyChar == '|');
						
							break;
					}
				}
				// Accepted characters are re-raised as this control's KeyPress with the same event
				// args, so a subscriber that sets Handled also blocks the character from the inner
				// box.
				if (!e.Handled)
				{
					this.OnKeyPress(e);
				}
			}

			private void control_TextChanged(object sender, EventArgs e)
			{
				// Inner text changes are re-raised here, and through OnTextChanged they also clear
				// any error.
				this.OnTextChanged(new EventArgs());
			}

			#endregion

		protected override void OnTextChanged(EventArgs e)
		{
			if (Error)
			{
				ClearError();
				Invalidate();
			}
			base.OnTextChanged(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			// The inner box follows Enabled, so it cannot be edited while the outer control is
			// disabled.
			control.Enabled = Enabled;
			base.OnEnabledChanged(e);
		}

		protected override void OnResize(EventArgs e)
		{
			AdaptControlLocationAndSize();
			base.OnResize(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Layout is redone on every paint because focus or error state can change the style,
			// and with it the border, colors, font and the space kept for the error icon.
			AdaptControlLocationAndSize();

			Graphics.Optimize(e);

			StyleTextBoxProperty S = GetCurrentStyle();
            bool HasBorder = (S.GradientStyle != GradientStyle.Flat);

            int Margin = (HasBorder ? 1 : 0) + S.BorderWidth;

            Graphics.ControlDrawBackground(e, this.Size, this.Corners, S.BackColor, S.BorderWidth, HasBorder);
            Graphics.ControlDrawBorder(e, this.Size, this.Corners, S.BorderColor, S.BorderWidth, HasBorder);
			
			if (Enabled && Error)
			{
                // The icon sits 20 pixels in from the inner border edge, centered vertically in
                // the space the layout leaves free, and always uses the error style's border
                // color.
                Graphics.DrawErrorIcon(e, this.Width - Margin - 20, (this.Height-16)/2, _styleError.BorderColor);
			}
		}
		#endregion
	}
}

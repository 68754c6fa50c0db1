/*
 * A custom-painted combo box. Its items live in a list hosted by a separate drop-down container
 * form, and the box itself draws the selected text plus an arrow button or error icon in a style
 * chosen from its state. The AddItem, AddSeparator and AddRange methods append to that hosted
 * list, register each item under its key in itemKeys and widen itemWidth. Selection always passes
 * through the SelectedIndex setter, which mirrors the index to the hosted list, raises
 * SelectedIndexChanged and clears any error; clicks and keys in the open list are routed back into
 * it. ShowDropDown positions the container under the control and hooks it to the parent form, and
 * HideDropDown undoes those steps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DrasaNix
{
    public class ComboBox : ToolTipControl
    {
        /// <summary>
        /// Raised from OnSelectedIndexChanged only after the SelectedIndex setter accepts a new
        /// value, not when an out-of-range or separator index is reset to -1.
        /// </summary>
        public event System.EventHandler SelectedIndexChanged;
        Color _backColor = Color.White;
        /// <summary>
        /// One style per visual state; GetCurrentStyle picks disabled first, then focused, then
        /// error, then normal.
        /// </summary>
        StyleDropDownProperty _styleNormal = new StyleDropDownProperty();
        StyleDropDownProperty _styleFocused = new StyleDropDownProperty();
        StyleDropDownProperty _styleDisabled = new StyleDropDownProperty();
        private Corners _corners = DefaultControlValues.Corners;
        StyleDropDownProperty _styleError = new StyleDropDownProperty();

        #region Private fields

        /// <summary>
        /// Caps the number of rows ShowDropDown sizes the container for, and sets the scroll target
        /// of the Down key near the end of the list.
        /// </summary>
        int _maxDropDownItems;
        /// <summary>
        /// -1 means nothing selected. Kept apart from the hosted list's own index, which the
        /// SelectedIndex setter and ShowDropDown bring into line with it.
        /// </summary>
        int _selectedIndex;
        bool _droppedDown;
        bool _pressed = false;
        bool _error = false;
        /// <summary>
        /// Widest measured label in pixels. The Add methods cap it at 300 and LoadDictionary at
        /// Width + 200; ShowDropDown uses it when it exceeds Width - 4.
        /// </summary>
        int itemWidth;
        /// <summary>
        /// Key-to-item lookup filled by the Add methods or rebuilt by LoadDictionary; keys must be
        /// unique, since Dictionary.Add throws on a duplicate or null key.
        /// </summary>
        System.Collections.Generic.Dictionary<string, ImageComboItem> itemKeys = new System.Collections.Generic.Dictionary<string, ImageComboItem>();

        /// <summary>
        /// Hit area tested in OnMouseDown to set Pressed, and repainted on mouse down and up.
        /// </summary>
        System.Drawing.Rectangle ButtonRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);

        /// <summary>
        /// Separate form shown as the drop-down; its Control holds every item, and it is an owned
        /// form of the parent form only while open.
        /// </summary>
        DropDownContainer container;
        /// <summary>
        /// Attached to the parent form's handle while the list is open and released by
        /// HideDropDown.
        /// </summary>
        ActivationListener activationListener;
        private System.Windows.Forms.ToolTip error;
        /// <summary>
        /// False until an Add method or a successful LoadDictionary has filled itemKeys; while
        /// false, LoadDictionary rebuilds itemKeys from Items.
        /// </summary>
        bool isDictionaryReady;
        string _selectedKey;

        public struct ShadowGradient
        {
            public Color BeginColor;
            public Color EndColor;
        }

        #endregion

        /// <summary>
        /// The style flags make the control paint itself, double-buffered and repainted on resize.
        /// The list events are wired once here, so a choice made in the drop-down flows back
        /// through SelectedIndex.
        /// </summary>
        public ComboBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Opaque, false);
            BackColor = Color.Transparent;
            container = new DropDownContainer();
            activationListener = new ActivationListener(this);
            isDictionaryReady = false;
            container.Control.Click += new System.EventHandler(Control_Click);
            container.Control.MouseUp += new MouseEventHandler(Control_MouseUp);
            container.Control.KeyDown += new KeyEventHandler(Control_KeyDown);

            // Defaults
            MaxDropDownItems = 8;
            // _selectedIndex starts at 0, so this takes the else branch: it stores -1, clears the
            // hosted list's selection and raises OnSelectedIndexChanged, which sets _selectedKey
            // to empty.
            SelectedIndex = -1;
            // Only the focused style gets a non-default border colour here; the other styles keep
            // StyleDropDownProperty defaults.
            _styleFocused.BorderColor = Color.FromArgb(100, 126, 190);
        }

        protected override void Dispose(bool disposing)
        {
            // The container is a separate form rather than a child control, so it is disposed here
            // on its own, whatever the value of disposing.
            container.Dispose();
            base.Dispose(disposing);
        }
        public System.Collections.Generic.Dictionary<string, ImageComboItem> ItemKeys
        {
            get
            {
                // Loads first, so items put straight into Items still appear in the returned
                // dictionary.
                LoadDictionary();
                return itemKeys;
            }
        }
        public override bool Focused
        {
            get
            {
                return base.Focused;
            }
        }

        /// <summary>
        /// Specifies the maximum number of items that will be shown when the 
        /// combobox is dropped down. Resizing the container is not required.
        /// </summary>
        public int MaxDropDownItems
        {
            get { return _maxDropDownItems; }
            set
            {
                _maxDropDownItems = value;
            }
        }
        /// <summary>
        /// Gets or sets the object corresponding to the current selection in the combobox.
        /// </summary>
        public object SelectedItem
        {
            get { return container.Control.SelectedItem; }
            set
            {
                // Null and the already-selected object are ignored. An object not in the list
                // gives IndexOf -1, which clears the selection.
                if ((container.Control.SelectedItem != value) && (value != null))
                    SelectedIndex = container.Control.Items.IndexOf(value);
            }
        }

        /// <summary>
        /// Gets or sets the zero based index of the current selected item.
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                // With 5 items, setting 7, or an index that holds a SeparatorItem, silently resets
                // to -1: the hosted list is not touched and no event fires. Any accepted value is
                // pushed to the hosted list, raises SelectedIndexChanged and clears an error.
                if (_selectedIndex != value)
                {
                    if ((Items.Count <= value) || ((value >= 0) && (Items[value] is SeparatorItem)))
                        _selectedIndex = -1;
                    else
                    {
                        _selectedIndex = value;
                        container.Control.SelectedIndex = _selectedIndex;
                        System.EventArgs e = new System.EventArgs();
                        OnSelectedIndexChanged(e);
                        if (this.Error)
                            ClearError();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the number of items in the combobox.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ItemCount
        {
            get { return (container.Control).Items.Count; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the drop-down is header is displayed or hidden.
        /// </summary>
        public bool DroppedDown
        {
            get { return _droppedDown; }
            set
            {
                // Show and Hide run only on a real change; both also set _droppedDown themselves,
                // so calling them directly keeps this property in step.
                if (_droppedDown != value)
                {
                    _droppedDown = value;
                    if (value == true) ShowDropDown();
                    else HideDropDown();
                }
            }
        }

        /// <summary>
        /// Holds a Boolean value indicating whether the mouse button is down.
        /// </summary>
        bool Pressed
        {
            get { return this._pressed; }
            set
            {
                _pressed = value;
            }
        }

        /// <summary>
        /// Gets a ComboBox.ObjectCollection containing the items in the ComboBox.
        /// </summary>
        [Localizable(true), Editor(typeof(ImageList.ImageComboItemEditor), typeof(UITypeEditor)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ListBox.ObjectCollection Items
        {
            get
            {
                // The hosted list's own collection. Items added here skip itemKeys and itemWidth,
                // which LoadDictionary fills in only while isDictionaryReady is false.
                return container.Control.Items;
            }
        }

        /// <summary>
        /// Gets or sets the text that is selected in the ComboBox.
        /// </summary>
        public override string Text
        {
            get
            {
                // The cast needs every entry to be an ImageComboItem; SeparatorItem qualifies,
                // since separators go into the same dictionary type.
                if (SelectedIndex != -1)
                    return ((ImageComboItem)container.Control.Items[SelectedIndex]).Item;
                return string.Empty;
            }
            set
            {
                // ListBox.FindString matches the first item whose text starts with value, ignoring
                // case, so "app" selects "Apple"; no match, or a match on a separator, leaves
                // SelectedIndex at -1.
                SelectedIndex = container.Control.FindString(value);
                // Set Text to empty when no item is found - this caused problem with initialization to empty, in IDE
                if (SelectedIndex == -1) base.Text = string.Empty;
                else base.Text = value;
            }
        }

        public override Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
            }
        }

        public string SelectedKey
        {
            get
            {
                // Read from the selected item each time rather than from _selectedKey.
                if (SelectedIndex != -1)
                    return ((ImageComboItem)container.Control.Items[SelectedIndex]).Key;
                return string.Empty;
            }
        }

        protected bool Error
        {
            get
            {
                return _error;
            }
            set
            {
                // Repainting switches OnPaint between the arrow button and the error icon, and
                // GetCurrentStyle may pick StyleError.
                _error = value;
                Invalidate();
            }
        }

        #region Theme Properties
        /// <summary>
        /// The normal StyleProperty.
        /// </summary>
        [Bindable(true), Category("Appearance"), NotifyParentProperty(true), RefreshProperties(RefreshProperties.All), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Localizable(false)]
        public StyleDropDownProperty StyleNormal
        {
            get { return _styleNormal; }
            set
            {
                _styleNormal = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The disabled StyleProperty.
        /// </summary>
        [Bindable(true), Category("Appearance"), NotifyParentProperty(true), RefreshProperties(RefreshProperties.All), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Localizable(false)]
        public StyleDropDownProperty StyleDisabled
        {
            get { return _styleDisabled; }
            set
            {
                _styleDisabled = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The focused StyleProperty.
        /// </summary>
        [Bindable(true), Category("Appearance"), NotifyParentProperty(true), RefreshProperties(RefreshProperties.All), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Localizable(false)]
        public StyleDropDownProperty StyleFocused
        {
            get { return _styleFocused; }
            set
            {
                // Also restyles the container, so an open list matches; ShowDropDown applies
                // _styleFocused again on every open.
                container.Style(value);
                _styleFocused = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The error StyleProperty.
        /// </summary>
        [Bindable(true), Category("Appearance"), NotifyParentProperty(true), RefreshProperties(RefreshProperties.All), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Localizable(false)]
        public StyleDropDownProperty StyleError
        {
            get { return _styleError; }
            set
            {
                _styleError = value;
                Invalidate();
            }
        }
        #endregion

        [Browsable(false)]
        protected override Cursor DefaultCursor
        {
            get
            {
                return Cursors.Hand;
            }
        }
        #region Events

        /// <summary>
        /// Hidden from the designer and transparent by default; OnPaint fills the shape with the
        /// current style's BackColor instead.
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent"), Bindable(false), Browsable(false), Localizable(false)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        protected virtual void OnSelectedIndexChanged(System.EventArgs e)
        {
            // Text and _selectedKey are updated before subscribers run, so handlers already see
            // the new Text and SelectedKey.
            if (this.SelectedIndex > -1)
            {
                base.Text = this.SelectedItem.ToString();
                _selectedKey = ((ImageComboItem)this.SelectedItem).Key;
            }
            else
            {
                _selectedKey = string.Empty;
            }
            if (this.SelectedIndexChanged != null)
                SelectedIndexChanged(this, e);
            this.Invalidate();
        }

        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
            // Sends keys pressed inside the open list to this control's OnKeyDown, so Up and Down
            // skip separators the same way, then takes focus back.
            OnKeyDown(e);
            Focus();
        }

        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            // The scroll position is saved first because restoring the selection can scroll the
            // list.
            ImageList c = (ImageList)sender;
            int ti = container.Control.TopIndex;
            // Releasing on a separator puts the list's highlight back on the committed selection
            // and restores the scroll position.
            if (c.SelectedItem is SeparatorItem)
            {
                c.SelectedIndex = _selectedIndex;
                container.Control.TopIndex = ti;
            }
        }
        private void Control_Click(object sender, System.EventArgs e)
        {
            // Only a click on a real item commits it and closes the list; a click on a separator
            // leaves the list open.
            if (!(((ImageList)sender).SelectedItem is SeparatorItem))
            {
                SelectedIndex = ((ListBox)sender).SelectedIndex;
                DroppedDown = false;
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            // Closes the list and repaints so the focused style is dropped.
            DroppedDown = false;
            base.OnLeave(e);
            Invalidate(ClientRectangle);
        }

        protected void ComboBox_LostFocus(object sender, EventArgs e)
        {
            // Attached to the form's LostFocus by ShowDropDown and detached by HideDropDown.
            DroppedDown = false;
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Repaint so GetCurrentStyle can switch to the focused style.
            Invalidate(ClientRectangle);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        /// <summary>
        /// Returns a GraphicsPath with an octagonal shape.
        /// </summary>
        /// <param name="X">Width of the control.</param>
        /// <param name="Y">Height of the control.</param>
        /// <returns>GraphicsPath with an octagonal shape.</returns>
        private GraphicsPath GetPath(int X, int Y)
        {
            // Builds a closed polyline with corners cut by 2 px. In error mode the right edge sits
            // at X - 20 with square right corners, leaving room for the error icon.
            GraphicsPath gp = new GraphicsPath();
            Point[] points;

            if (this.Error)
                points = new Point[] { new Point(3, 1), new Point(X - 19, 1), new Point(X - 20, 1), new Point(X - 20, Y - 2), new Point(X - 20, Y - 2), new Point(3, Y - 2), new Point(3, Y - 2), 
                    new Point(1, Y - 4), new Point(1, Y - 4), new Point(1, 3), new Point(1, 3), new Point(3, 1) };
            else
                points = new Point[] { new Point(3, 1), new Point(X - 4, 1), new Point(X - 4, 1), new Point(X - 2, 3), new Point(X - 2, 3), new Point(X - 2, Y - 4), new Point(X - 2, Y - 4), 
                    new Point(X - 4, Y - 2), new Point(X - 4, Y - 2), new Point(3, Y - 2), new Point(3, Y - 2), new Point(1, Y - 4), new Point(1, Y - 4), new Point(1, 3), new Point(1, 3), new Point(3, 1) };

            gp.AddLines(points);
            return gp;
        }

        protected override void OnClick(EventArgs e)
        {
            Focus();
            base.OnClick(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (this.Error)
            {
                // In the error state the first click clears the error and focuses the control.
                ClearError();
                Focus();
            }
            base.OnMouseClick(e);
        }

        /// <summary>
        /// To change the Cursor(Invalidate the button)
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A mouse down anywhere on the control toggles the list, not only on ButtonRectangle.
            Pressed = ButtonRectangle.Contains(e.X, e.Y);
            Invalidate(ButtonRectangle);
            DroppedDown = !DroppedDown;
            Focus();
        }

        /// <summary>
        /// To change the Cursor(Invalidate the button)
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            Pressed = false;
            Invalidate(ButtonRectangle);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Up searches upward for a non-separator. If only separators lie above and the
            // selection is at 1, it scrolls to the top so the header at 0 shows; for example, with
            // [Sep, A, B] and A selected, the index stays 1 and TopIndex becomes 0.
            if (e.KeyCode == Keys.Up)
            {
                if (SelectedIndex > 0)
                {
                    int i = FindNotSeparator(SelectedIndex - 1, false);
                    if (i != -1)
                        SelectedIndex = i;
                    else
                        if (SelectedIndex == 1) (container.Control).TopIndex = 0;
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down)
            {
                // From -1 this selects the first non-separator. If only separators follow the
                // second-to-last item, the list scrolls to show its last page; with 10 items and
                // MaxDropDownItems 8, TopIndex becomes 2.
                if (SelectedIndex < Items.Count - 1)
                {
                    int i = FindNotSeparator(SelectedIndex + 1, true);
                    if (i != -1)
                        SelectedIndex = i;
                    else
                        if (SelectedIndex == (container.Control).Items.Count - 2) (container.Control).TopIndex = (container.Control).Items.Count - MaxDropDownItems;
                }
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Arrow keys normally move focus between controls; claiming them as input keys
            // delivers them to OnKeyDown.
            if (keyData == Keys.Up || keyData == Keys.Down)
                return true;

            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// To paint the content area, borders and the control.
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The static Graphics helpers here draw onto e.Graphics.
            Graphics.Optimize(e);

            StyleDropDownProperty currentStyle = GetCurrentStyle();
            bool shouldDrawGradient = currentStyle.GradientStyle != GradientStyle.Flat ? true : false;
            Rectangle background = Graphics.ControlGetBackground(
                this.Size, currentStyle.BorderWidth, shouldDrawGradient);

            // space is the inset from the edge: the border width, plus 1 with a gradient. bw is
            // the side of the square arrow button: Height 24, border 1 with a gradient gives space
            // 2 and bw 24 - 6 - 1 = 17.
            int space = (shouldDrawGradient ? 1 : 0) + currentStyle.BorderWidth;
            int bw = Height - ((space + 1) * 2) - 1;

            // Paint background and borders.
            e.Graphics.FillPath(new SolidBrush(currentStyle.BackColor),
                Graphics.GetRoundedRectanglePath(background, this.Corners));
            Graphics.ControlDrawBorder(e, this.Size,
                this.Corners, currentStyle.BorderColor,
                currentStyle.BorderWidth, shouldDrawGradient);

            // Calculate positions text.
            Rectangle textPosition = new Rectangle(
                space + 6, space,
                Width - ((space * 2) + bw), Height - (space * 2));
            Image i = null;
            if (_selectedIndex != -1)
                i = ((ImageComboItem)this.Items[_selectedIndex]).Image;
            string text = this.Text;
            StringFormat stringFormat = Graphics.SetStringFormat(ContentAlignment.MiddleLeft);
            stringFormat.FormatFlags = StringFormatFlags.NoWrap;
            stringFormat.Trimming = StringTrimming.EllipsisCharacter;
            Graphics.DrawString(e, text,
                currentStyle.Font, currentStyle.TextColor,
                textPosition, stringFormat);

            // Draw error icon
            if (Enabled && this.Error)
                Graphics.DrawErrorIcon(e, Width - space - 20, (this.Height - 16) / 2, _styleError.BorderColor);

            if (!this.Error)
            {
                // The button square sits at the right edge; with the numbers above it is 17x17 at
                // (99, 3).
                Rectangle r = new Rectangle(Width - (space + bw + 2), space + 1, bw, bw);
                Corners corners2smaller = new Corners(
                        this.Corners.TopLeft - 1,
                        this.Corners.TopRight - 1,
                        this.Corners.BottomLeft - 1,
                        this.Corners.BottomRight - 1);
                GraphicsPath gp = Graphics.GetRoundedRectanglePath(r, this.Corners);
                if (shouldDrawGradient)
                {
                    LinearGradientBrush lgb = null;
                    if (this.Enabled)
                        lgb = new LinearGradientBrush(r, Color.FromArgb(225, 234, 254), Color.FromArgb(182, 206, 245), 90.0f);
                    else
                        lgb = new LinearGradientBrush(r, Color.FromArgb(225, 234, 234), Color.FromArgb(202, 226, 255), 90.0f);

                    e.Graphics.FillPath(lgb, gp);
                    Graphics.DrawBorder(e, gp, new Pen(Color.FromArgb(183, 202, 245)));
                    r = new Rectangle(r.X + 1, r.Y + 1, r.Width - 2, r.Height - 2);
                    corners2smaller = new Corners(
                        corners2smaller.TopLeft - 1,
                        corners2smaller.TopRight - 1,
                        corners2smaller.BottomLeft - 1,
                        corners2smaller.BottomRight - 1);
                    Graphics.DrawBorder(e, Graphics.GetRoundedRectanglePath(r, corners2smaller), Pens.White);
                }
                // Centres a 9x5 triangle in the bw square; after the gradient branch, r is the
                // inner rectangle shrunk by 1 px.
                Graphics.DrawTriangle(e, ArrowDirection.Down, currentStyle.BorderColor,
                    r.X + ((bw - 9) / 2), r.Y + ((bw - 5) / 2));
            }
        }
        #endregion

        #region Dropdown Behavior

        public void ShowDropDown()
        {
            // Precondition: the control has a Parent and sits on a form, since both are
            // dereferenced below.
            LoadDictionary();
            // So that the drop container will always be visible
            Point p = Parent.PointToScreen(this.Location);
            this.Focus();
            // Sits just below the control, overlapping by 1 px unless the focused style is flat,
            // and 2 px in from the left.
            p.Y = p.Y + this.Height - (_styleFocused.GradientStyle == GradientStyle.Flat ? 0 : 1);
            p.X += 2;
            // If the form loses focus, the list closes through ComboBox_LostFocus.
            this.FindForm().LostFocus += new System.EventHandler(this.ComboBox_LostFocus);
            container.Location = p;
            System.Windows.Forms.Form f = this.FindForm();
            f.AddOwnedForm(container);

            activationListener.AssignHandle(f.Handle);
            // Rows are capped at MaxDropDownItems plus 3 px of frame: ItemHeight 15 with 12 items
            // and a cap of 8 gives 123. An empty list gets one empty row.
            if (container.Control.Items.Count > MaxDropDownItems)
                container.Height = container.Control.ItemHeight * MaxDropDownItems + 3;
            else if (container.Control.Items.Count > 0)
                container.Height = container.Control.ItemHeight * container.Control.Items.Count + 3;
            else
                container.Height = (container.Control.ItemHeight + 3);
            // At least Width - 4 wide, and wider when the measured labels need it.
            if (itemWidth < (Width - 4)) container.Width = Width - 4;
            else container.Width = itemWidth;
            // So that correct selected index is highlighted
            container.Control.SelectedIndex = SelectedIndex;
            container.Style(_styleFocused);
            container.ShowDropDown();
            _droppedDown = true;

            //Added to hide the dropdown if the page is changed
            f.Move += new System.EventHandler(ComboBox_Move);
        }

        /// <summary>
        /// Hide the dropdown if the page is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_Move(object sender, EventArgs e)
        {
            // The container was placed in screen coordinates, so it would be left behind when the
            // form moves.
            HideDropDown();
        }

        /// <summary>
        /// Hides the drop-down.
        /// </summary>
        protected virtual void HideDropDown()
        {
            container.HideDropDown();
            // Precondition: the control must still be on a form, since FindForm is dereferenced
            // here and below.
            FindForm().RemoveOwnedForm(container);
            activationListener.ReleaseHandle();
            _droppedDown = false;

            // A new delegate for the same method and target compares equal, so this removes the
            // handler added by ShowDropDown.
            FindForm().LostFocus -= new EventHandler(ComboBox_LostFocus);
        }
        #endregion

        #region Data Manipulation

        /// <summary>
        /// Adds the specified item to the end of the drop down container at the end of the list.
        /// </summary>
        /// <param name="item">String to be added.</param>
        public void AddItem(string item)
        {
            AddItem(item, string.Empty);
        }

        /// <summary>
        /// Adds the specified item to the end of the drop down container at the end of the list.
        /// </summary>
        /// <param name="item">String to be added.</param>
        /// <param name="key">String to be added as ItemKey.</param>
        public void AddItem(string item, string key)
        {
            AddItem(item, key, null);
        }

        /// <summary>
        /// Adds the specified item to the end of the drop down container at the end of the list.
        /// </summary>
        /// <param name="item">String to be added.</param>
        /// <param name="key">String to be added as ItemKey.</param>
        /// <param name="image">Image to be used as Item Icon.</param>
        public void AddItem(string item, string key, Image image)
        {
            // Once itemWidth reaches the 300 cap, measuring is skipped: labels of 120 px then 350
            // px give 120, then 300. An empty key is replaced by the label; a null key is kept as
            // it is.
            if (this.IsDisposed) return;
            if (itemWidth != 300)
            {
                int width = GetStringWidth(this.CreateGraphics(), item, GetCurrentStyle().Font);
                if (width > 300) width = 300;
                if (width > itemWidth) itemWidth = width;
            }
            ImageComboItem cmbItem = new ImageComboItem();
            cmbItem.Item = item;
            cmbItem.Key = key == string.Empty ? item : key;
            cmbItem.Image = image;
            container.Control.Items.Add(cmbItem);
            this.itemKeys.Add(cmbItem.Key, cmbItem);
            // Marks itemKeys as complete, so LoadDictionary will not add the same keys again.
            this.isDictionaryReady = true;
        }

        /// <summary>
        /// Adds the specified ImageComboItem to the end of the drop down container at the end of the list.
        /// </summary>
        /// <param name="item">ImageComboItem to be added.</param>
        public void AddItem(ImageComboItem item)
        {
            // The item's own Key is used unchanged, with no defaulting to the label.
            if (itemWidth != 300)
            {
                int width = GetStringWidth(this.CreateGraphics(), item.Item, GetCurrentStyle().Font);
                if (width > 300) width = 300;
                if (width > itemWidth) itemWidth = width;
            }

            container.Control.Items.Add(item);
            this.itemKeys.Add(item.Key, item);
            this.isDictionaryReady = true;
        }

        /// <summary>
        /// Measures with a Graphics supplied by the caller, so AddRange can reuse one for every
        /// item.
        /// </summary>
        void AddItem(ImageComboItem item, System.Drawing.Graphics graphics)
        {
            if (itemWidth != 300)
            {
                int width = GetStringWidth(graphics, item.Item, GetCurrentStyle().Font);
                if (width > 300) width = 300;
                if (width > itemWidth) itemWidth = width;
            }

            container.Control.Items.Add(item);
            this.itemKeys.Add(item.Key, item);
            this.isDictionaryReady = true;
        }

        /// <summary>
        /// Adds a defined separator to the Container list.
        /// </summary>
        /// <param name="backColour"> Colour to be used to paint the backcolor of the separator.</param>
        public void AddSeparator(Color backColour)
        {
            // The label is a single space, so the key also defaults to a single space.
            AddSeparator(backColour, " ");
        }

        /// <summary>
        /// Adds a defined separator to the Container list.
        /// </summary>
        /// <param name="backColour"> Colour to be used to paint the backcolor of the separator.</param>
        /// <param name="szLabel">Label to be assigned to the separator.</param>
        public void AddSeparator(Color backColour, string szLabel)
        {
            AddSeparator(backColour, szLabel, string.Empty);
        }

        public void AddSeparator(Color backColour, string szLabel, string szKey)
        {
            AddSeparator(backColour, szLabel, szKey, null);
        }

        public void AddSeparator(Color backColour, string szLabel, string szKey, Image img)
        {
            // Separators are always measured, even when itemWidth is already at its cap.
            int width = GetStringWidth(this.CreateGraphics(), szLabel, GetCurrentStyle().Font);

            if (width > 300) width = 300;
            if (width > itemWidth) itemWidth = width;
            SeparatorItem separator = new SeparatorItem();
            separator.Item = szLabel;
            separator.Key = szKey == string.Empty ? szLabel : szKey;
            separator.Image = img;
            separator.BackColour = backColour;
            container.Control.Items.Add(separator);
            this.itemKeys.Add(separator.Key, separator);
            this.isDictionaryReady = true;
        }

        /// <summary>
        /// Adds the specified item to the end of the list.
        /// </summary>
        /// <param name="items">String to be added.</param>
        public void AddRange(string[] items)
        {
            // Empty keys, so each label becomes its own key.
            for (int i = 0; i < items.Length; i++)
                AddItem(items[i], string.Empty);
        }

        /// <summary>
        /// Adds the specified item to the end of the list.
        /// </summary>
        /// <param name="items">String to be added.</param>
        /// <param name="keys">String to be added as ItemKey.</param>
        public void AddRange(string[] items, string[] keys)
        {
            // Precondition: keys has at least items.Length entries.
            for (int i = 0; i < items.Length; i++)
                AddItem(items[i], keys[i]);
        }

        /// <summary>
        /// Adds the specified item to the end of the list.
        /// </summary>
        /// <param name="items">String to be added.</param>
        /// <param name="keys">String to be added as ItemKey.</param>
        /// <param name="images">Image to be used as Item Icon.</param>
        public void AddRange(string[] items, string[] keys, Image[] images)
        {
            // Precondition: keys and images each have at least items.Length entries.
            for (int i = 0; i < items.Length; i++)
                AddItem(items[i], keys[i], images[i]);
        }

        /// <summary>
        /// Adds the specified ImageComboItem to the end of the drop down container at the end of the list.
        /// </summary>
        /// <param name="items">ImageComboItem to be added.</param>
        public void AddRange(ImageComboItem[] items)
        {
            System.Drawing.Graphics g = this.CreateGraphics();
            for (int i = 0; i < items.Length; i++)
                AddItem(items[i], g);
        }

        /// <summary>
        /// Clears all items from the ToolBarDropDownControl.
        /// </summary>
        public void Clear()
        {
            // Resetting itemWidth to 0 means later adds measure again. Setting SelectedIndex to -1
            // raises the event if something was selected.
            container.Control.Items.Clear();
            this.itemKeys.Clear();
            this.SelectedIndex = -1;
            this.itemWidth = 0;
        }

        public void DeleteItem(int index)
        {
            // The selection is cleared first, raising the event if needed, so no index points at
            // an item that shifts after the removal.
            this.SelectedIndex = -1;
            this.itemKeys.Remove(((ImageComboItem)container.Control.Items[index]).Key);
            container.Control.Items.RemoveAt(index);
        }

        public int FindItem(string key)
        {
            // Returns -1 for a null or unknown key. ItemKeys loads the dictionary first.
            if (key != null && ItemKeys.ContainsKey(key))
                return container.Control.Items.IndexOf(ItemKeys[key]);
            return -1;
        }

        public void SelectItem(string key)
        {
            if (key != null && ItemKeys.ContainsKey(key))
            {
                // Goes through SelectedItem, so an already-selected item is left alone and a
                // separator ends up at -1. _selectedKey is set to key either way.
                SelectedItem = ItemKeys[key];
                _selectedKey = key;
            }
            else
            {
                SelectedIndex = -1;
                _selectedKey = string.Empty;
            }
        }

        public void SetError(string message)
        {
            // Each call creates a fresh tooltip: it appears after 250 ms and hides after 5000 ms.
            // Focused still outranks Error in GetCurrentStyle, so a focused control keeps the
            // focused look but shows the icon.
            error = new ToolTip();
            error.AutoPopDelay = 5000;
            error.InitialDelay = 250;
            error.ReshowDelay = 250;
            error.ShowAlways = true;
            error.SetToolTip(this, message);
            Error = true;
            Invalidate();
        }

        public void ClearError()
        {
            // Called automatically by an accepted selection change and by a mouse click in the
            // error state.
            if (error != null) error.Dispose();
            Error = false;
        }
        #endregion

        #region Private members

        internal int GetStringWidth(System.Drawing.Graphics graphics, string text, Font font)
        {
            // Measures the rendered extent of the whole string in a 1000x1000 box, then returns
            // its right edge plus 4 px of padding, truncated to an int.
            StringFormat sf = new StringFormat();
            RectangleF sizef = new RectangleF(0.0F, 0.0F, 1000.0F, 1000.0F);
            CharacterRange[] ranges = { new CharacterRange(0, text.Length) };
            Region[] reg = new Region[1];

            sf.SetMeasurableCharacterRanges(ranges);
            sizef = graphics.MeasureCharacterRanges(text, font, sizef, sf)[0].GetBounds(graphics);
            return (int)(sizef.Right + 4);
        }

        private void LoadDictionary()
        {
            // Rebuilds itemKeys when Items was filled directly, adding 10 px to each width and
            // capping at Width + 200 rather than 300.
            if (!this.isDictionaryReady)
            {
                int i;
                for (i = 0; i < this.ItemCount; i++)
                {
                    ImageComboItem comboItem = (ImageComboItem)container.Control.Items[i];
                    itemKeys.Add(comboItem.Key, comboItem);

                    int width = GetStringWidth(this.CreateGraphics(), comboItem.Item, GetCurrentStyle().Font) + 10;
                    if (width > this.Width + 200) width = this.Width + 200;
                    if (width > itemWidth) itemWidth = width;
                }
                // An empty list leaves the flag false so a later call tries again; 3 items gives i
                // = 3 and true.
                isDictionaryReady = i != 0;
            }
        }

        int FindNotSeparator(int nStart, bool bSearchDown)
        {
            // Scans from nStart inclusive in the chosen direction and returns -1 when only
            // separators remain; nStart must be a valid index for the upward scan.
            int iSelect = -1;

            if (bSearchDown)
            {
                for (int iPosition = nStart; iPosition < Items.Count; iPosition++)
                {
                    if (!(Items[iPosition] is SeparatorItem))
                    {
                        iSelect = iPosition;
                        break;
                    }
                }
            }
            else
            {
                for (int iPosition = nStart; iPosition >= 0; iPosition--)
                {
                    if (!(Items[iPosition] is SeparatorItem))
                    {
                        iSelect = iPosition;
                        break;
                    }
                }
            }
            return iSelect;
        }

        /// <summary>
        /// Gets the StyleProperty corresponding to the current combobox state.
        /// </summary>
        /// <returns>StyleProperty of the current combobox state.</returns>
        private StyleDropDownProperty GetCurrentStyle()
        {
            // The order decides precedence: disabled over focused over error over normal.
            StyleDropDownProperty stateStyle;

            if (!this.Enabled)
                stateStyle = this._styleDisabled;
            else if (this.Focused)
                stateStyle = this._styleFocused;
            else if (this.Error)
                stateStyle = this._styleError;
            else
                stateStyle = this._styleNormal;

            return stateStyle;
        }
        #endregion
    }
}

/*
 * A wizard page control with title, description and info labels and Previous, Next and Close
 * buttons. Navigation goes through a WizardBase parent: the buttons call its MovePage or Close and
 * pass along the page's linked neighbours. A page built with a parent starts hidden, sets its
 * buttons by page type and then registers itself through PageCreated. Each control added to the
 * page, and everything nested inside it, is restyled with one shared font, set of corners and
 * colour palette. The State flag gates the Next button, and Action pages reset it to false each
 * time they are shown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using DrasaNix;
using Wizard.Properties;

namespace Wizard
{
    /// <summary>
    /// Pages link to each other through PreviousPage, NextPage and AddNext, and only move through
    /// the parent supplied at construction.
    /// </summary>
    public class WizardPage : ControlLocalizable
    {
        #region Events
        /// <summary>
        /// Raised by WizardPage_VisibleChanged each time the page becomes visible at run time. For
        /// Action pages this happens after State has been reset to false, so a handler can set it
        /// back to true.
        /// </summary>
        public event EventHandler DoAction;
        /// <summary>
        /// Raised at the start of a Next click, before State is read, so a handler can set State to
        /// false to keep the wizard on this page.
        /// </summary>
        public event EventHandler DoNext;
        /// <summary>
        /// Raised before the parent's Close is called; a handler has no way to cancel the close.
        /// </summary>
        public event EventHandler DoClose;
        #endregion
        
        #region Attributes
        private WizardPageType _pageType = WizardPageType.Intermediate;
        /// <summary>
        /// Set only by the constructors that take a parent; the button handlers and Initialize all
        /// call into it, so navigation needs one.
        /// </summary>
        private WizardBase _parent = null;
        /// <summary>
        /// Backing fields for StateNext, StatePrevious and StateClose; Initialize changes button
        /// enablement directly and does not update them.
        /// </summary>
        private WizardButtonState _stateNext;
        private WizardButtonState _statePrevious;
        private WizardButtonState _stateClose;
        private WizardPage _previousPage = null;
        /// <summary>
        /// Target of a Next click. AddNext sets it to the first page registered, and the NextPage
        /// setter can replace it at any time.
        /// </summary>
        private WizardPage _nextPage = null;
        /// <summary>
        /// Every page given to AddNext, in order, duplicates included. NextPages returns this same
        /// list, so changing it through that property does not update _nextPage.
        /// </summary>
        private List<WizardPage> _nextPages = new List<WizardPage>();

        ///<summary>Determines if next page is accessible according to the information (forms) completed on this page</summary>
        public bool State = true;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private DrasaNix.Button btnPrevious;
        private DrasaNix.Button btnNext;
        private DrasaNix.Button btnClose;
        /// <summary>
        /// lblTitle and lblInfo are matched by name in SetControlStyle and keep their own fonts.
        /// </summary>
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblDescription;
        #endregion
        
        #region Design-Time Attributes
        /// <summary>
        /// Passes straight through to the label, so the localized resource value and the designer's
        /// multiline editor act on the label text.
        /// </summary>
        [Localizable(true)]
        [Description("The text associated to title label of the header")]
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design", "System.Drawing.Design.UITypeEditor")]
        public string TextTitle
        {
            get
            {
                return lblTitle.Text;
            }
            set
            {
                lblTitle.Text = value;
            }
        }

        [Localizable(true)]
        [Description("The text associated to description label on the body form")]
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design", "System.Drawing.Design.UITypeEditor")]
        public string TextDescription
        {
            get
            {
                return lblDescription.Text;
            }
            set
            {
                lblDescription.Text = value;
            }
        }

        [Localizable(true)]
        [Description("The text associated to info label on the top of navigation buttons")]
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design", "System.Drawing.Design.UITypeEditor")]
        public string TextInfo
        {
            get
            {
                return lblInfo.Text;
            }
            set
            {
                lblInfo.Text = value;
            }
        }

        /// <summary>
        /// Changing this after construction only affects the Action check in
        /// WizardPage_VisibleChanged. The button changes made in Initialize are not applied again.
        /// </summary>
        [Description("Indicates the page type that will determine the page behavior")]
        public WizardPageType PageType
        {
            get
            {
                return _pageType;
            }
            set
            {
                _pageType = value;
            }
        }

        /// <summary>
        /// Hidden from the property grid; a Previous click passes it to the parent's MovePage.
        /// </summary>
        [Browsable(false)]
        public WizardPage PreviousPage
        {
            get
            {
                return _previousPage;
            }
            set
            {
                _previousPage = value;
            }
        }

        public WizardPage NextPage
        {
            get
            {
                return _nextPage;
            }
            set
            {
                _nextPage = value;
            }
        }

        [Browsable(false)]
        public List<WizardPage> NextPages
        {
            get
            {
                return _nextPages;
            }
        }

        [Description("Determines whether the next button is visible or enabled")]
        public WizardButtonState StateNext
        {
            get
            {
                return _stateNext;
            }
            set
            {
                // Only Enabled enables the button; both Disabled and Hidden leave it disabled.
                btnNext.Enabled = value == WizardButtonState.Enabled;
                // At design time visibility is left as it is, so a Hidden value only takes effect
                // at run time.
                if(!DesignMode) btnNext.Visible = value != WizardButtonState.Hidden;
                _stateNext = value; 
            }
        }

        [Description("Determines whether the previous button is visible or enabled")]
        public WizardButtonState StatePrevious
        {
            get
            {
                return _statePrevious;
            }
            set
            {
                btnPrevious.Enabled = value == WizardButtonState.Enabled;
                if (!DesignMode) btnPrevious.Visible = value != WizardButtonState.Hidden;
                _statePrevious = value; 
            }
        }

        [Description("Determines whether the close button is visible or enabled")]
        public WizardButtonState StateClose
        {
            get
            {
                return _stateClose;
            }
            set
            {
                btnClose.Enabled = value == WizardButtonState.Enabled;
                if (!DesignMode) btnClose.Visible = value != WizardButtonState.Hidden;
                _stateClose = value; 
            }
        }
        #endregion
        
        #region Constructors/Destructors
        /// <summary>
        /// Builds the child controls only. It does not hide the page, set a parent or call
        /// PageCreated.
        /// </summary>
        public WizardPage()
        {
            InitializeComponent();
        }

        public WizardPage(WizardBase parent)
        {
            Initialize(parent, WizardPageType.Intermediate);
        }

        public WizardPage(WizardBase parent, WizardPageType pageType)
        {
            Initialize(parent, pageType);
        }

        private void Initialize(WizardBase parent, WizardPageType pageType)
        {
            InitializeComponent();
            // The page starts hidden, so the parent showing it later raises VisibleChanged, which
            // fires DoAction.
            Visible = false;
            _parent = parent;
            _pageType = pageType;
            // Begin disables Previous, End disables both Next and Previous, and any other type
            // leaves every button enabled.
            switch (_pageType)
            {
                case WizardPageType.Begin:
                    btnPrevious.Enabled = false;
                    break;
                case WizardPageType.End:
                    btnNext.Enabled = false;
                    btnPrevious.Enabled = false;
                    break;
            }
            // Called last, so the parent receives the page with its type and button enablement
            // already applied.
            _parent.PageCreated(this);
        }
        #endregion
        
        /// <summary>
        /// Controls.Add calls inside InitializeComponent also pass through here. This means the
        /// designer's button styles are replaced at run time by SetControlStyle_Button. Only direct
        /// children of the page trigger it; controls added later to a nested container are not
        /// styled.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            SetControlStyle(e.Control);   
            base.OnControlAdded(e);
        }

        /// <summary>
        /// A new font, set of corners and palette are built on each call, including each recursive
        /// call. Palette indexes: 0 normal, 1 hover or focus, 2 click or focused text, 3 error
        /// border, 4 error text. The first matching type branch wins, and then every child is
        /// styled the same way.
        /// </summary>
        protected void SetControlStyle(Control control)
        {
            Font controlFont = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            DrasaNix.Corners controlCorners = new DrasaNix.Corners(3, 3, 3, 3);
            Color[] controlColor = new Color[5] { 
                Color.FromArgb(121, 188, 40),   //Normal
                Color.FromArgb(97, 149, 29),    //Over
                Color.FromArgb(69, 106, 21),    //Click
                Color.FromArgb(170, 0, 0),     //Error
                Color.FromArgb(120, 0, 0)       //Fore Error
            };

            if (control is System.Windows.Forms.Label)
            {
                // The other labels, lblDescription included, get the shared Verdana 8.25 pt font.
                if ((control.Name != "lblInfo") && (control.Name != "lblTitle"))
                    SetControlStyle_Label((System.Windows.Forms.Label)control, controlFont);
            }
            else if (control is DrasaNix.Button)
            {
                SetControlStyle_Button((DrasaNix.Button)control, controlCorners, controlFont, controlColor);
            }
            else if (control is ZBTextBox)
            {
                SetControlStyle_TextBox((ZBTextBox)control, controlCorners, controlFont, controlColor);
            }
            else if (control is DrasaNix.ComboBox)
            {
                SetControlStyle_ComboBox((DrasaNix.ComboBox)control, controlCorners, controlFont, controlColor);
            }
            else if (control is DrasaNix.Group)
            {
                SetControlStyle_Group((DrasaNix.Group)control, controlCorners, controlFont, controlColor);
            }
            else if (control is DrasaNix.ProgressBar)
            {
                SetControlStyle_ProgressBar((NewProgressBar)control, controlCorners, controlFont, controlColor);
            }

            // Recursion reaches controls nested at any depth inside the added control, for example
            // the contents of a Group.
            foreach (System.Windows.Forms.Control child in control.Controls)
            {
                SetControlStyle(child);
            }
        }

        #region Auxiliary functions
        private void SetControlStyle_Label(System.Windows.Forms.Label control, Font font)
        {
            control.Font = font;
        }

        /// <summary>
        /// The template holds the shared settings: no border, a backward diagonal gradient, the
        /// shared font and white text. Each state gets its own StyleButtonProperty built from the
        /// template, with only Color1 differing: normal uses palette 0, over and focus use 1, and
        /// click uses 2. The disabled state uses a fixed grey with darker grey text.
        /// </summary>
        private void SetControlStyle_Button(DrasaNix.Button control, DrasaNix.Corners corners, Font font, Color[] color)
        {
            DrasaNix.StyleButtonProperty style = new DrasaNix.StyleButtonProperty();
            style.BorderWidth = 0;
            style.GradientInfo.Style = GradientStyle.BackwardDiagonal;
            style.Font = font;
            style.TextColor = Color.White;

            // Every button gets the Noise texture, including Next and Previous, which the designer
            // set to null.
            control.BackgroundTexture = Resources.Noise;
            control.Corners = corners;

            control.StyleNormal = new StyleButtonProperty(style);
            control.StyleNormal.GradientInfo.Color1 = color[0];

            control.StyleOver = new StyleButtonProperty(style);
            control.StyleOver.GradientInfo.Color1 = color[1];

            control.StyleFocus = new StyleButtonProperty(style);
            control.StyleFocus.GradientInfo.Color1 = color[1];

            control.StyleClick = new StyleButtonProperty(style);
            control.StyleClick.GradientInfo.Color1 = color[2];

            control.StyleDisabled = new StyleButtonProperty(style);
            control.StyleDisabled.GradientInfo.Color1 = Color.FromArgb(200, 200, 200);
            control.StyleDisabled.TextColor = Color.FromArgb(100, 100, 100);
        }

        /// <summary>
        /// The text box has a border width of 2 and grey text. The normal state has a grey border,
        /// focused uses palette 0 for the border and palette 2 for the text, disabled is light
        /// grey, and error uses palettes 3 and 4.
        /// </summary>
        private void SetControlStyle_TextBox(ZBTextBox control, DrasaNix.Corners corners, Font font, Color[] color)
        {
            DrasaNix.StyleTextBoxProperty style = new DrasaNix.StyleTextBoxProperty();
            style.BorderWidth = 2;
            style.BackColor = Color.White;
            style.Font = font;
            style.TextColor = Color.FromArgb(120, 120, 120);
            style.GradientStyle = GradientStyle.BackwardDiagonal;

            control.Corners = corners;
            
            control.StyleNormal = new StyleTextBoxProperty(style);
            control.StyleNormal.BorderColor = Color.FromArgb(120, 120, 120);
            control.StyleFocused = new StyleTextBoxProperty(style);
            control.StyleFocused.BorderColor = color[0];
            control.StyleFocused.TextColor = color[2];
            control.StyleDisabled = new StyleTextBoxProperty(style);
            control.StyleDisabled.BorderColor = Color.FromArgb(180, 180, 180);
            control.StyleDisabled.TextColor = Color.FromArgb(180, 180, 180);
            control.StyleError = new StyleTextBoxProperty(style);
            control.StyleError.BorderColor = color[3];
            control.StyleError.TextColor = color[4];
        }

        /// <summary>
        /// Uses the same state scheme as the text box, built from a StyleDropDownProperty template.
        /// </summary>
        private void SetControlStyle_ComboBox(DrasaNix.ComboBox control, DrasaNix.Corners corners, Font font, Color[] color)
        {
            StyleDropDownProperty style = new StyleDropDownProperty();
            style.BorderWidth = 2;
            style.BackColor = Color.White;
            style.Font = font;
            style.TextColor = Color.FromArgb(120, 120, 120);
            style.GradientStyle = GradientStyle.BackwardDiagonal;

            control.Corners = corners;

            control.StyleNormal = new StyleDropDownProperty(style);
            control.StyleNormal.BorderColor = Color.FromArgb(120, 120, 120);
            control.StyleFocused = new StyleDropDownProperty(style);
            control.StyleFocused.BorderColor = color[0];
            control.StyleFocused.TextColor = color[2];
            control.StyleDisabled = new StyleDropDownProperty(style);
            control.StyleDisabled.BorderColor = Color.FromArgb(180, 180, 180);
            control.StyleDisabled.TextColor = Color.FromArgb(180, 180, 180);
            control.StyleError = new StyleDropDownProperty(style);
            control.StyleError.BorderColor = color[3];
            control.StyleError.TextColor = color[4];
        }

        /// <summary>
        /// Changes the existing StyleNormal in place rather than assigning a new style. The
        /// background is grey at alpha 150, and the bar is a linear gradient at angle 0 from
        /// palette 0 to white at alpha 100.
        /// </summary>
        private void SetControlStyle_ProgressBar(NewProgressBar control, DrasaNix.Corners corners, Font font, Color[] color)
        {
            control.StyleNormal.Background.Style = GradientStyle.BackwardDiagonal;
            control.StyleNormal.Background.Color1 = Color.FromArgb(150, 200, 200, 200);

            control.StyleNormal.Bar.Style = GradientStyle.Linear;
            control.StyleNormal.Bar.Angle = 0;
            control.StyleNormal.Bar.Color1 = color[0];
            control.StyleNormal.Bar.Color2 = Color.FromArgb(100, 255, 255, 255);

            control.Font = font;
            control.ForeColor = Color.FromArgb(100, 100, 100);
        }

        /// <summary>
        /// Group controls get no styling of their own; SetControlStyle still recurses into their
        /// children.
        /// </summary>
        private void SetControlStyle_Group(DrasaNix.Group control, DrasaNix.Corners corners, Font font, Color[] color)
        {
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Moves back through the parent with false as the second argument. No event is raised and
        /// State is not checked.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            _parent.MovePage(_previousPage, false);
        }

        /// <summary>
        /// For example, on an Action page State is false once the page is shown, so Next does
        /// nothing until a DoAction or DoNext handler, or other code, sets State to true.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (DoNext != null) DoNext(this, new PageActivateArgs(this));
            if(State)
                _parent.MovePage(_nextPage);
        }

        /// <summary>
        /// Close is always forwarded to the parent, whatever State holds.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (DoClose != null) DoClose(this, new PageActivateArgs(this));
            _parent.Close();
        }

        /// <summary>
        /// Only becoming visible at run time counts; hiding the page does nothing. Because an
        /// Action page resets State every time it is shown, returning to it with Previous requires
        /// Next to be allowed again.
        /// </summary>
        private void WizardPage_VisibleChanged(object sender, EventArgs e)
        {
            if (!DesignMode && Visible)
            {
                if(_pageType == WizardPageType.Action)
                    State = false;
                if (DoAction != null) DoAction(this, new PageActivateArgs(this));
            }
        }

        /// <summary>
        /// For example, AddNext(A) then AddNext(B) gives the list [A, B] with _nextPage still A;
        /// only the first call sets the default.
        /// </summary>
        public void AddNext(WizardPage page)
        {
            _nextPages.Add(page);
            if (_nextPages.Count == 1) _nextPage = page;
        }

        /// <summary>
        /// On every paint the bottom controls are placed by the page height. For example, a height
        /// of 400 gives lblInfo.Top = 338 and Top = 357 for each button. Their horizontal positions
        /// come from the resources.
        /// </summary>
        private void WizardPage_Paint(object sender, PaintEventArgs e)
        {
            lblInfo.Top = Size.Height - 62;
            btnPrevious.Top = Size.Height - 43;
            btnNext.Top = Size.Height - 43;
            btnClose.Top = Size.Height - 43;
        }

        #endregion


        #region Dispose Logic
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only an explicit dispose releases components; the finalizer path only reaches the
            // base class.
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WizardPage));
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnClose = new DrasaNix.Button();
            this.btnNext = new DrasaNix.Button();
            this.btnPrevious = new DrasaNix.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblDescription.Name = "lblDescription";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackgroundTexture = global::Wizard.Properties.Resources.Noise;
            this.btnClose.Corners.BottomLeft = 3;
            this.btnClose.Corners.BottomRight = 3;
            this.btnClose.Corners.TopLeft = 3;
            this.btnClose.Corners.TopRight = 3;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.btnClose.DropDownVisible = false;
            this.btnClose.Icon = null;
            this.btnClose.InvalidateStyles = false;
            this.btnClose.Name = "btnClose";
            this.btnClose.StyleClick.BorderColor = System.Drawing.Color.Black;
            this.btnClose.StyleClick.BorderWidth = 1;
            this.btnClose.StyleClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnClose.StyleClick.GradientInfo.Angle = 90;
            this.btnClose.StyleClick.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(185)))));
            this.btnClose.StyleClick.GradientInfo.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnClose.StyleClick.GradientInfo.Style = DrasaNix.GradientStyle.ForwardDiagonal;
            this.btnClose.StyleClick.TextColor = System.Drawing.Color.Black;
            this.btnClose.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.btnClose.StyleDisabled.BorderWidth = 1;
            this.btnClose.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnClose.StyleDisabled.GradientInfo.Angle = 90;
            this.btnClose.StyleDisabled.GradientInfo.Color1 = System.Drawing.Color.White;
            this.btnClose.StyleDisabled.GradientInfo.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(185)))));
            this.btnClose.StyleDisabled.GradientInfo.Style = DrasaNix.GradientStyle.Linear;
            this.btnClose.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.btnClose.StyleFocus.BorderColor = System.Drawing.Color.Black;
            this.btnClose.StyleFocus.BorderWidth = 1;
            this.btnClose.StyleFocus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnClose.StyleFocus.GradientInfo.Angle = 90;
            this.btnClose.StyleFocus.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnClose.StyleFocus.GradientInfo.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(185)))));
            this.btnClose.StyleFocus.GradientInfo.Style = DrasaNix.GradientStyle.Linear;
            this.btnClose.StyleFocus.TextColor = System.Drawing.Color.Black;
            this.btnClose.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.btnClose.StyleNormal.BorderWidth = 0;
            this.btnClose.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.StyleNormal.GradientInfo.Angle = 90;
            this.btnClose.StyleNormal.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.btnClose.StyleNormal.GradientInfo.Color2 = System.Drawing.Color.White;
            this.btnClose.StyleNormal.GradientInfo.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.btnClose.StyleNormal.TextColor = System.Drawing.Color.White;
            this.btnClose.StyleOver.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.btnClose.StyleOver.BorderWidth = 1;
            this.btnClose.StyleOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnClose.StyleOver.GradientInfo.Angle = 90;
            this.btnClose.StyleOver.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnClose.StyleOver.GradientInfo.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(185)))));
            this.btnClose.StyleOver.GradientInfo.Style = DrasaNix.GradientStyle.Linear;
            this.btnClose.StyleOver.TextColor = System.Drawing.Color.Black;
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.BackgroundTexture = null;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNext.DropDownLocation = new System.Drawing.Point(0, 0);
            this.btnNext.DropDownVisible = false;
            this.btnNext.Icon = null;
            this.btnNext.InvalidateStyles = false;
            this.btnNext.Name = "btnNext";
            this.btnNext.StyleClick.BorderColor = System.Drawing.Color.Black;
            this.btnNext.StyleClick.BorderWidth = 1;
            this.btnNext.StyleClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnNext.StyleClick.GradientInfo.Angle = 90;
            this.btnNext.StyleClick.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(185)))));
            this.btnNext.StyleClick.GradientInfo.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnNext.StyleClick.GradientInfo.Style = DrasaNix.GradientStyle.ForwardDiagonal;
            this.btnNext.StyleClick.TextColor = System.Drawing.Color.Black;
            this.btnNext.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.btnNext.StyleDisabled.BorderWidth = 1;
            this.btnNext.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnNext.StyleDisabled.GradientInfo.Angle = 90;
            this.btnNext.StyleDisabled.GradientInfo.Color1 = System.Drawing.Color.White;
            this.btnNext.StyleDisabled.GradientInfo.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(185)))));
            this.btnNext.StyleDisabled.GradientInfo.Style = DrasaNix.GradientStyle.Linear;
            this.btnNext.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.btnNext.StyleFocus.BorderColor = System.Drawing.Color.Black;
            this.btnNext.StyleFocus.BorderWidth = 0;
            this.btnNext.StyleFocus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnNext.StyleFocus.GradientInfo.Angle = 90;
            this.btnNext.StyleFocus.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(141)))), ((int)(((byte)(30)))));
            this.btnNext.StyleFocus.GradientInfo.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(185)))));
            this.btnNext.StyleFocus.GradientInfo.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.btnNext.StyleFocus.TextColor = System.Drawing.Color.White;
            this.btnNext.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.btnNext.StyleNormal.BorderWidth = 0;
            this.btnNext.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.StyleNormal.GradientInfo.Angle = 90;
            this.btnNext.StyleNormal.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.btnNext.StyleNormal.GradientInfo.Color2 = System.Drawing.Color.White;
            this.btnNext.StyleNormal.GradientInfo.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.btnNext.StyleNormal.TextColor = System.Drawing.Color.White;
            this.btnNext.StyleOver.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.btnNext.StyleOver.BorderWidth = 1;
            this.btnNext.StyleOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnNext.StyleOver.GradientInfo.Angle = 90;
            this.btnNext.StyleOver.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnNext.StyleOver.GradientInfo.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(185)))));
            this.btnNext.StyleOver.GradientInfo.Style = DrasaNix.GradientStyle.Linear;
            this.btnNext.StyleOver.TextColor = System.Drawing.Color.Black;
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            resources.ApplyResources(this.btnPrevious, "btnPrevious");
            this.btnPrevious.BackgroundTexture = null;
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPrevious.DropDownLocation = new System.Drawing.Point(0, 0);
            this.btnPrevious.DropDownVisible = false;
            this.btnPrevious.Icon = null;
            this.btnPrevious.InvalidateStyles = false;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.StyleClick.BorderColor = System.Drawing.Color.Black;
            this.btnPrevious.StyleClick.BorderWidth = 1;
            this.btnPrevious.StyleClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnPrevious.StyleClick.GradientInfo.Angle = 90;
            this.btnPrevious.StyleClick.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(185)))));
            this.btnPrevious.StyleClick.GradientInfo.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnPrevious.StyleClick.GradientInfo.Style = DrasaNix.GradientStyle.ForwardDiagonal;
            this.btnPrevious.StyleClick.TextColor = System.Drawing.Color.Black;
            this.btnPrevious.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.btnPrevious.StyleDisabled.BorderWidth = 0;
            this.btnPrevious.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnPrevious.StyleDisabled.GradientInfo.Angle = 90;
            this.btnPrevious.StyleDisabled.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnPrevious.StyleDisabled.GradientInfo.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(185)))));
            this.btnPrevious.StyleDisabled.GradientInfo.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.btnPrevious.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnPrevious.StyleFocus.BorderColor = System.Drawing.Color.Black;
            this.btnPrevious.StyleFocus.BorderWidth = 0;
            this.btnPrevious.StyleFocus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrevious.StyleFocus.GradientInfo.Angle = 90;
            this.btnPrevious.StyleFocus.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(141)))), ((int)(((byte)(30)))));
            this.btnPrevious.StyleFocus.GradientInfo.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(185)))));
            this.btnPrevious.StyleFocus.GradientInfo.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.btnPrevious.StyleFocus.TextColor = System.Drawing.Color.White;
            this.btnPrevious.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.btnPrevious.StyleNormal.BorderWidth = 0;
            this.btnPrevious.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrevious.StyleNormal.GradientInfo.Angle = 90;
            this.btnPrevious.StyleNormal.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.btnPrevious.StyleNormal.GradientInfo.Color2 = System.Drawing.Color.White;
            this.btnPrevious.StyleNormal.GradientInfo.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.btnPrevious.StyleNormal.TextColor = System.Drawing.Color.White;
            this.btnPrevious.StyleOver.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.btnPrevious.StyleOver.BorderWidth = 1;
            this.btnPrevious.StyleOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnPrevious.StyleOver.GradientInfo.Angle = 90;
            this.btnPrevious.StyleOver.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnPrevious.StyleOver.GradientInfo.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(185)))));
            this.btnPrevious.StyleOver.GradientInfo.Style = DrasaNix.GradientStyle.Linear;
            this.btnPrevious.StyleOver.TextColor = System.Drawing.Color.Black;
            this.btnPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.lblInfo.Name = "lblInfo";
            // 
            // WizardPage
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::Wizard.Properties.Resources.background;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnPrevious);
            this.Name = "WizardPage";
            this.VisibleChanged += new System.EventHandler(this.WizardPage_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPage_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

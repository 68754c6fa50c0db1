using CommonData.CodeLenghts;
using DrasaNix;
namespace ZallaTec
{
    partial class frmBreaks 
    {
    #region Windows Form Designer generated code

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private LiteGroup gbSecondBreak;
        private System.Windows.Forms.Label lblIncident2;
        private LiteComboBox cmbIncident2;
        private System.Windows.Forms.Label lblTo2;
        private LiteTimeSpanUpDown udTo2;
        private System.Windows.Forms.Label lblFrom2;
        private LiteTimeSpanUpDown udFrom2;
        private LiteGroup gbFirstBreak;
        private System.Windows.Forms.Label lblIncident1;
        private LiteComboBox cmbIncident1;
        private System.Windows.Forms.Label lblTo1;
        private LiteTimeSpanUpDown udTo1;
        private System.Windows.Forms.Label lblFrom1;
        private LiteTimeSpanUpDown udFrom1;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBreaks));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gbSecondBreak = new DrasaNix.LiteGroup();
            this.lblIncident2 = new System.Windows.Forms.Label();
            this.cmbIncident2 = new DrasaNix.LiteComboBox();
            this.lblTo2 = new System.Windows.Forms.Label();
            this.udTo2 = new DrasaNix.LiteTimeSpanUpDown();
            this.lblFrom2 = new System.Windows.Forms.Label();
            this.udFrom2 = new DrasaNix.LiteTimeSpanUpDown();
            this.gbFirstBreak = new DrasaNix.LiteGroup();
            this.lblIncident1 = new System.Windows.Forms.Label();
            this.cmbIncident1 = new DrasaNix.LiteComboBox();
            this.lblTo1 = new System.Windows.Forms.Label();
            this.udTo1 = new DrasaNix.LiteTimeSpanUpDown();
            this.lblFrom1 = new System.Windows.Forms.Label();
            this.udFrom1 = new DrasaNix.LiteTimeSpanUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).BeginInit();
            this.m_gbMain.SuspendLayout();
            this.m_tbMain.SuspendLayout();
            this.gbSecondBreak.SuspendLayout();
            this.gbFirstBreak.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_chCode
            // 
            resources.ApplyResources(this.m_chCode, "m_chCode");
            // 
            // m_chDescription
            // 
            this.m_chDescription.MaximumWidth = 236;
            resources.ApplyResources(this.m_chDescription, "m_chDescription");
            // 
            // m_lvItems
            // 
            resources.ApplyResources(this.m_lvItems, "m_lvItems");
            // 
            // m_txtDescription
            // 
            resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
            this.m_txtDescription.Corners.BottomLeft = 3;
            this.m_txtDescription.Corners.BottomRight = 3;
            this.m_txtDescription.Corners.TopLeft = 3;
            this.m_txtDescription.Corners.TopRight = 3;
            this.m_txtDescription.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtDescription.StyleDisabled.BorderWidth = 2;
            this.m_txtDescription.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_txtDescription.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Diagonal_TopLeft_BottomRight;
            this.m_txtDescription.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtDescription.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtDescription.StyleError.BorderWidth = 2;
            this.m_txtDescription.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_txtDescription.StyleError.GradientStyle = DrasaNix.GradientStyle.Diagonal_TopLeft_BottomRight;
            this.m_txtDescription.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtDescription.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_txtDescription.StyleFocused.BorderWidth = 2;
            this.m_txtDescription.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_txtDescription.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Diagonal_TopLeft_BottomRight;
            this.m_txtDescription.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_txtDescription.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtDescription.StyleNormal.BorderWidth = 2;
            this.m_txtDescription.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_txtDescription.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Diagonal_TopLeft_BottomRight;
            this.m_txtDescription.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // m_txtCode
            // 
            resources.ApplyResources(this.m_txtCode, "m_txtCode");
            // 
            // m_gbMain
            // 
            resources.ApplyResources(this.m_gbMain, "m_gbMain");
            this.m_gbMain.Controls.Add(this.gbFirstBreak);
            this.m_gbMain.Controls.Add(this.gbSecondBreak);
            this.m_gbMain.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_gbMain.StyleDisabled.Body.Angle = 90;
            this.m_gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Radial_FromCenter;
            this.m_gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleDisabled.BorderWidth = 0;
            this.m_gbMain.StyleDisabled.Header.Angle = 90;
            this.m_gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Radial_FromCenter;
            this.m_gbMain.StyleDisabled.ShowSeparator = false;
            this.m_gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbMain.StyleNormal.Body.Angle = 90;
            this.m_gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Style = DrasaNix.GradientStyle.Radial_FromCenter;
            this.m_gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleNormal.BorderWidth = 0;
            this.m_gbMain.StyleNormal.Header.Angle = 90;
            this.m_gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Header.Style = DrasaNix.GradientStyle.Radial_FromCenter;
            this.m_gbMain.StyleNormal.ShowSeparator = false;
            this.m_gbMain.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbMain.Controls.SetChildIndex(this.gbSecondBreak, 0);
            this.m_gbMain.Controls.SetChildIndex(this.gbFirstBreak, 0);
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
            this.m_tbMain.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_tbMain.BackgroundTexture")));
            this.m_tbMain.Corners.BottomLeft = 1;
            this.m_tbMain.Corners.BottomRight = 1;
            this.m_tbMain.Corners.TopLeft = 1;
            this.m_tbMain.Corners.TopRight = 1;
            this.m_tbMain.StyleButtonFocused.BorderColor = System.Drawing.Color.Black;
            this.m_tbMain.StyleButtonFocused.BorderWidth = 0;
            this.m_tbMain.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_tbMain.StyleButtonFocused.GradientInfo.Angle = 90;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.Radial_FromCenter;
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
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // gbSecondBreak
            // 
            resources.ApplyResources(this.gbSecondBreak, "gbSecondBreak");
            this.gbSecondBreak.BackColor = System.Drawing.Color.Transparent;
            this.gbSecondBreak.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbSecondBreak.BackgroundTexture")));
            this.gbSecondBreak.Controls.Add(this.lblIncident2);
            this.gbSecondBreak.Controls.Add(this.cmbIncident2);
            this.gbSecondBreak.Controls.Add(this.lblTo2);
            this.gbSecondBreak.Controls.Add(this.udTo2);
            this.gbSecondBreak.Controls.Add(this.lblFrom2);
            this.gbSecondBreak.Controls.Add(this.udFrom2);
            this.gbSecondBreak.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbSecondBreak.HeaderSize = 20;
            this.gbSecondBreak.Icon = null;
            this.gbSecondBreak.InvalidateStyles = false;
            this.gbSecondBreak.Name = "gbSecondBreak";
            this.gbSecondBreak.StyleDisabled.Body.Angle = 90;
            this.gbSecondBreak.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbSecondBreak.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbSecondBreak.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Radial_FromCenter;
            this.gbSecondBreak.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbSecondBreak.StyleDisabled.BorderWidth = 0;
            this.gbSecondBreak.StyleDisabled.Header.Angle = 90;
            this.gbSecondBreak.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbSecondBreak.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbSecondBreak.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Radial_FromCenter;
            this.gbSecondBreak.StyleDisabled.ShowSeparator = false;
            this.gbSecondBreak.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbSecondBreak.StyleNormal.Body.Angle = 90;
            this.gbSecondBreak.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbSecondBreak.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbSecondBreak.StyleNormal.Body.Style = DrasaNix.GradientStyle.Radial_FromCenter;
            this.gbSecondBreak.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbSecondBreak.StyleNormal.BorderWidth = 0;
            this.gbSecondBreak.StyleNormal.Header.Angle = 90;
            this.gbSecondBreak.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbSecondBreak.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbSecondBreak.StyleNormal.Header.Style = DrasaNix.GradientStyle.Radial_FromCenter;
            this.gbSecondBreak.StyleNormal.ShowSeparator = false;
            this.gbSecondBreak.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbSecondBreak.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIncident2
            // 
            resources.ApplyResources(this.lblIncident2, "lblIncident2");
            this.lblIncident2.Name = "lblIncident2";
            // 
            // cmbIncident2
            // 
            resources.ApplyResources(this.cmbIncident2, "cmbIncident2");
            this.cmbIncident2.DbField = "Incidencia2";
            this.cmbIncident2.DroppedDown = false;
            this.cmbIncident2.InvalidateStyles = false;
            this.cmbIncident2.IsDbNullable = true;
            this.cmbIncident2.MaxDropDownItems = 8;
            this.cmbIncident2.Name = "cmbIncident2";
            this.cmbIncident2.SelectedIndex = -1;
            this.cmbIncident2.SelectedItem = null;
            // 
            // lblTo2
            // 
            resources.ApplyResources(this.lblTo2, "lblTo2");
            this.lblTo2.Name = "lblTo2";
            // 
            // udTo2
            // 
            resources.ApplyResources(this.udTo2, "udTo2");
            this.udTo2.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.udTo2.DbField = "HoraFin2";
            this.udTo2.DefaultDataType = DrasaNix.DataType.DateTime;
            this.udTo2.HideWhenDisabled = false;
            this.udTo2.InvalidateStyles = false;
            this.udTo2.IsDbNullable = true;
            this.udTo2.IsNull = false;
            this.udTo2.IsNullable = true;
            this.udTo2.Name = "udTo2";
            this.udTo2.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.OnlyTime;
            this.udTo2.Value = global::System.TimeSpan.Parse("00:00:00");
            // 
            // lblFrom2
            // 
            resources.ApplyResources(this.lblFrom2, "lblFrom2");
            this.lblFrom2.Name = "lblFrom2";
            // 
            // udFrom2
            // 
            resources.ApplyResources(this.udFrom2, "udFrom2");
            this.udFrom2.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.udFrom2.DbField = "HoraInicio2";
            this.udFrom2.DefaultDataType = DrasaNix.DataType.DateTime;
            this.udFrom2.HideWhenDisabled = false;
            this.udFrom2.InvalidateStyles = false;
            this.udFrom2.IsDbNullable = true;
            this.udFrom2.IsNull = false;
            this.udFrom2.IsNullable = true;
            this.udFrom2.Name = "udFrom2";
            this.udFrom2.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.OnlyTime;
            this.udFrom2.Value = global::System.TimeSpan.Parse("00:00:00");
            // 
            // gbFirstBreak
            // 
            resources.ApplyResources(this.gbFirstBreak, "gbFirstBreak");
            this.gbFirstBreak.BackColor = System.Drawing.Color.Transparent;
            this.gbFirstBreak.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbFirstBreak.BackgroundTexture")));
            this.gbFirstBreak.Controls.Add(this.lblIncident1);
            this.gbFirstBreak.Controls.Add(this.cmbIncident1);
            this.gbFirstBreak.Controls.Add(this.lblTo1);
            this.gbFirstBreak.Controls.Add(this.udTo1);
            this.gbFirstBreak.Controls.Add(this.lblFrom1);
            this.gbFirstBreak.Controls.Add(this.udFrom1);
            this.gbFirstBreak.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.gbFirstBreak.HeaderSize = 20;
            this.gbFirstBreak.Icon = null;
            this.gbFirstBreak.InvalidateStyles = false;
            this.gbFirstBreak.Name = "gbFirstBreak";
            this.gbFirstBreak.StyleDisabled.Body.Angle = 90;
            this.gbFirstBreak.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbFirstBreak.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbFirstBreak.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Radial_FromCenter;
            this.gbFirstBreak.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbFirstBreak.StyleDisabled.BorderWidth = 0;
            this.gbFirstBreak.StyleDisabled.Header.Angle = 90;
            this.gbFirstBreak.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbFirstBreak.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbFirstBreak.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Radial_FromCenter;
            this.gbFirstBreak.StyleDisabled.ShowSeparator = false;
            this.gbFirstBreak.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbFirstBreak.StyleNormal.Body.Angle = 90;
            this.gbFirstBreak.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbFirstBreak.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbFirstBreak.StyleNormal.Body.Style = DrasaNix.GradientStyle.Radial_FromCenter;
            this.gbFirstBreak.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbFirstBreak.StyleNormal.BorderWidth = 0;
            this.gbFirstBreak.StyleNormal.Header.Angle = 90;
            this.gbFirstBreak.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbFirstBreak.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbFirstBreak.StyleNormal.Header.Style = DrasaNix.GradientStyle.Radial_FromCenter;
            this.gbFirstBreak.StyleNormal.ShowSeparator = false;
            this.gbFirstBreak.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbFirstBreak.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIncident1
            // 
            resources.ApplyResources(this.lblIncident1, "lblIncident1");
            this.lblIncident1.Name = "lblIncident1";
            // 
            // cmbIncident1
            // 
            resources.ApplyResources(this.cmbIncident1, "cmbIncident1");
            this.cmbIncident1.DbField = "Incidencia1";
            this.cmbIncident1.DroppedDown = false;
            this.cmbIncident1.InvalidateStyles = false;
            this.cmbIncident1.IsDbNullable = false;
            this.cmbIncident1.MaxDropDownItems = 8;
            this.cmbIncident1.Name = "cmbIncident1";
            this.cmbIncident1.SelectedIndex = -1;
            this.cmbIncident1.SelectedItem = null;
            this.cmbIncident1.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.cmbIncident1.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.cmbIncident1.StyleDisabled.BorderWidth = 2;
            this.cmbIncident1.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.cmbIncident1.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Diagonal_TopLeft_BottomRight;
            this.cmbIncident1.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.cmbIncident1.StyleError.BackColor = System.Drawing.Color.White;
            this.cmbIncident1.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmbIncident1.StyleError.BorderWidth = 2;
            this.cmbIncident1.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.cmbIncident1.StyleError.GradientStyle = DrasaNix.GradientStyle.Diagonal_TopLeft_BottomRight;
            this.cmbIncident1.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmbIncident1.StyleFocused.BackColor = System.Drawing.Color.White;
            this.cmbIncident1.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.cmbIncident1.StyleFocused.BorderWidth = 2;
            this.cmbIncident1.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.cmbIncident1.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Diagonal_TopLeft_BottomRight;
            this.cmbIncident1.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.cmbIncident1.StyleNormal.BackColor = System.Drawing.Color.White;
            this.cmbIncident1.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.cmbIncident1.StyleNormal.BorderWidth = 2;
            this.cmbIncident1.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.cmbIncident1.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Diagonal_TopLeft_BottomRight;
            this.cmbIncident1.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // lblTo1
            // 
            resources.ApplyResources(this.lblTo1, "lblTo1");
            this.lblTo1.Name = "lblTo1";
            // 
            // udTo1
            // 
            resources.ApplyResources(this.udTo1, "udTo1");
            this.udTo1.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.udTo1.DbField = "HoraFin1";
            this.udTo1.DefaultDataType = DrasaNix.DataType.DateTime;
            this.udTo1.HideWhenDisabled = false;
            this.udTo1.InvalidateStyles = false;
            this.udTo1.IsDbNullable = false;
            this.udTo1.IsNull = false;
            this.udTo1.IsNullable = false;
            this.udTo1.Name = "udTo1";
            this.udTo1.StyleButtonsClick.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.udTo1.StyleButtonsClick.BorderWidth = 0;
            this.udTo1.StyleButtonsClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.udTo1.StyleButtonsClick.GradientInfo.Angle = 90;
            this.udTo1.StyleButtonsClick.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.udTo1.StyleButtonsClick.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.udTo1.StyleButtonsClick.GradientInfo.Style = DrasaNix.GradientStyle.Radial_FromCenter;
            this.udTo1.StyleButtonsClick.TextColor = System.Drawing.Color.Black;
            this.udTo1.StyleButtonsDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.udTo1.StyleButtonsDisabled.BorderWidth = 0;
            this.udTo1.StyleButtonsDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.udTo1.StyleButtonsDisabled.GradientInfo.Angle = 90;
            this.udTo1.StyleButtonsDisabled.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.udTo1.StyleButtonsDisabled.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.udTo1.StyleButtonsDisabled.GradientInfo.Style = DrasaNix.GradientStyle.Radial_FromCenter;
            this.udTo1.StyleButtonsDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.udTo1.StyleButtonsNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.udTo1.StyleButtonsNormal.BorderWidth = 0;
            this.udTo1.StyleButtonsNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.udTo1.StyleButtonsNormal.GradientInfo.Angle = 90;
            this.udTo1.StyleButtonsNormal.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.udTo1.StyleButtonsNormal.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.udTo1.StyleButtonsNormal.GradientInfo.Style = DrasaNix.GradientStyle.Radial_FromCenter;
            this.udTo1.StyleButtonsNormal.TextColor = System.Drawing.Color.Black;
            this.udTo1.StyleButtonsOver.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.udTo1.StyleButtonsOver.BorderWidth = 0;
            this.udTo1.StyleButtonsOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.udTo1.StyleButtonsOver.GradientInfo.Angle = 90;
            this.udTo1.StyleButtonsOver.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.udTo1.StyleButtonsOver.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.udTo1.StyleButtonsOver.GradientInfo.Style = DrasaNix.GradientStyle.Radial_FromCenter;
            this.udTo1.StyleButtonsOver.TextColor = System.Drawing.Color.Black;
            this.udTo1.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.udTo1.StyleDisabled.BorderWidth = 2;
            this.udTo1.StyleDisabled.DrawInnerButtons = true;
            this.udTo1.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.udTo1.StyleDisabled.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo")));
            this.udTo1.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.udTo1.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.udTo1.StyleError.BorderWidth = 2;
            this.udTo1.StyleError.DrawInnerButtons = true;
            this.udTo1.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.udTo1.StyleError.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo1")));
            this.udTo1.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.udTo1.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.udTo1.StyleFocused.BorderWidth = 2;
            this.udTo1.StyleFocused.DrawInnerButtons = true;
            this.udTo1.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.udTo1.StyleFocused.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo2")));
            this.udTo1.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.udTo1.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.udTo1.StyleNormal.BorderWidth = 2;
            this.udTo1.StyleNormal.DrawInnerButtons = true;
            this.udTo1.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.udTo1.StyleNormal.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo3")));
            this.udTo1.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.udTo1.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.OnlyTime;
            this.udTo1.Value = global::System.TimeSpan.Parse("00:00:00");
            // 
            // lblFrom1
            // 
            resources.ApplyResources(this.lblFrom1, "lblFrom1");
            this.lblFrom1.Name = "lblFrom1";
            // 
            // udFrom1
            // 
            resources.ApplyResources(this.udFrom1, "udFrom1");
            this.udFrom1.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.udFrom1.DbField = "HoraInicio1";
            this.udFrom1.DefaultDataType = DrasaNix.DataType.DateTime;
            this.udFrom1.HideWhenDisabled = false;
            this.udFrom1.InvalidateStyles = false;
            this.udFrom1.IsDbNullable = false;
            this.udFrom1.IsNull = false;
            this.udFrom1.IsNullable = false;
            this.udFrom1.Name = "udFrom1";
            this.udFrom1.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.OnlyTime;
            this.udFrom1.Value = global::System.TimeSpan.Parse("00:00:00");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MaximizeBox = false;
            this.Name = "frmBreaks";
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).EndInit();
            this.m_gbMain.ResumeLayout(false);
            this.m_gbMain.PerformLayout();
            this.m_tbMain.ResumeLayout(false);
            this.gbSecondBreak.ResumeLayout(false);
            this.gbSecondBreak.PerformLayout();
            this.gbFirstBreak.ResumeLayout(false);
            this.gbFirstBreak.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion

    #endregion
    }
}

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using ZallaTec.Idioma;
using CroatianTimeCheck;
using DrasaNix;
using XPTable.Events;
using XPTable.Models;
namespace ZallaTec
{
	public partial class frmTimeCheckSettings34 : TelneBex.EnterpriseTemplate
	{
		#region Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && this.components != null )
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZallaTec.frmTimeCheckSettings34));
			this.m_toolbar = new DrasaNix.LiteToolbar();
			this.separator5 = new DrasaNix.Separator();
			this.m_cmdClose = new DrasaNix.LiteButton();
			this.separator4 = new DrasaNix.Separator();
			this.m_cmdView = new DrasaNix.LiteButton();
			this.separator3 = new DrasaNix.Separator();
			this.m_cmdDelete = new DrasaNix.LiteButton();
			this.m_cmdSave = new DrasaNix.LiteButton();
			this.m_cmdNew = new DrasaNix.LiteButton();
			this.separator2 = new DrasaNix.Separator();
			this.m_cmdNext = new DrasaNix.LiteButton();
			this.m_cmdPrevious = new DrasaNix.LiteButton();
			this.m_cmbType = new DrasaNix.LiteComboBox();
			this.m_typeLbl = new System.Windows.Forms.Label();
			this.m_reportList = new DrasaNix.LiteTable();
			this.cmReportList = new XPTable.Models.ColumnModel();
			this.chTitle = new XPTable.Models.TextColumn();
			this.tmReportList = new XPTable.Models.TableModel();
			this.m_cmdCancel = new DrasaNix.LiteButton();
			this.m_cmdAccept = new DrasaNix.LiteButton();
			this.m_progressBar = new DrasaNix.ProgressBar();
			this.m_timeCheckReport4 = new CroatianTimeCheck.TimeCheckReport4();
			this.m_timeCheckReport3 = new CroatianTimeCheck.TimeCheckReport3();
			this.m_toolbar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_reportList)).BeginInit();
			this.SuspendLayout();
			// 
			// m_toolbar
			// 
			resources.ApplyResources(this.m_toolbar, "m_toolbar");
			this.m_toolbar.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
			this.m_toolbar.Controls.Add(this.separator5);
			this.m_toolbar.Controls.Add(this.m_cmdClose);
			this.m_toolbar.Controls.Add(this.separator4);
			this.m_toolbar.Controls.Add(this.m_cmdView);
			this.m_toolbar.Controls.Add(this.separator3);
			this.m_toolbar.Controls.Add(this.m_cmdDelete);
			this.m_toolbar.Controls.Add(this.m_cmdSave);
			this.m_toolbar.Controls.Add(this.m_cmdNew);
			this.m_toolbar.Controls.Add(this.separator2);
			this.m_toolbar.Controls.Add(this.m_cmdNext);
			this.m_toolbar.Controls.Add(this.m_cmdPrevious);
			this.m_toolbar.Corners.BottomLeft = 1;
			this.m_toolbar.Corners.BottomRight = 1;
			this.m_toolbar.Corners.TopLeft = 1;
			this.m_toolbar.Corners.TopRight = 1;
			this.m_toolbar.Name = "m_toolbar";
			this.m_toolbar.StyleButtonFocused.BorderColor = System.Drawing.Color.WhiteSmoke;
			this.m_toolbar.StyleButtonFocused.BorderWidth = 0;
			this.m_toolbar.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_toolbar.StyleButtonFocused.GradientInfo.Angle = 90;
			this.m_toolbar.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
			this.m_toolbar.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
			this.m_toolbar.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.HorizontalCenter;
			this.m_toolbar.StyleButtonFocused.TextColor = System.Drawing.Color.WhiteSmoke;
			// 
			// separator5
			// 
			resources.ApplyResources(this.separator5, "separator5");
			this.separator5.Name = "separator5";
			this.separator5.PointColor = System.Drawing.Color.Transparent;
			this.separator5.ShadowColor = System.Drawing.Color.White;
			this.separator5.TileCount = 6;
			// 
			// m_cmdClose
			// 
			resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
			this.m_cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.BackgroundTexture")));
			this.m_cmdClose.Corners.BottomLeft = 3;
			this.m_cmdClose.Corners.BottomRight = 3;
			this.m_cmdClose.Corners.TopLeft = 3;
			this.m_cmdClose.Corners.TopRight = 3;
			this.m_cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdClose.DropDownVisible = false;
			this.m_cmdClose.Icon = global::ZallaTec.Properties.Resources.close24;
			this.m_cmdClose.InvalidateStyles = false;
			this.m_cmdClose.Name = "m_cmdClose";
			this.m_cmdClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdClose.Click += new System.EventHandler(this.m_cmdClose_Click);
			// 
			// separator4
			// 
			resources.ApplyResources(this.separator4, "separator4");
			this.separator4.Name = "separator4";
			this.separator4.PointColor = System.Drawing.Color.Transparent;
			this.separator4.ShadowColor = System.Drawing.Color.White;
			this.separator4.TileCount = 6;
			// 
			// m_cmdView
			// 
			resources.ApplyResources(this.m_cmdView, "m_cmdView");
			this.m_cmdView.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdView.BackgroundTexture")));
			this.m_cmdView.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdView.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdView.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdView.DropDownVisible = false;
			this.m_cmdView.Icon = global::ZallaTec.Properties.Resources.find24;
			this.m_cmdView.InvalidateStyles = false;
			this.m_cmdView.Name = "m_cmdView";
			this.m_cmdView.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdView.Click += new System.EventHandler(this.m_cmdView_Click);
			// 
			// separator3
			// 
			resources.ApplyResources(this.separator3, "separator3");
			this.separator3.Name = "separator3";
			this.separator3.PointColor = System.Drawing.Color.Transparent;
			this.separator3.ShadowColor = System.Drawing.Color.White;
			this.separator3.TileCount = 6;
			// 
			// m_cmdDelete
			// 
			resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
			this.m_cmdDelete.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdDelete.BackgroundTexture")));
			this.m_cmdDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdDelete.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdDelete.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdDelete.DropDownVisible = false;
			this.m_cmdDelete.Icon = global::ZallaTec.Properties.Resources.can24;
			this.m_cmdDelete.InvalidateStyles = false;
			this.m_cmdDelete.Name = "m_cmdDelete";
			this.m_cmdDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdDelete.Click += new System.EventHandler(this.m_cmdDelete_Click);
			// 
			// m_cmdSave
			// 
			resources.ApplyResources(this.m_cmdSave, "m_cmdSave");
			this.m_cmdSave.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdSave.BackgroundTexture")));
			this.m_cmdSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdSave.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdSave.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdSave.DropDownVisible = false;
			this.m_cmdSave.Icon = global::ZallaTec.Properties.Resources.save24;
			this.m_cmdSave.InvalidateStyles = false;
			this.m_cmdSave.Name = "m_cmdSave";
			this.m_cmdSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdSave.Click += new System.EventHandler(this.m_cmdSave_Click);
			// 
			// m_cmdNew
			// 
			resources.ApplyResources(this.m_cmdNew, "m_cmdNew");
			this.m_cmdNew.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdNew.BackgroundTexture")));
			this.m_cmdNew.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdNew.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdNew.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdNew.DropDownVisible = false;
			this.m_cmdNew.Icon = global::ZallaTec.Properties.Resources.add24;
			this.m_cmdNew.InvalidateStyles = false;
			this.m_cmdNew.Name = "m_cmdNew";
			this.m_cmdNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdNew.Click += new System.EventHandler(this.m_cmdNew_Click);
			// 
			// separator2
			// 
			resources.ApplyResources(this.separator2, "separator2");
			this.separator2.Name = "separator2";
			this.separator2.PointColor = System.Drawing.Color.Transparent;
			this.separator2.ShadowColor = System.Drawing.Color.White;
			this.separator2.TileCount = 6;
			// 
			// m_cmdNext
			// 
			resources.ApplyResources(this.m_cmdNext, "m_cmdNext");
			this.m_cmdNext.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdNext.BackgroundTexture")));
			this.m_cmdNext.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdNext.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdNext.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdNext.DropDownVisible = false;
			this.m_cmdNext.Icon = global::ZallaTec.Properties.Resources.Right24;
			this.m_cmdNext.InvalidateStyles = false;
			this.m_cmdNext.Name = "m_cmdNext";
			this.m_cmdNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdNext.Click += new System.EventHandler(this.m_cmdNext_Click);
			// 
			// m_cmdPrevious
			// 
			resources.ApplyResources(this.m_cmdPrevious, "m_cmdPrevious");
			this.m_cmdPrevious.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdPrevious.BackgroundTexture")));
			this.m_cmdPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdPrevious.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdPrevious.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdPrevious.DropDownVisible = false;
			this.m_cmdPrevious.Icon = global::ZallaTec.Properties.Resources.previous24;
			this.m_cmdPrevious.InvalidateStyles = false;
			this.m_cmdPrevious.Name = "m_cmdPrevious";
			this.m_cmdPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_cmdPrevious.Click += new System.EventHandler(this.m_cmdPrevious_Click);
			// 
			// m_cmbType
			// 
			resources.ApplyResources(this.m_cmbType, "m_cmbType");
			this.m_cmbType.DbField = null;
			this.m_cmbType.DroppedDown = false;
			this.m_cmbType.InvalidateStyles = false;
			this.m_cmbType.IsDbNullable = false;
			this.m_cmbType.MaxDropDownItems = 8;
			this.m_cmbType.Name = "m_cmbType";
			this.m_cmbType.SelectedIndex = -1;
			this.m_cmbType.SelectedItem = null;
			this.m_cmbType.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.m_cmbType.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_cmbType.StyleDisabled.BorderWidth = 2;
			this.m_cmbType.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbType.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.HorizontalCenter;
			this.m_cmbType.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.m_cmbType.StyleError.BackColor = System.Drawing.Color.White;
			this.m_cmbType.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_cmbType.StyleError.BorderWidth = 2;
			this.m_cmbType.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbType.StyleError.GradientStyle = DrasaNix.GradientStyle.HorizontalCenter;
			this.m_cmbType.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_cmbType.StyleFocused.BackColor = System.Drawing.Color.White;
			this.m_cmbType.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_cmbType.StyleFocused.BorderWidth = 2;
			this.m_cmbType.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbType.StyleFocused.GradientStyle = DrasaNix.GradientStyle.HorizontalCenter;
			this.m_cmbType.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
			this.m_cmbType.StyleNormal.BackColor = System.Drawing.Color.White;
			this.m_cmbType.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_cmbType.StyleNormal.BorderWidth = 2;
			this.m_cmbType.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_cmbType.StyleNormal.GradientStyle = DrasaNix.GradientStyle.HorizontalCenter;
			this.m_cmbType.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
			this.m_cmbType.SelectedIndexChanged += new System.EventHandler(this.m_cmbType_SelectedIndexChanged);
			// 
			// m_typeLbl
			// 
			resources.ApplyResources(this.m_typeLbl, "m_typeLbl");
			this.m_typeLbl.BackColor = System.Drawing.Color.Transparent;
			this.m_typeLbl.Name = "m_typeLbl";
			// 
			// m_reportList
			// 
			resources.ApplyResources(this.m_reportList, "m_reportList");
			this.m_reportList.AlternatingRowColor = System.Drawing.Color.LightGray;
			this.m_reportList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_reportList.ColumnModel = this.cmReportList;
			this.m_reportList.FullRowSelect = true;
			this.m_reportList.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_reportList.HScroll = false;
			this.m_reportList.Name = "m_reportList";
			this.m_reportList.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_reportList.TableModel = this.tmReportList;
			this.m_reportList.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
			this.m_reportList.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.m_reportList.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_reportList_SelectionChanged);
			this.m_reportList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_reportList_KeyDown);
			// 
			// cmReportList
			// 
			this.cmReportList.Columns.AddRange(new XPTable.Models.Column[] {
            this.chTitle});
			this.cmReportList.HeaderHeight = 28;
			// 
			// chTitle
			// 
			this.chTitle.CanChangeVisibility = false;
			this.chTitle.DataType = XPTable.Editors.Input.Text;
			this.chTitle.Editable = false;
			this.chTitle.IsNullable = false;
			this.chTitle.MaximumWidth = 477;
			this.chTitle.MaxLength = 255;
			this.chTitle.MinimumWidth = 100;
			this.chTitle.Separator = XPTable.Editors.Character.Comma;
			resources.ApplyResources(this.chTitle, "chTitle");
			// 
			// tmReportList
			// 
			this.tmReportList.RowHeight = 25;
			// 
			// m_cmdCancel
			// 
			resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
			this.m_cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCancel.BackgroundTexture")));
			this.m_cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdCancel.DropDownVisible = false;
			this.m_cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
			this.m_cmdCancel.InvalidateStyles = false;
			this.m_cmdCancel.Name = "m_cmdCancel";
			this.m_cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdCancel.Click += new System.EventHandler(this.m_cmdCancel_Click);
			// 
			// m_cmdAccept
			// 
			resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
			this.m_cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAccept.BackgroundTexture")));
			this.m_cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
			this.m_cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
			this.m_cmdAccept.DropDownVisible = false;
			this.m_cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
			this.m_cmdAccept.InvalidateStyles = false;
			this.m_cmdAccept.Name = "m_cmdAccept";
			this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_cmdAccept.Click += new System.EventHandler(this.m_cmdAccept_Click);
			// 
			// m_progressBar
			// 
			resources.ApplyResources(this.m_progressBar, "m_progressBar");
			this.m_progressBar.BackColor = System.Drawing.Color.Transparent;
			this.m_progressBar.Name = "m_progressBar";
			// 
			// m_timeCheckReport4
			// 
			resources.ApplyResources(this.m_timeCheckReport4, "m_timeCheckReport4");
			this.m_timeCheckReport4.Name = "m_timeCheckReport4";
			// 
			// m_timeCheckReport3
			// 
			resources.ApplyResources(this.m_timeCheckReport3, "m_timeCheckReport3");
			this.m_timeCheckReport3.Name = "m_timeCheckReport3";
			// 
			// frmTimeCheckSettings34
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_progressBar);
			this.Controls.Add(this.m_timeCheckReport4);
			this.Controls.Add(this.m_cmdCancel);
			this.Controls.Add(this.m_cmdAccept);
			this.Controls.Add(this.m_reportList);
			this.Controls.Add(this.m_cmbType);
			this.Controls.Add(this.m_typeLbl);
			this.Controls.Add(this.m_toolbar);
			this.Controls.Add(this.m_timeCheckReport3);
			this.Name = "frmTimeCheckSettings34";
			this.Enter += new System.EventHandler(this.frmTimePayrollSettings_Enter);
			this.m_toolbar.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_reportList)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private System.ComponentModel.IContainer components;
		private LiteToolbar m_toolbar;
		private Separator separator5;
		private LiteButton m_cmdClose;
		private Separator separator4;
		private LiteButton m_cmdView;
		private Separator separator3;
		private LiteButton m_cmdDelete;
		private LiteButton m_cmdSave;
		private LiteButton m_cmdNew;
		private Separator separator2;
		private LiteButton m_cmdNext;
		private LiteButton m_cmdPrevious;
		internal LiteComboBox m_cmbType;
		private Label m_typeLbl;
		private LiteTable m_reportList;
		private ColumnModel cmReportList;
		private TableModel tmReportList;
		private LiteButton m_cmdCancel;
		private LiteButton m_cmdAccept;
		private DrasaNix.ProgressBar m_progressBar;
		private TimeCheckReport3 m_timeCheckReport3;
		private TimeCheckReport4 m_timeCheckReport4;
		private TextColumn chTitle;
		#endregion
	}
}

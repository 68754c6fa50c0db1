/*
 * Maintains a single table of code/description records: a list of every row of m_mainTable, a code
 * box, a description box and a toolbar for navigating, saving, creating, deleting and closing.
 * Once loading completes, each nested control that carries a DbField is gathered into m_tuples.
 * Reading fills those controls from a query row or a CompanyConfiguration. Saving writes their
 * values back inside a transaction, inserting when newRecord is set and otherwise updating the row
 * whose Codigo equals the inherited code field. That code field also drives navigation, deletion
 * and whether leaving the code box reloads.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System;
using System.Collections.Generic;
using LiteControls.Events;
using XPTable.Events;
using XPTable.Models;
using CommonData.Class;
using BD;
using System.Linq;
using DrasaNix;
using ExtensionMethods;

namespace LiteControls.Forms
{
	/// <summary>
	/// code, newRecord, m_cmdAccept, m_cmdCancel and the SaveMethod/LoadMethod hooks are inherited
	/// from NakedInputForm; this class adds the list, the toolbar and the code-keyed
	/// load/save/delete flow.
	/// </summary>
	public class InputForm : NakedInputForm
	{
        private IContainer components;
        protected XPTable.Models.ColumnModel m_cmItems;
        protected XPTable.Models.TableModel m_tmItems;
        protected XPTable.Models.TextColumn m_chCode;
        protected XPTable.Models.TextColumn m_chDescription;
        protected DrasaNix.LiteTable m_lvItems;
        protected DrasaNix.LiteTextBox m_txtDescription;
        protected DrasaNix.LiteTextBox m_txtCode;
        protected DrasaNix.LiteGroup m_gbMain;
        protected Separator separator4;
        protected DrasaNix.LiteButton m_cmdClose;
        protected Separator separator3;
        protected DrasaNix.LiteButton m_cmdDelete;
        protected DrasaNix.LiteButton m_cmdNew;
        protected DrasaNix.LiteButton m_cmdSave;
        protected Separator separator2;
        protected DrasaNix.LiteButton m_cmdNext;
        protected DrasaNix.LiteButton m_cmdPrevious;
        protected DrasaNix.LiteToolbar m_tbMain;
        #region foreign variables

        protected Label m_lblDescription;
        protected Label m_lblCode;

        /// <summary>
        /// Spliced unescaped into every SELECT, save and delete statement, so it must hold a plain
        /// table name before any of them runs.
        /// </summary>
        protected string m_mainTable;
        /// <summary>
        /// Width to which a typed code is left-padded with zeros when the code box loses focus;
        /// with zero, PadLeft leaves the text unchanged.
        /// </summary>
        protected int m_codeLength;

        /// <summary>
        /// Control/field pairs in tree-walk order; ExecuteSave pairs fields and values by this same
        /// index, and ReadData fills controls in this order.
        /// </summary>
        protected List<ControlDbFieldTuple> m_tuples;
        #endregion

        #region Reserved
        #region Inicializa control
        /// <summary>
        /// Disposes the specified disposing.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the base is disposed on both paths.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InputForm));
            this.m_lvItems = new LiteTable();
            this.m_cmItems = new XPTable.Models.ColumnModel();
            this.m_chCode = new XPTable.Models.TextColumn();
            this.m_chDescription = new XPTable.Models.TextColumn();
            this.m_tmItems = new XPTable.Models.TableModel();
            this.m_lblDescription = new System.Windows.Forms.Label();
            this.m_txtDescription = new LiteTextBox();
            this.m_lblCode = new System.Windows.Forms.Label();
            this.m_txtCode = new LiteTextBox();
            this.m_tbMain = new LiteToolbar();
            this.separator4 = new DrasaNix.Separator();
            this.m_cmdClose = new DrasaNix.LiteButton();
            this.separator3 = new DrasaNix.Separator();
            this.m_cmdDelete = new DrasaNix.LiteButton();
            this.m_cmdNew = new DrasaNix.LiteButton();
            this.m_cmdSave = new DrasaNix.LiteButton();
            this.separator2 = new DrasaNix.Separator();
            this.m_cmdNext = new DrasaNix.LiteButton();
            this.m_cmdPrevious = new DrasaNix.LiteButton();
            this.m_gbMain = new LiteGroup();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).BeginInit();
            this.m_tbMain.SuspendLayout();
            this.m_gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // m_lvItems
            // 
            resources.ApplyResources(this.m_lvItems, "m_lvItems");
            this.m_lvItems.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_lvItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvItems.ColumnModel = this.m_cmItems;
            this.m_lvItems.FullRowSelect = true;
            this.m_lvItems.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lvItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvItems.HScroll = false;
            this.m_lvItems.Name = "m_lvItems";
            this.m_lvItems.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvItems.SortedColumnBackColor = System.Drawing.Color.Transparent;
            this.m_lvItems.TableModel = this.m_tmItems;
            this.m_lvItems.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvItems.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_lvItems.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.m_lvItems_SelectionChanged);
            this.m_lvItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvItems_KeyDown);
            // 
            // m_cmItems
            // 
            this.m_cmItems.Columns.AddRange(new XPTable.Models.Column[] {
            this.m_chCode,
            this.m_chDescription});
            this.m_cmItems.HeaderHeight = 28;
            // 
            // m_chCode
            // 
            this.m_chCode.CanChangeVisibility = false;
            this.m_chCode.DataType = XPTable.Editors.Input.Char;
            this.m_chCode.Editable = false;
            this.m_chCode.IsNullable = false;
            this.m_chCode.MaximumWidth = 140;
            this.m_chCode.MaxLength = 255;
            this.m_chCode.MinimumWidth = 50;
            this.m_chCode.Separator = XPTable.Editors.Character.Comma;
            resources.ApplyResources(this.m_chCode, "m_chCode");
            // 
            // m_chDescription
            // 
            this.m_chDescription.CanChangeVisibility = false;
            this.m_chDescription.DataType = XPTable.Editors.Input.Char;
            this.m_chDescription.Editable = false;
            this.m_chDescription.IsNullable = false;
            this.m_chDescription.MaximumWidth = 200;
            this.m_chDescription.MaxLength = 255;
            this.m_chDescription.MinimumWidth = 120;
            this.m_chDescription.Separator = XPTable.Editors.Character.Comma;
            resources.ApplyResources(this.m_chDescription, "m_chDescription");
            // 
            // m_tmItems
            // 
            this.m_tmItems.RowHeight = 25;
            // 
            // m_lblDescription
            // 
            resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
            this.m_lblDescription.Name = "m_lblDescription";
            // 
            // m_txtDescription
            // 
            this.m_txtDescription.AcceptsReturn = false;
            this.m_txtDescription.AcceptsTab = false;
            resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
            this.m_txtDescription.DataType = DrasaNix.TypeAllowed.Alphanumeric;
            this.m_txtDescription.DbField = "Descripcion";
            this.m_txtDescription.HideWhenDisabled = false;
            this.m_txtDescription.InvalidateStyles = false;
            this.m_txtDescription.IsDbNullable = false;
            this.m_txtDescription.MaxLength = 32767;
            this.m_txtDescription.MultiLine = false;
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.PasswordChar = '\0';
            this.m_txtDescription.ReadOnly = false;
            this.m_txtDescription.ScapeChar = '\'';
            this.m_txtDescription.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtDescription.Separator = DrasaNix.DecimalCharacter.Comma;
            this.m_txtDescription.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.m_txtDescription.StyleDisabled.BorderWidth = 2;
            this.m_txtDescription.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtDescription.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Flat;
            this.m_txtDescription.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_txtDescription.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtDescription.StyleError.BorderWidth = 1;
            this.m_txtDescription.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_txtDescription.StyleError.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_txtDescription.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtDescription.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_txtDescription.StyleFocused.BorderWidth = 2;
            this.m_txtDescription.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtDescription.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Flat;
            this.m_txtDescription.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_txtDescription.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtDescription.StyleNormal.BorderWidth = 2;
            this.m_txtDescription.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtDescription.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Flat;
            this.m_txtDescription.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtDescription.TabStop = false;
            // 
            // m_lblCode
            // 
            resources.ApplyResources(this.m_lblCode, "m_lblCode");
            this.m_lblCode.Name = "m_lblCode";
            // 
            // m_txtCode
            // 
            this.m_txtCode.AcceptsReturn = false;
            this.m_txtCode.AcceptsTab = false;
            resources.ApplyResources(this.m_txtCode, "m_txtCode");
            this.m_txtCode.DataType = DrasaNix.TypeAllowed.IntegerOnly;
            this.m_txtCode.DbField = "Codigo";
            this.m_txtCode.HideWhenDisabled = false;
            this.m_txtCode.InvalidateStyles = false;
            this.m_txtCode.IsDbNullable = false;
            this.m_txtCode.MaxLength = 2;
            this.m_txtCode.MultiLine = false;
            this.m_txtCode.Name = "m_txtCode";
            this.m_txtCode.PasswordChar = '\0';
            this.m_txtCode.ReadOnly = false;
            this.m_txtCode.ScapeChar = '\'';
            this.m_txtCode.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtCode.Separator = DrasaNix.DecimalCharacter.Comma;
            this.m_txtCode.Leave += new System.EventHandler(this.m_txtCode_Leave);
            // 
            // m_tbMain
            // 
            resources.ApplyResources(this.m_tbMain, "m_tbMain");
            this.m_tbMain.BackgroundTexture = global::LiteControls.Properties.Resources.noise;
            this.m_tbMain.Controls.Add(this.separator4);
            this.m_tbMain.Controls.Add(this.m_cmdClose);
            this.m_tbMain.Controls.Add(this.separator3);
            this.m_tbMain.Controls.Add(this.m_cmdDelete);
            this.m_tbMain.Controls.Add(this.m_cmdNew);
            this.m_tbMain.Controls.Add(this.m_cmdSave);
            this.m_tbMain.Controls.Add(this.separator2);
            this.m_tbMain.Controls.Add(this.m_cmdNext);
            this.m_tbMain.Controls.Add(this.m_cmdPrevious);
            this.m_tbMain.Corners.BottomLeft = 1;
            this.m_tbMain.Corners.BottomRight = 1;
            this.m_tbMain.Corners.TopLeft = 1;
            this.m_tbMain.Corners.TopRight = 1;
            this.m_tbMain.Name = "m_tbMain";
            this.m_tbMain.StyleButtonFocused.BorderColor = System.Drawing.Color.Black;
            this.m_tbMain.StyleButtonFocused.BorderWidth = 0;
            this.m_tbMain.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbMain.StyleButtonFocused.GradientInfo.Angle = 90;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.Flat;
            this.m_tbMain.StyleButtonFocused.TextColor = System.Drawing.Color.Black;
            // 
            // separator4
            // 
            resources.ApplyResources(this.separator4, "separator4");
            this.separator4.Name = "separator4";
            this.separator4.PointColor = System.Drawing.Color.Transparent;
            this.separator4.ShadowColor = System.Drawing.Color.White;
            this.separator4.TileCount = 7;
            // 
            // m_cmdClose
            // 
            resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
            this.m_cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.BackgroundTexture")));
            this.m_cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdClose.DropDownVisible = false;
            this.m_cmdClose.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.Icon")));
            this.m_cmdClose.InvalidateStyles = false;
            this.m_cmdClose.Name = "m_cmdClose";
            this.m_cmdClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdClose.Click += new System.EventHandler(this.m_cmdClose_Click);
            // 
            // separator3
            // 
            resources.ApplyResources(this.separator3, "separator3");
            this.separator3.Name = "separator3";
            this.separator3.PointColor = System.Drawing.Color.Transparent;
            this.separator3.ShadowColor = System.Drawing.Color.White;
            this.separator3.TileCount = 7;
            // 
            // m_cmdDelete
            // 
            resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
            this.m_cmdDelete.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdDelete.BackgroundTexture")));
            this.m_cmdDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdDelete.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDelete.DropDownVisible = false;
            this.m_cmdDelete.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdDelete.Icon")));
            this.m_cmdDelete.InvalidateStyles = false;
            this.m_cmdDelete.Name = "m_cmdDelete";
            this.m_cmdDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdDelete.Click += new System.EventHandler(this.m_cmdDelete_Click);
            // 
            // m_cmdNew
            // 
            resources.ApplyResources(this.m_cmdNew, "m_cmdNew");
            this.m_cmdNew.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdNew.BackgroundTexture")));
            this.m_cmdNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdNew.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdNew.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdNew.DropDownVisible = false;
            this.m_cmdNew.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdNew.Icon")));
            this.m_cmdNew.InvalidateStyles = false;
            this.m_cmdNew.Name = "m_cmdNew";
            this.m_cmdNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdNew.Click += new System.EventHandler(this.m_cmdNew_Click);
            // 
            // m_cmdSave
            // 
            resources.ApplyResources(this.m_cmdSave, "m_cmdSave");
            this.m_cmdSave.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdSave.BackgroundTexture")));
            this.m_cmdSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdSave.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdSave.DropDownVisible = false;
            this.m_cmdSave.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdSave.Icon")));
            this.m_cmdSave.InvalidateStyles = false;
            this.m_cmdSave.Name = "m_cmdSave";
            this.m_cmdSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdSave.Click += new System.EventHandler(this.m_cmdSave_Click);
            // 
            // separator2
            // 
            resources.ApplyResources(this.separator2, "separator2");
            this.separator2.Name = "separator2";
            this.separator2.PointColor = System.Drawing.Color.Transparent;
            this.separator2.ShadowColor = System.Drawing.Color.White;
            this.separator2.TileCount = 7;
            // 
            // m_cmdNext
            // 
            resources.ApplyResources(this.m_cmdNext, "m_cmdNext");
            this.m_cmdNext.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdNext.BackgroundTexture")));
            this.m_cmdNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdNext.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdNext.DropDownVisible = false;
            this.m_cmdNext.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdNext.Icon")));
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
            this.m_cmdPrevious.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdPrevious.Icon")));
            this.m_cmdPrevious.InvalidateStyles = false;
            this.m_cmdPrevious.Name = "m_cmdPrevious";
            this.m_cmdPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdPrevious.Click += new System.EventHandler(this.m_cmdPrevious_Click);
            // 
            // m_gbMain
            // 
            resources.ApplyResources(this.m_gbMain, "m_gbMain");
            this.m_gbMain.BackColor = System.Drawing.Color.Transparent;
            this.m_gbMain.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbMain.BackgroundTexture")));
            this.m_gbMain.Controls.Add(this.m_lblDescription);
            this.m_gbMain.Controls.Add(this.m_lblCode);
            this.m_gbMain.Controls.Add(this.m_txtDescription);
            this.m_gbMain.Controls.Add(this.m_txtCode);
            this.m_gbMain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_gbMain.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_gbMain.HeaderSize = 20;
            this.m_gbMain.Icon = null;
            this.m_gbMain.InvalidateStyles = false;
            this.m_gbMain.Name = "m_gbMain";
            this.m_gbMain.StyleDisabled.Body.Angle = 90;
            this.m_gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Flat;
            this.m_gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleDisabled.BorderWidth = 0;
            this.m_gbMain.StyleDisabled.Header.Angle = 90;
            this.m_gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Flat;
            this.m_gbMain.StyleDisabled.ShowSeparator = false;
            this.m_gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbMain.StyleNormal.Body.Angle = 90;
            this.m_gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Style = DrasaNix.GradientStyle.Flat;
            this.m_gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleNormal.BorderWidth = 0;
            this.m_gbMain.StyleNormal.Header.Angle = 90;
            this.m_gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Header.Style = DrasaNix.GradientStyle.Flat;
            this.m_gbMain.StyleNormal.ShowSeparator = false;
            this.m_gbMain.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbMain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_tbMain);
            this.Controls.Add(this.m_lvItems);
            this.Controls.Add(this.m_gbMain);
            this.Name = "InputForm";
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.StandardFormTemplate_LoadComplete);

            this.Controls.SetChildIndex(this.m_gbMain, 0);
            this.Controls.SetChildIndex(this.m_lvItems, 0);
            this.Controls.SetChildIndex(this.m_tbMain, 0);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);

            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).EndInit();
            this.m_tbMain.ResumeLayout(false);
            this.m_gbMain.ResumeLayout(false);
            this.m_gbMain.PerformLayout();
            this.ResumeLayout(false);
		}
		#endregion
		#endregion
		#region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="InputForm"/> class.
        /// </summary>
		public InputForm() : base()
		{
            this.m_tuples = new List<ControlDbFieldTuple>();

			this.InitializeComponent();

            // Lets the base template trigger this form's Save and LoadData(string, bool) through
            // its delegates.
            this.SaveMethod = new DrasaNix.Template.SaveDelegate(this.Save);
            this.LoadMethod = new DrasaNix.Template.LoadDelegate(this.LoadData);
		}


		#endregion

		#region Methods

        #region Shared

        #region Control form

        /// <summary>
        /// Save itself refuses to run while Accept is disabled, so Accept after a full clear does
        /// nothing.
        /// </summary>
        public override void AcceptMethod()
        {
            Save();
        }

        /// <summary>
        /// Reloads the stored record by code, discarding edits; on a new record there is nothing
        /// stored to restore.
        /// </summary>
        public override void CancelMethod()
        {
            if (this.newRecord == false)
            {
                LoadData(this.code, false);
            }
        }

        #endregion

        #region Read functions

        /// <summary>
        /// Runs after every row that is read, even when a field failed, so the user can still save
        /// or delete it.
        /// </summary>
        protected virtual void EnableControlsAfterRead()
        {
            this.m_cmdAccept.Enabled = true;
            this.m_cmdDelete.Enabled = true;
            this.m_cmdSave.Enabled = true;
            this.m_cmdCancel.Enabled = true;
        }

        protected virtual void LoadData(string code, bool clearScreen)
        {
            // Quotes in the code are doubled before splicing; for example O'B becomes O''B.
            this.LoadData(IDB.Create( "SELECT * FROM " + this.m_mainTable + " WHERE Codigo = '" + EscapeSqlValue(code) + "'"), clearScreen);
        }

        protected virtual void LoadData(IDB dr, bool clearScreen)
        {
            this.UseWaitCursor = true;
            // Starts from the reader's error state, so a failed query that returns no row still
            // reports the error below.
            bool ok = !dr.HasErrors;

            if(dr.Read())
            {
                // When any field fails, newRecord stays true so the next save inserts rather than
                // updates.
                ok = ReadData(dr);

                this.EnableControlsAfterRead();

                if (ok)
                {
                    this.newRecord = false;
                }
                else
                {
                    this.newRecord = true;
                }

                int row;
                // Finds the loaded code in the list's first column; selecting it raises
                // SelectionChanged, whose handler skips reloading because code now equals that
                // cell.
                row = this.m_tmItems.Rows.IndexOf(this.code, 0);

                if(row != -1)
                {
                    this.m_tmItems.Selections.SelectRow(row);
                    this.m_tmItems.Table.EnsureVisible(row, 0);
                }
            }
            else
            {
                // With no row, only the code-box path starts a new record under the typed code;
                // navigating past either end leaves the form as it is.
                if (clearScreen)
                {
                    this.NewRecord();
                }
            }

            if (!ok)
            {
                // The text comes from the shared IDB.Err, which ReadData also fills when a field
                // conversion throws.
                MessageBox.Show(BD.IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The reader is closed whether or not a row was found.
            dr.CloseReader();
            this.UseWaitCursor = false;
        }


        /// <summary>
        /// Same flow fed from a configuration object; null plays the role of "no row", and there is
        /// no reader to close.
        /// </summary>
        protected virtual void LoadData(CompanyConfiguration config, bool clearScreen)
        {
            this.UseWaitCursor = true;
            bool ok = true;

            if (config != null)
            {
                ok = this.ReadData(config);

                this.EnableControlsAfterRead();

                if (ok)
                {
                    this.newRecord = false;
                }
                else
                {
                    this.newRecord = true;
                }

                int row;
                row = this.m_tmItems.Rows.IndexOf(this.code, 0);

                if (row != -1)
                {
                    this.m_tmItems.Selections.SelectRow(row);
                    this.m_tmItems.Table.EnsureVisible(row, 0);
                }
            }
            else
            {
                if (clearScreen)
                {
                    this.NewRecord();
                }
            }

            if (!ok)
            {
                MessageBox.Show(BD.IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            this.UseWaitCursor = false;
        }


        protected virtual bool ReadData(IDB dr)
        {
            bool ok = true;

            // One bad field does not stop the loop: its control gets an error message and ok turns
            // false, while later fields still load.
            for (int i = 0; i < this.m_tuples.Count; i++)
            {
                ControlDbFieldTuple t = this.m_tuples[i];

                try
                {
                    t.Control.SetValue(dr, t.DbField);

                    if (t.Control is INullableControl)
                    {
                        // ok is ANDed with each check, so any nullable control in error marks the
                        // whole read as failed.
                        ok &= ((INullableControl)t.Control).CheckErrors();
                    }

                }
                catch (Exception e)
                {
                    IDB.Err.Description = e.Message;

                    t.Control.SetError(string.Format(Idioma.GeneralTexts.FieldContainsInvalidDate, t.DbField, e.Message));
                    ok = false;
                }
            }

            // code is taken from the code box after the fields load, so it only matches the row
            // when m_txtCode is a tuple bound to Codigo.
            this.code = this.m_txtCode.Text;

            return ok;
        }

        protected virtual bool ReadData(CompanyConfiguration config)
        {
            bool ok = true;

            for (int i = 0; i < this.m_tuples.Count; i++)
            {
                ControlDbFieldTuple t = this.m_tuples[i];

                try
                {
                    // Each field is looked up by its name in the configuration instead of a reader
                    // column.
                    t.Control.SetValue(config.GetConfig(t.DbField));

                    if (t.Control is INullableControl)
                    {
                        ok &= ((INullableControl)t.Control).CheckErrors();
                    }

                }
                catch (Exception e)
                {
                    IDB.Err.Description = e.Message;

                    t.Control.SetError(string.Format(Idioma.GeneralTexts.FieldContainsInvalidDate, t.DbField, e.Message));
                    ok = false;
                }
            }

            this.code = this.m_txtCode.Text;
            
            return ok;
        }

        #endregion

        #region Save functions

        protected void NewRecord()
        {
            // Keeps the typed code as the key of the new record.
            this.NewRecord(false);
        }

        /// <summary>
        /// With cleanAll, both boxes are blanked and Accept/Save disabled until a code is entered;
        /// without it, the typed code becomes the new key and focus moves to the description. Only
        /// these two boxes are cleared; other tuple controls keep their values.
        /// </summary>
        protected virtual void NewRecord(bool cleanAll)
        {
            this.m_txtDescription.Text = string.Empty;

            this.m_tmItems.Selections.Clear();

            this.newRecord = true;

            this.m_cmdAccept.Enabled = !cleanAll;
            this.m_cmdSave.Enabled = !cleanAll;
            this.m_cmdDelete.Enabled = false;
            this.m_cmdCancel.Enabled = false;

            if (cleanAll)
            {
                this.m_txtCode.Text = string.Empty;

                this.code = string.Empty;

                this.m_txtCode.Focus();
            }
            else
            {
                this.code = this.m_txtCode.Text;
                this.m_txtDescription.Focus();
            }
        }


        protected virtual void Save()
        {

            // IsValid also fails while Accept is disabled, which blocks saving right after a full
            // clear.
            if (IsValid())
            {
                this.UseWaitCursor = true;
                IDB transaction = IDB.Create();
                bool save;

                save = this.ExecuteSave(transaction);

                if (save)
                {
                    // The commit result replaces save, so a failed commit is rolled back just like
                    // a failed ExecuteSave.
                    save = transaction.CommitTransaction();
                }

                if (!save)
                {
                    transaction.RollbackTransaction();
                }
                else
                {
                   
                    //Lee el listado
                    save = this.LoadListview();
                }

                //Escribe el mensaje y limpia la forma
                if (save)
                {
                    // On success the form is fully cleared; on any failure the edits stay on
                    // screen with the message.
                    this.NewRecord(true);
                }
                else
                {
                    MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                this.UseWaitCursor = false;
            }
        }

        protected virtual bool IsValid()
        {
            if (this.m_cmdAccept.Enabled == false)
            {
                return false;
            }

            bool ok = true;

            // Checks every nullable tuple without stopping at the first failure, so each control
            // can show its own error.
            foreach (INullableControl control in
                this.m_tuples.Where(control => control.Control is INullableControl).Select(control => control.Control))
            {
                ok &= control.CheckErrors();
            }

            return ok;
        }

        protected virtual bool ExecuteSave(IDB transaction)
        {
            bool result;
            // Fields and values come from the same tuple order, so index i in both arrays refers
            // to one control.
            string[] fields = this.m_tuples.Select(item => item.Control.DbField).ToArray();
            List<string> values = new List<string>();

            for (int i = 0; i < this.m_tuples.Count; i++)
            {
                values.Add(this.m_tuples[i].Control.GetValue());
            }

            if (this.newRecord)
            {
                // newRecord selects an insert; otherwise the update targets the Codigo of the
                // record as loaded, not the code box text.
                result = transaction.TransactionSave(this.m_mainTable, fields, values.ToArray(), false);
            }
            else
            {
                result = transaction.TransactionSave(this.m_mainTable, fields, values.ToArray(), string.Format("Codigo = '{0}'", EscapeSqlValue(this.code)), false);
            }

            return result; 
        }
 
        #endregion

        #region Delete functions

        protected virtual void Delete()
        {
            // Only a loaded record can be deleted; CanDelete asks the user first.
            if (this.newRecord == false)
            {
                this.UseWaitCursor = true;

                bool delete = true;

                if (this.CanDelete())
                {
                    IDB transaction = IDB.Create();

                    delete = this.ExecuteDelete(transaction);

                    if (delete)
                    {
                        delete = transaction.CommitTransaction();
                    }

                    if (!delete)
                    {
                        transaction.RollbackTransaction();
                    }

                    // The form is cleared whether or not the delete succeeded; the list is
                    // reloaded only on success.
                    this.NewRecord(true);

                    if (delete)
                    {
                        LoadListview();
                    }
                    else
                    {
                        MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }

            // Reached on every path, including when nothing was deleted.
            this.UseWaitCursor = false;
        }

        protected virtual bool CanDelete()
        {
            return (MessageBox.Show(Idioma.GeneralTexts.DeleteCurrentRecord, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
        }

        protected virtual bool ExecuteDelete(IDB transaction)
        {
            // With a transaction the delete joins it; with null it runs directly through
            // IDB.Delete.
            if (transaction != null)
            {
                return transaction.TransactionDelete(this.m_mainTable, "Codigo = '" + EscapeSqlValue(this.code) + "'");
            }
            return IDB.Delete(this.m_mainTable, "Codigo = '" + EscapeSqlValue(this.code) + "'");
        }

        protected virtual bool ExecuteDelete(CompanyConfiguration config, IDB transaction)
        {
            return true;
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles single quotes so values can be spliced inside '...'; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }


        #endregion  
     
        #endregion

        #region Form load

        /// <summary>
        /// Loads the listview.
        /// </summary>
        /// <returns></returns>
        protected virtual bool LoadListview()
        {
            // In the designer no query runs and true is returned.
            if (base.DesignMode == false)
            {
                IDB r = IDB.Create();

                // Only Codigo and Descripcion are read, sorted by code; cell 0 of each row is the
                // code that selection and IndexOf rely on.
                r.Query(string.Format("SELECT Codigo, Descripcion FROM {0} ORDER BY Codigo", this.m_mainTable));

                // Cleared after the query is issued and before filling, so the list mirrors the
                // table.
                this.m_tmItems.Rows.Clear();

                while (r.Read())
                {
                    Row row = new Row(new string[] { r.GetString("Codigo"), r.GetString("Descripcion") });

                    this.m_tmItems.Rows.Add(row);
                }

                r.CloseReader();
                // Reports the reader's error state; rows read before an error stay in the list.
                return !r.HasErrors;
            }
            return true;
        }

        protected virtual bool LoadFormStuff()
        {
            return true;
        }

        protected override void FillCombosAndListviews()
        {
            // LoadFormStuff runs only when the list loaded; either failure shows one message from
            // IDB.Err.
            bool ok = LoadListview();

            if (ok == true)
            {
                ok = LoadFormStuff();
            }

            if (!ok)
            {
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
        
        #region Database tuples

        /// <summary>
        /// Walks the whole control tree recursively. Any IEditingControl is subscribed to field
        /// renames even when its DbField is empty, so naming it later adds it.
        /// </summary>
        protected void AddTuple(Control control)
        {
            if (control is IEditingControl)
            {
                ControlDbFieldTuple tuple = new ControlDbFieldTuple
                {
                    DbField = ((IEditingControl)control).DbField,
                    Control = (IEditingControl)control
                };

                ((IEditingControl)control).DatabaseFieldChanged -= this.control_DatabaseFieldChanged;
                ((IEditingControl)control).DatabaseFieldChanged += this.control_DatabaseFieldChanged;

                // Controls with no field name are not stored, so they take no part in reading or
                // saving.
                if (string.IsNullOrEmpty(tuple.DbField) == false)
                {
                    this.m_tuples.Add(tuple);
                }
            }

            if (control.Controls.Count > 0)
            {
                foreach (Control child in control.Controls)
                {
                    this.AddTuple(child);
                }
            }
        }

        protected void FillFormTuples(CompanyConfiguration config = null)
        {
            // Rebuilds the list from the form root, dropping pairs from any earlier walk.
            this.m_tuples.Clear();
            this.AddTuple(this);
        }

        #endregion

        #endregion

        #region Events

        private void m_cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void m_cmdDelete_Click(object sender, EventArgs e)
        {
            this.Delete();
        }

        private void m_cmdNew_Click(object sender, EventArgs e)
        {
            this.NewRecord(true);
        }

        private void m_cmdSave_Click(object sender, EventArgs e)
        {
            this.Save();
        }

        private void m_cmdNext_Click(object sender, EventArgs e)
        {
            // Asks for the row next to the current code; clearScreen is false, so at the last row
            // the form stays put.
            this.LoadData(BD.IDB.Next(this.m_mainTable, this.code), false);
        }

        private void m_cmdPrevious_Click(object sender, EventArgs e)
        {
            // Mirror of Next: fetches the row before the current code.
            this.LoadData(BD.IDB.Previous(this.m_mainTable, this.code), false);
        }

        private void StandardFormTemplate_LoadComplete(object sender, EventArgs e)
        {
            // Only runs when a company id is set; the form is cleared first, then tuples are
            // gathered from the finished control tree.
            if (string.IsNullOrEmpty(DrasaNix.Template.companyId) == false)
            {
                this.NewRecord(true);
                this.FillFormTuples();
            }
        }


        protected override void OnControlAdded(ControlEventArgs e)
        {
            // Hooks ControlAdded on containers and their direct children so controls nested later
            // are also formatted by SetFormat.
            if (e.Control is ContainerControl || e.Control is Panel || e.Control is TabControl || e.Control is TabPage)
            {
                e.Control.ControlAdded += new ControlEventHandler(Form_ControlAdded);

                foreach (Control control in e.Control.Controls)
                {
                    control.ControlAdded += new ControlEventHandler(Form_ControlAdded);
                }
            }

            SetFormat(e.Control);
        }

        private void Form_ControlAdded(object sender, ControlEventArgs e)
        {
            // Keeps the hook going down containers added at run time.
            if (e.Control is ContainerControl || e.Control is Panel)
            {
                e.Control.ControlAdded += new ControlEventHandler(this.Form_ControlAdded);
            }
            SetFormat(e.Control);
        }

        private void m_txtCode_Leave(object sender, EventArgs e)
        {
            // Example: with CodeLength 4, typing 7 becomes 0007 and loads that row; if it is
            // missing, LoadData starts a new record under 0007.
            if (this.CodeIsValid())
            {
                this.m_txtCode.Text = this.m_txtCode.Text.PadLeft(m_codeLength, '0');
                this.LoadData(this.m_txtCode.Text, true);
            }
            else
            {
                // An empty or unchanged entry is replaced by the stored code.
                this.m_txtCode.Text = this.code;
            }
        }

        protected virtual bool CodeIsValid()
        {
            // Re-entering the current code does not reload, so unsaved edits survive leaving the
            // box.
            return (string.IsNullOrEmpty(this.m_txtCode.Text.Trim()) == false && this.code != this.m_txtCode.Text.Trim());
        }

        void control_DatabaseFieldChanged(object sender, DatabaseFieldChangedEventArgs e)
        {
            // The sender's DbField already holds the new name here, so its old tuple is found by
            // the control.
            this.m_tuples = this.m_tuples.Where(item => item.Control != (IEditingControl)sender).ToList();

            // An emptied field name leaves the control untracked; otherwise AddTuple appends it
            // again, moving it to the end of the save order.
            if (string.IsNullOrEmpty(e.NewDatabaseField) == false)
            {
                this.AddTuple((Control)sender);
            }
        }

        #region Efectos lvItems

        /// <summary>
        /// Handles the SelectionChanged event of the m_lvItems control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="XPTable.Events.SelectionEventArgs"/> instance containing the event data.</param>
        protected virtual void m_lvItems_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
        {
            // Reloads only when the selected code differs from code, which stops the loop when
            // LoadData itself selects the row.
            if (this.m_lvItems.SelectedItems.Length > 0 && this.code != this.m_lvItems.SelectedItems[0].Cells[0].Text)
            {
                this.LoadData(this.m_lvItems.SelectedItems[0].Cells[0].Text, false);
            }
        }

        private void m_lvItems_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete acts on the loaded record's code, not on the selected row directly.
            if (e.KeyCode == Keys.Delete)
            {
                if (this.m_lvItems.SelectedItems.Length > 0)
                {
                    this.Delete();
                }
            }
        }


        #endregion

        #endregion

        #region Propiedades

        /// <summary>
        /// The setter keeps the code box's length limit in step with the padding width; the
        /// designer sets that limit to 2 until this is assigned.
        /// </summary>
        protected int CodeLength
        {
            get { return this.m_codeLength; }
            set
            {
                this.m_codeLength = value;
                this.m_txtCode.MaxLength = this.m_codeLength;
            }
        }

        #endregion
    }
}

/*
 * Shows a single-instance window with two side-by-side lists of card strings, one group for file
 * cards and one for system cards, each with its own caption. Open builds the window through
 * CreateInstance only when none exists and then shows it. While a window is alive, a later Open
 * shows that window again and ignores the new arguments. Both groups start disabled, and each is
 * enabled by its table's RowAdded handler, so a group whose list is null or empty stays disabled.
 * ClearInstance disposes the window and clears the static field so a later Open builds a new one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LiteControls.Forms;
using XPTable.Models;
using DrasaNix;

namespace NorreTra.Formularios
{
    public class frmCardReport : FormattedFormTemplate
        {
        #region Variables locales

        /// <summary>
        /// The one live window: null until CreateInstance runs, and null again after ClearInstance.
        /// </summary>
        private static frmCardReport m_instance;
        private System.ComponentModel.IContainer components;

        private DrasaNix.LiteGroup m_lgFileCards;
        private DrasaNix.LiteGroup m_lgSystemCards;
        private XPTable.Models.ColumnModel m_cmFileCards;
        private XPTable.Models.TableModel m_tmFileCards;
        private XPTable.Models.TableModel m_tmSystemCards;
        private System.Windows.Forms.Label m_lblFileCards;
        private System.Windows.Forms.Label m_lblSystemCards;
        private DrasaNix.LiteTable m_lvFileCards;
        private XPTable.Models.TextColumn textColumn1;
        private DrasaNix.LiteTable m_lvSystemCards;
        private XPTable.Models.ColumnModel m_cmSystemCards;
        private XPTable.Models.TextColumn textColumn2;
        private DrasaNix.LiteButton liteButton1;

        #endregion Variables locales
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCardReport));
            this.m_lgFileCards = new DrasaNix.LiteGroup();
            this.m_lvFileCards = new DrasaNix.LiteTable();
            this.m_cmFileCards = new XPTable.Models.ColumnModel();
            this.textColumn1 = new XPTable.Models.TextColumn();
            this.m_tmFileCards = new XPTable.Models.TableModel();
            this.m_lblFileCards = new System.Windows.Forms.Label();
            this.m_lgSystemCards = new DrasaNix.LiteGroup();
            this.m_lvSystemCards = new DrasaNix.LiteTable();
            this.m_cmSystemCards = new XPTable.Models.ColumnModel();
            this.textColumn2 = new XPTable.Models.TextColumn();
            this.m_tmSystemCards = new XPTable.Models.TableModel();
            this.m_lblSystemCards = new System.Windows.Forms.Label();
            this.liteButton1 = new DrasaNix.LiteButton();
            this.m_lgFileCards.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvFileCards)).BeginInit();
            this.m_lgSystemCards.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvSystemCards)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lgFileCards
            // 
            this.m_lgFileCards.BackColor = System.Drawing.Color.Transparent;
            this.m_lgFileCards.BackgroundTexture = global::NorreTra.Properties.Resources.noise;
            this.m_lgFileCards.Controls.Add(this.m_lvFileCards);
            this.m_lgFileCards.Controls.Add(this.m_lblFileCards);
            this.m_lgFileCards.Corners.BottomLeft = 3;
            this.m_lgFileCards.Corners.BottomRight = 3;
            this.m_lgFileCards.Corners.TopLeft = 3;
            this.m_lgFileCards.Corners.TopRight = 3;
            this.m_lgFileCards.Enabled = false;
            this.m_lgFileCards.HeaderPosition = DrasaNix.Enums.HeaderPosition.Hidden;
            this.m_lgFileCards.HeaderSize = 20;
            this.m_lgFileCards.Icon = null;
            this.m_lgFileCards.InvalidateStyles = false;
            this.m_lgFileCards.Location = new System.Drawing.Point(12, 12);
            this.m_lgFileCards.MinimumSize = new System.Drawing.Size(21, 18);
            this.m_lgFileCards.Name = "m_lgFileCards";
            this.m_lgFileCards.Padding = new System.Windows.Forms.Padding(9);
            this.m_lgFileCards.Size = new System.Drawing.Size(238, 285);
            this.m_lgFileCards.StyleDisabled.Body.Angle = 90;
            this.m_lgFileCards.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_lgFileCards.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_lgFileCards.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Elliptical;
            this.m_lgFileCards.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_lgFileCards.StyleDisabled.BorderWidth = 0;
            this.m_lgFileCards.StyleDisabled.Header.Angle = 90;
            this.m_lgFileCards.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_lgFileCards.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_lgFileCards.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Elliptical;
            this.m_lgFileCards.StyleDisabled.ShowSeparator = false;
            this.m_lgFileCards.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_lgFileCards.StyleNormal.Body.Angle = 90;
            this.m_lgFileCards.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_lgFileCards.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_lgFileCards.StyleNormal.Body.Style = DrasaNix.GradientStyle.Elliptical;
            this.m_lgFileCards.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_lgFileCards.StyleNormal.BorderWidth = 0;
            this.m_lgFileCards.StyleNormal.Header.Angle = 90;
            this.m_lgFileCards.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_lgFileCards.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_lgFileCards.StyleNormal.Header.Style = DrasaNix.GradientStyle.Elliptical;
            this.m_lgFileCards.StyleNormal.ShowSeparator = false;
            this.m_lgFileCards.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_lgFileCards.TabIndex = 0;
            this.m_lgFileCards.Text = "liteGroup1";
            this.m_lgFileCards.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lvFileCards
            // 
            this.m_lvFileCards.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_lvFileCards.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvFileCards.ColumnModel = this.m_cmFileCards;
            this.m_lvFileCards.HScroll = false;
            this.m_lvFileCards.Location = new System.Drawing.Point(11, 62);
            this.m_lvFileCards.Name = "m_lvFileCards";
            this.m_lvFileCards.NoItemsText = "";
            this.m_lvFileCards.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvFileCards.Size = new System.Drawing.Size(215, 211);
            this.m_lvFileCards.TabIndex = 3;
            this.m_lvFileCards.TableModel = this.m_tmFileCards;
            this.m_lvFileCards.Text = "liteTable1";
            this.m_lvFileCards.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvFileCards.RowAdded += new XPTable.Events.TableModelEventHandler(this.m_lvFileCards_RowAdded);
            // 
            // m_cmFileCards
            // 
            this.m_cmFileCards.Columns.AddRange(new XPTable.Models.Column[] {
            this.textColumn1});
            // 
            // textColumn1
            // 
            this.textColumn1.CanChangeVisibility = false;
            this.textColumn1.DataType = XPTable.Editors.Input.Number;
            this.textColumn1.IsNullable = false;
            this.textColumn1.MaximumWidth = 1024;
            this.textColumn1.MaxLength = 255;
            this.textColumn1.MinimumWidth = 16;
            this.textColumn1.Separator = XPTable.Editors.Character.Dot;
            this.textColumn1.Text = "";
            this.textColumn1.Width = 170;
            // 
            // m_lblFileCards
            // 
            this.m_lblFileCards.Location = new System.Drawing.Point(8, 9);
            this.m_lblFileCards.Name = "m_lblFileCards";
            this.m_lblFileCards.Size = new System.Drawing.Size(218, 50);
            this.m_lblFileCards.TabIndex = 2;
            this.m_lblFileCards.Text = "a";
            // 
            // m_lgSystemCards
            // 
            this.m_lgSystemCards.BackColor = System.Drawing.Color.Transparent;
            this.m_lgSystemCards.BackgroundTexture = global::NorreTra.Properties.Resources.noise;
            this.m_lgSystemCards.Controls.Add(this.m_lvSystemCards);
            this.m_lgSystemCards.Controls.Add(this.m_lblSystemCards);
            this.m_lgSystemCards.Corners.BottomLeft = 3;
            this.m_lgSystemCards.Corners.BottomRight = 3;
            this.m_lgSystemCards.Corners.TopLeft = 3;
            this.m_lgSystemCards.Corners.TopRight = 3;
            this.m_lgSystemCards.Enabled = false;
            this.m_lgSystemCards.HeaderPosition = DrasaNix.Enums.HeaderPosition.Hidden;
            this.m_lgSystemCards.HeaderSize = 20;
            this.m_lgSystemCards.Icon = null;
            this.m_lgSystemCards.InvalidateStyles = false;
            this.m_lgSystemCards.Location = new System.Drawing.Point(256, 12);
            this.m_lgSystemCards.MinimumSize = new System.Drawing.Size(21, 18);
            this.m_lgSystemCards.Name = "m_lgSystemCards";
            this.m_lgSystemCards.Padding = new System.Windows.Forms.Padding(9);
            this.m_lgSystemCards.Size = new System.Drawing.Size(238, 285);
            this.m_lgSystemCards.StyleDisabled.Body.Angle = 90;
            this.m_lgSystemCards.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_lgSystemCards.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_lgSystemCards.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Elliptical;
            this.m_lgSystemCards.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_lgSystemCards.StyleDisabled.BorderWidth = 0;
            this.m_lgSystemCards.StyleDisabled.Header.Angle = 90;
            this.m_lgSystemCards.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_lgSystemCards.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_lgSystemCards.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Elliptical;
            this.m_lgSystemCards.StyleDisabled.ShowSeparator = false;
            this.m_lgSystemCards.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_lgSystemCards.StyleNormal.Body.Angle = 90;
            this.m_lgSystemCards.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_lgSystemCards.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_lgSystemCards.StyleNormal.Body.Style = DrasaNix.GradientStyle.Elliptical;
            this.m_lgSystemCards.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_lgSystemCards.StyleNormal.BorderWidth = 0;
            this.m_lgSystemCards.StyleNormal.Header.Angle = 90;
            this.m_lgSystemCards.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_lgSystemCards.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_lgSystemCards.StyleNormal.Header.Style = DrasaNix.GradientStyle.Elliptical;
            this.m_lgSystemCards.StyleNormal.ShowSeparator = false;
            this.m_lgSystemCards.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_lgSystemCards.TabIndex = 1;
            this.m_lgSystemCards.Text = "liteGroup2";
            this.m_lgSystemCards.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lvSystemCards
            // 
            this.m_lvSystemCards.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_lvSystemCards.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvSystemCards.ColumnModel = this.m_cmSystemCards;
            this.m_lvSystemCards.HScroll = false;
            this.m_lvSystemCards.Location = new System.Drawing.Point(12, 62);
            this.m_lvSystemCards.Name = "m_lvSystemCards";
            this.m_lvSystemCards.NoItemsText = "";
            this.m_lvSystemCards.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvSystemCards.Size = new System.Drawing.Size(214, 211);
            this.m_lvSystemCards.TabIndex = 4;
            this.m_lvSystemCards.TableModel = this.m_tmSystemCards;
            this.m_lvSystemCards.Text = "liteTable2";
            this.m_lvSystemCards.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvSystemCards.RowAdded += new XPTable.Events.TableModelEventHandler(this.m_lvSystemCards_RowAdded);
            // 
            // m_cmSystemCards
            // 
            this.m_cmSystemCards.Columns.AddRange(new XPTable.Models.Column[] {
            this.textColumn2});
            // 
            // textColumn2
            // 
            this.textColumn2.CanChangeVisibility = false;
            this.textColumn2.DataType = XPTable.Editors.Input.Number;
            this.textColumn2.IsNullable = false;
            this.textColumn2.MaximumWidth = 1024;
            this.textColumn2.MaxLength = 255;
            this.textColumn2.MinimumWidth = 16;
            this.textColumn2.Separator = XPTable.Editors.Character.Dot;
            this.textColumn2.Text = "";
            this.textColumn2.Width = 170;
            // 
            // m_lblSystemCards
            // 
            this.m_lblSystemCards.Location = new System.Drawing.Point(9, 9);
            this.m_lblSystemCards.Name = "m_lblSystemCards";
            this.m_lblSystemCards.Size = new System.Drawing.Size(217, 50);
            this.m_lblSystemCards.TabIndex = 2;
            this.m_lblSystemCards.Text = "b";
            // 
            // liteButton1
            // 
            this.liteButton1.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("liteButton1.BackgroundTexture")));
            this.liteButton1.Corners.BottomLeft = 3;
            this.liteButton1.Corners.BottomRight = 3;
            this.liteButton1.Corners.TopLeft = 3;
            this.liteButton1.Corners.TopRight = 3;
            this.liteButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.liteButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.liteButton1.DropDownLocation = new System.Drawing.Point(0, 0);
            this.liteButton1.DropDownVisible = false;
            this.liteButton1.Icon = global::NorreTra.Properties.Resources.Accept16;
            this.liteButton1.IconLocation = new System.Drawing.Point(10, 6);
            this.liteButton1.InvalidateStyles = false;
            this.liteButton1.Location = new System.Drawing.Point(372, 303);
            this.liteButton1.Name = "liteButton1";
            this.liteButton1.Size = new System.Drawing.Size(122, 28);
            this.liteButton1.TabIndex = 2;
            this.liteButton1.Text = "Accept";
            this.liteButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.liteButton1.TextPadding = new System.Windows.Forms.Padding(12, 1, 1, 1);
            this.liteButton1.ToolTipText = null;
            this.liteButton1.Click += new System.EventHandler(this.liteButton1_Click);
            // 
            // frmCardReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(505, 343);
            this.Controls.Add(this.liteButton1);
            this.Controls.Add(this.m_lgSystemCards);
            this.Controls.Add(this.m_lgFileCards);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCardReport";
            this.Text = "Card report";
            this.m_lgFileCards.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvFileCards)).EndInit();
            this.m_lgSystemCards.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvSystemCards)).EndInit();
            this.ResumeLayout(false);

        }

        #region Propiedades

        /// <summary>
        /// Abre la pantalla
        /// </summary>
        public static void Open(string fileMsg, string systemMsg, List<string> fileCards, List<string> systemCards)
        {
            CreateInstance(fileMsg, systemMsg, fileCards, systemCards);
            m_instance.Show();
        }

        /// <summary>
        /// Creata una instancia de la pantalla
        /// </summary>
        public static void CreateInstance(string fileMsg, string systemMsg, List<string> fileCards, List<string> systemCards)
        {
            // Only the first call's messages and lists take effect; later calls leave the existing
            // window and its contents unchanged.
            if (m_instance == null)
                m_instance = new frmCardReport(fileMsg, systemMsg, fileCards, systemCards);
        }

        /// <summary>
        /// Limpia la instancia de la pantalla
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance.Dispose();
            m_instance = null;
        }

        #endregion Propiedades

        #region Constructores

        /// <summary>
        /// Constructor de clase
        /// </summary>
        public frmCardReport(string fileMsg, string systemMsg, List<string> fileCards, List<string> systemCards)
        {
            InitializeComponent();
            // This has to follow InitializeComponent, because that is where the tables and their
            // RowAdded handlers are set up; each added row then enables its group.
            if (fileCards != null)
            {
                insertCardsInTables(fileCards, m_lvFileCards);
            }
            if (systemCards != null)
            {
                insertCardsInTables(systemCards, m_lvSystemCards);
            }
            m_lblFileCards.Text = fileMsg;
            m_lblSystemCards.Text = systemMsg;
        }
        #endregion Constructores

        #region Métodos

        /// <summary>
        /// Each string becomes one single-cell row, in list order; for example, ["12","34"] gives
        /// two rows.
        /// </summary>
        private void insertCardsInTables(List<string> cards, LiteTable table)
        {
            for (int i = 0; i < cards.Count; i++)
            {
                Cell cell = new Cell(cards[i]);
                Cell[] row = { cell };
                table.TableModel.Rows.Add(new Row(row));
            }
        }

        #endregion Metodos

        #region Delegados

        private void m_lvFileCards_RowAdded(object sender, XPTable.Events.TableModelEventArgs e)
        {
            // This runs once for every added row; after the first row, enabling again changes
            // nothing.
            m_lgFileCards.Enabled = true;
        }

        private void m_lvSystemCards_RowAdded(object sender, XPTable.Events.TableModelEventArgs e)
        {
            m_lgSystemCards.Enabled = true;
        }
        #endregion Delegados

        #region Eventos

        private void liteButton1_Click(object sender, EventArgs e)
        {
            // Closes the shared instance, which is this form while m_instance still refers to it.
            m_instance.Close();
        }

        #endregion Eventos
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DbTransferUserInterface.Classes.View.Pages
{
    partial class WizardPage5
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage5));
            this.m_lvCodeConflicts = new DrasaNix.LiteTable();
            this.columnModel1 = new XPTable.Models.ColumnModel();
            this.textColumn1 = new XPTable.Models.TextColumn();
            this.textColumn2 = new XPTable.Models.TextColumn();
            this.tableModel1 = new XPTable.Models.TableModel();
            this.m_lblForbiddenCodes = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvCodeConflicts)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lvCodeConflicts
            // 
            this.m_lvCodeConflicts.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_lvCodeConflicts.ColumnModel = this.columnModel1;
            resources.ApplyResources(this.m_lvCodeConflicts, "m_lvCodeConflicts");
            this.m_lvCodeConflicts.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lvCodeConflicts.GridLines = XPTable.Models.GridLines.Both;
            this.m_lvCodeConflicts.HeaderFont = new System.Drawing.Font("Verdana", 8.25F);
            this.m_lvCodeConflicts.HScroll = false;
            this.m_lvCodeConflicts.Name = "m_lvCodeConflicts";
            this.m_lvCodeConflicts.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvCodeConflicts.TableModel = this.tableModel1;
            this.m_lvCodeConflicts.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvCodeConflicts.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_lvCodeConflicts.VScroll = false;
            // 
            // columnModel1
            // 
            this.columnModel1.Columns.AddRange(new XPTable.Models.Column[] {
            this.textColumn1,
            this.textColumn2});
            this.columnModel1.HeaderHeight = 28;
            // 
            // textColumn1
            // 
            this.textColumn1.CanChangeVisibility = false;
            this.textColumn1.DataType = XPTable.Editors.Input.String;
            this.textColumn1.Editable = false;
            this.textColumn1.IsNullable = false;
            this.textColumn1.MaximumWidth = 1024;
            this.textColumn1.MaxLength = 255;
            this.textColumn1.MinimumWidth = 16;
            this.textColumn1.Separator = XPTable.Editors.Character.Comma;
            resources.ApplyResources(this.textColumn1, "textColumn1");
            // 
            // textColumn2
            // 
            this.textColumn2.CanChangeVisibility = false;
            this.textColumn2.DataType = XPTable.Editors.Input.String;
            this.textColumn2.IsNullable = false;
            this.textColumn2.MaximumWidth = 1024;
            this.textColumn2.MaxLength = 3;
            this.textColumn2.MinimumWidth = 16;
            this.textColumn2.Separator = XPTable.Editors.Character.Comma;
            resources.ApplyResources(this.textColumn2, "textColumn2");
            // 
            // tableModel1
            // 
            this.tableModel1.RowHeight = 25;
            // 
            // m_lblForbiddenCodes
            // 
            this.m_lblForbiddenCodes.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.m_lblForbiddenCodes, "m_lblForbiddenCodes");
            this.m_lblForbiddenCodes.Name = "m_lblForbiddenCodes";
            // 
            // WizardPage5
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lblForbiddenCodes);
            this.Controls.Add(this.m_lvCodeConflicts);
            this.Name = "WizardPage5";
            this.Controls.SetChildIndex(this.m_lvCodeConflicts, 0);
            this.Controls.SetChildIndex(this.m_lblForbiddenCodes, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvCodeConflicts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DrasaNix.LiteTable m_lvCodeConflicts;
        private XPTable.Models.ColumnModel columnModel1;
        private XPTable.Models.TableModel tableModel1;
        private XPTable.Models.TextColumn textColumn1;
        private XPTable.Models.TextColumn textColumn2;
        private Label m_lblForbiddenCodes;
    }
}

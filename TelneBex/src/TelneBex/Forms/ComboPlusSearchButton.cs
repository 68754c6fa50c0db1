using System.ComponentModel;
using NorreTra;
using TelneBex.Forms;
using LiteControls.Events;

namespace TelneBex.Forms
{
    /// <summary>
    /// Combo box whose search button opens the employee search form.
    /// </summary>
    [ToolboxItem(true)]
    public class ComboPlusSearchButton : ComboPlusSearchButtonBase
    {
        public ComboPlusSearchButton()
        {
            // The button click is routed through this delegate to frmEmployeeSearch.Open.
            this.m_delegate = new SearchButtonClickDelegate(frmEmployeeSearch.Open);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ComboPlusSearchButton
            // 
            this.Name = "ComboPlusSearchButton";
            this.Size = new System.Drawing.Size(200, 28);
            this.ResumeLayout(false);

        }
        #endregion

    }
}

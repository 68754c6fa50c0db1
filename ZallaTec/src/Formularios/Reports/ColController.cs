using TelneBex.Reports;

namespace ZallaTec.Formularios.Reports
{
    public partial class ColController
    {
        /// <summary>
        /// The "new formula" entry of a column choice form opens the formula form with the same
        /// controller, so accepting the formula adds (or, for an edit, replaces) the column. The
        /// column form is disabled meanwhile, so the type lists the formula form loads do not
        /// reach it; it is enabled again if the formula form closes without a column.
        /// </summary>
        protected void NewFormulaHandler(object sender, NewFormulaEventArgs args)
        {
            ISelectionColumnView columnView = sender as ISelectionColumnView;
            ISelectionColumnView view = frmFormulaChoice.GetInstance();
            view.AddController(this);
            AddView(view);
            if (columnView != null)
                DisableView(columnView);
            m_model.LoadColumnTypes();
            view.SelectColumn((ReportColumn)args.Data);
            frmFormulaChoice.Open();
            DeleteView(view);
            if (columnView != null && m_listView.Contains(columnView))
                EnableView(columnView);
        }
    }
}

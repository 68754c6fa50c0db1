/*
 * Connects a shared IGeneralColumnModel to report column-selection, conditional-formula and
 * column-order views by subscribing view methods to model events and forwarding user actions to
 * the model. Each controller attaches view handlers only to its current model, so replacing the
 * model or a view first unsubscribes the old pairing and then subscribes the new one.
 * OrderController and its subclasses run the dialogs: they create a fresh selection controller,
 * wire it to the model and to a form from GetInstance, load column types, show the form, then
 * disable the view so the reused form stops receiving model events. The Update* controllers edit
 * an existing column instead of adding one, and can open a nested formula dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelneBex.Reports;
using TelneBex.Idioma;
using ZallaTec.Idioma;

namespace ZallaTec.Formularios.Reports
{
    public partial class ColController : ISelColController
    {
        /// <summary>
        /// Model whose events feed every registered view. Assigning through the Model setter moves
        /// no event subscriptions; only AddModel rewires the views.
        /// </summary>
        protected IGeneralColumnModel m_model;

        /// <summary>
        /// Views that receive model events while a model is set. AddView keeps at most one entry
        /// per view, and DisableView leaves the entry in place.
        /// </summary>
        protected List<ISelectionColumnView> m_listView;

        public IGeneralColumnModel Model
        {
            get { return (m_model); }
            set { m_model = value; }
        }

        public ColController()
        {
            m_listView = new List<ISelectionColumnView>();
        }

        /// <summary>
        /// Unsubscribes every listed view from the old model before the swap. Without that step the
        /// old model would keep delegates to the views, keep calling them, and keep them reachable.
        /// </summary>
        public virtual void AddModel(IGeneralColumnModel model)
        {
            if (Model != null)
            {
                foreach (ISelectionColumnView colView in m_listView)
                {
                    Model.onLoadColumnsFromType -= colView.UpdateColumns;
                    Model.onAddTypeList -= colView.UpdateType;
                    Model.onUpdateFormula -= colView.UpdateFormula;
                }
                Model = null;
            }

            Model = model;
            // Views registered before any model existed get their model events here. With an empty
            // list nothing is subscribed, and a later AddView does the wiring.
            if (m_listView.Count != 0)
            {
                foreach (ISelectionColumnView colView in m_listView)
                {
                    Model.onLoadColumnsFromType += colView.UpdateColumns;
                    Model.onAddTypeList += colView.UpdateType;
                    Model.onUpdateFormula += colView.UpdateFormula;
                }
            }
        }

        /// <summary>
        /// The string must be a ReportColumnType member name, for example "Formula", and the match
        /// is case-sensitive. A bad name makes Enum.Parse throw, and the catch turns that into an
        /// error box. An exception from the model, or a null Model, ends up in the same box.
        /// </summary>
        public void LoadColumnsFromType(string type)
        {
            try
            {
                ReportColumnType rcType = (ReportColumnType)Enum.Parse(typeof(ReportColumnType), type);
                Model.LoadColumnsFromType(rcType);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, Miscelanea.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public bool ParseFormula(string formula, string pattern)
        {
            return (m_model.ParseFormula(formula, pattern));
        }

        /// <summary>
        /// A view already in the list is not added again, but EnableView still runs on every call,
        /// so each call subscribes its handlers once more.
        /// </summary>
        public virtual void AddView(ISelectionColumnView view)
        {
            if (!m_listView.Contains(view))
            {
                m_listView.Add(view);
            }
            EnableView(view);
        }

        /// <summary>
        /// onNewFormula is always hooked to the controller. Model events are hooked only when a
        /// model exists; otherwise AddModel wires them later because the view is in the list.
        /// </summary>
        public virtual void EnableView(ISelectionColumnView view)
        {
            view.onNewFormula += NewFormulaHandler;
            if (Model != null)
            {
                Model.onLoadColumnsFromType += view.UpdateColumns;
                Model.onAddTypeList += view.UpdateType;
                Model.onUpdateFormula += view.UpdateFormula;
            }
        }

        /// <summary>
        /// Reverses EnableView without removing the view from m_listView, so a later AddModel call
        /// subscribes this view again.
        /// </summary>
        public virtual void DisableView(ISelectionColumnView view)
        {
            view.onNewFormula -= NewFormulaHandler;
            if (Model != null)
            {
                Model.onLoadColumnsFromType -= view.UpdateColumns;
                Model.onAddTypeList -= view.UpdateType;
                Model.onUpdateFormula -= view.UpdateFormula;
            }
        }

        public virtual void DeleteView(ISelectionColumnView view)
        {
            DisableView(view);
            m_listView.Remove(view);
        }

        /// <summary>
        /// Adds the row to the model and then closes and unregisters every view. All failures end
        /// as one warning box: a missing model gives NotModelFound, and a model exception gives its
        /// message.
        /// </summary>
        public virtual void AddColumn(ReportColumn row)
        {
            string msg = String.Empty;
            if (Model != null)
            {
                // A row named ColumnTypeTexts.NewFormula is skipped silently: the model is not
                // called and no message is shown.
                if (row.Name != ColumnTypeTexts.NewFormula)
                {
                    try
                    {
                        Model.AddColumn(row);
                        // The loop uses while and index 0 because DeleteView removes from
                        // m_listView. A foreach over the same list would throw when the collection
                        // changed. With three views, the loop runs three times until Count reaches
                        // 0.
                        while (m_listView.Count > 0)
                        {
                            m_listView[0].Close();
                            DeleteView(m_listView[0]);
                        }
                    }
                    catch (Exception ex)
                    {
                        msg = ex.Message;
                    }
                }
            }
            else
            {
                msg = Texts.NotModelFound;
            }
            if (msg != string.Empty)
                MessageBox.Show(msg, Texts.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }

    /// <summary>
    /// Pairs one conditional-formula view with the model. Both onUpdateFormula and onAddedCondition
    /// refresh the view through UpdateFormula.
    /// </summary>
    public class ConditionalFormulaController : IConditionalFormulaController
    {
        IGeneralColumnModel m_model;
        private IConditionalFormulaView m_view;

        public IGeneralColumnModel Model
        {
            get { return m_model; }
            set { m_model = value; }
        }

        public IConditionalFormulaView View
        {
            get { return m_view; }
            set { m_view = value; }
        }

        public void AddModel(IGeneralColumnModel model)
        {
            if (Model != null)
            {
                if (View != null)
                {
                    Model.onLoadColumnsFromType -= View.UpdateColumns;
                    Model.onAddTypeList -= View.UpdateType;
                    Model.onUpdateFormula -= View.UpdateFormula; 
                    // The same UpdateFormula handler is attached to two events, so it has to be
                    // removed from each one separately.
                    Model.onAddedCondition -= View.UpdateFormula;
                }
                Model = null;
            }

            Model = model;
            if (View != null)
            {
                Model.onLoadColumnsFromType += View.UpdateColumns;
                Model.onAddTypeList += View.UpdateType;
                Model.onUpdateFormula += View.UpdateFormula;
                Model.onAddedCondition += View.UpdateFormula;
            }
        }

        public void LoadColumnsFromType(string type)
        {
            try
            {
                ReportColumnType rcType = (ReportColumnType)Enum.Parse(typeof(ReportColumnType), type);
                Model.LoadColumnsFromType(rcType);
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, Texts.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public bool ParseFormula(string formula, string pattern)
        {
            return (m_model.ParseFormula(formula, pattern));
        }

        public void AddCondition(ReportCondition condition)
        {
            m_model.AddCondition(condition);
        }

        /// <summary>
        /// Replaces the current view. The old view loses its model subscriptions before the new one
        /// gains them, so only one view is ever wired.
        /// </summary>
        public void AddView(IConditionalFormulaView view)
        {
            if (View != null)
            {
                if (Model != null)
                {
                    Model.onLoadColumnsFromType -= View.UpdateColumns;
                    Model.onAddTypeList -= View.UpdateType;
                    Model.onUpdateFormula -= View.UpdateFormula;
                    Model.onAddedCondition -= View.UpdateFormula;
                }
                View = null;
            }
            View = view;
            if (Model != null)
            {
                Model.onLoadColumnsFromType += View.UpdateColumns;
                Model.onAddTypeList += View.UpdateType;
                Model.onUpdateFormula += View.UpdateFormula;
                Model.onAddedCondition += View.UpdateFormula;
            }
        }

        /// <summary>
        /// Acts only when the given view is the current one; any other view is ignored.
        /// </summary>
        public void DeleteView(IConditionalFormulaView view)
        {
            if (View != null && View == view)
            {
                if (Model != null)
                {
                    Model.onLoadColumnsFromType -= View.UpdateColumns;
                    Model.onAddTypeList -= View.UpdateType;
                    Model.onUpdateFormula -= View.UpdateFormula;
                    Model.onAddedCondition -= View.UpdateFormula;
                }
                View = null;
            }    
        }
    }

    /// <summary>
    /// Column-selection controller that also selects columns in its views when the model reports
    /// columns loaded from the database.
    /// </summary>
    public class CroatianController: ColController
    {

        public override void AddModel(IGeneralColumnModel model)
        {
            if (Model != null)
            {
                foreach (ISelectionColumnView colView in m_listView)
                {
                    Model.onLoadColumnsFromType -= colView.UpdateColumns;
                    Model.onAddTypeList -= colView.UpdateType;
                    Model.onUpdateFormula -= colView.UpdateFormula;                   
                    // The database handler is removed once per listed view, which mirrors the
                    // per-view attach below.
                    Model.onLoadColumnsFromDatabase -= LoadColumnsFromDatabase;
                }
                Model = null;
            }

            Model = model;
            if (m_listView.Count != 0)
            {
                foreach (ISelectionColumnView colView in m_listView)
                {
                    Model.onLoadColumnsFromType += colView.UpdateColumns;
                    Model.onAddTypeList += colView.UpdateType;
                    Model.onUpdateFormula += colView.UpdateFormula;
                    // The handler is attached inside the loop, so with two views it is attached
                    // twice, and each database event then runs LoadColumnsFromDatabase twice.
                    // EnableView does not attach it, so with no views listed at AddModel time it
                    // is never attached.
                    Model.onLoadColumnsFromDatabase += LoadColumnsFromDatabase;
                }
            }        
        }


        /// <summary>
        /// Walks the current m_listView at event time, so every column in args.Columns is passed to
        /// SelectColumn on each registered view, including views added after AddModel.
        /// </summary>
        protected void LoadColumnsFromDatabase(object sender, UpdateReportColumnListEventArgs args)
        {
            foreach (ReportColumn column in args.Columns)
            {
                foreach (ISelectionColumnView view in m_listView)
                {
                    view.SelectColumn(column);
                }
            }
        }

    }

    /// <summary>
    /// Inherits OrderController unchanged, so its dialogs are the frmColumnChoice forms.
    /// </summary>
    public class CroatianOrderController: OrderController
    {        
    }

    /// <summary>
    /// Order controller whose add and edit actions use the formula dialog instead of the column
    /// dialog.
    /// </summary>
    public class FormulaOrderController : OrderController
    {
        /// <summary>
        /// AddView runs before AddModel here. The view enters the list with only onNewFormula
        /// hooked, and AddModel then subscribes its model events, so each handler is attached once.
        /// The column is selected after LoadColumnTypes so the form already has the types loaded
        /// when the column is shown.
        /// </summary>
        public override void EditColumn(int position)
        {
            m_columnSelectionController = new UpdateFormulaColController();
            ReportColumn column = m_model.GetColumn(position);
            ISelectionColumnView view = frmFormulaChoice.GetInstance();
            m_columnSelectionController.AddView(view);
            m_columnSelectionController.AddModel(m_model);
            view.AddController(m_columnSelectionController);
            m_model.LoadColumnTypes();
            view.SelectColumn(column);
            view.ShowDialog();
            // The form instance comes from GetInstance and can be reused. Disabling it after the
            // dialog returns stops it from reacting to model events while it is not shown.
            m_columnSelectionController.DisableView(view);
        }

        /// <summary>
        /// The reverse order of AddModel and AddView gives the same result: AddModel finds no
        /// views, and EnableView inside AddView does the model wiring.
        /// </summary>
        public override void AddColumn()
        {
            ISelectionColumnView view = frmFormulaChoice.GetInstance();
            m_columnSelectionController = new ColController();
            m_columnSelectionController.AddModel(m_model);
            view.AddController(m_columnSelectionController);
            m_columnSelectionController.AddView(view);
            m_model.LoadColumnTypes();
            frmFormulaChoice.Open();
            m_columnSelectionController.DisableView(view);
        }

    }

    /// <summary>
    /// Keeps one OrderColView in step with the model and opens the column-choice dialogs used to
    /// add or edit columns.
    /// </summary>
    public class OrderController : IOrderController
    {
        protected IGeneralColumnModel m_model;
        protected OrderColView m_view;

        /// <summary>
        /// Replaced by a new instance on every AddColumn or EditColumn call.
        /// </summary>
        protected ISelColController m_columnSelectionController;

        public OrderController()
        { }

        /// <summary>
        /// Unhooks the view from the old model, then hooks it to the new one. Added, edited, sorted
        /// and database-loaded column events all update the view.
        /// </summary>
        public void AddModel(IGeneralColumnModel model)
        {
            if (m_model != null)
            {
                if (m_view != null)
                {
                    m_model.onAddColumn -= m_view.AddColumn;
                    m_model.onEditColumn -= m_view.EditColumn;
                    m_model.onSortedColumns -= m_view.UpdateTable;
                    // Sorting and database loading both redraw the whole table through
                    // UpdateTable.
                    m_model.onLoadColumnsFromDatabase -= m_view.UpdateTable;
                }
                m_model = null;
            }

            m_model = model;
            if (m_view != null)
            {
                m_model.onAddColumn += m_view.AddColumn;
                m_model.onEditColumn += m_view.EditColumn;
                m_model.onSortedColumns += m_view.UpdateTable;
                m_model.onLoadColumnsFromDatabase += m_view.UpdateTable;
            }
        }

        /// <summary>
        /// Replaces the single view and moves the four model subscriptions to the new view.
        /// </summary>
        public void AddView(OrderColView view)
        {
            if (m_view != null)
            {
                if (m_model != null)
                {
                    m_model.onAddColumn -= m_view.AddColumn;
                    m_model.onEditColumn -= m_view.EditColumn;
                    m_model.onSortedColumns -= m_view.UpdateTable;
                    m_model.onLoadColumnsFromDatabase -= m_view.UpdateTable;
                }
                m_view = null;
            }
            m_view = view;
            if (m_model != null)
            {
                m_model.onAddColumn += m_view.AddColumn;
                m_model.onEditColumn += m_view.EditColumn;
                m_model.onSortedColumns += m_view.UpdateTable;
                m_model.onLoadColumnsFromDatabase += m_view.UpdateTable;
            }
        }

        /// <summary>
        /// Unhooks and clears the view only when it is the current one.
        /// </summary>
        public void DeleteView(OrderColView view)
        {
            if (m_view != null && m_view == view)
            {
                if (m_model != null)
                {
                    m_model.onAddColumn -= m_view.AddColumn;
                    m_model.onEditColumn -= m_view.EditColumn;
                    m_model.onSortedColumns -= m_view.UpdateTable;
                    m_model.onLoadColumnsFromDatabase -= m_view.UpdateTable;
                }
                m_view = null;
            }
        }

        /// <summary>
        /// Wires a fresh ColController to the shared model and the column-choice form, loads column
        /// types, and opens the form. The view is disabled afterwards so the reused form no longer
        /// follows the model.
        /// </summary>
        public virtual void AddColumn()
        {

            ISelectionColumnView view = frmColumnChoice.GetInstance();
            m_columnSelectionController = new ColController();
            m_columnSelectionController.AddModel(m_model);
            view.AddController(m_columnSelectionController);
            m_columnSelectionController.AddView(view);
            m_model.LoadColumnTypes();
            frmColumnChoice.Open();
            m_columnSelectionController.DisableView(view);
        }

        /// <summary>
        /// Opens the column dialog on the column at the given position through an
        /// UpdateColController, so saving edits the column instead of adding one.
        /// </summary>
        public virtual void EditColumn(int position)
        {
            m_columnSelectionController = new UpdateColController();
            ReportColumn column = m_model.GetColumn(position);            
            ISelectionColumnView view = frmColumnChoice.GetInstance();

            // A formula column may be edited only by a root user or by the user whose Id equals
            // the formula's UserId. Because && short-circuits, column.Formula is read only for
            // formula columns when the user is not root. The exception is thrown before anything
            // is wired and reaches the caller.
            if (column.Info.Type == ReportColumnType.Formula && !ZallaTec.UserInfo.Root &&
                !(ZallaTec.UserInfo.Id == column.Formula.UserId))
                throw new Exception(MessageBoxText.EditFormulaOnlyOwner);
           
            m_columnSelectionController.AddView(view);
            m_columnSelectionController.AddModel(m_model);
            view.AddController(m_columnSelectionController);
            m_model.LoadColumnTypes();
            view.SelectColumn(column);
            view.ShowDialog();
            m_columnSelectionController.DisableView(view);
        }

        public void DeleteColumn(ReportColumn column)
        {
            m_model.RemoveColumn(column);
        }

        /// <summary>
        /// Any exception from the model is shown in an error box and not rethrown. SortDownColumn
        /// works the same way.
        /// </summary>
        public void SortUpColumn(int position)
        {
            try
            {
                m_model.SortUpColumn(position);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Texts.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public void SortDownColumn(int position)
        {
            try
            {
                m_model.SortDownColumn(position);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Texts.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Cancel, CancelIfUnsaved and Apply pass straight to the model, with no null check on
        /// m_model.
        /// </summary>
        public void Cancel()
        {
            m_model.CancelChanges();
        }

        public void CancelIfUnsaved()
        {
            m_model.CancelIfUnsaved();           
        }
        
        public void Apply()
        {
            m_model.ApplyChanges();
        }   
        
    }

    /// <summary>
    /// Selection controller for editing. Confirming a row calls Model.EditColumn instead of
    /// Model.AddColumn.
    /// </summary>
    public class UpdateColController : ColController
    {
        public override void AddColumn(ReportColumn row)
        {
            if (Model != null)
            {
                if (row.Name != ColumnTypeTexts.NewFormula)
                {
                    try
                    {
                        Model.EditColumn(row);
                        // The views are closed but stay registered. The list does not change here,
                        // so foreach is safe.
                        foreach (ISelectionColumnView colView in m_listView)
                        {
                            colView.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Texts.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            else
            {
                // Unlike the base class, a missing model is shown with an Error title and the Hand
                // icon.
                MessageBox.Show(Texts.NotModelFound, Texts.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Also hooks onEditFormula so the user can open the formula dialog from this view. Neither
        /// DisableView nor the base DeleteView removes this hook.
        /// </summary>
        public override void AddView(ISelectionColumnView view)
        {
            base.AddView(view);
            view.onEditFormula += EditFormulaHandler;
        }
        

        /// <summary>
        /// Opens the formula form under this same controller. The column-choice form is disabled
        /// while the formula form is open, so only the formula form reacts to model events. The
        /// formula form is disabled again once Open returns.
        /// </summary>
        protected virtual void EditFormulaHandler(object sender, EditFormulaEventArgs args)
        {
            ISelectionColumnView view = frmFormulaChoice.GetInstance();
            view.AddController(this);
            AddView(view);
            DisableView(frmColumnChoice.GetInstance());
            m_model.LoadColumnTypes();
            view.SelectColumn(args.Formula);
            frmFormulaChoice.Open();
            DisableView(view);
        }
    }

    /// <summary>
    /// Same editing flow as UpdateColController, but the nested dialog uses the Croatian formula
    /// and column forms.
    /// </summary>
    public class UpdateCroatianColController : UpdateColController
    {        
        protected override void EditFormulaHandler(object sender, EditFormulaEventArgs args)
        {
            ISelectionColumnView view = frmCroatianFormulaChoice.GetInstance();
            view.AddController(this);
            AddView(view);
            DisableView(frmCroatianColumnChoice.GetInstance());
            m_model.LoadColumnTypes();
            view.SelectColumn(args.Formula);
            frmCroatianFormulaChoice.Open();
            DisableView(view);
        }
    }
    
    /// <summary>
    /// Editing controller used by the formula dialog. Its nested formula form is opened without
    /// disabling any column-choice form.
    /// </summary>
    public class UpdateFormulaColController : ColController
    {       

        public override void AddColumn(ReportColumn row)
        {
            if (Model != null)
            {
                if (row.Name != ColumnTypeTexts.NewFormula)
                {
                    try
                    {
                        Model.EditColumn(row);
                        foreach (ISelectionColumnView colView in m_listView)
                        {
                            colView.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Texts.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            else
            {
                MessageBox.Show(Texts.NotModelFound, Texts.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }


        public override void AddView(ISelectionColumnView view)
        {
            base.AddView(view);
            view.onEditFormula += EditFormulaHandler;
        }

        /// <summary>
        /// Removes the onEditFormula hook that AddView added, after the base method unhooks and
        /// unregisters the view.
        /// </summary>
        public override void DeleteView(ISelectionColumnView view)
        {
            base.DeleteView(view);
            view.onEditFormula -= EditFormulaHandler;
        }

        /// <summary>
        /// Loads column types before selecting the formula so the form can show it.
        /// DisableColumnTypes is called with false before the form opens, and the view is disabled
        /// after Open returns.
        /// </summary>
        private void EditFormulaHandler(object sender, EditFormulaEventArgs args)
        {
            ISelectionColumnView view = frmFormulaChoice.GetInstance();
            view.AddController(this);
            AddView(view);
            m_model.LoadColumnTypes();
            view.SelectColumn(args.Formula);
            view.DisableColumnTypes(false);
            frmFormulaChoice.Open();
            DisableView(view);
        }

       
    }

}

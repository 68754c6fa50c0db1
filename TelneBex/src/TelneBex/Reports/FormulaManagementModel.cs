/*
 * Keeps an in-memory list of report formulas in step with the company's formula tables.
 * LoadAllFormulasFromDatabase replaces m_columnList with the formulas the current user may see.
 * AddColumn, EditColumn and RemoveColumn each pair a database write with a change to that list.
 * When the write fails, the list change is undone or skipped and an exception is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DB.Exceptions;
using TelneBex.Idioma;
using Utils;
using IL = Library.ExtensionMethods;

namespace TelneBex.Reports
    {
    #region FormulaManagementModel
    public class FormulaManagementModel : GeneralColumnModel
        {
        public FormulaManagementModel(string companyId, string ownerId)
            : base(companyId, ownerId)
            {}
        
        protected override int MaxColumns
            {
            get
                {
                return 1000;
                }
            }
        
        /// <summary>
        /// The column is appended in memory first and saved afterwards. If saving throws, the last
        /// list entry is removed and the list is re-sorted before the same exception is rethrown.
        /// </summary>
        public override void AddColumn(ReportColumn column)
            {
            base.AddColumn(column);
            try
                {
                this.SaveColumn(column, true);
                }
            catch
                {
                // base.AddColumn appended its own copy of the column, with its Order, last.
                if (this.m_columnList != null)
                    {
                    this.m_columnList.RemoveAt(this.m_columnList.Count - 1);
                    OnSortedColumns(this.m_columnList);
                    }
                throw;
                }
            }
        
        /// <summary>
        /// An empty formula name is replaced by the column name. SaveFormula's result becomes
        /// column.Info.Value, and an empty result counts as failure: the transaction is rolled back
        /// and the database error description is thrown; any other result is committed.
        /// </summary>
        private void SaveColumn(ReportColumn column, bool newRecord)
            {
            BD.IDB dbBT = BD.IDB.Create();

            if (String.IsNullOrEmpty(column.Formula.Name))
                column.Formula.Name = column.Name;

            column.Info.Value = this.SaveFormula(dbBT, String.Empty, column.Formula, m_companyId, newRecord);
            if (column.Info.Value != String.Empty)
                dbBT.CommitTransaction();
            else
                {
                dbBT.RollbackTransaction();
                throw new DatabaseConnectionErrorException(BD.IDB.Err.Description);
                }
            }
        
        /// <summary>
        /// Saving comes before base.EditColumn, so if SaveColumn throws, the in-memory column stays
        /// unedited.
        /// </summary>
        public override void EditColumn(ReportColumn column)
            {
            this.SaveColumn(column, false);
            base.EditColumn(column);
            }
        
        public override List<ReportColumn> LoadAllFormulasFromDatabase()
            {
            BD.IDB dbFormulas;
            ReportColumn col1;
            string sql;

            List<ReportColumn> formulas = new List<ReportColumn>();

            dbFormulas = BD.IDB.Create();
            // Root users get every formula whose Tipo is not Logic. Other users get only the
            // formulas whose Id is listed for m_ownerId in the visibility table, with quotes
            // doubled and a null owner treated as an empty id.
            if (ZallaTec.UserInfo.Root)
                sql = String.Format("SELECT * FROM LISTADOS_FOR{0} WHERE Tipo <> 'Logic'", m_companyId);
            else
                sql = String.Format("SELECT * FROM LISTADOS_FOR{0} WHERE Tipo <> 'Logic' AND Id IN (SELECT IdConfiguracion FROM FORMULAS_VISIBILIDAD{0} WHERE IdUsuario = '{1}')",
                                        m_companyId, (m_ownerId ?? String.Empty).Replace("'", "''"));
            dbFormulas.Query(sql);

            // Rows are numbered from 1 in read order, so the third row read gets Order 3. Each row
            // becomes a Formula column with an empty name, the row Id in Info.Value and an
            // Arithmetic formula.
            int order = 1;
            while (dbFormulas.Read())
                {
                col1 = new ReportColumn();
                col1.Order = order;
                col1.Info.Type = ReportColumnType.Formula;
                col1.Name = String.Empty;
                col1.Info.Value = (dbFormulas.GetString("Id"));
                col1.Formula = CreateFormula(dbFormulas.GetString("Id"), dbFormulas.GetString("Nombre"), ReportFormulaType.Arithmetic);
                order++;
                formulas.Add(col1);
                }
            // On a read error the method throws before m_columnList is replaced, leaving the
            // previous list in place.
            dbFormulas.CloseReader();

            if (dbFormulas.HasErrors)
                throw new Exception("Error reading formulas from database");

            this.m_columnList = formulas;
            OnLoadColumnsFromDatabase(m_columnList);

            return this.m_columnList;
            }
        
        public override void RemoveColumn(ReportColumn column)
            {
            BD.IDB dbDelFormula = BD.IDB.Create();
            bool bOperationOk;

            // Runs three deletes in one transaction: the formula row, its rows keyed by IdFormula,
            // and report columns whose Valor is the formula id. Each later delete runs only if the
            // earlier ones succeeded.
            bOperationOk = dbDelFormula.TransactionDelete(
                                $"LISTADOS_FOR{m_companyId}",
                                $"Id = '{column.Formula.FormulaId}'");

            if (bOperationOk)
                bOperationOk = dbDelFormula.TransactionDelete(
                                    $"LISTADOS_FOR_COL{m_companyId}",
                                    $"IdFormula = '{column.Formula.FormulaId}'");

            if (bOperationOk)
                bOperationOk = dbDelFormula.TransactionDelete(
                                    $"LISTADOS_COLUMNAS{m_companyId}",
                                    $"Valor = '{column.Formula.FormulaId}'");

            // The formula leaves the in-memory list before the commit. If any delete failed,
            // memory is untouched, the transaction is rolled back and the error is thrown.
            if (bOperationOk)
                {
                RemoveFormula(column);
                dbDelFormula.CommitTransaction();
                }
            else
                {
                dbDelFormula.RollbackTransaction();
                throw new DatabaseConnectionErrorException(BD.IDB.Err.Description);
                }
            }
        
        /// <summary>
        /// Does nothing when the list is null or no entry has the column's FormulaId. Otherwise it
        /// removes the first match and passes the removed column's Order to RefactorPositions.
        /// </summary>
        protected void RemoveFormula(ReportColumn column)
            {
            if (this.m_columnList != null)
                {
                int pos = this.FindColumn(column.Formula.FormulaId);
                if (pos >= 0)
                    {
                    this.m_columnList.RemoveAt(pos);
                    RefactorPositions(column.Order);
                    }
                }
            }
        
        /// <summary>
        /// Linear scan that stops at the first entry whose FormulaId matches and returns its index,
        /// or -1 if none matches. It needs a non-null m_columnList, which RemoveFormula checks
        /// first.
        /// </summary>
        protected int FindColumn(long formulaId)
            {
            bool found;
            int foundPos;

            foundPos = -1;
            found = false;
            for (int i = 0; i < this.m_columnList.Count && !found; i++)
                {
                if (m_columnList[i].Formula.FormulaId == formulaId)
                    {
                    found = true;
                    foundPos = i;
                    }
                }
            return foundPos;
            }
        }
    #endregion
    }

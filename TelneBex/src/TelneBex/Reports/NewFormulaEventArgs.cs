/*
 * Event data wrapping one untyped object, set at construction and exposed read-only through Data.
 */
namespace TelneBex.Reports
{
    using System;

    public class NewFormulaEventArgs : EventArgs
    {
        private object m_data;

        public NewFormulaEventArgs(object data)
        {
            this.m_data = data;
        }

        public object Data
        {
            get { return m_data; }
        }
    }
}

/*
 * Event data carrying a list of ViewColumnType values. The constructor's list is stored as the
 * same reference, so handlers share it with the raiser.
 */
namespace TelneBex.Reports
{
    using System;
    using System.Collections.Generic;

    public class UpdateColumnTypeListEventArgs : EventArgs
    {
        private List<ViewColumnType> m_types;

        public List<ViewColumnType> Types
        {
            get { return m_types; }
        }

        public UpdateColumnTypeListEventArgs(List<ViewColumnType> typeList)
        {
            this.m_types = typeList;
        }
    }
}

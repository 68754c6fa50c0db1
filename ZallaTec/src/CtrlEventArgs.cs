/*
 * Event data carrying one visibility flag, set by the constructor and writable afterwards.
 */
using System;

namespace ZallaTec
{
    public class CtrlEventArgs:EventArgs
    {
        public CtrlEventArgs(bool bVisibility)
        {
            m_bVisibility = bVisibility;
        }

        /// <summary>
        /// The constructor argument always replaces this true initializer.
        /// </summary>
        bool m_bVisibility = true;

        public bool CtrlVisibility
        {
            get { return m_bVisibility; }
            set { m_bVisibility = value; }
        }
    }
}

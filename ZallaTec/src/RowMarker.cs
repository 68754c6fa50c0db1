/*
 * Keeps a current index cycling through the inclusive From..To range, wrapping at either end when
 * stepped forward or back.
 */
using System.Windows.Forms;

namespace ZallaTec
{
    public class RowMarker
    {
        private int m_nFrom = -1;
        private int m_nTo = -1;
        private int m_nCurrent = -1;

        public int From
        {
            get { return m_nFrom; }
            set { m_nFrom = value; }
        }

        public int To
        {
            get { return m_nTo; }
            set { m_nTo = value; }
        }

        public int Current
        {
            get { return m_nCurrent; }
            set { m_nCurrent = value; }
        }

        public int Next()
        {
            // Steps past To wrap back to From: with From 2, To 4 and Current 4, Next returns 2.
            if (m_nCurrent + 1 > m_nTo)
            {
                m_nCurrent = m_nFrom;
            }
            else
            {
                m_nCurrent++;
            }

            return m_nCurrent;
        }

        public int Previous()
        {
            // Mirrors Next: with From 2, To 4 and Current 2, Previous returns 4.
            if (m_nCurrent - 1 < m_nFrom)
            {
                m_nCurrent = m_nTo;
            }
            else
            {
                m_nCurrent--;
            }

            return m_nCurrent;
        }
    }
}

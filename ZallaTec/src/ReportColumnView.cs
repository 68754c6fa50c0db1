/*
 * Holds one report column's display state: a name, a definition string and a visibility flag, each
 * set by the constructor and changeable through its property.
 */
namespace ZallaTec
{
    public class ReportColumnView
    {
        private string m_szName;
        private string m_szDef;
        private bool m_bIsVisible;

        /// <summary>
        /// Stores the arguments exactly as given, with no null or empty checks.
        /// </summary>
        public ReportColumnView ( string szName, string szDef, bool bIsVisible )
        {
            m_szName = szName;
            m_szDef = szDef;

            m_bIsVisible = bIsVisible;
        }

        public string Name 
        { 
            get { return m_szName; } 
            set { m_szName = value; } 
        }

        public string Definition 
        { 
            get { return m_szDef; } 
            set { m_szDef = value; } 
        }

        public bool IsVisible 
        { 
            get { return m_bIsVisible; } 
            set { m_bIsVisible = value; } 
        }

    }

}

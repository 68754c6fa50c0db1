/*
 * Holds one access group: an id, a description and the ids of its time slots. The constructor
 * creates the slot collection, so Slots is not null unless it is replaced. Find locates a group by
 * id in an array, and ToString joins the id and description.
 */
using System.Collections.Specialized;


namespace CommonData.AccessSettings
{
    public class AccessGroup
    {
        public AccessGroup()
        {
            m_szSlots = new StringCollection();
        }

        public string Id
        {
            get { return m_szId; }
            set { m_szId = value; }
        }

        public string Description
        {
            get { return m_szDesc; }
            set { m_szDesc = value; }
        }

        public StringCollection Slots
        {
            get { return m_szSlots; }
            set { m_szSlots = value; }
        }

        private StringCollection m_szSlots = null;
        private string m_szId = null;
        private string m_szDesc = null;

        /// <summary>
        /// Returns the index of the first group whose Id equals szGroup (ordinal, case-sensitive),
        /// or -1 when none does or the array is empty.
        /// </summary>
        public static int Find(string szGroup, AccessGroup[] groups)
        {
            int nIndex = -1;
            for (int i = 0; i < groups.Length; i++)
            {
                if (groups[i].Id == szGroup)
                {
                    nIndex = i;
                    break;
                }
            }
            return nIndex;
        }
        public override string ToString()
        {
            return $"{m_szId}-{m_szDesc}";
        }
    }
}

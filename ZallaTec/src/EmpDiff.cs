/*
 * Holds one compared employee record: an id, a name, two existence flags and a table of named
 * fields whose values differ between the device and the database. AddDiff records a field's pair
 * of values and GetDiff reads it back as a Pair, or null when that field was never recorded.
 */
using System.Collections.Generic;
using System.Web.UI;

namespace ZallaTec {
    class EmpDiff {
        /// <summary>
        /// Starts true, so a record counts as present in the device unless a caller clears it.
        /// </summary>
        private bool m_bExistInDev = true;
        private bool m_bUsrExists;
        private string m_szId;
        private string m_szName;

        /// <summary>
        /// Each value is a two-element array: index 0 holds the device value and index 1 the
        /// database value.
        /// </summary>
        private Dictionary<string, string[]> m_devToDbDiffs = new Dictionary<string, string[]>();

        internal EmpDiff() { }

        internal EmpDiff(bool bUsrExists) {
            this.m_bUsrExists = bUsrExists;
        }

        internal bool UserExists {
            get { return this.m_bUsrExists; }
            set { this.m_bUsrExists = value; }
        }

        internal bool UserExistInDevice {
            get { return this.m_bExistInDev; }
            set { this.m_bExistInDev = value; }
        }

        internal string Name {
            get { return this.m_szName; }
            set { this.m_szName = value; }
        }

        internal string Id {
            get { return this.m_szId; }
            set { this.m_szId = value; }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if this name was already added, so each field
        /// can be recorded once per instance.
        /// </summary>
        internal void AddDiff(string szName, string szDevVal, string szDbVal) {
            this.m_devToDbDiffs.Add(szName, new string[] { szDevVal, szDbVal });
        }

        /// <summary>
        /// Pair.First is the device value and Pair.Second the database value; an unknown name
        /// yields null, not an empty pair.
        /// </summary>
        internal Pair GetDiff(string szName) {
            Pair oPair = null;
            string[] szDiffs = null;
            if (this.m_devToDbDiffs.TryGetValue(szName, out szDiffs)) {
                oPair = new Pair(szDiffs[0], szDiffs[1]);
            }
            return oPair;
        }
    }
}

/*
 * Carries the fixed description of one table (its name, version, system flag, group and columns)
 * and can find the entry listed just before it in a sequence of such descriptions.
 */
using System.Collections.Generic;
using System.Linq;

namespace BD {
    public class DBTableName {
        private string m_tableName;
        private double m_nameVersion;
        private bool m_isSystemtable;
        private DbGroup m_databaseGroup;
        private List<DBColumn> m_columns;

        public DBTableName(string name, double version, bool isSystemTable, DbGroup databaseGroup,
                params DBColumn[] columns) {
            m_tableName = name;
            m_nameVersion = version;
            m_isSystemtable = isSystemTable;
            m_databaseGroup = databaseGroup;

            // Passing null for the columns gives an empty list, so Columns is never null; callers
            // receive this same list, so their changes persist.
            m_columns = columns?.ToList() ?? new List<DBColumn>();
        }

        public string Name => m_tableName;

        public double Version => m_nameVersion;

        public bool IsSytemTable => m_isSystemtable;

        public DbGroup DatabaseGroup => m_databaseGroup;

        public List<DBColumn> Columns => m_columns;

        /// <summary>
        /// The name that stands before this one in <paramref name="names"/>, or null for the first.
        /// </summary>
        public DBTableName Anterior(IList<DBTableName> names) {
            // With no Equals override, a list lookup matches by reference; an absent entry (-1)
            // and the first entry (0) both return null. Example: for [A, B, C], C gives B.
            int index = names.IndexOf(this);
            return index > 0 ? names[index - 1] : null;
        }
    }
}

/*
 * Describes one column of a table definition: its type, size, default, nullability, primary-key
 * and index membership, substitution targets, and the version data exposed through the two
 * versioning interfaces.
 */
using DB;
using DB.Clases;
using System.Collections.Generic;

namespace BD
{
    public struct NSDBColumn : IVersionable, IObsoletedVersionable
    {
        public int? Order;
        public bool IsPrimaryKey;
        public string Name;
        public DbType DataType;
        public int Length;
        public object DefaultValue;
        public bool IsNotNull;
        public List<string> Indexes;
        public bool IsIndex
        {
            get { return Indexes != null && Indexes.Count > 0; }
        }

        /// <summary>
        /// True for a primary-key column even when Indexes is null or empty, because IsIndex counts
        /// only named indexes.
        /// </summary>
        public bool AnyIndex
        {
            get { return IsPrimaryKey || IsIndex; }
        }

        public string SubtitutedField;
        public string SubtitutedTable;

        public double CurrentVersion
        {
            get;
            set;
        }

        public double ObsoletedInVersion
        {
            get;
            set;
        }

        public bool IsObsolete
        {
            get;
            set;
        }

        public NSUpdateMethod BeforeUpdateMethod;
        public NSUpdateMethod AfterUpdateMethod;
    }
}

/*
 * Holds the definition of one database column: name, type, length, default, nullability, key and
 * index lists, version data and delegate hooks. When IDB.CurrentServer is Oracle, Name and
 * SubtitutedField are passed through LimitTo with a limit of 30 as they are assigned. ToString
 * joins flags, name, type and version into one text.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data;

using Shared.Common;
using Shared.Common.Extensions;
using ExtensionMethods;
using DB.Clases;

namespace BD
{
    /// <summary>
    /// As a struct, assigning a DBColumn copies its fields, but the Indexes and IndexesIncludes
    /// lists stay shared references.
    /// </summary>
    public struct DBColumn: IObsoletedVersionable, IVersionable
    {
		const int MaxOracleObjectLenght = 30;
		string m_name;
		/// <summary>
		/// The server is checked at assignment time, so a name set before switching to Oracle is
		/// stored unchanged.
		/// </summary>
		public string Name { get { return m_name; } set{if(IDB.CurrentServer == ServerType.Oracle) m_name = value.LimitTo(MaxOracleObjectLenght); else m_name = value;} }
		string m_subtitutedField;
		public string SubtitutedField { get { return m_subtitutedField; } set { if(IDB.CurrentServer == ServerType.Oracle) m_subtitutedField = value.LimitTo(MaxOracleObjectLenght); else m_subtitutedField = value;} }
		public int? Order;
		public bool IsPrimaryKey;
		public DbType DataType;
		public int Length;
		public object DefaultValue;
		public bool IsNotNull;
		/// <summary>
		/// A null list and an empty list both give false.
		/// </summary>
		public bool IsIndex { get { return Indexes != null && Indexes.Count > 0; } }
		public List<string> Indexes;
		public bool AnyIndex { get { return IsPrimaryKey || IsIndex; } }
		public bool HasIndexIncludes { get { return IndexesIncludes != null && IndexesIncludes.Count > 0; } }
		public List<string> IndexesIncludes;
        public double CurrentVersion { get; set; }
		public double ObsoletedInVersion { get; set; }
		public bool IsObsolete { get; set; }
		public string SubtitutedTable;
		public UpdateMethod BeforeUpdateMethod;
		public UpdateMethod AfterUpdateMethod;
		public TransformMethod Transform;
		public CorrectDataMethod CorrectData;

		public override string ToString()
		{
			// The format "0.0##" keeps one to three decimals: 2 gives "2.0" and 1.25 gives "1.25".
			string objName = (IsObsolete ? $"OIV {ObsoletedInVersion:0.0##}" : $"{CurrentVersion:0.0##}").IfNullAndQuoted()?? "";
			string isNotNull = IsNotNull.IfNullAndQuoted("NOT NULL", "")?? "";
			string isPrimary = IsPrimaryKey.IfNullAndQuoted("PK", "")?? "";
			string nameDef = Name.IfNullAndQuoted()?? "";
			string typeDef = DataType.ToString().IfNullAndQuoted()?? "";
			return isPrimary + isNotNull + nameDef + typeDef + objName;
		}
	}
}

/*
 * Collects small value types used across the application: code limits, a named checkbox column
 * with a factory, id-and-description records for centers, departments, day types, accumulators and
 * profiles, and an incident-to-accrual link. Most records render as "id - description" through a
 * format string filled with Id and Description.
 */
using System;
using System.Drawing.Imaging;
using System.Data.SqlClient;
using System.Collections.Generic;
using NorreTra;

namespace BrabeTro
{
    public class Constant
    {
        private static int m_codeMax = 999999;
        private static int m_visitorsMax = 10000;

        public static int CodeMax { get { return m_codeMax; } }
        public static int VisitorsMax { get { return m_visitorsMax; } }
        /// <summary>
        /// With the limits above this is 999999 - 10000 = 989999.
        /// </summary>
        public static int VisitorStart { get { return m_codeMax - m_visitorsMax; } }
    }

    public struct CheckColumn
    {
        public string Name;
        public bool Checked;

        public CheckColumn(string szName, bool bChecked)
        {
            Name = szName;
            Checked = bChecked;
        }

        /// <summary>
        /// Skips null or empty names but reads the flag at the same index, so viewFlags must be at
        /// least as long as names. For names {"A", "", "B"} and flags {true, false, false}, the
        /// result has two items: A checked and B unchecked.
        /// </summary>
        public static CheckColumn[] CreateCheckColumns(string[] names, bool[] viewFlags)
        {
            List<CheckColumn> list = new List<CheckColumn>();
            for (int i = 0; i < names.Length; i++)
            {
                if(!string.IsNullOrEmpty(names[i]))
                    list.Add(new CheckColumn(names[i], viewFlags[i]));
            }

            return list.ToArray();
        }

    }

    public struct Center
    {
        public string Id;
        public string Description;

        public Center(string szId, string szDesc)
		{
			Id = szId;
			Description = szDesc;
		}

		public override string ToString()
		{
			return ToString("{0} - {1}");
		}

		/// <summary>
		/// Placeholder {0} receives Id and {1} Description, so a format of "{1} ({0})" would put
		/// the description first.
		/// </summary>
		public string ToString(string szFormat)
		{
			return String.Format(szFormat, Id, Description);
		}
    }

    public struct Department
    {
        public string Id;
        public string Description;

        public Department(string szId, string szDesc)
		{
			Id = szId;
			Description = szDesc;
		}

		public override string ToString()
		{
			return ToString("{0} - {1}");
		}

		public string ToString(string szFormat)
		{
			return String.Format(szFormat, Id, Description);
		}
    }

    public struct DayTypeInfo
    {
        public string Id;
        public string Description;
        public bool IsWorking;

        public DayTypeInfo(string szId, string szDesc, bool bWorking)
		{
			Id = szId;
			Description = szDesc;
            IsWorking = bWorking;
		}

		public override string ToString()
		{
			return ToString("{0} - {1}");
		}

        /// <summary>
        /// Also passes IsWorking as {2}, which the default format does not use; this overload is
        /// private, so only ToString() reaches it.
        /// </summary>
        private string ToString(string szFormat)
        {
            return String.Format(szFormat, Id, Description, IsWorking);
        }
    }

    public struct Accumulator
    {
        public string Id;
        public string Description;

        public Accumulator(string szId, string szDesc)
        {
            Id = szId;
            Description = szDesc;
        }

        public override string ToString()
        {
            return ToString("{0} - {1}");
        }

        private string ToString(string szFormat)
        {
            return String.Format(szFormat, Id, Description);
        }
    }

    public struct Profile {
        public string Id;
        public string Description;

        public Profile(string szId, string szDesc) {
            Id = szId;
            Description = szDesc;
        }
    }

    // Usada por ConfigIncidents
    public struct EventAccrual{
        public string IncidentId;
        public string AccrualId;
        public int Operation;

        public EventAccrual(string szIncident, string szAccrual, int nOperation) {
            IncidentId = szIncident;
            AccrualId = szAccrual;
            Operation = nOperation;
        }
    }
}

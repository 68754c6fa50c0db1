/*
 * Holds one incident definition as settable properties over private fields, with no checks: id,
 * description, an integer type, flags for opening doors, valuing, logging, allowing punches and
 * extending, and a maximum day count.
 */
using System;

namespace BrabeTro
{
    public class IncidentDb
    {
        private string m_szId;
        private string m_szDesc;
        private bool m_bOpensDoor;
        private int m_nType;
        private bool m_bValued;
        private bool m_bGenerateLog;
        private bool m_bAllowPunch;
        private bool m_bExtensible;
        /// <summary>
        /// Any int is accepted; it is not tied to the Extensible flag here.
        /// </summary>
        private int m_nMaxDays;
		public string Id { get { return m_szId; }set { m_szId = value; } }
		public string Description { get { return m_szDesc; }set { m_szDesc = value; } }
		public bool OpensDoor { get { return m_bOpensDoor; }set { m_bOpensDoor = value; } }
		public int Type { get { return m_nType; } set { m_nType = value; } }
		public bool GenerateLog { get { return m_bGenerateLog; }set { m_bGenerateLog = value; } }
		public bool AllowPunch { get { return m_bAllowPunch; } set { m_bAllowPunch = value; } }
		public bool Extensible { get { return m_bExtensible; }set { m_bExtensible = value; } }
		public bool Valued { get { return m_bValued; } set { m_bValued = value; } }
		public int MaxDays { get { return m_nMaxDays; }set { m_nMaxDays = value; } }
    }
}

/*
 * Represents an area with an id, a description and a list of terminal entries. The id is
 * zero-padded whenever it is set, and ToString renders "id - description".
 */
using System;
using System.Collections.Specialized;

namespace BrabeTro
{
	public class Area
	{
		private string              m_szId;
		private string              m_szDesc;
		private StringCollection 	m_szTerminals;		// "IdTerminal\tModel\tIsDigifinger"
			
		public Area(string szId, string szDesc)
		{
            // Null or empty ids are kept as they are. Others are left-padded with '0' to the
            // configured area id length, so with a length of 4, "7" becomes "0007", and a longer
            // id is not cut.
            m_szId = (szId == null || szId == "") ? szId : szId.PadLeft(CommonData.CodeLenghts.CodeLengths.AreaId, '0');
			m_szDesc =  szDesc;
			m_szTerminals = new StringCollection();
		}
		
		/// <summary>
		/// Leaves id and description null; only the terminal list is created.
		/// </summary>
		public Area()
		{
			m_szTerminals = new StringCollection();
		}
		
		public static Area Empty
		{
			get
			{
				return new Area(String.Empty, String.Empty);	
			}
		}
		
		public string Description
		{
			get{ return  m_szDesc; }
			set{ m_szDesc = value;}
		}
		
		public string Id
		{
			get							{ return  m_szId; }
			set							{ m_szId = (value == null || value == "") ? value : value.PadLeft(CommonData.CodeLenghts.CodeLengths.AreaId, '0'); }
		}
		
		public StringCollection Terminals
		{
			get							{ return  m_szTerminals; }
			set 						{ m_szTerminals = value; }
		}
		
		public override string ToString()
        {
            return String.Format("{0} - {1}", m_szId, m_szDesc );
        }
		
		/// <summary>
		/// The argument must not be null, because the call goes straight to its ToString.
		/// </summary>
		public static string AreaToString(Area a)
		{
			return a.ToString();
		}
	}
}

/*
 * Records the outcome of one device operation: the device, the order, a LogMessage, counters for
 * new, ignored, updated, invalid and miscellaneous data, a time and a company. Each of the three
 * constructors gives the log a new Guid Id.
 */
using System;
using Communication.DeviceClasses;
using NorreTra.Communication;

namespace Communication.DeviceClasses
{
    /// <summary>
    /// Represents a terminal log
    /// </summary>
    public class TerminalLog
    {
        #region attributes

        /// <summary>
        /// Device ID
        /// </summary>
        public string DeviceId;

        /// <summary>
        /// Order
        /// </summary>
        public Orders order;

        /// <summary>
        /// Log message
        /// </summary>
        public LogMessage messageId;
        /// <summary>
        /// New Data
        /// </summary>
        public int newData;
        /// <summary>
        /// Ignored Data
        /// </summary>
        public int ignored;
        /// <summary>
        /// Updated
        /// </summary>
        public int updated;
        /// <summary>
        /// Invalid Data
        /// </summary>
        public int invalid;
        /// <summary>
        /// Miscellaneous
        /// </summary>
        public int misc;

        public DateTime DateAndTime;
        public string CompanyId;
        public Guid Id;
        #endregion

        #region Contructor

        public TerminalLog(string szDevId, Orders ord, LogMessage msg, int nNewData,int nIgnored, int nUpdated, int nInvalid, int nMisc, DateTime date, string szCompanyId)
        {
            DeviceId = szDevId;
            order = ord;
            messageId = msg;       
            newData = nNewData;
            ignored = nIgnored;
            updated = nUpdated;
            invalid = nInvalid;
            misc = nMisc;
            DateAndTime = date;
            CompanyId = szCompanyId;
            // A new Guid on every construction, so two logs built from identical arguments still
            // have different Ids.
            Id = Guid.NewGuid();
        }
     
      /// <summary>
      /// Forwards to the full constructor with CompanyId set to null.
      /// </summary>
      public TerminalLog( string szDevId, Orders ord, LogMessage msg, int nNewData,int nIgnored, int nUpdated, int nInvalid, int nMisc, DateTime date    ) :
      this( szDevId, ord, msg, nNewData, nIgnored, nUpdated, nInvalid, nMisc, date, null )
      {
         
      }
        /// <summary>
        /// Leaves every counter at 0, DeviceId and CompanyId null, DateAndTime at
        /// DateTime.MinValue, and the order and message at their enum defaults; for LogMessage that
        /// is Empty, its first member.
        /// </summary>
        public TerminalLog()
        {
           Id = Guid.NewGuid();
        }
        #endregion
    }
}

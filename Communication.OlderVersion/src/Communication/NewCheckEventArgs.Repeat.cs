/*
 * Immutable carrier for one punch: user id, date, time, NorreTra.Event, device id and in/out mode.
 * All are set once in the constructor and exposed through getter-only properties.
 */
using System;
using NorreTra;

namespace Communication
{
    public class NewCheckEventArgs
    {
        private string _userId;
        private DateTime _date;
        private TimeSpan _time;
        private NorreTra.Event _event;
        private string _deviceId;
        private int _inOutMode;

        /// <summary>
        /// The parameter named petition becomes Event; every value is stored as given, with no
        /// checks, so nulls pass straight through.
        /// </summary>
        public NewCheckEventArgs(string userId, DateTime date, TimeSpan time, NorreTra.Event petition, string deviceId, int inOutMode)
        {
            _userId = userId;
            _date = date;
            _time = time;
            _event = petition;
            _deviceId = deviceId;
            _inOutMode = inOutMode;
        }

        public string UserId
        {
            get { return _userId; }
        }

        public DateTime Date
        {
            get { return _date; }
        }

        public TimeSpan Time
        {
            get { return _time; }
        }

        public NorreTra.Event Event
        {
            get { return _event; }
        }

        public string DeviceId
        {
            get { return _deviceId; }
        }

        public int InOutMode
        {
            get { return _inOutMode; }
        }
    }
}

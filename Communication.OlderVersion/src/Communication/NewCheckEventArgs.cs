/*
 * Immutable event data for one clock record: user ID, date, time, Event value, device ID and an
 * in/out mode number. All of them are set in the constructor and read through get-only properties.
 */
using System;
using NorreTra;

namespace Communication
{
    public class NewCheckEventArgs 
    {
        private string _userId;
        public string UserId
        {
            get { return _userId; }
        }
        private DateTime _date;
        public DateTime Date
        {
            get { return _date; }
        }
        private TimeSpan _time;
        public TimeSpan Time
        {
            get { return _time; }
        }
        private Event _event;
        public Event Event
        {
            get { return _event; }
        }
        private string _deviceId;
        public string DeviceId
        {
            get { return _deviceId; }
        }
        /// <summary>
        /// Kept as a raw int, and this class applies no range check to it.
        /// </summary>
        private int _inOutMode;

        public int InOutMode
        {
            get { return _inOutMode; }
        }
        

        /// <summary>
        /// The petition argument becomes the Event property. Date and time arrive as separate
        /// values and are stored separately, so consumers that need one moment must combine them.
        /// </summary>
        public NewCheckEventArgs(string userId, DateTime date, TimeSpan time, Event petition,string deviceId,int inOutMode)
        {
            _userId = userId;
            _date = date;
            _time = time;
            _event = petition;
            _deviceId = deviceId;
            _inOutMode = inOutMode;
        }
    }
}

/*
 * Immutable record of one punch: user, calendar date, time of day held as a separate TimeSpan,
 * event, device id and an integer in/out mode. It is filled once through the constructor.
 */
namespace Communication
{ 
    using System;
    using NorreTra;

    public class NewCheckEventArgs
    {
        private string _userId;
        private DateTime _date;
        private TimeSpan _time;
        private Event _event;
        private string _deviceId;
        private int _inOutMode;

        /// <summary>
        /// The petition parameter is stored as Event. Values are kept exactly as given, with no
        /// checks and no combining of date and time.
        /// </summary>
        public NewCheckEventArgs
                                (
                                           string userId , DateTime date , TimeSpan time , Event petition , string deviceId , int inOutMode
                                )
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

        public Event Event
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

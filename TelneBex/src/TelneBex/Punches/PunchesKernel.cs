using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.Odbc;
using Utils;
using Library.ExtensionMethods; 

namespace TelneBex.Punches
{
    /// <summary>
    /// Time slot where only access is allowed
    /// </summary>
    /// <remarks></remarks>
    public struct AccessOnlyTimeSlots
    {
        /// <summary>
        /// Start time of the slot
        /// </summary>
        public TimeSpan From;

        /// <summary>
        /// End time of the slot
        /// </summary>
        public TimeSpan To;
    }

    /// <summary>
    /// Possible results of the GetSpecialProfileInfo function
    /// </summary>
    /// <remarks></remarks>
    public enum GetInfoResult
    {
        /// <summary>
        /// The action could not be performed
        /// </summary>
        Error,

        /// <summary>
        /// The action has been completed successfully
        /// </summary>
        Ok,

        /// <summary>
        /// The action could be performed
        /// but there is no valid configuration
        /// </summary>
        NoInfo
    }

    /// <summary>
    /// Types of punches
    /// </summary>
    /// <remarks></remarks>
    public enum PunchType
    {
        /// <summary>
        /// Access Punch (Valid for autenticacion and terminals)
        /// </summary>
        AccessPunch = 0,

        /// <summary>
        /// Attendance punch (Only valid for terminal)
        /// </summary>
        AttendancePunch
    }

    /// <summary>
    /// Structure to store rounding info
    /// </summary>
    /// <remarks></remarks>
    public struct Rounding
    {
        /// <summary>
        /// Start time of penalty (<< m >>)
        /// </summary>
        /// <remarks></remarks>
        public string RoundingStart;

        /// <summary>
        /// Ending time of penalty (Optional, << m >>)
        /// </summary>
        /// <remarks></remarks>
        public string RoundingEnding;

        /// <summary>
        /// Time to be increased/decreased (<< m >>)
        /// </summary>
        /// <remarks></remarks>
        public string RoundTo;

        /// <summary>
        /// Day type 
        /// </summary>
        /// <remarks></remarks>
        public string DayType;

        /// <summary>
        /// Rounding type (Wheter it rounds the entry or the exit. of << RoundingType >>)
        /// </summary>
        /// <remarks></remarks>
        public RoundingType RoundingType;
    }

    /// <summary>
    /// Rounding types
    /// </summary>
    /// <remarks></remarks>
    public enum RoundingType
    {
        /// <summary>
        /// Rounds the entry
        /// </summary>
        /// <remarks></remarks>
        EntryRounding,
        /// <summary>
        /// Rounds the exit
        /// </summary>
        /// <remarks></remarks>
        ExitRounding
    }

    /// <summary>
    /// List of punction event
    /// </summary>
    /// <remarks></remarks>
    public enum Threshold
    {
        /// <summary>
        /// Threshold 1
        /// </summary>
        /// <remarks></remarks>
        T1 = 10,

        /// <summary>
        /// Threshold 2
        /// </summary>
        /// <remarks></remarks>
        T2 = 20,

        /// <summary>
        /// Threshold 3
        /// </summary>
        /// <remarks></remarks>
        T3 = 30,

        /// <summary>
        /// Threshold 4
        /// </summary>
        /// <remarks></remarks>
        T4 = 40,

        /// <summary>
        /// Threshold 5
        /// </summary>
        /// <remarks></remarks>
        T5 = 50,

        /// <summary>
        /// Threshold 6
        /// </summary>
        /// <remarks></remarks>
        T6 = 60,

        /// <summary>
        /// Threshold 7
        /// </summary>
        /// <remarks></remarks>
        T7 = 70,

        /// <summary>
        /// Threshold 8
        /// </summary>
        /// <remarks></remarks>
        T8 = 80,

        /// <summary>
        /// Threshold 9
        /// </summary>
        /// <remarks></remarks>
        T9 = 90,

        /// <summary>
        /// Threshold 10
        /// </summary>
        /// <remarks></remarks>
        T10 = 100
    }
}

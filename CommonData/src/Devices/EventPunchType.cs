namespace CommonData.Devices
{
    public enum EventPunchType
    {
        /// <summary>
        /// Statecode is 0 and so is the default.
        /// </summary>
        Workcode = 1,
        Statecode = 0,
        Mixed = 2,
        /// <summary>
        /// The names the punch savers give them: an event punch takes its statecode; a function
        /// punch its workcode, or the statecode when the workcode is empty.
        /// </summary>
        Event = Statecode,
        Function = Mixed,
        // The terminal form's radio buttons: punches by function keys or by work code.
        PunchByKeys = Statecode,
        PunchByStatus = Workcode
    }
}

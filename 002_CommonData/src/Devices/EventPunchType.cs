namespace CommonData.Devices
{
    public enum EventPunchType
    {
        /// <summary>
        /// Statecode is 0 and so is the default.
        /// </summary>
        Workcode = 1,
        Statecode = 0,
        Mixed = 2
    }
}

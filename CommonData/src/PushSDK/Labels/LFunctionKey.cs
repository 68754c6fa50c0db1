namespace CommonData.PushSDK.Labels
{
    /// <summary>
    /// Field names for function key configuration: the key's id, function, status code, display
    /// name and automatic state and time, plus one flag field per weekday.
    /// </summary>
    public static class LFunctionKey
    {
        public static string KeyIDLabel => @"KeyID";
        public static string KeyFunLabel => @"KeyFun";
        public static string StatusCodeLabel => @"StatusCode";
        public static string ShowNameLabel => @"ShowName";
        public static string AutoStateLabel => @"AutoState";
        public static string AutoTimeLabel => @"AutoTime";
        /// <summary>
        /// Day names use three letters throughout, including "Tue" and "Thu", unlike
        /// LAccessTimePeriod's "Tues" and "Thurs".
        /// </summary>
        public static string SunLabel => @"Sun";
        public static string MonLabel => @"Mon";
        public static string TueLabel => @"Tue";
        public static string WedLabel => @"Wed";
        public static string ThuLabel => @"Thu";
        public static string FriLabel => @"Fri";
        public static string SatLabel => @"Sat";
    }
}

namespace CommonData.PushSDK.Labels
{
    /// <summary>
    /// Field names for photo uploads. The PIN comes from LEmployee, and CMDValue holds the same
    /// text as LPetition.UploadPhotoLabel as a separate literal.
    /// </summary>
    public static class LPhoto
    {
        public static string PINLabel => LEmployee.PINLabel;
        public static string SNLabel => @"SN";
        /// <summary>
        /// Lower-case "size" and "dataformat", unlike the "Size" used by the fingerprint and
        /// employee photo labels.
        /// </summary>
        public static string SizeLabel => @"size";
        public static string DataFormatLabel => @"dataformat";
        public static string CMDLabel => @"CMD";
        public static string CMDValue => @"uploadphoto";
    }
}

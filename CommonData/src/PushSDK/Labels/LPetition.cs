/*
 * Parameter names read from device petitions: serial number, info, photo upload, protocol version,
 * stamp and table.
 */
namespace CommonData.PushSDK.Labels
{
    public static class LPetition
    {
        public static string SNLabel => @"SN";
        public static string InfoLabel => @"INFO";
        public static string UploadPhotoLabel => @"uploadphoto";
        public static string PushProtocolVersionLabel => @"pushver";
        public static string StampLabel => @"Stamp";
        public static string TableLabel => @"table";
    }
}

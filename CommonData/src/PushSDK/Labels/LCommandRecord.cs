/*
 * Fragments used when building and parsing command records, composed from LCommon separators.
 */
namespace CommonData.PushSDK.Labels
{
    public static class LCommandRecord
    {
        public static string CMD => $"CMD{LCommon.Equal}";
        public static string CID => $"C{LCommon.TwoDots}ID";
        public static string FakeId => $"ID{LCommon.Equal}ID";
        /// <summary>
        /// Result code "0" is compared against a command's reply.
        /// </summary>
        public static string SuccessResult => "0";
    }
}

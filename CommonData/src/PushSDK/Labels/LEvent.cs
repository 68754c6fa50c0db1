/*
 * Field names for event records, with the PIN taken from LEmployee.
 */
namespace CommonData.PushSDK.Labels
{
    public static class LEvent
    {
        public static string PINLabel => LEmployee.PINLabel;
        public static string CodeLabel => @"CODE";
        public static string NameLabel => @"NAME";
    }
}

/*
 * Field names for employee photo (USERPIC) records. The PIN label delegates to LEmployee, so the
 * two always match.
 */
namespace CommonData.PushSDK.Labels
{
    public static class LEmployeePhoto
    {
        public const string EmployeePhotoLabel = @"USERPIC";
        public static string PINLabel => LEmployee.PINLabel;
        public static string FileNameLabel => @"FileName";
        public static string SizeLabel => @"Size";
        public static string ContentLabel => @"Content";
    }
}

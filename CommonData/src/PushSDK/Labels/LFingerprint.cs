/*
 * Field names for fingerprint (FP) records. LFace upper-cases SizeLabel, TemplateLabel and
 * ValidLabel, so edits here change face records as well.
 */
namespace CommonData.PushSDK.Labels
{
    public static class LFingerprint
    {
        public const string FingerprintLabel = @"FP";
        public static string PINLabel => LEmployee.PINLabel;
        public static string IDLabel => @"FID";
        public static string SizeLabel => @"Size";
        public static string TemplateLabel => @"TMP";
        public static string ValidLabel => @"Valid";
        public static string BiokeyVersionLabel => @"Valid";
    }
}

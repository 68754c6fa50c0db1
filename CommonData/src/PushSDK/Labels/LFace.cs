/*
 * Field names for face records, derived from other label classes where possible.
 */
namespace CommonData.PushSDK.Labels
{
    public static class LFace
    {
        public const string FaceLabel = @"FACE";
        public static string PINLabel => LEmployee.PINLabel;
        public static string IDLabel => @"FID";
        /// <summary>
        /// Upper-cases the fingerprint labels, giving "SIZE", "TMP" and "VALID", while PINLabel
        /// yields "PIN" through LEmployee.
        /// </summary>
        public static string SizeLabel => LFingerprint.SizeLabel.ToUpperInvariant();
        public static string TemplateLabel => LFingerprint.TemplateLabel.ToUpperInvariant();
        public static string ValidLabel => LFingerprint.ValidLabel.ToUpperInvariant();
    }
}

/*
 * Field names for biodata records. Biometry keys its validators on these labels, and QueryBioData
 * builds its "label=value" payload from them.
 */
namespace CommonData.PushSDK.Labels
{
    public static class LBioData
    {
        /// <summary>
        /// A const, unlike the other members, so it can be used where a compile-time constant is
        /// required.
        /// </summary>
        public const string BioDataLabel = @"BIODATA";
        /// <summary>
        /// Mixed-case "Pin", which differs from LEmployee's "PIN".
        /// </summary>
        public static string PINLabel => @"Pin";
        public static string BioNumberLabel => @"No";
        public static string IndexLabel => @"Index";
        public static string ValidLabel => @"Valid";
        public static string DuressLabel => @"Duress";
        public static string BioTypeLabel => @"Type";
        public static string MajorVersionLabel => @"MajorVer";
        public static string MinorVersionLabel => @"MinorVer";
        public static string BioVersionLabel => @"BioVersion";
        public static string FormatLabel => @"Format";
        public static string TemplateLabel => @"Tmp";
    }
}

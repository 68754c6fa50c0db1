/*
 * Plain value holder for one calendar day's settings: its date, ids for day type, workday, event
 * and variant, the variant kind, comments and a validity flag.
 */
namespace Utils
{
    using CommonData.EnterpriseRepository;

    public struct DayInfo
    {
        public string Date;
        public string DayTypeId;
        public string WorkdayId;
        public string EventId;
        public string VariantId;
        public CommonData.EnterpriseRepository.VariantType VariantType;
        public string Comments;
        public bool IsValid;

        public bool MustSearchVariant
        {
            // True only when a variant id is present and the kind is plain Variant; a null
            // VariantId, as in a default struct, also counts as present because it differs from
            // the empty string.
            get { return VariantId != string.Empty && VariantType == CommonData.EnterpriseRepository.VariantType.Variant; }
        }
    }
}

/*
 * Holds a day's type id plus its variant id and type.
 */
using CommonData.EnterpriseRepository;

namespace Utils
{
	public struct DayData
	{
		public string DayTypeId;
		public string VariantId;
		public CommonData.EnterpriseRepository.VariantType VariantType;
    }
}

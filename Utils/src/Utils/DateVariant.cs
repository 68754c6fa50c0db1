/*
 * Holds a date span together with the variant id and type that apply over it.
 */
using System;
using CommonData.EnterpriseRepository;


namespace Utils
{
	public struct DateVariant
	{
		public DateTime Start;
		public DateTime Ending;
		public string VariantId;
		public CommonData.EnterpriseRepository.VariantType VariantType;
	}
}

/*
 * Generation list kinds, numbered from 0 (Period) to 3 (DateEvents).
 */
namespace ZallaTec
{
	internal enum GenerationList
	{
		Period = 0,
		Holidays,
		DateVariants,
		DateEvents
	}
}

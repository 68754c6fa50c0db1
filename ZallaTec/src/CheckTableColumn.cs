/*
 * Column positions of the check table, implicitly numbered from 0 (Code) to 10 (LastPunch).
 */
namespace ZallaTec
{
	internal enum CheckTableColumn
	{
		Code = 0,
		Name,
		First,
		FLate,
		FAbs,
		Second,
		SLate,
		SAbs,
		Incident,
		Status,
		LastPunch
	}
}

/*
 * Payroll action: Dispose is 0 and Move is 1.
 */
namespace ZallaTec.Formularios.Payroll
{
	public enum Action
	{
		Dispose = 0,
		Move = 1
	}
}

namespace NorreTra
{
    /// <summary>
    /// An accrual an event adds to (NorreTra.Event.Accruals, shown by Event.ToString as [code]).
    /// </summary>
    public class Accrual
    {
        public string Code;
        public NorreTra.Punches.AccrualOperations Operation;

        public static Accrual New(string code, NorreTra.Punches.AccrualOperations operation)
        {
            return new Accrual { Code = code, Operation = operation };
        }

        public override string ToString()
        {
            return Code;
        }
    }
}

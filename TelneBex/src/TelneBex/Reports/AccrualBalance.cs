using BD;
using Library.ExtensionMethods;
using Utils;

namespace TelneBex.Reports
{
    /// <summary>
    /// Structure that defines a AccrualBalance for the report
    /// </summary>
    public struct AccrualBalance
    {
        /// <summary>
        /// Empleado del saldo
        /// </summary>
        public string EmployeeId;

        /// <summary>
        /// Periodo temporal de la bolsa
        /// </summary>
        public Utils.Period Period;

        /// <summary>
        /// Saldo que se le asigna al empleado
        /// </summary>
        public int AllowedTime;

        /// <summary>
        /// Si exiten valores de incidencia se devuelven los ocurrencias 
        /// si el valor es igual a 0 devuelve tiempo
        /// </summary>
        public int AllowedOccurences;

        /// <summary>
        /// Si es un saldo inicial o no
        /// </summary>
        public bool IsInitialBalance;

        /// <summary>
        /// Id de la bolsa a la que pertenece el saldo
        /// </summary>
        public string AccrualId;

        /// <summary>
        /// Primera formula que es una fecha
        /// </summary>
        public string Formula;

        /// <summary>
        /// Año del saldo
        /// </summary>
        public string Year;
    }
}

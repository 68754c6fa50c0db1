using BD;
using Library.ExtensionMethods;
using System;
using Utils;
using TelneBex.ChangeLog;

namespace TelneBex.Punches
{
    /// <summary>
    /// Day type
    /// </summary>
    public enum ClosureDayType
    {
        /// <summary>
        /// Holiday
        /// </summary>
        Holiday,

        /// <summary>
        /// Event
        /// </summary>
        Event,

        /// <summary>
        /// Workday
        /// </summary>
        Workday
    }

    /// <summary>
    /// Closure Info
    /// </summary>
    public struct ClosureInfo
    {
        /// <summary>
        /// Identificador de empleado
        /// </summary>
        public string EmployeeId;

        /// <summary>
        /// Fecha del cierre
        /// </summary>
        public DateTime Date;

        /// <summary>
        /// Tipo de día
        /// </summary>
        public ClosureDayType DayInfo;

        /// <summary>
        /// Código del día
        /// </summary>
        public string Code;

        /// <summary>
        /// Tiempo total
        /// </summary>
        public int TotalTime;

        /// <summary>
        /// Tiempo esperado
        /// </summary>
        public int ExpectedTime;
    }

    /// <summary>
    /// Closure Result
    /// </summary>
    public struct ClosureResult
    {
        /// <summary>
        /// Indica si hay fichajes
        /// </summary>
        public bool HasPunches;

        /// <summary>
        /// Semana del año
        /// </summary>
        public int Week;

        /// <summary>
        /// Mes del año
        /// </summary>
        public int Month;

        /// <summary>
        /// Año
        /// </summary>
        public int Year;

        /// <summary>
        /// Código de incidencia
        /// </summary>
        public string Code;

        /// <summary>
        /// Tiempo esperado
        /// </summary>
        public int ExpectedTime;

        /// <summary>
        /// Tiempo total
        /// </summary>
        public int TotalTime;

        /// <summary>
        /// Fecha del cierre 
        /// </summary>
        public DateTime ValueDate;

        /// <summary>
        /// Tipo de día
        /// </summary>
        public ClosureDayType DayType;
    }
}

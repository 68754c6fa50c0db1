using System;
using BD;
using Library.ExtensionMethods;
using Utils;

namespace TelneBex.Punches
{
    /// <summary>
    /// Define el tipo de pausa .
    /// </summary>
    /// <remarks></remarks>
    public enum BreakType
    {
        /// <summary>
        /// Pausas esperadas que pertenecen a una sección de un horario rotatorio
        /// </summary>
        /// <remarks></remarks>
        RotationBreak,

        /// <summary>
        /// Pausas esperadas que pertenecen a una sección de un horario ordinario
        /// </summary>
        /// <remarks></remarks>
        WorkdayBreak,

        /// <summary>
        /// Pausas esperadas que pertenecen a un día concreto del calendario laboral
        /// </summary>
        /// <remarks></remarks>
        CalendarBreak
    }
    /// <summary>
    /// Define los campos que contendrá el struct de los AttendanceBreak
    /// </summary>
    /// <remarks></remarks>
    public struct AttendanceBreak
    {
        /// <summary>
        /// Inicio de la pausa 1.
        /// </summary>
        public TimeSpan StartTime1;

        /// <summary>
        /// Fin de la pausa 1.
        /// </summary>
        public TimeSpan EndTime1;

        /// <summary>
        /// Evento asociado a la pausa 1.
        /// </summary>
        public string EventId1;

        /// <summary>
        /// Inicio de la pausa 2.
        /// </summary>
        public TimeSpan StartTime2;

        /// <summary>
        /// Fin de la pausa 2.
        /// </summary>
        public TimeSpan EndTime2;

        /// <summary>
        /// Evento asociado a la pausa 2.
        /// </summary>
        public string EventId2;
    }
}

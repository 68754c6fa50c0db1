using System;

namespace Communication.DeviceClasses
{
    /// <summary>
    /// Estructura para informar de los periodos en los que
    /// un empleado puede o no tener acceso por el control de presencia
    /// </summary>
    public struct NoAccessDays
    {
        public DateTime StartDate;  // Comienzo del periodo
        public DateTime EndDate;    // Fin del periodo

        /// <summary>
        /// The range is not checked, so an end before the start is stored as given.
        /// </summary>
        public NoAccessDays(DateTime startDate, DateTime endDate)
        {
            StartDate = startDate;
            EndDate = endDate;
        }

        // Para cargar los rangos de dias sin acceso de los empleados
        public NoAccessDays(String szStartDateDb, String szEndDateDb)
        {
            // Both dates use the same conversion and flag. Any failure behaves as StringToDate
            // does, because nothing is caught here.
            StartDate = Utils.Conversor.StringToDate(szStartDateDb, true);
            EndDate = Utils.Conversor.StringToDate(szEndDateDb, true);
        }
    }
}

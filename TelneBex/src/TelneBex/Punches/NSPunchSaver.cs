using CommonData.CodeLenghts;
using CommonData.Devices;
using CommonData.Enterprise;
using CommonData.PushSDK;
using ExtensionMethods;
using Shared.Common;
using System;
using System.Runtime.ConstrainedExecution;
using Database.Enterprise.Punches.Builder;
using NorreTra.EmployeeSpace;
using CommonData.Constants;
using Employee = NorreTra.EmployeeSpace.Employee;

namespace TelneBex.Punches
{
    /// <summary>
    /// Saves punches from devices, decides whether each one counts as attendance or access, and
    /// builds the filter used to find repeated punches.
    /// </summary>
    public class NSPunchSaver : NorreTra.Punches.NSPunchSaverBase
    {
        /// <summary>
        /// Inicializa el Gestor de Fichajes
        /// </summary>
        /// <param name="settings">Configuración de la BBDD</param>
        /// <param name="dbManager">Gestor de la BBDD</param>
        /// <param name="device">Dispositivo del origen del fichaje</param>
        public NSPunchSaver(BD.DbSettings settings, BD.DbManagerBase dbManager, CommonData.Devices.DeviceLocator device) : base(settings, dbManager, device) { }


        
        #region Protected

        #region accessOnlySlotsManager
        private NSAccesOnlyTimeSlotsManager m_accessOnlySlotsManager;
        #endregion

       
        public override SavePunchResult SavePunch(Punch punch, bool checkRepeated)
        {
            SavePunchResult result;

            String employeeId = punch.EmployeeId.ToDatabaseField(CodeLengths.EmployeeId);

            // DateTime.Parse uses the current culture, so the date text must match the format of
            // the machine running this.
            DateTime dt = DateTime.Parse(punch.Date);
            
            float utc = punch.GetUtc(true);
            String punchDate = dt.ToDatabaseString();
            String punchTime = dt.TimeOfDay.ToDatabaseString(ExtensionMethods.TimeStringFormat.Database);
            String longitude = punch.Longitude;
            String latitude = punch.Latitude;
            String eventId = punch.Workcode.ToDatabaseField(CodeLengths.EventId);
            String deviceId = punch.DeviceID.ToDatabaseField(CodeLengths.DeviceId);
            Int32 stateCode = punch.Statecode.ToInt();
            Int32 verifyMode = punch.VerifyMode.ToInt();
            
            //Guardamos el fichaje
            try
            {
                result = SaveSimplePunch(checkRepeated, employeeId, utc, punchDate, punchTime, eventId, deviceId, punch.DeviceSN, stateCode, verifyMode, longitude, latitude, punch.Mask, punch.Temperature);
            }
            catch (Exception ex)
            {
                m_exceptionProvider.Configure(new NorreTra.ClosureProviderInfo(m_dbSettings.GetCompanyInfo(), employeeId, punchDate.ToDate()));
                Shared.Exceptions.ExceptionData exceptionData = m_exceptionProvider.GetExceptionInfo(GetType().Name, "SavePunch", ex, punch.SerializeData(null), null);
                CaptureException(exceptionData);
                result = SavePunchResult.Error;
            }

            return result;
        }

        /// <summary>
        /// Obtiene el tipo del dispositivo que recibe el fichaje
        /// respecto al empleado que fichó, su calendario y sus horarios.
        /// </summary>
        /// <param name="employeeId">Código del personal del empleado [this código puede no ser 10 caracteres en este momento, debe procesarse internamente primero]</param>
        /// <param name="date">Fecha del fichaje</param>
        /// <param name="time">Hora del fichaje</param>
        /// <param name="eventId">Código del evento ejecutado por el empleado</param>
        /// <param name="deviceId">Código del dispositivo</param>
        /// <param name="stateCode">Código de estado de entrada/salida indicado por el empleado</param>
        /// <param name="verifyMode">Modo de verificación utilizado</param>
        /// <param name="employee">Variable de retorno que almacena los datos del empleado</param>
        /// <returns>Tipo del dispositivo</returns>
        protected override DeviceType GetPunchTarget(String employeeId, String date, String time, String eventId, String deviceId, String deviceSN, int stateCode, int verifyMode, out Employee employee)
        {
          
            employee = null;

            // This if and else if between them return on every path, so the event and calendar
            // checks below are never reached.
            if(!m_dbSettings.IsAccess(this.m_device))
            {
                return DeviceType.AttendanceOnly;    
            }
            else if (m_dbSettings.IsAccess(this.m_device) || verifyMode == 33)
            {
                return DeviceType.AccessOnly;
            }
        


            DeviceType target;

            Utils.DayInfo dayInfo = new Utils.DayInfo();

            // comprobamos si es un fichaje de incidencia
            if (GetEvent(eventId).EventType == EventType.AccessWork)
                target = DeviceType.AccessOnly;
            else // es una jornada o reglaje
            {
                target = DeviceType.AttendanceOnly;

                m_employeeManager = new Utils.NSEmployeeManager(m_dbSettings.Id);
                m_employeeManager.GetEmployee(employeeId, out employee);

                // obtenemos el calendario del empleado


                m_calendarManager = new Utils.NSCalendarManager(m_dbSettings.Id);

                // si el dispositivo no es virtual y tiene un calendario y este tiene un tipo de día
                if (employee != null && m_calendarManager.GetDayInfo(date, employeeId, employee.CalendarId, out dayInfo) && !String.IsNullOrEmpty(dayInfo.DayTypeId))
                {
                    m_accessOnlySlotsManager = new NSAccesOnlyTimeSlotsManager();
                    m_accessOnlySlotsManager.StartManager(m_dbId);
                    if (m_accessOnlySlotsManager.IsAccessOnly(Utils.Conversor.StringToTime(time), employeeId, dayInfo.DayTypeId))
                    {
                        target = DeviceType.AccessOnly;
                    }
                }
            }
            return target;
        }

        /// <summary>
        /// Obtiene la SQL para capturar fichajes existentes en un intervalo de un fichaje actual.
        /// </summary>
        /// <param name="employeeId">Código del empleado [interno, 10car]</param>
        /// <param name="time">Hora del fichaje</param>
        /// <param name="date">Fecha del fichaje</param>
        /// <param name="eventId">Código del evento que emitirá el fichaje</param>
        /// <param name="deviceId">Código del dispositivo que originará el fichaje</param>
        /// <returns>Cadena SQL (condicional)</returns>
        protected override String GetRangeConditions(string employeeId, string time, String date, String eventId, String deviceId)
        {
            String condition;
            // Single quotes are doubled because the employee code is placed inside SQL string
            // literals.
            employeeId = EscapeLiteral(employeeId);
            // Manual punches are only treated as repeated when they have exactly the same date and
            // time.
            if(deviceId == CommonData.Constants.Constants.DefaultValues.ManualCheck)
            {
                condition = "IdEmpleado = '" + employeeId + "' AND Fecha ='" + date.StringToDateTime(time).DateToString() + "' AND Hora = '" + date.StringToDateTime(time).TimeOfDay.TimeToString(true) + "'";
            }
            else if (eventId.IsWorkIncident(s => s))
            {
                //Obtiene minutos mínimos de fichajes repetidos del mismo evento
                Int32 time_seconds = m_punchesSettings.MinTime;

                //Obtiene todos los fichajes que que se han realizado el mismo día en un rango de $tiempo_minimo segundos desde la hora del fichaje $hora
                DateTime time_from = date.StringToDateTime(time).AddSeconds(-time_seconds);
                String date_from = time_from.ToString("yyyyMMdd");
                String h_from = time_from.ToString("HHmmss");

                // The window reaches time_seconds on both sides of the punch. Example: 23:59:30
                // with 60 seconds gives 23:58:30 on the same day up to 00:00:30 on the next day.
                DateTime time_to = date.StringToDateTime(time).AddSeconds(time_seconds);
                String date_to = time_to.ToString("yyyyMMdd");
                String h_to = time_to.ToString("HHmmss");

                // Si el rango es igual ya no hay que hacer la cuarta comprobación
                // Esto se hace para que la consulta se ejecute más rápido
                if (date_from == date_to)
                    condition = "IdEmpleado = '" + employeeId + "' AND FechaOriginal ='" + date_from + "' AND HoraOriginal BETWEEN '" + h_from + "' AND '" + h_to + "'";
                else
                    condition = "IdEmpleado = '" + employeeId + "' AND ((FechaOriginal = '" + date_from + "' AND HoraOriginal >= '" + h_from + "') OR (FechaOriginal = '" + date_to + "' AND HoraOriginal <= '" + h_to + "'))";
            }
            else
            {
                //Obtiene minutos mínimos de fichajes repetidos del mismo evento
                Int32 minutes = m_punchesSettings.EventMinTime; // viene en minutos de la BD
                // Example: 5 minutes gives a window of 300 seconds on each side.
                Int32 time_seconds = minutes * 60;

                //Obtiene todos los fichajes que que se han realizado el mismo día en un rango de $tiempo_minimo segundos desde la hora del fichaje $hora
                DateTime time_from = date.StringToDateTime(time).AddSeconds(-time_seconds);

                String date_from = time_from.ToString("yyyyMMdd");
                String h_from = time_from.ToString("HHmmss");

                DateTime time_to = date.StringToDateTime(time).AddSeconds(time_seconds);
                String date_to = time_to.ToString("yyyyMMdd");
                String h_to = time_to.ToString("HHmmss");

                // Si el rango es igual ya no hay que hacer la cuarta comprobación
                // Esto se hace para que la consulta se ejecute más rápido
                if (date_from == date_to)
                    condition = "IdEmpleado = '" + employeeId + "' AND FechaOriginal ='" + date_from + "' AND HoraOriginal BETWEEN '" + h_from + "' AND '" + h_to + "'";
                else
                    condition = "IdEmpleado = '" + employeeId + "' AND ((FechaOriginal = '" + date_from + "' AND HoraOriginal >= '" + h_from + "') OR (FechaOriginal = '" + date_to + "' AND HoraOriginal <= '" + h_to + "'))";

                
            }
            

            return condition;
        }

        private static String EscapeLiteral(String value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        protected override global::Database.Enterprise.Punches.QUAVEVIOSimplePunch CreateAccessPunch(string employeeId, string deviceId, float utc, string punchDate, string punchTime, String eventId,  String card, String centerId, String departmentId, Int32 inOutState,  String masked, String temperature)
        {
            return NSPunchBuilderManager.CreateAccessPunch(employeeId, deviceId, utc, punchDate, punchTime, eventId,  card, centerId, departmentId, inOutState, true)
                .IsMasked(GetMasked(masked))
                .WithTemperature(CommonData.Temperature.Create(temperature))
                .Build();

        }

        protected override global::Database.Enterprise.Punches.QUAVEVIOSimplePunch CreateAttendancePunch(String employeeId, String deviceId, float utc, String punchDate, String punchTime, DateTime valueDate, DateTime originalDateTime, String eventId, bool isVirtual, bool isProcessed, String longitude, String latitude, String masked, String temperature)
        {
            return NSPunchBuilderManager.CreateSimplePunch(employeeId, deviceId, utc, punchDate, punchTime, valueDate, originalDateTime, eventId, isVirtual, isProcessed, true, true)
                .IsMasked(GetMasked(masked))
                .WithTemperature(CommonData.Temperature.Create(temperature))
                .WithGeolocation(longitude, latitude)
                .Build();
        }
        #endregion
    }
}

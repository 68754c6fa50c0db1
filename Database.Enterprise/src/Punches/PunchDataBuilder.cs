using System;

namespace Database.Enterprise.Punches
{
    /// <summary>
    /// Constructor de objetos de fichaje basado en datos genéricos de<br/>
    /// fichaje: empleado, terminal, presencia, etc.
    /// </summary>
    /// <typeparam name="TPunchBuilder">Tipo del constructor derivado</typeparam>
    /// <typeparam name="TPunch">Tipo del objeto que se constuirá</typeparam>
    public class PunchDataBuilder<TPunchBuilder, TPunch> : Database.Enterprise.Punches.Builder.PunchBuilder<TPunch>
    where TPunchBuilder : PunchDataBuilder<TPunchBuilder, TPunch>
    where TPunch : ISimplePunch, new()
    {
        /// <summary>
        /// The derived builder type is passed as a parameter so each With method returns that type
        /// and chained calls keep their derived methods.
        /// </summary>
        public PunchDataBuilder() { }

        /// <summary>
        /// Establece el empleado a que corresponde el fichaje
        /// </summary>
        /// <param name="employeeId">El identificador del empleado</param>
        /// <returns>PunchDataBuilder</returns>
        public TPunchBuilder WithEmployee(string employeeId)
        {
            // Every method does nothing when no punch instance exists, so a chain on an empty
            // builder ends without error.
            if (!HasPunch)
                return (TPunchBuilder)this;

            GetInstance().EmployeeId = employeeId;
            return (TPunchBuilder)this;
        }

        /// <summary>
        /// Establece el terminal en que se realizó el fichaje
        /// </summary>
        /// <param name="deviceId">El identificador del terminal</param>
        /// <returns>PunchDataBuilder</returns>
        public TPunchBuilder WithTerminal(string deviceId)
        {
            if (!HasPunch)
                return (TPunchBuilder)this;

            GetInstance().DeviceId = deviceId;
            return (TPunchBuilder)this;
        }

        /// <summary>
        /// Establece la diferencia UTC en que se realizó el fichaje
        /// </summary>
        /// <param name="utc">La diferencia UTC en horas</param>
        /// <returns>PunchDataBuilder</returns>
        /// <remarks>Evitable si no se modifica el UTC</remarks>
        public TPunchBuilder WithUTC(float? utc)
        {
            if (!HasPunch)
                return (TPunchBuilder)this;

            // A null argument leaves the current value as it is, so optional values can be passed
            // straight through.
            if (utc == null)
                return (TPunchBuilder)this;

            GetInstance().Utc = utc.Value;
            return (TPunchBuilder)this;
        }

        /// <summary>
        /// Establece la fecha y hora del fichaje
        /// </summary>
        /// <param name="dateTime">La fecha y hora</param>
        /// <returns>PunchDataBuilder</returns>
        /// <remarks>Para fichajes existentes, se establecerá la fecha real.<br/>
        /// Para fichajes nuevos, se establecerá la fecha real y la fecha original hasta<br/>
        /// su persistencia en base de datos por repositorio.</remarks>
        public TPunchBuilder WithDateTime(DateTime? dateTime)
        {
            if (!HasPunch)
                return (TPunchBuilder)this;

            if (dateTime == null)
                return (TPunchBuilder)this;

            // On a new punch this also moves the original date and time, because the punch setters
            // copy the current value into the original while the punch is new.
            GetInstance().DateTime = dateTime.Value;
            return (TPunchBuilder)this;
        }

        /// <summary>
        /// Establece la fecha del fichaje
        /// </summary>
        /// <param name="date">La fecha</param>
        /// <returns>PunchDataBuilder</returns>
        /// <remarks>Para fichajes existentes, se establecerá la fecha real. Para fichajes<br/>
        /// nuevos, se establecerá la fecha real y la fecha original hasta su persistencia<br/>
        /// en base de datos por repositorio.</remarks>
        public TPunchBuilder WithDate(DateTime? date)
        {
            if (!HasPunch)
                return (TPunchBuilder)this;

            if (date == null)
                return (TPunchBuilder)this;

            GetInstance().Date = date.Value;
            return (TPunchBuilder)this;
        }

        /// <summary>
        /// Establece la hora del fichaje
        /// </summary>
        /// <param name="time">La hora</param>
        /// <returns>PunchDataBuilder</returns>
        /// <remarks>Para fichajes existentes, se establecerá la fecha real. Para fichajes<br/>
        /// nuevos, se establecerá la hora real y la hora original hasta su persistencia<br/>
        /// en base de datos por repositorio.</remarks>
        public TPunchBuilder WithTime(TimeSpan? time)
        {
            if (!HasPunch)
                return (TPunchBuilder)this;

            if (time == null)
                return (TPunchBuilder)this;

            GetInstance().Time = time.Value;
            return (TPunchBuilder)this;
        }

        /// <summary>
        /// Establece la fecha valor del fichaje
        /// </summary>
        /// <param name="valueDate">La fecha valor</param>
        /// <returns>PunchDataBuilder</returns>
        /// <remarks>Evitable si no se calcula el fichaje, será suministrado desde la base de datos<br/>
        /// Se autocalculará al establecer la fecha real del fichaje.</remarks>
        public TPunchBuilder WithValueDate(DateTime? valueDate)
        {
            if (!HasPunch)
                return (TPunchBuilder)this;

            if (valueDate == null)
                return (TPunchBuilder)this;

            GetInstance().ValueDate = valueDate.Value;
            return (TPunchBuilder)this;
        }

        /// <summary>
        /// Establece la incidencia del fichaje
        /// </summary>
        /// <param name="eventId">El identificador de la incidencia</param>
        /// <returns>PunchDataBuilder</returns>
        public TPunchBuilder WithIncidence(string eventId)
        {
            if (!HasPunch)
                return (TPunchBuilder)this;

            GetInstance().EventId = eventId;
            return (TPunchBuilder)this;
        }

        /// <summary>
        /// Establece la información de método de fichaje del fichaje
        /// </summary>
        /// <param name="verifyMode">Identificador del modo de fichaje</param>
        /// <returns>PunchDataBuilder</returns>
        public TPunchBuilder WithVerifyMode(string verifyMode)
        {
            if (!HasPunch)
                return (TPunchBuilder)this;

            GetInstance().VerifyMode = verifyMode;
            return (TPunchBuilder)this;
        }

        /// <summary>
        /// Establece si el fichaje fué realizado enmascarado (máscara de uso de mascarilla detectado)
        /// </summary>
        /// <param name="masked">Si el fichaje fué enmascarado</param>
        /// <returns>PunchDataBuilder</returns>
        public TPunchBuilder IsMasked(bool? masked)
        {
            if (!HasPunch)
                return (TPunchBuilder)this;

            if (masked == null)
                return (TPunchBuilder)this;

            GetInstance().Masked = masked.Value;
            return (TPunchBuilder)this;
        }

        /// <summary>
        /// Establece la temperatura detectada durante el fichaje
        /// </summary>
        /// <param name="temperature">Temperatura detectada</param>
        /// <returns>PunchDataBuilder</returns>
        public TPunchBuilder WithTemperature(decimal? temperature)
        {
            if (!HasPunch)
                return (TPunchBuilder)this;

            if (temperature == null)
                return (TPunchBuilder)this;

            // The decimal is wrapped in a Temperature and then handled by the overload below,
            // which repeats the checks.
            var temperatureValue = CommonData.Temperature.Create(temperature.Value);

            return WithTemperature(temperatureValue);
        }

        /// <summary>
        /// Establece la temperatura detectada durante el fichaje
        /// </summary>
        /// <param name="temperature">Temperatura detectada</param>
        /// <returns>PunchDataBuilder</returns>
        public TPunchBuilder WithTemperature(CommonData.Temperature? temperature)
        {
            if (!HasPunch)
                return (TPunchBuilder)this;

            if (temperature == null)
                return (TPunchBuilder)this;

            GetInstance().Temperature = temperature.Value;
            return (TPunchBuilder)this;
        }

        /// <summary>
        /// Modifica el estado de procesado del fichaje
        /// </summary>
        /// <param name="isProcessed">Indica si está procesado o no</param>
        /// <returns>PunchDataBuilder</returns>
        public TPunchBuilder IsProcessed(bool? isProcessed)
        {
            if (!HasPunch)
                return (TPunchBuilder)this;

            if (isProcessed == null)
                return (TPunchBuilder)this;

            GetInstance().Processed = isProcessed.Value;
            return (TPunchBuilder)this;
        }

        /// <summary>
        /// Modifica el estado de procesado del fichaje
        /// </summary>
        /// <param name="isProcessed">Indica si está procesado o no</param>
        /// <param name="valueDate">La fecha valor</param>
        /// <param name="dateFunc">Comparación lógica que se aplicará a WithValueDate</param>
        /// <returns>PunchDataBuilder</returns>
        public TPunchBuilder IsProcessed(bool isProcessed, DateTime valueDate, Func<DateTime, bool> dateFunc)
        {
            if (!HasPunch)
                return (TPunchBuilder)this;

            // Processed state and value date are set only when the predicate accepts the date;
            // otherwise both keep their values.
            if (dateFunc(valueDate))
            {
                GetInstance().Processed = isProcessed;
                WithValueDate(valueDate);
            }

            return (TPunchBuilder)this;
        }

        /// <summary>
        /// Modifica el estado de virtualidad del fichaje
        /// </summary>
        /// <param name="isVirtual">Indica si el fichaje es virtual o no</param>
        /// <returns>PunchDataBuilder</returns>
        public TPunchBuilder IsVirtual(bool? isVirtual)
        {
            if (!HasPunch)
                return (TPunchBuilder)this;

            if (isVirtual == null)
                return (TPunchBuilder)this;

            GetInstance().Virtual = isVirtual.Value;
            return (TPunchBuilder)this;
        }

        /// <summary>
        /// Indica si el fichaje es nuevo o ya existe
        /// </summary>
        /// <param name="newPunch">Indica si es un fichaje nuevo o no</param>
        /// <returns>PunchDataBuilder</returns>
        /// <remarks>Controla si grabar o no el UTC y la fecha/hora original</remarks>
        public TPunchBuilder IsNewPunch(bool? newPunch)
        {
            // Call this before the date, time or event setters: while the flag is on, those
            // setters also write the originals.
            if (!HasPunch)
                return (TPunchBuilder)this;

            if (newPunch == null)
                return (TPunchBuilder)this;

            // On save this flag decides whether employee, originals, UTC and the other insert-only
            // columns are written.
            GetInstance().IsNewPunch = newPunch.Value;
            return (TPunchBuilder)this;
        }
    }
}

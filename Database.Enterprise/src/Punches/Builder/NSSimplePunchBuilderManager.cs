/*
 * Builds NSSimplePunch objects either from the current row of a TELVORIA reader or from plain
 * values, through a fluent builder whose setters each return the same builder. The reader path
 * parses date and time columns into nullable values with ValidateResult, derives combined
 * date-times and a UTC offset, and then sets every field in a single chain. The value path fills
 * in a missing UTC offset and sets a smaller set of fields. WithInOutState decides whether a punch
 * counts as entry or exit by comparing it with the previous punch and the previous non-virtual
 * punch. When the gap breaks the minimum-time rules, it switches to verify mode instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BD;

using CommonData;
using CommonData.Enterprise;
using CommonData.Punches;

using Shared.Common;

using Utils;
using InOutState = CommonData.Enterprise.InOutState;
using SavePunchResult = CommonData.Enterprise.SavePunchResult;

namespace Database.Enterprise.Punches.Builder
{
    public class NSSimplePunchBuilderManager : NSPunchDataBuilder<NSSimplePunchBuilderManager, NSSimplePunch>
    {
        #region Constructors

        protected internal const Boolean DefaultDbFormat = true;

        /// <summary>
        /// Shared default for whether a time column is parsed with seconds: the punch time ("Hora")
        /// is read without seconds unless a caller overrides it, and the original time
        /// ("HoraOriginal") is always read with seconds.
        /// </summary>
        protected static IDictionary<String, Boolean> DefaultWithSeconds = new Dictionary<string, bool>() { { "Hora", false }, { "HoraOriginal", true } };

        public NSSimplePunchBuilderManager(NSSimplePunch punch)
        {
            instance = punch;
        }
        public NSSimplePunchBuilderManager() { }

        #endregion

        #region Public Methods

        public static NSSimplePunchBuilderManager FromPunch(NSSimplePunch punch)
        {
            return new NSSimplePunchBuilderManager(punch);
        }

        public static NSSimplePunchBuilderManager NewPunch
        {
            get
            {
                return new NSSimplePunchBuilderManager();
            }
        }

        public static NSSimplePunchBuilderManager CreatePunch(TELVORIA dr, String employeeId = null, Boolean? dbFormat = null, Boolean? withSeconds = null, Boolean read = false)
        {
            return CreateWithDBPunch(dr, employeeId, dbFormat, withSeconds, read);
        }

        public static NSSimplePunchBuilderManager CreatePunch(String employeeId, String deviceId, Single? utc, DateTime? punchDateTime, DateTime? originalDateTime, DateTime? valueDate, String eventId, Boolean? isVirtual, Boolean? isProcessed)
        {
            return CreateWithValues(employeeId, deviceId, utc, punchDateTime, originalDateTime, valueDate, eventId, isVirtual, isProcessed);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// When read is true, the reader is advanced first, and a missing row returns the result of
        /// ClearInstance. When read is false, the reader must already be positioned on a row. A
        /// non-empty employeeId argument takes priority over the IdEmpleado column. Columns that
        /// are absent leave their fields unset, because each setter ignores null.
        /// </summary>
        private static NSSimplePunchBuilderManager CreateWithDBPunch(TELVORIA dr, String employeeId = null, Boolean? dbFormat = null, Boolean? withSeconds = null, Boolean read = false)
        {
            NSSimplePunchBuilderManager builder = NewPunch;
            if (read && (!dr.Read() || !dr.HasRows))
                return builder.ClearInstance();

            dbFormat = dbFormat ?? DefaultDbFormat;
            Boolean includeSeconds = withSeconds ?? DefaultWithSeconds["Hora"];

            employeeId = !String.IsNullOrEmpty(employeeId) ? employeeId : dr.HasField("IdEmpleado") ? dr.GetString("IdEmpleado", String.Empty) : String.Empty;
            String deviceId = dr.HasField("IdTerminal") ? dr.GetString("IdTerminal", String.Empty) : String.Empty;

            DateTime? originalDate = ValidateResult(dr, "FechaOriginal", String.Empty, fecha => Conversor.StringToDate(fecha, dbFormat.Value), out String originalDateText);
            TimeSpan? originalTime = ValidateResult(dr, "HoraOriginal", String.Empty, hora => Conversor.StringToTime(hora, DefaultWithSeconds["HoraOriginal"]), out String originalTimeText);
            // The combined original date-time is built from the raw texts, and only when both the
            // date and the time parsed to a value. A missing or empty column on either side leaves
            // it null.
            DateTime? originalDateTime = !originalDate.HasValue || !originalTime.HasValue ? null : (DateTime?)Conversor.StringToDateTime(originalDateText, originalTimeText);

            DateTime? punchDate = ValidateResult(dr, "Fecha", String.Empty, fecha => Conversor.StringToDate(fecha, dbFormat.Value), out String punchDateText);
            TimeSpan? punchTime = ValidateResult(dr, "Hora", String.Empty, hora => Conversor.StringToTime(hora, includeSeconds), out String punchTimeText);
            DateTime? punchDateTime = !punchDate.HasValue || !punchTime.HasValue ? null : (DateTime?)Conversor.StringToDateTime(punchDateText, punchTimeText);

            // A stored UTC value wins. If the column is absent or null, the offset of the parsed
            // punch date-time in hours is used instead, or null when there is no punch date-time.
            Single? punchUtc = !dr.HasField("UTC") || dr.IsNull("UTC") ? (Single?)punchDateTime?.GetUtcOffSet().TotalHours : (Single?)dr.GetFloat("UTC");

            // The punch date text is passed as the fallback value for FechaValor. An empty value
            // maps to DateTime.MinValue, and WithInOutState treats MinValue as "no value date".
            DateTime? punchValueDate = ValidateResult(dr, "FechaValor", punchDateText ?? string.Empty, cad => Conversor.StringToDate(cad, dbFormat.Value), out String valueDateText, null, DateTime.MinValue);

            String eventId = dr.HasField("IdIncidencia") ? dr.GetString("IdIncidencia", String.Empty) : String.Empty;
            Boolean? isVirtual = !dr.HasField("Virtual") ? (Boolean?)null : (Boolean?)dr.GetBool("Virtual", false);
            Boolean? isProcessed = !dr.HasField("Cerrado") ? (Boolean?)null : (Boolean?)dr.GetBool("Cerrado", false);
            // Unlike the other columns, MascaraFacial and Temperatura are checked with IsNull and
            // not with HasField.
            Boolean? isMasked = dr.IsNull("MascaraFacial") ? (Boolean?)null : (Boolean?)dr.GetBool("MascaraFacial", false);
            Decimal? temperature = dr.IsNull("Temperatura") ? (Decimal?)null : (Decimal?)dr.GetDecimal("Temperatura", Decimal.Zero);
            // A temperature of exactly zero is treated as no reading, so WithTemperature leaves
            // the punch unchanged.
            temperature = temperature == Decimal.Zero ? (Decimal?)null : temperature;

            builder.WithEmployee(employeeId)
                   .WithTerminal(deviceId)
                   .WithUTC(punchUtc)
                   .WithOriginalDateTime(originalDateTime)
                   .WithDateTime(punchDateTime)
                   .WithDate(punchDate)
                   .WithTime(punchTime)
                   .WithValueDate(punchValueDate)
                   .WithIncidence(eventId)
                   .IsProcessed(isProcessed)
                   .IsVirtual(isVirtual)
                   .IsMasked(isMasked)
                   .WithTemperature(temperature);
            return builder;
        }
        private static NSSimplePunchBuilderManager CreateWithValues(String employeeId, String deviceId, Single? utc, DateTime? punchDateTime, DateTime? originalDateTime, DateTime? valueDate, String eventId, Boolean? isVirtual, Boolean? isProcessed)
        {
            // A missing offset is taken from the punch date-time, or from DateTime.Now when that
            // is null too. Date, time, mask and temperature are not set on this path.
            utc = utc ?? (Single?)(punchDateTime ?? DateTime.Now).GetUtcOffSet().TotalHours;
            NSSimplePunchBuilderManager builder = NewPunch;
            builder.WithEmployee(employeeId)
                   .WithTerminal(deviceId)
                   .WithUTC(utc)
                   .WithOriginalDateTime(originalDateTime)
                   .WithDateTime(punchDateTime)
                   .WithValueDate(valueDate)
                   .WithIncidence(eventId)
                   .IsProcessed(isProcessed)
                   .IsVirtual(isVirtual);
            return builder;
        }

        #endregion

        #region Attributes Public Methods

        /// <summary>
        /// Sets OriginalDate to the full date-time and OriginalTime to its time of day. A null
        /// value, or a builder without a punch, leaves both unchanged.
        /// </summary>
        public NSSimplePunchBuilderManager WithOriginalDateTime(DateTime? originalDateTime)
        {
            if (!HasPunch)
                return this;

            if (!originalDateTime.HasValue)
                return this;

            base.GetInstance().OriginalDate = originalDateTime.Value;
            base.GetInstance().OriginalTime = originalDateTime.Value.TimeOfDay;

            return this;
        }

        public NSSimplePunchBuilderManager WithInOutState(InOutState state)
        {
            if (!HasPunch)
                return this;

            base.GetInstance().InOutState = state;

            return this;
        }

        /// <summary>
        /// previousPunch is dereferenced without a null check, so callers must pass one. MaxTime is
        /// compared in hours, while MinTime and EventMinTime are compared in seconds. In this class
        /// the event check pairs the current punch with previousNonVirtualPunch.
        /// </summary>
        public NSSimplePunchBuilderManager WithInOutState(NSSimplePunch previousPunch, NSSimplePunch previousNonVirtualPunch, Boolean hasNightShift, PunchesSettingsInfo settings)
        {
            if (!HasPunch)
                return this;

            Func<NSSimplePunch, Boolean> IsNull = (p) => p == null;
            Func<NSSimplePunch, Boolean> isNotNULLAndIsNotVIRTUAL = (p) => (!IsNull?.Invoke(p) ?? false) && !p.Virtual;
            Func<NSSimplePunch, Boolean?> isNotNULLAndHasEvent = (p) => !IsNull?.Invoke(p) ?? false ? (Boolean?)p.HasEvent() : null;

            NSSimplePunch item = GetInstance();
            Boolean _hasEvent1 = isNotNULLAndHasEvent?.Invoke(previousNonVirtualPunch) ?? false;
            Boolean _hasEvent2 = isNotNULLAndHasEvent?.Invoke(item) ?? false;
            // The event minimum applies only when both the previous non-virtual punch and this
            // punch have an event. A null previous punch counts as having no event.
            Boolean eventExists = _hasEvent1 && _hasEvent2;

            Boolean sameValueDate = item.ValueDate != DateTime.MinValue && previousPunch.ValueDate != DateTime.MinValue ? item.ValueDate == previousPunch.ValueDate : false;
            Boolean sameDate = item.Date == previousPunch.Date;
            TimeSpan interval = item.DateTime - previousPunch.DateTime;
            // The non-virtual gap exists only when neither this punch nor previousNonVirtualPunch
            // is null or virtual. Otherwise maxTimeViolation stays false.
            TimeSpan? intervalNonVirtual =
                isNotNULLAndIsNotVIRTUAL.Invoke(item) && isNotNULLAndIsNotVIRTUAL.Invoke(previousNonVirtualPunch) ?
                (TimeSpan?)(item.DateTime - previousNonVirtualPunch.DateTime) :
                null;
            Double? intervalNonVirtualHours = intervalNonVirtual?.TotalHours;
            Double intervalHours = interval.TotalHours;
            Double intervalSeconds = interval.TotalSeconds;
            Double? intervalNonVirtualSeconds = intervalNonVirtual?.TotalSeconds;

            Boolean maxTimeViolation = intervalNonVirtualHours.HasValue && intervalNonVirtualHours.Value > settings.MaxTime;
            Boolean minTimeViolation = intervalSeconds < settings.MinTime;
            Boolean minTimeEventViolation = eventExists && intervalSeconds < settings.EventMinTime;

            // Example: MinTime 60 and punches 30 seconds apart switch the punch to verify mode
            // with "-VIOLATES MIN RULE", and no in/out state is assigned. If both rules fail, the
            // two texts are joined with a comma.
            if (minTimeViolation || minTimeEventViolation)
            {
                String message = String.Join(",", new[] { minTimeViolation ? "-VIOLATES MIN RULE" : (String)null, minTimeEventViolation ? "-VIOLATES MIN RULE WITH EVENT" : (String)null }.Where(s => !String.IsNullOrEmpty(s)));
                _ = WithVerifyMode(message);
                return this;
            }

            InOutState state = InOutState.Unknown;
            switch (previousPunch.InOutState)
            {
                case InOutState.Out:
                    // After an Out punch, the next one is In if it falls on the same Date. It is
                    // also In on a night shift whose gap to the last non-virtual punch exceeds
                    // MaxTime, or when that non-virtual punch was also Out. Otherwise it stays
                    // Out. After In comes Out, and any other previous state yields Unknown.
                    state = sameDate || (hasNightShift && maxTimeViolation) ? InOutState.In : previousNonVirtualPunch != null && previousNonVirtualPunch.InOutState == InOutState.Out ? InOutState.In : InOutState.Out;
                    break;
                case InOutState.In: state = InOutState.Out; break;
            }

            _ = WithInOutState(state);
            return this;
        }

        public NSSimplePunchBuilderManager IsMasked(Boolean? masked)
        {
            if (!HasPunch)
                return this;

            if (!masked.HasValue)
                return this;

            base.GetInstance().Masked = masked.Value;

            return this;
        }
        /// <summary>
        /// Converts the raw decimal through Temperature.Create and delegates to the Temperature
        /// overload. That overload ignores a null result.
        /// </summary>
        public NSSimplePunchBuilderManager WithTemperature(Decimal? temperature)
        {
            if (!HasPunch)
                return this;

            if (!temperature.HasValue)
                return this;

            Temperature? temperatureValue = Temperature.Create(temperature.Value);

            return WithTemperature(temperatureValue);
        }
        public NSSimplePunchBuilderManager WithTemperature(Temperature? temperature)
        {
            if (!HasPunch)
                return this;

            if (!temperature.HasValue)
                return this;

            base.GetInstance().Temperature = temperature.Value;

            return this;
        }
        /// <summary>
        /// Coordinates are stored only when both longitude and latitude are non-empty. A single
        /// coordinate is never saved.
        /// </summary>
        public NSSimplePunchBuilderManager WithGeolocation(String longitude, String latitude)
        {
            if (!HasPunch)
                return this;

            if (String.IsNullOrEmpty(longitude) || String.IsNullOrEmpty(latitude))
                return this;

            base.GetInstance().Longitude = longitude;
            base.GetInstance().Latitude = latitude;

            return this;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Three outcomes: an absent column returns nullValue, an empty string returns emptyValue,
        /// and anything else goes through resultFunc. Both fallbacks default to null. The raw text
        /// is returned through value so callers can recombine date and time strings.
        /// </summary>
        private static TType? ValidateResult<TType>(TELVORIA dr, String column, String defaultGetValue, Func<String, TType> resultFunc, out String value, TType? nullValue = null, TType? emptyValue = null) where TType : struct
        {
            value = dr.HasField(column) ? dr.GetString(column, defaultGetValue) : null;
            if (value == null)
                return nullValue;

            if (value == String.Empty)
                return emptyValue;

            return resultFunc(value);
        }
        #endregion
    }
}

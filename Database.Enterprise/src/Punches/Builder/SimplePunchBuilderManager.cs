/*
 * Builds SimplePunch objects either from the current row of an IDB reader or from plain values,
 * through a fluent builder whose setters return the same builder. The reader path parses date and
 * time columns with ValidateResult, combines them into date-times, reads the remaining flags and
 * measurements, and sets everything in one chain. The value path fills in a missing UTC offset and
 * can also set OverwriteOriginalEvent. WithInOutState classifies a punch as entry or exit from the
 * previous punches, or moves it to verify mode when minimum-time rules fail. The WithUTC override
 * here also records the offset as OriginalUTC.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BD;

using CommonData;
using CommonData.Enterprise;
using CommonData.Punches;

using ExtensionMethods;

using Shared.Common;

using Utils;
using InOutState = CommonData.Enterprise.InOutState;
using SavePunchResult = CommonData.Enterprise.SavePunchResult;

namespace Database.Enterprise.Punches.Builder
{
    public class SimplePunchBuilderManager : PunchDataBuilder<SimplePunchBuilderManager, SimplePunch>
    {
        #region Constructors

        protected internal const Boolean DefaultDbFormat = true;

        /// <summary>
        /// The punch time ("Hora") defaults to parsing without seconds. The original time
        /// ("HoraOriginal") is always parsed with seconds.
        /// </summary>
        protected static IDictionary<String, Boolean> DefaultWithSeconds = new Dictionary<string, bool>() { { "Hora", false }, { "HoraOriginal", true } };

        public SimplePunchBuilderManager(SimplePunch punch)
        {
            instance = punch;
        }
        public SimplePunchBuilderManager() { }

        #endregion

        #region Public Methods

        public static SimplePunchBuilderManager FromPunch(SimplePunch punch)
        {
            return new SimplePunchBuilderManager(punch);
        }

        public static SimplePunchBuilderManager NewPunch
        {
            get
            {
                return new SimplePunchBuilderManager();
            }
        }

        public static SimplePunchBuilderManager CreatePunch(IDB dr, String employeeId = null, Boolean? dbFormat = null, Boolean? withSeconds = null, Boolean read = false)
        {
            return CreateWithDBPunch(dr, employeeId, dbFormat, withSeconds, read);
        }

        public static SimplePunchBuilderManager CreatePunch(String employeeId, String deviceId, Single? utc, DateTime? punchDateTime, DateTime? originalDateTime, DateTime? valueDate, String eventId, Boolean? isVirtual, Boolean? isProcessed, Boolean? overwriteOriginalEvent)
        {
            return CreateWithValues(employeeId, deviceId, utc, punchDateTime, originalDateTime, valueDate, eventId, isVirtual, isProcessed, overwriteOriginalEvent);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// With read true, the reader is advanced and an empty result returns ClearInstance.
        /// Otherwise the current row is used. An explicit employeeId beats the IdEmpleado column,
        /// and absent columns produce nulls that the setters skip.
        /// </summary>
        private static SimplePunchBuilderManager CreateWithDBPunch(IDB dr, String employeeId = null, Boolean? dbFormat = null, Boolean? withSeconds = null, Boolean read = false)
        {
            SimplePunchBuilderManager bld = NewPunch;
            if (read && (!dr.Read() || !dr.HasRows))
                return bld.ClearInstance();

            dbFormat = dbFormat ?? DefaultDbFormat;
            Boolean includeSeconds = withSeconds ?? DefaultWithSeconds["Hora"];

            employeeId = !String.IsNullOrEmpty(employeeId) ? employeeId : dr.HasField("IdEmpleado") ? dr.GetString("IdEmpleado", String.Empty) : String.Empty;
            String deviceId = dr.HasField("IdTerminal") ? dr.GetString("IdTerminal", String.Empty) : String.Empty;

            DateTime? originalDate = ValidateResult(dr, "FechaOriginal", String.Empty, fecha => Conversor.StringToDate(fecha, dbFormat.Value), out String originalDateText);
            TimeSpan? originalTime = ValidateResult(dr, "HoraOriginal", String.Empty, hora => Conversor.StringToTime(hora, DefaultWithSeconds["HoraOriginal"]), out String originalTimeText);
            // The original date-time is combined from the raw texts only when both parts parsed to
            // a value.
            DateTime? originalDateTime = !originalDate.HasValue || !originalTime.HasValue ? null : (DateTime?)Conversor.StringToDateTime(originalDateText, originalTimeText);

            DateTime? punchDate = ValidateResult(dr, "Fecha", String.Empty, fecha => Conversor.StringToDate(fecha, dbFormat.Value), out String punchDateText);
            TimeSpan? punchTime = ValidateResult(dr, "Hora", String.Empty, hora => Conversor.StringToTime(hora, includeSeconds), out String punchTimeText);
            DateTime? punchDateTime = !punchDate.HasValue || !punchTime.HasValue ? null : (DateTime?)Conversor.StringToDateTime(punchDateText, punchTimeText);

            // Unlike the value path, no offset is derived here. An absent or DBNull UTC column
            // leaves the offset null, so WithUTC sets neither UTC nor OriginalUTC on this punch.
            Single? punchUtc = !dr.HasField("UTC") || dr.m_dr["UTC"] == DBNull.Value ? null : (Single?)dr.GetFloat("UTC");

            // An empty FechaValor becomes DateTime.MinValue, which WithInOutState reads as "no
            // value date". The punch date text is the fallback passed to GetString.
            DateTime? punchValueDate = ValidateResult(dr, "FechaValor", punchDateText ?? String.Empty, cad => Conversor.StringToDate(cad, dbFormat.Value), out String valueDateText, null, DateTime.MinValue);

            String eventId = dr.HasField("IdIncidencia") ? dr.GetString("IdIncidencia", String.Empty) : String.Empty;
            Boolean? isVirtual = !dr.HasField("Virtual") ? (Boolean?)null : (Boolean?)dr.GetBool("Virtual", false);
            Boolean? isProcessed = !dr.HasField("Cerrado") ? (Boolean?)null : (Boolean?)dr.GetBool("Cerrado", false);
            // The mask flag is read as text with "0" as its default and converted with ToBool.
            Boolean? isMasked = !dr.HasField("Mascarilla") ? (Boolean?)null : (Boolean?)dr.GetString("Mascarilla", "0").ToBool();
            Decimal? temperature = !dr.HasField("Temperatura") ? (Decimal?)null : (Decimal?)dr.GetDecimal("Temperatura", Decimal.Zero);
            // A zero temperature counts as no reading and is dropped.
            temperature = temperature == Decimal.Zero ? (Decimal?)null : temperature;

            bld.WithEmployee(employeeId)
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
            return bld;
        }
        private static SimplePunchBuilderManager CreateWithValues(String employeeId, String deviceId, Single? utc, DateTime? punchDateTime, DateTime? originalDateTime, DateTime? valueDate, String eventId, Boolean? isVirtual, Boolean? isProcessed, Boolean? overwriteOriginalEvent)
        {
            // Example: with utc null and punchDateTime null, the offset comes from DateTime.Now.
            // Because WithUTC is overridden here, the same offset also becomes OriginalUTC.
            utc = utc ?? (Single?)(punchDateTime ?? DateTime.Now).GetUtcOffSet().TotalHours;
            SimplePunchBuilderManager builder = NewPunch;
            builder.WithEmployee(employeeId)
                   .WithTerminal(deviceId)
                   .WithUTC(utc)
                   .WithOriginalDateTime(originalDateTime)
                   .WithDateTime(punchDateTime)
                   .WithValueDate(valueDate)
                   .WithIncidence(eventId)
                   .IsProcessed(isProcessed)
                   .IsVirtual(isVirtual)
                   .OverwriteOriginalEvent(overwriteOriginalEvent);
            return builder;
        }

        #endregion

        #region Attributes Public Methods

        /// <summary>
        /// OriginalDate receives the full date-time and OriginalTime its time of day. Null input
        /// changes nothing.
        /// </summary>
        public SimplePunchBuilderManager WithOriginalDateTime(DateTime? originalDateTime)
        {
            if (!HasPunch)
                return this;

            if (!originalDateTime.HasValue)
                return this;

            base.GetInstance().OriginalDate = originalDateTime.Value;
            base.GetInstance().OriginalTime = originalDateTime.Value.TimeOfDay;

            return this;
        }

        public SimplePunchBuilderManager WithInOutState(InOutState state)
        {
            if (!HasPunch)
                return this;

            base.GetInstance().InOutState = state;

            return this;
        }

        /// <summary>
        /// previousPunch is used without a null check and must be supplied. The gap to
        /// previousNonVirtualPunch exists only when neither punch is virtual and that punch is not
        /// null. It is compared with MaxTime in hours, while the plain gap is compared with MinTime
        /// in seconds.
        /// </summary>
        public SimplePunchBuilderManager WithInOutState(SimplePunch previousPunch, SimplePunch previousNonVirtualPunch, Boolean hasNightShift, PunchesSettingsInfo settings)
        {
            if (!HasPunch)
                return this;

            SimplePunch item = GetInstance();
            Boolean sameValueDate = item.ValueDate != DateTime.MinValue && previousPunch.ValueDate != DateTime.MinValue ? item.ValueDate == previousPunch.ValueDate : false;
            Boolean sameDate = item.Date == previousPunch.Date;
            TimeSpan interval = item.DateTime - previousPunch.DateTime;
            TimeSpan? intervalNonVirtual = item.Virtual || previousNonVirtualPunch == null || previousNonVirtualPunch.Virtual ? (TimeSpan?)null : (TimeSpan?)(item.DateTime - previousNonVirtualPunch.DateTime);
            Double? intervalNonVirtualHours = intervalNonVirtual?.TotalHours;
            Double intervalHours = interval.TotalHours;
            Double intervalSeconds = interval.TotalSeconds;
            Double? intervalNonVirtualSeconds = intervalNonVirtual?.TotalSeconds;

            Boolean maxTimeViolation = intervalNonVirtualHours.HasValue && intervalNonVirtualHours.Value > settings.MaxTime;
            Boolean minTimeViolation = intervalSeconds < settings.MinTime;
            // Here the event rule pairs this punch with previousPunch, and it needs both to have
            // an event and a gap below EventMinTime.
            Boolean minTimeEventViolation = previousPunch.HasEvent() && item.HasEvent() && intervalSeconds < settings.EventMinTime;

            // Any minimum-time violation sends the punch to verify mode with the joined messages
            // and returns before any in/out state is set.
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
                    // After Out: same Date, or a night shift with a MaxTime overrun, or a previous
                    // non-virtual Out all give In. Anything else gives Out. After In comes Out,
                    // and every other previous state leaves Unknown.
                    state = sameDate || (hasNightShift && maxTimeViolation) ? InOutState.In : previousNonVirtualPunch != null && previousNonVirtualPunch.InOutState == InOutState.Out ? InOutState.In : InOutState.Out;
                    break;
                case InOutState.In: state = InOutState.Out; break;
            }

            _ = WithInOutState(state);
            return this;
        }

        public SimplePunchBuilderManager OverwriteOriginalEvent(Boolean? overWriteOriginalEvent)
        {
            if (!HasPunch)
                return this;

            if (!overWriteOriginalEvent.HasValue)
                return this;

            base.GetInstance().OverwriteOriginalEvent = overWriteOriginalEvent.Value;

            return this;
        }

        /// <summary>
        /// base.WithUTC runs first, before the HasPunch check. OriginalUTC is then copied only when
        /// a punch exists and utc has a value.
        /// </summary>
        public SimplePunchBuilderManager WithUTC(Single? utc)
        {
            base.WithUTC(utc);

            if (!HasPunch)
                return this;

            if (!utc.HasValue)
                return this;

            base.GetInstance().OriginalUTC = utc.Value;

            return this;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns nullValue when the column is absent, emptyValue when its text is empty, and
        /// otherwise the parsed result. The raw text goes out through value for later
        /// recombination.
        /// </summary>
        private static TType? ValidateResult<TType>(IDB dr, String column, String defaultGetValue, Func<String, TType> resultFunc, out String value, TType? nullValue = null, TType? emptyValue = null) where TType : struct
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

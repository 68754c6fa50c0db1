/*
 * Fluent setters shared by NS punch builders, each returning the concrete builder type so calls
 * can chain. Every setter first checks HasPunch and returns the builder unchanged when no instance
 * exists. Setters taking nullable values also return early on null, which leaves the punch's
 * current value. Setters taking strings write the value as given, including null. The IsProcessed
 * overload with a predicate sets the processed flag and value date only when the predicate accepts
 * the date.
 */
using System;
using CommonData;

namespace Database.Enterprise.Punches.Builder {
    /// <summary>
    /// The cast (TNSPunchBuilder)this succeeds only when the derived class names itself, as in X :
    /// NSPunchDataBuilder&lt;X, P&gt;. Any other pairing throws InvalidCastException at the first
    /// setter call.
    /// </summary>
    public class NSPunchDataBuilder<TNSPunchBuilder, TNSPunch> : NSPunchBuilder<TNSPunch> where TNSPunchBuilder : NSPunchDataBuilder<TNSPunchBuilder, TNSPunch> where TNSPunch : QUAVEVIOSimplePunch, new() {
        public TNSPunchBuilder WithEmployee(string employeeId) {
            if(!HasPunch)
                return (TNSPunchBuilder)this;
            GetInstance().EmployeeId = employeeId;
            return (TNSPunchBuilder)this;
        }

        public TNSPunchBuilder WithTerminal(string deviceId) {
            if(!HasPunch)
                return (TNSPunchBuilder)this;
            GetInstance().DeviceId = deviceId;
            return (TNSPunchBuilder)this;
        }

        /// <summary>
        /// A null utc leaves the existing Utc in place rather than clearing it.
        /// </summary>
        public TNSPunchBuilder WithUTC(float? utc) {
            if(!HasPunch)
                return (TNSPunchBuilder)this;
            if(!utc.HasValue)
                return (TNSPunchBuilder)this;
            GetInstance().Utc = utc.Value;
            return (TNSPunchBuilder)this;
        }

        /// <summary>
        /// DateTime, Date and Time are set by separate setters, and none of them updates the others
        /// here.
        /// </summary>
        public TNSPunchBuilder WithDateTime(DateTime? dateTime) {
            if(!HasPunch)
                return (TNSPunchBuilder)this;
            if(!dateTime.HasValue)
                return (TNSPunchBuilder)this;
            GetInstance().DateTime = dateTime.Value;
            return (TNSPunchBuilder)this;
        }

        public TNSPunchBuilder WithDate(DateTime? date) {
            if(!HasPunch)
                return (TNSPunchBuilder)this;
            if(!date.HasValue)
                return (TNSPunchBuilder)this;
            GetInstance().Date = date.Value;
            return (TNSPunchBuilder)this;
        }

        public TNSPunchBuilder WithTime(TimeSpan? time) {
            if(!HasPunch)
                return (TNSPunchBuilder)this;
            if(!time.HasValue)
                return (TNSPunchBuilder)this;
            GetInstance().Time = time.Value;
            return (TNSPunchBuilder)this;
        }

        public TNSPunchBuilder WithValueDate(DateTime? valueDate) {
            if(!HasPunch)
                return (TNSPunchBuilder)this;
            if(!valueDate.HasValue)
                return (TNSPunchBuilder)this;
            GetInstance().ValueDate = valueDate.Value;
            return (TNSPunchBuilder)this;
        }

        public TNSPunchBuilder WithIncidence(string eventId) {
            if(!HasPunch)
                return (TNSPunchBuilder)this;
            GetInstance().EventId = eventId;
            return (TNSPunchBuilder)this;
        }

        public TNSPunchBuilder WithVerifyMode(string verifyMode) {
            if(!HasPunch)
                return (TNSPunchBuilder)this;
            GetInstance().VerifyMode = verifyMode;
            return (TNSPunchBuilder)this;
        }

        public TNSPunchBuilder IsMasked(bool? masked) {
            if(!HasPunch)
                return (TNSPunchBuilder)this;
            if(!masked.HasValue)
                return (TNSPunchBuilder)this;
            GetInstance().Masked = masked.Value;
            return (TNSPunchBuilder)this;
        }

        /// <summary>
        /// The HasPunch and null checks keep Temperature.Create from running needlessly. The
        /// converted value then goes through the Temperature overload, which repeats the same
        /// checks.
        /// </summary>
        public TNSPunchBuilder WithTemperature(decimal? temperature) {
            if(!HasPunch)
                return (TNSPunchBuilder)this;
            if(!temperature.HasValue)
                return (TNSPunchBuilder)this;
            var tem = Temperature.Create(temperature.Value);
            return WithTemperature(tem);
        }

        public TNSPunchBuilder WithTemperature(Temperature? temperature) {
            if(!HasPunch)
                return (TNSPunchBuilder)this;
            if(!temperature.HasValue)
                return (TNSPunchBuilder)this;
            GetInstance().Temperature = temperature.Value;
            return (TNSPunchBuilder)this;
        }

        public TNSPunchBuilder IsProcessed(bool? isProcessed) {
            if(!HasPunch)
                return (TNSPunchBuilder)this;
            if(!isProcessed.HasValue)
                return (TNSPunchBuilder)this;
            GetInstance().Processed = isProcessed.Value;
            return (TNSPunchBuilder)this;
        }

        /// <summary>
        /// dateFunc must not be null because it is invoked directly. When it returns false, neither
        /// Processed nor ValueDate changes. Example: with d =&gt; d &gt;= cutoff and a valueDate
        /// before cutoff, the call does nothing.
        /// </summary>
        public TNSPunchBuilder IsProcessed(bool isProcessed, DateTime valueDate, Func<DateTime, bool> dateFunc) {
            if(!HasPunch)
                return (TNSPunchBuilder)this;
            if(!dateFunc(valueDate))
                return (TNSPunchBuilder)this;
            GetInstance().Processed = isProcessed;
            // valueDate is non-null here, so WithValueDate always writes it once the gate has
            // passed.
            WithValueDate(valueDate);
            return (TNSPunchBuilder)this;
        }

        public TNSPunchBuilder IsVirtual(bool? isVirtual) {
            if(!HasPunch)
                return (TNSPunchBuilder)this;
            if(!isVirtual.HasValue)
                return (TNSPunchBuilder)this;
            GetInstance().Virtual = isVirtual.Value;
            return (TNSPunchBuilder)this;
        }

        /// <summary>
        /// A null flag leaves IsNewPunch as it was, so the manager factories can forward an
        /// optional flag without overwriting an earlier value.
        /// </summary>
        public TNSPunchBuilder IsNewPunch(bool? newPunch) {
            if(!HasPunch)
                return (TNSPunchBuilder)this;
            if(!newPunch.HasValue)
                return (TNSPunchBuilder)this;
            GetInstance().IsNewPunch = newPunch.Value;
            return (TNSPunchBuilder)this;
        }
    }
}

/*
 * Generic base for ISimplePunch builders; it exposes the instance check as HasPunch for derived
 * setters.
 */
using Shared.Common.Builder;

namespace Database.Enterprise.Punches.Builder {
    public class PunchBuilder<TPunch> : GenericBuilder<TPunch> where TPunch : ISimplePunch, new() {
        protected internal bool HasPunch => HasInstance;
    }
}

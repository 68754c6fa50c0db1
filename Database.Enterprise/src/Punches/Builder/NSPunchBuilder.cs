/*
 * Base for NS punch builders; it exposes the generic builder's instance check as HasPunch so
 * derived setters can skip writes.
 */
using Shared.Common.Builder;

namespace Database.Enterprise.Punches.Builder {
    public class NSPunchBuilder<TNSPunch> : GenericBuilder<TNSPunch> where TNSPunch : QUAVEVIOSimplePunch, new() {
        public NSPunchBuilder() {
        }


        protected internal bool HasPunch => HasInstance;
    }
}

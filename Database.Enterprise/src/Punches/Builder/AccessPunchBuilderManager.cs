/*
 * Builds access punches by chaining setters on a fresh builder. CreatePunch starts from NewPunch
 * and sets, in order, the employee, terminal, UTC offset, date-time, incidence, denial flag, card,
 * center, department and new-punch flag. The four access-specific setters write to the built
 * instance only when the builder holds one; otherwise they hand the builder back unchanged.
 * IsAccessDeniedCondition turns a device in/out state into the denial flag that the string-based
 * factories in the manager classes pass in.
 */
using System;
using BD;
using CommonData;
using Utils;

namespace Database.Enterprise.Punches.Builder {
    public class AccessPunchBuilderManager : PunchDataBuilder<AccessPunchBuilderManager, AccessPunch> {
        /// <summary>
        /// Only an in/out state of 7 yields true; any other value, for example 1, gives false.
        /// </summary>
        public static Func<int, bool> IsAccessDeniedCondition
            => inOutState => inOutState == 7;

        /// <summary>
        /// Each read of this property creates a new builder, so two chains started from it never
        /// share a punch.
        /// </summary>
        public static AccessPunchBuilderManager NewPunch => new AccessPunchBuilderManager();

        public static AccessPunchBuilderManager CreatePunch(
            string employeeId, string deviceId, float? utc, DateTime punchDateTime, string eventId, string card,
            string centerId, string departmentId, bool accessDenied, bool? newPunch)
            => CreateWithValues(employeeId, deviceId, utc, punchDateTime, eventId, card, centerId, departmentId,
                accessDenied, newPunch);

        /// <summary>
        /// Every setter returns this same builder, so the whole chain fills one punch; the setters
        /// before IsAccessDenied and WithCard come from the base builder.
        /// </summary>
        private static AccessPunchBuilderManager CreateWithValues(
            string employeeId, string deviceId, float? utc, DateTime punchDateTime, string eventId, string card,
            string centerId, string departmentId, bool accessDenied, bool? newPunch)
            => NewPunch.WithEmployee(employeeId).WithTerminal(deviceId)
                .WithUTC(utc).WithDateTime(punchDateTime)
                .WithIncidence(eventId).IsAccessDenied(accessDenied).WithCard(card)
                .WithCenter(centerId).WithDepartment(departmentId).IsNewPunch(newPunch);

        /// <summary>
        /// Without a punch instance the flag is dropped and the chain carries on with the same
        /// builder.
        /// </summary>
        public AccessPunchBuilderManager IsAccessDenied(bool accessDenied) {
            if(!HasPunch)
                return this;
            GetInstance().AccessDenied = accessDenied;
            return this;
        }

        public AccessPunchBuilderManager WithCenter(string value) {
            if(!HasPunch)
                return this;
            GetInstance().CenterId = value;
            return this;
        }

        public AccessPunchBuilderManager WithDepartment(string value) {
            if(!HasPunch)
                return this;
            GetInstance().DepartmentId = value;
            return this;
        }

        public AccessPunchBuilderManager WithCard(string value) {
            if(!HasPunch)
                return this;
            GetInstance().Card = value;
            return this;
        }
    }
}

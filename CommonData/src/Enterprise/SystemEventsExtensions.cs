/*
 * Classifies an entity's event code, read through a selector, as a work incident (the code
 * "0000"), a system incident (equal to a string constant of SystemEvents that starts with "S"), or
 * a custom incident (neither). All comparisons go through IsEqual, which treats a null or empty
 * value on either side as not equal. IsSystemIncident scans the constants again on every call.
 */
using System;
using System.Linq;
using Shared.Common.Extensions;
using TelneBex.PunchEvents;

namespace CommonData.Enterprise
{
    public static class SystemEventsExtensions
    {
        private static Type SystemEventsConstantsType = typeof(SystemEvents);

        public static bool IsWorkIncident<TEntity>(this TEntity entity, Func<TEntity, string> selector) => entity.IsEqual(selector, "0000");

        public static bool IsSystemIncident<TEntity>(this TEntity entity, Func<TEntity, string> selector, string systemEvent = null)
        {
            string selection = selector(entity);
            // When systemEvent is given, each "S" constant is compared against systemEvent instead
            // of its own value, so the result is true when the selection equals systemEvent and at
            // least one "S" constant exists.
            return !entity.IsWorkIncident(selector) && SystemEventsConstantsType.GetConstants().Any(constant =>
            {
                string constantValue = (string)constant.GetRawConstantValue();
                if (!constantValue.StartsWith("S")) { return false; }
                return IsEqual(selection, systemEvent ?? constantValue);
            });
        }

        /// <summary>
        /// A null or empty selection is neither work nor system, so it counts as custom.
        /// </summary>
        public static bool IsCustomIncident<TEntity>(this TEntity entity, Func<TEntity, string> selector) => !entity.IsWorkIncident(selector) && !entity.IsSystemIncident(selector);

        /// <summary>
        /// If systemEvent is null or empty, this falls back to the custom check; otherwise it is a
        /// plain equality test.
        /// </summary>
        public static bool HasIncident<TEntity>(this TEntity entity, Func<TEntity, string> selector, string systemEvent = null) =>
            string.IsNullOrEmpty(systemEvent) ? entity.IsCustomIncident(selector) : entity.IsEqual(selector, systemEvent);

        internal static bool IsEqual<TEntity>(this TEntity entity, Func<TEntity, string> selector, string systemEvent) => IsEqual(selector(entity), systemEvent);

        internal static bool IsEqual(string selection, string systemEvent)
        {
            if (string.IsNullOrEmpty(systemEvent) || string.IsNullOrEmpty(selection)) { return false; }
            return selection == systemEvent;
        }
    }
}

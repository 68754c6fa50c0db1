/*
 * Wraps punches in builder managers, reads them from a BD.TELVORIA reader, and can give each one
 * an in/out state by pairing it with its neighbours. Create reads every remaining row into a
 * builder and keeps only builders that hold a punch. When both settings and the night-shift flag
 * are given, it pairs them; it then stamps the processed flag and, last, the new-punch flag on all
 * of them. Pairing walks the list front to back, so each punch is paired against a predecessor
 * whose state is already set. The With/Is methods change every builder in place and return the
 * same collection for chaining.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonData.Enterprise;
using CommonData.Punches;
using ExtensionMethods;

namespace Database.Enterprise.Punches.Builder {
    /// <summary>
    /// Extends List directly, so the base list members stay callable; only Add, AddRange and Build
    /// apply the has-punch filter.
    /// </summary>
    public class NSSimplePunchBuilderManagerCollection: List<NSSimplePunchBuilderManager> {
        /// <summary>
        /// Each punch becomes a builder through NSPunchBuilderManager.FromPunch, and this class's
        /// AddRange drops builders whose HasPunch is false, so Count can be smaller than the input.
        /// </summary>
        public NSSimplePunchBuilderManagerCollection(IEnumerable<NSSimplePunch> punches) : this() {
            AddRange(punches.Select(NSPunchBuilderManager.FromPunch));
        }
        
        public NSSimplePunchBuilderManagerCollection(): base(new List<NSSimplePunchBuilderManager>()) { }

        public static NSSimplePunchBuilderManagerCollection FromPunches(List<NSSimplePunch> punches) {
            return new NSSimplePunchBuilderManagerCollection(punches);
        }

        /// <summary>
        /// Pairing happens only when settings and hasNightShift are both non-null; otherwise this
        /// returns the plainly wrapped collection.
        /// </summary>
        public static NSSimplePunchBuilderManagerCollection FromPunchesAndPair(List<NSSimplePunch> punches, 
                bool? hasNightShift, PunchesSettingsInfo settings) {
            return PairPunches(punches, hasNightShift, settings);
        }

        /// <summary>
        /// Example: settings given but hasNightShift null takes CreateNoPair, so no in/out states
        /// are assigned. A null processed or newPunch leaves the builders' own values.
        /// </summary>
        public static NSSimplePunchBuilderManagerCollection Create(BD.TELVORIA dr, string employeeId, bool? hasNightShift,
                bool? processed, PunchesSettingsInfo settings, bool? dbFormat, bool? withSeconds, bool? newPunch) {
            NSSimplePunchBuilderManagerCollection builderCollection;

            if (settings != null && hasNightShift != null) {
                builderCollection = CreateAndPair(dr, employeeId, hasNightShift, processed, settings, dbFormat, withSeconds);
            } else {
                builderCollection = CreateNoPair(dr, employeeId, processed, dbFormat, withSeconds);
            }

            builderCollection.IsNewPunch(newPunch);
            return builderCollection;
        }

        /// <summary>
        /// Consumes the reader until Read returns false. The processed flag is applied only after
        /// pairing, so pairing sees each punch's own Processed value.
        /// </summary>
        private static NSSimplePunchBuilderManagerCollection CreateAndPair(BD.TELVORIA dr, string employeeId, bool? hasNightShift,
                bool? processed, PunchesSettingsInfo settings, bool? dbFormat, bool? withSeconds) {
            NSSimplePunchBuilderManagerCollection builderCollection = new NSSimplePunchBuilderManagerCollection();

            while (dr.Read()) {
                NSSimplePunchBuilderManager newPunch = NSPunchBuilderManager.CreateSimplePunch(
                    dr, employeeId, dbFormat, withSeconds, false
                );
                builderCollection.Add(newPunch);
            }

            builderCollection = PairPunches(builderCollection, hasNightShift, settings);
            builderCollection.IsProcessed(processed);
            return builderCollection;
        }

        /// <summary>
        /// Same row loop as CreateAndPair without pairing; rows whose builder has no punch are
        /// dropped by Add.
        /// </summary>
        private static NSSimplePunchBuilderManagerCollection CreateNoPair(BD.TELVORIA dr, string employeeId,
                bool? processed, bool? dbFormat, bool? withSeconds) {

            NSSimplePunchBuilderManagerCollection builderCollection = new NSSimplePunchBuilderManagerCollection();

            while (dr.Read()) {
                NSSimplePunchBuilderManager newPunch = NSPunchBuilderManager.CreateSimplePunch(
                    dr, employeeId, dbFormat, withSeconds, false
                );
                builderCollection.Add(newPunch);
            }

            builderCollection.IsProcessed(processed);
            return builderCollection;
        }

        /// <summary>
        /// A null settings or a null hasNightShift returns the input untouched, which also keeps
        /// the later bool cast from ever seeing null.
        /// </summary>
        private static NSSimplePunchBuilderManagerCollection PairPunches(NSSimplePunchBuilderManagerCollection builderCollection,
                bool? hasNightShift, PunchesSettingsInfo settings) {

            if (settings == null || hasNightShift == null) {
                return builderCollection;
            }

            // Handed to Anterior so the neighbour lookup skips builders whose built punch is
            // virtual.
            Func<NSSimplePunchBuilderManager, bool> notVirtual = (b => !b.Build().Virtual);

            for (int i = 0; i < builderCollection.Count; i++) {
                NSSimplePunchBuilderManager punchBuilder = builderCollection[i];
                // Each builder is reset to Wait before its punch is built and its state
                // recomputed.
                punchBuilder.WithInOutState(InOutState.Wait);
                NSSimplePunch punch = punchBuilder.Build();

                if (i > 0) {
                    // The builder at i - 1 already got its state in the previous iteration.
                    NSSimplePunch anteriorPunch = builderCollection.ElementAt(i - 1).Build();

                    // When the previous build yields null, the current builder keeps the Wait
                    // state set above.
                    if (anteriorPunch != null) {
                        // Null when Anterior returns no builder, in which case WithInOutState gets
                        // a null neighbour.
                        NSSimplePunch posteriorPunch =
                            punchBuilder.Anterior(builderCollection, notVirtual, false)?.Build();
                        punchBuilder.WithInOutState(anteriorPunch, posteriorPunch, (bool)hasNightShift, settings);
                    }
                } else {
                    // The first punch has no predecessor: it keeps its state only if it is
                    // processed and that state is not Wait, otherwise it gets None.
                    InOutState inOutState =
                        punch.Processed && punch.InOutState != InOutState.Wait ? punch.InOutState : InOutState.None;
                    punchBuilder.WithInOutState(inOutState);
                }
            }

            return builderCollection;
        }

        private static NSSimplePunchBuilderManagerCollection PairPunches(List<NSSimplePunch> punches,
                bool? hasNightShift, PunchesSettingsInfo settings) {
            return PairPunches(FromPunches(punches), hasNightShift, settings);
        }

        /// <summary>
        /// Declared with new, so it hides List.Add rather than overriding it; calls through a
        /// List&lt;&gt; reference skip this check.
        /// </summary>
        public new void Add(NSSimplePunchBuilderManager builder) {
            if (builder.HasPunch) {
                base.Add(builder);
            }
        }

        /// <summary>
        /// Builders whose HasPunch is false are skipped without notice.
        /// </summary>
        public void AddRange(IEnumerable<NSSimplePunchBuilderManager> builders) {
            base.AddRange(builders.Where(b => b.HasPunch));
        }

        /// <summary>
        /// A null date leaves each builder's value date as it was.
        /// </summary>
        public NSSimplePunchBuilderManagerCollection WithValueDate(DateTime? valueDate) {
            if (valueDate != null) {
                this.ForEach(b => { b.WithValueDate(valueDate); });
            }

            return this;
        }

        /// <summary>
        /// Unlike the other setters, a null deviceId is still passed to every builder.
        /// </summary>
        public NSSimplePunchBuilderManagerCollection WithTerminal(string deviceId) {
            this.ForEach(b => { b.WithTerminal(deviceId); });
            return this;
        }

        public NSSimplePunchBuilderManagerCollection IsProcessed(bool? isProcessed) {
            if (isProcessed != null) {
                this.ForEach(b => { b.IsProcessed((bool)isProcessed); });
            }

            return this;
        }

        public NSSimplePunchBuilderManagerCollection IsNewPunch(bool? newPunch) {
            if (newPunch != null) {
                this.ForEach(b => { b.IsNewPunch((bool) newPunch); });
            }

            return this;
        }

        /// <summary>
        /// Filters on HasPunch again, since entries added through base List members bypass the Add
        /// filter.
        /// </summary>
        public List<NSSimplePunch> Build() {
            return this.Where(p => p.HasPunch).Select(m => m.Build()).ToList();
        }
    }
}

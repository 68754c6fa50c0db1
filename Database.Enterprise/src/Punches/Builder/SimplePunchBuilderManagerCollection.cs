/*
 * Wraps punches in builder managers, reads them from a BD.IDB reader with an optional row filter,
 * and can give each one an in/out state by pairing it with its neighbours. Create reads every
 * remaining row and keeps those that the criteria accepts and whose builder holds a punch. When
 * settings and the night-shift flag are both given, it pairs them; it then applies the processed
 * flag and, last, the new-punch flag. Pairing runs front to back, so each punch is compared with a
 * predecessor that already has its state. The With/Is methods change every builder in place and
 * return the same collection for chaining.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonData.Enterprise;
using CommonData.Punches;
using Database.Enterprise.Punches;
using ExtensionMethods;

namespace Database.Enterprise.Punches.Builder {
    /// <summary>
    /// Extends List directly, so the base members stay callable; only Add, AddRange and Build
    /// filter on HasPunch.
    /// </summary>
    public class SimplePunchBuilderManagerCollection: List<SimplePunchBuilderManager> {
        /// <summary>
        /// Builders come from PunchBuilderManager.FromPunch; this class's AddRange drops any
        /// without a punch.
        /// </summary>
        public SimplePunchBuilderManagerCollection(IEnumerable<SimplePunch> punches) : this() {
            AddRange(punches.Select(PunchBuilderManager.FromPunch));
        }
        
        public SimplePunchBuilderManagerCollection(): base(new List<SimplePunchBuilderManager>()) { }

        public static SimplePunchBuilderManagerCollection FromPunches(List<SimplePunch> punches) {
            return new SimplePunchBuilderManagerCollection(punches);
        }

        /// <summary>
        /// Returns the unpaired wrapper when settings or hasNightShift is null.
        /// </summary>
        public static SimplePunchBuilderManagerCollection FromPunchesAndPair(List<SimplePunch> punches, 
                bool? hasNightShift, PunchesSettingsInfo settings) {
            return PairPunches(punches, hasNightShift, settings);
        }

        /// <summary>
        /// A null criteria accepts every row. mustUseCurrentRow defaults to true and reaches
        /// CreateSimplePunch inverted. Example: settings null with hasNightShift true takes
        /// CreateNoPair, so no states are assigned.
        /// </summary>
        public static SimplePunchBuilderManagerCollection Create(BD.IDB dr, Func<BD.IDB, bool> criteria, 
                string employeeId, bool? hasNightShift, bool? processed, PunchesSettingsInfo settings, 
                bool? dbFormat, bool? withSeconds, bool? newPunch, bool mustUseCurrentRow = true) {
            SimplePunchBuilderManagerCollection builderCollection;

            if (settings != null && hasNightShift != null) {
                builderCollection = CreateAndPair(
                    dr, criteria, employeeId, hasNightShift, processed, settings, dbFormat, withSeconds, mustUseCurrentRow);
            } else {
                builderCollection = CreateNoPair(dr, criteria, employeeId, processed, dbFormat, withSeconds, mustUseCurrentRow);
            }

            builderCollection.IsNewPunch(newPunch);
            return builderCollection;
        }

        /// <summary>
        /// Reads until Read returns false, so the reader is exhausted afterwards. The processed
        /// flag is set after pairing, so pairing sees each punch's stored Processed value.
        /// </summary>
        private static SimplePunchBuilderManagerCollection CreateAndPair(BD.IDB dr, Func<BD.IDB, bool> criteria,
                string employeeId, bool? hasNightShift, bool? processed, PunchesSettingsInfo settings,
                bool? dbFormat, bool? withSeconds, bool mustUseCurrentRow) {
            SimplePunchBuilderManagerCollection builderCollection = new SimplePunchBuilderManagerCollection();

            while (dr.Read()) {
                // Rows rejected by the criteria are skipped without creating a builder.
                if (criteria == null || criteria(dr)) {
                    // The builder reads from the reader's current row; Add then drops it if it
                    // holds no punch.
                    SimplePunchBuilderManager newPunch = PunchBuilderManager.CreateSimplePunch(
                        dr, employeeId, dbFormat, withSeconds, !mustUseCurrentRow
                    );
                    builderCollection.Add(newPunch);
                }
            }

            builderCollection = PairPunches(builderCollection, hasNightShift, settings);
            builderCollection.IsProcessed(processed);
            return builderCollection;
        }

        /// <summary>
        /// Same filtered row loop as CreateAndPair, without pairing.
        /// </summary>
        private static SimplePunchBuilderManagerCollection CreateNoPair(BD.IDB dr, Func<BD.IDB, bool> criteria,
                string employeeId, bool? processed, bool? dbFormat, bool? withSeconds, bool mustUseCurrentRow) {

            SimplePunchBuilderManagerCollection builderCollection = new SimplePunchBuilderManagerCollection();

            while (dr.Read()) {
                if (criteria == null || criteria(dr)) {
                    SimplePunchBuilderManager newPunch = PunchBuilderManager.CreateSimplePunch(
                        dr, employeeId, dbFormat, withSeconds, !mustUseCurrentRow
                    );
                    builderCollection.Add(newPunch);
                }
            }

            builderCollection.IsProcessed(processed);
            return builderCollection;
        }

        private static SimplePunchBuilderManagerCollection PairPunches(SimplePunchBuilderManagerCollection builderCollection,
                bool? hasNightShift, PunchesSettingsInfo settings) {

            // Returns the input unchanged unless both are set, which keeps the later bool cast
            // from seeing null.
            if (settings == null || hasNightShift == null) {
                return builderCollection;
            }

            // Lets Anterior ignore builders whose built punch is virtual.
            Func<SimplePunchBuilderManager, bool> notVirtual = (b => !b.Build().Virtual);

            for (int i = 0; i < builderCollection.Count; i++) {
                SimplePunchBuilderManager punchBuilder = builderCollection[i];
                SimplePunch punch = punchBuilder.Build();

                if (i > 0) {
                    // The previous builder already received its state in the prior iteration.
                    SimplePunch anteriorPunch = builderCollection.ElementAt(i - 1).Build();

                    // If the previous build yields null, this builder's state is left as it was.
                    if (anteriorPunch != null) {
                        // Null when Anterior returns no builder; WithInOutState then gets a null
                        // neighbour.
                        SimplePunch posteriorPunch =
                            punchBuilder.Anterior(builderCollection, notVirtual, false)?.Build();
                        punchBuilder.WithInOutState(anteriorPunch, posteriorPunch, (bool)hasNightShift, settings);
                    }
                } else {
                    // With no predecessor, the first punch keeps its stored state only when
                    // processed and not Wait; otherwise it gets None.
                    InOutState inOutState =
                        punch.Processed && punch.InOutState != InOutState.Wait ? punch.InOutState : InOutState.None;
                    punchBuilder.WithInOutState(inOutState);
                }
            }

            return builderCollection;
        }

        private static SimplePunchBuilderManagerCollection PairPunches(List<SimplePunch> punches,
                bool? hasNightShift, PunchesSettingsInfo settings) {
            return PairPunches(FromPunches(punches), hasNightShift, settings);
        }

        /// <summary>
        /// Hides List.Add with new rather than overriding it, so calls through a List&lt;&gt;
        /// reference are not filtered.
        /// </summary>
        public new void Add(SimplePunchBuilderManager builder) {
            if (builder.HasPunch) {
                base.Add(builder);
            }
        }

        /// <summary>
        /// Builders without a punch are skipped without notice.
        /// </summary>
        public void AddRange(IEnumerable<SimplePunchBuilderManager> builders) {
            base.AddRange(builders.Where(b => b.HasPunch));
        }

        /// <summary>
        /// A null date leaves every builder's value date unchanged.
        /// </summary>
        public SimplePunchBuilderManagerCollection WithValueDate(DateTime? valueDate) {
            if (valueDate != null) {
                this.ForEach(b => { b.WithValueDate(valueDate); });
            }

            return this;
        }

        /// <summary>
        /// A null deviceId is still pushed to every builder.
        /// </summary>
        public SimplePunchBuilderManagerCollection WithTerminal(string deviceId) {
            this.ForEach(b => { b.WithTerminal(deviceId); });
            return this;
        }

        public SimplePunchBuilderManagerCollection IsProcessed(bool? isProcessed) {
            if (isProcessed != null) {
                this.ForEach(b => { b.IsProcessed((bool)isProcessed); });
            }

            return this;
        }

        public SimplePunchBuilderManagerCollection IsNewPunch(bool? newPunch) {
            if (newPunch != null) {
                this.ForEach(b => { b.IsNewPunch((bool) newPunch); });
            }

            return this;
        }

        /// <summary>
        /// Checks HasPunch again, since base List members can insert builders without a punch.
        /// </summary>
        public List<SimplePunch> Build() {
            return this.Where(p => p.HasPunch).Select(m => m.Build()).ToList();
        }
    }
}

/*
 * Maps an incoming work code back to a configured key. The config dictionary goes from key to
 * source code. Several keys may share one source code, and the in/out state picks which key is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonData.Enterprise;

namespace NorreTra {
    
    public class ObviLixEventAdapter : EventAdapter {

        readonly IList<string> m_sources;
        IDictionary<string, string> m_targets;

        public ObviLixEventAdapter(Dictionary<string, string> config) {
            // Holds the distinct configured values, sorted case-insensitively. Distinct and the
            // later Contains check both compare exactly.
            m_sources =
                config.Values.Distinct()
                    .OrderBy(c => c, StringComparer.InvariantCultureIgnoreCase)
                    .ToList();
            m_targets = config;
        }

        public override IList<string> SourceEvents {
            get {
                return m_sources;
            }
        }

        /// <summary>
        /// Throws for codes that are not configured. Example: config {"A":"X","B":"X"} gives "A"
        /// for "X" when the state is False and "B" when it is True, following the dictionary's
        /// enumeration order. Any other state throws.
        /// </summary>
        public override string Adapt(string inWorkCode) {
            if (!m_sources.Contains(inWorkCode)) {
                throw new ArgumentOutOfRangeException("inWorkCode", inWorkCode + " is not configured as source in sources collection");
            }
            switch (m_inOutState) {
                case InOutState.False:
                    return m_targets.First(kvp => kvp.Value.Equals(inWorkCode)).Key;
                case InOutState.True:
                    return m_targets.Last(kvp => kvp.Value.Equals(inWorkCode)).Key;
                default:
                    throw new ArgumentOutOfRangeException("m_inOutState");
            }
        }

    }
}

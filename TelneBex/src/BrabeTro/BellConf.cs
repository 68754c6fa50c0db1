/*
 * Holds a single bell time as a TimeSpan set by the constructor.
 */
using System;
using NorreTra;

namespace BrabeTro
{
    public struct BellConf {
        // Campana
        public TimeSpan Hour;

        public BellConf(TimeSpan time) {
            Hour = time;
        }
    }
}

// Stand-in for the FluentDateTime library's FluentTimeSpan (namespace FluentDate): a span of time built from a number,
// usable wherever a TimeSpan is.
using System;

namespace FluentDate
{
    public struct FluentTimeSpan
    {
        public FluentTimeSpan(TimeSpan span)
        {
            TimeSpan = span;
        }

        public TimeSpan TimeSpan { get; }

        public static implicit operator TimeSpan(FluentTimeSpan span) => span.TimeSpan;
    }
}

// Stand-in for the FluentDateTime library's NumberExtensions (namespace FluentDate): spans of time from numbers.
using System;

namespace FluentDate
{
    public static class NumberExtensions
    {
        public static FluentTimeSpan Weeks(this int number) => new FluentTimeSpan(TimeSpan.FromDays(7 * number));
    }
}

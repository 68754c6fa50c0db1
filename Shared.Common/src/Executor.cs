using System;

namespace Shared.Common
{
    /// <summary>
    /// Runs a function again when it throws, up to a number of attempts; the last failure is
    /// thrown.
    /// </summary>
    public static class Executor
    {
        public static TResult Execute<TResult>(Func<TResult> function, int attempts)
        {
            for (var attempt = 1; ; attempt++)
            {
                try
                {
                    return function();
                }
                catch (Exception) when (attempt < attempts)
                {
                }
            }
        }
    }
}

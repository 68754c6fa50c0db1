using System;
using System.Collections.Generic;

namespace DrasaNix
{
    /// <summary>
    /// Handed to the work that a WaitWindow runs: the arguments given to WaitWindow.Show, the
    /// window (to change its message while working) and the result that Show returns.
    /// </summary>
    public class WaitWindowEventArgs : EventArgs
    {
        public WaitWindowEventArgs(WaitWindow window, List<object> arguments)
        {
            Window = window;
            Arguments = arguments;
        }

        public WaitWindow Window { get; private set; }

        public List<object> Arguments { get; private set; }

        public object Result { get; set; }
    }
}

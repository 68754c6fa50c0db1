using System.Collections.Generic;

namespace NorreTra
{
    /// <summary>
    /// Turns a source code (a clock-in's event) into its target, given an extra state (EventAdapter).
    /// </summary>
    public interface IDataAdapter
    {
        IList<string> SourceEvents { get; }

        string Adapt(string source);

        void SetAditionalState(object state);
    }
}

using System.Collections.Generic;

namespace Library.ExtensionMethods.ChangeResults
{
    /// <summary>
    /// How a new set of items differs from the one held: items whose key is new (Inserted), items
    /// held whose key is gone (Deleted), and new items whose key is held with another value
    /// (Changed).
    /// </summary>
    public class ChangeResult<T>
    {
        public ChangeResult(IEnumerable<T> inserted, IEnumerable<T> deleted, IEnumerable<T> changed)
        {
            Inserted = inserted;
            Deleted = deleted;
            Changed = changed;
        }

        public IEnumerable<T> Inserted { get; }
        public IEnumerable<T> Deleted { get; }
        public IEnumerable<T> Changed { get; }
    }
}

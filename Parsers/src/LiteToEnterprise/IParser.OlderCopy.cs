/*
 * Declares a converter that maps a sequence of T into K values.
 */
using System.Collections.Generic;

namespace Parsers.LiteToEnterprise
{
    public interface IParser<T, K> 
    {
        IEnumerable<K> ParseData(IEnumerable<T> dataToParse);
    }
}

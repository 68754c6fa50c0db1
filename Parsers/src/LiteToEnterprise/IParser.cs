/*
 * One-way contract that maps a sequence of T items into K items.
 */
using System.Collections.Generic;

namespace Parsers.LiteToEnterprise
{
    public interface IParser<T, K>
    {
        IEnumerable<K> ParseData(IEnumerable<T> dataToParse);
    }
}

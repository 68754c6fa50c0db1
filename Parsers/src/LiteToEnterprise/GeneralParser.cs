/*
 * Base for one-to-one parsers. ParseData walks the input once, asks IgnoreEntity about each item
 * and converts only the kept ones with ParseEntity, preserving input order in an eagerly built
 * list.
 */
using System.Collections.Generic;

namespace Parsers.LiteToEnterprise
{
    public abstract class GeneralParser<T, K>
        : IParser<T, K>
    {
        public IEnumerable<K> ParseData(IEnumerable<T> dataToParse)
        {
            List<K> module = new List<K>();

            foreach (T item in dataToParse)
            {
                if (!IgnoreEntity(item))
                {
                    module.Add(ParseEntity(item));
                }
            }

            return module;
        }

        protected abstract K ParseEntity(T entity);

        /// <summary>
        /// By default every item is kept; subclasses override this to filter.
        /// </summary>
        protected virtual bool IgnoreEntity(T entity)
        {
            return false;
        }
    }
}

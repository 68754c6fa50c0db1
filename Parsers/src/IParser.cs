/*
 * Two-way mapping contract. The two overloads tell the direction apart by argument type.
 */
namespace Parsers
{
    public interface IParser<TSource,TTarget>
    {
        TTarget ParseEntity(TSource entityToParse);

        TSource ParseEntity(TTarget entityToParse);
    }
}

/*
 * Declares a two-way converter that builds a K from a T and a T from a K.
 */
namespace Parsers
{
    public interface IParser<T, K> 
    {
        K ParseEntity(T entityToParse);
        T ParseEntity(K entityToParse);
    }
}

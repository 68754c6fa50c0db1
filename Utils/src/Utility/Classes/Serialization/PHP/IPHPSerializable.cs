/*
 * Internal contract for types that rebuild an object from PHP-serialized text.
 */
namespace Utility.Classes.Serialization.PHP
{
	interface IPHPSerializable
    {
        object FromPHPSerializedString(string serializedData);
    }
}

/*
 * Attribute that pairs an optional Type with an optional key string. Every shorter constructor
 * chains to the two-argument one and leaves the part it doesn't take as null.
 */
using System;

namespace CommonData.PushSDK
{
    /// <summary>
    /// Clave de un tipo dentro de la base de datos.
    /// </summary>
    public class KeyAttribute : Attribute
    {
        public KeyAttribute(Type type, String key)
        {
            this.Type = type;
            this.Key = key;
        }

        public KeyAttribute(String key)
            : this(null, key)
        {
        }

        /// <summary>
        /// The integer is stored as its ToString text, so 5 is kept as "5".
        /// </summary>
        public KeyAttribute(Int32 key)
            : this(null, key.ToString())
        {
        }

        public KeyAttribute(Type type)
            : this(type, null)
        {
        }
        /// <summary>
        /// In GetKey, a caller type of null matches any KeyAttribute. A specific caller type never
        /// matches an attribute whose Type is null.
        /// </summary>
        public Type Type { get; }
        public String Key { get; }
    }
}

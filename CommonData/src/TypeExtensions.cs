/*
 * Supplies the placeholder value for a type that has no value: −1 for int and long, the zero value
 * for other value types, Devices.Version.MinVersion for that version type, and null for any other
 * reference type.
 */
using System;

namespace CommonData
{
    /*--------------------------------------------------------------------------*/

    public static class TypeExtensions
    {
        /// <summary>
        /// Boxed as an int even when the type is long, so callers must convert it rather than unbox
        /// it as long.
        /// </summary>
        const int TransientNumber = -1;
        public static object? GetDefaultValue(this Type t)
        {
            /************************************/
            object? result;
            
            if(t.IsValueType)
            {
                // Activator.CreateInstance on a value type returns its default, such as false for
                // bool or 0.0 for double.
                result
                    = (t == typeof(int) || t == typeof(long))
                        ? TransientNumber
                        : Activator.CreateInstance(t);
            }
            else if (t == typeof(Devices.Version))
            {
                result = Devices.Version.MinVersion;
            }
            else
            {
                result = null;
            }

            /************************************/
            return result;
        }
    }

    /*--------------------------------------------------------------------------*/
}

/*
 * Temperature stores a single value in kelvin and converts to Celsius or Fahrenheit on demand.
 * Create guesses the unit of a raw reading from the range its whole part falls in: 12..45 is
 * Celsius, otherwise 53..113 is Fahrenheit, otherwise 285..318 is Kelvin. Readings of 0 or 255
 * give null, and anything else throws InvalidTemperatureException. Comparison, equality, hashing
 * and arithmetic all act on the kelvin value, and formatting converts back to the requested unit.
 */
using System;
using System.Globalization;
using System.Linq;
using ExtensionMethods;
using Shared.Common;
using Shared.Common.Extensions;

namespace CommonData
{
    /*--------------------------------------------------------------------------*/
    /// <summary>
    /// Represents a temperature.
    /// </summary>
    public struct Temperature 
		: IFormattable
		, IComparable
		, IComparable<Temperature>
		, IEquatable<Temperature>
	{
        const int DefaultPrecision = 2;

		public static Temperature? Create(string? temperature)            => string.IsNullOrEmpty(temperature) ? null : Create(temperature.ToDouble());
        public static Temperature? Create(int temperature)                => Create((double)temperature);
        public static Temperature? Create(decimal temperature)            => Create((double)temperature);
        /// <summary>
        /// Matched against the invariant-culture text of the double, so 0.0 and 255.0 give null but
        /// 255.5 does not.
        /// </summary>
        static string[] TransientValues = new string[] { "0", "255" };

        const double LowerBoundCelsius = 12;
        const double UpperBoundCelsius = 45;

        /// <summary>
        /// The Celsius limits converted to other units: 53.6 and 113 °F, 285.15 and 318.15 K.
        /// Create truncates these to 53, 113, 285 and 318 before comparing.
        /// </summary>
        static double LowerBoundFahrenheit = CelsiusToFahrenheit(LowerBoundCelsius);
        static double UpperBoundFahrenheit = CelsiusToFahrenheit(UpperBoundCelsius);
        static double LowerBoundKelvin = CelsiusToKelvin(LowerBoundCelsius);
        static double UpperBoundKelvin = CelsiusToKelvin(UpperBoundCelsius);

        public static Temperature? Create(double temperature)
        {
            if(TransientValues.Contains(temperature.ToString(CultureInfo.InvariantCulture)))
            {
                return null;
            }

            // The reading and the bounds are both truncated toward zero, so 45.9 counts as Celsius
            // (45) while 11.9 does not (11).
            bool isCelsius = ((long)temperature).IsBetween( (long)LowerBoundCelsius     , (long)UpperBoundCelsius     , lowerInclusive: true, upperInclusive: true);
            bool isFahren  = !isCelsius
                          && ((long)temperature).IsBetween((long)LowerBoundFahrenheit, (long)UpperBoundFahrenheit, lowerInclusive: true, upperInclusive: true)
                           ;
            // Kelvin is tested only when neither Celsius nor Fahrenheit matched. The ranges
            // 12..45, 53..113 and 285..318 do not overlap, so at most one unit applies. Example:
            // 300 fails the first two tests and falls in the Kelvin range.
            if 
                (
                    isCelsius || isFahren
                ? false
                : ((long)temperature)
                    .IsBetween( (long)LowerBoundKelvin    , (long)UpperBoundKelvin    , lowerInclusive: true, upperInclusive: true)
                )
            {
                // The one-argument constructor keeps the reading unchanged as kelvin.
                return new Temperature(temperature);    // Kelvin
            }
            
            if(isFahren)
            {
                return new Temperature(temperature, TemperatureUnit.Fahrenheit); // Fahrenheit
            }

            if(isCelsius)
            {
                return new Temperature(temperature, TemperatureUnit.Celsius);     // Celsius
            }

            // Example: 50 lies above 45 and below 53, so no range matches and the value is
            // rejected.
            throw new InvalidTemperatureException(temperature);
        }

        /// <summary>
        /// Stores kelvin unchanged; Create and every arithmetic operator build results this way.
        /// </summary>
        Temperature(double kelvin) : this() => m_kelvin = kelvin;
        /// <summary>
        /// The Celsius and Fahrenheit cases go through the property setters, so only kelvin is ever
        /// stored.
        /// </summary>
        Temperature(double temperature, TemperatureUnit unit) : this()
        {
            switch (unit)
            {
				case TemperatureUnit.Kelvin:
					m_kelvin = temperature;
					break;
				case TemperatureUnit.Celsius:
                    Celsius = temperature;
					break;
				case TemperatureUnit.Fahrenheit:
                    Fahrenheit = temperature;
					break;
				default:
					throw new ArgumentException($"The temperature unit '{unit.ToString()}' is unknown.");
            }
        }

        /// <summary>
        /// The struct's only state. Every property, comparison and operator derives from it, so
        /// default(Temperature) is 0 K.
        /// </summary>
        double m_kelvin;
        internal double Kelvin
		{			
			get => m_kelvin;
			set => m_kelvin = value;
		}
		/// <summary>
		/// Example: setting Celsius to 20 stores 293.15, and reading it back subtracts 273.15,
		/// giving 20 up to floating-point rounding.
		/// </summary>
		internal double Celsius
		{			
			get => KelvinToCelsius(m_kelvin); 
			set => m_kelvin = CelsiusToKelvin(value);
		}
        /// <summary>
        /// Example: 98.6 °F is stored as (98.6 + 459.67) * 5 / 9 = 310.15 K.
        /// </summary>
        internal double Fahrenheit
        {
            get => KelvinToFahrenheit(m_kelvin);
            set => m_kelvin = FahrenheitToKelvin(value);
        }

		/// <summary>
		/// Any value outside the three known units throws ArgumentException.
		/// </summary>
		public double ValueIn(TemperatureUnit unit) => unit switch
        {
            TemperatureUnit.Kelvin => m_kelvin,
            TemperatureUnit.Celsius => Celsius,
            TemperatureUnit.Fahrenheit => Fahrenheit,
            _ => throw new ArgumentException(string.Format("Unknown temperature unit '{0}'.", unit)),
        };

        /// <summary>
        /// 273.15 and 459.67 are absolute zero expressed in Celsius and Fahrenheit.
        /// FahrenheitToCelsius and CelsiusToFahrenheit convert directly, without passing through
        /// kelvin.
        /// </summary>
        public static double CelsiusToKelvin(double celsius)    => celsius    +  273.15;
        public static double KelvinToFahrenheit(double kelvin)  => kelvin     *    9 / 5 - 459.67;
        public static double FahrenheitToKelvin(double fahrenheit) => (fahrenheit  + 459.67 )*    5 / 9;
        public static double FahrenheitToCelsius(double fahrenheit) => (fahrenheit  - 32)* 5 / 9;
        public static double CelsiusToFahrenheit(double celsius)    => celsius * 9 / 5 + 32;
        public static double KelvinToCelsius(double kelvin)     => kelvin     -  273.15;

        #region Compare
        public int CompareTo(Temperature value) => m_kelvin.CompareTo(value.m_kelvin);
        /// <summary>
        /// A null argument sorts before every temperature by returning 1, and a non-Temperature
        /// argument throws ArgumentException, as IComparable expects.
        /// </summary>
        public int CompareTo(object value)
        {
            if (value == null)
            {
                return 1;
            }

            if (!(value is Temperature))
            {
                throw new ArgumentException();
            }

            return CompareTo((Temperature)value);
        }
        /// <summary>
        /// Uses exact double equality on kelvin, so two values reached through different unit
        /// conversions can differ by rounding and compare unequal.
        /// </summary>
        public bool Equals(Temperature value) => m_kelvin == value.m_kelvin;
        public override bool Equals(object? value)
        {
            if (value == null)
            {
                return false;
            }

            if (!(value is Temperature))
            {
                return false;
            }

            return Equals((Temperature)value);
        }
        /// <summary>
        /// Hashes the same kelvin value that Equals compares, so equal temperatures produce equal
        /// hash codes.
        /// </summary>
        public override int GetHashCode() => m_kelvin.GetHashCode();
        #endregion Compare

        #region Operators

        // Equality
        public static bool operator ==(Temperature t1, Temperature t2) => t1.Equals(t2);
        public static bool operator !=(Temperature t1, Temperature t2) => !t1.Equals(t2);
        // Logical
        public static bool operator >(Temperature t1, Temperature t2) => t1.m_kelvin > t2.m_kelvin;
        public static bool operator <(Temperature t1, Temperature t2) => t1.m_kelvin < t2.m_kelvin;
        public static bool operator >=(Temperature t1, Temperature t2) => t1.m_kelvin >= t2.m_kelvin;
        public static bool operator <=(Temperature t1, Temperature t2) => t1.m_kelvin <= t2.m_kelvin;
        // Arithmetic
        public static Temperature operator +(Temperature t1, Temperature t2) => new Temperature(t1.m_kelvin + t2.m_kelvin);
        /// <summary>
        /// Arithmetic works on absolute kelvin values. Example: 20 °C minus 10 °C is 293.15 −
        /// 283.15 = 10 K, which is −263.15 °C, not 10 °C.
        /// </summary>
        public static Temperature operator -(Temperature t1, Temperature t2) => new Temperature(t1.m_kelvin - t2.m_kelvin);
        public static Temperature operator *(Temperature t1, Temperature t2) => new Temperature(t1.m_kelvin * t2.m_kelvin);
        public static Temperature operator /(Temperature t1, Temperature t2)
        {
            // Only a positive divisor is accepted; zero and negative kelvin both throw
            // DivideByZeroException.
            if (t2.m_kelvin > 0)
            {
                return new Temperature(t1.m_kelvin / t2.m_kelvin);
            }

            throw new DivideByZeroException();
        }
        /// <summary>
        /// Uses the double remainder, so a zero divisor gives NaN instead of throwing.
        /// </summary>
        public static Temperature operator %(Temperature t1, Temperature t2) => new Temperature(t1.m_kelvin % t2.m_kelvin);

        #endregion Operators

        /// <summary>
        /// Rounds the value in the chosen unit to precision decimals, then formats with a pattern
        /// of that many zeros in the current culture. Example: 36.456 °C at precision 2 uses
        /// "#0.00" and gives "36.46".
        /// </summary>
        public string ToDatabase(TemperatureUnit unit = TemperatureUnit.Celsius, int precision = DefaultPrecision)
        {
            /************************************/
            string? result;

            string format = "#0." + new string('0', precision);
            result = Math.Round(ValueIn(unit), precision).ToString(format);

            /************************************/
            return result ?? "";
        }


        /// <summary>
        /// A null provider falls back to the current culture and an empty format to "G", which
        /// prints Celsius. Format letters ignore case and always give two decimals. Example: 310.15
        /// K with "c" gives "37.00 °C".
        /// </summary>
        public string ToString(string? format, IFormatProvider? provider)
        {
            /************************************/
            provider = provider ?? CultureInfo.CurrentCulture;

            if (string.IsNullOrEmpty(format))
            {
                format = "G";
            }
            
            /************************************/

            switch (format.ToUpperInvariant())
            {
                case "G":
                case "C":
                    return Celsius.ToString("F2", provider) + " °C";
                case "F":
                    return Fahrenheit.ToString("F2", provider) + " °F";
                case "K":
                    return m_kelvin.ToString("F2", provider) + " K";
                default:
                    // Any other format string throws FormatException.
                    throw new FormatException($"The {format} format string is not supported.");
            }
        }
        public string ToString(string? format) => ToString(format, null);
        public override string ToString() => ToString(null, null);

        /// <summary>
        /// Maps each unit to its format letter and reuses the format-string overload.
        /// </summary>
        public string ToString(TemperatureUnit unit, IFormatProvider? provider)
        {
            switch (unit)
            {
                case TemperatureUnit.Celsius:
                    return ToString("C", provider);
                case TemperatureUnit.Fahrenheit:
                    return ToString("F", provider);
                case TemperatureUnit.Kelvin:
                    return ToString("K", provider);
                default:
                    throw new FormatException("The temperature unit '" + unit.ToString() + "' is unknown.");
            }
        }
        public string ToString(TemperatureUnit unit) => ToString(unit, null);
    }

    /// <summary>
    /// Thrown by Create when a reading matches no unit range; the Temperature property holds the
    /// rejected raw value.
    /// </summary>
    public class InvalidTemperatureException : ApplicationException
	{
        const string MessageFormat = "{0} is not a valid temperature value";
        /// <summary>
        /// The interpolation formats the number with the current culture.
        /// </summary>
        public InvalidTemperatureException(double temperature) : 
            base(string.Format(MessageFormat, $"{temperature}"))
        {
			Temperature = temperature;
        }

		public double Temperature { get; }
	}

    /*--------------------------------------------------------------------------*/
}

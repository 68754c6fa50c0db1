// Stand-in for XPTable (XPTable.Editors.Input): which characters a text column's edit box
// takes. The values are flags, so callers may combine them; the names that mean the same kind
// of input share a value.
using System;

namespace XPTable.Editors
{
    [Flags]
    public enum Input
    {
        /// <summary>Digits only.</summary>
        Number = 1,
        Numeric = Number,
        Integer = Number,
        Int = Number,

        /// <summary>Digits, the decimal separator and a minus sign.</summary>
        DecimalNumber = 2,
        Decimal = DecimalNumber,
        Double = DecimalNumber,

        /// <summary>Hexadecimal digits.</summary>
        HexadecimalNumber = 4,

        /// <summary>Letters, digits and spaces.</summary>
        Alphanumeric = 8,
        AlphaNumeric = Alphanumeric,

        /// <summary>Letters, digits, spaces and points.</summary>
        AlphanumericWithPoint = 16,

        /// <summary>Any character.</summary>
        Text = 32,
        String = Text,
        STRING = Text,
        Free = Text,
        All = Text,
        Custom = Text,
        ASCII = Text,
        Char = Text,
        Character = Text,
        Characters = Text,
        DateTime = Text,
        ComboBox = Text,
    }
}

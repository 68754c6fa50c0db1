/*
 * Named single-character constants for building and splitting text. Each property returns a fixed
 * char literal on every read, so nothing here holds state.
 */
namespace CommonData.PushSDK.Labels
{
    public static class LCommon
    {
        public static char Tab => '\t';
        public static char NewLine => '\n';
        public static char Return => '\r';
        public static char Equal => '=';
        public static char Null => '\0';
        public static char OpenBracket => '[';
        public static char Comma => ',';
        /// <summary>
        /// Dash, Hyphen and Minus all return '-', and Space and WhiteSpace both return ' ', so
        /// swapping between these names changes no output.
        /// </summary>
        public static char Dash => '-';
        public static char Hash => '#';
        public static char Underscore => '_';
        public static char Dot => '.';
        public static char Space => ' ';
        public static char Hyphen => '-';
        public static char AmperSand => '&';
        public static char TwoDots => ':';
        public static char Semicolon => ';';
        public static char Slash => '/';
        public static char Asterisk => '*';
        public static char Major => '>';
        public static char Minor => '<';
        public static char WhiteSpace => ' ';
        public static char Prime => '~';
        public static char Minus => '-';
        public static char Plus => '+';
        public static char Quote => '\'';
    }
}

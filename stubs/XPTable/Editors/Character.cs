// Stand-in for XPTable (XPTable.Editors.Character): the decimal separator a text column's edit
// box takes. Callers name it (Character.Dot, Character.Comma ...) or give the character itself.
namespace XPTable.Editors
{
    /// <summary>
    /// Wraps one char compared by value; Period, Point and FullStop equal Dot, Coma equals Comma,
    /// and chars convert implicitly.
    /// </summary>
    public struct Character
    {
        private readonly char m_value;

        public Character(char value) { m_value = value; }

        public static readonly Character Dot = new Character('.');
        public static readonly Character Period = Dot;
        public static readonly Character Point = Dot;
        public static readonly Character FullStop = Dot;
        public static readonly Character Comma = new Character(',');
        public static readonly Character Coma = Comma;

        public static implicit operator Character(char value) => new Character(value);
        public static explicit operator char(Character value) => value.m_value;
        public static bool operator ==(Character a, Character b) => a.m_value == b.m_value;
        public static bool operator !=(Character a, Character b) => a.m_value != b.m_value;
        public override bool Equals(object obj) => obj is Character c && c.m_value == m_value;
        public override int GetHashCode() => m_value.GetHashCode();
        public override string ToString() => m_value.ToString();
    }
}

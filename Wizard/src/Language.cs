namespace Wizard
{
    /// <summary>
    /// A language the wizard offers: its name as shown and its culture code.
    /// </summary>
    public class Language
    {
        public Language(string code, string name)
        {
            Code = code;
            Name = name;
        }

        public string Code { get; private set; }
        public string Name { get; private set; }
    }
}

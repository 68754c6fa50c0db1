namespace DrasaNix
{
    /// <summary>
    /// The drop-down selection control under the name the Uninstaller's pages give it.
    /// </summary>
    public class ComboMilaren : ComboBox
    {
    }
}

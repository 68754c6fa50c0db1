using System.ComponentModel;

namespace DrasaNix
{
    /// <summary>
    /// Lets the designer expand a style object and edit its properties in place.
    /// </summary>
    public class StyleConverter : ExpandableObjectConverter
    {
    }
}

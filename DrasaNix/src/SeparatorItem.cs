using System.Drawing;

namespace DrasaNix
{
    /// <summary>
    /// A ComboBox list entry drawn as a coloured band; it can never become the selection.
    /// </summary>
    public class SeparatorItem : ImageComboItem
    {
        public Color BackColour { get; set; }
    }
}

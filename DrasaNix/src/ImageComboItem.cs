using System.Drawing;

namespace DrasaNix
{
    /// <summary>
    /// One entry of a ComboBox list: its text, its key and an optional image.
    /// </summary>
    public class ImageComboItem
    {
        public string Item { get; set; }
        public string Key { get; set; }
        public Image Image { get; set; }

        public ImageComboItem()
        {
        }

        public ImageComboItem(string item, string key)
        {
            Item = item;
            Key = key;
        }

        /// <summary>
        /// The list shows and searches (FindString) the item text.
        /// </summary>
        public override string ToString()
        {
            return Item ?? string.Empty;
        }
    }
}

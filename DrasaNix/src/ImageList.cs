/*
 * Drop-down list of the DrasaNix ComboBox, drawn by hand with fixed row heights: Style supplies
 * the font and colours, and OnDrawItem paints the background, an optional image and the text of
 * each row.
 */
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace DrasaNix
{
    /// <summary>
    /// The list shown by ComboBox when it drops down: draws each ImageComboItem with its image and
    /// each SeparatorItem as a band of its colour.
    /// </summary>
    public class ImageList : ListBox
    {
        private StyleDropDownProperty _style = new StyleDropDownProperty();

        public ImageList()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            BorderStyle = BorderStyle.None;
            // Lets the list take any height instead of only whole rows.
            IntegralHeight = false;
        }

        public void Style(StyleDropDownProperty style)
        {
            _style = style;
            Font = style.Font;
            // Rows are 2 pixels taller than the font, matching the 1 pixel inset of image and text
            // in OnDrawItem.
            ItemHeight = Font.Height + 2;
            Invalidate();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Drawing can be requested with index -1, and such calls draw nothing.
            if (e.Index < 0 || e.Index >= Items.Count)
                return;
            var item = Items[e.Index] as ImageComboItem;
            var separator = item as SeparatorItem;
            // Separators never show as selected and ignore the style's colours.
            bool selected = separator == null && (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            Color back = separator != null ? separator.BackColour : selected ? _style.BorderColor : _style.BackColor;
            using (var brush = new SolidBrush(back))
                e.Graphics.FillRectangle(brush, e.Bounds);
            int x = e.Bounds.X + 2;
            if (item != null && item.Image != null)
            {
                // The image is a square of the row height less 2 pixels, and the text then starts
                // one row height further right; items without an image start the text 2 pixels in.
                e.Graphics.DrawImage(item.Image, x, e.Bounds.Y + 1, e.Bounds.Height - 2, e.Bounds.Height - 2);
                x += e.Bounds.Height;
            }
            TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), Font, new Point(x, e.Bounds.Y + 1),
                selected ? Color.White : _style.TextColor);
        }

        /// <summary>
        /// Designer editor of the ComboBox items.
        /// </summary>
        public class ImageComboItemEditor : CollectionEditor
        {
            /// <summary>
            /// Edits a ListBox item collection and creates ImageComboItem objects for new entries.
            /// </summary>
            public ImageComboItemEditor() : base(typeof(ListBox.ObjectCollection)) { }

            protected override System.Type CreateCollectionItemType()
            {
                return typeof(ImageComboItem);
            }
        }
    }
}

#region Using directives

using System.Drawing;

#endregion

namespace DrasaNix
{
    /// <summary>
    /// Contains all the default values of each control.
    /// </summary>
	internal static class DefaultControlValues
	{
      // Base
		public static readonly Corners Corners = new Corners(3, 3, 3, 3);
		public static readonly Color BorderColor = Color.Black;
		/// <summary>
		/// Static fields initialise in textual order. Gradient must stay above DrawInnerButton,
		/// which reads it; otherwise DrawInnerButton would see the enum's zero value.
		/// </summary>
		public static readonly GradientStyle Gradient = GradientStyle.Normal;
		/// <summary>
		/// This is the width and colour handed to every style base constructor.
		/// </summary>
		public static readonly int BorderWidth = 1;

		// Button
		public static readonly bool DrawInnerButton = (DefaultControlValues.Gradient != GradientStyle.Flat);

		// Edit, MaskText, UpDown, DateUpDown
		public static readonly Font Font = new Font("Microsoft Sans Serif", 8.25f);
		public static readonly Color TextColor = Color.Black;

		// Combobox
		public static readonly Color DropDownColor = Color.Black;

		// Listview
		public static readonly int TextPadding = 6;
	}
}

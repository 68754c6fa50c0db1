using System.Drawing;

namespace FingerprintEditing.Properties
{
    /// <summary>
    /// The fingerprint editing control's images. The pictures themselves are in no file: each is a
    /// plain placeholder of its own colour (a blank hands picture, a green accepted and a red
    /// cancelled state), so the control still tells the face states apart by their images.
    /// </summary>
    internal class Resources
    {
        private static Bitmap s_hands;
        private static Bitmap s_aceptar;
        private static Bitmap s_cancelar;

        // Wide enough for every finger's mark that FingerprintEditing.PaintFingerprints draws (up to 243 x 77).
        internal static Bitmap Hands => s_hands ?? (s_hands = Placeholder(250, 100, Color.White));

        internal static Bitmap aceptar => s_aceptar ?? (s_aceptar = Placeholder(32, 32, Color.ForestGreen));

        internal static Bitmap cancelar => s_cancelar ?? (s_cancelar = Placeholder(32, 32, Color.Firebrick));

        private static Bitmap Placeholder(int width, int height, Color color)
        {
            Bitmap image = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.Clear(color);
            }
            return image;
        }
    }
}

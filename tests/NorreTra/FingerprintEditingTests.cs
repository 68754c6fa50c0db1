using System.Drawing;
using System.Windows.Forms;
using NorreTra.Fingerprint;
using Xunit;

namespace Tests.NorreTra
{
    public class FingerprintEditingTests
    {
        // Finger 0 is the first entry of the control's finger list, the right thumb; its mark is
        // drawn at (141, 41) on the hands picture, and the left little finger (9) at (22, 57).
        [Fact]
        public void EnrolledFingerIsMarkedOnItsOwnHandForTheSelectedBiokeyOnly()
        {
            var controller = new FingerprintEditController("01", null);
            controller.AddFingerprint("7", "10", 0, "TPL10");
            controller.AddFingerprint("7", "9", 9, "TPL9");

            using (var control = new global::NorreTra.Custom_controls.FingerprintEditing())
            {
                control.SetController(controller);
                control.PaintFingerprints();

                var hands = (Bitmap)((PictureBox)control.Controls.Find("picFingerprintsReg", true)[0]).Image;
                Color rightThumb = hands.GetPixel(151, 51);
                Color leftLittle = hands.GetPixel(32, 67);

                Assert.True(rightThumb.R > 200 && rightThumb.G < 200, rightThumb.ToString());
                // The left little finger is enrolled for BioKey 9 only, and BioKey 10 is selected.
                Assert.Equal(Color.White.ToArgb(), leftLittle.ToArgb());
            }
        }
    }
}

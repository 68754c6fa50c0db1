using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using CommonData.Punches;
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

        // Without a reader the engine does not start, and the enrolment ends at once with its
        // failure shown.
        [Fact]
        public void EnrollingWithNoReaderConnectedShowsTheFailure()
        {
            using (var form = new Form())
            using (var control = new global::NorreTra.Custom_controls.FingerprintEditing())
            {
                form.Controls.Add(control);
                form.Show();
                control.SetController(new FingerprintEditController("01", null));
                control.LoadData("01", new PunchesSettingsInfo(null, "01"));
                ((DrasaNix.LiteComboBox)control.Controls.Find("m_cmbFingerprints", true)[0]).SelectedIndex = 0;
                Control add = control.Controls.Find("m_cmdAddFingerprint", true)[0];
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(add, new object[] { EventArgs.Empty });

                string failed = new ResourceManager("FingerprintEditing.Idioma.GeneralTexts", typeof(FingerprintEditController).Assembly).GetString("BiokeyFail");
                Control text = control.Controls.Find("m_txtFingerprint", true)[0];
                for (int i = 0; i < 100 && text.Text != failed; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                Assert.Equal(failed, text.Text);
            }
        }
    }
}

/*
 * Stores four biometries for employee "7" in a real company database, loads them through
 * FingerprintEditController into a FingerprintEditing control, and checks the labels that count
 * faces and palm veins. It then clicks the face delete button and saves within a transaction.
 * Afterwards only the face entries are gone, while the palm vein and the fingerprint remain.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using BD;
using Communication;
using CommonData.PushSDK.BioData;
using NorreTra.Fingerprint;
using Xunit;

namespace Tests.NorreTra
{
    /// <summary>
    /// The employee form's biometries tab: faces (near-infrared and visible light together) and palm
    /// veins counted from the company's biometries table, and a face deletion saved with the form.
    /// </summary>
    [Collection("BD.IDB")]
    public class FingerprintEditingBiometriesTests : EnterpriseCompanyDatabase
    {
        [Fact]
        public void FacesAreCountedTogetherAndDeletedFaceIsRemovedOnSave()
        {
            string savedCompany = DrasaNix.Template.companyId;
            // DrasaNix.Template.companyId is switched to the test company for the length of the
            // test and put back in finally.
            DrasaNix.Template.companyId = m_company;
            try
            {
                var biometries = new BiometryDBManager(m_company);
                Assert.True(biometries.InsertBiometry("7", BioDataType.Face, 50, 0, "7", "FACE"), IDB.Err.Description);
                Assert.True(biometries.InsertBiometry("7", BioDataType.VisibleLightFace, 0, 0, "39", "VISIBLE"), IDB.Err.Description);
                Assert.True(biometries.InsertBiometry("7", BioDataType.PalmVein, 0, 0, "1", "PALM"), IDB.Err.Description);
                Assert.True(biometries.InsertBiometry("7", BioDataType.FP50, 0, 0, "10", "FINGER"), IDB.Err.Description);

                var controller = new FingerprintEditController(m_company, null);
                // The controller loads the employee's biometries before the control receives it
                // and fills its labels from it.
                Assert.True(controller.LoadEmployeesBiometries("7"));
                using (var control = new global::NorreTra.Custom_controls.FingerprintEditing())
                {
                    control.SetController(controller);
                    control.LoadBiometriesInfo("7");

                    // The face and the visible-light face add up to "2"; the FP50 fingerprint
                    // counts in neither label.
                    Assert.Equal("2", control.Controls.Find("labelCountFaces", true)[0].Text);
                    Assert.Equal("1", control.Controls.Find("labelCountPalmveins", true)[0].Text);

                    Control deleteFace = control.Controls.Find("m_cmdDeleteFace", true)[0];
                    Assert.True(deleteFace.Enabled);
                    // Control.OnClick is protected, so it is invoked by reflection to raise Click
                    // on a control that is never shown.
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(deleteFace, new object[] { EventArgs.Empty });

                    using (IDB transaction = IDB.Create())
                    {
                        Assert.True(control.SaveBiometries("7", transaction), IDB.Err.Description);
                        Assert.True(transaction.CommitTransaction(), IDB.Err.Description);
                    }

                    // Both face types are gone after the commit, while the other two rows stay.
                    Assert.Equal(0L, biometries.CountBiometries("7", bioTypes: new[] { BioDataType.Face, BioDataType.VisibleLightFace }));
                    Assert.Equal(1L, biometries.CountBiometries("7", bioTypes: BioDataType.PalmVein));
                    Assert.Equal(1L, biometries.CountBiometries("7", bioTypes: BioDataType.FP50));
                }
            }
            finally
            {
                DrasaNix.Template.companyId = savedCompany;
            }
        }
    }
}

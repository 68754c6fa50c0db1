using System.Windows.Forms;
using ExtensionMethods;
using FingerprintEditing.Idioma;

namespace NorreTra.Fingerprint
{
    /// <summary>
    /// This class will guide the fingerprint enrollment.
    /// Based on the biokey version, will deal with different kinds of procedures
    /// using the encapsulated biokey instance.
    /// </summary>
    public class EnrollControllerBiokey : EnrollControllerBase
    {
        #region Attributes

        // The biokey engine instance.
        private AxZKFPEngXControl.AxZKFPEngX m_biokey;

        // Event and raise methods

        #region OnEnroll
        public event OnEnrollEvent OnEnroll;
        #endregion

        #region EngineStarted
        public event EngineNotification EngineStarted;
        #endregion

        #region EngineFailed
        public event EngineNotification EngineFailed;
        #endregion

        #region OnFeatureInfo
        public event OnFeatureInfo OnFeatureInfo;
        #endregion

        #region OnEnrollFailed
        public event OnEnrollFailed OnEnrollFailed;
        #endregion

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="biokey"></param>
        public EnrollControllerBiokey(AxZKFPEngXControl.AxZKFPEngX biokey)
        {
            // The control is kept for the controller's lifetime; both handlers below read its
            // state during capture.
            m_biokey = biokey;
            // Any value set here is overwritten by StartEnrolling, so this only applies to calls
            // made before enrolling starts.
            m_biokey.FPEngineVersion = "9";//Default for the template made by this engine is 9.0.
            m_biokey.OnEnroll += m_biokey_OnEnroll;
            m_biokey.OnFeatureInfo += m_biokey_OnFeatureInfo;
        }

        /// <summary>
        /// Start the enroll engine, using the specified biokey version and collecting the finger and the employee id.
        /// </summary>
        /// <param name="employeeId"></param>
        /// <param name="biokeyVersion"></param>
        /// <param name="fingerId"></param>
        public override void StartEnrolling(string employeeId, string biokeyVersion, string fingerId)
        {
            // The version must be set before InitEngine so the engine starts with the requested
            // template format.
            m_biokey.FPEngineVersion = biokeyVersion;

            //Set the sensor
            m_biokey.SensorIndex = 0;

            // Init Engine.
            int retVal = m_biokey.InitEngine();

            // Errors?
            if (retVal != 0)
            {
                // Listeners are told of the failure before EndEngine runs, and EngineStarted is
                // never raised on this path.
                if (EngineFailed!=null)
                {
                    EngineFailed();
                }
                // End it!
                m_biokey.EndEngine();
            }
            else 
                if (m_biokey.EngineValid)// All right!
                {
                    // Enrollment only begins when init succeeded and the engine reports itself
                    // valid; otherwise no OnEnroll follows.
                    m_biokey.BeginEnroll();//Chama o evento de enroll.

                    if (EngineStarted!=null)
                    {
                        EngineStarted();
                    }
                }

            //Prepare the fingerprint
            m_curFingerprint = new BrabeTro.FingerprintTemplate
            {
                EmployeeId = employeeId,
                BiokeyVersion = biokeyVersion,
                FingerId = fingerId.ToInt(),
                Template = null
            };
        }

        /// <summary>
        /// Save an image from the enrolled fingerprint
        /// </summary>
        /// <param name="path"></param>
        public void SaveImage(string path)
        {
            m_biokey.SaveJPG(path);
        }

        #region API Events

        /// <summary>
        /// Event raised by biokey API, when capturing fingerprint info.
        /// At this moment this method is only informative, and will not influence the flow of capture.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_biokey_OnFeatureInfo(object sender, AxZKFPEngXControl.IZKFPEngXEvents_OnFeatureInfoEvent e)
        {

            // Remaining presses are shown as 4 minus EnrollIndex, so an index of 1 displays 3.
            int enrollCount = m_biokey.EnrollIndex;
            string fingerCaptureInformation = string.Empty;

            // The press count is only added while registering; quality text is always appended.
            if (m_biokey.IsRegister)
            {
                fingerCaptureInformation =
                    string.Format(GeneralTexts.EnrollIndex, (4 - enrollCount)) +
                    " ";
            }

            // A quality of 0 is shown as good and any other value as bad.
            fingerCaptureInformation +=
                string.Format(GeneralTexts.EnrollQuality,
                              (e.aQuality == 0)
                                  ? GeneralTexts.EnrollQualityGood
                                  : GeneralTexts.EnrollQualityBad);

            if (OnFeatureInfo!=null)
            {
                OnFeatureInfo(fingerCaptureInformation );
            }
        }

        /// <summary>
        /// Event raised by the biokey API, when a finger was scanned.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_biokey_OnEnroll(object sender, AxZKFPEngXControl.IZKFPEngXEvents_OnEnrollEvent e)
        {
            // On failure m_curFingerprint keeps a null Template and only OnEnrollFailed is raised.
            if (e.actionResult)
            {
                //Separamos o template
                string tempTemplate = string.Empty;
                // The raw template from the event is encoded into a string before it is stored and
                // handed out.
                m_biokey.EncodeTemplate(e.aTemplate, ref tempTemplate);
                m_curFingerprint.Template = tempTemplate;

                // Raise enrolled event.
                if (OnEnroll!=null)
                {
                    // The struct is passed by value, so subscribers get a copy holding the ids set
                    // in StartEnrolling plus this template.
                    OnEnroll(m_curFingerprint);
                }
            }
            else
                if (OnEnrollFailed!= null)
                {
                    OnEnrollFailed();
                }
        }

        #endregion
    }
}

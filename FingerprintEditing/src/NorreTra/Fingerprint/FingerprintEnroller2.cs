/*
 * Enrolls a fingerprint through an event-driven ActiveX reader control. The constructor subscribes
 * to the control's enroll and image events. StartEnrolling starts the engine, asks for three
 * presses and then waits, polling every 100 ms, until the enroll handler stores a template and
 * clears m_isRunning, or until cancellation is requested. Each image event is reported through
 * FingerprintCaptured with a running count, and Close ends the engine and detaches both handlers.
 */
using AxZKFPEngXControl;
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NorreTra.Fingerprint
{
    class FingerprintEnroller2 : IFingerprintEnroller
    {
        private AxZKFPEngX axZKFPEngX1;
        /// <summary>
        /// Handle of the control's cache database, created in Initialize and used when the enrolled
        /// template is added.
        /// </summary>
        private int m_dbPointer;
        private int m_fingerIndex;
        /// <summary>
        /// Counts the images received, starting again at 0 in Initialize; the count is passed to
        /// FingerprintCaptured.
        /// </summary>
        private int m_iteration;
        private string m_template;
        private CancellationTokenSource m_cancellationTokenSource;
        private bool m_isRunning;

        public event OnCapturedFingerprint FingerprintCaptured;

        public FingerprintEnroller2(string biokeyVersion, int fingerprintIndex, AxZKFPEngX driver)
        {
            axZKFPEngX1 = driver;
            m_fingerIndex = fingerprintIndex;
            axZKFPEngX1.OnEnroll += AxZKFPEngX1_OnEnroll;
            axZKFPEngX1.OnImageReceived += AxZKFPEngX1_OnImageReceived;
            axZKFPEngX1.FPEngineVersion = biokeyVersion;
            m_isRunning = false;
            m_cancellationTokenSource = new CancellationTokenSource();
        }

        private void AxZKFPEngX1_OnImageReceived(object sender, IZKFPEngXEvents_OnImageReceivedEvent e)
        {
            // The image is written to a file named by the current tick count in the user app-data
            // folder, read back, and then deleted.
            string fileName = Application.UserAppDataPath + "\\" + DateTime.Now.Ticks + ".jpg";
            axZKFPEngX1.SaveBitmap(fileName);
            m_iteration++;
            using (Image capturedImage = Image.FromFile(fileName))
            {
                // A new Bitmap copies the image, so the file-backed Image can be disposed and the
                // file deleted right after.
                LaunchEventWithFPImage(m_iteration, new Bitmap(capturedImage));
            }
            File.Delete(fileName);
        }

        private void AxZKFPEngX1_OnEnroll(object sender, IZKFPEngXEvents_OnEnrollEvent e)
        {
            // Failed enroll results are ignored, so the wait loop keeps running until
            // cancellation.
            if (e.actionResult)
            {
                axZKFPEngX1.AddRegTemplateToFPCacheDB(m_dbPointer, m_fingerIndex, e.aTemplate);
                m_template = axZKFPEngX1.GetTemplateAsString();
                Close();
                // Clearing the flag is what releases the wait loop in StartEnrolling.
                m_isRunning = false;
            }
        }


        public void CancelEnrollingFingerprint()
        {
            m_cancellationTokenSource.Cancel();
        }

        public async Task<string> EnrollFingerprintAsync()
        {
            if (m_isRunning)
            {
                throw new Exception();
            }
            return await Task.Run(() => StartEnrolling(m_cancellationTokenSource.Token), m_cancellationTokenSource.Token);
        }

        public  string StartEnrolling(CancellationToken cancellationToken)
        {
             m_isRunning = true;
            Initialize();
            Capture();
            // Blocks the worker thread, checking every 100 ms.
            while (m_isRunning && !cancellationToken.IsCancellationRequested)
            {
                Thread.Sleep(100);
            }
            // On cancellation the engine is closed here; on the success path it is closed in the
            // enroll handler.
            if(cancellationToken.IsCancellationRequested)
            {
                Close(); 
                m_isRunning = false;
            }
            // An empty or whitespace template, for instance after a cancellation with no
            // enrollment, ends in an exception.
            if(string.IsNullOrWhiteSpace(m_template))
            {
                throw new Exception();
            }
            return m_template;
        }


        /// <summary>
        /// Se detiene la captura y cancela el enrollado que está en curso y libera los recursos del lector
        /// </summary>
        private void Close()
        {
            axZKFPEngX1.EndEngine();
            // Detaching the handlers added in the constructor means this instance stops reacting
            // to control events after Close.
            axZKFPEngX1.OnEnroll -= AxZKFPEngX1_OnEnroll;
            axZKFPEngX1.OnImageReceived -= AxZKFPEngX1_OnImageReceived;
        }

        private void Capture()
        {
            // Any enrollment already in progress on the control is cancelled before a new one of
            // three presses begins.
            if (axZKFPEngX1.IsRegister)
            {
                axZKFPEngX1.CancelEnroll();
            }
            axZKFPEngX1.EnrollCount = 3;
            axZKFPEngX1.BeginEnroll();
        }

        private void LaunchEventWithFPImage(int iteration, Bitmap bmp)
        {
            FingerprintCaptured?.Invoke(iteration, bmp);
        }

        private void Initialize()
        {
            m_iteration = 0;
            axZKFPEngX1.SensorIndex = 0;

            int init = axZKFPEngX1.InitEngine();
            // A return of 0 from InitEngine is treated as success; any other value closes the
            // engine and throws.
            if (init == 0)
            {
                m_dbPointer = axZKFPEngX1.CreateFPCacheDB();
            }
            else
            {
                Close();
                m_isRunning = false;
                throw new Exception();
            }
        }
    }
}

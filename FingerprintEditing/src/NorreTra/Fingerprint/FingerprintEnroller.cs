/*
 * Drives a fingerprint reader through the zkfp2 library to capture one finger three times and
 * merge the captures into a single Base64 template. EnrollFingerprintAsync runs the blocking
 * StartEnrolling on a worker thread. StartEnrolling calls Initialize, Open,
 * InitializeTemplateImageBuffer, Capture, the merge and Close in that order, because each step
 * needs handles or sizes set by the step before it. Each accepted capture is copied into one of
 * three slots and reported through FingerprintCaptured with its bitmap, while a rejected capture
 * is reported with a null bitmap. CancelEnrollingFingerprint stops the capture loop through the
 * shared cancellation source.
 */
using libzkfpcsharp;
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using FingerprintEditing.Exceptions;

namespace NorreTra.Fingerprint
{
    class FingerprintEnroller : IFingerprintEnroller
    {
        private IntPtr m_devicePointer;
        private IntPtr m_DbPointer;
        private byte[] m_fingerprintBuffer;
        private CancellationTokenSource m_cancellationTokenSource;
        /// <summary>
        /// The image size read from the device sets the size of m_fingerprintBuffer; the counter is
        /// the index of the next free slot in m_registeredFingerprints and also the number of
        /// accepted captures.
        /// </summary>
        private int m_templateFingerprintWidth, m_templateFingerprintHeight, m_registrationCounter;
        /// <summary>
        /// Three slots, one per capture, which DBMerge combines; Initialize gives each slot a fresh
        /// 2048-byte array on every run.
        /// </summary>
        private byte[][] m_registeredFingerprints = new byte[3][];
        private bool m_isRunning;

        public event OnCapturedFingerprint FingerprintCaptured;


        public FingerprintEnroller()
        {
            m_isRunning = false;
            m_cancellationTokenSource = new CancellationTokenSource();
        }

        public void CancelEnrollingFingerprint()
        {
            // Cancels the source of the current run; because EnrollFingerprintAsync creates a new
            // source on each call, a cancel issued before a run starts does not reach that run.
            m_cancellationTokenSource.Cancel();
        }

        public async Task<string> EnrollFingerprintAsync()
        {
            // Only one enrollment may run per instance; a second call while one is active throws.
            if (m_isRunning)
            {
                throw new Exception();
            }
            m_isRunning = true;
            m_cancellationTokenSource = new CancellationTokenSource();

            try
            {
                // The token only keeps the task from starting if it is already cancelled; once the
                // task is running, Capture polls the same source to stop.
                string result = await Task.Run(() => StartEnrolling(), m_cancellationTokenSource.Token);
                return result;
            }
            finally
            {
                // Reset in finally so that a failed or cancelled run does not block later calls.
                m_isRunning = false;
            }
        }

        public string StartEnrolling()
        {
            Initialize();
            Open();
            InitializeTemplateImageBuffer();
            Capture();
            // Runs even after cancellation, merging whatever slots were filled.
            string finalTemplate = GetFinalTemplateFromAllCaptured();
            Close();
            return finalTemplate;
        }

        private string GetFinalTemplateFromAllCaptured()
        {
            byte[] templateFinal = new byte[2048];
            // templateLength passes the buffer size in and receives the merged length back.
            int templateLength = 2048;
            string template = string.Empty;
            // The merge uses all three slots; when DBMerge does not report ZKFP_ERR_OK, the method
            // returns string.Empty instead of throwing.
            if (zkfp.ZKFP_ERR_OK == zkfp2.DBMerge(m_DbPointer, m_registeredFingerprints[0], m_registeredFingerprints[1], m_registeredFingerprints[2], templateFinal, ref templateLength))
            {
                template = zkfp2.BlobToBase64(templateFinal, templateLength);
            }
            return template;
        }

        /// <summary>
        /// Se detiene la captura y cancela el enrollado que está en curso y libera los recursos del lector
        /// </summary>
        private void Close()
        {
            // The device is closed before Terminate releases the library that Initialize started.
            zkfp2.CloseDevice(m_devicePointer);
            zkfp2.Terminate();
        }

        private void Capture()
        {
            bool finished = false;
            // Polls the reader with no delay until three captures are accepted or cancellation is
            // requested.
            while (!finished && !m_cancellationTokenSource.IsCancellationRequested)
            {
                finished = CaptureFingerprint();
            }
        }

        private bool CaptureFingerprint()
        {
            int templateLength = 2048;
            byte[] lastRegTemplate = new byte[2048];
            // A failed acquire, such as no finger on the sensor, skips straight to the return,
            // which stays false while fewer than three captures are stored.
            if (zkfp2.AcquireFingerprint(m_devicePointer, m_fingerprintBuffer, lastRegTemplate, ref templateLength) == zkfp.ZKFP_ERR_OK)
            {
                if (m_registrationCounter > 0)
                {
                    // From the second capture on, the new template must match the one just before
                    // it. For example, with the counter at 1, a mismatch raises the event as (2,
                    // null) and the counter stays at 1, so the same step repeats.
                    if (zkfp2.DBMatch(m_DbPointer, lastRegTemplate, m_registeredFingerprints[m_registrationCounter - 1]) <= 0)
                    {
                        LaunchEventWithFPImage(m_registrationCounter + 1, null);
                        return false;
                    }
                }

                // Only templateLength bytes are copied; the rest of the 2048-byte slot stays zero.
                Array.Copy(lastRegTemplate, m_registeredFingerprints[m_registrationCounter], templateLength);
                MemoryStream ms = new MemoryStream();
                // The raw image is written into the stream as a bitmap, then decoded into a Bitmap
                // for subscribers.
                BitmapFormat.GetBitmap(m_fingerprintBuffer, m_templateFingerprintWidth, m_templateFingerprintHeight, ref ms);
                Bitmap bmp = new Bitmap(ms);
                LaunchEventWithFPImage(m_registrationCounter + 1, bmp);

                // Incremented after the event, so subscribers see 1, 2 and 3 for the accepted
                // captures.
                m_registrationCounter++;
            }

            // True once the third slot is filled, which ends the loop in Capture.
            return m_registrationCounter >= 3;
        }

        private void LaunchEventWithFPImage(int iteration, Bitmap bmp)
        {
            // With no subscribers, nothing happens.
            FingerprintCaptured?.Invoke(iteration, bmp);
        }

        private void Initialize()
        {
            int ret = zkfp2.Init();
            if (ret != zkfperrdef.ZKFP_ERR_OK)
            {
                throw new FingerprintEnrollerException(string.Format(FingerprintEditing.Idioma.ErrorTexts.InitializationFailed, ret));
            }

            // With no reader attached, the library is terminated again before throwing, undoing
            // the Init above.
            int count = zkfp2.GetDeviceCount();
            if (count <= 0)
            {
                zkfp2.Terminate();
                throw new FingerprintEnrollerException(string.Format(FingerprintEditing.Idioma.ErrorTexts.InitializationFailed, ret));
            }

            m_registrationCounter = 0;
            for (int i = 0; i < 3; i++)
            {
                m_registeredFingerprints[i] = new byte[2048];
            }
        }

        private void Open()
        {
            // Opens only the first reader, at index 0.
            m_devicePointer = zkfp2.OpenDevice(0);
            if (m_devicePointer == IntPtr.Zero)
            {
                throw new FingerprintEnrollerException(FingerprintEditing.Idioma.ErrorTexts.OpenDeviceFailed);
            }

            m_DbPointer = zkfp2.DBInit();
            if (m_DbPointer == IntPtr.Zero)
            {
                // The device that is already open is closed before the cache failure is reported.
                zkfp2.CloseDevice(m_devicePointer);
                throw new FingerprintEnrollerException(FingerprintEditing.Idioma.ErrorTexts.InitDBFailed);
            }
        }

        private void InitializeTemplateImageBuffer()
        {
            byte[] paramValue = new byte[4];
            int size = 4;
            // size stays 4 for both reads; the values read with parameter codes 1 and 2 are stored
            // as width and height.
            zkfp2.GetParameters(m_devicePointer, 1, paramValue, ref size);
            zkfp2.ByteArray2Int(paramValue, ref m_templateFingerprintWidth);

            zkfp2.GetParameters(m_devicePointer, 2, paramValue, ref size);
            zkfp2.ByteArray2Int(paramValue, ref m_templateFingerprintHeight);

            // One byte per pixel: a 300 by 400 image gives a 120000-byte buffer, which
            // AcquireFingerprint fills on each capture.
            m_fingerprintBuffer = new byte[m_templateFingerprintWidth * m_templateFingerprintHeight];
        }
    }
}

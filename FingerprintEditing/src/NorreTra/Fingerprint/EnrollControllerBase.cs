/*
 * Declares how enrollment is started and where the current template is held.
 */
namespace NorreTra.Fingerprint
{
    public abstract class EnrollControllerBase
    {
        protected BrabeTro.FingerprintTemplate m_curFingerprint;

        public abstract void StartEnrolling(string employeeId, string biokeyVersion, string fingerId);
    }
}

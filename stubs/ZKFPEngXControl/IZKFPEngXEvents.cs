// Stand-in for the fingerprint reader SDK's event interface ZKFPEngXControl.IZKFPEngXEvents, which the first commit's
// AxZKFPEngXEventMulticaster implements: the events that multicaster hands on.
namespace ZKFPEngXControl
{
    public interface IZKFPEngXEvents
    {
        void OnFeatureInfo(int aQuality);
        void OnImageReceived(ref bool aImageValid);
        void OnEnroll(bool actionResult, object aTemplate);
        void OnCapture(bool actionResult, object aTemplate);
        void OnCaptureToFile(bool actionResult);
        void OnEnrollToFile(bool actionResult);
        void OnFingerTouching();
        void OnFingerLeaving();
    }
}

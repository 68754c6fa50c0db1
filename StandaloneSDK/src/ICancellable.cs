/*
 * Lets a caller stop every running task through a single call.
 */
namespace StandaloneSDK
{
    public interface ICancellable
    {
        void CancelAllTasks();
    }
}

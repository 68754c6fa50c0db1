/*
 * Contract for an asynchronous transfer: callers start it with TransferAsync and learn of progress
 * and failures only through its two events.
 */
namespace DBTransfer.Classes.Transfer
{
    /// <summary>
    /// Interfaz IToEnterpriseDbTransfer.
    /// </summary>
    public interface IToEnterpriseDbTransfer
    {
        event ProgressChangedDelegate ProgressChangedEvent;
        event ErrorDelegate ErrorEvent;

        void TransferAsync();
    }

}

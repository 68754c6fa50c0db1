/*
 * Callback type for reporting a progress message with a percentage.
 */
namespace DbTransferUserInterface
{
    internal delegate void ProgressChanged(string msg, int percentage);
}

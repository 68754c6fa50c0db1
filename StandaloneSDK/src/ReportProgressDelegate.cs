/*
 * Progress callback with a count done and a total, matching the ReportProgress steps.
 */
namespace StandaloneSDK
{
    public delegate void ReportProgressDelegate(int progress, int total);
}

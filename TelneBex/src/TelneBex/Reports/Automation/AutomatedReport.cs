/*
 * Declares an internal class AutomatedReport with no members.
 */
namespace TelneBex.Reports.Automation
{
    class AutomatedReport
    {
    }
}

// Stand-in for Stimulsoft's StiContainer (Stimulsoft.Report.Components): a component that holds others.
namespace Stimulsoft.Report.Components
{
    public class StiContainer : StiComponent
    {
        public StiComponentsCollection Components { get; } = new StiComponentsCollection();
    }
}

// Stand-in for Stimulsoft's StiSimpleText (Stimulsoft.Report.Components): a component that shows a text.
namespace Stimulsoft.Report.Components
{
    public class StiSimpleText : StiComponent
    {
        public string TextValue { get; set; }
    }
}

// Stand-in for Stimulsoft's StiEngineVersion (Stimulsoft.Report.Engine): the render engine a report asks for.
namespace Stimulsoft.Report.Engine
{
    public enum StiEngineVersion
    {
        EngineV1,
        EngineV2
    }
}

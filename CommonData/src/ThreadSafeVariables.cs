using System.Data;

namespace CommonData
{
    /// <summary>
    /// Values shared between the threads of the program. dataSetForReport is the report data set
    /// that the antipanic report screen checks before opening its viewer; while it is null the
    /// report opens in its own dialog (ZallaTec.Formularios.AnviseHabilitacyDBForStimulsoft).
    /// </summary>
    public static class ThreadSafeVariables
    {
        public static volatile DataSet dataSetForReport;
    }
}

namespace ZallaTec.Formularios
{
    /// <summary>
    /// Builds the report again and returns its new size (ReportSelectionControl.RedrawReport).
    /// </summary>
    public delegate double RedrawReport_DS();
}

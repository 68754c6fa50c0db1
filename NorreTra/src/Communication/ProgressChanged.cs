namespace Communication
{
    /// <summary>
    /// Handles the progress of a communication job.
    /// </summary>
    public delegate void ProgressChanged(object sender, ProgressChangedArgs e);
}

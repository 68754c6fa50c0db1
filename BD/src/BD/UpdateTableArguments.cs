namespace BD
{
    /// <summary>
    /// What the background update of <see cref="DbManagerBase"/> is handed: the version to update from and the company.
    /// </summary>
    public class UpdateTableArguments
    {
        public double CurrentVersion { get; set; }

        public string CompanyId { get; set; }
    }
}

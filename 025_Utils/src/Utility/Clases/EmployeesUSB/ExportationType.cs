namespace Utility.Clases.EmployeesUSB
{
	/// <summary>
	/// Chooses whether user data, fingerprint templates or both are exported.
	/// </summary>
	public enum ExportationType
	{
		UserInfoOnly,
		FingerprintTemplatesOnly,
		UserInfoAndFingerprintTemplates,
	}
}

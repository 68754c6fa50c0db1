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

		// The names the USB export screen uses: with ColouredDevice it reads each employee's
		// fingerprint templates, with Fingerprint it sends the user data alone.
		ColouredDevice = UserInfoAndFingerprintTemplates,
		Fingerprint = UserInfoOnly,
	}
}

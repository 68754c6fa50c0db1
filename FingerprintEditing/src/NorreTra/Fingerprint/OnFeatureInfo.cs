namespace NorreTra.Fingerprint
{
	/// <summary>
	/// Provides method to get the current fingerprint feature information.
	/// </summary>
	/// <param name="message">Current fingerprint feature information</param>
	public delegate void OnFeatureInfo(string message);
}

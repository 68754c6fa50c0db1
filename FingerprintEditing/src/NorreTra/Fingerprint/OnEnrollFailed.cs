namespace NorreTra.Fingerprint
{
	/// <summary>
	/// Provides method to receive fingerprint enrollment failure.
	/// </summary>
	public delegate void OnEnrollFailed();
}

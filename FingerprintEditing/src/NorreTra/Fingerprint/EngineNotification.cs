namespace NorreTra.Fingerprint
{
	/// <summary>
	/// Delegate for processing certain events initiated in the fingerprint engine.
	/// </summary>
	public delegate void EngineNotification();
}

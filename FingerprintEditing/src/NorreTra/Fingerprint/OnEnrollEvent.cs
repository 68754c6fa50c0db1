using BrabeTro;

namespace NorreTra.Fingerprint
{
	/// <summary>
	/// Provides method to receive the captured fingerprint template.
	/// </summary>
	public delegate void OnEnrollEvent(FingerprintTemplate fingerprintTemplate);
}

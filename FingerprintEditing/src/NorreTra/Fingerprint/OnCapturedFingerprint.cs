using System.Drawing;

namespace NorreTra.Fingerprint
{
	/// <summary>
	/// Delegate for receiving a captured fingerprint picture.
	/// </summary>
	/// <param name="iteration">Iteration or number of captured fingerprint</param>
	/// <param name="picture">Fingerprint picture in Bitmap format</param>
	public delegate void OnCapturedFingerprint(int iteration, Bitmap picture);
}

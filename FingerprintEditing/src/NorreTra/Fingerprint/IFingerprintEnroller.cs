/*
 * Contract for asynchronous fingerprint enrollment that returns a string, plus an event for
 * captured fingerprint pictures.
 */
using FingerprintEditing.Exceptions;
using System.Threading.Tasks;

namespace NorreTra.Fingerprint
{
	internal interface IFingerprintEnroller
	{
		event OnCapturedFingerprint FingerprintCaptured;
		Task<string> EnrollFingerprintAsync();
	}
}

/*
 * Decides whether two DeviceStatus instances describe the same device state by comparing serial
 * numbers and the four enrolled counters. A counter in the first status equal to
 * DeviceStatus.TransientCounter (-1) counts as a wildcard, which makes the test one-sided;
 * DeviceStatus.Equals therefore calls it in both directions. EqualsMismatch repeats the same
 * checks and reports which fields differ.
 */
using System;
using System.Collections.Generic;
using Shared.Common.Extensions;

namespace CommonData.Devices
{
	public class DeviceStatusEqualityComparer : IEqualityComparer<DeviceStatus>
	{
        public bool Equals(DeviceStatus status1, DeviceStatus status2)
        {
            // A null on either side gives false, even when both are null.
            if (status1 == null)
                return false;

            if (status2 == null)
                return false;

            bool serialNumberMatches = status1.SerialNumber == status2.SerialNumber;
            // Only status1's -1 is a wildcard. With users -1 and 5 the test passes, but with 5 and
            // -1 it fails, because 5 ≠ -1.
            bool enroledUsersMatches = status1.NumberOfEnroledUsers == DeviceStatus.TransientCounter ||
                status1.NumberOfEnroledUsers == status2.NumberOfEnroledUsers;
            bool enroledFingerprintsMatches = status1.NumberOfEnroledFingerprints == DeviceStatus.TransientCounter ||
                status1.NumberOfEnroledFingerprints == status2.NumberOfEnroledFingerprints;
            bool enroledFacesMatches = status1.NumberOfEnroledFaces == DeviceStatus.TransientCounter ||
                status1.NumberOfEnroledFaces == status2.NumberOfEnroledFaces;
            bool enroledPalmVeinsMatches = status1.NumberOfEnroledPalmVeins == DeviceStatus.TransientCounter ||
                status1.NumberOfEnroledPalmVeins == status2.NumberOfEnroledPalmVeins;

            return serialNumberMatches && enroledUsersMatches && enroledFingerprintsMatches
                && enroledFacesMatches && enroledPalmVeinsMatches;
        }

        public string EqualsMismatch(DeviceStatus status1, DeviceStatus status2)
        {
            if (status1 == null)
            {
                LogExtensions.LogInfo("status1 is null. Equals is false");
                return null;
            }

            if (status2 == null)
            {
                LogExtensions.LogInfo("status2 is null. Equals is false");
                return null;
            }

            // Formats one mismatch with status1's value labelled "Mem" and status2's labelled
            // "BBDD", for example "Users : Mem : 3 BBDD : 4".
            Func<string, object, object, string> format = (subject, counter1, counter2) => string.Format("{0} : Mem : {1} BBDD : {2}", subject, counter1, counter2);

            bool serialNumberMatches = status1.SerialNumber == status2.SerialNumber;
            bool enroledUsersMatches = status1.NumberOfEnroledUsers == DeviceStatus.TransientCounter || status1.NumberOfEnroledUsers == status2.NumberOfEnroledUsers;
            bool enroledFingerprintsMatches = status1.NumberOfEnroledFingerprints == DeviceStatus.TransientCounter || status1.NumberOfEnroledFingerprints == status2.NumberOfEnroledFingerprints;
            bool enroledFacesMatches = status1.NumberOfEnroledFaces == DeviceStatus.TransientCounter || status1.NumberOfEnroledFaces == status2.NumberOfEnroledFaces;
            bool enroledPalmVeinsMatches = status1.NumberOfEnroledPalmVeins == DeviceStatus.TransientCounter || status1.NumberOfEnroledPalmVeins == status2.NumberOfEnroledPalmVeins;

            var mismatchList = new List<string>();
            if (!serialNumberMatches)
                mismatchList.Add(format("SerialNumber", status1.SerialNumber, status2.SerialNumber));
            if (!enroledUsersMatches)
                mismatchList.Add(format("Users", status1.NumberOfEnroledUsers, status2.NumberOfEnroledUsers));
            if (!enroledFingerprintsMatches)
                mismatchList.Add(format("Fingerprints", status1.NumberOfEnroledFingerprints, status2.NumberOfEnroledFingerprints));
            if (!enroledFacesMatches)
                mismatchList.Add(format("Faces", status1.NumberOfEnroledFaces, status2.NumberOfEnroledFaces));
            if (!enroledPalmVeinsMatches)
                mismatchList.Add(format("PalmVeins", status1.NumberOfEnroledPalmVeins, status2.NumberOfEnroledPalmVeins));

            // Returns an empty string when every field matches, and null only when one of the
            // inputs is null.
            return string.Join(", ", mismatchList);
        }

        /// <summary>
        /// Hashing only the serial number fits Equals, since any two statuses it calls equal share
        /// a serial. A null status or null SerialNumber throws NullReferenceException here.
        /// </summary>
        public int GetHashCode(DeviceStatus status)
        {
            return status.SerialNumber.GetHashCode();
        }
	}
}

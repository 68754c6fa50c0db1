/*
 * Holds a fixed snapshot of a device's record counts: attendance records, users and four biometric
 * kinds. DeviceStatus.TransientCounter marks a count that isn't known. IsTransient reports whether
 * every count is still at that marker. ToString builds a summary that covers only counts above the
 * marker, and it can also drop biometric counts the device's SDKSupports does not report.
 */
using Shared.Common.Extensions;

namespace CommonData.Devices
{
    public class SDKCounters
    {
        public SDKCounters(
            string dbId,
            string deviceSN,
            long attendanceRecords,
            int users,
            int fingerprints,
            int visibleLightFaces,
            int faces,
            int palmVeins)
        {
            DbId = dbId;
            DeviceSN = deviceSN;
            AttendanceRecords = attendanceRecords;
            Users = users;
            Fingerprints = fingerprints;
            VisibleLightFaces = visibleLightFaces;
            Faces = faces;
            PalmVeins = palmVeins;
        }

        public string DbId { get; private set; }

        public string DeviceSN { get; private set; }

        public long AttendanceRecords { get; private set; }

        public int Users { get; private set; }

        public int Fingerprints { get; private set; }

        public int VisibleLightFaces { get; private set; }

        public int Faces { get; private set; }

        public int PalmVeins { get; private set; }

        /// <summary>
        /// One known count is enough to make this false.
        /// </summary>
        public bool IsTransient()
            => AttendanceRecords == DeviceStatus.TransientCounter
            && Users == DeviceStatus.TransientCounter
            && Fingerprints == DeviceStatus.TransientCounter
            && VisibleLightFaces == DeviceStatus.TransientCounter
            && Faces == DeviceStatus.TransientCounter
            && PalmVeins == DeviceStatus.TransientCounter;

        public override string ToString()
            => ToString(null);

        public string ToString(SDKSupports supports)
        {
            // Only a count strictly greater than TransientCounter is treated as known. A count
            // equal to the marker gets a false flag.
            var AR = AttendanceRecords > DeviceStatus.TransientCounter;
            var US = Users > DeviceStatus.TransientCounter;
            var FP = Fingerprints > DeviceStatus.TransientCounter;
            var VLF = VisibleLightFaces > DeviceStatus.TransientCounter;
            var F = Faces > DeviceStatus.TransientCounter;
            var PV = PalmVeins > DeviceStatus.TransientCounter;

            (FP, VLF, F, PV) = (
                    supports is not null
                    ? (supports.Fingerprint && FP, supports.VisibleLightFace && VLF, supports.Face && F, supports.PalmVein && PV)
                    : (FP, VLF, F, PV));

            // Each flag goes to IfNullAndQuoted together with the count text and a label.
            string attendanceRecords = AR.IfNullAndQuoted(AttendanceRecords.ToString(), "", null, "attendance records");
            string users = US.IfNullAndQuoted(Users.ToString(), "", null, "users");
            string fingerprints = FP.IfNullAndQuoted(Fingerprints.ToString(), "", null, "fingerprints");
            string visibleLightFaces = VLF.IfNullAndQuoted(VisibleLightFaces.ToString(), "", null, "visible light faces");
            string faces = F.IfNullAndQuoted(Faces.ToString(), "", null, "faces");
            string palmVeins = PV.IfNullAndQuoted(PalmVeins.ToString(), "", null, "palm veins");
            // The parts are joined with no separator, so any spacing has to come from
            // IfNullAndQuoted.
            return $"{attendanceRecords}{users}{fingerprints}{visibleLightFaces}{faces}{palmVeins}";
        }
    }
}

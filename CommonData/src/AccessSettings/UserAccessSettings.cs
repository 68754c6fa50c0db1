/*
 * Carries one user's access settings for a device: access flag, slot or group mode, three slot
 * ids, a group id and time zones. IsEmpty holds only when every field but TimeZones has its
 * default.
 */
using System.Collections.Generic;

namespace CommonData.AccessSettings
{
    public struct UserAccessSettings
    {
        public string DeviceId;
        public bool HasAccess;
        public AccessMode AccessMode;
        public string SlotId1;
        public string SlotId2;
        public string SlotId3;
        public string GroupId;

        public List<TimeSlot> TimeZones;

        public bool IsEmpty => DeviceId == null
                           && !HasAccess
                           && AccessMode == AccessMode.GroupSlots
                           && SlotId1 == null
                           && SlotId2 == null
                           && SlotId3 == null
                           && GroupId == null;
    }
}

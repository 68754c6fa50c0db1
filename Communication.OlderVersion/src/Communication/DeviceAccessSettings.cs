/*
 * Ties a device id to its weekly time slots and its groups of slots.
 */
using System.Collections.Generic;
using NorreTra.Communication;

namespace Communication
{
    public struct DeviceAccessSettings
    {
        public string DeviceId;
        public List<WeekTimeSlots> TimeSlots;
        public List<TimeSlotGroup> Groups;
    }
}

using System.Collections.Generic;
using NorreTra.Communication;
using Communication.DeviceHandlers;

namespace Communication
{
    /// <summary>
    /// Groups for timeslots
    /// </summary>
    public struct TimeSlotGroup
    {
       public string GroupId;
       public string SlotId1;
       public string SlotId2;
       public string SlotId3;
    }

    /// <summary>
    /// Represents TimeSlots configured on a Terminal
    /// </summary>
    public struct DeviceAccessSettings
    {
      public string DeviceId;
      public List<WeekTimeSlots> TimeSlots;
      public List<TimeSlotGroup> Groups;
    }
}

/*
 * Takes a point-in-time copy of a DeviceLocator's values: the single constructor reads each
 * locator property once and stores it in a matching settable auto-property. After construction,
 * value-typed and string members no longer follow the locator, so later changes to its flags,
 * enums, times or identifiers are not seen here. Setting a property on the snapshot leaves the
 * locator untouched. Nothing but the copy happens, so each property holds exactly what the
 * locator's getter returned at construction.
 */
using System;
using Shared.Common;

namespace CommonData.Devices
{
    /// <summary>
    /// Snapshot holding a copy of the values of a device locator.
    /// </summary>
    public class DeviceLocatorCached
    {
        /// <summary>
        /// Constructs an instance but clones the values of device locator
        /// </summary>
        /// <param name="locator">Device locator to clone</param>
        public DeviceLocatorCached(DeviceLocator locator)
        {
            // Each property is read from the locator exactly once. For reference-typed members
            // such as CurrentStatus and the two log lists, only the reference the getter returns
            // is stored.
            CanSendCommands = locator.CanSendCommands;
            MustAskForInfo = locator.MustAskForInfo;
            ModelDB = locator.ModelDB;
            Synchronize = locator.Synchronize;
            SupportsBioData = locator.SupportsBioData;
            Synchronizable = locator.Synchronizable;
            // DeviceStatus is a class with public setters. Unless the locator's getter hands out a
            // clone, counter or support changes made through either side are visible from both.
            CurrentStatus = locator.CurrentStatus;
            PunchType = locator.PunchType;
            Type = locator.Type;
            DeviceMode = locator.DeviceMode;
            IsSynchronized = locator.IsSynchronized;
            IsSynchronizedLog = locator.IsSynchronizedLog;
            IsFillingDevice = locator.IsFillingDevice;
            IsFillingDeviceLog = locator.IsFillingDeviceLog;
            MustClearDeviceData = locator.MustClearDeviceData;
            DeviceSN = locator.DeviceSN;
            DbId = locator.DbId;
            DbName = locator.DbName;
            DeviceID = locator.DeviceID;
            ConnectionType = locator.ConnectionType;
            Utc = locator.Utc;
            ApplyDST = locator.ApplyDST;
            IsDSTChangePending = locator.IsDSTChangePending;
            Offset = locator.Offset;
            Model = locator.Model;
            ConcretePlatform = locator.ConcretePlatform;
            ConcreteModel = locator.ConcreteModel;
            RegistryCode = locator.RegistryCode;
            IsRegistered = locator.IsRegistered;
            IsAccess = locator.IsAccess;
            IsFirstLoad = locator.IsFirstLoad;
            FirstConnection = locator.FirstConnection;
            LastConnection = locator.LastConnection;
            ConnectionRange = locator.ConnectionRange;
        }
        public bool CanSendCommands { get; set; }
        public bool MustAskForInfo { get; set; }
        public Enum ModelDB { get; set; }
        public SynchronizeStatus Synchronize { get; set; }
        public bool SupportsBioData { get; set; }
        public bool Synchronizable { get; set; }
        public DeviceStatus CurrentStatus { get; set; }
        public EventPunchType PunchType { get; set; }
        public DeviceType Type { get; set; }
        public DeviceType? DeviceMode { get; set; }
        public bool IsSynchronized { get; set; }
        /// <summary>
        /// The list object is shared with whatever the locator returned, so items added to it later
        /// show up here too.
        /// </summary>
        public System.Collections.Generic.List<string> IsSynchronizedLog { get; set; }
        public bool IsFillingDevice { get; set; }
        public System.Collections.Generic.List<string> IsFillingDeviceLog { get; set; }
        public bool MustClearDeviceData { get; set; }
        public string DeviceSN { get; set; }
        public string DbId { get; set; }
        public string DbName { get; set; }
        public string DeviceID { get; set; }
        public ConnectionType ConnectionType { get; set; }
        public float Utc { get; set; }
        public bool ApplyDST { get; set; }
        public bool IsDSTChangePending { get; set; }
        public float Offset { get; set; }
        public Enum Model { get; set; }
        public string ConcretePlatform { get; set; }
        public string ConcreteModel { get; set; }
        public string RegistryCode { get; set; }
        public bool IsRegistered { get; set; }
        public bool IsAccess { get; set; }
        public bool IsFirstLoad { get; set; }
        public DateTime? FirstConnection { get; set; }
        public DateTime? LastConnection { get; set; }
        /// <summary>
        /// Nullable struct, copied by value; a null range stays null in the snapshot.
        /// </summary>
        public DateTimeRange? ConnectionRange { get; set; }
    }
}

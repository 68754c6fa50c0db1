using CommonData.Communications.FunctionKeys;
using CommonData.Devices;
using CommonData.PushSDK;
using CommonData.PushSDK.BioData;
using CommonData.PushSDK.OperationTypeData;
using PushSDK.Homologation;
using Shared.Common;
using System;
using System.Collections.Generic;


namespace PushSDK 
{
    /// <summary>
    /// This interface is the most important interface to use the PushSDK.<para/>
    /// Find the <see cref="Server.PushListener"/> implementation class for a Singleton that comes ready to use.
    /// </summary>
    public interface IPushSDKListener : IPushSDKEventLauncher, IPushSDKEvents
    {
        /// <summary>
        /// If true, device connections not known by the listener will be automatically accepted.
        /// </summary>
        bool AcceptUnknownConnections { get; set; }
        /// <summary>
        /// Returns the BRIDATOR PushSDK handler version.
        /// </summary>
        CommonData.Devices.Version ListenerVersion { get; }
        /// <summary>
        /// Gets the current <see cref="Device"/> instance by its serial number.
        /// </summary>
        /// <param name="deviceSN">Device serial number.</param>
        /// <returns>A <see cref="Device"/> instance if found. Null if not.</returns>
        /// <remarks>
        /// This is the <see cref="Device"/> instance of the data that will be sent to the device.<para/>
        /// Not to be confused with the <see cref="Device"/> that is sent by the device using <see cref="IPushSDKEvents.NewConfigurationEvent"/>.
        /// </remarks>
        Device GetDevice(string deviceSN);
        /// <summary>
        /// Gets the current status of the device.
        /// </summary>
        /// <param name="deviceSN">Device serial number.</param>
        /// <returns>The <see cref="DeviceStatus"/> instance if the device is found. Null if not.</returns>
        DeviceStatus GetDeviceStatus(string deviceSN, bool loadOptions = false, bool loadVersions = false);
        /// <summary>
        /// Gets the current Options prepared for a device.
        /// </summary>
        /// <param name="deviceSN">Device serial number</param>
        /// <returns>The <see cref="Options"/> instance for the device if it is Found. Null if not.</returns>
        Options GetDeviceOptions(string deviceSN);
        /// <summary>
        /// Gets the current Versions handler for a device.
        /// </summary>
        /// <param name="deviceSN">Device serial number</param>
        /// <returns>The <see cref="DeviceVersion"/> handler for the device if it is found. Null if not.</returns>
        DeviceVersion GetDeviceVersions(string deviceSN);
        /// <summary>
        /// Adds a device to the push listener.
        /// </summary>
        /// <param name="newDevice"></param>
        void AddDevice(DeviceInfo newDevice);
        /// <summary>
        /// Adds a device to the push listener.
        /// </summary>
        /// <param name="deviceSN"></param>
        void AddDevice(string deviceSN);
        /// <summary>
        /// Deactivates the device alarm.
        /// </summary>
        /// <param name="deviceSN">Device target serial number.</param>
        void DeactivateAlarm(string deviceSN);
        /// <summary>
        /// Deletes an Attendance photo for a device.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="userID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="type"></param>
        void DeleteAttendancePhoto(string deviceSN, string userID, string startTime, string endTime, string type);
        /// <summary>
        /// Deletes a device information to the push listener.
        /// </summary>
        /// <param name="deviceSN">Device SN</param>
        void DeleteDevice(string deviceSN);
        /// <summary>
        /// Deletes all device employee data.
        /// </summary>
        /// <param name="deviceSN"></param>
        void DeleteDeviceEmployeeData(string deviceSN);
        /// <summary>
        /// Deletes all device employee data for biometric data.
        /// </summary>
        /// <param name="deviceSN"></param>
        void DeleteDeviceEmployeeBioData(string deviceSN);
        /// <summary>
        /// Deletes all device logs.
        /// </summary>
        /// <param name="deviceSN"></param>
        void DeleteDeviceLog(string deviceSN);
        /// <summary>
        /// Deletes all device photo data.
        /// </summary>
        /// <param name="deviceSN"></param>
        void DeleteDevicePhotoData(string deviceSN);
        /// <summary>
        /// Deletes employee data from device.
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="deviceSN"></param>
        void DeleteEmployeeFromDevice(DeletedEmployee employee, string deviceSN);
        /// <summary>
        /// Deletes an Employee photo for a device.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="employeeID"></param>
        void DeleteEmployeePhoto(string deviceSN, string employeeID);
        /// <summary>
        /// Deletes an Employee photo for a device.
        /// </summary>
        /// <param name="employeePhoto"></param>
        /// <param name="deviceSN"></param>
        void DeleteEmployeePhoto(DeletedEmployeePhoto employeePhoto, string deviceSN);
        /// <summary>
        /// Deletes an <see cref="Event"/> for a device.
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="deviceSN"></param>
        void DeleteEvent(DeletedEvent eventID, string deviceSN);
        /// <summary>
        /// Deletes the Picture of an <see cref="Event"/> for a device.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="eventID"></param>
        void DeleteEventPic(string deviceSN, string eventID);
        /// <summary>
        /// Deletes the Picture of an <see cref="Event"/> for a device.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="eventID"></param>
        void DeleteEventPicture(string deviceSN, string eventID);
        /// <summary>
        /// Deletes an Employee Fingerprint template for a device.
        /// </summary>
        /// <param name="fingerprint"></param>
        /// <param name="deviceSN"></param>
        void DeleteFingerprintFromDevice(DeletedFingerprint fingerprint, string deviceSN);
        /// <summary>
        /// Deletes an Employee Face template for a device.
        /// </summary>
        /// <param name="face"></param>
        /// <param name="deviceSN"></param>
        void DeleteFaceFromDevice(DeletedFace face, string deviceSN);
        /// <summary>
        /// Deletes an Employee Biometric for a device.
        /// </summary>
        /// <param name="biometry"></param>
        /// <param name="deviceSN"></param>
        void DeleteBiometryFromDevice(DeletedBiometry biometry, string deviceSN);
        /// <summary>
        /// Deletes a <see cref="TimeZone"/> in a device.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="groupNumber"></param>
        void DeleteGroupTimeZone(string deviceSN, string groupNumber);
        /// <summary>
        /// Deletes an Holiday Timezone
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="holidayNumber"></param>
        void DeleteHolidayTimeZone(string deviceSN, string holidayNumber);
        /// <summary>
        /// Deletes an SMS data that is sent from an employee.
        /// SMS functionality is not SMGW (Server SMS Gateway) compliant.
        /// Do not use.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="uid"></param>
        void DeleteSMS(string deviceSN, string uid);
        /// <summary>
        /// Deletes an Unlock Group of a device.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="groupId"></param>
        void DeleteUnlockGroup(string deviceSN, string groupId);
        /// <summary>
        /// Deletes an <see cref="Employee"/> time zone in a device.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="userId"></param>
        void DeleteUserTimeZones(string deviceSN, string userId);
        /// <summary>
        /// Enables a device to be Push Mode ready.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="pushEnabled"></param>
        void EnableDevicePushMode(string deviceSN, bool pushEnabled);
        /// <summary>
        /// Enroll an Employee <see cref="Fingerprint.Id">Fingerprint Id</see> in a device.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="employeeId"></param>
        /// <param name="fingerprintId"></param>
        /// <param name="retry"></param>
        /// <param name="overwrite"></param>
        void EnrollEmployeeFingerprint(string deviceSN, string employeeId, string fingerprintId, string retry, string overwrite);
        /// <summary>
        /// Rises only once when the Push Server (BRIDATOR Push SDK Handler) is initialized correctly.
        /// </summary>
        event Shared.Common.Delegates.InitializationSuccess InitializationSuccessEvent;
        /// <summary>
        /// Checks whether the push handler is property listening for device connections.
        /// </summary>
        bool IsListening { get; }
        /// <summary>
        /// Remotely opens a device for a time.
        /// Not ready to use.
        /// </summary>
        /// <param name="deviceSN"></param>
        void OpenLockDoor(string deviceSN);
        /// <summary>
        /// Query an <see cref="Employee"/> data in a device.
        /// </summary>
        /// <param name="queryPunches"></param>
        /// <param name="deviceSN"></param>
        void QueryAttendanceLog(QueryPunches queryPunches, string deviceSN);
        /// <summary>
        /// Query an Employee Biometric data from a device.
        /// </summary>
        /// <param name="queryBiodata"></param>
        /// <param name="deviceSN"></param>
        void QueryBiodata(QueryBioData queryBiodata, string deviceSN);
        /// <summary>
        /// Query attendance message enroll data from a device.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        void QueryAttendancePhoto(string deviceSN, string startTime, string endTime);
        /// <summary>
        /// Query the device information.
        /// </summary>
        /// <param name="deviceSN"></param>
        void QueryDeviceInfo(string deviceSN);
        /// <summary>
        /// Query an Employee Fingerprint template from a device.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="employeeId"></param>
        /// <param name="fingerId"></param>
        void QueryEmployeeFingerprint(string deviceSN, string employeeId, string fingerId);
        /// <summary>
        /// Query an <see cref="Employee"/> data in a device.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="employeeId"></param>
        void QueryEmployeeInfo(string deviceSN, string employeeId);
        /// <summary>
        /// Query a device for a <see cref="Workcode"/>.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="code">Workcode Id</param>
        void QueryWorkCode(string deviceSN, string code);
        /// <summary>
        /// Issue a reboot command to the device.
        /// </summary>
        /// <param name="deviceSN"></param>
        void RebootDevice(string deviceSN);
        /// <summary>
        /// Issue a check command to a device.
        /// </summary>
        /// <param name="deviceSN"></param>
        void CheckDevice(string deviceSN);
        /// <summary>
        /// Sends the current device Option instance in <see cref="GetDevice(string)"/> to the device.
        /// </summary>
        /// <param name="deviceSN">Device SN</param>
        void ReloadDeviceOptions(string deviceSN);
        /// <summary>
        /// Removes a device to the push listener.
        /// </summary>
        /// <param name="deviceSN">Device SN</param>
        void RemoveDevice(string deviceSN);
        /// <summary>
        /// Sets the device to watch for encrypted data.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="encrypt"></param>
        void SetDeviceEncryptation(string deviceSN, bool encrypt);
        /// <summary>
        /// Sets the devices attendance log transference behavior.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="transFlag">Flag to describe logging modes.</param>
        void SetDeviceTransFlag(string deviceSN, string transFlag);
        /// <summary>
        /// Sets the devices attendance log transference behavior for interval elapses of time.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="interval"></param>
        void SetDeviceTransInterval(string deviceSN, string interval);
        /// <summary>
        /// Sets the delay before a new data collection attempt if no data is received by the device.
        /// Please note in the PushSDK specification this means that collecting data from a device is always the server responsability.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="delay"></param>
        void SetDeviceTransmissionDelay(string deviceSN, int delay);
        /// <summary>
        /// Sets the delay before a new data collection attempt if an error is received by the device.
        /// Please note in the PushSDK specification this means that collecting data from a device is always the server responsability.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="errorDelay"></param>
        void SetDeviceTransmissionErrorDelay(string deviceSN, int errorDelay);
        /// <summary>
        /// Sets the devices to send live attendance data.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="realtime"></param>
        void SetDeviceTransmissionInRealTime(string deviceSN, bool realtime);
        /// <summary>
        /// Sets the devices attendance log transference behavior for specific times.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="times"></param>
        void SetDeviceTransTimes(string deviceSN, string times);
        /// <summary>
        /// Sets a timeout for the socket communication.
        /// </summary>
        /// <param name="timeout">Timeout in milliseconds</param>
        void SetSocketTimeOut(int timeout);
        /// <summary>
        /// Synchronize utc time to a device.
        /// </summary>
        /// <param name="utc"></param>
        /// <param name="serialSN"></param>
        void SetUtc(Utc utc, string serialSN);
        /// <summary>
        /// Sends an <see cref="IDevice.DeviceOrder">Order</see> to the device.
        /// </summary>
        /// <param name="order"></param>
        /// <param name="serialSN"></param>
        void SendOrder(DeviceOrder order, string serialSN);
        /// <summary>
        /// Starts listening for devices.
        /// </summary>
        void StartListening();
        /// <summary>
        /// Stops listening devices.
        /// </summary>
        void StopListening();
        /// <summary>
        /// Gets the time from the server and set as a <seealso cref="IDaylightSavingTime.Timestamp"/> in the device instance.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="deviceSN"></param>
        void Synchronize(SinchronizeDeviceOrder value, string deviceSN);
        /// <summary>
        /// To use in future versions.
        /// Tests a module to work.
        /// </summary>
        /// <returns></returns>
        bool Test();
        /// <summary>
        /// Updates a device with the options in <paramref name="option"/>
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="option"></param>
        void UpdateDeviceOption(string deviceSN, Option option);
        /// <summary>
        /// Updates the device with an <see cref="Employee"/>.
        /// </summary>
        /// <param name="employeeInfo"></param>
        /// <param name="deviceSN"></param>
        void UpdateDeviceWithEmployee(Employee employeeInfo, string deviceSN);
        /// <summary>
        /// Updates the devices with an <see cref="Employee"/>.
        /// </summary>
        /// <param name="updateData"></param>
        void UpdateDevicesWithEmployee(Dictionary<Employee, List<string>> updateData);
        /// <summary>
        /// Updates the device with an employee <see cref="Fingerprint"/>.
        /// </summary>
        /// <param name="finger"></param>
        /// <param name="deviceSN"></param>
        void UpdateDeviceWithFingerprint(Fingerprint finger, string deviceSN);
        /// <summary>
        /// Updates the device with an employee <see cref="Face"/>.
        /// </summary>
        /// <param name="face"></param>
        /// <param name="deviceSN"></param>
        void UpdateDeviceWithFace(Face face, string deviceSN);
        /// <summary>
        /// Updates the device with an employee Employee biodata.
        /// </summary>
        /// <param name="biometry"></param>
        /// <param name="deviceSN"></param>
        void UpdateDeviceWithBiometry(UnifiedBioData biometry, string deviceSN);
        /// <summary>
        /// Sends an Employee Photo to the device.
        /// </summary>
        /// <param name="photo"></param>
        /// <param name="deviceSN"></param>
        void UpdateEmployeePhoto(EmployeePhoto photo, string deviceSN);
        /// <summary>
        /// Not SMGW Compliant.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="employeeID"></param>
        /// <param name="message"></param>
        /// <param name="tag"></param>
        /// <param name="msgID"></param>
        /// <param name="minutes"></param>
        /// <param name="startTime"></param>
        void UpdateEmployeeSMS(string deviceSN, string employeeID, string message, string tag, string msgID, string minutes, string startTime);
        /// <summary>
        /// Defines a <see cref="TimeZone"/> for an <see cref="Employee.Id">Employee Id</see> in a device.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="employeeId"></param>
        /// <param name="tz1"></param>
        /// <param name="tz2"></param>
        /// <param name="tz3"></param>
        void UpdateemployeeTimeZone(string deviceSN, string employeeId, string tz1, string tz2, string tz3);
        /// <summary>
        /// Updates a <see cref="AccessTimePeriods"/> rule in a device.
        /// Not fully supported in PushSDK Devices yet.
        /// </summary>
        /// <param name="accessTimePeriods"></param>
        /// <param name="deviceSN"></param>
        void UpdateAccessTimePeriods(AccessTimePeriods accessTimePeriods, string deviceSN);
        /// <summary>
        /// Updates a <see cref="AccessGroups"/> rule of a device.
        /// Not fully supported in PushSDK Devices yet.
        /// </summary>
        /// <param name="accessGroups"></param>
        /// <param name="deviceSN"></param>
        void UpdateAccessGroups(AccessGroups accessGroups, string deviceSN);
        /// <summary>
        /// Updates a <see cref="AccessHolidays"/> rule of a device.
        /// Not fully supported in PushSDK Devices yet.
        /// </summary>
        /// <param name="accessHolidays"></param>
        /// <param name="deviceSN"></param>
        void UpdateAccessHolidays(AccessHolidays accessHolidays, string deviceSN);
        /// <summary>
        /// Updates the keys assigned to a FKey.
        /// </summary>
        /// <param name="functionKey">Key to change.</param>
        /// <param name="deviceSN">Device SN</param>
        void UpdateShortcutKey(SimpleFunctionKeyConfig functionKey, string deviceSN);
        /// <summary>
        /// Updates an <see cref="Event"/> to a device.
        /// </summary>
        /// <param name="eventToUpdate"></param>
        /// <param name="deviceSN"></param>
        void UpdateEventCode(Event eventToUpdate, string deviceSN);
        /// <summary>
        /// Sends the Picture of an <see cref="Event"/> for a device.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="eventCode"></param>
        /// <param name="size"></param>
        /// <param name="content"></param>
        /// <remarks>
        /// Not fully implemented. Do not use.
        /// </remarks>
        void UpdateEventPic(string deviceSN, string eventCode, string size, string content);
        /// <summary>
        /// Updates the image of an <see cref="Event"/> for a device.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="eventID"></param>
        /// <param name="size"></param>
        /// <param name="image"></param>
        void UpdateEventPicture(string deviceSN, string eventID, string size, string image);
        /// <summary>
        /// Sends an <see cref="GroupTimeZone">Group Timezone</see> to a device.
        /// </summary>
        /// <param name="deviceSN">Device Serial Number</param>
        /// <param name="groupTZ"><see cref="GroupTimeZone">Group Timezone</see> to send.</param>
        void UpdateGroupTimezone(string deviceSN, GroupTimeZone groupTZ);
        /// <summary>
        /// Sends an Holiday Timezone for a device.
        /// </summary>
        /// <param name="deviceSN">Device Serial Number</param>
        /// <param name="holidayNumber">Holiday Timezone number.</param>
        /// <param name="startTime">Start time (includes date)</param>
        /// <param name="endTime">End time (includes date)</param>
        /// <param name="timeZone">Timezone</param>
        void UpdateHolidayTimeZone(string deviceSN, string holidayNumber, string startTime, string endTime, string timeZone);
        /// <summary>
        /// Updates a device SMS data that is sent from an employee.
        /// SMS functionality is not SMGW (Server SMS Gateway) compliant.
        /// Do not use.
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="message"></param>
        /// <param name="tag"></param>
        /// <param name="msgID"></param>
        /// <param name="minutes"></param>
        /// <param name="startTime"></param>
        void UpdateSMSData(string deviceSN, string message, string tag, string msgID, string minutes, string startTime);
        /// <summary>
        /// Updates a device <see cref="TimeZone">Timezone</see>.
        /// </summary>
        /// <param name="deviceSN">Device serial number.</param>
        /// <param name="timezoneId">Timezone id.</param>
        /// <param name="timeZone">Timezone.</param>
        /// <param name="mode">Timezone mode.</param>
        void UpdateTimezone(string deviceSN, string timezoneId, string timeZone, string mode);
        /// <summary>
        /// Defines an Unlock Group for a device.
        /// </summary>
        /// <param name="deviceSN">Device serial number.</param>
        /// <param name="groupId">Group Id</param>
        /// <param name="gp1">Group 1 specification</param>
        /// <param name="gp2">Group 2 specification</param>
        /// <param name="gp3">Group 3 specification</param>
        /// <param name="gp4">Group 4 specification</param>
        /// <param name="gp5">Group 5 specification</param>
        void UpdateUnlockGroup(string deviceSN, string groupId, string gp1, string gp2, string gp3, string gp4, string gp5);
    }
}

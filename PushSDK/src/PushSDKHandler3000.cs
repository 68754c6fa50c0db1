/*
 * Specializes the base push handler for devices that use push protocol version 3000. Employee
 * updates are queued as one sync command against the FuncionariosCodigoBarras table, and card
 * numbers read from the device go through GetCardFromLittleEndian in place of the base conversion.
 */
using System;
using CommonData.PushSDK;
using CommonData.Devices;
using Shared.Common;

namespace PushSDK
{
    internal class PushSDKHandler3000 : PushSDKHandler
    {
        #region Constructor

        public PushSDKHandler3000(DeviceInfo deviceInfo, int? maxCommandThreshold) : base(deviceInfo, maxCommandThreshold)
        {
        }

        public PushSDKHandler3000(string serial, SoftwareType softwareType, DeviceType deviceType, float utc, float dstOffset, bool applyDST, int? maxCommandThreshold) : base(serial, softwareType, deviceType, utc, dstOffset, applyDST, maxCommandThreshold)
        {
        }

        public PushSDKHandler3000(string serial, SoftwareType softwareType, DeviceType deviceType, IDaylightSavingTime dst, int? maxCommandThreshold) : base(serial, softwareType, deviceType, dst, maxCommandThreshold)
        {
        }

        #endregion

        public override void UpdateEmployeeData(Employee employeeInfo, string deviceSN)
        {
            // An employee with a null or empty EmployeeID is rejected before anything is queued;
            // the employee's ToString() text becomes the exception's parameter name.
            if(string.IsNullOrEmpty(employeeInfo.EmployeeID))
            {
                throw new ArgumentNullException(employeeInfo.ToString(), Texts.ErrorMessages.UpdateEmployeeEmptyInfo);
            }

            // One Multiple/Sync record carries the whole employee object.
            var employeeRecord = CommandRecord.ToDevice(CommandType.Multiple, CommandOperation.Sync, PetitionTable.FuncionariosCodigoBarras, employeeInfo, false);

            // The device serial is both the queue key and the last argument.
            CommandsToSendLocator.AddCommandToSend(deviceSN, employeeRecord, deviceSN);
        }

        protected override string GetCardFromDevice(string number)
        {
            return GetCardFromLittleEndian(number);
        }
    }
}

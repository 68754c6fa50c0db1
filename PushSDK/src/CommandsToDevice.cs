/*
 * Dispatches queued generic commands to a push-protocol listener. SetListener supplies the
 * listener first. SendCommandsToDevice then walks the commands in order, and
 * SendAndGetCommandToDevice uses each command's action code to pick a typed payload class and the
 * listener method that handles it. SendAndGetSpecificCommandToDevice parses the command's data
 * into that class, prepares it for the target device and passes it with the device serial number
 * to the listener. Actions with no matching case are skipped.
 */
using CommonData.Communications.FunctionKeys;
using CommonData.Devices;
using CommonData.EnterpriseRepository;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using CommonData.PushSDK.BioData;
using CommonData.PushSDK.OperationTypeData;
using Shared.Common;
using Shared.Exceptions;
using Shared.Tasks;
using System;
using System.Collections.Generic;
using Utc = CommonData.PushSDK.OperationTypeData.Utc;

namespace PushSDK
{
    public class CommandsToDevice : ICommandsToDevice
    {
        /// <summary>
        /// Null until SetListener runs; every branch below that ships something dereferences it, so
        /// SetListener must be called before sending.
        /// </summary>
        private IPushSDKListener m_listener;

        public CommandsToDevice()
        {
        }

        /// <summary>
        /// Replaces any earlier listener; later sends go to the new one.
        /// </summary>
        public void SetListener(IPushSDKListener listener)
        {
            m_listener = listener;
        }

        /// <summary>
        /// Sends a list of generic commands to the device listener.
        /// </summary>
        public void SendCommandsToDevice(IEnumerable<Command<Comandos>> commands)
        {
            // A null sequence is ignored, and an empty one does nothing.
            if (commands == null) return;

            var commandsWithResult = new List<IDeviceShippable>();
            // Commands are sent one at a time in sequence order; an exception from any of them
            // propagates and leaves the rest unsent.
            foreach (var command in commands)
            {
                var commandWithResult = SendAndGetCommandToDevice(command);
                commandsWithResult.Add(commandWithResult);
            }
        }




        private IDeviceShippable SendAndGetCommandToDevice(Command<Comandos> command)
        {
            IDeviceShippable commandWithData = null;

            // The stored action number is cast to CommandActionType; a value with no case here
            // leaves commandWithData null and calls nothing on the listener.
            switch ((CommandActionType)command.DeviceCommand.Accion)
            {
                case CommandActionType.GetDeviceInfo:
                    // Device info is requested by serial number alone, with no payload, so this
                    // branch returns null.
                    m_listener.QueryDeviceInfo(command.Device.DeviceSN);
                    break;

                // All eight employee-field actions share one payload type and one listener method.
                case CommandActionType.SetEmployeeData:
                case CommandActionType.UpdateEmployeeData:
                case CommandActionType.SetEmployeeName:
                case CommandActionType.SetEmployeePrivilege:
                case CommandActionType.SetEmployeePassword:
                case CommandActionType.SetEmployeeCard:
                case CommandActionType.UpdateEmployee:
                case CommandActionType.SetLockerValue:
                    commandWithData = SendAndGetSpecificCommandToDevice<Employee>(command, m_listener.UpdateDeviceWithEmployee);
                    break;

                case CommandActionType.DeleteEmployeeData:
                    commandWithData = SendAndGetSpecificCommandToDevice<DeletedEmployee>(command, m_listener.DeleteEmployeeFromDevice);
                    break;

                case CommandActionType.SetEmployeePhoto:
                    commandWithData = SendAndGetSpecificCommandToDevice<EmployeePhoto>(command, m_listener.UpdateEmployeePhoto);
                    break;

                case CommandActionType.DeleteEmployeePhoto:
                    commandWithData = SendAndGetSpecificCommandToDevice<DeletedEmployeePhoto>(command, m_listener.DeleteEmployeePhoto);
                    break;

                case CommandActionType.SetFingerprintData:
                case CommandActionType.UpdateFingerprint:
                    commandWithData = SendAndGetSpecificCommandToDevice<Fingerprint>(command, m_listener.UpdateDeviceWithFingerprint);
                    break;

                case CommandActionType.DeleteFingerprintData:
                    commandWithData = SendAndGetSpecificCommandToDevice<DeletedFingerprint>(command, m_listener.DeleteFingerprintFromDevice);
                    break;

                case CommandActionType.SetBiometricData:
                case CommandActionType.UpdateBiometricData:
                    commandWithData = SendAndGetSpecificCommandToDevice<UnifiedBioData>(command, m_listener.UpdateDeviceWithBiometry);
                    break;

                case CommandActionType.DeleteBiometricData:
                    commandWithData = SendAndGetSpecificCommandToDevice<DeletedBiometry>(command, m_listener.DeleteBiometryFromDevice);
                    break;

                case CommandActionType.UpdateEventCodeData:
                    commandWithData = SendAndGetSpecificCommandToDevice<Event>(command, m_listener.UpdateEventCode);
                    break;

                case CommandActionType.DeleteEventCodeData:
                    commandWithData = SendAndGetSpecificCommandToDevice<DeletedEvent>(command, m_listener.DeleteEvent);
                    break;

                case CommandActionType.SetFunctionKeys:
                    commandWithData = SendAndGetSpecificCommandToDevice<SimpleFunctionKeyConfig>(command, m_listener.UpdateShortcutKey);
                    break;

                case CommandActionType.SetAccessTimePeriods:
                    commandWithData = SendAndGetSpecificCommandToDevice<AccessTimePeriods>(command, m_listener.UpdateAccessTimePeriods);
                    break;

                case CommandActionType.SetAccessGroups:
                    commandWithData = SendAndGetSpecificCommandToDevice<AccessGroups>(command, m_listener.UpdateAccessGroups);
                    break;

                case CommandActionType.SetAccessHolidays:
                    commandWithData = SendAndGetSpecificCommandToDevice<AccessHolidays>(command, m_listener.UpdateAccessHolidays);
                    break;

                case CommandActionType.Synchronize:
                    commandWithData = SendAndGetSpecificCommandToDevice<SinchronizeDeviceOrder>(command, m_listener.Synchronize);
                    break;

                case CommandActionType.SetUtc:
                    commandWithData = SendAndGetSpecificCommandToDevice<Utc>(command, m_listener.SetUtc);
                    break;

                case CommandActionType.Reboot:
                    // Reboot is shipped as a generic device order through SendOrder.
                    commandWithData = SendAndGetSpecificCommandToDevice<DeviceOrder>(command, m_listener.SendOrder);
                    break;

                case CommandActionType.GetAttendanceLog:
                    commandWithData = SendAndGetSpecificCommandToDevice<QueryPunches>(command, m_listener.QueryAttendanceLog);
                    break;

                case CommandActionType.GetBiometric:
                    commandWithData = SendAndGetSpecificCommandToDevice<QueryBioData>(command, m_listener.QueryBiodata);
                    break;
            }
            // Null for GetDeviceInfo, for unmatched actions, or for a payload that does not
            // implement IDeviceShippable.
            return commandWithData;
        }

        /// <summary>
        /// TCommand must derive from CommandTransformable of itself and have a parameterless
        /// constructor; methodToCall receives the prepared payload and the target serial number.
        /// </summary>
        private IDeviceShippable SendAndGetSpecificCommandToDevice<TCommand>(Command<Comandos> command, Action<TCommand, string> methodToCall) where TCommand : CommandTransformable<TCommand>, new()
        {
            TCommand commandToShip = null;
            try
            {
                // Parsing, device preparation and delivery happen in this order, so the listener
                // only receives a payload already adjusted by DoStuff for command.Device.
                commandToShip = command.DeviceCommand.ParseData<TCommand>();
                commandToShip.DoStuff(command.Device);
                methodToCall(commandToShip, command.Device.DeviceSN);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception whose message adds a line break and
                // the raw command value, with the original kept as the inner exception, so the
                // offending data travels with the error.
                throw new Exception(ex.Message + "\r\n" + command.DeviceCommand.Valor, ex);
            }
            // The as cast yields null rather than throwing when TCommand does not implement
            // IDeviceShippable.
            return commandToShip as IDeviceShippable;
        }
    }
}

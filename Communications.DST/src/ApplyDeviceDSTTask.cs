/*
 * Applies one device's DST or UTC change as a task. Setting the command records the device's
 * current UTC in m_utcOld, and when the chosen action is Off it immediately calls
 * ApplyCommandUtcToDevice with null. When the task runs, ApplyChange asks the subclass for a
 * DSTAction and routes On to ChangeDST, Push to SaveCommandInDb and Off to ApplyChangeInDb, then
 * calls the ChangeApplied hook. CalculateUtc, GetCommand and GetCommandUtc let subclasses derive
 * the target UTC from the command.
 */
#region

using static CommonData.ConditionalBehaviours;
using CommonData.Devices;
using CommonData.EnterpriseRepository;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using CommonData.PushSDK.OperationTypeData;
using Communications.Kernel;
using Shared.Exceptions;
using Shared.Tasks.Core;
using System;
using System.Runtime.CompilerServices;

#endregion

namespace Communications.DST {
    public abstract class ApplyDeviceDSTTask : MortalTask {
        protected Command<Utc> m_commandToProcess;
        protected Utc m_utcOld;

        protected ExceptionDataProvider<CommunicationProviderInfo> m_exceptionProvider;

        protected ApplyDeviceDSTTask(Command<Utc> commandToProcess) : base(commandToProcess.Device.ConnectionType == ConnectionType.TCP) {
            m_traceTasks = TestingCommon.TraceMortalTasks(GetType());
            // DbId is get-only, so it is fixed here from the first command's device, while
            // DeviceSN keeps following whatever command InternalSetCommand last stored.
            DbId = commandToProcess.Device.DbId;
            InternalSetCommand(commandToProcess);

            m_exceptionProvider = ExceptionDataProviderFactory.GetProvider<CommunicationExceptionDataProvider, CommunicationProviderInfo>();
        }

        /* --------------------------------------------------------------------------------------------------------------------------------------------- */
        /* PROPERTIES */
        /* --------------------------------------------------------------------------------------------------------------------------------------------- */

        #region Properties

        public string DbId { get; }

        public string DeviceSN => m_commandToProcess.Device.DeviceSN;

        public Command<Utc> Command => m_commandToProcess;

        #endregion

        /* --------------------------------------------------------------------------------------------------------------------------------------------- */
        /* FUNCTIONS */
        /* --------------------------------------------------------------------------------------------------------------------------------------------- */

        #region Functions

        protected virtual void InternalSetCommand(Command<Utc> commandToProcess) {
            // Stored first because the next line reads the device and the device command through
            // this field.
            m_commandToProcess = commandToProcess;

            // FROM CURRENT
            m_utcOld = m_commandToProcess.Device.AsUtcDST(m_commandToProcess.DeviceCommand.ConnectionType, m_commandToProcess.DeviceCommand.ActionDST);
            // This runs inside the constructor, so for Off the null apply happens before DoWork.
            // ApplyChange later still calls ApplyChangeInDb for the same action.
            if (ChoiceDSTAction() == DSTAction.Off) {
                ApplyCommandUtcToDevice(null);
            }
        }

        protected override void DoWork() {
            ApplyChange();
        }

        public void ApplyChange() {
            // Any action other than On, Push and Off falls through with no step, yet ChangeApplied
            // is still called.
            switch (ChoiceDSTAction()) {
                case DSTAction.On:
                    ChangeDST();
                    break;
                case DSTAction.Push:
                    SaveCommandInDb();
                    break;
                case DSTAction.Off:
                    ApplyChangeInDb();
                    break;
            }

            ChangeApplied();
        }

        // improoving better polymorphism
        protected virtual void ChangeApplied() { }

        #region Abstract Functions

        // Algorithm to choice which action do with command
        protected internal abstract DSTAction ChoiceDSTAction();

        // Algorithm to deal with physical change on SmM32 (planned)
        protected abstract void ChangeDST();

        // Algorithm to enqueue DST from device
        protected abstract void SaveCommandInDb();

        // Algorithm to dequeue DST from device
        protected abstract void ApplyChangeInDb();

        // Algorithm to apply DST from device
        protected abstract void ApplyCommandUtcToDevice(Utc utc);

        #endregion

        /// <summary>
        /// Passes the device's DSTChangeStamp to the command's own calculation. GetCommand turns
        /// the same result into a device command.
        /// </summary>
        protected Utc CalculateUtc() {
            return m_commandToProcess.DeviceCommand.CalculateUtc(m_commandToProcess.Device.DSTChangeStamp);
        }

        protected Command<Comandos> GetCommand() {
            return CalculateUtc().ToComando(m_commandToProcess.Device);
        }

        protected Utc GetCommandUtc(DateTime? stamp = null) {
            Utc result;
            // With ApplyTimeZone set, the UTC comes from the time zone's DST info with action Off,
            // at the given stamp or at the current UTC time if none is given; IdTimeZone.Value
            // throws if the id is null. Otherwise the command's own UTC is returned unchanged.
            if(m_commandToProcess.DeviceCommand.ApplyTimeZone)
                result = DSTInfoLocator.GetDSTInfo(m_commandToProcess.DeviceCommand.IdTimeZone.Value).CalculateUtc(stamp ?? DateTime.UtcNow, DSTAction.Off);
            else
                result = m_commandToProcess.DeviceCommand;

            return result;
        }
        #endregion
    }
}

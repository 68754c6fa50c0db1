/*
 * Tracks one device synchronization cycle: a synchronizing flag plus the progress of a Check
 * command and then a ClearData command, each moving from None through Sent to Received.
 * MustSendCheck and MustSendClear say which command is due next. SendCheck and SendClear mark a
 * command Sent and queue it. The Received states are set from outside through CommandCheck and
 * CommandClear. Clear is only due after Check is Received.
 */
using CommonData.PushSDK;
using Shared.Common.Extensions;
using System;

namespace CommonData.Devices
{
    public class SynchronizeStatus
    {
        private bool m_synchronizing;
        private SynchronizeFlag m_check;
        private SynchronizeFlag m_clear;

        /// <summary>
        /// Passing true makes MustSendCheck true straight away.
        /// </summary>
        public SynchronizeStatus(bool value = false)
            => Set(value, SynchronizeFlag.None, SynchronizeFlag.None);

        public bool Synchronizing
        {
            get => m_synchronizing;
            set
            {
                // Changes are ignored during a cycle until both commands are Received. For
                // example, while synchronizing with Check only Sent, setting false does nothing.
                // Any accepted change also resets both flags to None.
                if (!m_synchronizing || (m_check == SynchronizeFlag.Received && m_clear == SynchronizeFlag.Received))
                    Set(value, SynchronizeFlag.None, SynchronizeFlag.None);
            }
        }
        public SynchronizeFlag CommandCheck { get => m_check; set => m_check = value; }
        public SynchronizeFlag CommandClear { get => m_clear; set => m_clear = value; }
        public bool MustSendCheck => (m_synchronizing && m_check == SynchronizeFlag.None);
        public bool MustSendClear => (m_synchronizing && m_check == SynchronizeFlag.Received && m_clear == SynchronizeFlag.None);

        public void Set(bool synchronizing, SynchronizeFlag check, SynchronizeFlag clear)
        {
            m_synchronizing = synchronizing;
            m_check = check;
            m_clear = clear;
        }
        public void SendCheck(CommandsToSend commands)
        {
            m_check = SynchronizeFlag.Sent;
            commands.AddCommand(CommandRecord.ToDevice(CommandType.Check, CommandSubject.None));
        }
        /// <summary>
        /// ClearBioData is queued after ClearData only when the device supports biometric data.
        /// Both commands count under the single clear flag.
        /// </summary>
        public void SendClear(CommandsToSend commands, bool supportsBioData)
        {
            m_clear = SynchronizeFlag.Sent;
            commands.AddCommand(CommandRecord.ToDevice(CommandType.ClearData, CommandSubject.None));
            if (supportsBioData)
                commands.AddCommand(CommandRecord.ToDevice(CommandType.ClearBioData, CommandSubject.None));
        }

        /// <summary>
        /// Lists the synchronizing state, any non-None command flag and any command that is due.
        /// </summary>
        public override string ToString()
        {
            string s = Synchronizing.IfNullAndQuoted("SYNCHRONIZING");
            string c = (CommandCheck != SynchronizeFlag.None).IfNullAndQuoted("CHECK " + CommandCheck.ToString().ToUpper());
            string sc = MustSendCheck.IfNullAndQuoted("SEND CHECK");
            string cl = (CommandClear != SynchronizeFlag.None).IfNullAndQuoted("CLEAR " + CommandClear.ToString().ToUpper());
            string scl = MustSendClear.IfNullAndQuoted("SEND CLEAR");
            return $"{s}{c}{sc}{cl}{scl}";
        }
    }
}

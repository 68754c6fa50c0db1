using static CommonData.ConditionalBehaviours;
using CommonData.Devices;
using CommonData.EnterpriseRepository;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using CommonData.PushSDK.OperationTypeData;
using Shared.Common;
using Shared.Exceptions;
using Shared.Tasks.Core;
using Shared.Tasks.Enum;
using Shared.Tasks.Manager;
using System;
using System.Collections.Generic;
using System.Linq;

using static CommonData.PushSDK.OperationTypeData.DSTAction;
using static Shared.Tasks.Extensions.TaskManagerExtensions;

namespace Communications.DST {
    /// <summary>
    /// Watches one time zone and, at the minute of its next daylight-saving change, creates update
    /// tasks for every device whose offset differs.
    /// </summary>
    public abstract class TimeZoneDSTManager : TimerTaskWithBatchedTimedQueuedTaskManager {
        protected string m_idTimeZone;
        protected Func<string, DeviceLocator> m_locatorProvider;

        protected TimeZoneDSTManager(string idTimeZone, Func<string, DeviceLocator> locatorProvider, TimerInterval intervals, int numItems, TimeSpan queueWait) : base(intervals, numItems, queueWait) {
            m_locatorProvider = locatorProvider;
            m_traceTasks = TestingCommon.TraceContinuousTasks(GetType());
            m_traceScheduled = TestingCommon.TraceScheduledTasks(GetType());
            m_idTimeZone = idTimeZone;
            // ProcessId must be set after m_idTimeZone, because CreateProcessId reads it and falls
            // back to the base id when it is empty.
            ProcessId = CreateProcessId();
        }

        public override Enum TaskType => CoreTaskType.Domain;
        public override int TaskOrder => TaskType.Configuration<Enum, OrderAttribute>().Order;
        public override ProcessImportance ProcessImportance => ProcessImportance.Ephemeral;

        public DSTInfoDevices InfoDevices => DSTInfoLocator.GetDSTInfo(m_idTimeZone);

        protected override BatchedTimedQueuedTaskManager InitTaskManager() {
            return base.InitTaskManager();
        }
        protected override String CreateProcessId() {
            if(string.IsNullOrEmpty(m_idTimeZone)) return base.CreateProcessId();
            return m_idTimeZone;
        }

        #region Process

        protected override void DoWork() {
            // Stops the manager and skips the run once the zone has no devices left.
            if(IsTaskStopped()) return;
            //UtcOffset, UtcBaseOffset, UtcDaylightSavingOffset, CurrentOffset dependem de UtcNow.

            var utc = this.InfoDevices.TimeZone.ConfigureUtc(ConnectionType.Push, None);
            var items = new List<ApplyDeviceDSTTask>();

            foreach(var deviceSN in this.InfoDevices.Devices) {
                var device = this.m_locatorProvider(deviceSN);

                // A device that already has an executing change in this manager is skipped, so no
                // second update overlaps the first.
                if(this.IsRunningDSTChanges(device.DbId, deviceSN)) {
                    LogIgnoredRunning(device);
                    continue;
                }

                var curUtc = device.AsUtcDST(device.ConnectionType, None);

                // Devices already on the target offset get no task, so only devices whose offset
                // differs are updated.
                if(curUtc.Equals(utc)) {
                    LogIgnoredUtcUnchanged(curUtc, utc);
                    continue;
                }

                var task = CreateTask(device.DeviceSN, utc);

                // CreateTask may return null to skip a device.
                if(task != null) items.Add(task);
            }

            // Every task built in this run is handed over as one batch.
            ProcessTasks(items.ToArray());
        }

        protected override void DoInBackgroundBeforeEachLoop() {
            // Checked before each loop so an emptied zone stops even while no change is due.
            IsTaskStopped();
        }

        protected override bool IsTimeToExecute() {
            var infoDevices = this.InfoDevices;
            // A zone removed from the locator never executes.
            if(infoDevices == null) return false;

            if(this.WithStatus(TaskStatus.Aborted)) return false;

            var sleepInterval = Interval<TimerInterval>().SleepWaitTimeInterval();
            var utcNow = DateTime.UtcNow;

            // The year is refreshed first so the next change is looked up in the current year's
            // rules, including after New Year.
            infoDevices.UpdateYear(utcNow.Year);
            // The sleep interval is passed so the next change is chosen relative to how often this
            // check wakes up.
            var nextDSTChange = infoDevices.GetNextDSTChange(utcNow, sleepInterval);

            var isTimeToExecute = Compare(utcNow, nextDSTChange);

            LogCycles(isTimeToExecute, utcNow, nextDSTChange);

            if(isTimeToExecute) {
                // The change stamp is recorded only on the minute that fires, and later tasks read
                // it through the device's DSTChangeStamp.
                infoDevices.SetLastChangeStamp(utcNow);
                LogChange();
            }

            return isTimeToExecute;
        }

        protected override bool Compare(DateTime from, DateTime to) {
            // Seconds and finer parts are dropped, so any check within the same minute matches;
            // for example 02:00:47 matches a change at 02:00:00. A wake-up interval longer than
            // one minute can miss that minute.
            var utcNowMinute = new DateTime(from.Year, from.Month, from.Day, from.Hour, from.Minute, 0, DateTimeKind.Unspecified);
            var stampMinute = new DateTime(to.Year, to.Month, to.Day, to.Hour, to.Minute, 0, DateTimeKind.Unspecified);

            return DateTime.Compare(utcNowMinute, stampMinute) == 0;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Realiza verificação se existem alterações de horário em andamento para um dispositivo em específico, ou então a verificação sobre todos os dispositivos submetidos à alteração de horário.
        /// </summary>
        /// <param name="dbId">
        /// Identificador único do banco de dados como dica de filtro específico de um dispositivo. Caso não seja informado o parâmetro <paramref name="deviceSN"/> então a verificação será
        /// feita sobre todos os dispositivos.
        /// </param>
        /// <param name="deviceSN">
        /// Número de série do dispositivo como dica de filtro específico de um dispositivo. Caso não seja informado o parâmetro <paramref name="dbId"/> então a verificação será
        /// feita sobre todos os dispositivos.
        /// </param>
        /// <returns>
        /// <para><c>true</c> caso existam alterações de horário em andamento.</para>
        /// <para><c>false</c> caso contrário.</para>
        /// </returns>
        private bool IsRunningDSTChanges(string dbId = null, string deviceSN = null) {
            Func<ApplyDeviceDSTTask, bool> dstChangesPerTimeZone =
                t => IsRunningDSTChanges(t, dbId, deviceSN);

            // Looks only at this manager's subtasks, unlike the holder-wide count in
            // DSTTaskManager.
            return (this.CountSubtasks(dstChangesPerTimeZone) > 0);
        }

        /// <summary>
        /// Realiza a verificação de uma atividade de mudança de horário de um dispositivo contida nas tarefas desse gerenciador em andamento, ou,
        /// planejadas para os próximos instantes de tempo desse gerenciador.
        /// </summary>
        /// <param name="applyDeviceDstTask">
        /// Objeto de mudança de horário de um dispositivo em particular.
        /// </param>
        /// <param name="dbId">
        /// Identificador único do banco de dados para efeitos de verificação individual de um dispositivo em particular.
        /// </param>
        /// <param name="deviceSN">
        /// Número de série do dispositivo para efeitos de verificação individual de um dispositivo em particular.
        /// </param>
        /// <returns>
        /// <para><c>true</c>: caso já exista uma alteração de horário em andamento.</para>
        /// <para><c>false</c>: caso contrário.</para>
        /// </returns>
        private static bool IsRunningDSTChanges(ApplyDeviceDSTTask applyDeviceDstTask, string dbId, string deviceSN) {
            if(applyDeviceDstTask.WithStatus(TaskStatus.Executing))
                if(string.IsNullOrEmpty(dbId) || string.Equals(applyDeviceDstTask.DbId, dbId)) return string.IsNullOrEmpty(deviceSN) || string.Equals(applyDeviceDstTask.DeviceSN, deviceSN);
            return false;
        }

        private bool IsTaskStopped() {
            // A null InfoDevices counts as having no devices, so a removed zone also stops its
            // task.
            if(InfoDevices?.HasDevices != true) {
                StopContinuousTask();
                return true;
            }

            return false;
        }
        #endregion

        public abstract void ProcessTasks(params ApplyDeviceDSTTask[] tasks);

        protected abstract ApplyDeviceDSTTask CreateTask(string deviceSN, Utc newUtc);

        #region Log

        protected virtual void LogChange() { }

        protected virtual void LogCycles(bool isTimeToExecute, DateTime utcNow, DateTime nextDSTChange) { }

        protected virtual void LogIgnoredRunning(DeviceLocator device) { }

        protected virtual void LogIgnoredUtcUnchanged(Utc curUtc, Utc newUtc) { }
        #endregion
    }
}

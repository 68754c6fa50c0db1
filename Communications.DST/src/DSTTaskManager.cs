/*
 * Keeps one TimeZoneDSTManager task per time zone known to DSTInfoLocator and throttles queued DST
 * work across them. Starting subscribes to the locator's DeviceAdded and Empty events and creates
 * managers for the zones already listed. DeviceAdded adds a manager when none exists for the zone,
 * and Empty removes it. MustProcess lets queued Push and Off actions through only while the count
 * of executing ApplyDeviceDSTTask subtasks stays below the number of managers times the per-zone
 * item limit. Dispose unsubscribes from the locator.
 */
using static CommonData.ConditionalBehaviours;
using CommonData.Devices;
using CommonData.PushSDK;
using CommonData.PushSDK.OperationTypeData;
using Communications.Kernel;
using ExtensionMethods;
using Shared.Common;
using Shared.Common.Delegates;
using Shared.Common.ThreadSafe;
using Shared.Exceptions;
using Shared.Tasks.Core;
using Shared.Tasks.Enum;
using Shared.Tasks.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using static Shared.Tasks.Extensions.TaskExtensions;
using static Shared.Tasks.Extensions.TaskManagerExtensions;

namespace Communications.DST {
    public enum DSTTaskType {
        [Order(3)] Battlecat = 1
    }

    public interface IDSTTaskManager {
        void AddDevice(DSTInfo dstInfo, string deviceSN);
        void ApplyDSTToDevice(IDSTChangeable dstChangeable, Utc newUtc);
        void OnDeviceUtcChanged(object sender, DeviceUtcChangedEventArgs e);
    }

    public abstract class DSTTaskManager : ContinuousTaskHolder, IDSTTaskManager {
        protected int m_numItemsToProcess;
        protected TimeSpan m_queueWaitTime;

        /// <summary>
        /// The config delegate is read once: entry 0 is the item limit per time zone and entry 1 is
        /// the queue wait in seconds, so {"5","30"} gives 5 items and 30 seconds. Fewer than two
        /// entries makes ElementAt throw.
        /// </summary>
        protected DSTTaskManager(GetStringArray dstConfig) {
            var dstCfg = dstConfig();
            m_numItemsToProcess = dstCfg.ElementAt(0).ToInt();
            m_queueWaitTime = TimeSpan.FromSeconds(dstCfg.ElementAt(1).ToInt());
        }

        public override Enum TaskType => DSTTaskType.Battlecat;
        /// <summary>
        /// Reads the Order attribute on Battlecat, so the order is 3.
        /// </summary>
        public override int TaskOrder => TaskType.Configuration<Enum, OrderAttribute>().Order;

        public abstract void ApplyDSTToDevice(IDSTChangeable dstChangeable, Utc newUtc);

        public abstract void OnDeviceUtcChanged(object sender, DeviceUtcChangedEventArgs e);

        #region Events

        public override void SubscribeEvents() {
            DSTInfoLocator.DeviceAdded += OnTimeZoneDeviceAdded;
            DSTInfoLocator.Empty += OnEmptyTimeZone;
        }

        public override void UnsubscribeEvents() {
            DSTInfoLocator.DeviceAdded -= OnTimeZoneDeviceAdded;
            DSTInfoLocator.Empty -= OnEmptyTimeZone;
        }

        // create subtasks with all dstInfos not null and execute with your core
        public override void StartHoldingTasks() {
            // Subscribing before walking the list means zones added meanwhile are still picked up.
            // The create-if-missing check keeps a zone that is seen both ways from getting two
            // managers.
            SubscribeEvents();

            DSTInfoLocator.List.ForEach(dstInfo => {
                CreateIfNotExistsTimeZoneDSTManagerTask(dstInfo);
            });
        }

        public void AddDevice(DSTInfo dstInfo, string deviceSN) {
            // Only updates the locator. A manager for a new zone is created through
            // OnTimeZoneDeviceAdded when the locator raises DeviceAdded.
            DSTInfoLocator.AddOrUpdateDSTInfo(dstInfo, deviceSN);
        }

        protected TimeZoneDSTManager CreateIfNotExistsTimeZoneDSTManagerTask(DSTInfoDevices dstInfo) {
            // Managers are matched by comparing their ProcessId with the time zone id, which is
            // what TimeZoneDSTManager uses as its ProcessId when it is given a zone id.
            var timeZoneManager = this.FindTask<TimeZoneDSTManager>(t => t.ProcessId.Equals(dstInfo.TimeZone.Id));

            if(timeZoneManager == null) {
                timeZoneManager = CreateTimeZoneManager(dstInfo.TimeZone.Id);
                LogTimeZoneManager(timeZoneManager);
                AddTimeZoneManager(timeZoneManager);
            }

            return timeZoneManager;
        }

        protected virtual void LogTimeZoneManager(TimeZoneDSTManager timeZoneManager) { }

        private void OnTimeZoneDeviceAdded(object sender, DSTInfoDeviceOperationEventArgs args) {
            var dstInfo = DSTInfoLocator.GetDSTInfo(args.TimeZoneId);

            CreateIfNotExistsTimeZoneDSTManagerTask(dstInfo);
        }

        private void OnEmptyTimeZone(object sender, DSTInfoEventArgs args) {
            var timeZoneManager = this.FindTask<TimeZoneDSTManager>(t => t.ProcessId.Equals(args.TimeZoneId));

            // An Empty event for a zone that has no manager is ignored.
            if(timeZoneManager == null) return;
            RemoveContinuousTaskFromHolder(timeZoneManager);
        }

        #endregion

        protected abstract TimeZoneDSTManager CreateTimeZoneManager(string idTimeZone);

        protected abstract void ManageException(Exception ex, DeviceUtcChangedEventArgs e, [CallerMemberName] string member = null);

        protected abstract void AddTimeZoneManager(TimeZoneDSTManager timeZoneManager);

        #region Process

        protected static DSTAction[] EnqueueActions = new DSTAction[] { DSTAction.Push, DSTAction.Off };

        protected bool MustProcess(ApplyDeviceDSTTask task) {
            var dstType = task.ChoiceDSTAction();

            // Example: 2 managers with a limit of 5 allow 10 running changes. At 10 executing
            // changes, Push and Off return false, while On is still processed.
            return MustConsumeQueue() || !EnqueueActions.Contains(dstType);
        }

        protected bool MustConsumeQueue() {
            return (CountRunningDSTChanges() < (this.CountTasks<TimeZoneDSTManager>(null) * m_numItemsToProcess));
        }

        #endregion

        #region Helpers

        protected int CountRunningDSTChanges(string dbId = null, string deviceSN = null) {
            Func<ApplyDeviceDSTTask, bool> dstChangesPerTimeZone =
                t => IsRunningDSTChanges(t, dbId, deviceSN);

            return (this.CountSubtasks<TimeZoneDSTManager, ApplyDeviceDSTTask>(null, dstChangesPerTimeZone));
        }

        /// <summary>
        /// Counts only tasks with Executing status. A null or empty dbId or deviceSN matches any
        /// task, and when both are given, both must match.
        /// </summary>
        protected static bool IsRunningDSTChanges(ApplyDeviceDSTTask applyDeviceDstTask, string dbId, string deviceSN) {
            if(applyDeviceDstTask.WithStatus(TaskStatus.Executing))
                if(string.IsNullOrEmpty(dbId) || string.Equals(applyDeviceDstTask.DbId, dbId)) return string.IsNullOrEmpty(deviceSN) || string.Equals(applyDeviceDstTask.DeviceSN, deviceSN);
            return false;
        }

        #endregion

        public override void Dispose() {
            // Unsubscribing first stops the locator's events from reaching this holder during and
            // after base disposal.
            UnsubscribeEvents();
            base.Dispose();
        }
    }
}

/*
 * Provides query helpers over a ContinuousTaskHolder and its tasks. They read each task's
 * TaskManager.Tasks and, for the OnDemandDequeue and BatchedTimedQueued managers, can also read
 * the manager's Queued collection. Twelve families of overloads, one for each task type, repeat
 * one shape: holder-level finders flatten holder.FindTasks(taskCriteria) through the per-task
 * FindSubtasks, holder-level counts call Count() on that flattened sequence, and IsReachedLimit
 * compares a per-task count with a threshold. The compiler picks a family from the receiver type
 * and the delegate type of taskCriteria. Because the holder finders use SelectMany, the per-task
 * lookups run only when the caller enumerates the result.
 */
using Shared.Common.Extensions;
using Shared.Tasks.Core;
using Shared.Tasks.Manager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Tasks.Extensions
{
    /// <summary>
    /// Keeps no state apart from the MaxRetries constant; every method works only on the task,
    /// holder and delegates it is passed.
    /// </summary>
    public static class TaskManagerExtensions
    {
        #region Internal

        /// <summary>
        /// Upper bound on the attempt counter in the retrying holder count of the
        /// TimerTaskWithBatchedTimedQueuedTaskManager family, the only method that reads it.
        /// </summary>
        private const int MaxRetries = 2;

        /// <summary>
        /// Shared threshold check for the DefaultTaskManager overloads. It counts the subtasks
        /// matching subtaskCriteria in the manager's Tasks collection and returns true only when
        /// that count is greater than count. Each Default task type must convert to
        /// ContinuousTask&lt;DefaultTaskManager&gt; for the calls below to compile.
        /// </summary>
        private static bool IsReachedLimitInternal<TTaskManager, TSubtask>(
            this ContinuousTask<TTaskManager> continuousTask, 
            Func<TSubtask, bool> subtaskCriteria, 
            int count) where TTaskManager : TaskManagerCore where TSubtask : MortalTask
        {
            // The expression !(count >= n) equals n > count. With count 0 a single match already
            // gives true, and a negative count gives true even with no matches at all.
            return !(count >= continuousTask.TaskManager.Tasks.SafeCount(subtaskCriteria, true));
        }

        #endregion

        #region ContinuousTaskWithDefaultTaskManager Query

        /// <summary>
        /// Runs the per-task FindSubtasks for each task that holder.FindTasks returns for
        /// taskCriteria and concatenates the results in task order. The lambda inside SelectMany is
        /// deferred, so enumerating the result twice repeats every per-task lookup.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(this ContinuousTaskHolder holder,
            Func<ContinuousTaskWithDefaultTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria));
        }

        /// <summary>
        /// Flattens the same way, then applies SingleOrDefault. It returns null when no subtask in
        /// any matching task qualifies, and it throws InvalidOperationException when two or more
        /// qualify, even if they sit in different tasks.
        /// </summary>
        public static TSubtask FindSubtask<TSubtask>(this ContinuousTaskHolder holder,
            Func<ContinuousTaskWithDefaultTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria)).SingleOrDefault();
        }

        /// <summary>
        /// Filters the manager's Tasks collection with SafeOfType and the criteria. No queue is
        /// read here, unlike the OnDemandDequeue and BatchedTimedQueued families.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(
            this ContinuousTaskWithDefaultTaskManager task, Func<TSubtask, bool> subtaskCriteria) where TSubtask : MortalTask
        {
            return task.TaskManager.Tasks.SafeOfType(subtaskCriteria);
        }

        /// <summary>
        /// Counts the Tasks entries that match through SafeCount with the flag true, the same call
        /// IsReachedLimitInternal makes for its threshold.
        /// </summary>
        public static int CountSubtasks<TSubtask>(
            this ContinuousTaskWithDefaultTaskManager task, Func<TSubtask, bool> subtaskCriteria) where TSubtask : MortalTask
        {
            return task.TaskManager.Tasks.SafeCount(subtaskCriteria, true);
        }

        /// <summary>
        /// TTask appears only in a constraint, so the compiler cannot infer it and callers must
        /// state both type arguments. The total is the length of the flattened holder-level
        /// FindSubtasks sequence.
        /// </summary>
        public static int CountSubtasks<TTask, TSubtask>(this ContinuousTaskHolder holder, Func<ContinuousTaskWithDefaultTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null) where TTask : ContinuousTaskWithDefaultTaskManager where TSubtask : MortalTask
        {
            return holder.FindSubtasks(taskCriteria, subtaskCriteria).Count();
        }

        /// <summary>
        /// Returns this task's subtasks whose WithStatus check passes for the given statuses. Using
        /// MortalTask as the type filter means every subtask kind is considered.
        /// </summary>
        public static IEnumerable<MortalTask> GetSubtasksWithStatus(
            this ContinuousTaskWithDefaultTaskManager task, params Enum.TaskStatus[] status)
        {
            
            // The result is lazy: the status array is captured by the lambda and checked against
            // each subtask only when the caller enumerates.
            return task.FindSubtasks<MortalTask>(subtaskCriteria: x => x.WithStatus(status));
        }

        public static bool IsReachedLimit<TSubtask>(this ContinuousTaskWithDefaultTaskManager task,
            Func<TSubtask, bool> subtaskCriteria, int count) where TSubtask : MortalTask
        {
            // True once the matching subtasks exceed count: with count 3, three matching give false
            // and four give true.
            return IsReachedLimitInternal<DefaultTaskManager, TSubtask>(task, subtaskCriteria, count);
        }

        #endregion

        #region LoopedTaskWithDefaultTaskManager Query

        /// <summary>
        /// Looped counterpart of the holder finder. A null passed as taskCriteria converts to every
        /// family's delegate type, so the call must carry a
        /// Func&lt;LoopedTaskWithDefaultTaskManager, bool&gt; for the compiler to settle on this
        /// overload.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(this ContinuousTaskHolder holder,
            Func<LoopedTaskWithDefaultTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria));
        }

        /// <summary>
        /// Returns null when no looped task holds a match. It throws when matches across all
        /// selected tasks total more than one.
        /// </summary>
        public static TSubtask FindSubtask<TSubtask>(this ContinuousTaskHolder holder,
            Func<LoopedTaskWithDefaultTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria)).SingleOrDefault();
        }

        /// <summary>
        /// Reads only the looped task's TaskManager.Tasks through SafeOfType.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(this LoopedTaskWithDefaultTaskManager task, Func<TSubtask, bool> subtaskCriteria) where TSubtask : MortalTask
        {
            return task.TaskManager.Tasks.SafeOfType(subtaskCriteria);
        }


        /// <summary>
        /// Counts matching Tasks entries through SafeCount, as every Default-family count does.
        /// </summary>
        public static int CountSubtasks<TSubtask>(this LoopedTaskWithDefaultTaskManager task, Func<TSubtask, bool> subtaskCriteria) where TSubtask : MortalTask
        {
            return task.TaskManager.Tasks.SafeCount(subtaskCriteria, true);
        }

        /// <summary>
        /// Callers write both type arguments because TTask cannot be inferred. The result is the
        /// length of the flattened looped sequence.
        /// </summary>
        public static int CountSubtasks<TTask, TSubtask>(this ContinuousTaskHolder holder, Func<LoopedTaskWithDefaultTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null) where TTask : LoopedTaskWithDefaultTaskManager where TSubtask : MortalTask
        {
            return holder.FindSubtasks(taskCriteria, subtaskCriteria).Count();
        }

        public static bool IsReachedLimit<TSubtask>(this LoopedTaskWithDefaultTaskManager task,
            Func<TSubtask, bool> subtaskCriteria, int count) where TSubtask : MortalTask
        {
            // Same rule as the ContinuousTaskWithDefaultTaskManager overload: true once the
            // matching subtasks exceed count.
            return IsReachedLimitInternal<DefaultTaskManager, TSubtask>(task, subtaskCriteria, count);
        }

        #endregion

        #region TimerTaskWithDefaultTaskManager Query

        /// <summary>
        /// Timer counterpart of the holder finder, selected by the
        /// Func&lt;TimerTaskWithDefaultTaskManager, bool&gt; type of taskCriteria. The per-task
        /// lookups run only when the result is enumerated.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(this ContinuousTaskHolder holder,
            Func<TimerTaskWithDefaultTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria));
        }

        /// <summary>
        /// SingleOrDefault over every selected timer task's matches: null for none, an exception
        /// for two or more.
        /// </summary>
        public static TSubtask FindSubtask<TSubtask>(this ContinuousTaskHolder holder,
            Func<TimerTaskWithDefaultTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria)).SingleOrDefault();
        }

        /// <summary>
        /// Reads the timer task's Tasks collection only.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(this TimerTaskWithDefaultTaskManager task, Func<TSubtask, bool> subtaskCriteria) where TSubtask : MortalTask
        {
            return task.TaskManager.Tasks.SafeOfType(subtaskCriteria);
        }

        /// <summary>
        /// Number of matching Tasks entries. IsReachedLimit for this type reaches the same
        /// SafeCount call through IsReachedLimitInternal.
        /// </summary>
        public static int CountSubtasks<TSubtask>(this TimerTaskWithDefaultTaskManager task, Func<TSubtask, bool> subtaskCriteria) where TSubtask : MortalTask
        {
            return task.TaskManager.Tasks.SafeCount(subtaskCriteria, true);
        }

        /// <summary>
        /// Enumerates the holder-level timer finder to the end. Both type arguments must be given
        /// explicitly.
        /// </summary>
        public static int CountSubtasks<TTask, TSubtask>(this ContinuousTaskHolder holder, Func<TimerTaskWithDefaultTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null) where TTask : TimerTaskWithDefaultTaskManager where TSubtask : MortalTask
        {
            return holder.FindSubtasks(taskCriteria, subtaskCriteria).Count();
        }

        public static bool IsReachedLimit<TSubtask>(this TimerTaskWithDefaultTaskManager task,
            Func<TSubtask, bool> subtaskCriteria, int count) where TSubtask : MortalTask
        {
            // True once the matching subtasks exceed count, as in the other
            // DefaultTaskManager overloads.
            return IsReachedLimitInternal<DefaultTaskManager, TSubtask>(task, subtaskCriteria, count);
        }

        #endregion

        #region WrapperTaskWithDefaultTaskManager Query

        /// <summary>
        /// Wrapper counterpart of the holder finder, chosen by the
        /// Func&lt;WrapperTaskWithDefaultTaskManager, bool&gt; type of taskCriteria.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(this ContinuousTaskHolder holder,
            Func<WrapperTaskWithDefaultTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria));
        }

        /// <summary>
        /// Expects at most one match across all selected wrapper tasks. A second match makes
        /// SingleOrDefault throw.
        /// </summary>
        public static TSubtask FindSubtask<TSubtask>(this ContinuousTaskHolder holder,
            Func<WrapperTaskWithDefaultTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria)).SingleOrDefault();
        }

        /// <summary>
        /// Filters the wrapper task's Tasks collection with SafeOfType.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(this WrapperTaskWithDefaultTaskManager task, Func<TSubtask, bool> subtaskCriteria) where TSubtask : MortalTask
        {
            return task.TaskManager.Tasks.SafeOfType(subtaskCriteria);
        }


        /// <summary>
        /// Counts matching Tasks entries with SafeCount and the flag true.
        /// </summary>
        public static int CountSubtasks<TSubtask>(this WrapperTaskWithDefaultTaskManager task, Func<TSubtask, bool> subtaskCriteria) where TSubtask : MortalTask
        {
            return task.TaskManager.Tasks.SafeCount(subtaskCriteria, true);
        }

        /// <summary>
        /// Holder-wide wrapper count. TTask must be written by the caller because it cannot be
        /// inferred.
        /// </summary>
        public static int CountSubtasks<TTask, TSubtask>(this ContinuousTaskHolder holder, Func<WrapperTaskWithDefaultTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null) where TTask : WrapperTaskWithDefaultTaskManager where TSubtask : MortalTask
        {
            return holder.FindSubtasks(taskCriteria, subtaskCriteria).Count();
        }

        public static bool IsReachedLimit<TSubtask>(this WrapperTaskWithDefaultTaskManager task,
            Func<TSubtask, bool> subtaskCriteria, int count) where TSubtask : MortalTask
        {
            // True once the matching subtasks exceed count, as in the other
            // DefaultTaskManager overloads.
            return IsReachedLimitInternal<DefaultTaskManager, TSubtask>(task, subtaskCriteria, count);
        }

        #endregion

        #region ContinuousTaskWithOnDemandDequeueTaskManager Query

        /// <summary>
        /// Holder finder for on-demand dequeue tasks. includeQueued is passed unchanged to each
        /// task's FindSubtasks and defaults to false, which means Tasks only.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(this ContinuousTaskHolder holder,
            Func<ContinuousTaskWithOnDemandDequeueTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria, includeQueued));
        }

        /// <summary>
        /// With includeQueued true, the single match may come from a task's Tasks or its Queued
        /// collection. More than one match anywhere makes SingleOrDefault throw.
        /// </summary>
        public static TSubtask FindSubtask<TSubtask>(this ContinuousTaskHolder holder,
            Func<ContinuousTaskWithOnDemandDequeueTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria, includeQueued)).SingleOrDefault();
        }
            

        /// <summary>
        /// Starts from the Tasks matches. When includeQueued is set and the manager reports items
        /// to consume, it merges in the matches from the manager's Queued collection.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(
            this ContinuousTaskWithOnDemandDequeueTaskManager task, Func<TSubtask, bool> subtaskCriteria, bool includeQueued) where TSubtask : MortalTask
        {
            var result = task.TaskManager.Tasks.SafeOfType(subtaskCriteria);

            if(includeQueued)
            {
                // Queued is read only after HasItemsToConsume returns true. When it returns false,
                // the result is the Tasks matches alone, even with includeQueued set.
                if (task.ConcreteTaskManager().HasItemsToConsume())
                {
                    // Union drops duplicates by element equality, so a subtask found in both
                    // collections, or twice in either, appears once. Tasks matches come first,
                    // then Queued matches not already seen.
                    result = result.Union(task.ConcreteTaskManager().Queued.SafeOfType(subtaskCriteria));
                }
            }
                
            return result;
        }

        /// <summary>
        /// Count counterpart of the finder above, with the same HasItemsToConsume gate. This is the
        /// number this type's IsReachedLimit compares.
        /// </summary>
        public static int CountSubtasks<TSubtask>(this ContinuousTaskWithOnDemandDequeueTaskManager task, Func<TSubtask, bool> subtaskCriteria,
            bool includeQueued) where TSubtask : MortalTask
        {
            var count = task.TaskManager.Tasks.SafeCount(subtaskCriteria, true);

            if (includeQueued)
            {
                if (task.ConcreteTaskManager().HasItemsToConsume())
                {
                    // The two counts are added, not merged. A subtask present in both Tasks and
                    // Queued adds 2 here, while the Union-based FindSubtasks yields it once.
                    count += task.ConcreteTaskManager().Queued.SafeCount(subtaskCriteria, true);
                }
            }

            return count;
        }

        /// <summary>
        /// Counts the Union-merged holder sequence, so an item in both a task's Tasks and Queued is
        /// counted once. The result can therefore be smaller than the sum of per-task CountSubtasks
        /// values.
        /// </summary>
        public static int CountSubtasks<TTask, TSubtask>(this ContinuousTaskHolder holder, Func<ContinuousTaskWithOnDemandDequeueTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TTask : ContinuousTaskWithOnDemandDequeueTaskManager where TSubtask : MortalTask
        {
            return holder.FindSubtasks(taskCriteria, subtaskCriteria, includeQueued).Count();
        }

        /// <summary>
        /// True only when the matching count exceeds count. Example: count 5, 4 Tasks matches, 2
        /// Queued matches. With includeQueued false the total is 4 and the result is false. With
        /// includeQueued true and items to consume the total is 6 and the result is true.
        /// </summary>
        public static bool IsReachedLimit<TSubtask>(this ContinuousTaskWithOnDemandDequeueTaskManager task,
            Func<TSubtask, bool> subtaskCriteria, int count, bool includeQueued) where TSubtask : MortalTask
        {
            return !(count >= task.CountSubtasks(subtaskCriteria, includeQueued));
        }

        #endregion

        #region LoopedTaskWithOnDemandDequeueTaskManager Query

        /// <summary>
        /// Looped on-demand holder finder. includeQueued reaches every selected task's lookup
        /// unchanged.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(this ContinuousTaskHolder holder,
            Func<LoopedTaskWithOnDemandDequeueTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria, includeQueued));
        }

        /// <summary>
        /// Null for no match and an exception for several, counting queued matches too when
        /// includeQueued is set.
        /// </summary>
        public static TSubtask FindSubtask<TSubtask>(this ContinuousTaskHolder holder,
            Func<LoopedTaskWithOnDemandDequeueTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria, includeQueued)).SingleOrDefault();
        }

        /// <summary>
        /// Same merge as the continuous on-demand finder: Tasks matches, then Union with Queued
        /// matches when includeQueued is set and HasItemsToConsume is true.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(
            this LoopedTaskWithOnDemandDequeueTaskManager task, Func<TSubtask, bool> subtaskCriteria, bool includeQueued) where TSubtask : MortalTask
        {
            var result = task.TaskManager.Tasks.SafeOfType(subtaskCriteria);

            if (includeQueued)
            {
                // Without items to consume, Queued is skipped and only Tasks matches return.
                if (task.ConcreteTaskManager().HasItemsToConsume())
                {
                    result = result.Union(task.ConcreteTaskManager().Queued.SafeOfType(subtaskCriteria));
                }
            }

            return result;
        }

        /// <summary>
        /// Adds the Queued count to the Tasks count when allowed. Unlike the Union in the finder,
        /// overlaps are counted twice.
        /// </summary>
        public static int CountSubtasks<TSubtask>(this LoopedTaskWithOnDemandDequeueTaskManager task, Func<TSubtask, bool> subtaskCriteria,
            bool includeQueued) where TSubtask : MortalTask
        {
            var count = task.TaskManager.Tasks.SafeCount(subtaskCriteria, true);

            if (includeQueued)
            {
                if (task.ConcreteTaskManager().HasItemsToConsume())
                {
                    count += task.ConcreteTaskManager().Queued.SafeCount(subtaskCriteria, true);
                }
            }

            return count;
        }

        /// <summary>
        /// Counts the merged holder sequence, so it follows Union's duplicate removal rather than
        /// the per-task sum.
        /// </summary>
        public static int CountSubtasks<TTask, TSubtask>(this ContinuousTaskHolder holder, Func<LoopedTaskWithOnDemandDequeueTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TTask : LoopedTaskWithOnDemandDequeueTaskManager where TSubtask : MortalTask
        {
            return holder.FindSubtasks(taskCriteria, subtaskCriteria, includeQueued).Count();
        }

        /// <summary>
        /// Compares count with the per-task sum. With count 2 and 1 match in Tasks plus 2 in
        /// Queued, it returns false without the queue and true with it.
        /// </summary>
        public static bool IsReachedLimit<TSubtask>(this LoopedTaskWithOnDemandDequeueTaskManager task,
            Func<TSubtask, bool> subtaskCriteria, int count, bool includeQueued) where TSubtask : MortalTask
        {
            return !(count >= task.CountSubtasks(subtaskCriteria, includeQueued));
        }

        #endregion

        #region TimerTaskWithOnDemandDequeueTaskManager Query

        /// <summary>
        /// Timer on-demand holder finder, selected by the
        /// Func&lt;TimerTaskWithOnDemandDequeueTaskManager, bool&gt; type of taskCriteria.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(this ContinuousTaskHolder holder,
            Func<TimerTaskWithOnDemandDequeueTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria, includeQueued));
        }

        /// <summary>
        /// SingleOrDefault across all selected timer tasks, queued matches included when requested.
        /// </summary>
        public static TSubtask FindSubtask<TSubtask>(this ContinuousTaskHolder holder,
            Func<TimerTaskWithOnDemandDequeueTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria, includeQueued)).SingleOrDefault();
        }

        /// <summary>
        /// Queued entries join the result only when includeQueued is set and HasItemsToConsume is
        /// true, merged by Union.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(
            this TimerTaskWithOnDemandDequeueTaskManager task, Func<TSubtask, bool> subtaskCriteria, bool includeQueued) where TSubtask : MortalTask
        {
            var result = task.TaskManager.Tasks.SafeOfType(subtaskCriteria);

            if (includeQueued)
            {
                if (task.ConcreteTaskManager().HasItemsToConsume())
                {
                    result = result.Union(task.ConcreteTaskManager().Queued.SafeOfType(subtaskCriteria));
                }
            }

            return result;
        }

        /// <summary>
        /// Per-task sum of Tasks and, when allowed, Queued matches. This is the value the timer
        /// on-demand IsReachedLimit tests.
        /// </summary>
        public static int CountSubtasks<TSubtask>(this TimerTaskWithOnDemandDequeueTaskManager task, Func<TSubtask, bool> subtaskCriteria,
            bool includeQueued) where TSubtask : MortalTask
        {
            var count = task.TaskManager.Tasks.SafeCount(subtaskCriteria, true);

            if (includeQueued)
            {
                if (task.ConcreteTaskManager().HasItemsToConsume())
                {
                    count += task.ConcreteTaskManager().Queued.SafeCount(subtaskCriteria, true);
                }
            }

            return count;
        }

        /// <summary>
        /// Enumerates the Union-based holder sequence to count it.
        /// </summary>
        public static int CountSubtasks<TTask, TSubtask>(this ContinuousTaskHolder holder, Func<TimerTaskWithOnDemandDequeueTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TTask : TimerTaskWithOnDemandDequeueTaskManager where TSubtask : MortalTask
        {
            return holder.FindSubtasks(taskCriteria, subtaskCriteria, includeQueued).Count();
        }

        /// <summary>
        /// True only when the summed count is greater than count. Equality gives false.
        /// </summary>
        public static bool IsReachedLimit<TSubtask>(this TimerTaskWithOnDemandDequeueTaskManager task,
            Func<TSubtask, bool> subtaskCriteria, int count, bool includeQueued) where TSubtask : MortalTask
        {
            return !(count >= task.CountSubtasks(subtaskCriteria, includeQueued));
        }

        #endregion

        #region WrapperTaskWithOnDemandDequeueTaskManager Query

        /// <summary>
        /// Wrapper on-demand holder finder. includeQueued defaults to false.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(this ContinuousTaskHolder holder,
            Func<WrapperTaskWithOnDemandDequeueTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria, includeQueued));
        }

        /// <summary>
        /// A second match across any selected wrapper task, queued or not, makes SingleOrDefault
        /// throw.
        /// </summary>
        public static TSubtask FindSubtask<TSubtask>(this ContinuousTaskHolder holder,
            Func<WrapperTaskWithOnDemandDequeueTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria, includeQueued)).SingleOrDefault();
        }

        /// <summary>
        /// Tasks matches, plus Union with Queued matches once both the flag and HasItemsToConsume
        /// allow it.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(
            this WrapperTaskWithOnDemandDequeueTaskManager task, Func<TSubtask, bool> subtaskCriteria, bool includeQueued) where TSubtask : MortalTask
        {
            var result = task.TaskManager.Tasks.SafeOfType(subtaskCriteria);

            if (includeQueued)
            {
                if (task.ConcreteTaskManager().HasItemsToConsume())
                {
                    result = result.Union(task.ConcreteTaskManager().Queued.SafeOfType(subtaskCriteria));
                }
            }

            return result;
        }

        /// <summary>
        /// Adds the queued count only behind the same two checks as the finder.
        /// </summary>
        public static int CountSubtasks<TSubtask>(this WrapperTaskWithOnDemandDequeueTaskManager task, Func<TSubtask, bool> subtaskCriteria,
            bool includeQueued) where TSubtask : MortalTask
        {
            var count = task.TaskManager.Tasks.SafeCount(subtaskCriteria, true);

            if (includeQueued)
            {
                if (task.ConcreteTaskManager().HasItemsToConsume())
                {
                    count += task.ConcreteTaskManager().Queued.SafeCount(subtaskCriteria, true);
                }
            }

            return count;
        }

        /// <summary>
        /// Holder-wide count over the merged sequence, with explicit type arguments required.
        /// </summary>
        public static int CountSubtasks<TTask, TSubtask>(this ContinuousTaskHolder holder, Func<WrapperTaskWithOnDemandDequeueTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TTask : WrapperTaskWithOnDemandDequeueTaskManager where TSubtask : MortalTask
        {
            return holder.FindSubtasks(taskCriteria, subtaskCriteria, includeQueued).Count();
        }

        /// <summary>
        /// Threshold test on the per-task sum, which adds overlapping Tasks and Queued entries
        /// twice.
        /// </summary>
        public static bool IsReachedLimit<TSubtask>(this WrapperTaskWithOnDemandDequeueTaskManager task,
            Func<TSubtask, bool> subtaskCriteria, int count, bool includeQueued) where TSubtask : MortalTask
        {
            return !(count >= task.CountSubtasks(subtaskCriteria, includeQueued));
        }

        #endregion

        #region ContinuousTaskWithBatchedTimedQueuedTaskManager Query

        /// <summary>
        /// Holder finder for continuous tasks with a batched timed queued manager, with the same
        /// flattening and includeQueued pass-through as the on-demand families.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(this ContinuousTaskHolder holder,
            Func<ContinuousTaskWithBatchedTimedQueuedTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria, includeQueued));
        }

        /// <summary>
        /// Null when nothing matches. It throws when two or more match across the selected tasks
        /// and, if requested, their queues.
        /// </summary>
        public static TSubtask FindSubtask<TSubtask>(this ContinuousTaskHolder holder,
            Func<ContinuousTaskWithBatchedTimedQueuedTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria, includeQueued)).SingleOrDefault();
        }

        /// <summary>
        /// Reads Tasks and, when includeQueued is set and the manager has items to consume, merges
        /// its Queued matches by Union.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(
            this ContinuousTaskWithBatchedTimedQueuedTaskManager task, Func<TSubtask, bool> subtaskCriteria, bool includeQueued) where TSubtask : MortalTask
        {
            var result = task.TaskManager.Tasks.SafeOfType(subtaskCriteria);

            if (includeQueued)
            {
                if (task.ConcreteTaskManager().HasItemsToConsume())
                {
                    result = result.Union(task.ConcreteTaskManager().Queued.SafeOfType(subtaskCriteria));
                }
            }

            return result;
        }

        /// <summary>
        /// Sum of Tasks matches and, behind the same gate, Queued matches.
        /// </summary>
        public static int CountSubtasks<TSubtask>(this ContinuousTaskWithBatchedTimedQueuedTaskManager task, Func<TSubtask, bool> subtaskCriteria,
            bool includeQueued) where TSubtask : MortalTask
        {
            var count = task.TaskManager.Tasks.SafeCount(subtaskCriteria, true);

            if (includeQueued)
            {
                if (task.ConcreteTaskManager().HasItemsToConsume())
                {
                    count += task.ConcreteTaskManager().Queued.SafeCount(subtaskCriteria, true);
                }
            }

            return count;
        }

        /// <summary>
        /// Counts the deduplicated holder sequence rather than summing per-task counts.
        /// </summary>
        public static int CountSubtasks<TTask, TSubtask>(this ContinuousTaskHolder holder, Func<ContinuousTaskWithBatchedTimedQueuedTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TTask : ContinuousTaskWithBatchedTimedQueuedTaskManager where TSubtask : MortalTask
        {
            return holder.FindSubtasks(taskCriteria, subtaskCriteria, includeQueued).Count();
        }

        /// <summary>
        /// Example: count 3 and 3 Tasks matches give false. With includeQueued true and one more
        /// queued match, the sum is 4 and the result is true.
        /// </summary>
        public static bool IsReachedLimit<TSubtask>(this ContinuousTaskWithBatchedTimedQueuedTaskManager task,
            Func<TSubtask, bool> subtaskCriteria, int count, bool includeQueued) where TSubtask : MortalTask
        {
            return !(count >= task.CountSubtasks(subtaskCriteria, includeQueued));
        }

        #endregion

        #region LoopedTaskWithBatchedTimedQueuedTaskManager Query

        /// <summary>
        /// Looped batched holder finder. The per-task lookups are deferred until enumeration.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(this ContinuousTaskHolder holder,
            Func<LoopedTaskWithBatchedTimedQueuedTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria, includeQueued));
        }

        /// <summary>
        /// SingleOrDefault across all selected looped tasks. A second match anywhere throws.
        /// </summary>
        public static TSubtask FindSubtask<TSubtask>(this ContinuousTaskHolder holder,
            Func<LoopedTaskWithBatchedTimedQueuedTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria, includeQueued)).SingleOrDefault();
        }

        /// <summary>
        /// Queued is consulted only when includeQueued is set and HasItemsToConsume returns true.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(
            this LoopedTaskWithBatchedTimedQueuedTaskManager task, Func<TSubtask, bool> subtaskCriteria, bool includeQueued) where TSubtask : MortalTask
        {
            var result = task.TaskManager.Tasks.SafeOfType(subtaskCriteria);

            if (includeQueued)
            {
                if (task.ConcreteTaskManager().HasItemsToConsume())
                {
                    result = result.Union(task.ConcreteTaskManager().Queued.SafeOfType(subtaskCriteria));
                }
            }

            return result;
        }

        /// <summary>
        /// Tasks count plus the Queued count when allowed. Overlaps count twice.
        /// </summary>
        public static int CountSubtasks<TSubtask>(this LoopedTaskWithBatchedTimedQueuedTaskManager task, Func<TSubtask, bool> subtaskCriteria,
            bool includeQueued) where TSubtask : MortalTask
        {
            var count = task.TaskManager.Tasks.SafeCount(subtaskCriteria, true);

            if (includeQueued)
            {
                if (task.ConcreteTaskManager().HasItemsToConsume())
                {
                    count += task.ConcreteTaskManager().Queued.SafeCount(subtaskCriteria, true);
                }
            }

            return count;
        }

        /// <summary>
        /// Counts the Union-based holder sequence, with both type arguments written by the caller.
        /// </summary>
        public static int CountSubtasks<TTask, TSubtask>(this ContinuousTaskHolder holder, Func<LoopedTaskWithBatchedTimedQueuedTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TTask : LoopedTaskWithBatchedTimedQueuedTaskManager where TSubtask : MortalTask
        {
            return holder.FindSubtasks(taskCriteria, subtaskCriteria, includeQueued).Count();
        }

        /// <summary>
        /// True only when the per-task sum exceeds count.
        /// </summary>
        public static bool IsReachedLimit<TSubtask>(this LoopedTaskWithBatchedTimedQueuedTaskManager task,
            Func<TSubtask, bool> subtaskCriteria, int count, bool includeQueued) where TSubtask : MortalTask
        {
            return !(count >= task.CountSubtasks(subtaskCriteria, includeQueued));
        }

        #endregion

        #region TimerTaskWithBatchedTimedQueuedTaskManager Query

        /// <summary>
        /// Timer batched holder finder, selected by the
        /// Func&lt;TimerTaskWithBatchedTimedQueuedTaskManager, bool&gt; type of taskCriteria. This
        /// sequence is what the retrying holder count below enumerates.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(this ContinuousTaskHolder holder,
            Func<TimerTaskWithBatchedTimedQueuedTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria, includeQueued));
        }

        /// <summary>
        /// Null for no match and an exception for several, across tasks and, if requested, queues.
        /// </summary>
        public static TSubtask FindSubtask<TSubtask>(this ContinuousTaskHolder holder,
            Func<TimerTaskWithBatchedTimedQueuedTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria, includeQueued)).SingleOrDefault();
        }

        /// <summary>
        /// Merges Queued matches by Union only when the flag is set and the manager has items to
        /// consume.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(
            this TimerTaskWithBatchedTimedQueuedTaskManager task, Func<TSubtask, bool> subtaskCriteria, bool includeQueued) where TSubtask : MortalTask
        {
            var result = task.TaskManager.Tasks.SafeOfType(subtaskCriteria);

            if (includeQueued)
            {
                if (task.ConcreteTaskManager().HasItemsToConsume())
                {
                    result = result.Union(task.ConcreteTaskManager().Queued.SafeOfType(subtaskCriteria));
                }
            }

            return result;
        }

        /// <summary>
        /// The only task-level count in the queued families whose includeQueued defaults to false,
        /// so a call that omits it counts Tasks alone.
        /// </summary>
        public static int CountSubtasks<TSubtask>(this TimerTaskWithBatchedTimedQueuedTaskManager task, Func<TSubtask, bool> subtaskCriteria,
            bool includeQueued = false) where TSubtask : MortalTask
        {
            var count = task.TaskManager.Tasks.SafeCount(subtaskCriteria, true);

            if (includeQueued)
            {
                if (task.ConcreteTaskManager().HasItemsToConsume())
                {
                    count += task.ConcreteTaskManager().Queued.SafeCount(subtaskCriteria, true);
                }
            }

            return count;
        }

        /// <summary>
        /// Holder-wide count that makes repeated attempts. Each try re-enumerates the flattened
        /// finder from the start, and an exception anywhere in that enumeration throws away the
        /// attempt.
        /// </summary>
        public static int CountSubtasks<TTask, TSubtask>(this ContinuousTaskHolder holder, Func<TimerTaskWithBatchedTimedQueuedTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TTask : TimerTaskWithBatchedTimedQueuedTaskManager where TSubtask : MortalTask
        {
            var successful = false;
            var count = 0;
            // i numbers the attempts from 1. The loop condition keeps it within 1 and MaxRetries
            // as IsBetween checks them.
            int i = 1;

            // Stops after the first successful count or once i leaves the range IsBetween accepts.
            // With MaxRetries 2, i is 1 on the first try and 2 after the first failure.
            while (!successful && i.IsBetween(1, MaxRetries, true, true))
            {
                try
                {
                    // Count() enumerates the whole lazy sequence inside the try. Exceptions from
                    // holder.FindTasks, SafeOfType, Union or the criteria delegates therefore all
                    // land in the catch.
                    count = holder.FindSubtasks(taskCriteria, subtaskCriteria, includeQueued).Count();
                    successful = true;
                }
                catch
                {
                    // Every exception is swallowed and only advances the counter. count keeps 0,
                    // since it is assigned only after a successful Count().
                    i++;
                    successful = false;
                }
            }
                
            // If every attempt throws, this returns 0, the same value as when nothing matches, and
            // no exception reaches the caller.
            return count;
        }

        /// <summary>
        /// Uses the task-level count, not the retrying holder count, so an exception during
        /// counting propagates from here.
        /// </summary>
        public static bool IsReachedLimit<TSubtask>(this TimerTaskWithBatchedTimedQueuedTaskManager task,
            Func<TSubtask, bool> subtaskCriteria, int count, bool includeQueued) where TSubtask : MortalTask
        {
            return !(count >= task.CountSubtasks(subtaskCriteria, includeQueued));
        }

        #endregion

        #region WrapperTaskWithBatchedTimedQueuedTaskManager Query

        /// <summary>
        /// Wrapper batched holder finder. includeQueued defaults to false.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(this ContinuousTaskHolder holder,
            Func<WrapperTaskWithBatchedTimedQueuedTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria, includeQueued));
        }

        /// <summary>
        /// A second match among the selected wrapper tasks, queued or not, makes SingleOrDefault
        /// throw.
        /// </summary>
        public static TSubtask FindSubtask<TSubtask>(this ContinuousTaskHolder holder,
            Func<WrapperTaskWithBatchedTimedQueuedTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TSubtask : MortalTask
        {
            return holder.FindTasks(taskCriteria).SelectMany(t => t.FindSubtasks(subtaskCriteria, includeQueued)).SingleOrDefault();
        }

        /// <summary>
        /// Tasks matches, then Union with Queued matches when the flag and HasItemsToConsume both
        /// allow it.
        /// </summary>
        public static IEnumerable<TSubtask> FindSubtasks<TSubtask>(
            this WrapperTaskWithBatchedTimedQueuedTaskManager task, Func<TSubtask, bool> subtaskCriteria, bool includeQueued) where TSubtask : MortalTask
        {
            var result = task.TaskManager.Tasks.SafeOfType(subtaskCriteria);

            if (includeQueued)
            {
                if (task.ConcreteTaskManager().HasItemsToConsume())
                {
                    result = result.Union(task.ConcreteTaskManager().Queued.SafeOfType(subtaskCriteria));
                }
            }

            return result;
        }

        /// <summary>
        /// Adds the queued count behind the same checks. Overlapping entries count twice.
        /// </summary>
        public static int CountSubtasks<TSubtask>(this WrapperTaskWithBatchedTimedQueuedTaskManager task, Func<TSubtask, bool> subtaskCriteria,
            bool includeQueued) where TSubtask : MortalTask
        {
            var count = task.TaskManager.Tasks.SafeCount(subtaskCriteria, true);

            if (includeQueued)
            {
                if (task.ConcreteTaskManager().HasItemsToConsume())
                {
                    count += task.ConcreteTaskManager().Queued.SafeCount(subtaskCriteria, true);
                }
            }

            return count;
        }

        /// <summary>
        /// Counts the merged holder sequence once, with no retry, unlike the timer batched holder
        /// count.
        /// </summary>
        public static int CountSubtasks<TTask, TSubtask>(this ContinuousTaskHolder holder, Func<WrapperTaskWithBatchedTimedQueuedTaskManager, bool> taskCriteria = null,
            Func<TSubtask, bool> subtaskCriteria = null, bool includeQueued = false) where TTask : WrapperTaskWithBatchedTimedQueuedTaskManager where TSubtask : MortalTask
        {
            return holder.FindSubtasks(taskCriteria, subtaskCriteria, includeQueued).Count();
        }

        /// <summary>
        /// True only when the per-task sum is greater than count. Equal values give false.
        /// </summary>
        public static bool IsReachedLimit<TSubtask>(this WrapperTaskWithBatchedTimedQueuedTaskManager task,
            Func<TSubtask, bool> subtaskCriteria, int count, bool includeQueued) where TSubtask : MortalTask
        {
            return !(count >= task.CountSubtasks(subtaskCriteria, includeQueued));
        }

        #endregion
    }
}

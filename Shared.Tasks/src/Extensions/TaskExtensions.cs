/*
 * Provides LINQ-style lookups and counts over task holders and the tasks each holder keeps,
 * filtered by subtype and an optional predicate. When the holder sequence is a ThreadSafeHashSet,
 * the work goes to its Safe methods. Other sequences use plain OfType, with the predicate applied
 * after the type filter. Task-level lookups always go through the holder's HoldedTasks Safe
 * methods. The combined methods chain a holder search into a task search for each holder.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;
using Shared.Tasks.Core;

namespace Shared.Tasks.Extensions
{
    public static class TaskExtensions
    {
        public static IEnumerable<THolder> FindHolders<THolder>(
            this IEnumerable<ContinuousTaskHolder> holders, Func<THolder, bool> criteria = null)
            where THolder : ContinuousTaskHolder
        {
            // In the plain branch below, a null criteria keeps every THolder.
            if (holders is ThreadSafeHashSet<ContinuousTaskHolder> safeHolders)
                return safeHolders.SafeOfType(criteria);

            return holders.OfType<THolder>()
                .Where(h => criteria == null || criteria(h));
        }

        public static THolder FindHolder<THolder>(this IEnumerable<ContinuousTaskHolder> holders, Func<THolder, bool> criteria = null)
            where THolder : ContinuousTaskHolder
        {
            if (holders is ThreadSafeHashSet<ContinuousTaskHolder> safeHolders)
                return (THolder)safeHolders.SafeSingleOrDefault(criteria);

            // SingleOrDefault gives default when none match and throws InvalidOperationException
            // when more than one does.
            return holders.OfType<THolder>()
                .SingleOrDefault(h => criteria == null || criteria(h));
        }
                
        public static IEnumerable<TTask> FindHolderTasks<THolder, TTask>(this IEnumerable<ContinuousTaskHolder> holders,
            Func<THolder, bool> holderCriteria = null, Func<TTask, bool> taskCriteria = null)
            where THolder : ContinuousTaskHolder
            where TTask : ContinuousTaskCore
        {
            var result = FindHolders(holders, holderCriteria);

            // SelectMany flattens each holder's matching tasks; two holders with one and two
            // matches give three tasks.
            return result.SelectMany(h => h.FindTasks(taskCriteria));
        }

        public static IEnumerable<TTask> FindTasks<TTask>(this ContinuousTaskHolder holder, Func<TTask, bool> criteria = null)
            where TTask : ContinuousTaskCore
        {            
            return holder.HoldedTasks.SafeOfType(criteria);
        }

        public static TTask FindTask<TTask>(this ContinuousTaskHolder holder, Func<TTask, bool> criteria = null)
            where TTask : ContinuousTaskCore
        {
            var result = FindTasks(holder, criteria);

            // The match count is taken before SingleOrDefault, so a failing call reports how many
            // matched; result is enumerated again for each Count and for SingleOrDefault.
            if (!result.Count().IsBetween(0, 1, true, true))
                throw new InvalidOperationException($"There was {result.Count()} {typeof(TTask).Name} items matching incoming criteria");

            return result.SingleOrDefault();
        }


        public static int CountHolders<THolder>(this IEnumerable<ContinuousTaskHolder> holders, Func<THolder, bool> criteria = null)
            where THolder : ContinuousTaskHolder
        {
            if (holders is ThreadSafeHashSet<ContinuousTaskHolder> safeHolders)
                return safeHolders.SafeCount(criteria);

            return holders.OfType<THolder>().Count(h => criteria == null || criteria(h));
        }

        public static int CountHolderTasks<THolder, TTask>(this IEnumerable<ContinuousTaskHolder> holders,
            Func<THolder, bool> holderCriteria = null, Func<TTask, bool> taskCriteria = null)
            where THolder : ContinuousTaskHolder
            where TTask : ContinuousTaskCore
        {
            // Counts by enumerating the flattened task sequence from FindHolderTasks.
            return FindHolderTasks(holders, holderCriteria, taskCriteria).Count();
        }

        public static int CountTasks<TTask>(this ContinuousTaskHolder holder, Func<TTask, bool> criteria = null)
            where TTask : ContinuousTaskCore
        {            
            return holder.HoldedTasks.SafeCount(criteria);
        }
    }
}

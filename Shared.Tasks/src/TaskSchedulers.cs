using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.Tasks.Core;
using Shared.Tasks.Exceptions;
using System.Collections.Generic;
using System.Threading.Tasks.Schedulers;
using Shared.Common.Extensions;
using Shared.Exceptions;

namespace Shared.Tasks
{
    /// <summary>
    /// TaskScheduler provider.
    /// </summary>
    public static class TaskSchedulers
    {
        /// <summary>
        /// Default for throwNotFound: lookups with no match throw unless the caller passes false.
        /// </summary>
        private const bool ThrowNotFoundScheduler = true;

        /// <summary>
        /// Gets or sets the SyncTaskScheduler used for accessing the UI.
        /// </summary>
        public static SynchronizationContextTaskScheduler SyncTaskScheduler { get; set; }

        /// <summary>
        /// A plain dictionary with no locking; adding and reading from several threads at once is
        /// not synchronized.
        /// </summary>
        private static Dictionary<Type, TaskScheduler> schedulers;

        static TaskSchedulers()
        {
            schedulers = new Dictionary<Type, TaskScheduler>();
        }

        public static void AddScheduler<TType>(TaskScheduler scheduler) where TType : class
        {
            AddScheduler(typeof(TType), scheduler);
        }

        public static void AddScheduler(Type type, TaskScheduler scheduler)
        {
            if (schedulers.ContainsKey(type))
            {
                // Each type can be registered only once; a second registration throws instead of
                // replacing the first.
                throw new InvalidOperationException("There is a scheduler configured for " + type.Name + ".");
            }
            schedulers.Add(type, scheduler);
        }

        /// <summary>
        /// Gets a TaskScheduler from type provider of implementation
        /// </summary>
        /// <remarks> Don´t use this method with generic types or derivation types, </remarks>
        /// <remarks> Example: this method won´t return any schedulers added via <see cref="TaskSchedulers.AddScheduler(System.Type,System.Threading.Tasks.TaskScheduler)"/>
        /// with type <code>IScheduledTask</code>, when invoke with <code>ScheduledTask</code> </remarks>
        public static TaskScheduler GetScheduler(Type type, bool throwNotFound = ThrowNotFoundScheduler)
        {
            TaskScheduler scheduler;
            // An exact type match wins; only when it is missing is the type hierarchy searched.
            if (!schedulers.TryGetValue(type, out scheduler))
            {
                scheduler = SchedulerMatch(type, throwNotFound);
            }

            return scheduler;
        }

        /// <summary>
        /// Gets a TaskScheduler from type provider of implementation
        /// </summary>
        /// <remarks> Don´t use this method with generic types or derivation types, </remarks>
        /// <remarks> Example: this method won´t return any schedulers added via <see cref="TaskSchedulers.AddScheduler(System.Type,System.Threading.Tasks.TaskScheduler)"/>
        /// with type <code>IScheduledTask</code>, when invoke <code>GetScheduler<ScheduledTask></code></remarks>
        public static TaskScheduler GetScheduler<TType>(bool throwNotFound = ThrowNotFoundScheduler) where TType : class
        {
            TaskScheduler scheduler;

            if (!schedulers.TryGetValue(typeof(TType), out scheduler))
            {
                scheduler = SchedulerMatch<TType>(throwNotFound);
            }

            return scheduler;
        }

        /// <summary>
        /// Gets a TaskScheduler in hierarchy of inheritance or generic arguments of type provider of implementation
        /// </summary>
        /// <remarks> Don´t use this method with generic types or derivation types, </remarks>
        /// <remarks> Example: this method won´t return any schedulers added via <see cref="TaskSchedulers.AddScheduler(System.Type,System.Threading.Tasks.TaskScheduler)"/>
        /// with type <code>IScheduledTask</code>, when invoke <code>GetScheduler<ScheduledTask> with relative missing scheduler in hierachy</code></remarks>
        public static TScheduler GetScheduler<TType, TScheduler>()
            where TType : class
            where TScheduler : TaskScheduler
        {
            TaskScheduler scheduler;

            if (!schedulers.TryGetValue(typeof(TType), out scheduler))
            {
                // Fallback to base classes only, through IsSubclassOf, so interfaces never match
                // here; an ambiguous result of two or more matches is treated as no match.
                var matchSch = schedulers.Where(s => typeof(TType).IsSubclassOf(s.Key) && s.Value is TScheduler).Select(s => s.Value);

                if(matchSch.Count() == 1)
                {
                    scheduler = matchSch.Single();
                }
            }   

            // Returns null when neither an exact nor a unique base match exists; this overload
            // never throws.
            return (TScheduler)scheduler;
        }

        private static TaskScheduler SchedulerMatch<TType>(bool throwNotFound)
        {
            return SchedulerMatch(typeof(TType), throwNotFound);
        }

        private static TaskScheduler SchedulerMatch(Type type, bool throwNotFound)
        {
            IEnumerable<Type> hierarchy = type.GetInheritanceHierarchy();

            TaskScheduler result = null;

            // Candidates related either way by inheritance or assignability, ordered by their
            // position in the inheritance hierarchy of the requested type.
            IEnumerable<KeyValuePair<Type, TaskScheduler>> matches = schedulers
                    .Where(kvp => MatchType(kvp.Key, type))
                    .OrderBy((kvp1, kvp2) => HierarchyOrdering(kvp1, kvp2, hierarchy));

            if (matches.Any())
            {
                // Skips an entry keyed by the type itself; if that is the only match, First throws
                // InvalidOperationException.
                result = matches.First(s => s.Key != type).Value;
            }
            else if (throwNotFound)
            {
                // Raised only when nothing related is registered and throwNotFound is true;
                // otherwise null is returned.
                throw new ArgumentNullException("scheduler", "There was an error trying to adquire scheduler for " + type.Name + ".");
            }

            return result;
        }

        private static int HierarchyOrdering(KeyValuePair<Type, TaskScheduler> kvp1, KeyValuePair<Type, TaskScheduler> kvp2, IEnumerable<Type> hierarchy)
        {

            int kvp1Index = hierarchy.IndexOf(kvp1.Key);
            int kvp2Index = hierarchy.IndexOf(kvp2.Key);

            return Comparer<int>.Default.Compare(kvp1Index, kvp2Index);
        }

        private static bool MatchType(Type type1, Type type2)
        {
            bool matched = false;

            // Either direction counts as related, so a registered subtype can also match a request
            // for its base type.
            if (type2.IsSubclassOf(type1)) { matched = true; }
            else if (type2.IsAssignableFrom(type1)) { matched = true; ; }
            else if (type1.IsAssignableFrom(type2)) { matched = true; ; }

            return matched;
        }

        private static bool MatchType(Type type1, IEnumerable<Type> hierarchy)
        {
            bool matched = false;

            // TraceableProcess is excluded from the search, so being derived from it never
            // produces a match on its own.
            Type[] searchInTypeConstants = { typeof(TraceableProcess)};

            foreach (Type type2 in hierarchy.Where(t => t != type1 && !searchInTypeConstants.Contains(t)))
            {
                if (type2.IsSubclassOf(type1)) { matched = true; break; }
                else if (type2.IsAssignableFrom(type1)) { matched = true; break; }
                else if (type1.IsAssignableFrom(type2)) { matched = true; break; }
            }

            return matched;
        }

        /// <summary>
        /// Invoke this method to dispose the schedulers implementing <see cref="IDisposable"/>
        /// </summary>
        public static void Dispose()
        {
            // Disposes the registered schedulers without clearing them; they stay registered after
            // disposal.
            schedulers.Values.OfType<IDisposable>().ForEach(d => { d.Dispose(); });
        }

        /// <summary>
        /// Show all Scheduler configured
        /// </summary>
        public static void Display()
        {
            // Lists each registration as its type name and scheduler on a separate line.
            LogExtensions.LogInfo(string.Join(Environment.NewLine,
                        schedulers.Select(s => string.Format("{0}-{1}", s.Key.Name, s.Value))).HighlightedTaskSchedulers());
        }
    }
}

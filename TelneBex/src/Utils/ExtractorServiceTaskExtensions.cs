/*
 * Reads TaskBehaviourConfigAttribute from ExtractorServiceTask values to tell whether a task may
 * be imported or exported.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Shared.Common;

namespace Utils {
  public static class ExtractorServiceTaskExtensions {
    public static bool IsImportable(this ExtractorServiceTask task) {
      // True when the Configurations lookup, given the IsImportable predicate, yields at least one
      // result. The task is boxed to Enum for that generic lookup.
      return ((Enum)task).Configurations<Enum, TaskBehaviourConfigAttribute>(c => c.IsImportable).Any();
    }

    public static bool IsExportable(this ExtractorServiceTask task) {
      return ((Enum)task).Configurations<Enum, TaskBehaviourConfigAttribute>(c => c.IsExportable).Any();
    }
  }

  /// <summary>
  /// Flags placed on enum fields. Both flags default to false, and only one instance is allowed per
  /// target.
  /// </summary>
  [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  internal class TaskBehaviourConfigAttribute : Attribute{
    #region Constructor
    internal TaskBehaviourConfigAttribute(bool isImportable = false, bool isExportable = false) {
      IsImportable = isImportable;
      IsExportable = isExportable;
    }
    #endregion

    #region Behaviours
    internal bool IsImportable { get; }
    internal bool IsExportable { get; }
    #endregion
  }
}

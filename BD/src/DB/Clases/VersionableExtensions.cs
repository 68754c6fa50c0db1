/*
 * Helpers that compare the version numbers of versionable database objects with a target version.
 * Selector properties choose which version field to read. Getter properties pair a selector with a
 * comparison to form a predicate over an object and a version. The extension overloads for each
 * versionable interface do the greater-than and less-than tests, which can be made inclusive.
 * IsActiveAtVersion combines these to decide whether a column, a table or another object exists at
 * a given version, and the enumerable helpers return the maximum or minimum of a selected version.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BD;

using Shared.Common.Extensions;

namespace DB.Clases
{
  public static class VersionableExtensions
  {
    #region "Methods"

    #region "Extension Methods"

    #region "Version Selectors"
    /// <summary>
    /// Each selector property returns a new delegate on every get.
    /// </summary>
    public static Func<IExtendedVersionable, double> CreationVersionSelector
    {
      get { return t => t.CreationVersion; }
    }

    public static Func<IExtendedVersionable, double> NameVersionSelector
    {
      get { return t => t.NameVersion; }
    }

    public static Func<IExtendedVersionable, double> KeyValuedInVersionSelector
    {
      get { return t => t.KeyValueModelInVersion; }
    }

    public static Func<IVersionable, double> CurrentVersionSelector
    {
      get { return t => t.CurrentVersion; }
    }

    public static Func<IObsoletedVersionable, double> ObsoletedInVersionSelector
    {
      get { return t => t.ObsoletedInVersion; }
    }
    #endregion

    #region "Getters"
    public static Func<IExtendedVersionable, double, bool> NameHasChanged
    {
      // Strict comparison: NameVersion 3.1 against version 3 gives true, and 3 against 3 gives
      // false.
      get { return (t, version) => t.VersionUpperThan(NameVersionSelector, version, false); }
    }

    public static Func<IVersionable, double, bool> CurrentVersionUpdated
    {
      get { return (t, version) => t.VersionUpperThan(CurrentVersionSelector, version, false); }
    }

    public static Func<DbTable, double, bool> MustExecuteBeforeUpdateTable
    {
      get
      {
        // The version argument is ignored. The result is true when a before-update method is set
        // and the table is marked obsolete, because HasBeenObsoleted reads only IsObsolete.
        return (t, version) => t.BeforeUpdateMethod != null &&
          HasBeenObsoleted(t, version);
      }
    }

    public static Func<IExtendedVersionable, double, bool> HasChangedAfterCreation
    {
      // Inclusive comparison: true when CreationVersion is less than or equal to the given
      // version.
      get { return (t, version) => t.VersionLowerThan(CreationVersionSelector, version, true); }
    }

    public static Func<IObsoletedVersionable, double, bool> HasBeenObsoleted
    {
      get { return (t, version) => t.IsObsolete; }
    }

    public static Func<IExtendedVersionable, double, bool> IsKeyValuedBeforeVersion
    {
      // Inclusive comparison: KeyValueModelInVersion 2 against version 2 gives true.
      get { return (t, version) => t.VersionUpperThan(KeyValuedInVersionSelector, version, true); }
    }
    #endregion

    #region "Methods"

    #region "Versionable"
    public static bool VersionUpperThan(this IVersionable versionable,
      Func<IVersionable, double> selector,
      double version,
      bool orEquals = false)
    {
      var itemVersion = selector(versionable);
      // orEquals switches between > and >=. The other comparison overloads follow the same pattern
      // with < and <=.
      return !orEquals ? itemVersion > version : itemVersion >= version;
    }

    public static bool VersionLowerThan(this IVersionable versionable,
      Func<IVersionable, double> selector,
      double version,
      bool orEquals = false)
    {
      var itemVersion = selector(versionable);
      return !orEquals ? itemVersion < version : itemVersion <= version;
    }

    #endregion

    #region "ExtendedVersionable"
    public static bool VersionUpperThan(this IExtendedVersionable extendedVersionable,
      Func<IExtendedVersionable, double> selector,
      double version,
      bool orEquals = false)
    {
      var itemVersion = selector(extendedVersionable);
      return !orEquals ? itemVersion > version : itemVersion >= version;
    }

    public static bool VersionIsBetween(this IExtendedVersionable extendedVersionable,
      Func<IExtendedVersionable, double> selector,
      double lower,
      double upper,
      bool lowerInclusive = true,
      bool upperInclusive = true)
    {
      var itemVersion = selector(extendedVersionable);
      // Passes both inclusivity flags, which default to true, on to IsBetween.
      return itemVersion.IsBetween(lower, upper, lowerInclusive, upperInclusive);
    }

    public static bool VersionLowerThan(this IExtendedVersionable extendedVersionable,
      Func<IExtendedVersionable, double> selector,
      double version,
      bool orEquals = false)
    {
      var itemVersion = selector(extendedVersionable);
      return !orEquals ? itemVersion < version : itemVersion <= version;
    }

    #endregion

    #region "ObsoletedVersionable"

    public static bool VersionUpperThan(this IObsoletedVersionable obsoletedVersionable,
      Func<IObsoletedVersionable, double> selector,
      double version,
      bool orEquals = false)
    {
      var itemVersion = selector(obsoletedVersionable);
      return !orEquals ? itemVersion > version : itemVersion >= version;
    }

    public static bool VersionLowerThan(this IObsoletedVersionable obsoletedVersionable,
      Func<IObsoletedVersionable, double> selector,
      double version,
      bool orEquals = false)
    {
      var itemVersion = selector(obsoletedVersionable);
      return !orEquals ? itemVersion < version : itemVersion <= version;
    }
    #endregion

    #region IEnumerables
    public static double MaxVersion(this IEnumerable<IVersionable> versionables,
      Func<IVersionable, double> selector)
    {
      // Enumerable.Max and Min on doubles throw InvalidOperationException for an empty sequence,
      // so callers must pass at least one item.
      return versionables.Max(selector);
    }

    public static double MinVersion(this IEnumerable<IVersionable> versionables,
      Func<IVersionable, double> selector)
    {
      return versionables.Min(selector);
    }

    public static double MaxVersion(this IEnumerable<IExtendedVersionable> extendedVersionables,
      Func<IExtendedVersionable, double> selector)
    {
      return extendedVersionables.Max(selector);
    }

    public static double MinVersion(this IEnumerable<IExtendedVersionable> extendedVersionables,
      Func<IExtendedVersionable, double> selector)
    {
      return extendedVersionables.Min(selector);
    }

    public static double MaxVersion(this IEnumerable<IObsoletedVersionable> obsoletedVersionables,
      Func<IObsoletedVersionable, double> selector)
    {
      return obsoletedVersionables.Max(selector);
    }

    public static double MinVersion(this IEnumerable<IObsoletedVersionable> obsoletedVersionables,
      Func<IObsoletedVersionable, double> selector)
    {
      return obsoletedVersionables.Min(selector);
    }

    #endregion

    #region IObsoletedVersionable: Active/Inactive

    public static bool IsActiveAtVersion(this IObsoletedVersionable obsoletedVersionable, double version)
    {
      // Columns are checked by CurrentVersion and everything else by CreationVersion. Any object
      // that is not a column must therefore implement IExtendedVersionable, or the cast below
      // throws InvalidCastException.
      var isColumn = obsoletedVersionable is DBColumn;
      var isTable = obsoletedVersionable is DbTable;

      // Only objects that are neither a DBColumn nor a DbTable treat an ObsoletedInVersion equal
      // to the version as still active.
      var isAttributeAndOrTable = !isColumn && !isTable;


      var not_obsoleted_by_version =
        isColumn ?
          ((IVersionable) obsoletedVersionable).VersionLowerThan(CurrentVersionSelector, version, true) :
          ((IExtendedVersionable) obsoletedVersionable).VersionLowerThan(CreationVersionSelector, version, true);

      // The object passes if it is not obsolete, or if it becomes obsolete only in a later
      // version. For columns and tables ObsoletedInVersion must be strictly greater than the
      // version.
      var obsoleted_deferred =
        !obsoletedVersionable.IsObsolete ||
        obsoletedVersionable.VersionUpperThan(ObsoletedInVersionSelector, version, isAttributeAndOrTable);

      // Example: a column with CurrentVersion 2 that is obsolete in 5 is active at version 4 (2 <=
      // 4 and 5 > 4). It is inactive at version 5, because the bound is strict for columns.
      return not_obsoleted_by_version && (obsoleted_deferred);
    }

    public static bool IsInactiveAtVersion(this IObsoletedVersionable obsoletedVersionable, double version)
    {
      return !obsoletedVersionable.IsActiveAtVersion(version);
    }

    #endregion

    #endregion

    #endregion

    #endregion
  }
}

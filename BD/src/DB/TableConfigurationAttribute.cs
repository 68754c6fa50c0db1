/*
 * Attribute, allowed more than once on a class or struct, that records table settings per
 * software: schema, archive and mirror flags, an optional new name or table type, and a private
 * flag. Every public constructor goes through the private one.
 */
using System;

using Shared.Common;

namespace DB {
  [AttributeUsage (AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
  public class TableConfigurationAttribute : Attribute {

    private TableConfigurationAttribute (SoftwareType software, string schema, bool archive, bool mirror, string newName,
      Type tableType)
    {
      Software = software;
      Schema = schema;
      Archive = archive;
      Mirror = mirror;
      NewName = newName;
      TableType = tableType;
    }

    /// <summary>
    /// Schema only: the table is archived and not mirrored.
    /// </summary>
    public TableConfigurationAttribute (SoftwareType software, string schema) :
      this (software, schema, true, false, null, null) { }

    /// <summary>
    /// Giving a table type marks the table as mirrored, and the caller chooses whether it is
    /// archived.
    /// </summary>
    public TableConfigurationAttribute (SoftwareType software, string schema, Type tableType, bool archive) :
      this (software, schema, archive, true, null, tableType) { }

    /// <summary>
    /// Giving a new name also marks the table as mirrored, with no table type.
    /// </summary>
    public TableConfigurationAttribute (SoftwareType software, string schema, string newName, bool archive) :
      this (software, schema, archive, true, newName, null) { }

    /// <summary>
    /// Named form: the schema given as group or configurationType; a table type marks it mirrored.
    /// </summary>
    public TableConfigurationAttribute (SoftwareType software, string group = null, string configurationType = null,
      Type tableType = null, bool isPrivate = false) :
      this (software, group ?? configurationType, true, tableType != null, null, tableType)
    {
      // Only this constructor sets IsPrivate; the others leave it false.
      IsPrivate = isPrivate;
    }

    public SoftwareType Software { get; }
    public bool IsPrivate { get; }
    public string Schema { get; }
    public bool Archive { get; }
    public bool Mirror { get; }
    public string NewName { get; }
    public Type TableType { get; }
  }

}

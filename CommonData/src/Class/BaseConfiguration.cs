/*
 * Models configuration entries and the collections that hold them, and turns them into SQL text:
 * column lists, value rows, WHERE keys and filters. An entry is either a row of a key-value table,
 * stored under the generic columns Nombre, Valor and Descripcion, or, when IsDbColumn is set, the
 * value of a column named by its own Nombre. BaseConfigurationCollection puts the column-style
 * entries first and one row-style entry after them, so field and value arrays line up. The company
 * collections put the company code, as column Codigo, ahead of both. Text literals are built with
 * embedded apostrophes doubled.
 */
using Shared.Common;
using Shared.Common.Extensions;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using static ExtensionMethods.StringExtensions;
using static ExtensionMethods.BoolExtensions;
using static ExtensionMethods.EnumExtensions;
using static ExtensionMethods.Clases.DuplicateExtensions;

namespace CommonData.Class
{
    /// <summary>
    /// An entry keeps a name, a value and a description. The value is normalized at construction,
    /// so after any factory it is a trimmed string or null, whatever type was passed in.
    /// </summary>
    public class BaseConfiguration
    {
        #region Private Fields

        private string nombre;
        private object valor;
        private string descripcion;
        private bool isDbColumn;

        #endregion Private Fields

        #region Protected Constructors

        protected BaseConfiguration(string nombre, object valor, string descripcion, bool isDbColumn)
        {
            this.Nombre = nombre?.Trim();
            // ParseValue without quoting turns the value into trimmed text. Create("Max", 5)
            // stores Valor as the string "5", and GetValues(true, null) then gives 'Max', '5' and
            // null.
            this.Valor = ParseValue(valor);
            this.Descripcion = descripcion?.Trim();
            this.isDbColumn = isDbColumn;
        }

        #endregion Protected Constructors

        #region Public Properties

        [Description("nombre")]
        public string Nombre { get { return nombre?.Trim(); } set { nombre = value?.Trim(); } }

        [Description("valor")]
        public object Valor { get { return valor; } set { valor = value; } }

        [Description("descripcion")]
        public string Descripcion { get { return descripcion; } set { descripcion = value; } }

        [Description("isdbcolumn")]
        public bool IsDbColumn { get { return isDbColumn; } set { isDbColumn = value; } }

        #endregion Public Properties

        #region Methods

        public static BaseConfiguration Create(string nombre, object valor, string descripcion = null) => new BaseConfiguration(nombre, valor, descripcion, false);

        public static BaseConfiguration CreateWithDbColumn(string nombre, object valor, string descripcion = null) => new BaseConfiguration(nombre, valor, descripcion, true);

        /// <summary>
        /// The filter factories leave Valor and Descripcion null. With IsDbColumn set, ToString
        /// then has no value to compare and returns an empty string; without it, the filter matches
        /// on the name alone.
        /// </summary>
        public static BaseConfiguration CreateSelectFilter(string nombre) => new BaseConfiguration(nombre, null, null, false);

        public static BaseConfiguration CreateSelectFilterWithDbColumn(string nombre) => new BaseConfiguration(nombre, null, null, true);

        /// <summary>
        /// A row entry fills the three generic columns; a column entry fills one column whose name
        /// is its own Nombre.
        /// </summary>
        public virtual string[] GetFields()
        {
            if (!IsDbColumn)
            {
                return new string[] { "Nombre", "Valor", "Descripcion" };
            }

            return new string[] { Nombre };
        }

        /// <summary>
        /// Values follow GetFields. A column entry gives one value whatever fields holds. Otherwise
        /// the listed generic columns are matched ignoring case but always emitted in the order
        /// Nombre, Valor, Descripcion, or all three are emitted when fields is null or empty. Names
        /// such as Codigo or a column name add nothing.
        /// </summary>
        public virtual string[] GetValues(bool quoted, string[] fields)
        {
            List<string> result = new List<string>();

            if (IsDbColumn)
            {
                result.Add(ParseValue(Valor, quoted));
            }
            else if (fields != null && fields.Any())
            {
                if (fields.Any(f => f.Equals("Nombre", StringComparison.InvariantCultureIgnoreCase)))
                {
                    result.Add(ParseValue(Nombre, quoted));
                }

                if (fields.Any(f => f.Equals("Valor", StringComparison.InvariantCultureIgnoreCase)))
                {
                    result.Add(ParseValue(Valor, quoted));
                }

                if (fields.Any(f => f.Equals("Descripcion", StringComparison.InvariantCultureIgnoreCase)))
                {
                    result.Add(ParseValue(Descripcion, quoted));
                }
            }
            else
            {
                result.AddRange(new string[]
                {
                    ParseValue(Nombre, quoted),
                    ParseValue(Valor, quoted),
                    ParseValue(Descripcion, quoted)
                });
            }     

            return result.ToArray();
        }

        /// <summary>
        /// Builds a WHERE condition that finds this entry: the name is lowered with its apostrophes
        /// doubled, and a column entry also matches its value, or an empty or null one when Valor
        /// parses to null. Column entry Zona with Valor A'1 gives LOWER(Nombre)='zona' AND
        /// LOWER(Valor)='a''1'. Nombre must not be null, since ToLower is called on it.
        /// </summary>
        public virtual string GetKey() => $"LOWER(Nombre)='{EscapeLiteral(Nombre.ToLower(), true)}'{(IsDbColumn ? (ParseValue(Valor, true) is string v ? $" AND LOWER(Valor)={v.ToLower()}" : " AND (Valor IS NULL OR Valor='')") : string.Empty)}";

        /// <summary>
        /// Together with GetFilterValue this picks what ToString filters on: the Nombre column
        /// holding the name for a row entry, or the entry's own column holding Valor for a column
        /// entry.
        /// </summary>
        protected internal virtual string GetFilterField()
        {
            if (!IsDbColumn)
            {
                return "Nombre";
            } 

            return Nombre;
        }

        protected internal virtual object GetFilterValue()
        {
            if (!IsDbColumn) 
            {
                return Nombre;
            } 
            
            return Valor;
        }

        /// <summary>
        /// Returns null for a null value but an empty string when the value parses to nothing. An
        /// empty string is one such value, since quoting turns it into null, so the two cases stay
        /// apart for callers.
        /// </summary>
        protected internal string ParseFilter(string fieldName, object value, bool lower = true)
        {
            if (value == null)
            {
                return null;
            }

            string sValue = ParseValue(value, true);

            if (string.IsNullOrEmpty(sValue))
            {
                return string.Empty;
            }

            // A setting's name or value is matched whatever its case, as GetKey matches it, on servers
            // that compare case too; a column of its own is compared as it is.
            if (lower && !IsDbColumn)
                return $"LOWER({fieldName})={sValue.ToLower()}";
            // Reached for a column entry or when lower is false; lower still lowers the value
            // here, so Zona with A gives Zona='a'.
            return lower ? $"{fieldName}={sValue.ToLower()}" : $"{fieldName}={sValue}";
        }

        /// <summary>
        /// Unquoted and trimmed, as the constructor stores Valor. A whitespace-only string becomes
        /// an empty string, not null, because only the quoted form '' is turned into null.
        /// </summary>
        public static string ParseValue(object value)
        {
            if (value == null)
            {
                return null;
            }

            string sValue = ParseValue(value, false);

            return sValue.Trim();
        }

        /// <summary>
        /// Chooses the text form by runtime type code. Numbers are written through string
        /// interpolation, which formats with the current culture, and they and booleans never get
        /// apostrophes even when quoted is true. Strings and unlisted types are escaped and, when
        /// quoted, wrapped in apostrophes, so O'Neil becomes 'O''Neil'.
        /// </summary>
        public static string ParseValue(object value, bool quoted)
        {
            if (value == null)
            {
                return null;
            }

            string chr = (quoted ? "'" : string.Empty);
            string sValue;

            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Int16:
                    sValue = $"{(short)value}";
                    break;
                case TypeCode.Int32:
                    sValue = $"{(int)value}";
                    break;
                case TypeCode.Int64:
                    sValue = $"{(long)value}";
                    break;
                case TypeCode.Boolean:
                    sValue = $"{((bool)value).ToStringExt()}";
                    break;
                case TypeCode.Decimal:
                    sValue = $"{(decimal)value}";
                    break;
                case TypeCode.Single:
                    sValue = $"{(float)value}";
                    break;
                case TypeCode.Double:
                    sValue = $"{((double)value).ToString().ToDouble()}";
                    break;
                case TypeCode.String:
                    sValue = $"{chr}{EscapeLiteral($"{value}", quoted)}{chr}";
                    break;
                case TypeCode.DateTime:
                    sValue = $"{chr}{((DateTime)value).ToDatabaseString()}{chr}";
                    break;
                default:
                    sValue = $"{chr}{EscapeLiteral($"{value}", quoted)}{chr}";
                    break;
            }

            // A quoted empty string ends up null here, the same result as a null value; an
            // unquoted empty string stays empty.
            sValue = sValue == "''" ? null : sValue.Trim();

            return sValue;
        }

        /// <summary>
        /// Doubling an apostrophe is how SQL embeds one in a literal; unquoted text is left as it
        /// is, and null passes through.
        /// </summary>
        private static string EscapeLiteral(string text, bool quoted) => quoted ? text?.Replace("'", "''") : text;

        /// <summary>
        /// Numbers, booleans and dates give false; strings and every other type code give true. The
        /// value must not be null, since its type is read.
        /// </summary>
        internal static bool UseLower(object value)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Boolean:
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                case TypeCode.DateTime:

                    return false;

                case TypeCode.String:
                default:

                    return true;
            }
        }

        /// <summary>
        /// Create("Modo", "X") gives LOWER(Nombre)='modo'; when ParseFilter returns null, the
        /// interpolation yields an empty string.
        /// </summary>
        public override string ToString() => $"{ParseFilter(GetFilterField(), GetFilterValue(), true)}";

        #endregion Methods
    }

    /// <summary>
    /// Lookups by name expect at most one matching entry, ignoring case, and throw when several
    /// match.
    /// </summary>
    public class BaseConfigurationCollection : List<BaseConfiguration>
    {
        /// <summary>
        /// A null sequence gives an empty collection rather than an error.
        /// </summary>
        protected BaseConfigurationCollection(IEnumerable<BaseConfiguration> values) : base (values ?? new List<BaseConfiguration>()) { }

        /// <summary>
        /// Finds the entry with GetConfig and hands fieldSelector, Valor by default, to
        /// GetPropValue; a missing name gives null.
        /// </summary>
        public virtual object this[string nombre, string fieldSelector = "Valor"]
        {
            get
            {
                BaseConfiguration config = GetConfig(nombre);

                if (config == null)
                {
                    return null;
                }

                return config.GetPropValue<object>(fieldSelector);
            }
        }

        /// <summary>
        /// GetDuplicates is keyed on Nombre under StringComparer.InvariantCulture, which is
        /// case-sensitive, while GetConfig matches names ignoring case.
        /// </summary>
        public virtual bool IsValid => !this.GetDuplicates(v => v.Nombre, StringComparer.InvariantCulture).Any();

        public static BaseConfigurationCollection Create(params BaseConfiguration[] values) => new BaseConfigurationCollection(values);
        
        /// <summary>
        /// Column entry names come first, then the generic columns once if any row entry exists.
        /// Column entry Zona plus row entry Modo gives Zona, Nombre, Valor, Descripcion. An empty
        /// collection gives null.
        /// </summary>
        public virtual string[] GetFields(string[] dbFields)
        {
            if (!this.Any())
            {
                return null;
            }

            List<string> result = new List<string>();

            result.AddRange(GetDbFields());
            result.AddRange(this.FirstOrDefault(c => !c.IsDbColumn)?.GetFields() ?? new List<string>().ToArray());

            return result.ToArray();
        }

        /// <summary>
        /// Distinct uses the default case-sensitive comparison, so two column entries with the same
        /// name add one column.
        /// </summary>
        public string[] GetDbFields() => GetDbColumnsConfigs().SelectMany(c => c.GetFields()).Distinct().ToArray();

        /// <summary>
        /// Builds one row matching GetFields: every column entry's value, then the values of the
        /// entry at index. With Zona=A and Modo=1, GetValues(1, true, null) gives 'A', 'Modo', '1',
        /// null. GetFields is virtual, so a subclass's column list decides which generic values the
        /// entry emits.
        /// </summary>
        public virtual string[] GetValues(int index, bool quoted, string[] dbFields)
        {
            BaseConfiguration config = this.ElementAtOrDefault(index);

            string[] fields = GetFields(dbFields);

            List<string> result = new List<string>();

            result.AddRange(GetDbColumnsConfigs().SelectMany(c => c.GetValues(quoted, dbFields)));
            result.AddRange(config?.GetValues(quoted, fields));

            return result.ToArray();
        }

        /// <summary>
        /// Unlike GetConfig, case matters here and field is not trimmed.
        /// </summary>
        public bool ContainsName(string field) => this.Any(b => b.Nombre == field);

        public List<BaseConfiguration> GetDbColumnsConfigs() => this.Where(b => b.IsDbColumn).ToList();

        public virtual BaseConfiguration GetConfig(string nombre)
        {
            // Both sides are trimmed and compared ignoring case under the current culture; a null
            // nombre or an entry with a null name throws.
            List<BaseConfiguration> config = this.Where(b => string.Equals(b.Nombre.Trim(), nombre.Trim(), StringComparison.CurrentCultureIgnoreCase))
                                                 .ToList();

            switch (config.Count)
            {
                case 0:
                    return null;

                case 1:
                    return config.SingleOrDefault();
                
                default:
                    throw new ApplicationException($"Founded {config.Count} configurations matching {nombre} key.");
            }
        }
    }

    /// <summary>
    /// Ties the entries to one company: the code travels as Codigo in front of fields and values,
    /// and companyField names an extra lookup key resolving to that code.
    /// </summary>
    public class CompanyConfiguration : BaseConfigurationCollection
    {
        private string companyField;
        private string companyId;

        public CompanyConfiguration(string companyField, string companyId, IEnumerable<BaseConfiguration> values) : base(values)
        {
            this.companyField = companyField;
            this.companyId = companyId;
        }

        public CompanyConfiguration(string companyField, string companyId, params BaseConfiguration[] values)
            : this(companyField, companyId, values?.ToList())
        {
            this.companyId = companyId;
        }

        [Description("codigo")]
        public string CompanyId => companyId;

        public string CompanyField => companyField;

        public static CompanyConfiguration Create(string companyField, string companyId, IEnumerable<BaseConfiguration> values) => new CompanyConfiguration(companyField, companyId, values);

        public static CompanyConfiguration Create(string companyField, string companyId, params BaseConfiguration[] values) => new CompanyConfiguration(companyField, companyId, values);

        public static CompanyConfiguration CreateFilter(string companyId, params BaseConfiguration[] values) => new CompanyConfiguration(null, companyId, values);

        /// <summary>
        /// When dbFields is given, SanitizeFields keeps only names it lists, ignoring case. With
        /// Codigo, Nombre, Valor it drops Descripcion and any column names, so the row entry then
        /// emits only Nombre and Valor.
        /// </summary>
        public override string[] GetFields(string[] dbFields)
        {
            if (!this.Any())
            {
                return null;
            }

            List<string> result = new List<string> { "Codigo" };

            result.AddRange(base.GetFields(dbFields));

            SanitizeFields(result, dbFields);

            return result.ToArray();
        }

        protected void SanitizeFields(List<string> fields, string[] dbFields)
        {
            if (dbFields != null && dbFields.Any())
            {
                fields.RemoveAll(f => !dbFields.Contains(f, StringComparer.InvariantCultureIgnoreCase));
            }
        }

        /// <summary>
        /// The list indexer throws for an index out of range; null comes back only for a null
        /// element. The company code comes first to match Codigo.
        /// </summary>
        public override string[] GetValues(int index, bool quoted, string[] fields)
        {
            if (this[index] == null)
            {
                return null;
            }

            List<string> result = new List<string> { BaseConfiguration.ParseValue(CompanyId, quoted) };

            result.AddRange(base.GetValues(index, quoted, fields));

            return result.ToArray();
        }

        /// <summary>
        /// The company code is always at position 0, so removing that item leaves only the entry
        /// values.
        /// </summary>
        public string[] GetValues(int index, bool quoted, bool includeCompany, string[] fields)
        {
            List<string> values = GetValues(index, quoted, fields).ToList();

            if (!includeCompany)
            {
                values.RemoveAt(0);
            }

            return values.ToArray();
        }

        /// <summary>
        /// Null when no entry matches; otherwise the entry's key, optionally after a company
        /// condition, as in Codigo='01' AND LOWER(Nombre)='modo'.
        /// </summary>
        public string GetKey(string nombre, bool includeCompany)
        {
            BaseConfiguration config = GetConfig(nombre);

            if (config == null)
            {
                return null;
            }

            return $"{(includeCompany ? $"Codigo='{CompanyId?.Replace("'", "''")}' AND " : string.Empty)}{config.GetKey()}";
        }

        /// <summary>
        /// A name equal to companyField, ignoring case, yields a new row entry carrying CompanyId,
        /// so this[companyField] returns the company code. CreateFilter leaves companyField null,
        /// so then only a null name matches.
        /// </summary>
        public override BaseConfiguration GetConfig(string nombre)
        {
            if (string.Equals(this.companyField, nombre, StringComparison.InvariantCultureIgnoreCase))
            {
                return BaseConfiguration.Create(nombre, CompanyId);
            }

            return base.GetConfig(nombre);
        }

        /// <summary>
        /// Builds its text with GetFilterQuery for Operation.Delete.
        /// </summary>
        public override string ToString() => this.GetFilterQuery(Operation.Delete);
    }

    /// <summary>
    /// Applies the same Codigo-first layout to group entries.
    /// </summary>
    public class CompanyGroupConfiguration : GroupConfigurationCollection
    {
        private string companyField;
        private string companyId;

        public CompanyGroupConfiguration(string companyField, string companyId, IEnumerable<GroupConfiguration> values) : base(values)
        {
            this.companyField = companyField;
            this.companyId = companyId;
        }

        public CompanyGroupConfiguration(string companyField, string companyId, params GroupConfiguration[] values)
            : this(companyField, companyId, values?.ToList())
        {
            this.companyId = companyId;
        }

        [Description("Codigo")]
        public string CompanyId => companyId;

        public string CompanyField => companyField;

        public static CompanyGroupConfiguration Create(string companyField, string companyId, IEnumerable<GroupConfiguration> values) => new CompanyGroupConfiguration(companyField, companyId, values);

        public static CompanyGroupConfiguration Create(string companyField, string companyId, params GroupConfiguration[] values) => new CompanyGroupConfiguration(companyField, companyId, values);

        /// <summary>
        /// Copies the template's names and values under one grupo, giving each copy the same
        /// descripcion and keeping the template's companyField; a two-entry template yields two
        /// entries.
        /// </summary>
        public static CompanyGroupConfiguration Create(string companyId, object grupo, CompanyGroupConfiguration template, string descripcion = null)
        {
            List<GroupConfiguration> groupConfigs = new List<GroupConfiguration>();

            for (int i = 0; i < template.Count; i++)
            {
                GroupConfiguration config = template.ElementAt(i);

                string nombre = config.Nombre;
                GroupConfiguration gp = GroupConfiguration.Create(grupo, nombre, config.Valor, descripcion);

                groupConfigs.Add(gp);
            }

            return Create(template.CompanyField, companyId, groupConfigs);
        }

        public static CompanyGroupConfiguration CreateFilter(string companyId, params GroupConfiguration[] values) => new CompanyGroupConfiguration(null, companyId, values);

        /// <summary>
        /// The column list after Codigo comes from the first entry alone; an empty collection gives
        /// null.
        /// </summary>
        public override string[] GetFields()
        {
            if (!this.Any())
            {
                return null;
            }

            List<string> result = new List<string> { "Codigo" };

            result.AddRange(this.First().GetFields());

            return result.ToArray();
        }

        /// <summary>
        /// Null when index is out of range or the base gives no values; otherwise the company code
        /// goes in front.
        /// </summary>
        public override string[] GetValues(int index, bool quoted)
        {
            if (this.ElementAtOrDefault(index) == null)
            {
                return null;
            }

            string[] values = base.GetValues(index, quoted);

            if (values == null)
            {
                return null;
            }

            List<string> result = new List<string> { BaseConfiguration.ParseValue(CompanyId, quoted) };
            result.AddRange(values);

            return result.ToArray();
        }

        /// <summary>
        /// Unlike CompanyConfiguration.GetKey, the company condition is always included.
        /// </summary>
        public string GetKey(object grupo, string nombre)
        {
            GroupConfiguration config = GetConfig(grupo, nombre);

            if (config == null)
            {
                return null;
            }

            return $"Codigo='{CompanyId?.Replace("'", "''")}' AND {config.GetKey()}";
        }

        public void Replace(string nombre, object valor)
        {
            // Sets Valor on each item the two-key indexer yields for nombre; a null result changes
            // nothing.
            this[nombre, "Valor"]?.ForEach(g => { g.Valor = valor; });
        }
    }
}

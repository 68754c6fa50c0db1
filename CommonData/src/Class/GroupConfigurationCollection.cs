/*
 * A list of group configurations with lookups by group, name and value. The indexers return one of
 * three things: a single member read from the entry matching group and name, the entries of one
 * group (by default as copies with Nombre, Valor and Descripcion cleared), or the entries of one
 * name. They return null rather than an empty collection. GetFields takes the field list from the
 * first entry, and GetValues builds each row against it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExtensionMethods.Clases;
using Shared.Common.Extensions;

namespace CommonData.Class
{
    public class GroupConfigurationCollection : List<GroupConfiguration>
    {
        /// <summary>
        /// A null sequence starts an empty list.
        /// </summary>
        protected GroupConfigurationCollection(IEnumerable<GroupConfiguration> values)
            : base(values ?? new List<GroupConfiguration>())
        {
        }

        public virtual object this[object grupo, string nombre, string fieldSelector = "Valor"]
        {
            get
            {
                // The key "grupo#nombre" is compared case-insensitively, so group 1 with name
                // "Port" matches "1#port". Two entries with the same key make SingleOrDefault
                // throw.
                var config = this.SingleOrDefault(b => string.Equals($"{b.Grupo}#{b.Nombre}", $"{grupo}#{nombre}", StringComparison.CurrentCultureIgnoreCase));
                // No match gives null; otherwise the member named by fieldSelector is read from
                // the matching entry.
                return config == null ? null : config.GetPropValue<object>(fieldSelector);
            }
        }

        public virtual GroupConfigurationCollection this[object grupo, bool clearValues = true]
        {
            get
            {
                // Grupo is kept as text, so the key is compared in that form (a user id 2 finds group
                // "2"). Equals is called on each Grupo, so a null Grupo throws here.
                var confs = this.Where(b => b.Grupo.Equals(BaseConfiguration.ParseValue(grupo)));
                if (clearValues)
                {
                    // The values are cleared on copies of the entries, so the stored ones keep theirs.
                    confs = confs.Select(g => g.IsDbColumn ? GroupConfiguration.CreateWithDbColumn(g.Grupo, g.Nombre, g.Valor, g.Descripcion) : GroupConfiguration.Create(g.Grupo, g.Nombre, g.Valor, g.Descripcion)).ToList();
                    confs.ForEach(g =>
                    {
                        g.Nombre = null;
                        g.Valor = null;
                        g.Descripcion = null;
                    });
                }
                // No matching entries gives null rather than an empty collection.
                return !confs.Any() ? null : new GroupConfigurationCollection(confs);
            }
        }

        public virtual GroupConfigurationCollection this[string nombre, string fieldSelector = "Valor"]
        {
            get
            {
                // Names are matched after trimming and ignoring case, so " Port" finds "port".
                var configs = GetConfig(nombre);
                return !configs.Any() ? null : new GroupConfigurationCollection(configs);
            }
        }

        public bool IsValid => this.GetDuplicates(v => $"{v.Grupo}#{v.Nombre}", StringComparer.InvariantCulture).Any();

        public virtual string[] GetFields()
        {
            // An empty collection returns null; otherwise the first entry's fields serve for every
            // row.
            if (!this.Any())
                return null;
            var field = this.First().GetFields();
            return field.ToArray();
        }

        public virtual string[] GetValues(int index, bool quoted)
        {
            // An index outside the list yields null instead of throwing.
            var config = this.ElementAtOrDefault(index);
            var fields = GetFields();
            return config == null ? null : config.GetValues(quoted, fields);
        }

        public bool ContainsGroup(object group)
        {
            // Groups are compared by value, so boxed numbers or separately built strings with
            // equal values match.
            return this.Any(b => object.Equals(b.Grupo, group));
        }

        public bool ContainsName(string name)
        {
            // Names are compared ordinally and case-sensitively, unlike the name indexer.
            return this.Any(b => b.Nombre == name);
        }

        public bool ContainsGroupName(object group, string name)
        {
            return this.Any(b => object.Equals(b.Grupo, group) && b.Nombre == name);
        }

        public bool ContainsValue(object value)
        {
            // Valor is compared with == on object, which is reference equality. A separately boxed
            // equal number therefore does not match, unlike the by-value Grupo checks.
            return this.Any(b => b.Valor == value);
        }

        public bool ContainsGroupNameValue(object group, string name, object value)
        {
            return this.Any(b => object.Equals(b.Grupo, group) && b.Nombre == name && b.Valor == value);
        }

        public GroupConfiguration GetConfig(object grupo, string nombre)
        {
            // Compares Grupo by value; a null Nombre or argument throws on Trim.
            return this.SingleOrDefault(g => object.Equals(g.Grupo, grupo) && g.Nombre.Trim() == nombre.Trim());
        }

        public virtual IEnumerable<GroupConfiguration> GetConfig(string nombre)
        {
            return this.Where(b => string.Equals(b.Nombre.Trim(), nombre.Trim(), StringComparison.CurrentCultureIgnoreCase)).ToList();
        }
    }
}

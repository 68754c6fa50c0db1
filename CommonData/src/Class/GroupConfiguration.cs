/*
 * Extends the base name and value configuration with a group key, which is parsed when the entry
 * is built. The static factories set whether the entry is a database column and where its value
 * comes from: given directly, or read from a template by name. GetFields, GetValues and GetKey put
 * the group in front of the base fields, values and key, which the collection and the query
 * builders then use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CommonData.Class
{
    public class GroupConfiguration : BaseConfiguration
    {
        private object grupo;

        protected GroupConfiguration(object grupo, string nombre, object valor, string descripcion, bool isDbColumn)
                : base(nombre, valor, descripcion, isDbColumn)
        {
            // Grupo goes through the base ParseValue, the same conversion the collection applies
            // to a group key before comparing.
            this.grupo = ParseValue(grupo);
        }

        [Description("grupo")]
        public object Grupo => grupo;

        /// <summary>
        /// The factories differ only in the isDbColumn flag and in whether Valor is passed in or
        /// read from a template by nombre. The query-filter factories take a string value and no
        /// description.
        /// </summary>
        public static GroupConfiguration Create(object grupo, string nombre, object valor, string descripcion = null)
        {
            return new GroupConfiguration(grupo, nombre, valor, descripcion, false);
        }

        public static GroupConfiguration CreateWithDbColumn(object grupo, string nombre, object valor, string descripcion = null)
        {
            return new GroupConfiguration(grupo, nombre, valor, descripcion, true);
        }

        public static GroupConfiguration Create(object grupo, string nombre, CompanyGroupConfiguration template, string descripcion = null)
        {
            return new GroupConfiguration(grupo, nombre, template[nombre, "Valor"], descripcion, false);
        }

        public static GroupConfiguration CreateWithDbColumn(object grupo, string nombre, CompanyGroupConfiguration template, string descripcion = null)
        {
            return new GroupConfiguration(grupo, nombre, template[nombre, "Valor"], descripcion, true);
        }

        public static GroupConfiguration CreateQueryFilter(object grupo, string nombre, string valor)
        {
            return new GroupConfiguration(grupo, nombre, valor, null, false);
        }

        public static GroupConfiguration CreateQueryFilterWithDbColumn(object grupo, string nombre, string valor)
        {
            return new GroupConfiguration(grupo, nombre, valor, null, true);
        }

        public override string[] GetFields()
        {
            // Grupo leads the field list, matching the position in which GetValues puts the group
            // value.
            var list = new List<string> { nameof(Grupo) };
            list.AddRange(base.GetFields());
            return list.ToArray();
        }

        public override string[] GetValues(bool quoted, string[] fields)
        {
            var values = base.GetValues(quoted, fields);
            // An empty base result returns null, not an empty array.
            if (values.Length == 0) return null;
            var list = new List<string>();
            // A database-column entry puts its Valor where Grupo would go. Otherwise Grupo comes
            // first when no fields are given or "Grupo" is among them in any case, and is left out
            // when it is not.
            if (IsDbColumn)
            {
                list.Add(ParseValue(Valor, quoted));
            }
            else if (fields != null && fields.Any())
            {
                if (fields.Any(f => f.Equals(nameof(Grupo), StringComparison.InvariantCultureIgnoreCase)))
                {
                    list.Add(ParseValue(Grupo, quoted));
                }
            }
            else
            {
                list.AddRange(new[] { ParseValue(Grupo, quoted) });
            }
            list.AddRange(values);
            return list.ToArray();
        }

        public override string GetKey()
        {
            // For example, Grupo 2 yields "Grupo='2' AND " followed by the base key.
            return $"Grupo='{Grupo}' AND {base.GetKey()}";
        }
    }
}

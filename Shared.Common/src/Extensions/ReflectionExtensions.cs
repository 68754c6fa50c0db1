using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace Shared.Common.Extensions
{
    public static class ReflectionExtensions
    {
        /// <summary>
        /// The stack of the exception, or, when it is null, the current stack less its first
        /// skipFrames frames, this method's own counted: 1 starts at the caller.
        /// </summary>
        public static string GetStackTrace(this Exception exception, int skipFrames)
        {
            var trace = exception != null ? new StackTrace(exception, true) : new StackTrace(skipFrames, true);
            return trace.ToString();
        }

        /// <summary>
        /// The type, its base classes up to object, then the interfaces it implements.
        /// </summary>
        public static IEnumerable<Type> GetInheritanceHierarchy(this Type type)
        {
            var hierarchy = new List<Type>();
            for (var current = type; current != null; current = current.BaseType)
                hierarchy.Add(current);
            hierarchy.AddRange(type.GetInterfaces());
            return hierarchy;
        }

        /// <summary>
        /// The public constants (const fields) a type declares or inherits.
        /// </summary>
        public static IEnumerable<FieldInfo> GetConstants(this Type type) =>
            type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(field => field.IsLiteral && !field.IsInitOnly);

        /// <summary>
        /// The type's name as written in C#, with its generic arguments, for example List<String>.
        /// </summary>
        public static string ToTypeString(this Type type)
        {
            if (type == null) return null;
            if (!type.IsGenericType) return type.Name;
            var name = type.Name.Substring(0, type.Name.IndexOf('`'));
            return name + "<" + string.Join(",", type.GetGenericArguments().Select(t => t.ToTypeString())) + ">";
        }

        /// <summary>
        /// The entry program's name, then " - Type.Method" of the first frame after the frames of
        /// the method named nextTo, when there is one, e.g. "ZallaTec - BD.DbSettings.Connect".
        /// </summary>
        public static string GetApplicationName(string nextTo)
        {
            string name = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Name;
            bool found = false;
            foreach (var frame in new StackTrace().GetFrames())
            {
                MethodBase method = frame.GetMethod();
                if (method.Name == nextTo)
                {
                    found = true;
                }
                else if (found)
                {
                    return name + " - " + method.ReflectedType?.FullName + "." + method.Name;
                }
            }
            return name;
        }
    }
}

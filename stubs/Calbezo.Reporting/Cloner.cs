// Stand-in for the maker's reporting library: deep copies of designs and data series, for
// GraphDesign.Copy and Lines.Copy (a printed graph is a copy of the one on screen).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Calbezo.Reporting
{
    internal static class Cloner
    {
        private sealed class IdentityComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }

        private static readonly System.Reflection.MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Copies the library's own objects, their lists and arrays; anything else (fonts,
        /// tags, handlers, the graph a design belongs to) is shared with the copy.
        /// </summary>
        public static T Clone<T>(T source)
        {
            return (T)Copy(source, new Dictionary<object, object>(new IdentityComparer()));
        }

        private static object Copy(object source, Dictionary<object, object> copies)
        {
            if (source == null)
            {
                return null;
            }
            Type type = source.GetType();
            if (type.IsValueType || source is string || source is Delegate || source is Graphs.Graph)
            {
                return source;
            }
            object copy;
            if (copies.TryGetValue(source, out copy))
            {
                return copy;
            }
            if (source is Array)
            {
                Array array = (Array)((Array)source).Clone();
                copies[source] = array;
                for (int i = 0; i < array.Length; i++)
                {
                    array.SetValue(Copy(array.GetValue(i), copies), i);
                }
                return array;
            }
            bool own = type.Namespace != null && type.Namespace.StartsWith("Calbezo.Reporting");
            bool list = source is ArrayList || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>));
            if (!own && !list)
            {
                return source;
            }
            copy = memberwiseClone.Invoke(source, null);
            copies[source] = copy;
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (System.Reflection.FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(copy, Copy(field.GetValue(source), copies));
                }
            }
            return copy;
        }
    }
}

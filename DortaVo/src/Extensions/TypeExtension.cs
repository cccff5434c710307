using System;
using System.Collections.Generic;

namespace DortaVo.Extensions
{
    public static class TypeExtension
    {
        private static readonly Dictionary<Type, string> Keywords = new Dictionary<Type, string>
        {
            {typeof(bool), "bool"}, {typeof(byte), "byte"}, {typeof(sbyte), "sbyte"}, {typeof(char), "char"},
            {typeof(short), "short"}, {typeof(ushort), "ushort"}, {typeof(int), "int"}, {typeof(uint), "uint"},
            {typeof(long), "long"}, {typeof(ulong), "ulong"}, {typeof(float), "float"}, {typeof(double), "double"},
            {typeof(decimal), "decimal"}, {typeof(string), "string"}, {typeof(object), "object"}
        };

        /// <summary>
        /// The C# keyword of a built-in type (int, string...), else the type's Name.
        /// </summary>
        public static string KeywordOrName(this Type type) => Keywords.TryGetValue(type, out var keyword) ? keyword : type.Name;

        /// <summary>
        /// True when a value of this type can be assigned to <paramref name="other"/>: the same
        /// type, a base class or an implemented interface.
        /// </summary>
        public static bool IsSubTypeOf(this Type type, Type other) => other.IsAssignableFrom(type);

        /// <summary>
        /// True when the type can hold null: reference types and Nullable&lt;T&gt;.
        /// </summary>
        public static bool IsNullableType(this Type type) => !type.IsValueType || Nullable.GetUnderlyingType(type) != null;
    }
}

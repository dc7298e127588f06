using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace TortaTec.Common
{
    public static class Extensions
    {
        /// <summary>
        /// 深拷贝：逐字段复制，所引用的对象、数组也各复制一份（同一对象只复制一次）；事件的订阅不复制
        /// </summary>
        public static T DeepCopy<T>(T obj)
        {
            // The reference comparer maps each source object to exactly one copy even when Equals
            // is overridden, and it lets cycles end.
            return (T)Copy(obj, new Dictionary<object, object>(new ReferenceComparer()));
        }

        private static object Copy(object obj, Dictionary<object, object> copies)
        {
            // Strings, types, primitives, enums and decimals are returned as they are.
            if (obj == null || obj is string || obj is Type || obj.GetType().IsPrimitive || obj.GetType().IsEnum || obj is decimal)
            {
                return obj;
            }
            if (copies.TryGetValue(obj, out var done))
            {
                return done;
            }
            var type = obj.GetType();
            if (obj is Array array)
            {
                var arrayCopy = (Array)array.Clone();
                // Recorded before the elements are copied, so an array that contains itself ends.
                copies[obj] = arrayCopy;
                // Arrays of primitive elements are complete after Clone; all other arrays copy
                // each element.
                if (!type.GetElementType().IsPrimitive)
                {
                    for (var i = 0; i < array.Length; i++)
                    {
                        arrayCopy.SetValue(Copy(array.GetValue(i), copies), i);
                    }
                }
                return arrayCopy;
            }
            // No constructor runs. Every field, including private fields of base classes reached
            // through BaseType, is set below.
            var copy = FormatterServices.GetUninitializedObject(type);
            copies[obj] = copy;
            for (var t = type; t != null; t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Delegate fields, including event backing fields, become null.
                    var value = typeof(Delegate).IsAssignableFrom(field.FieldType) ? null : Copy(field.GetValue(obj), copies);
                    field.SetValue(copy, value);
                }
            }
            return copy;
        }

        private class ReferenceComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) => ReferenceEquals(x, y);

            public int GetHashCode(object obj) => RuntimeHelpers.GetHashCode(obj);
        }
    }
}

/*
 * Extension helpers for sequences and lists: random shuffling and picking, predicate-based index
 * lookup, order-sensitive sequence comparison, simple paging, and converting objects to a
 * DataTable. Each method works on its own, with no shared state among them. The random helpers
 * take indexes from UniqueRandom.Next, and the predicate helpers signal "no match" by throwing
 * PredicateException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace DortaVo.Extensions
{
    public static class EnumerableExtension
    {
        /// <summary>
        /// Moves each element from the list into a temporary list in picked order, then copies them
        /// back, so the caller's list instance is reordered in place. An empty list stays empty.
        /// </summary>
        public static void Shuffle<T>(this List<T> list)
        {
            List<T> shuffled = new List<T>();
            while (list.Count > 0)
            {
                int index = UniqueRandom.Next(list.Count);
                shuffled.Add(list[index]);
                list.RemoveAt(index);
            }
            list.AddRange(shuffled);
        }

        public static T GetRandomElement<T>(this IEnumerable<T> enumerable)
        {
            // Reuses the sequence when it is already an array, so it isn't copied a second time.
            var array = enumerable as T[] ?? enumerable.ToArray();
            return array.ElementAt(UniqueRandom.Next(array.Length));
        }

        /// <summary>
        /// Picks only from elements that match the predicate, and throws PredicateException when
        /// none match.
        /// </summary>
        public static T GetRandomElement<T>(this IEnumerable<T> enumerable, Func<T, bool> predicate)
        {
            List<T> list = enumerable.Where(predicate).ToList();
            if (list.Count == 0)
                throw new PredicateException();
            return list.GetRandomElement();
        }

        /// <summary>
        /// Returns the zero-based index of the first match. If nothing matches, it returns -1 when
        /// minusAsNothing is set and throws PredicateException otherwise.
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> enumerable, Func<T, bool> predicate,
            bool minusAsNothing = false)
        {
            List<T> list = enumerable.ToList();
            for (int i = 0; i < list.Count; i++)
            {
                if (predicate(list[i]))
                    return i;
            }
            if (minusAsNothing)
                return -1;
            throw new PredicateException();
        }

        public static DataTable ToDataTable<T>(this IEnumerable<T> enumerable, string name = "DataTable",
            Func<PropertyInfo, bool> filter = null) => ToDataTable(enumerable, typeof(T), name, filter);

        /// <summary>
        /// Builds one column per public property of type, narrowed by filter if given, then adds
        /// one row per entity.
        /// </summary>
        public static DataTable ToDataTable(this IEnumerable enumerable, Type type, string name = "DataTable",
            Func<PropertyInfo, bool> filter = null)
        {
            var table = new DataTable(name);
            PropertyInfo[] properties = type.GetProperties();
            if (filter != null)
                properties = properties.Where(filter).ToArray();
            foreach (PropertyInfo property in properties)
            {
                Type propType = property.PropertyType;
                // A nullable property type maps to its underlying type, so an int? property gives an
                // int column. Other generic types, such as List<int>, keep their own type.
                if (propType.IsGenericType && propType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    propType = propType.GetGenericArguments()[0];
                table.Columns.Add(property.Name, propType);
            }
            foreach (object entity in enumerable)
            {
                DataRow row = table.NewRow();
                row.BeginEdit();
                foreach (PropertyInfo info in properties)
                {
                    // A null value is left unassigned, so that cell keeps its default DBNull.
                    if (info.GetValue(entity, null) != null)
                        row[info.Name] = info.GetValue(entity, null);
                }
                row.EndEdit();
                table.Rows.Add(row);
            }
            // Marks the added rows as Unchanged, so the table starts with no pending changes.
            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// Collects every matching index in ascending order, for example [1, 4] for x =&gt; x &gt;
        /// 2 over {1, 3, 2, 0, 5}.
        /// </summary>
        public static IEnumerable<int> Indexes<T>(this IEnumerable<T> list, Func<T, bool> predicate)
        {
            List<int> indxs = new List<int>();
            T[] array = list as T[] ?? list.ToArray();
            for (int i = 0; i < array.Length; i++)
            {
                if (predicate(array[i]))
                    indxs.Add(i);
            }
            return indxs;
        }

        /// <summary>
        /// Is true only when both sequences have the same length and equal elements at each
        /// position. Two empty sequences count as equal.
        /// </summary>
        public static bool Exact<T>(this IEnumerable<T> enumerable, IEnumerable<T> other)
        {
            T[] tArray = enumerable.ToArray();
            T[] otherArray = other.ToArray();
            if (tArray.Length != otherArray.Length)
                return false;
            return !tArray.Where((t,
                i) => !EqualityComparer<T>.Default.Equals(t, otherArray[i])).Any();
        }

        public static bool Exact<T>(this IEnumerable<T> enumerable, IEnumerable<T> other,
            IEqualityComparer<T> comparer)
        {
            T[] tArray = enumerable.ToArray();
            T[] otherArray = other.ToArray();
            if (tArray.Length != otherArray.Length)
                return false;
            return !tArray.Where((t, i) => !comparer.Equals(t, otherArray[i])).Any();
        }

        /// <summary>
        /// Checks whether other is a prefix of this sequence, so an empty other is always a match.
        /// The length check keeps tArray[i] in range.
        /// </summary>
        public static bool StartWith<T>(this IEnumerable<T> enumerable, IEnumerable<T> other)
        {
            T[] tArray = enumerable.ToArray();
            T[] otherArray = other.ToArray();
            if (otherArray.Length > tArray.Length)
                return false;
            return !otherArray.Where((t, i) => !EqualityComparer<T>.Default.Equals(t, tArray[i])).Any();
        }

        /// <summary>
        /// Page numbers start at zero. With 10 elements per page, page 2 skips 20 and yields
        /// elements 20 to 29.
        /// </summary>
        public static IEnumerable<T> SimplePagination<T>(this IEnumerable<T> enumerable, int pageElementsCount,
            int pageNumber = 0)
            => enumerable.Skip(pageElementsCount * pageNumber).Take(pageElementsCount);

        public static void ForEach<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            foreach (T variable in enumerable)
            {
                action.Invoke(variable);
            }
        }
    }
}

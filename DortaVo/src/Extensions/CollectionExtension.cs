/*
 * Extension helpers that remove elements by predicate, read typed values from a
 * NameValueCollection with a fallback, and move an element of an ObservableCollection by value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DortaVo.Extensions
{
    public static class CollectionExtension
    {
        public static void Remove<T>(this ICollection<T> collection, Func<T, bool> predicate)
        {
            // Matches are copied to a list first so the collection is not modified while the Where
            // query is still enumerating it.
            foreach (var element in collection.Where(predicate).ToList())
                collection.Remove(element);
        }

        public static T Get<T>(this NameValueCollection collection, string key, T defaultValue = default(T))
        {
            T val;
            // The default is returned both when the key is absent and when the conversion fails.
            return collection.ContainsKey(key) && Wololo.TryConvert(collection.Get(key), out val) ? val : defaultValue;
        }

        public static bool ContainsKey(this NameValueCollection collection, string key)
        {
            return collection.AllKeys.Contains(key);
        }
        

        public static void Move<T>(this ObservableCollection<T> collection, T element, int newIndex)
        {
            var index = collection.IndexOf(arg => arg.Equals(element), true);
            if (index == -1)
                return;
            collection.Move(index, newIndex);
        }
    }
}

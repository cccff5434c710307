using System;
using System.Collections.Generic;

namespace DortaVo.Extensions
{
    public static class DictionaryExtension
    {
        /// <summary>
        /// AddOrUpdate value in the dictionary
        /// </summary>
        /// <param name="dictionary">Target dictionary</param>
        /// <param name="key">Adding key value</param>
        /// <param name="value">Adding value</param>
        /// <returns><para>true if it's an update</para><para>false if it's an addition</para></returns>
        public static bool AddOrUpdate<T, U>(this IDictionary<T, U> dictionary, T key, U value)
        {
            // Uses the dictionary's own key comparer. With a case-insensitive comparer, "A"
            // updates an existing "a" entry and the stored key stays "a".
            if (dictionary.ContainsKey(key))
            {
                dictionary[key] = value;
                return true;
            }
            dictionary.Add(key, value);
            return false;
        }

        public static bool AddOrUpdate<T, U>(this IDictionary<T, U> dictionary, KeyValuePair<T, U> pair)
        {
            return AddOrUpdate(dictionary, pair.Key, pair.Value);
        }

        public static bool AddOrUpdate<T, U>(this IDictionary<T, U> dictionary, Tuple<T, U> tuple)
        {
            // A null tuple throws NullReferenceException when Item1 is read.
            return AddOrUpdate(dictionary, tuple.Item1, tuple.Item2);
        }
    }
}

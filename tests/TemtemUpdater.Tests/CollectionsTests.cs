/*
 * Exercises the DortaVo collection extensions and UniqueRandom in two passes. The first test
 * checks each helper on input where it succeeds. The second checks misses, mismatches, unparsable
 * values and the bounds of the random helpers. Each assertion builds its own small collection, so
 * the two tests share no data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using DortaVo;
using DortaVo.Extensions;
using Xunit;

namespace TemtemUpdater.Tests
{
    public class CollectionsTests
    {
        [Fact]
        public void CollectionHelpersAndRandom()
        {
            var list = Enumerable.Range(1, 20).ToList();
            // Shuffle reorders in place. The test expects the 20 elements to come out in a
            // different order and, once sorted, to give 1..20 again, so nothing was lost or
            // duplicated.
            list.Shuffle();
            Assert.NotEqual(Enumerable.Range(1, 20), list);
            Assert.Equal(Enumerable.Range(1, 20), list.OrderBy(i => i));
            Assert.Contains(list.GetRandomElement(), list);
            Assert.Equal(4, list.GetRandomElement(i => i == 4));
            Assert.Equal(2, new[] { 5, 6, 7 }.IndexOf(i => i == 7));
            // Indexes returns the positions, not the values, of the matches: the odd values 1 and
            // 3 sit at 0 and 2.
            Assert.Equal(new[] { 0, 2 }, new[] { 1, 2, 3 }.Indexes(i => i % 2 == 1));
            Assert.True(new[] { 1, 2 }.Exact(new List<int> { 1, 2 }));
            Assert.True(new[] { "a", "b" }.Exact(new[] { "A", "B" }, StringComparer.OrdinalIgnoreCase));
            Assert.True(new[] { 1, 2, 3 }.StartWith(new[] { 1, 2 }));
            // Page 1 of size 10 skips the first page, so 0..24 yields 10..19.
            Assert.Equal(Enumerable.Range(10, 10), Enumerable.Range(0, 25).SimplePagination(10, 1));
            var sum = 0;
            new[] { 1, 2, 3 }.ForEach(i => sum += i);
            Assert.Equal(6, sum);

            ICollection<int> numbers = new List<int> { 1, 2, 3, 4 };
            // Remove with a predicate drops every match from the ICollection in place.
            numbers.Remove(i => i % 2 == 0);
            Assert.Equal(new[] { 1, 3 }, numbers);
            var settings = new NameValueCollection { { "port", "8080" } };
            // The default's type, int, picks the conversion of the stored "8080".
            Assert.Equal(8080, settings.Get("port", 0));
            var observable = new ObservableCollection<string> { "a", "b", "c" };
            observable.Move("c", 0);
            Assert.Equal(new[] { "c", "a", "b" }, observable);

            var dictionary = new Dictionary<string, int>();
            // AddOrUpdate returns false when the key is new and true when it replaced an existing
            // value.
            Assert.False(dictionary.AddOrUpdate("a", 1));
            Assert.True(dictionary.AddOrUpdate(new KeyValuePair<string, int>("a", 2)));
            Assert.Equal(2, dictionary["a"]);

            // The upper bound is excluded, so only 3 or 4 may come out.
            Assert.InRange(UniqueRandom.Next(3, 5), 3, 4);
            Assert.InRange(UniqueRandom.Next(2), 0, 1);
        }

        [Fact]
        public void CollectionHelpers_MissesAndDefaults()
        {
            // A predicate with no match throws PredicateException, unless IndexOf is given true,
            // which yields -1 instead.
            Assert.Throws<PredicateException>(() => new[] { 1, 2 }.GetRandomElement(i => i > 5));
            Assert.Throws<PredicateException>(() => new[] { 1, 2 }.IndexOf(i => i > 5));
            Assert.Equal(-1, new[] { 1, 2 }.IndexOf(i => i > 5, true));
            Assert.False(new[] { 1, 2 }.Exact(new[] { 1, 2, 3 }));
            Assert.False(new[] { 1, 2 }.Exact(new[] { 1, 3 }));
            Assert.False(new[] { "a", "b" }.Exact(new[] { "A", "C" }, StringComparer.OrdinalIgnoreCase));
            Assert.False(new[] { 1 }.StartWith(new[] { 1, 2 }));
            Assert.False(new[] { 1, 2, 3 }.StartWith(new[] { 1, 3 }));
            Assert.True(new[] { 1 }.StartWith(new int[0]));

            var settings = new NameValueCollection { { "port", "eighty" } };
            // "eighty" does not parse as int, so the given default 80 comes back. "Port" finds the
            // same entry because NameValueCollection keys ignore case by default, and with no
            // default given the result is 0.
            Assert.Equal(80, settings.Get("port", 80));
            Assert.Equal(0, settings.Get<int>("Port"));
            var observable = new ObservableCollection<string> { "a" };
            // Moving an item that is not in the collection leaves the collection unchanged.
            observable.Move("z", 0);
            Assert.Equal(new[] { "a" }, observable);

            // The argument acts as a probability: 0 gives false and 1 gives true.
            Assert.False(UniqueRandom.NextBool(0));
            Assert.True(UniqueRandom.NextBool(1));
        }
    }
}

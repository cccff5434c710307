/*
 * Tests the string and char extension helpers: marker-based slicing, case and SQL adjustments,
 * repetition, indentation, fixed-length splitting, formatting, containment and removal. A second
 * test covers absent markers, null input and invalid arguments.
 */
using System;
using System.IO;
using System.Linq;
using DortaVo.Extensions;
using Xunit;

namespace TemtemUpdater.Tests
{
    public class StringExtensionTests
    {
        [Fact]
        public void StringHelpers()
        {
            Assert.Equal("a", "a=b=c".Before("="));
            Assert.Equal("b=c", "a=b=c".After("="));
            Assert.Equal("c", "a=b=c".AfterLast("="));
            Assert.Equal("x", "[x]".Between("[", "]"));
            Assert.Equal("value", "key=value".RemoveBeforeEndOf("="));
            Assert.Equal("key", "key=value".RemoveAtStartOf("="));
            // Unlike Before and After, which give null when the marker is missing, these two
            // return the input unchanged.
            Assert.Equal("plain", "plain".RemoveBeforeEndOf("=="));
            Assert.Equal("plain", "plain".RemoveAtStartOf("=="));
            // A space is expected before each capital that follows a lower-case letter here, while
            // the run of capitals in XMLFile gets none.
            Assert.Equal("my Value X", "myValueX".CamelCaseToSpace());
            Assert.Equal("it''s", "it's".AdaptStringToSql());
            Assert.Equal("ababab", "ab".Repeat(3));
            Assert.Equal("\t\tx", "x".Indent(2));
            Assert.Equal("--x", "x".Indent(2, "-"));
            // The trailing chunk shorter than the length, g here, is dropped, as is all of "ab" at
            // length 3.
            Assert.Equal(new[] { "abc", "def" }, "abcdefg".SplitInLength(3));
            Assert.Equal("a-b", new[] { "a", "b" }.StringJoin("-"));
            Assert.Equal("2 x", "{0} {1}".ExecFormat(2, "x"));
            Assert.Equal("fallback", " ".Default("fallback"));
            // ContainsOrNull ignores case and treats a null search text as found; the CS variant
            // compares case-sensitively.
            Assert.True("Hello".ContainsOrNull("ELL"));
            Assert.False("Hello".ContainsOrNullCS("ELL"));
            Assert.True("TeSt".Contains("test", StringComparison.OrdinalIgnoreCase));
            Assert.Equal("bnn", "banana".Remove("a"));
            // The stream is expected to read back through a StreamReader's default encoding with
            // the accented letters intact.
            using (var reader = new StreamReader("été".ToStream()))
                Assert.Equal("été", reader.ReadToEnd());

            Assert.True('F'.IsHexa());
            Assert.False('g'.IsHexa());
            // 233 is the UTF-16 code of é.
            Assert.Equal(233, 'é'.ToInt());
            Assert.True('a'.IsLower() && 'A'.IsUpper() && '7'.IsNumber());
            Assert.Equal('A', 'a'.ToUpper());
        }

        [Fact]
        public void StringHelpers_MissingMarkersNullsAndLeftovers()
        {
            Assert.Null("abc".Before("="));
            Assert.Null("abc".After("="));
            Assert.Equal(string.Empty, "abc".Before(string.Empty));
            Assert.Null("[ ".Between("[", "]"));
            Assert.Equal("XMLFile", "XMLFile".CamelCaseToSpace());
            Assert.Null(((string)null).AdaptStringToSql());
            Assert.Empty("ab".SplitInLength(3));
            Assert.Equal(new[] { "bb" }, "aabbcc".SplitInLength(2, s => s == "bb").ToArray());
            Assert.Throws<DivideByZeroException>(() => "ab".SplitInLength(0).ToList());
            Assert.True(((string)null).IsNullOrWhiteSpace());
            Assert.False(((string)null).IsWhiteSpace());
            Assert.True(" ".IsWhiteSpace());
            Assert.True("Hello".ContainsOrNull(null));
            Assert.Throws<FormatException>(() => "{1}".ExecFormat("only one"));
            Assert.Throws<ArgumentException>(() => "abc".Remove(string.Empty));
        }
    }
}

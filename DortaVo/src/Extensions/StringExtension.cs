using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DortaVo.Extensions
{
    public static class StringExtension
    {
        public static bool ContainsOrNull(this string src, string toCompare)
        {
            // Returns true when toCompare is null or empty; otherwise does a case-insensitive
            // containment test. src must then be non-null.
            return string.IsNullOrEmpty(toCompare) || src.ToLower().Contains(toCompare.ToLower());
        }

        #region Format

        public static string Indent(this string s, int level, string indentString = null)
        {
            var indent = string.Empty;
            // A null or empty indentString means one tab per level. A level of 0 or less returns s
            // unchanged, e.g. "x".Indent(2) -> "\t\tx".
            for (var i = 0; i < level; i++)
            {
                indent += !string.IsNullOrEmpty(indentString) ? indentString : "\t";
            }
            return indent + s;
        }

        public static string Repeat(this string s, int count = 1)
        {
            var result = string.Empty;
            // A count of 0 or less gives an empty string, e.g. "ab".Repeat(3) -> "ababab".
            for (var i = 0; i < count; i++)
            {
                result += s;
            }
            return result;
        }

        public static string AdaptStringToSql(this string toAdapt)
        {
            if (toAdapt == null)
                return null;
            // Doubles every single quote, e.g. it's -> it''s.
            for (var i = 0; i < toAdapt.Length; i++)
            {
                if (toAdapt[i] != '\'') continue;
                toAdapt = toAdapt.Insert(i, "'");
                // Steps past the quote just inserted; without this the loop would keep doubling
                // the same quote.
                i++;
            }
            return toAdapt;
        }
        #endregion

        #region Cut Strings

        public static string Before(this String @string, String after)
        {
            // Returns the text before the first ordinal match, or null when there is none. An
            // empty marker gives an empty string.
            var pos = @string.IndexOf(after, StringComparison.Ordinal);
            if (pos >= 0)
                return @string.Substring(0, pos);
            return null;
        }

        public static string After(this String @string, String before)
        {
            // Returns the text after the first ordinal match, e.g. "a=b=c".After("=") -> "b=c".
            // Null when there is no match.
            var pos = @string.IndexOf(before, StringComparison.Ordinal);
            if (pos >= 0)
                return @string.Substring(pos + before.Length, @string.Length - pos - before.Length);
            return null;
        }

        public static string AfterLast(this String @string, String before)
        {
            // Same as After, but from the last match, e.g. "a=b=c" -> "c".
            var pos = @string.LastIndexOf(before, StringComparison.Ordinal);
            if (pos >= 0)
                return @string.Substring(pos + before.Length, @string.Length - pos - before.Length);
            return null;
        }

        public static string Between(this String @string, String after, String before)
        {
            // The first argument is the opening marker and the second the closing one, e.g.
            // "[x]".Between("[", "]") -> "x". Returns null when the opening marker is missing or
            // only whitespace follows it.
            var retour = After(@string, after);
            if (string.IsNullOrWhiteSpace(retour))
                return null;
            return Before(retour, before);
        }

        /// <summary>
        /// Check if a string contains another, doesn't compare if searched is null or whitespace
        /// </summary>
        /// <param name="str"></param>
        /// <param name="searched"></param>
        /// <returns></returns>
        public static bool ContainsOrNullCS(this string str, string searched)
        {
            // Ordinal and case-sensitive, unlike ContainsOrNull.
            return string.IsNullOrWhiteSpace(searched) || str.Contains(searched);
        }

        #endregion

        #region Cut Strings 2.0

        public static string CamelCaseToSpace(this string str)
        {
            if (str == null) return null;
            var retour = str;
            // Inserts a space where a lower-case letter is followed by an upper-case one:
            // "myValueX" -> "my Value X". Runs of capitals stay together, so "XMLFile" is
            // unchanged.
            for (var i = 0; i < retour.Length - 1; i++)
                if (retour[i].IsLower() && retour[i + 1].IsUpper())
                    retour = retour.Insert(i + 1, " ");
            return retour;
        }

        public static string RemoveBeforeEndOf(this string baseString, string limiter)
        {
            // Drops everything up to and including the first match, e.g. "key=value" with "=" ->
            // "value". Without a match nothing is dropped.
            var pos = baseString.IndexOf(limiter, StringComparison.InvariantCulture);
            if (pos < 0) return baseString;
            return baseString.Skip(pos + limiter.Length).Aggregate(String.Empty, (current, c) => current + c);
        }

        public static string RemoveAtStartOf(this string baseString, string limiter)
        {
            // Keeps only the text before the first match, e.g. "key=value" with "=" -> "key".
            // Without a match the whole text is kept.
            var pos = baseString.IndexOf(limiter, StringComparison.InvariantCulture);
            if (pos < 0) return baseString;
            return baseString.Take(pos).Aggregate(String.Empty, (current, c) => current + c);
        }
        #endregion

        #region IsNull()/IsWhiteSpace()/Default()

        /// <summary>
        /// Shortcut for string.IsNullOrWhiteSpace
        /// </summary>
        /// <param name="string"></param>
        /// <returns></returns>
        public static bool IsNullOrWhiteSpace(this string @string)
        {
            return string.IsNullOrWhiteSpace(@string);
        }

        /// <summary>
        /// Exact same as IsNullOrWhiteSpace(), but can be used with <para/> var toTest = null; test.IsWhiteSpace()
        /// </summary>
        /// <param name="string"></param>
        /// <returns></returns>
        public static bool IsWhiteSpace(this string @string)
        {
            // Returns false for null, unlike IsNullOrWhiteSpace.
            return @string != null && string.IsNullOrWhiteSpace(@string);
        }


        /// <summary>
        /// Set a default value if current value is null or WhiteSpace
        /// </summary>
        /// <param name="string">Value to test</param>
        /// <param name="defaultValue">Default value to set</param>
        /// <returns>Default string if <see cref="string"/> is null or WhiteSpace</returns>
        public static string Default(this string @string, string defaultValue)
        {
            return (IsNullOrWhiteSpace(@string)) ? defaultValue : @string;
        }
        #endregion

        public static Stream ToStream(this string s)
        {
            // StreamWriter writes UTF-8 without a BOM. The writer is not disposed, because that
            // would also close the returned stream.
            var stream = new MemoryStream();
            var streamWriter = new StreamWriter(stream);
            streamWriter.Write(s);
            streamWriter.Flush();
            // Rewound so that readers start at the first byte.
            stream.Position = 0;
            return stream;
        }

        public static IEnumerable<string> SplitInLength(this string @string, int length, Func<string, bool> predicate = null)
        {
            // A trailing piece shorter than length is dropped, e.g. "abcdefg" with 3 -> "abc",
            // "def". The predicate filters whole pieces. A length of 0 throws
            // DivideByZeroException.
            return predicate != null
                ? Enumerable.Range(0, @string.Length / length).Select(i => @string.Substring(i * length, length)).Where(predicate)
                : Enumerable.Range(0, @string.Length / length).Select(i => @string.Substring(i * length, length));
        }

        public static string StringJoin(this IEnumerable<string> strings, string separator)
        {
            return String.Join(separator, strings);
        }

        public static string ExecFormat(this String @string, params object[] args)
        {
            // Throws FormatException when a placeholder refers to an index beyond args.
            return String.Format(@string, args);
        }

        public static string FormatString(this object o, string format)
        {
            return ReflectiveFormat.Exec(format, o, true);
        }

        /// <summary>
        /// Is this string contains another string ? Given a result comparison
        /// </summary>
        /// <param name="str"></param>
        /// <param name="value"></param>
        /// <param name="comparison"></param>
        /// <example>
        /// TEST
        /// 
        /// Contains("TEST", StringComparison.Ordinal) // true
        /// Contains("TeSt", StringComparison.Ordinal) // false
        /// Contains("TeSt", StringComparison.OrdinalIgnoreCase) // true
        /// </example>
        /// <returns></returns>
        public static bool Contains(this string str, string value, StringComparison comparison)
        {
            // A null value throws ArgumentNullException. An empty value returns true, since
            // IndexOf gives 0.
            return str.IndexOf(value, comparison) >= 0;
        }

        /// <summary>
        /// Remove every occurences of string in the given string
        /// </summary>
        /// <param name="s"></param>
        /// <param name="string"></param>
        /// <returns></returns>
        public static string Remove(this string s, string @string)
        {
            // An empty @string makes Replace throw ArgumentException.
            return s.Replace(@string, string.Empty);
        }
    }
}

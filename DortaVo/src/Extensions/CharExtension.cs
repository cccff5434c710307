/*
 * Char extension methods that forward to System.Char, plus a hexadecimal-digit test and a
 * conversion to a numeric code.
 */
using System;

namespace DortaVo.Extensions
{
    public static class CharExtension
    {
        public static bool IsLower(this char c)
        {
            return Char.IsLower(c);
        }

        public static bool IsUpper(this char c)
        {
            return Char.IsUpper(c);
        }

        public static bool IsNumber(this char c)
        {
            return Char.IsNumber(c);
        }

        public static char ToLower(this char c)
        {
            return Char.ToLower(c);
        }

        public static char ToUpper(this char c)
        {
            return Char.ToUpper(c);
        }

        public static bool IsHexa(this char c)
        {
            // Lowering first lets 'A'-'F' pass the same range check as 'a'-'f', while digits are
            // accepted through IsNumber instead.
            var low = c.ToLower();
            return c.IsNumber() || low >= 'a' && low <= 'f';
        }

        /// <summary>
        /// Return the ASCII value of the char to be used in a function
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static int ToInt(this char c)
        {
            // For characters beyond ASCII this is the UTF-16 code unit, e.g. 'é' gives 233.
            return Convert.ToInt32(c);
        }
    }
}

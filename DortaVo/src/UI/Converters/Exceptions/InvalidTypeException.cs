using System;

namespace DortaVo.UI.Converters.Exceptions
{
    public class InvalidTypeException : Exception
    {
        /// <summary>
        /// The message names both types; a null actual type is written "null".
        /// </summary>
        public InvalidTypeException(Type expected, Type actual) : base(string.Concat("Type mismatch: expected '", expected, "', got '", actual?.ToString() ?? "null", "'"))
        {

        }
    }
}

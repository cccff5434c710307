/*
 * Exception with a fixed message for a predicate that matches no elements.
 */
using System;

namespace DortaVo.Extensions
{
    public class PredicateException : Exception
    {
        public PredicateException() : base("Predicate returns no elements") { }
    }
}

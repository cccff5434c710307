/*
 * Resolves the PropertyInfo named by a lambda such as x => x.Name, or returns null when the body
 * is not a member access.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace DortaVo.Extensions
{
    public static class ExpressionExtension
    {
        public static PropertyInfo GetProperty<T, TProperty>(this Expression<Func<T, TProperty>> expression)
        {
            var memberExpression = expression.Body as MemberExpression;
            if (memberExpression != null)
                return (PropertyInfo)memberExpression.Member;

            // A value-type property selected as object arrives wrapped in a Convert
            // UnaryExpression, so its operand is unwrapped.
            var unaryExpression = expression.Body as UnaryExpression;
            if (unaryExpression == null)
                return null;

            memberExpression = unaryExpression.Operand as MemberExpression;
            return (PropertyInfo)memberExpression?.Member;
        }
    }
}

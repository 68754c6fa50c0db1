/*
 * Turns the body of a boolean lambda into SQL where-clause text. GetValueAsString walks binary
 * nodes recursively: a member on the left gives the column name, GetEqualty gives the operator,
 * and the right side gives the value after GetAdaptedValueToDatabase formats it. That right side
 * is either a constant or a captured member that is compiled and run. Logical nodes such as && and
 * || join their translated sides in parentheses. GetValueFromMemberExpression and GetValue read
 * member values through reflection instead of compiling.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;

using ExtensionMethods;
using Shared.Common;

namespace IRepository
{
    /// <summary>
    /// Transforms a Lambda expression into a "where" clause in sql
    /// </summary>
    internal class LambdaExpressionToSQL
    {
        internal static string GetWhereClause<T>(Expression<Func<T, bool>> expression)
        {
            return GetValueAsString(expression.Body);
        }

        private static string GetValueAsString(Expression expression)
        {
            string condition = "";
            Expression leftNode = GetLeftNode(expression);
            Expression rightNode = GetRightNode(expression);
            var equalty = GetEqualty(expression);
            if (leftNode is MemberExpression)
            {
                var member = leftNode as MemberExpression;
                // Builds a two-stage template: for x.Name == v this gives Name='{0}', and a later
                // string.Format fills the placeholder with the value. Every value is therefore
                // quoted, so x.Age > 5 yields Age>'5'.
                condition = string.Format("{0}{1}'{2}'", member.Member.Name, equalty, "{0}");
            }
            // A null constant becomes IS NULL, or IS NOT NULL when the operator is <>; for example
            // x.Code != null gives Code IS NOT NULL.
            if (rightNode is ConstantExpression && leftNode is MemberExpression && (rightNode as ConstantExpression).Value == null)
            {
                condition = string.Format("{0} IS {1}NULL", (leftNode as MemberExpression).Member.Name, equalty == "<>" ? "NOT " : "");
            }
            else if (rightNode is ConstantExpression)
            {
                object value = GetAdaptedValueToDatabase((rightNode as ConstantExpression).Value);
                condition = string.Format(condition, value);
            }
            if (rightNode is MemberExpression)
            {
                string name = ((MemberExpression)rightNode).Member.Name;
                // The right member, such as a captured local, is wrapped in a parameterless
                // lambda, then compiled and invoked to get its current value.
                var lambda = Expression.Lambda(rightNode, new ParameterExpression[] { });
                var func = lambda.Compile();
                object value = GetAdaptedValueToDatabase(func.DynamicInvoke(new object[] { }));

                condition = string.Format(condition, value);
            }
            // The condition is still empty when the left side is not a member, as with && and ||.
            // Both sides are then translated recursively and joined, e.g. x.A == 1 && x.B != "z"
            // gives (A='1') AND (B<>'z').
            if (condition == "")
            {
                string leftStr = GetValueAsString(leftNode);
                string rightStr = GetValueAsString(rightNode);
                condition = string.Format("({0}) {1} ({2})", leftStr, equalty, rightStr);
            }

            return condition;
        }

        /// <summary>
        /// Formats a value for embedding in SQL text. Order matters: DateTime and TimeSpan are also
        /// IFormattable, so they must be matched before the generic IFormattable branch. Null and
        /// values of any other type come back unchanged.
        /// </summary>
        internal static object GetAdaptedValueToDatabase(object val)
        {
            if (val is string)
            {
                // Doubling single quotes keeps the value inside its quoted literal: O'Neil becomes
                // O''Neil.
                return ((string)val).Replace("'", "''");
            }
            if (val is bool)
            {
                return ((bool)val).ToStringExt();
            }
            if (val is TimeSpan)
            {
                return ((TimeSpan)val).ToDatabaseString(TimeStringFormat.FORMAT_WITHOUT_SECONDS);
            }
            if (val is DateTime)
            {
                return ((DateTime)val).ToDatabaseString();
            }
            // Other formattable types, numbers included, are formatted with the invariant
            // culture.
            if (val is IFormattable)
            {
                // For example, 1.5 gives "1.5" even when the current culture writes 1,5.
                return ((IFormattable)val).ToString(null, CultureInfo.InvariantCulture);
            }
            return val;
        }

        /// <summary>
        /// Retrieves the Value from a member Expression, and it can handle a Constant Expression
        /// or another Member Expression (NESTED)
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        private static object GetValueFromMemberExpression(MemberExpression expression)
        {
            // Resolves a chain like a.b.c from the innermost object outward. It first gets a,
            // either from a constant holder or by compiling and invoking a method call, then reads
            // b and c on each result in turn. If the chain starts with anything else, such as a
            // static member with no owner expression, the result is null.
            Expression expressionExpression = expression.Expression;

            object expressionValue = null;
            if (expressionExpression is MemberExpression)
            {
                expressionValue = GetValueFromMemberExpression(expressionExpression as MemberExpression);
                expressionValue = GetValue(expression, expressionValue);
            }
            else if (expressionExpression is ConstantExpression)
            {
                object value = (expressionExpression as ConstantExpression).Value;
                expressionValue = GetValue(expression, value);
            }
            else if (expressionExpression is MethodCallExpression)
            {
                var lambda = Expression.Lambda(expressionExpression as MethodCallExpression, new ParameterExpression[] { });
                var func = lambda.Compile();
                var returnVal = func.DynamicInvoke(new object[] { });
                expressionValue = GetValue(expression, returnVal);
            }

            return expressionValue;
        }

        /// <summary>
        /// Gets the value of an expression
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="expressionValue"></param>
        /// <returns></returns>
        private static object GetValue(MemberExpression expression, object expressionValue)
        {
            object ret;
            // Looks the member up by name on its declaring type and reads it from expressionValue;
            // GetField and GetProperty called with only a name find public members only.
            var type = expression.Member.DeclaringType;
            if (expression.Member.MemberType == System.Reflection.MemberTypes.Field)
            {
                ret = type.GetField(expression.Member.Name).GetValue(expressionValue);
            }
            else
            {
                ret = type.GetProperty(expression.Member.Name).GetValue(expressionValue, null);
            }
            return ret;
        }

        /// <summary>
        /// Gets the logic operator "equalty" from the expression
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        private static string GetEqualty(Expression expression)
        {
            string eq;
            switch (expression.NodeType)
            {
                case ExpressionType.Equal:
                    eq = "=";
                    break;
                case ExpressionType.AndAlso:
                    eq = "AND";
                    break;
                case ExpressionType.OrElse:
                    eq = "OR";
                    break;
                case ExpressionType.NotEqual:
                    eq = "<>";
                    break;
                case ExpressionType.GreaterThanOrEqual:
                    eq = ">=";
                    break;
                case ExpressionType.LessThanOrEqual:
                    eq = "<=";
                    break;
                case ExpressionType.GreaterThan:
                    eq = ">";
                    break;
                case ExpressionType.LessThan:
                    eq = "<";
                    break;
                // Node types not listed here yield an empty operator.
                default:
                    eq = string.Empty;
                    break;
            }
            return eq;
        }

        private static Expression GetLeftNode(Expression expression)
        {
            // The dynamic access binds to a Left property at run time, so expression must be a
            // node that has one, such as a BinaryExpression; otherwise the runtime binder throws.
            return (Expression)((dynamic)expression).Left;
        }

        private static Expression GetRightNode(Expression expression)
        {
            // Same run-time binding as GetLeftNode, here to the Right property.
            return (Expression)((dynamic)expression).Right;
        }
    }
}

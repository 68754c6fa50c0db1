/*
 * Walks a filter expression tree recursively. It writes SQL text for the parts that read the
 * lambda's entity parameter and evaluates every other subtree in memory into a positional
 * parameter. ToSql starts one value list that Condition, Comparison, In and Operand all append to,
 * so each @pN name matches its list position and is numbered in walk order. Any shape not handled
 * raises WhereBuilderException, and other failures are wrapped into one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using IRepository;

namespace CommonData.Queries
{
    /// <summary>
    /// Turns the filter lambda of a repository into a where clause: the entity's members become
    /// bracketed column names and every other value a parameter, e.g.
    /// x => x.Codigo == code &amp;&amp; !x.Virtual gives ([Codigo] = @p0 AND NOT ([Virtual] = @p1)).
    /// </summary>
    public static class WhereBuilder
    {
        public static WherePart ToSql<T>(Expression<Func<T, bool>> expression)
        {
            var values = new List<object>();
            // A WhereBuilderException is rethrown as it is, keeping its message; anything else, as
            // from evaluating a captured value, is wrapped.
            try
            {
                string sql = Condition(expression.Body, expression.Parameters[0], values);
                return new WherePart(sql, values);
            }
            catch (WhereBuilderException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new WhereBuilderException(e);
            }
        }

        private static string Condition(Expression node, ParameterExpression entity, List<object> values)
        {
            switch (node.NodeType)
            {
                // The left side is written before the right, so parameters are numbered left to
                // right. The parentheses keep the tree's grouping when AND and OR are mixed.
                case ExpressionType.AndAlso:
                case ExpressionType.OrElse:
                    var logical = (BinaryExpression) node;
                    string op = node.NodeType == ExpressionType.AndAlso ? " AND " : " OR ";
                    return "(" + Condition(logical.Left, entity, values) + op + Condition(logical.Right, entity, values) + ")";
                case ExpressionType.Not:
                    return "NOT (" + Condition(((UnaryExpression) node).Operand, entity, values) + ")";
                case ExpressionType.Equal:
                case ExpressionType.NotEqual:
                case ExpressionType.GreaterThan:
                case ExpressionType.GreaterThanOrEqual:
                case ExpressionType.LessThan:
                case ExpressionType.LessThanOrEqual:
                    return Comparison((BinaryExpression) node, entity, values);
                // Only a bool member that reads the entity qualifies. A captured bool variable
                // alone falls through to the exception, and x.A.B is rejected later by Operand.
                case ExpressionType.MemberAccess when node.Type == typeof(bool) && Uses(node, entity):
                    // A flag of the entity on its own, as in x => x.Virtual.
                    return Operand(node, entity, values) + " = " + Parameter(true, values);
                // Any method named Contains is taken as a list test, both list.Contains(x.Id) and
                // the static form Enumerable.Contains(list, x.Id).
                case ExpressionType.Call when ((MethodCallExpression) node).Method.Name == "Contains":
                    return In((MethodCallExpression) node, entity, values);
            }
            throw new WhereBuilderException("The filter " + node + " cannot be written as SQL", null);
        }

        private static string Comparison(BinaryExpression node, ParameterExpression entity, List<object> values)
        {
            // Only a right side that does not read the entity and evaluates to null turns into IS
            // NULL or IS NOT NULL: x.A != null gives [A] IS NOT NULL. With other operators the
            // null is passed as a parameter.
            string left = Operand(node.Left, entity, values);
            if (!Uses(node.Right, entity) && Evaluate(node.Right) == null)
            {
                if (node.NodeType == ExpressionType.Equal)
                {
                    return left + " IS NULL";
                }
                if (node.NodeType == ExpressionType.NotEqual)
                {
                    return left + " IS NOT NULL";
                }
            }

            string op;
            switch (node.NodeType)
            {
                case ExpressionType.Equal: op = " = "; break;
                case ExpressionType.NotEqual: op = " <> "; break;
                case ExpressionType.GreaterThan: op = " > "; break;
                case ExpressionType.GreaterThanOrEqual: op = " >= "; break;
                case ExpressionType.LessThan: op = " < "; break;
                // LessThanOrEqual is the only node type Condition sends here that the cases above
                // do not cover.
                default: op = " <= "; break;
            }
            return left + op + Operand(node.Right, entity, values);
        }

        /// <summary>
        /// list.Contains(x.Column) gives [Column] IN (@p0, @p1, ...); an empty list matches no row.
        /// </summary>
        private static string In(MethodCallExpression node, ParameterExpression entity, List<object> values)
        {
            // Instance calls carry the list as Object and the item as the only argument; static
            // calls pass the list first, then the item.
            Expression source = node.Object ?? node.Arguments[0];
            Expression item = node.Object == null ? node.Arguments[1] : node.Arguments[0];
            // The list must be computable without the entity, so x => x.Tags.Contains(v) is
            // rejected.
            if (Uses(source, entity))
            {
                throw new WhereBuilderException("The filter " + node + " cannot be written as SQL", null);
            }

            // Every element becomes its own parameter, before the item is written. For ids {4, 7}
            // tested against x.Id, @p0 = 4 and @p1 = 7, giving [Id] IN (@p0, @p1). An empty list
            // writes no item at all.
            var parameters = ((IEnumerable) Evaluate(source)).Cast<object>().Select(v => Parameter(v, values)).ToList();
            return parameters.Any() ? Operand(item, entity, values) + " IN (" + string.Join(", ", parameters) + ")" : "1 = 0";
        }

        private static string Operand(Expression node, ParameterExpression entity, List<object> values)
        {
            // Anything that does not read the entity is evaluated here, so captured variables are
            // read when the SQL is built, not when it runs.
            if (!Uses(node, entity))
            {
                return Parameter(Evaluate(node), values);
            }
            // Convert nodes, such as C# inserts when an int? column is compared with an int, are
            // dropped, and the inner member becomes the column.
            if (node is UnaryExpression convert && node.NodeType == ExpressionType.Convert)
            {
                return Operand(convert.Operand, entity, values);
            }
            // Only direct members of the entity become columns, named exactly as the member.
            // Nested members or method calls on the entity are rejected.
            if (node is MemberExpression member && member.Expression == entity)
            {
                return "[" + member.Member.Name + "]";
            }
            throw new WhereBuilderException("The operand " + node + " cannot be written as SQL", null);
        }

        private static string Parameter(object value, List<object> values)
        {
            values.Add(value);
            // Names are zero-based positions: the first value added is @p0.
            return "@p" + (values.Count - 1);
        }

        private static object Evaluate(Expression node)
        {
            // Constants are read directly. Any other node, such as a closure field, is wrapped in
            // a lambda, compiled and invoked, which runs any code it contains.
            return node is ConstantExpression constant ? constant.Value : Expression.Lambda(node).Compile().DynamicInvoke();
        }

        private static bool Uses(Expression node, ParameterExpression entity)
        {
            // The visitor walks the whole subtree, so the entity counts even deep inside a method
            // argument.
            var finder = new ParameterFinder(entity);
            finder.Visit(node);
            return finder.Found;
        }

        private class ParameterFinder : ExpressionVisitor
        {
            private readonly ParameterExpression m_entity;

            public ParameterFinder(ParameterExpression entity)
            {
                m_entity = entity;
            }

            public bool Found { get; private set; }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                // Matching is by reference, so a parameter of an inner lambda is not taken for the
                // entity even if it has the same name.
                Found |= node == m_entity;
                return node;
            }
        }
    }
}

/*
 * Builds compiled delegates that read or assign a property of a class chosen by name, so later
 * accesses run without reflection. Each call builds and compiles a fresh expression tree, so
 * compile cost is paid once per delegate, and the delegate can then be reused on any instance.
 */
using System;
using System.Linq.Expressions;

namespace CommonData
{
    /*--------------------------------------------------------------------------*/

    public static class ExpressionUtils
    {
        public static Action<TEntity, TProperty> CreateSetter<TEntity, TProperty>(string name) where TEntity : class
        {
            var type = typeof(TEntity);
            var propertyInfo = type.GetProperty(name);

            var instanceExpression = Expression.Parameter(typeof(TEntity), "instance");
            var valueExpression = Expression.Parameter(typeof(TProperty), "propertyValue");
            // Expression.Property throws ArgumentException when TEntity has no property by that
            // name. Expression.Assign throws when TProperty cannot be assigned to the property's
            // type.
            var propertyExpression = Expression.Property(instanceExpression, name);
            var assignPropertyExpression = Expression.Assign(propertyExpression, valueExpression);

            // Parameters are ordered instance first, then value, matching Action<TEntity,
            // TProperty>.
            var lambda = Expression.Lambda<Action<TEntity, TProperty>>(assignPropertyExpression, instanceExpression, valueExpression);
            return lambda.Compile();
        }

        public static Func<TEntity, TProperty> CreateGetter<TEntity, TProperty>(string name) where TEntity : class
        {
            var instanceExpression = Expression.Parameter(typeof(TEntity), "instance");
            var propExpression = Expression.Property(instanceExpression, name);

            // The property's type must be assignable to TProperty, or Expression.Lambda rejects
            // the body.
            var lambda = Expression.Lambda<Func<TEntity, TProperty>>(propExpression, instanceExpression);
            return lambda.Compile();
        }
    }

    /*--------------------------------------------------------------------------*/
}

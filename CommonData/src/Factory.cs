/*
 * Creates instances of a type known only at runtime through its parameterless constructor, which
 * may be non-public. The object is cast to TInstance and handed to an optional initializer before
 * being returned. Create uses the Activator path; CreateUsingLambdas builds the same constructor
 * call as a compiled expression.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace CommonData
{
    /*--------------------------------------------------------------------------*/
    
    public static class Factory
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.CreateInstance | BindingFlags.NonPublic;
        public static TInstance Create<TInstance>(Type type, Action<TInstance> init = null) where TInstance : class
        {
            // If type does not derive from TInstance, the as-cast yields null, and that null is
            // what init receives and Create returns.
            var instance = CreateUsingActivator<TInstance>(type)();

            if(init != null) 
            { 
                init(instance); 
            }

            return instance;
        }

        /// <summary>
        /// Passing true lets Activator use a private or protected parameterless constructor; it
        /// throws when the type has none.
        /// </summary>
        static Func<TInstance> CreateUsingActivator<TInstance>(Type type) where TInstance : class
            => ()
                => Activator.CreateInstance(type, true) as TInstance
                ;

        static Func<TInstance> CreateUsingLambdas<TInstance>(Type type) where TInstance : class
        {
            // With NonPublic and no Public flag, only a non-public parameterless constructor is
            // found. For a public one, constructor is null and Expression.New throws.
            ConstructorInfo constructor = type.GetConstructor(BindingFlags.CreateInstance | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[0], null);
            NewExpression newExp = Expression.New(constructor);
            return Expression.Lambda<Func<TInstance>>(newExp).Compile();
        }
    }

    /*--------------------------------------------------------------------------*/
}

using System;

namespace Shared.Common
{
    /// <summary>
    /// The order an enum value (a task type, a command type) takes among its kind; read through
    /// CommonAttributeExtensions.Configuration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class OrderAttribute : Attribute
    {
        public OrderAttribute(int order)
        {
            Order = order;
        }

        public int Order { get; }
    }
}

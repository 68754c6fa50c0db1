using System;

namespace CommonData.PushSDK
{
    /// <summary>
    /// Says which subject an operation log code touches and how.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class OperationInfoAttribute : Attribute
    {
        public OperationInfoAttribute(OperationSubject subject, OperationAction action)
        {
            Subject = subject;
            Action = action;
        }

        public OperationSubject Subject { get; }
        public OperationAction Action { get; }
    }
}

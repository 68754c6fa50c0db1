using System;

namespace CommonData.PushSDK
{
    /// <summary>
    /// A cloneable entity that gives its clone typed.
    /// </summary>
    public interface ISDKCloneable<TSource> : ICloneable
    {
        TSource AsCloned();
    }
}

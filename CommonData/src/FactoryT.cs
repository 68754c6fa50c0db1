using System;

namespace CommonData
{
    /// <summary>
    /// Builds instances of TInstance through its parameterless constructor, public or not.
    /// </summary>
    public static class Factory<TInstance> where TInstance : class
    {
        public static TInstance Create() => Factory.Create<TInstance>(typeof(TInstance));
    }
}

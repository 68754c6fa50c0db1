/*
 * Extension helpers that turn an ISDKParseable source into its target command entity. AdaptTo
 * checks CanParse first and throws InvalidOperationException naming both types when the check
 * fails.
 */
using System;

namespace CommonData.PushSDK
{
    public static class SDKParseableExtensions
    {
        public static TTarget AdaptTo<TTarget>(this ISDKParseable<TTarget> source)
            where TTarget : CommandTransformable<TTarget>, IDeviceShippable, new()
        {
            if (!source.CanParse<TTarget>()) throw new InvalidOperationException($"{source.GetType().Name} cannot be adapted to {typeof(TTarget).Name}");
            return source.ParseEntity();
        }

        public static bool CanParse<TTarget>(this ISDKParseable<TTarget> source)
            where TTarget : CommandTransformable<TTarget>, IDeviceShippable, new()
        {
            return source.CanParse();
        }
    }
}

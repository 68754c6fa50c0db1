namespace Shared.Common
{
    public static class GenericBuilderExtensions
    {
        /// <summary>
        /// Drops the builder's object, so its setters do nothing and Build gives null; returns the
        /// same builder, typed as it was.
        /// </summary>
        public static TBuilder ClearInstance<TBuilder>(this TBuilder builder) where TBuilder : Builder.IGenericBuilder
        {
            builder.Clear();
            return builder;
        }
    }
}

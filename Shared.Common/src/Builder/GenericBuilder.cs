namespace Shared.Common.Builder
{
    /// <summary>
    /// Base of the builders: holds the object being built, created by the builder itself, and
    /// hands it out once built.
    /// </summary>
    public class GenericBuilder<T> : IGenericBuilder where T : new()
    {
        protected T instance = new T();

        protected bool HasInstance => instance != null;

        public T GetInstance() => instance;

        public T Build() => instance;

        void IGenericBuilder.Clear() => instance = default(T);
    }
}

/*
 * Supplies a LocalClient, built from a LocalPathConfig, through the provider base class.
 */
namespace Client.Core
{
    public class LocalClientProvider : PathConfigClientProviderBase
    {
        public LocalClientProvider(LocalPathConfig config) : base(config)
        {
        }

        protected override PathConfigClient CreateClient()
        {
            // Runs during the base constructor, after m_config has been set.
            return new LocalClient((LocalPathConfig) m_config);
        }
    }
}

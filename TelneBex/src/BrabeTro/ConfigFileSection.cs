/*
 * An empty type for configuration file sections; it holds no data.
 */
namespace BrabeTro
{
    // Achtung: es necesario aňadir una clase al proyecto de cada
    // tipo de sección que se implemente
    public class ConfigFileSection
    {
        public ConfigFileSection() {
        }
    }
}

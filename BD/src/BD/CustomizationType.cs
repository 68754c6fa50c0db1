using CommonData;

namespace BD
{
    /// <summary>
    /// The customizations a company may have in companies_custom, found there by their label.
    /// </summary>
    public enum CustomizationType
    {
        [CustomizationConfiguration(typeof(bool), Cardinality.OneToOne, "debug")]
        Debug,
        [CustomizationConfiguration(typeof(bool), Cardinality.OneToOne, "devicelog")]
        DeviceLog,
        [CustomizationConfiguration(typeof(PluginType), Cardinality.ManyToOne, "plugin")]
        Plugin
    }
}

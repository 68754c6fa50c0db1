/*
 * Pairs display text and a key with a DeviceModel so the device can be shown in an ImageComboBox.
 * The model is set once in the constructor and only exposed for reading, so code handling a
 * selection can get the device model back from the chosen item.
 */
using Communication;
using CommonData.Devices;
using DrasaNix;

namespace TelneBex.Classes
{
    /// <summary>
    /// Represents a item of device type that can be added in 
    /// an ImageComboBox
    /// </summary>
    public class DeviceComboItem : ImageComboItem
    {
        DeviceModel m_deviceModel;
        /// <summary>
        /// Constructor always required.
        /// </summary>
        public DeviceComboItem(string text, string key, DeviceModel model)
        {
            m_deviceModel = model;
            this.Item = text;
            this.Key = key;
        }

        /// <summary>
        /// Get the DeviceModel Item.
        /// </summary>
        public DeviceModel DeviceModel
        {
            get { return m_deviceModel; }
        }
    }
}

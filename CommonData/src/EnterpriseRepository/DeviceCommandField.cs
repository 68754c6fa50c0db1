/*
 * Pairs a CommandField with the string value given for it in a device command.
 */
namespace CommonData.EnterpriseRepository
{
    public class DeviceCommandField
    {
        public CommandField Field { get; set; }
        public string Value { get; set; }
    }
}

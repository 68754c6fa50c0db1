using Communication.DeviceClasses;
using BrabeTro;

namespace Communication.DeviceHandlers
{
    /// <summary>
    /// Model that sends the alias as stored, without any device-specific encoding.
    /// </summary>
    public class ZMM : IClock    
    {
        public ZMM(CommunicationManagerBase manager)
            : base(manager)
        {
        }

        /// <summary>
        /// Returns the alias of the employee at index i in the upload list unchanged.
        /// </summary>
        protected override string GetAliasEncodedForDevice(int i)
        {
            // para los dispositivos no listados como capaces de codificar el alias
            // o cuyo lenguaje no es soportado 
            return _employeesToUpload[i].Alias;
        }
    }
}

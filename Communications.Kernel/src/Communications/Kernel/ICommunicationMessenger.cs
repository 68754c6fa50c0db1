using CommonData.Devices;
using CommonData.EnterpriseRepository;
using CommonData.FENVOVIO;
using System.Collections.Generic;

namespace Communications.Kernel
{
    /// <summary>
    /// Interfaz que representa la capa de comunicaciones de IPushSend con los dispositivos Push
    /// </summary>
    public interface ICommunicationMessenger
    {
        /// <summary>
        /// Obtiene un valor indicando si se está escuchando
        /// </summary>
        bool IsListening { get; }

        /// <summary>
        /// These start and stop the communication layer; IsListening reports the result.
        /// </summary>
        void StartCommunications();
        void StopCommunications();
        
        /// <summary>
        /// Obtiene el modo de interacción con los dispositivos
        /// </summary>
        ConnectionType ConnectionType { get; }

        /// <summary>
        /// Anade dispositivos en espera de peticion HTTP
        /// </summary>
        /// <param name="devices">Lista de dispositivos a acadir</param>
        void AddDevices(params DeviceLocator[] devices);
        
        /// <summary>
        /// Retira dispositivos en espera de peticion HTTP
        /// </summary>
        /// <param name="devices">Lista de dispositivos a retirar</param>
        void RemoveDevices(params DeviceLocator[] devices);

        /// <summary>
        /// Obtiene el estado de conectividad de los dispositivos dados
        /// </summary>
        /// <param name="devices">Dispositivos de los cuales se requiere la información</param>
        IEnumerable<DeviceStatus> GetStatusOfDevices(string dbId, IEnumerable<DeviceLocator> devices);

        /// <summary>
        /// Envia comandos a los dispositivos
        /// </summary>
        /// <param name="commands">Comandos a enviar a los dispositivos</param>
        void SendCommandsToDevice(IEnumerable<Command<Comandos>> commands);
    }
}

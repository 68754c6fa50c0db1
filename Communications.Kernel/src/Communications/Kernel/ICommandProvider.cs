using CommonData.Devices;
using CommonData.EnterpriseRepository;
using CommonData.FENVOVIO;
using Shared.Common.Delegates;
using System;
using System.Collections.Generic;

namespace Communications.Kernel
{
    /// <summary>
    /// Representa a un proveedor de comandos
    /// </summary>
    public interface ICommandProvider
    {
        /// <summary>
        /// Obtiene los comandos por enviar a un dispositivo IPush
        /// </summary>
        /// <param name="device">Dispositivo para el cual se obtendrá la lista de comandos</param>
        /// <param name="commandsThreshold">Cantidad de comandos por pasar al delegado</param>
        /// <param name="sendCommandsDelegate">Delegado el cual será invocado con el listado de comandos como parámetro</param>
        void GetCommandsToSend(
            DeviceLocator device,
            GetIntValue commandsThreshold,
            Action<IEnumerable<Command<Comandos>>> sendCommandsDelegate);
    }
}

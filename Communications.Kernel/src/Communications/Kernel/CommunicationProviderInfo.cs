using CommonData.Devices;
using Shared.Exceptions;
using System;

namespace Communications.Kernel
{
    /// <summary>
    /// Representa la información del proveedor de información de excepciones, para el proceso de comunicaciones
    /// </summary>
    public class CommunicationProviderInfo : IProviderInfo
    {
        /// <summary>
        /// Stores the raw company and device strings unparsed; CommunicationExceptionData later
        /// splits them into their separate fields.
        /// </summary>
        public CommunicationProviderInfo(
            Type taskType,
            string processId,
            string company,
            string device)
        {
            // All four values may be null; the exception data tolerates null company and device by
            // leaving their derived fields null.
            TaskType = taskType;
            ProcessId = processId;
            Company = company;
            Device = device;
        }

        /// <summary>
        /// Obtiene el tipo de la tarea que arroja la excepción
        /// </summary>
        public Type TaskType { get; }

        /// <summary>
        /// Obtiene el identificador del proceso al que pertenece la tarea que arroja la excepción
        /// </summary>
        public string ProcessId { get; }

        /// <summary>
        /// Obtiene el identificador SN de el cliente afectado en la exceción
        /// </summary>
        public string Company { get; }

        /// <summary>
        /// Obtiene el identificador DN del dispositivo afectado en la exceción
        /// </summary>
        public string Device { get; }
    }
}

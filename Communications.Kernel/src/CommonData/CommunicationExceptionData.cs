using Communications.Kernel;
using CommonData;
using CommonData.Devices;
using CommonData.PushSDK;
using CommonData.PushSDK.Labels;
using Shared.Common;
using Shared.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonData
{
    /// <summary>
    /// Representa la información de excepciones, para el proceso de comunicaciones
    /// </summary>
    public class CommunicationExceptionData : ExceptionData
    {
        /// <summary>
        /// Field positions inside the device string; the constructor below uses the same indexes as
        /// literals, so both must change together.
        /// </summary>
        private const int PosDeviceSN = 0;
        private const int PosDeviceID = 1;
        private const int PosDeviceIP = 2;
        private const int PosDevicePlatform = 3;
        private const int PosDeviceModel = 4;

        /// <summary>
        /// Constructs a new communication exception data
        /// </summary>
        /// <param name="taskType">Tipo de la tarea que arroja la excepción</param>
        /// <param name="processId">Identificador del proceso al que pertenece la tarea que arroja la excepción</param>
        /// <param name="company">Identificador SN de el cliente afectado en la exceción</param>
        /// <param name="device">Identificador DN de el dispositivo afectado en la exceción</param>
        /// <param name="className">Nombre de la clase que arroja la excepción</param>
        /// <param name="methodName">Nombre del método que arroja la excepción</param>
        /// <param name="severity">Nivel de gravedad o impacto de la excepción</param>
        /// <param name="exception">Objeto de excepción</param>
        /// <param name="description">Descripción de lo ocurrido</param>
        public CommunicationExceptionData(
            Type taskType,
            string processId,
            string company,
            string device,
            string className, 
            string methodName, 
            ImportanceLevel severity, 
            Exception exception, 
            string description)
        : base(
            ProcessType.Communications,
            taskType,
            processId,
            className, 
            methodName, 
            severity, 
            exception, 
            description)
        {
            // Company and device arrive as separator-joined strings. Missing trailing parts become
            // null through ElementAtOrDefault, and a null input leaves every derived field null.
            var companyParts = company?.Split(LCommon.TwoDots);
            var deviceParts = device?.Split(LCommon.TwoDots);
            CompanyId = companyParts?.ElementAtOrDefault(0);
            CompanyName = companyParts?.ElementAtOrDefault(1);
            DeviceSN = deviceParts?.ElementAtOrDefault(0);
            DeviceID = deviceParts?.ElementAtOrDefault(1);
            DeviceIP = deviceParts?.ElementAtOrDefault(2);
            DevicePlatform = deviceParts?.ElementAtOrDefault(3);
            DeviceModel = deviceParts?.ElementAtOrDefault(4);
            // Computed last because the message may read the company and device fields assigned
            // above.
            Message = GetMessage();
        }

        /// <summary>
        /// Identificador SN de el cliente afectado en la exceción
        /// </summary>
        public string CompanyId { get; }

        /// <summary>
        /// Nombre de el cliente afectado en la exceción
        /// </summary>
        public string CompanyName { get; }

        /// <summary>
        /// Identificador SN de el dispositivo afectado en la exceción
        /// </summary>
        public string DeviceSN { get; }
        /// <summary>
        /// Identificador DN de el dispositivo afectado en la exceción
        /// </summary>
        public string DeviceID { get; }
        /// <summary>
        /// IP del dispositivo
        /// </summary>
        public string DeviceIP { get; }
        /// <summary>
        /// Plataforma del dispositivo
        /// </summary>
        public string DevicePlatform { get; }
        /// <summary>
        /// Modelo del dispositivo
        /// </summary>
        public string DeviceModel { get; }

        /// <summary>
        /// Maps the captured exception to a concrete error kind: an existing WatchdogException is
        /// passed through, a CommunicationException is wrapped with its command and petition, and
        /// anything else is classified by the throwing task's type name.
        /// </summary>
        public override Exception BuildConcreteException()
        {
            Exception concreteEx = ConcreteException;
            switch (concreteEx)
            {
                case WatchdogException wde: 
                    return wde;
                case CommunicationException ce:
                    var command = ce.Command;
                    var petition = ce.Petition;
                    // Appends the command and petition on separate lines after the message, so the
                    // report shows what was being sent when it failed.
                    var newMessage = $"{Message}{LCommon.NewLine}{command}{LCommon.NewLine}{petition}";
                    return new WatchdogException(newMessage, ConcreteException, Stack, Severity, ProcessId, CompanyId, DeviceSN);
                default:
                    // A null task type gives an empty name, which falls through to the
                    // WatchdogException default.
                    string taskName = TaskType?.Name ?? string.Empty;
                    // The match is on the bare type name, so renaming one of these task classes
                    // silently moves its failures to the default WatchdogException.
                    switch (taskName)
                    {
                        case "AutoSynchronizeDeviceTask":
                            return new AutoSynchronizationException(Message, ConcreteException, Stack, Severity, ProcessId, CompanyId, DeviceSN);
                        case "PushSDKMessenger":
                        case "PushSDKHTTPListener":
                        case "PushSDKHTTPServer":
                        case "CommHandler":
                        case "MelraVanCloudRequestTask":
                        case "MelraVanCloudRequestManager":
                            return new PushSDKListenerException(Message, ConcreteException, Stack, Severity, ProcessId, CompanyId, DeviceSN);
                        case "PushSDKHandler":
                        case "HTTPPetitionParser":
                            return new PushSDKHandlerException(Message, ConcreteException, Stack, Severity, ProcessId, CompanyId, DeviceSN);
                        default:
                            return new WatchdogException(Message, ConcreteException, Stack, Severity, ProcessId, CompanyId, DeviceSN);
                    }
            }
        }

        /// <summary>
        /// Obtiene una lista de datos que será incluida como encabezado dentro de un informe de excepciones
        /// </summary>
        /// <returns>Una lista de datos que será incluida como encabezado dentro de un informe de excepciones</returns>
        protected override List<object> GetHeaderDatas()
        {
            var datas = new List<object>();
            var deviceArgs = GetDeviceArgs();
            // The header line is added only when at least one device detail is known; otherwise
            // the header stays empty.
            if (deviceArgs.Any())
                datas.Add("for device " + string.Join(" and ", deviceArgs));
            return datas;
        }

        private List<string> GetDeviceArgs()
        {
            var deviceArgs = new List<string>();
            // Platform and model are shown only as a pair; if either one is missing, both are
            // omitted.
            if (!string.IsNullOrEmpty(DevicePlatform) && !string.IsNullOrEmpty(DeviceModel))
                deviceArgs.Add(DevicePlatform + "=>" + DeviceModel);
            if (!string.IsNullOrEmpty(DeviceSN))
                deviceArgs.Add("SN: " + DeviceSN);
            if (!string.IsNullOrEmpty(DeviceID))
                deviceArgs.Add("ID: " + DeviceID);
            if (!string.IsNullOrEmpty(DeviceIP))
                deviceArgs.Add("IP: " + DeviceIP);
            return deviceArgs;
        }
    }
}

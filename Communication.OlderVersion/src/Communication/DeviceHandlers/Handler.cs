using System;
using ZKTime.Repository.Database;
using NorreTra.Communication;
using CommonData.Acccruals;
using CommonData.Authentication;
using CommonData.BioMetrics;
using CommonData.Devices;
using CommonData.MaintenanceAlerts;
using Communication.DeviceClasses;
using LinkCommon.DataContracts.Communications;
using MyExtensionMethods;
using BrabeTro;

namespace Communication.DeviceHandlers
{
    /// <summary>
    /// This reports the enrolment number, the finger index and the template as a string, whereas
    /// OnEnrollFingerFailed carries no data at all.
    /// </summary>
    public delegate void OnEnrollFinger(string enrollNumber, int fingerIndex, string template);

    public delegate void OnEnrollFingerFailed();

    /// <summary>
    /// Delegate para las actualizaciones de estado de la tarea asincronica
    /// </summary>
    /// <param name="device">dispositivo que trabajo</param>
    /// <param name="result">resultado de la operacion</param>
    public delegate void AsyncProcessFinished(DeviceHandler device, TaskExecResultItem result);
}

using CommonData.Devices;
using CommonData.PushSDK;
using PushSDK;
using PushSDK.Delegates;
using PushSDK.Homologation;
using Shared.Common;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System;
using PushSDK.Texts;

/// <summary>
/// Console sample that listens for terminal pushes over HTTP for a fixed time and logs each
/// received batch.
/// </summary>
public static class Listener_example1
{
    private static IPushSDKListener m_listener;

    /// <summary>
    /// The address listened on: the host and port given as the first two arguments, or else the
    /// code's own address, 203.0.113.1 port 81.
    /// </summary>
    public static string ListenerUri(string[] args) =>
        $"http://{(args?.Length > 0 ? args[0] : "203.0.113.1")}:{(args?.Length > 1 ? args[1] : "81")}/";

    public static void Initialice(string[] args = null)
    {
        // As the main program does at its start: the edition this program runs as, here the push
        // service, whose request tasks serve the terminals.
        CommonData.ConditionalBehaviours.Software = SoftwareType.PushSDK;
        // The listener's request tasks run on the default scheduler.
        Shared.Tasks.TaskSchedulers.AddScheduler<Shared.Tasks.Core.MortalTask>(System.Threading.Tasks.TaskScheduler.Default);
        var deviceInfo = DeviceInfo.Create(SoftwareType.dSTAR, DeviceType.MTK, CloudDeviceModel.iFace302, "000", "1234567890", "001", 1, 1, true, false, 1, true, EventPunchType.Statecode);
        var uris = new List<String>() { ListenerUri(args) };

        // Handlers must be attached before StartListening so no batch arrives unhandled.
        m_listener = new PushSDKHTTPListener(uris, false, deviceInfo, "1", new CultureInfo("es"));
        m_listener.NewPunchEvent += NewPunchEvent;
        m_listener.NewEmployeeEvent += NewEmployeeEvent;
    }

    public static void Start()
    {
        m_listener.StartListening();
    }

    public static void Stop()
    {
        m_listener.StopListening();
    }

    public static void NewPunchEvent(object sender, PushSDKArgs<Punch> args)
    {
        Console.WriteLine("Punches received from device: " + args.DeviceSN);
    }

    public static void NewEmployeeEvent(object sender, PushSDKArgs<Employee> args)
    {
        Console.WriteLine("Employees received.");
    }

    public static void Main(string[] args)
    {
        // Initialice must run first; Start and Stop use the listener it creates.
        Initialice(args);
        Start();
        // Keeps the process alive for 50000 ms, 50 seconds, while pushes are received.
        Thread.Sleep(50000);
        Stop();
    }
}

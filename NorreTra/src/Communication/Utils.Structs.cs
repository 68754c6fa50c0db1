/*
 * Describes device commands and device terminals. DeviceCommands pairs an order with optional data
 * and a terminal list. It uses static order lists to decide, per terminal, whether the order runs
 * and whether it needs the punch manager. Terminal holds one device's connection settings. It can
 * be looked up by code in a list, or built from a repository record either directly or through a
 * DeviceLocator.
 */
using CommonData.Devices;
using CommonData.Enumerator;
using ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using NorreTra.Communication;

namespace Communication
{
    public struct DeviceCommands
    {
        /// <summary>
        /// Static lists read by CanExecute and RequiresPunchManager. An order found in none of them
        /// passes CanExecute for any terminal and does not require the punch manager.
        /// </summary>
        private static Orders[]
            CanExecuteOrders = new[]
                {Orders.DeleteEmployeeData, Orders.LoadEmployeeData},
            NeverExecuteOrders = new[] {Orders.ProcessPunches},
            RequiresPunchManagerOrders = new[]
                {Orders.DownloadChecks, Orders.DownloadFromRealTimeDevices, Orders.ProcessPunches};

        public Orders Order;
        public object Data;
        /// <summary>
        /// Terminal codes that a DeleteEmployeeData or LoadEmployeeData order is limited to, where
        /// null means no limit; every other order ignores this list.
        /// </summary>
        public List<string> Terminals;

        public DeviceCommands(Orders order)
        {
            Order = order;
            Data = null;
            Terminals = null;
        }

        public DeviceCommands(Orders order, object data)
        {
            Order = order;
            Data = data;
            Terminals = null;
        }

        public DeviceCommands(Orders order, object data, List<string> terminals)
        {
            Order = order;
            Data = data;
            Terminals = terminals;
        }

        /// <summary>
        /// ProcessPunches gives false for every terminal. DeleteEmployeeData and LoadEmployeeData
        /// give true only when Terminals is null or contains the code, so with Terminals = {"T1"}
        /// they run on "T1" but not on "T2". Any other order gives true.
        /// </summary>
        public bool CanExecute(string terminal)
        {
            bool canExec = !NeverExecuteOrders.Contains(Order);
            if (canExec)
            {
                if (CanExecuteOrders.Contains(Order))
                {
                    canExec = CanExecuteOrders.Contains(Order);
                    if (canExec) canExec = Terminals?.Contains(terminal) ?? true;
                }
            }
            return canExec;
        }

        public bool RequiresPunchManager()
        {
            return RequiresPunchManagerOrders.Contains(Order);
        }
    }

    public struct Terminal
    {
        public string Code;
        public string Description;
        public DeviceType Type;
        public DeviceModel Model;
        public string Ip;
        public int Port;
        public int Ethernet;
        public EventPunchType Workcode;
        public bool AlwaysConnected;
        public EntryExitMode ExitEntryMode;
        public bool PushSDKEnabled;
        public float UTC;
        public float Offset;


        /// <summary>
        /// Busca en la lista la información del terminal
        /// </summary>
        /// <param name="terminalId">Código identificativo del terminal</param>
        /// <param name="terminals">Array de terminales a analizar</param>
        public static Terminal FindTerminal(string terminalId, List<Terminal> terminals)
        {
            // When no code matches, a default Terminal is returned. Its Code is null, so IsEmpty
            // is true and callers test that instead of null.
            Terminal device = new Terminal();

            // If the list holds duplicate codes, the first match wins.
            for (int i = 0; i < terminals.Count; i++)
                if (terminals[i].Code == terminalId)
                {
                    device = terminals[i];
                    break;
                }

            return device;
        }

        /// <summary>
        /// True when either the code or the IP is missing, which also covers the default value that
        /// FindTerminal returns.
        /// </summary>
        public bool IsEmpty { get { return string.IsNullOrEmpty(this.Code) || string.IsNullOrEmpty(this.Ip); } }

        public override string ToString()
        {
            return $"{Code} - {Description}";
        }

        /// <summary>
        /// Only the locator's Device record is read.
        /// </summary>
        public static Terminal FromLocator(DeviceLocator locator)
        {
            return FromTerminales(locator.Device);
        }
        
        /// <summary>
        /// Model is always left at its default and AlwaysConnected at false. Offset is never set.
        /// Single.Parse throws when Utc is null or not a number in the invariant culture.
        /// </summary>
        public static Terminal FromTerminales(CommonData.EnterpriseRepository.Terminales terminales)
        {
            return new Terminal()
            {
                Type = terminales.Tipo.ParseEnum<DeviceType>(),
                Description = terminales.Descripcion,
                Code = terminales.Codigo,
                AlwaysConnected = false,
                Ethernet = terminales.Ethernet.ToStringExt().ToInt(),
                ExitEntryMode = terminales.ModoEntradaSalida.ParseEnum<EntryExitMode>(),
                
                Ip = terminales.IP,
                Model = default(DeviceModel),
                Port = terminales.Puerto,
                PushSDKEnabled = terminales.EnablePush,
                Workcode = terminales.Workcode.ParseEnum<EventPunchType>(),
                UTC = Single.Parse(terminales.Utc, System.Globalization.CultureInfo.InvariantCulture)
            };
        }
    }
}

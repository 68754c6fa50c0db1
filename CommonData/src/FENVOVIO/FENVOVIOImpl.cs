/*
 * Pairs device locators with command payloads and sorts a device's pending terminal commands into
 * sendable and non-sendable sets. Command<TDataType> carries a device, a payload and optional
 * metadata. CommandsValidator wraps each TerminalesComandos in a CommandValidator built against
 * the device's current supports. It then exposes filtered views: commands with errors, commands
 * that cannot be sent, and commands that can, either raw or wrapped as Command<Comandos> for the
 * same device. These views are lazy LINQ queries over one shared list, so they reflect validator
 * state when enumerated, and none may be used after Dispose.
 */
using CommonData.Class;
using CommonData.Devices;
using CommonData.EnterpriseRepository;
using CommonData.Punches;
using CommonData.PushSDK.Labels;
using Configuration.Common;
using ExtensionMethods;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Common.Extensions;

namespace CommonData.FENVOVIO
{
    public class Command<TDataType>
    {
        public Command() { }

        public IDictionary<object, object> Metadata { get; set; }

        /// <summary>
        /// Joins only the metadata values, in the dictionary's enumeration order, separated by
        /// LCommon.Hash; keys are dropped, and a null Metadata gives null rather than an empty
        /// string.
        /// </summary>
        public string ConcatMetadata => Metadata == null ? null : String.Join(LCommon.Hash.ToString(), Metadata.Values);

        public DeviceLocator Device { get; set; }

        public TDataType DeviceCommand { get; set; }

        public static List<Command<TDataType>> CreateCommands(params Command<TDataType>[] commands) => new List<Command<TDataType>>(commands);

        /// <summary>
        /// Goes through CreateCommands, so the list holds exactly one item, which Single then
        /// returns.
        /// </summary>
        public static Command<TDataType> CreateCommand(DeviceLocator device, TDataType data) => CreateCommands(new Command<TDataType>() { Device = device, DeviceCommand = data }).Single();

        /// <summary>
        /// Each part is null-propagated before IfNullAndQuoted, so a null Device or DeviceCommand
        /// reaches that extension as null instead of throwing.
        /// </summary>
        public override string ToString() =>
            $@"{
               ((Device as object)?.ToString()).IfNullAndQuoted()
            }{
               ((DeviceCommand as object)?.ToString()).IfNullAndQuoted()
            }";
    }

    public class CommandsValidator : IDisposable, IEnumerable<CommandValidator>
    {
        DeviceLocator m_device;
        SDKSupports m_deviceSupports;

        List<CommandValidator> m_commands;

        /// <summary>
        /// Reads the function-key permission and the supports from the device's current status
        /// once, and stamps the device DbId onto that supports object before any validator is
        /// created; every CommandValidator receives this same supports instance.
        /// </summary>
        public CommandsValidator(DeviceLocator device, bool isAccess, IEnumerable<TerminalesComandos> deviceCommands)
        {
            var withFunctionKeys = device.IsFunctionKeysAllowed();
            m_device = device;
            m_deviceSupports = m_device.CurrentStatus.GetSupports();
            m_deviceSupports.DbId = m_device.DbId;
            m_commands = new List<CommandValidator>(deviceCommands.Select(tc => CommandValidator.Create(tc, m_deviceSupports
                                            , isAccess,withFunctionKeys)));
        }

        /// <summary>
        /// Obtiene aquellos comandos de dispositivo que no se pueden enviar
        /// </summary>
        /// <returns>Colección de TerminalesComandos</returns>
        public IEnumerable<TerminalesComandos> DeviceCommandsDelete() =>
                                        m_commands.Where(c => !c.CanSend)
                                                    .Select(v => v.DeviceCommand);

        /// <summary>
        /// Obtiene aquellos comandos que están preparados para usarse directamente incluyendo el terminal
        /// </summary>
        /// <returns>Colección de Command</returns>
        public IEnumerable<Command<Comandos>> CommandsCanSend() =>
                                            DeviceCommandsCanSend().Select(deviceCommand => new Command<Comandos>() { Device = m_device, DeviceCommand = deviceCommand.Comando });

        /// <summary>
        /// Nos indica si al menos se puede enviar un comando
        /// </summary>
        public bool AnyValidCommand() => DeviceCommandsCanSend().Any();

        /// <summary>
        /// A command can have errors while CanSend is true; such a command appears here but in
        /// neither DeviceCommandsDelete nor DeviceCommandsCanSend.
        /// </summary>
        public IEnumerable<CommandValidator> CommandsHasErrors() =>
                                         m_commands.Where(c => c.HasErrors);

        /// <summary>
        /// Obtiene la colección de TerminalesComandos que se puede enviar directamente
        /// Ejecuta $action sobre cada comando devuelto al recorrer la colección
        /// </summary>
        public IEnumerable<TerminalesComandos> DeviceCommandsCanSend(Action<TerminalesComandos> action = null) =>
                                                       m_commands.Where(c => c.CanSend && !c.HasErrors)
                                                                    .Select(v =>
                                                                    {
                                                                        // The action runs while the sequence is enumerated,
                                                                        // not when the method is called, and it runs again
                                                                        // on every enumeration of the returned sequence.
                                                                        action?.Invoke(v.DeviceCommand);
                                                                        return v.DeviceCommand;
                                                                    });
        /// <summary>
        /// ToList forces the lazy query to run; without it no command would have Enviado set to
        /// true.
        /// </summary>
        public void MarkAsSent() => DeviceCommandsCanSend(c => c.Enviado = true).ToList();

        public IEnumerator<CommandValidator> GetEnumerator()
        {
            foreach (var command in m_commands)
            {
                yield return command;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
       => GetEnumerator();

        /// <summary>
        /// Disposes each validator and then nulls the list, so any later call that reads m_commands
        /// fails.
        /// </summary>
        public void Dispose()
        {
            m_device = null;
            m_commands.ForEach(c => c.Dispose());
            m_commands.Clear();
            m_commands = null;
        }
    }
}

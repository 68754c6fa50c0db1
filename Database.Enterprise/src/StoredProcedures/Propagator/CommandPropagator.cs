/*
 * Passes a device command to the company's PX_PUSH_COMMAND_PROPAGATOR procedure, initial version
 * 1.799. Three static overloads chain together. First, a device and a Comandos are wrapped in a
 * Command. Next, the Command is split into id, action, stamp, serial, employee, access flag and
 * value. Finally, the last overload builds the named parameters and runs the company-suffixed
 * procedure, throwing on failure.
 */
using System.Collections.Generic;

using CommonData.EnterpriseRepository;
using CommonData.Devices;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using ExtensionMethods;
using CommonData.CodeLenghts;
using static CommonData.ConditionalBehaviours;

using BD;
using DB.Clases;
using Shared.Common;

namespace Database.Enterprise.StoredProcedures.Propagator
{
    public abstract class CommandPropagator : DBStoredProcedure
    {
        // Versión de la 2.9.x
        protected const double InitialProcedureVersion = 1.799;

        protected override string Folder => "CommandPropagator\\";

        protected CommandPropagator(SoftwareType software, double version = InitialProcedureVersion) :
            base(software, "PX_PUSH_COMMAND_PROPAGATOR{0}", version, false)
        { }

        /// <summary>
        /// Wraps the arguments in a Command with only Device and DeviceCommand set and passes it
        /// on.
        /// </summary>
        public static void ExecuteProcedure(TELVORIA dr, DeviceLocator device, Comandos comando)
        {
            var command = new Command<Comandos>
            {
                Device = device,
                DeviceCommand = comando
            };

            ExecuteProcedure(dr, command);
        }

        public static void ExecuteProcedure(TELVORIA dr, Command<Comandos> comando)
        {
            // Metadata is cast to IDictionary<object, object>, so it must be that type. With an
            // EmployeeId key, the value is turned into a string and fitted with ToDatabaseField;
            // without one, the employee is an empty string.
            var employee = ((IDictionary<object, object>)comando.Metadata).TryGetValue("EmployeeId", out var applicableValue) ?
            applicableValue.ToString().ToDatabaseField(CodeLengths.EmployeeId) :
            string.Empty;

            // The GetHashCode result of Accion becomes the command type number.
            ExecuteProcedure(dr, comando.DeviceCommand.Id,
                                comando.DeviceCommand.Accion.GetHashCode(),
                                comando.DeviceCommand.StampComando,
                                comando.Device.DeviceSN,
                                employee,
                                comando.Device.IsAccess,
                                comando.DeviceCommand.Valor);
        }

        public static void ExecuteProcedure(TELVORIA dr, long commandId, int commandType, long stamp, string device_sn, string employee, bool isAccess, string json)
        {
            // isaccess becomes an integer via ToStringExt().ToInt(), and the other values are sent
            // unchanged; on the Command path, json_value is the command's Valor.
            var parameters = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("command_id", commandId),
                new KeyValuePair<string, object>("command_type", commandType),
                new KeyValuePair<string, object>("stamp", stamp),
                new KeyValuePair<string, object>("device_sn", device_sn),
                new KeyValuePair<string, object>("employee", employee),
                new KeyValuePair<string, object>("isaccess", isAccess.ToStringExt().ToInt()),
                new KeyValuePair<string, object>("json_value", json)
            };

            var database = $"PX_PUSH_COMMAND_PROPAGATOR{dr.CompanyId}";

            if (!dr.ExecuteProcedure(database, parameters))
                throw new DB.Exceptions.DatabaseConnectionErrorException(dr.Err.Description, dr.DBException);
        }
    }
}

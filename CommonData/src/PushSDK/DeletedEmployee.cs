/*
 * Describes a device command that deletes one employee, and hands itself out as its own command
 * data for every device. It reports a fixed task type and subject, and builds its sort and
 * identity keys from the task type's configured order, the task type and the zero-padded employee
 * id. Validate rejects an empty id, and the device payload is a single PIN line.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ExtensionMethods;
using CommonData.PushSDK.Labels;
using Newtonsoft.Json.Linq;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Common.Serialization.OptionalBehaviour;

namespace CommonData.PushSDK
{
    /// <summary>
    /// Command that deletes one employee from devices. The key fields are order, task type and
    /// zero-padded employee id.
    /// </summary>
    public class DeletedEmployee : CommandTransformable<DeletedEmployee>
        , ISDKValidable<DeletedEmployee>, IAccessDeviceShippable, IDeviceShippable, IHasheable
    {
        /// <summary>
        /// Leaves EmployeeID null, so Validate reports an error and KeyFields throws on PadLeft
        /// until an id is set.
        /// </summary>
        public DeletedEmployee()
        { }

        public DeletedEmployee(String employeeId)
        {
            this.EmployeeID = employeeId;
        }

        public override IDictionary<object, object> KeyFields
        {
            get
            {
                // A new dictionary is built on each read. Order and TaskType are padded to at
                // least two digits, so order 3 becomes "03". The employee id is padded with zeros
                // to the configured employee code length and left unchanged when it is already
                // longer.
                return new Dictionary<object, object>()
                {
                    { "Order", Shared.Common.CommonAttributeExtensions.Configuration<FENVOVIO.CommandTaskType, OrderAttribute>(TaskType).Order.ToString().PadLeft(2, '0') },
                    { "TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0') }, 
                    { "EmployeeId", EmployeeID.PadLeft(CodeLenghts.CodeLengths.EmployeeId, '0') } 
                };
            }
        }

        public Enum Subject
        {
            get
            {
                return PetitionTable.UserInformation;
            }
        }

        public override FENVOVIO.CommandTaskType TaskType
        {
            get
            {
                return FENVOVIO.CommandTaskType.DeleteEmployee;
            }
        }

        public String HashedKey
        {
            get
            {
                return this.JoinKeyFieldsValues("EmployeeId");
            }
        }
        public String Hash
        {
            get
            {
                return this.m_hash;
            }
        }

        public String EmployeeID { get; set; }

        public Optional<Boolean> IsAccess { get; set; }

        /// <summary>
        /// The device is ignored and the same instance is returned, so every device gets the same
        /// command data.
        /// </summary>
        protected override DeletedEmployee InternalGetCommandData(Devices.DeviceLocator device)
        {
            return this;
        }

        public String GetDevicePayload()
        {
            // The PIN is sent in numeric form, so leading zeros are not part of the payload.
            var pin = EmployeeID.ToIntString();
            var row = $"{Labels.LEmployee.PINLabel}={pin}{Labels.LCommon.NewLine}";
            return row;
        }

        /// <summary>
        /// IsAccess is never written by Newtonsoft.Json, which honours the ShouldSerialize pattern.
        /// </summary>
        public Boolean ShouldSerializeIsAccess()
        {
            return false;
        }

        public SDKValidationResult<DeletedEmployee> Validate()
        {
            var result = new SDKValidationResult<DeletedEmployee>(this);

            // Only null or empty is rejected; an id made of whitespace passes.
            if (String.IsNullOrEmpty(this.EmployeeID))
            {
                result.AddError(ImportanceLevel.Normal, $"EmployeeID is mandatory.");
            }

            return result;
        }

        public override string ToString()
        {
            var employeeId = this.EmployeeID.IfNullAndQuoted("EmployeeId: ") ?? string.Empty;

            return $"{this.TaskType.ToString().ToDatabaseField(15)}: {employeeId}";
        }
    }
}

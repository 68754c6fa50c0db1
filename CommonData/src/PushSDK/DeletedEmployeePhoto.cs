/*
 * Describes a device command that deletes an employee's photo, returned unchanged as its own
 * command data for any device. Its keys follow the same order, task type and zero-padded employee
 * id scheme as employee deletion, and its subject is the user photo command subject. The payload
 * is one PIN line with the id parsed as a 64-bit number, so Validate must pass before the payload
 * is built.
 */
using CommonData.CodeLenghts;
using CommonData.FENVOVIO;
using ExtensionMethods;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Shared.Common;
using CommonData.PushSDK.Labels;
using Shared.Common.Extensions;
using Shared.Common.Serialization.OptionalBehaviour;

namespace CommonData.PushSDK
{
    /// <summary>
    /// Command that deletes an employee's photo from devices. It is keyed like DeletedEmployee, but
    /// with its own task type and order.
    /// </summary>
    public class DeletedEmployeePhoto : CommandTransformable<DeletedEmployeePhoto>, ISDKValidable<DeletedEmployeePhoto>, IHasheable, IDeviceShippable
    {
        /// <summary>
        /// EmployeeID starts empty, not null, so a new instance fails Validate yet KeyFields still
        /// works and pads the id to all zeros.
        /// </summary>
        public DeletedEmployeePhoto()
        {
        }

        public override IDictionary<object, object> KeyFields
        {
            get
            {
                // Rebuilt on each read. For example, order 5 gives "05", and an id already at or
                // over the employee code length is neither padded nor cut.
                return new Dictionary<object, object>()
                {
                    { "Order", Shared.Common.CommonAttributeExtensions.Configuration<CommandTaskType, OrderAttribute>(TaskType).Order.ToString().PadLeft(2, '0') },
                    { "TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0') }, 
                    { "EmployeeId", EmployeeID.PadLeft(CodeLengths.EmployeeId, '0') } 
                };
            }
        }

        public Enum Subject
        {
            get
            {
                return CommandSubject.UserPhoto;
            }
        }

        public override CommandTaskType TaskType
        {
            get
            {
                return CommandTaskType.DeleteEmployeePhoto;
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

        /// <summary>
        /// Identificador del empleado al que pertenece la foto.
        /// </summary>
        public String EmployeeID { get; set; } = String.Empty;

        public String GetDevicePayload()
        {
            // Int64.Parse throws on empty or non-numeric ids, so Validate must pass first. Leading
            // zeros are dropped, for example "00042" is sent as 42.
            String row = $"{LFingerprint.PINLabel}{LCommon.Equal}{Int64.Parse(this.EmployeeID)}{LCommon.NewLine}";
            return row;
        }

        /// <summary>
        /// Ignores the device and hands back this instance.
        /// </summary>
        protected override DeletedEmployeePhoto InternalGetCommandData(Devices.DeviceLocator device)
        {
            return this;
        }

        public SDKValidationResult<DeletedEmployeePhoto> Validate()
        {
            var result = new SDKValidationResult<DeletedEmployeePhoto>(this);

            // The null check still matters because the setter accepts null.
            if (String.IsNullOrEmpty(EmployeeID))
            {
                result.AddError(ImportanceLevel.Normal, $"EmployeeID is mandatory.");
            }

            return result;
        }

        public override String ToString()
        {
            // When IfNullAndQuoted returns null, the id part is empty and only the task type field
            // remains.
            var employeeId = this.EmployeeID.IfNullAndQuoted("EmployeeId: ") ?? String.Empty;

            return $"{this.TaskType.ToString().ToDatabaseField(15)}: {employeeId}";
        }
    }
}

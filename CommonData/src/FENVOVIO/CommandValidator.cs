/*
 * Decides whether a queued device command may be sent to a terminal, given the device's capability
 * flags, access mode and function-key support. Validation runs inside the constructor. If it
 * throws, Create builds a fallback instance that stores the captured exception, sets HasErrors and
 * leaves CanSend false, so callers get an object rather than an exception. A command whose Comando
 * is null is an orphan and is never validated. CanSendCommand casts the command to the concrete
 * type for its action, checks that the device supports it, and then calls the command's own
 * Validate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;

using Newtonsoft.Json;

using CommonData.Communications.FunctionKeys;
using CommonData.Devices;
using CommonData.PushSDK;
using CommonData.PushSDK.BioData;
using CommonData.PushSDK.Labels;
using CommonData.EnterpriseRepository;

using Shared.Common;
using Shared.Common.Extensions;
using Shared.Exceptions;

namespace CommonData.FENVOVIO
{
    /// <remarks>Implements <see cref="IDisposable"/></remarks>
    public class CommandValidator : IDisposable
    {
        /// <summary>
        /// Any exception from validation, usually a ValidationCommandException raised by
        /// CanSendCommand, is caught here. It is returned inside the fallback instance, so callers
        /// must check HasErrors and CanSend rather than rely on try/catch.
        /// </summary>
        public static CommandValidator Create(TerminalesComandos deviceCommand, SDKSupports deviceSupports, bool isAccess, bool withFunctionKeys)
        {
            try { return new CommandValidator(deviceCommand, deviceSupports, isAccess, withFunctionKeys); } 
            catch (Exception ex) { return new CommandValidator(deviceCommand, deviceSupports, isAccess, withFunctionKeys, ExceptionDispatchInfo.Capture(ex)); }
        }

        /// <summary>
        /// CanSend is computed only for non-orphan commands; an orphan keeps CanSend false with
        /// HasErrors false.
        /// </summary>
        private CommandValidator(TerminalesComandos deviceCommand, SDKSupports deviceSupports, bool isAccess, bool withFunctionKeys)
        {
            DeviceCommand = deviceCommand;
            Command = deviceCommand.Comando;
            DeviceSupports = deviceSupports;
            IsAccess = isAccess;
            WithFunctionKeys = withFunctionKeys;
            IsOrphan = Command == null;
            CanSend = false;
            Exception = null;
            HasErrors = false;
            if (!IsOrphan) { CanSend = CanSendCommand(); }
        }

        /// <summary>
        /// The fallback skips CanSendCommand, which would throw again. It keeps the captured
        /// exception so a caller can rethrow it with its original stack trace through
        /// ExceptionDispatchInfo.Throw.
        /// </summary>
        private CommandValidator(TerminalesComandos deviceCommand, SDKSupports deviceSupports, bool isAccess, bool withFunctionKeys, ExceptionDispatchInfo exception)
        {
            DeviceCommand = deviceCommand;
            Command = deviceCommand.Comando; //Don't do anything else
            DeviceSupports = deviceSupports;
            IsAccess = isAccess;
            WithFunctionKeys = withFunctionKeys;
            IsOrphan = Command == null;
            CanSend = false;
            Exception = exception;
            HasErrors = true;
        }

        /// <summary>
        /// Builds from a bare Comandos with no owning TerminalesComandos, so DeviceCommand stays
        /// null.
        /// </summary>
        private CommandValidator(Comandos command, SDKSupports deviceSupports, bool isAccess, bool withFunctionKeys)
        {
            DeviceCommand = null;
            Command = command;
            DeviceSupports = deviceSupports;
            IsAccess = isAccess;
            WithFunctionKeys = withFunctionKeys;
            IsOrphan = Command == null;
            CanSend = false;
            Exception = null;
            HasErrors = false;
            if (!IsOrphan) { CanSend = CanSendCommand(); }
        }

        /// <remarks>Can be a Dispose</remarks>
        public TerminalesComandos DeviceCommand { get; private set; }
        /// <remarks>Can be a Dispose</remarks>
        public Comandos Command { get; private set; }
        public SDKSupports DeviceSupports { get; }

        public bool IsAccess { get; }
        public bool WithFunctionKeys { get; }

        /// <summary>DeviceCommand is/was an Orphan terminal comand</summary>
        public bool IsOrphan { get; }
        /// <summary>
        /// False for orphans, for instances built after an exception, and for any command that
        /// fails its support or validation checks.
        /// </summary>
        public bool CanSend { get; }
        public bool HasErrors { get; }
        public ExceptionDispatchInfo Exception { get; }

        #region Validate
        /// <summary>
        /// Each case casts Command to the type that matches its Accion. A mismatched type throws
        /// InvalidCastException, and a failed ValidateNotNull or ValidateAny throws
        /// ArgumentNullException. The catch wraps any of these in a ValidationCommandException
        /// carrying the command's Valor, the device DbId and the DeviceSN. Actions not listed
        /// return false.
        /// </summary>
        private bool CanSendCommand()
        {
            try
            {
                switch (Command.Accion)
                {
                    case CommandTaskType.SaveEmployee:
                    case CommandTaskType.UpdateEmployee:
                        Employee saveUpdateEmployee = (Employee)Command;
                        ValidateNotNull(saveUpdateEmployee);
                        // This writes back into the command before Validate runs. An explicit true
                        // is kept; otherwise the validator's IsAccess is used. For example, a
                        // command set to false on an access validator becomes true, while an unset
                        // command on a non-access validator becomes false.
                        saveUpdateEmployee.IsAccess = saveUpdateEmployee.IsAccess.IsValuePresent && saveUpdateEmployee.IsAccess.Value ? true : IsAccess;
                        return saveUpdateEmployee.Validate().Success;

                    case CommandTaskType.DeleteEmployee:
                        DeletedEmployee deleteEmployee = (DeletedEmployee)Command;
                        ValidateNotNull(deleteEmployee);
                        deleteEmployee.IsAccess = deleteEmployee.IsAccess.IsValuePresent && deleteEmployee.IsAccess.Value ? true : IsAccess;
                        return deleteEmployee.Validate().Success;

                    case CommandTaskType.UpdateEmployeePhoto:
                        EmployeePhoto saveEmployeePhoto = (EmployeePhoto)Command;
                        ValidateNotNull(saveEmployeePhoto);
                        // Short-circuit order means Validate and ContainsPhoto run only on devices
                        // that support user photos.
                        return DeviceSupports.UserPhoto && saveEmployeePhoto.Validate().Success && saveEmployeePhoto.ContainsPhoto();

                    case CommandTaskType.DeleteEmployeePhoto:
                        DeletedEmployeePhoto deletePhoto = (DeletedEmployeePhoto)Command;
                        ValidateNotNull(deletePhoto);
                        return DeviceSupports.UserPhoto && deletePhoto.Validate().Success;

                    case CommandTaskType.SaveFingerprint:
                    case CommandTaskType.UpdateFingerprint:
                    case CommandTaskType.EnrollFingerprint:
                        Fingerprint saveUpdateFingerprint = (Fingerprint)Command;
                        ValidateNotNull(saveUpdateFingerprint);
                        return DeviceSupports.Fingerprint && saveUpdateFingerprint.Validate().Success;

                    case CommandTaskType.DeleteFingerprint:
                        DeletedFingerprint deleteFingerprint = (DeletedFingerprint)Command;
                        ValidateNotNull(deleteFingerprint);
                        return DeviceSupports.Fingerprint && deleteFingerprint.Validate().Success;

                    // Card commands are neither cast nor validated; device card support alone
                    // decides.
                    case CommandTaskType.SaveCard:
                    case CommandTaskType.UpdateCard:
                    case CommandTaskType.DeleteCard:
                        return DeviceSupports.Card;

                    // Password commands are always sendable, with no payload check.
                    case CommandTaskType.SavePassword:
                    case CommandTaskType.UpdatePassword:
                    case CommandTaskType.DeletePassword:
                        return true;

                    case CommandTaskType.SaveBiometry:
                    case CommandTaskType.UpdateBiometry:
                        UnifiedBioData saveUpdateBiometry = (UnifiedBioData)Command;
                        ValidateNotNull(saveUpdateBiometry);
                        bool saveUpdateCanSend;
                        // Maps the biometric type to the matching device flag. Retina, Palmprint,
                        // Voiceprint, FingerVein and any unlisted type are never sendable. The
                        // delete case below repeats this mapping, so a change here needs the same
                        // change there.
                        switch (saveUpdateBiometry.BioType)
                        {
                            case BioDataType.Fingerprint:
                                saveUpdateCanSend = DeviceSupports.Fingerprint;
                                break;
                            case BioDataType.PalmVein:
                                saveUpdateCanSend = DeviceSupports.PalmVein;
                                break;
                            case BioDataType.Face:
                                saveUpdateCanSend = DeviceSupports.Face;
                                break;
                            case BioDataType.VisibleLightFace:
                                saveUpdateCanSend = DeviceSupports.VisibleLightFace;
                                break;
                            case BioDataType.Retina:
                            case BioDataType.Palmprint:
                            case BioDataType.Voiceprint:
                            case BioDataType.FingerVein:
                            default:
                                saveUpdateCanSend = false;
                                break;
                        }
                        // Validate runs only when the device supports the type.
                        return saveUpdateCanSend && saveUpdateBiometry.Validate().Success;

                    case CommandTaskType.DeleteBiometry:
                        DeletedBiometry deleteBiometry = (DeletedBiometry)Command;
                        ValidateNotNull(deleteBiometry);
                        bool deleteCanSend;
                        switch (deleteBiometry.BioType)
                        {
                            case BioDataType.Fingerprint:
                                deleteCanSend = DeviceSupports.Fingerprint;
                                break;
                            case BioDataType.PalmVein:
                                deleteCanSend = DeviceSupports.PalmVein;
                                break;
                            case BioDataType.Face:
                                deleteCanSend = DeviceSupports.Face;
                                break;
                            case BioDataType.VisibleLightFace:
                                deleteCanSend = DeviceSupports.VisibleLightFace;
                                break;
                            case BioDataType.Retina:
                            case BioDataType.Palmprint:
                            case BioDataType.Voiceprint:
                            case BioDataType.FingerVein:
                            default:
                                deleteCanSend = false;
                                break;
                        }
                        return deleteCanSend && deleteBiometry.Validate().Success;

                    case CommandTaskType.SaveEvent:
                        Event saveEvent = (Event)Command;
                        ValidateNotNull(saveEvent);
                        return saveEvent.Validate().Success;

                    case CommandTaskType.DeleteEvent:
                        DeletedEvent deleteEvent = (DeletedEvent)Command;
                        ValidateNotNull(deleteEvent);
                        return deleteEvent.Validate().Success;

                    // Function keys are sent only when the validator was created with
                    // withFunctionKeys.
                    case CommandTaskType.FunctionKey:
                        SimpleFunctionKeyConfig functionKeyConfig = (SimpleFunctionKeyConfig)Command;
                        ValidateNotNull(functionKeyConfig);
                        return WithFunctionKeys && functionKeyConfig.Validate().Success;

                    case CommandTaskType.AccessTimePeriods:
                        AccessTimePeriods periods = (AccessTimePeriods)Command;
                        ValidateNotNull(periods);
                        // An empty period list throws here, and the throw becomes a
                        // ValidationCommandException. This matters because TrueForAll on an empty
                        // list would otherwise return true.
                        ValidateAny<AccessTimePeriods, AccessTimePeriod>(periods);
                        // Sendable when the device is in access mode, or when every period is
                        // explicitly marked as access. For example, with IsAccess false, periods
                        // marked [true, unset] fail.
                        return (IsAccess || periods.Periods.TrueForAll(p => p.IsAccess.IsValuePresent && p.IsAccess.Value)) && periods.Validate().Success;

                    case CommandTaskType.AccessGroups:
                        AccessGroups groups = (AccessGroups)Command;
                        ValidateNotNull(groups);
                        ValidateAny<AccessGroups, AccessGroup>(groups);
                        // Same rule as the periods above, applied to access groups.
                        return (IsAccess || groups.Groups.TrueForAll(p => p.IsAccess.IsValuePresent && p.IsAccess.Value)) && groups.Validate().Success;

                    case CommandTaskType.AccessHolidays:
                        AccessHolidays holidays = (AccessHolidays)Command;
                        ValidateNotNull(holidays);
                        ValidateAny<AccessHolidays, AccessHoliday>(holidays);
                        // Same rule again, applied to holidays.
                        return (IsAccess || holidays.Holidays.TrueForAll(p => p.IsAccess.IsValuePresent && p.IsAccess.Value)) && holidays.Validate().Success;

                    case CommandTaskType.SavePunch:
                        Punch punch = (Punch)Command;
                        ValidateNotNull(punch);
                        return punch.Validate().Success;

                    case CommandTaskType.Operation:
                        Operation operation = (Operation)Command;
                        ValidateNotNull(operation);
                        return operation.Validate().Success;

                    case CommandTaskType.DeviceOrder:
                        DeviceOrder order = (DeviceOrder)Command;
                        ValidateNotNull(order);
                        return order.Validate().Success;

                    case CommandTaskType.QueryAttendanceLogs:
                        QueryPunches punches = (QueryPunches)Command;
                        ValidateNotNull(punches);
                        return punches.Validate().Success;

                    case CommandTaskType.QueryBioData:
                        QueryBioData bioData = (QueryBioData)Command;
                        ValidateNotNull(bioData);
                        return bioData.Validate().Success;

                    // These actions are accepted without inspecting their payload.
                    case CommandTaskType.SaveCombinationLogin:
                    case CommandTaskType.UpdateCombinationLogin:
                    case CommandTaskType.DeleteCombinationLogin:
                    case CommandTaskType.SinchronizeDevice:
                    case CommandTaskType.SetDeviceUtc:
                        return true;

                    // Unknown actions yield false rather than an exception.
                    default:
                        return false;
                }
            }
            catch (Exception ex) { throw new ValidationCommandException(Command.Valor, ex, ImportanceLevel.MEDIUM, null, DeviceSupports.DbId, DeviceSupports.DeviceSN); }
        }

        /// <summary>
        /// The thrown message names the current action; CanSendCommand's catch wraps the exception.
        /// </summary>
        private void ValidateNotNull<TCommand>(TCommand command) where TCommand : CommandTransformable<TCommand>
        {
            if (command == null) { throw new ArgumentNullException(nameof(command), $"{Command.Accion} is null"); }
        }

        private void ValidateAny<TEnumerable, TItemType>(TEnumerable command) where TEnumerable : CommandTransformable<TEnumerable>, IEnumerable<TItemType>
        {
            // A null list passes this check and is left to ValidateNotNull; only a non-null list
            // with no items throws.
            if (command != null && !command.Any()) { throw new ArgumentNullException(nameof(command), $"{command.TaskType} array is empty"); }
        }
        #endregion

        /// <summary>
        /// Clears the owning entity's related data and drops both references. After this,
        /// DeviceCommand and Command read as null.
        /// </summary>
        public void Dispose()
        {
            DeviceCommand.ClearRelatedEntities();
            DeviceCommand = null;
            Command = null;
        }
    }
}

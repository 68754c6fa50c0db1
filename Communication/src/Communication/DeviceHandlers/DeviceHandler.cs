/*
 * DeviceHandler is the abstract base that drives one punch terminal through the Zk SDK object.
 * Create picks a concrete handler type from the model's label, LoadDeviceInfo fills it from a
 * database row, and LoadDSTInfo and SaveDSTInfo build and store its daylight-saving settings. Work
 * arrives as DeviceCommands through ExecuteOrders, or through ExecuteOrdersAsync on a task.
 * ExecuteOrders connects with ConnectSynchronous, copies the order's payload into fields via
 * ProcessCommandArgs, runs the matching step such as DownloadPunches, LoadEmployees or
 * SetTimeZone, and disconnects unless the handler is always connected. The steps share handler
 * state: dwMachineNumber comes from DeviceID, _online, _failedAttempts and m_isWorking gate
 * connecting, polling and disconnecting, and IsCommOk classifies SDK failures from the last error
 * code. Results leave through TaskExecResultItem values, terminal history rows and events such as
 * ShowNewMessage, ReportProgressChanged and DeviceUtcChanged.
 */
#region usings

using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Communication.AutoDetectDevices;
using Communication.DeviceClasses;
using Communication.Exceptions;
using Communication.Idioma;
using CommonData;
using CommonData.CodeLenghts;
using CommonData.Communications;
using static CommonData.ConditionalBehaviours;
using CommonData.Devices;
using CommonData.Devices.DST;
using CommonData.Enterprise;
using CommonData.PushSDK;
using CommonData.PushSDK.BioData;
using DB.Exceptions;
using ExtensionMethods;
using ExtensionMethods.Clases;
using PushSDK;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Tasks;
using Utils;
using BrabeTro;
using NorreTra;
using NorreTra.Communication;
using NorreTra.Plugins;
using zkemkeeper;
using Event = NorreTra.Event;
using PopUpMessage = NorreTra.PopUpMessage;
using OperationTypeData = CommonData.PushSDK.OperationTypeData;
using SavePunchResult = CommonData.Enterprise.SavePunchResult;
using SoftwareType = Shared.Common.SoftwareType;
using BD;

#endregion

namespace Communication.DeviceHandlers
{
  public abstract partial class DeviceHandler : CommonData.Devices.IDeviceIdentity<string, string, string>,
                                                IDSTChangeable,
                                                IDaylightSavingTime,
                                                IEquatable<DeviceHandler>,
                                                IComparable<DeviceHandler>,
                                                IComparable,
                                                IDisposable
  {
    #region Const

    /// <summary>
    /// Bell value that CreateBellTimeTag passes through unchanged instead of packing it as hours
    /// and minutes; EmptyBellValue exposes the same string to other code.
    /// </summary>
    protected const string m_szEmptyBell = "6204";
    /// <summary>
    /// Eight-character day entry that LoadSlots writes for a day whose Sin flag is set, the same
    /// length as one from-time plus to-time pair, so every day keeps its place in the slot string.
    /// </summary>
    protected const string m_szNoAccessSlot = "23002200";
    protected const int m_nHolidays = 24;
    /// <summary>
    /// Table name passed to the SSR device-data calls that count, read, write and delete biometric
    /// rows for a pin.
    /// </summary>
    protected const string m_BiometriesTableName = "Pers_Biotemplate";
    protected const string m_FacesTableName = "ssrface7";

    #endregion Const

    #region Members

    /// <summary>
    /// Shared by every handler instance rather than kept per terminal; ResetCreationDateTime sets
    /// it to the current UTC time.
    /// </summary>
    internal static DateTimeOffset CreationDateTime;

    /// <summary>
    /// Set by SetUseOldFunction after each successful connect and exposed through UseOldFuncion; as
    /// a bool field it starts false before any connect.
    /// </summary>
    private bool m_useOldFunction;
    /// <summary>
    /// Background connect task that ConnectAsynchronous replaces and starts; Disconnect waits while
    /// it is running.
    /// </summary>
    protected Task m_bw;
    protected Task m_executeOrdersBW;
    /// <summary>
    /// Machine number passed to most Zk calls; DeviceID's setter derives it from the device code,
    /// and it stays 0 until that setter runs.
    /// </summary>
    protected int dwMachineNumber;
    protected int lastError;
    /// <summary>
    /// Last SDK error code as recorded by IsCommOk; GetAllEmployeesInfo throws with it, and the
    /// option writers log it when a write fails.
    /// </summary>
    protected DeviceError m_lastErr = DeviceError.NONE;
    /// <summary>
    /// Consecutive failed connects, volatile because the background connect task writes it;
    /// ConnectSynchronous and bw_DoWork reset it to 0 on success, and Disconnect sets it to 3.
    /// </summary>
    protected volatile int _failedAttempts;
    /// <summary>
    /// When true, ExecuteOrders and GetAllEmployeesInfo leave the connection open afterwards and
    /// ReadBuffer drains the whole real-time log.
    /// </summary>
    protected bool _alwaysConnected;
    protected string m_companyId;
    protected string _deviceId;
    protected string m_serial;
    /// <summary>
    /// Hours from UTC; SetDateTime adds it to the clock when includeUTCDSTOnSetDateTime is set, and
    /// the DST managers overwrite it with incoming values.
    /// </summary>
    protected float m_utc;
    /// <summary>
    /// DST offset in hours, loaded from DesplazamientoDST and replaced by ManageDSTServerWay and
    /// ManageDSTClientWay.
    /// </summary>
    protected float m_offset;
    protected bool m_enablePush;
    /// <summary>
    /// Supplies the PunchManager that saves downloaded punches, resolves events for real-time
    /// punches and holds ClosureEnding; Dispose sets it to null.
    /// </summary>
    internal BrabeTro.CommunicationManagerBase comm_manager;
    /// <summary>
    /// Connection state, written through InternalOnline so the status event fires only on a change;
    /// volatile because the background connect sets it too.
    /// </summary>
    protected volatile bool _online;
    /// <summary>
    /// True while ExecuteOrders runs an order, so Disconnect keeps waiting until the order's step
    /// returns.
    /// </summary>
    protected volatile bool m_isWorking;
    protected bool applyDST;
    /// <summary>
    /// When true, SetDateTime shifts the sent clock by m_utc hours and logs the offset form; when
    /// false it sends the stored local time as it is.
    /// </summary>
    protected bool includeUTCDSTOnSetDateTime;
    /// <summary>
    /// Date and time of day that SetDateTime sends, filled by ProcessCommandArgs for date-time and
    /// time zone orders before the step runs.
    /// </summary>
    protected DateTime date;
    protected TimeSpan time;
    /// <summary>
    /// Employees of the current UploadUsers order; LoadEmployeeToDevice reads the enabled flag from
    /// it by position.
    /// </summary>
    protected List<EmployeeDeviceInfo> _employeesToUpload;
    protected EmployeeDeviceLoad _load;
    protected List<string> _employeesToDelete;
    protected List<EventDeviceInfo> _eventsToUpload;
    protected List<string> _eventsToDelete;
    protected List<WeekTimeSlots> _slots;
    protected List<TimeSlotGroup> _groups;
    protected List<MessageDeviceInfo> m_privateMessages;
    /// <summary>
    /// Bell times for this terminal keyed by day number; LoadBellsToDevice writes each day's list
    /// in order, and the key selects the day's option range in CreateDayTag.
    /// </summary>
    protected Dictionary<int, StringCollection> m_bellTimes;
    /// <summary>
    /// Format settings that GetCopFileWriter reads to build the punch file writer; m_copFileName
    /// records the file name that writer chose.
    /// </summary>
    protected CopFormat m_copFileFormat = CopFormat.Default;
    protected bool m_bAddHeader = true;
    protected string m_copFileName = string.Empty;
    /// <summary>
    /// DST settings built by LoadDSTInfo; null when the stored rules failed validation, which
    /// SetDeviceBaseTimeZone and SetTimeZoneByOptionsWay treat as nothing to send.
    /// </summary>
    protected DSTInfo m_dstInfo;

    /// <summary>
    /// Table prefix chosen once, when the class is first used, from DatabaseCommon.Use1812; each
    /// query appends the company id to it.
    /// </summary>
    private static string TerminalGroupsTable = DatabaseCommon.Use1812()
                                                  ? "TERMINALES_ACCESOS_GRUPOS"
                                                  : "TERMINALES_GRUPOS";

    /// <summary>
    /// Same choice as TerminalGroupsTable for the time-slot table, so both always come from the
    /// same schema variant.
    /// </summary>
    private static string TerminalSlotsTable = DatabaseCommon.Use1812()
                                                 ? "TERMINALES_ACCESOS_FRANJAS"
                                                 : "TERMINALES_FRANJAS";

    /// <summary>
    /// Device options read by SetOptions; it stays without a value until a read succeeds, so a
    /// failed read is retried on the next call.
    /// </summary>
    protected Nullable<DeviceDataRetrieved> m_deviceOptions;
    /// <summary>
    /// ConnectSynchronous and bw_DoWork also lock on this object; AssignEventsToZKemkeeper and
    /// Disconnect return early when it is null.
    /// </summary>
    protected zkemkeeper.CZKEMClass Zk; //SDK object that provides the communication 'virtual methods' to the terminal.
    /// <summary>
    /// In DownloadPunches, Workcode makes the event code come from the in/out state; any other
    /// value takes it from the work code.
    /// </summary>
    protected EventPunchType m_eventPunchType;
    /// <summary>
    /// Order currently or last run, used in status messages and in the communication-error log that
    /// bw_DoWork writes.
    /// </summary>
    protected Orders _order;

    /// <summary>
    /// Backs DeviceID, DeviceIP, Port, Description, Ethernet, Model and DeviceType, so it must be
    /// set before any of those properties is read or written.
    /// </summary>
    protected Terminal _myTerminal;

    #endregion Members

    /// <summary>
    /// If the SDK object cannot be created, the COMException is swallowed and Zk stays null, which
    /// AssignEventsToZKemkeeper and Disconnect check for.
    /// </summary>
    private DeviceHandler()
    {
      try
      {
        Zk = new zkemkeeper.CZKEMClass();
      }
      catch (COMException)
      { }
    }
    /// <summary>
    /// Takes the company id from the manager, then keeps the manager itself for punch saving and
    /// event lookup.
    /// </summary>
    protected DeviceHandler(BrabeTro.CommunicationManagerBase communicationManager) : this(communicationManager.CompanyId)
    {
      comm_manager = communicationManager;
    }
    /// <summary>
    /// Chains to the private constructor, so the SDK object exists before the company id is stored.
    /// </summary>
    protected DeviceHandler(string companyId) : this()
    {
      m_companyId = companyId;
    }

    /// <summary>
    /// Builds a handler for a model, taking the model from dr's Modelo column when none is given;
    /// with neither a model nor dr it throws ArgumentNullException. When dr is given, the handler
    /// is filled from it and, if saveDSTInfo is set, its DST settings are stored.
    /// </summary>
    public static DeviceHandler Create(object thing, DeviceModel? model, BD.IDB dr = null, bool saveDSTInfo = false)
    {
      if (model == null)
      {
        if (dr == null)
        {
          throw new ArgumentNullException(nameof(model));
        }
        model = dr.GetInt("Modelo").ParseEnum<DeviceModel>();
      }

      // thing becomes the single constructor argument, so it must match a non-public constructor
      // of the chosen handler type.
      DeviceHandler dh = GetHandlerFor(thing, model.Value);

      //some terminals don't have a row,
      //but can be processed using the DeviceHandler
      if (dr != null)
      {
        dh.LoadDeviceInfo(dr, saveDSTInfo, model.Value);
      }

      return dh;
    }

    #region DeviceHandlers Factory Method
    /// <summary>
    /// If the label names no type in this namespace, Type.GetType returns null and
    /// Activator.CreateInstance throws instead of returning a handler.
    /// </summary>
    private static DeviceHandler GetHandlerFor(object thing, DeviceModel model)
    {

      // Resolves the handler type from the model's label inside this namespace and falls back to
      // IClock. It calls a non-public constructor that takes the single argument.
      return (DeviceHandler)Activator.CreateInstance(
        model.HasLabel() && !string.IsNullOrEmpty(model.Labeled().Label)
          ? Type.GetType(typeof(DeviceHandler).Namespace
              + "." + model.Labeled().Label)
          : typeof(IClock),
        BindingFlags.NonPublic | BindingFlags.Instance,
        null,
        new object[] { thing },
        CultureInfo.CurrentCulture);
    }

    #endregion

    #region Loaders

    /// <summary>
    /// DeviceID is set first because its setter also sets dwMachineNumber. The DST info is built
    /// last, because LoadDSTInfo reads DeviceSN, DeviceID and the push-based ConnectionType set
    /// just above it.
    /// </summary>
    private void LoadDeviceInfo(BD.IDB dr, bool saveDSTInfo, DeviceModel model = DeviceModel.Unknown)
    {
      // A model whose value is not positive is read from the Modelo column instead.
      model = model.GetHashCode() > 0
              ? model
              : dr.GetInt("Modelo").ParseEnum<DeviceModel>();

      DeviceID = dr.GetString("Codigo");
      Description = dr.GetString("Descripcion");
      DeviceIP = dr.GetString("IP");
      Port = dr.GetInt("Puerto");
      Ethernet = dr.GetBool("Ethernet");
      // The Workcode column holds the event punch type that later chooses how DownloadPunches
      // derives event codes.
      EventPunchType = dr.GetInt("Workcode").ParseEnum<EventPunchType>();
      Model = model;
      DeviceType = dr.GetInt("Tipo").ParseEnum<DeviceType>();
      DeviceSN = dr.GetString("NumeroSerie");
      Utc = dr.GetFloat("UTC");
      EnablePush = dr.GetBool("EnablePush");
      // The query leaves out the columns an older schema lacks (DeviceHandlerLocator.GetDevicesQuery).
      Offset = dr.HasField("DesplazamientoDST") ? dr.GetFloat("DesplazamientoDST") : 0;
      // Setting false runs Disconnect, so unless Zk is null a freshly loaded handler has
      // _failedAttempts at 3 and MustCheckBuffer false until its first successful connect.
      AlwaysConnected = false;
      m_dstInfo = LoadDSTInfo(dr);

      // Storing is optional, so callers that only need the handler's fields can load it without
      // touching the shared DST store.
      if (saveDSTInfo)
      {
        SaveDSTInfo();
      }
    }

    /// <summary>
    /// Builds the DSTInfo for this terminal from the row: identity and ApplyDST first, then a UTC
    /// from the handler's own values, then the eight forward and backward rule parts, each null
    /// when its column is absent.
    /// </summary>
    public DSTInfo LoadDSTInfo(BD.IDB dr)
    {
      // The stored integer is turned into a boolean through its string form.
      bool applyDST = dr.GetInt("ApplyDST").ToString().ToBool();

      string backwardMonth, backwardWeek, backwardDay, backwardHour;
      string forwardMonth, forwardWeek, forwardDay, forwardHour;

      DSTInfo dst = new DSTInfo(ConnectionType)
      {
        DeviceSN = DeviceSN,
        DeviceID = DeviceID,
        ApplyDST = applyDST
      };

      // A UTC from the handler's current values is set before the rule fields are filled; the
      // valid branch below replaces it.
      dst.SetUtcDST(this.AsUtcDST(ConnectionType, OperationTypeData.DSTAction.None));

      forwardMonth = dr.HasField("AFDMonth") ? dr.GetString("AFDMonth") : null;
      forwardWeek  = dr.HasField("AFDWeek")  ? dr.GetString("AFDWeek") : null;
      forwardDay   = dr.HasField("AFDDay")   ? dr.GetString("AFDDay") : null;
      forwardHour  = dr.HasField("AFDHour")  ? dr.GetString("AFDHour") : null;

      backwardMonth = dr.HasField("ABDMonth") ? dr.GetString("ABDMonth") : null;
      backwardWeek  = dr.HasField("ABDWeek") ? dr.GetString("ABDWeek") : null;
      backwardDay   = dr.HasField("ABDDay") ? dr.GetString("ABDDay") : null;
      backwardHour  = dr.HasField("ABDHour") ? dr.GetString("ABDHour") : null;

      dst.ForwardMonth = forwardMonth;
      dst.ForwardWeek = forwardWeek;
      dst.ForwardDay = forwardDay;
      dst.ForwardHour = forwardHour;
      dst.BackwardMonth = backwardMonth;
      dst.BackwardWeek = backwardWeek;
      dst.BackwardDay = backwardDay;
      dst.BackwardHour = backwardHour;

      // When the stored DST rules fail validation, DST is switched off and null is returned.
      // Callers must handle a null DSTConfig.
      if (dst.Validation.Item1 == false)
      {
        ApplyDST = false;
        dst = null;
      }
      else
      {
        // With DST applied, the UTC comes from the time zone built from the rules; without it,
        // from the handler's own values as before.
        var utc = dst.ApplyDST
          ? dst.AsTimeZoneInfo().ConfigureUtc(ConnectionType, OperationTypeData.DSTAction.None)
          : this.AsUtcDST(ConnectionType, OperationTypeData.DSTAction.None);
        dst.SetUtcDST(utc);
      }

      return dst;
    }

    /// <summary>
    /// Sets the UTC straight from Utc and Offset and reads the rule columns only when ApplyDST is
    /// set, with no HasField checks, so every rule column must exist then; no validation runs and
    /// null is never returned.
    /// </summary>
    public DSTInfo LoadDSTInfoOld(BD.IDB dr)
    {
      bool applyDST = dr.GetInt("ApplyDST").ToString().ToBool();

      DSTInfo dst = new DSTInfo(ConnectionType)
      {
        DeviceSN = DeviceSN,
        DeviceID = DeviceID,
        ApplyDST = applyDST
      };

      dst.SetUtcDST(Utc, Offset, ConnectionType);

      if (applyDST == false)
      {
        return dst;
      }

      dst.ForwardMonth  = dr.GetString("AFDMonth");
      dst.ForwardWeek   = dr.GetString("AFDWeek");
      dst.ForwardDay    = dr.GetString("AFDDay");
      dst.ForwardHour   = dr.GetString("AFDHour");
      dst.BackwardMonth = dr.GetString("ABDMonth");
      dst.BackwardWeek  = dr.GetString("ABDWeek");
      dst.BackwardDay   = dr.GetString("ABDDay");
      dst.BackwardHour  = dr.GetString("ABDHour");
      return dst;
    }

    /// <summary>
    /// Stores this terminal's DST state through DSTInfoLocator, keyed by DeviceSN. With DST applied
    /// it registers the time zone and sets DSTMode from config; without it, it removes the terminal
    /// from the DST config. Both paths that do not fail end in ManageConfigureDeviceDSTInfo.
    /// </summary>
    public void SaveDSTInfo()
    {
      // When the time zone cannot be built, DST is reset to off and a warning is raised instead of
      // throwing.
      if (m_dstInfo != null && m_dstInfo.ApplyDST)
      {
        TimeZoneInfo ti = null;
        try
        {
          ti = this.m_dstInfo.AsTimeZoneInfo();
          // this invocation set the device data really related to the current time zone.
          this.TimeZone = ti;
          // The second argument sets MustSendDSTClientConfig to true alongside the mode read from
          // configuration.
          this.SetDSTMode(this.GetDSTBehaviourFromConfig(), true);
          // this method just save the DST calculated configuration data.
          this.ManageConfigureDeviceDSTInfo();
        }
        catch (Exception e)
        {
          // Turning ApplyDST off, clearing the stored zone and setting the mode to None leaves the
          // terminal as if it had no DST configured.
          this.ApplyDST = false;
          this.TimeZone = null;
          this.SetDSTMode(DSTBehaviour.None, false);
          RaiseWarningOccured(e.Message, e.GetType().Name);
        }
      }
      else
      {
        // it must eliminate the time zone info
        DSTInfoLocator.RemoveDeviceFromDSTConfig(this.DeviceSN, true);
        this.ManageConfigureDeviceDSTInfo();
      }
    }

    #endregion

    #region Task´s Callbacks
    /// <summary>
    /// Runs after the background connect task. Ready is reported first, and the cannot-communicate
    /// popup follows only when failures have reached 3.
    /// </summary>
    private void TaskCompleted(Task lastTask)
    {
      RaiseNewMessage(Miscelanea.Ready, _order);
      // Three consecutive failed connects trigger the popup, and a successful connect resets the
      // count.
      if (_failedAttempts >= 3)
      {
        RaiseNewMessage(
          $"{Reporte.Terminal} {_deviceId}: {Error.CannotCommunicate}",
          _order,
          true,
          PopUpMessage.PopupButtons.Cancel);
      }
    }

    /// <summary>
    /// Continuation of ExecuteOrdersAsync. An order with no matching case gives a null result,
    /// which is passed on as null.
    /// </summary>
    private void TaskCompleted(Task<TaskExecResultItem> lastTask)
    {
      // Reading Result on a faulted task throws, so a failed result is built instead.
      TaskExecResultItem result = lastTask.Exception != null
                                  ? new TaskExecResultItem { Ok = false }
                                  : lastTask.Result;

      OnExecuteOrdersAsyncFinished?.Invoke(this, result);
    }
    #endregion

    #region Comm Callbacks
    /// <summary>
    /// Hands the terminal's real-time punches and finger enrolments to this handler, once however
    /// often it is called.
    /// </summary>
    private void AssignEventsToZKemkeeper()
    {
      // Zk is null when the SDK object could not be created or after Dispose.
      if (Zk == null)
      {
        return;
      }
      Zk.OnAttTransactionEx -= Zk_OnAttTransactionEx;
      Zk.OnAttTransactionEx += Zk_OnAttTransactionEx;
      Zk.OnEnrollFingerEx -= Zk_OnEnrollFingerEx;
      Zk.OnEnrollFingerEx += Zk_OnEnrollFingerEx;
    }

    /// <summary>
    /// Public entry for attaching the real-time punch and enrolment callbacks without connecting.
    /// </summary>
    public void Subscribe()
    {
      AssignEventsToZKemkeeper();
    }

    public bool IsConnected => Online;

    /// <summary>
    /// Returns before any connection is made; the outcome arrives through OnConnectionStatusChanged
    /// and the TaskCompleted messages.
    /// </summary>
    public void Connect()
    {
      ConnectAsynchronous();
    }

    /// <summary>
    /// Takes this terminal's UTC changes from the DST task manager.
    /// </summary>
    public void DisconnectDST(ref Communications.DST.IDSTTaskManager dstTaskManager)
    {
      // A null manager is ignored, so the call is harmless when none was ever attached.
      if (dstTaskManager != null)
      {
        DeviceUtcChanged -= dstTaskManager.OnDeviceUtcChanged;
      }
    }

    /// <summary>
    /// actionResult 0 is treated as a failed enrolment; any other value as success.
    /// </summary>
    private void Zk_OnEnrollFingerEx(string enrollNumber, int fingerIndex, int actionResult, int templateLength)
    {
      if (actionResult == 0)
      {
        OnEnrollFingerFailed?.Invoke();
      }
      else if (OnEnrollFinger != null)
      {
        // The enrolled template is read back straight away, because the callback carries only its
        // length.
        GetUserTemplate(dwMachineNumber, enrollNumber, fingerIndex, out int flag, out string fingerprint, out templateLength, int.Parse(this.GetBiokeyVersion(dwMachineNumber)));
        // The enrolment number and finger index come from the callback, and the template from the
        // read just above.
        OnEnrollFinger?.Invoke(enrollNumber, fingerIndex, fingerprint);
      }
    }
    #endregion

    #region Abstract members

    /// <summary>
    /// Called by ExecuteOrders for private and general message uploads, with the order type passed
    /// through.
    /// </summary>
    protected abstract TaskExecResultItem LoadIncidents(Orders order);

    protected abstract TaskExecResultItem DeleteIncidents();

    /// <summary>
    /// Runs an UploadUsers order using the employees ProcessCommandArgs stored in
    /// _employeesToUpload.
    /// </summary>
    public abstract TaskExecResultItem LoadEmployees();

    protected abstract bool IsNewEmployee(int employeeId);

    protected abstract void LoadAccessSettings(EmployeeDeviceInfo employee);

    protected abstract TaskExecResultItem DeleteEmployees();

    protected abstract bool DeleteEmployee(string employeeId);

    /// <summary>
    /// Reads a user's stored data through ref parameters; the return value reports whether the read
    /// succeeded.
    /// </summary>
    protected abstract bool GetEmployeeInfo(int code, ref int privileges, ref string alias, ref string password, ref bool enabled);

    protected abstract bool DeleteEnrollData(int code, string password);

    protected abstract void DeleteFingerprints(int code);

    /// <summary>
    /// GetAllEmployeesInfo calls this repeatedly after ReadAllUserID; a false return ends its read
    /// loop.
    /// </summary>
    public abstract bool GetUserInfo(int deviceId, out string employee, out string name, out string password, out int privileges, out bool enabled);

    /// <summary>
    /// Called per finger index by GetEmployeeTemplates and after an enrolment; biokeyVersion is 9
    /// or 10 as GetBiokeyVersion reports it.
    /// </summary>
    public abstract bool GetUserTemplate(int deviceId, string employee, int i, out int flag, out string fingerprint, out int templateLenght, int biokeyVersion);

    public abstract bool ClearUserTemplates(int deviceId, string employee, bool overwrite);

    public abstract bool SetUserTemplate(int deviceId, string employee, int fingerIndex, string fingerTemplate, bool overwrite);

    /// <summary>
    /// Runs only after LoadSlotsGroups succeeds for an UploadAccessGroupsAndSlots order, and its
    /// result replaces that order's result.
    /// </summary>
    protected abstract bool LoadPublicHolidays();

    protected abstract TaskExecResultItem DeleteAccessSettings();

    protected abstract TaskExecResultItem UploadMessage();

    /// <summary>
    /// DownloadPunches calls this once per pass before reading records with GetGeneralLogData, and
    /// only when the terminal reports records.
    /// </summary>
    protected abstract bool ReadGeneralLogData();

    /// <summary>
    /// Fills the ref arguments with the next record per call; DownloadPunches passes its in/out
    /// state as dwInOutMode and receives dwMask into its iValue.
    /// </summary>
    protected abstract bool GetGeneralLogData(ref string dwEnrollNumber, ref int dwVerifyMode, ref int dwInOutMode, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond, ref int dwWorkCode, ref int dwMask, ref string dwTemperature);

    #endregion

    #region Events

    /// <summary>
    /// Carries status text, the order and optional popup buttons, raised through the
    /// RaiseNewMessage overloads.
    /// </summary>
    public event NewMessage ShowNewMessage;

    public event ProgressChanged ReportProgressChanged;

    /// <summary>
    /// Raised from the real-time punch callback with the padded employee id, date, time, event,
    /// device and state.
    /// </summary>
    public event NewCheckOnDevice OnNewCheckOnDevice;

    /// <summary>
    /// Raised by InternalOnline only when the online flag actually changes.
    /// </summary>
    public event ConnectionStatusChanged OnConnectionStatusChanged;

    public event WarningOccuredEventHandler WarningOccured;

    /// <summary>
    /// Raised by DownloadPunches instead of saving the history row when the last punch saved ended
    /// in a database error.
    /// </summary>
    public event SaveTerminalLogEventHandler SaveTerminalLogOccured;

    public event OnEnrollFinger OnEnrollFinger;

    public event OnEnrollFingerFailed OnEnrollFingerFailed;
    public event AsyncProcessFinished OnExecuteOrdersAsyncFinished;
    /// <summary>
    /// Raised by LaunchUTCDST; MustChangeUTCDST reports whether anything is subscribed, and
    /// DisconnectDST detaches the DST task manager.
    /// </summary>
    public event EventHandler<CommonData.Devices.DeviceUtcChangedEventArgs> DeviceUtcChanged;
    #endregion

    #region Properties

    /// <summary>
    /// Same value as the company id given to the constructors; queries append it to table names.
    /// </summary>
    public string DbId
    {
      get
      {
        return m_companyId;
      }
      set
      {
        m_companyId = value;
      }
    }

    /// <summary>
    /// The getter reads the terminal's code, while Equals, GetHashCode and CompareTo use _deviceId;
    /// this setter keeps both the same.
    /// </summary>
    public string DeviceID
    {
      get
      {
        return _myTerminal.Code;
      }
      set
      {
        _myTerminal.Code = value;
        _deviceId = value;
        // Setting the code also sets the SDK machine number that every Zk call uses.
        dwMachineNumber = Conversor.StringToInt(_deviceId);
      }
    }

    /// <summary>
    /// Key for the shared DST store: TimeZone, DSTChangeStamp and SaveDSTInfo look the terminal up
    /// by it.
    /// </summary>
    public string DeviceSN
    {
      get
      {
        return m_serial;
      }
      set
      {
        m_serial = value;
      }
    }

    public string DeviceIP
    {
      get
      {
        return _myTerminal.Ip;
      }
      set
      {
        _myTerminal.Ip = value;
      }
    }

    public bool ApplyDST
    {
      get
      {
        return applyDST;
      }
      set
      {
        applyDST = value;
      }
    }

    /// <summary>
    /// Hours from UTC as loaded from the UTC column; ManageDST methods write the backing field
    /// directly.
    /// </summary>
    public float Utc
    {
      get
      {
        return m_utc;
      }
      set
      {
        m_utc = value;
      }
    }

    /// <summary>
    /// DST offset from DesplazamientoDST, 0 when that column is absent from the row.
    /// </summary>
    public float Offset
    {
      get
      {
        return m_offset;
      }
      set
      {
        m_offset = value;
      }
    }

    public bool EnablePush
    {
      get
      {
        return m_enablePush;
      }
      set
      {
        m_enablePush = value;
      }
    }

    public ConnectionType ConnectionType
    {
      // The push flag alone decides the connection type, and assigning it has no effect.
      get { return EnablePush ? ConnectionType.Push : ConnectionType.Manual;}
      set {}
    }

    /// <summary>
    /// Null when no time zone is stored for DeviceSN; otherwise the LastChangeStamp of the DST info
    /// registered under that zone's Id.
    /// </summary>
    public DateTime? DSTChangeStamp
    {
      get
      {
        return this.TimeZone == null
               ? (DateTime?)null
               : DSTInfoLocator.GetDSTInfo(this.TimeZone.Id).LastChangeStamp;
      }
    }

    /// <summary>
    /// Reads and writes go to DSTInfoLocator keyed by DeviceSN rather than to a field, so two
    /// handlers with the same serial share one time zone.
    /// </summary>
    public TimeZoneInfo TimeZone
    {
      get => this.GetDeviceTimeZone();
      set => this.SetDeviceTimeZone(value);
    }

    public DSTInfo DSTConfig => m_dstInfo;

    /// <summary>
    /// Models with a fingerprint sensor; GetAllEmployeesInfo, GetEmployeeTemplates and
    /// LoadFingerprintsToDevice skip finger work for every other model.
    /// </summary>
    public bool HasFpSensor
    {
      get
      {
        switch (Model)
        {
          case DeviceModel.TFT_Color:
          case DeviceModel.Large_TFT:
          case DeviceModel.SSR_TFT:
          case DeviceModel.Large_Color_TFT:
          case DeviceModel.UA2500:
          case DeviceModel.CMHC05d:
            {
              return true;
            }
          default:
            {
              return false;
            }
        }
      }
    }

    /// <summary>
    /// Only these two models have faces read by GetEmployeeFaces or written by LoadFacesToDevice.
    /// </summary>
    public bool HasFaceCamera
    {
      get
      {
        return Model == DeviceModel.Large_TFT
        || Model == DeviceModel.SSR50;
      }
    }

    /// <summary>
    /// Gates counting, reading, writing and deleting rows in the biometric table; only these two
    /// models do it.
    /// </summary>
    public bool HasBiometries
    {
      get
      {
        return Model == DeviceModel.TaimenTablet
           || Model == DeviceModel.CMHC05d;
      }
    }

    /// <summary>
    /// Empty until GetCopFileWriter has run, then the name the last writer chose.
    /// </summary>
    public string CopFileName
    {
      get
      {
        return m_copFileName;
      }
    }

    public Terminal TerminalData
    {
      get => _myTerminal;
      set => _myTerminal = value;
    }

    public string Description
    {
      get => _myTerminal.Description;
      set => _myTerminal.Description = value;
    }

    public int Port
    {
      get => _myTerminal.Port;
      set => _myTerminal.Port = value;
    }

    public int LastError
    {
      get => lastError;
      set => lastError = value;
    }

    /// <summary>
    /// Stored on the terminal as an integer; it reads as true only when that value is 1.
    /// </summary>
    public bool Ethernet
    {
      get => _myTerminal.Ethernet == 1;
      set => _myTerminal.Ethernet = value.ToInt();
    }
    /// <summary>
    /// Several behaviours key off the model: the sensor flags, the model check after connecting and
    /// SetUseOldFunction.
    /// </summary>
    public DeviceModel Model
    {
      get => _myTerminal.Model;
      set => _myTerminal.Model = value;
    }
    public DeviceType DeviceType
    {
      get => _myTerminal.Type;
      set => _myTerminal.Type = value;
    }
    #region Handler Properties extended

    public EventPunchType EventPunchType
    {
      get
      {
        return m_eventPunchType;
      }
      set
      {
        m_eventPunchType = value;
      }
    }

    public bool MustCheckBuffer
    {
      get
      {
        // Polling continues only while the handler is always connected and fewer than 3 connects
        // have failed in a row.
        return (_alwaysConnected && (_failedAttempts < 3));
      }
    }

    public bool AlwaysConnected
    {
      get
      {
        return _alwaysConnected;
      }
      set
      {
        _alwaysConnected = value;
        // Turning this off disconnects straight away.
        if (!_alwaysConnected)
        {
          Disconnect();
        }
      }
    }

    /// <summary>
    /// Write-only; readers use Online, which returns the same backing field.
    /// </summary>
    protected bool InternalOnline
    {
      set
      {
        // Raises the status event only when the value actually changes.
        if (_online != value)
        {
          _online = value;
          OnConnectionStatusChanged?.Invoke(this, new ConnectionStatusChangedEventArgs(_online, _myTerminal.Code));
        }
      }
    }

    public static string EmptyBellValue
    {
      get
      {
        return m_szEmptyBell;
      }
    }

    public bool Online
    {
      get
      {
        return _online;
      }
    }

    public bool IsWorking
    {
      get
      {
        return m_isWorking;
      }
    }

    /// <summary>
    /// Same rule as GetBiokeyVersion but for dwMachineNumber; each read is a separate SDK query, so
    /// filters that call it per item query the terminal each time.
    /// </summary>
    protected string BiokeyVersion
    {
      get
      {
        string version;
        Zk.GetSysOption(dwMachineNumber, "~ZKFPVersion", out version);
        // Any answer other than "10", including a failed read, is treated as version 9.
        if (version != "10")
        {
          version = "9";
        }
        return version;
      }
    }
    /// <summary>
    /// False before any connect, since the backing field starts false; afterwards true unless
    /// SetUseOldFunction turned it off for the model and firmware.
    /// </summary>
    public bool UseOldFuncion
    {
      get
      {
        return m_useOldFunction;
      }
    }

    /// <summary>
    /// Same list that ProcessCommandArgs fills for UploadUsers and LoadEmployeeToDevice indexes.
    /// </summary>
    public List<EmployeeDeviceInfo> EmployeesToUpdate
    {
      get
      {
        return _employeesToUpload;
      }
      set { _employeesToUpload = value; }
    }

    public List<string> EmployeesToDelete
    {
      get { return _employeesToDelete; }
      set { _employeesToDelete = value; }
    }

    /// <summary>
    /// UpdateUTCDST uses it to choose between ManageDSTServerWay and ManageDSTClientWay; SetDSTMode
    /// sets it together with MustSendDSTClientConfig.
    /// </summary>
    public DSTBehaviour DSTMode { get; set; }
    public bool MustSendDSTClientConfig { get; set; }
    #endregion
    #endregion

    #region Virtual intrinsics
    #region Get and set device data

    /// <summary>
    /// Reads the users from the terminal into EmployeeDeviceInfo objects with cards, templates,
    /// faces and biometries. It connects when not always connected and throws if there is no
    /// connection, asks the terminal to buffer user ids and, with a sensor, templates, then calls
    /// GetUserInfo until it returns false. It disconnects unless always connected and throws when
    /// the loop ended on an error IsCommOk did not excuse.
    /// </summary>
    public List<EmployeeDeviceInfo> GetAllEmployeesInfo()
    {
      EmployeeDeviceInfo device;
      List<EmployeeDeviceInfo> employeesOnDevice = new List<EmployeeDeviceInfo>();

      string szEnrollNumber = string.Empty;
      string szName = string.Empty;
      string szPassword = string.Empty;
      int nPrivileges = 0;
      int users = 0;
      bool enabled;
      bool result;
      bool initRead = false;

      // Same value as dwMachineNumber, both parsed from the device id.
      var iMachineNumber = Conversor.StringToInt(_deviceId);
      enabled = false;
      result = false;
      initRead = false;

      // An always-connected handler is expected to be online already. If result stays false, the
      // method throws.
      if (_alwaysConnected == false)
      {
        result = ConnectSynchronous();
      }
      else
      {
        result = _online;
      }

      if (!result)
      {
        throw new Exception(BD.IDB.Err.Description);
      }

      if (result)
      {
        // The terminal is disabled while reading and is not re-enabled here.
        Zk.EnableDevice(_deviceId.ToInt(), false);
        // Used only as the progress maximum; it is -1 when the status read fails.
        users = GetUserCount(_deviceId);

        result = Zk.ReadAllUserID(dwMachineNumber);
        if (result && HasFpSensor)
        {
          result = Zk.ReadAllTemplate(dwMachineNumber);
        }

        if (!result)
        {
          // A failed buffer read is accepted when IsCommOk excuses its code, for example no data,
          // so an empty terminal yields an empty list instead of an exception.
          result = IsCommOk();
        }
      }
      RaiseProgressChanged(initRead, 1, users);
      // Each pass fetches the next user; the loop ends when GetUserInfo or GetUserValidDate
      // returns false. The card read's result is overwritten by GetUserValidDate before the test.
      while (result)
      {
        RaiseProgressChanged(initRead, 1);
        // Pumps the UI message loop between users, so the read keeps the calling thread's window
        // responsive.
        Application.DoEvents();
        result = GetUserInfo(iMachineNumber, out szEnrollNumber, out szName, out szPassword, out nPrivileges, out enabled);

        if (result)
        {
          device = new EmployeeDeviceInfo(m_companyId);

          #region Load templates

          device.Fingerprints = new List<FingerprintTemplate>();

          GetEmployeeTemplates(iMachineNumber, szEnrollNumber, device);
          GetEmployeeFaces(iMachineNumber, szEnrollNumber, device);
          GetEmployeeBiometries(iMachineNumber, szEnrollNumber, device);

          #endregion Load templates

          string smallCard = string.Empty;
          result = Zk.GetStrCardNumber(out smallCard);
          device.Card = smallCard;
          // An empty name falls back to the enrollment number as the alias; otherwise
          // GetAliasFromDevice converts the name.
          device.Alias = !string.IsNullOrEmpty(szName)
                           ? GetAliasFromDevice(szName)
                           : szEnrollNumber;
          device.Password = szPassword;
          device.Code = szEnrollNumber;
          device.Privileges = nPrivileges;
          device.Enabled = enabled;
          employeesOnDevice.Add(device);

          // The base GetUserValidDate returns true, so only GetUserInfo ends the loop unless a
          // derived handler overrides it.
          result = GetUserValidDate(device);
        }
      }

      // After the loop, IsCommOk decides: an excused code counts as a normal end, and any other
      // makes the method throw after disconnecting.
      if (!result)
      {
        result = IsCommOk();
      }

      initRead = true;
      RaiseProgressChanged(initRead, 1, users);
      if (!AlwaysConnected)
      {
        Disconnect();
      }
      if (!result && m_lastErr != DeviceError.SUCCESSED)
      {
        throw new Exception($"There was an error when retrieving data from the terminal. The error returned was {m_lastErr}");
      }
      return employeesOnDevice;
    }

    /// <summary>
    /// Requests a template for each non-negative FingerType and adds those returned; a failed
    /// request only updates m_lastErr through IsCommOk and does not stop the loop.
    /// </summary>
    public void GetEmployeeTemplates(int deviceId, string strEmployee, EmployeeDeviceInfo data)
    {
      if (HasFpSensor)
      {
        string biokeyVersion = GetBiokeyVersion(deviceId);

        // Loops over every non-negative finger type, but stores the loop position as FingerId
        // rather than the enum value.
        var fingerIds = ExtensionMethods.EnumExtensions.ToEnumerable<FingerType>(c => c.GetHashCode() >= 0)
                                  .ToList();

        for (int i = 0; i < fingerIds.Count; i++)
        {
          FingerType fingerId = fingerIds[i];

          Application.DoEvents();
          bool success = GetUserTemplate(deviceId, strEmployee, fingerId.GetHashCode(), out int flag, out string fingerprint, out int templateLenght, int.Parse(biokeyVersion));

          if (success)
          {
            var print = new FingerprintTemplate();
            print.EmployeeId = strEmployee;
            print.FingerId = i;
            // The version stored with the template is the string read once before the loop, 9 or
            // 10.
            print.BiokeyVersion = biokeyVersion;
            print.Template = fingerprint;
            data.Fingerprints.Add(print);
          }
          else
          {
            IsCommOk();
          }
        }
      }
    }

    /// <summary>
    /// Reads the single face stored at index 50, the same index LoadFacesToDevice writes unified
    /// face templates to.
    /// </summary>
    public void GetEmployeeFaces(int deviceId, string strEmployee, EmployeeDeviceInfo data)
    {
      if (HasFaceCamera)
      {
        int length = 0;
        string face = string.Empty;
        if (Zk.GetUserFaceStr(deviceId, strEmployee, 50, ref face, ref length))
        {
          data.FaceTemplate = face;
        }
        else
        {
          IsCommOk();
        }
      }
    }

    /// <summary>
    /// Turns FaceTemplate into data.Photo, decoding base64 text when possible and otherwise
    /// treating the UTF-8 bytes as an image stream; Image.FromStream throws when the bytes are not
    /// an image.
    /// </summary>
    private static void LoadEmployeePhoto(EmployeeDeviceInfo data)
    {
      string photo = data.FaceTemplate;
      if (string.IsNullOrEmpty(photo))
      {
        return;
      }
      // A photo is replaced only while it is still the blank placeholder.
      if (!Utils.Functions.DoImagesMatch((Bitmap)data.Photo, NorreTra.Properties.Resources.blank))
      {
        return;
      }

      // Trailing spaces, tabs and line breaks are removed before the base64 test and decoding.
      photo = photo.TrimEnd(' ', '\t', '\r', '\n');
      Image image;
      if (photo.IsBase64())
      {
        image = photo.Base64ToImage();
      }
      else
      {
        MemoryStream ms =
          new MemoryStream(Encoding.UTF8.GetBytes(photo));
        image = Image.FromStream(ms);
        ms.Position = 0;
      }
      data.Photo = image;
    }

    /// <summary>
    /// Override point; the base returns the name unchanged.
    /// </summary>
    protected virtual string GetAliasFromDevice(string strName)
    {
      return strName;
    }

    /// <summary>
    /// Override point for reading a user's validity dates; its return value continues or ends the
    /// read loop in GetAllEmployeesInfo.
    /// </summary>
    protected virtual bool GetUserValidDate(EmployeeDeviceInfo data)
    {
      return true;
    }
    #endregion

    #region Load templates to device

    /// <summary>
    /// The filter calls BiokeyVersion once per template, so each template costs an SDK query for
    /// the terminal's version before any upload starts.
    /// </summary>
    protected virtual void LoadFingerprintTemplates(int deviceId, EmployeeDeviceInfo employee)
    {
      // The code is parsed to an integer, which drops leading zeros.
      string szEnrollNumber = Conversor.StringToInt(employee.Code).ToString();
      var validTemplates = employee
                       .Fingerprints
                       .Where(f => f.Valid(BiokeyVersion))
                       .ToList();

      // Existing templates are cleared before the upload. Each upload is skipped once
      // communication fails.
      ClearUserTemplates(deviceId, szEnrollNumber, employee.OverwriteTemplates);

      for (int i = 0; i < validTemplates.Count && IsCommOk(); i++)
      {
        SetUserTemplate(deviceId, szEnrollNumber, validTemplates[i].FingerId, validTemplates[i].Template, employee.OverwriteTemplates);
      }
    }

    protected virtual bool LoadEmployeeCardToDevice(EmployeeDeviceInfo employeeToUpload)
    {
      bool success;
      if (!string.IsNullOrEmpty(employeeToUpload.Card))
      {
        success = Zk.SetStrCardNumber(employeeToUpload.Card);
      }
      else
      {
        // With no card, the current card buffer is read and written back unchanged.
        success = Zk.GetStrCardNumber(out string s);
        success = Zk.SetStrCardNumber(s);
      }

      return success;
    }

    /// <summary>
    /// i indexes _employeesToUpload for the enabled flag, so it must be the position of the same
    /// employee in that list; the other values come from the caller.
    /// </summary>
    protected virtual bool LoadEmployeeToDevice(int code, int privileges, string alias, string password, int i)
    {
      return Zk.SSR_SetUserInfo(dwMachineNumber, code.ToString(), alias, password, privileges, _employeesToUpload[i].Enabled);
    }

    /// <summary>
    /// Writes each per-slot face, deleting the slot first when overwriting, and stops at the first
    /// communication failure; success holds only the last SDK call's result. Models without a face
    /// camera report success without sending anything.
    /// </summary>
    protected virtual bool LoadFacesToDevice(EmployeeDeviceInfo employeeToUpload)
    {
      bool success = false;

      if (HasFaceCamera)
      {
        string pin = employeeToUpload.Code.ToIntString();
        IEnumerable<FaceTemplate> templates = employeeToUpload.Faces;
        foreach (FaceTemplate template in templates)
        {
          if (!IsCommOk())
          {
            break;
          }
          if (employeeToUpload.OverwriteTemplates)
          {
            success = Zk.DelUserFace(dwMachineNumber, pin, template.FaceId);
          }
          if (!string.IsNullOrEmpty(template.Template))
          {
            success = Zk.SetUserFaceStr(dwMachineNumber, pin, template.FaceId, template.Template, template.Template.Length);
          }
        }
        // The single face template in slot 50 is written only when no per-slot face write
        // succeeded.
        if (!success && employeeToUpload.HasUnifiedFaceTemplates)
        {
          success = Zk.SetUserFaceStr(dwMachineNumber, pin, 50, employeeToUpload.FaceTemplate, employeeToUpload.FaceTemplate.Length);
        }
      }
      else
      {
        success = true;
      }
      return success;
    }

    /// <summary>
    /// Access settings are skipped when the employee's load flag is off, when communication has
    /// failed, and for IP_DB terminals.
    /// </summary>
    protected virtual void LoadAccessSettingsToDevice(EmployeeDeviceInfo employeeToUpload)
    {
      if (!employeeToUpload.Load.AccessSettings)
      {
        return;
      }
      if (IsCommOk())
      {
        if (DeviceType != DeviceType.IP_DB)
        {
          LoadAccessSettings(employeeToUpload);
        }
      }
    }

    /// <summary>
    /// Fingerprints are sent only when requested for this employee, communication is fine and the
    /// model has a sensor.
    /// </summary>
    protected virtual void LoadFingerprintsToDevice(EmployeeDeviceInfo employeeToUpload)
    {
      if (!employeeToUpload.Load.Fingerprints)
      {
        return;
      }

      if (IsCommOk() && HasFpSensor)
      {
        LoadFingerprintTemplates(dwMachineNumber, employeeToUpload);
      }
    }

    /// <summary>
    /// Biometric rows are sent only when requested for this employee, communication is fine and the
    /// model keeps biometric data.
    /// </summary>
    protected virtual void LoadBiometriesToDevice(EmployeeDeviceInfo employeeToUpload)
    {
      if (!employeeToUpload.Load.Biometries)
      {
        return;
      }

      if (IsCommOk() && HasBiometries)
      {
        LoadBiometryTemplates(dwMachineNumber, employeeToUpload);
      }
    }

    #endregion Load templates to device
    #region Get data from device

    /// <summary>
    /// Reads this employee's rows from the biometric table into data.Biometries, which must already
    /// hold a list; nothing is read for other models or when the counts sum to zero.
    /// </summary>
    public void GetEmployeeBiometries(int deviceId, string strEmployee, EmployeeDeviceInfo data)
    {
      if (this.HasBiometries)
      {
        // Filter in the SDK's key=value form; the count queries add tab-separated type conditions
        // to it.
        string enrollNumber = "Pin=" + strEmployee;
        int rowsCount = 0;

        var bioTypes = ExtensionMethods.EnumExtensions.ToEnumerable<BioDataType>(bt => bt.GetHashCode() >= 0)
                                  .OrderBy(e => e)
                                  .ToList()
                                  ;

        for (int i = 0; i < bioTypes.Count; i++)
        {
          int bioTypeValue = bioTypes[i].GetHashCode();
          // The row count is summed over every non-negative BioDataType. When it is zero, the full
          // table read is skipped.
          rowsCount += Zk.SSR_GetDeviceDataCount(m_BiometriesTableName,
                                                 $"{enrollNumber}\tType={bioTypeValue}\t*",
                                                 string.Empty);
        }

        // rowsCount also sizes the read timeout below.
        if (rowsCount > 0)
        {
          string result = "";
          // Allows 17.5 seconds per stored row. Example: 4 rows give a timeout of 4 * 3500 * 5 =
          // 70000.
          int timeOutValue = rowsCount * 3500 * 5;

          if (Zk.SSR_GetDeviceData(deviceId, out result, timeOutValue, m_BiometriesTableName, "*", enrollNumber, ""))
          {
            String[] resultSplitted = result.Split(new String[] { "\r\n", "\r", "\n" },
                                                   StringSplitOptions.None);
            // The first line is a header and the last element is the empty piece after the final
            // line break, so both are skipped. Columns are read by position: 0 is the pin, 2 is
            // duress, 3 is the type, 4 and 5 are the major and minor algorithm version, 6 is the
            // format, 7 is the number, 8 is the index and 9 is the template string.
            for (int i = 1; i < resultSplitted.Length - 1; i++)
            {
              // Rows with fewer than ten comma-separated fields throw IndexOutOfRangeException
              // when indexed below.
              String[] rows = resultSplitted[i].Split(',');

              // Algoritmo joins the major and minor versions as "major.minor", the form
              // LoadBiometryTemplates splits again.
              var biometry = new BiometryTemplate()
              {
                EmployeeId = rows[0],
                BajoCoaccion = rows[2].ToInt(),
                Tipo = rows[3].ToInt(),
                Algoritmo = $"{rows[4]}.{rows[5]}",
                Formato = rows[6].ToInt(),
                Numero = rows[7].ToInt(),
                Indice = rows[8].ToInt(),
                Cadena = rows[9]
              };

              data.Biometries.Add(biometry);
            }
          }
          else
          {
            IsCommOk();
          }
        }
      }
    }

    #endregion

    #region Load... (aka Upload) Data to devices

    /// <summary>
    /// Writes each biometry as a row keyed by pin, type, version, format, number and index. The
    /// "major.minor" Algoritmo string is split back, and a missing minor part becomes 0: "12" gives
    /// MajorVer=12 and MinorVer=0.
    /// </summary>
    protected virtual void LoadBiometryTemplates(int deviceId, EmployeeDeviceInfo employee)
    {
      bool success = false;
      int employeeId = Conversor.StringToInt(employee.Code);
      String mayorVersion = String.Empty;
      String minorVersion = String.Empty;

      // With overwrite on, all of the pin's rows are deleted first. Otherwise each template's own
      // row is deleted before it is written.
      if (employee.OverwriteTemplates)
      {
        Zk.SSR_DeleteDeviceData(employeeId,
                                m_BiometriesTableName,
                                $"Pin={employeeId}",
                                String.Empty);
      }

      // mayorVersion and minorVersion are captured by the lambda and reassigned for each template
      // before the key string is built.
      Action<BiometryTemplate> DoMethod = (biometry) =>
      {
        String[] Algoritmo = biometry.Algoritmo.Split('.');

        mayorVersion = Algoritmo[0];
        minorVersion = Algoritmo.ElementAtOrDefault(1) ?? "0";

        string templateTarget = $"Pin={employeeId}\t" +
                                $"Type={biometry.Tipo}\t" +
                                $"MajorVer={mayorVersion}\t" +
                                $"MinorVer={minorVersion}\t" +
                                $"Format={biometry.Formato}\t" +
                                $"No={biometry.Numero}\t" +
                                $"Index={biometry.Indice}";

        if (!employee.OverwriteTemplates)
        {
          success = Zk.SSR_DeleteDeviceData(deviceId,
                                            m_BiometriesTableName,
                                            templateTarget,
                                            String.Empty);
        }

        // The written row repeats the key fields, marks the row valid, and adds the duress flag
        // and the template text.
        success = Zk.SSR_SetDeviceData(deviceId,
                                       m_BiometriesTableName,
                                       $"{templateTarget}\t" +
                                       $"Valid=1\t" +
                                       $"Duress={biometry.BajoCoaccion}\t" +
                                       $"Tmp={biometry.Cadena}",
                                       String.Empty);
      };

      foreach (BiometryTemplate biometry in employee.Biometries)
      {
        DoMethod(biometry);
      }
    }

    protected virtual void DeleteBiometries(int code)
    {
      if (HasBiometries)
      {
        // Deletes biometric types 0 to 9 for the pin.
        for (int i = 0; i <= 9; i++)
        {
          Zk.SSR_DeleteDeviceData(code,
                                  m_BiometriesTableName,
                                  $"Pin={code}\tType={i}",
                                  String.Empty);
        }
      }
    }
    #endregion Load... (aka Upload) Data to devices

    public static void ResetCreationDateTime()
    {
      CreationDateTime = DateTimeOffset.UtcNow;
    }

    /// <summary>
    /// Replaces the manager whose PunchManager DownloadPunches and the real-time punch callback
    /// use.
    /// </summary>
    public void SetCommManager(BrabeTro.CommunicationManagerBase commanager)
    {
      comm_manager = commanager;
    }

    /// <summary>
    /// Downloads the terminal's punch log. Each new record is written to the COP file, saved
    /// through PunchManager, optionally written to the export file and counted by its save result.
    /// Afterwards it writes a history row, raises a completion message and moves ClosureEnding up
    /// to the terminal's current date.
    /// </summary>
    protected virtual TaskExecResultItem DownloadPunches()
    {
      List<string> reads = new List<string>();
      string punchDate;
      string punchTime;
      string dwEnrollNumber = "";
      string eventId;
      string code;
      string vReserved = "";
      int iValue = 0;
      int punchEvent = 0;
      int dwYear = 0;
      int dwMonth = 0;
      int dwDay = 0;
      int dwHour = 0;
      int dwMinute = 0;
      int dwSecond = 0;
      int dwWorkCode = 0;
      int dwVerifyMode = 0;
      int totalPunchesCount;
      int processedCount = 0;
      int writtenCount = 0;
      int saveCount = 0;
      int ignoredCount = 0;
      int updatedCount = 0;
      int invalidCount = 0;
      int dbErrorCount = 0;
      bool writeOk = true;

      SavePunchResult saveResult = SavePunchResult.Ok;
      DownloadCheckResultItem result = new DownloadCheckResultItem();

      RaiseNewMessage(Miscelanea.DownloadingChecks, Orders.Read);
      RaiseProgressChanged(false, 0, result.PunchesCount);

      // Opening the writer also records CopFileName; the writer is disposed once, after every pass
      // has finished.
      CopFileWriter vCopFileWriter = GetCopFileWriter();

      FileExportWriter fileExportWriter = FileExport.GetFileExportWriter(m_companyId, _deviceId);

      // The whole download is repeated until the terminal's record count stops changing between
      // the start and end of a pass, so punches made during the download are picked up in a later
      // pass. The reads list persists across passes, so records already handled are skipped.
      do
      {
        totalPunchesCount = GetAttendanceRecordsCount();
        result.PunchesCount = totalPunchesCount;
        if (totalPunchesCount > 0)
        {
          // Records are loaded only when the terminal reports some; SetOptions then loads the
          // device options at most once per handler.
          ReadGeneralLogData();
          SetOptions();
        }
        // The loop stops early when communication fails or a file write fails. A failed COP write,
        // with writeOk false, ends every later pass as well, and the method then returns not
        // ok.
        for (int i = 0; IsCommOk() && writeOk && i < totalPunchesCount; i++)
        {
          if (GetGeneralLogData(
                        ref dwEnrollNumber,
                        ref dwVerifyMode,
                        ref punchEvent,
                        ref dwYear,
                        ref dwMonth,
                        ref dwDay,
                        ref dwHour,
                        ref dwMinute,
                        ref dwSecond,
                        ref dwWorkCode,
                        ref iValue,
                        ref vReserved))
          {
            // Year, month and day are zero-padded to 4, 2 and 2 digits, and hour, minute and
            // second to 2 digits each, giving yyyyMMdd and HHmmss strings.
            punchDate = $"{dwYear:D4}{dwMonth:D2}{dwDay:D2}";
            punchTime = $"{dwHour:D2}{dwMinute:D2}{dwSecond:D2}";
            // Enrollment numbers are left-padded with zeros to CodeLengths.EmployeeId, and this
            // padded value is the employee id in every use below.
            eventId = dwEnrollNumber.PadLeft(CodeLengths.EmployeeId, '0');
            // The key is employee, date and time. A second punch by the same employee in the same
            // second, even with a different event, counts as a duplicate and is skipped.
            string test = eventId + ":" + punchDate + ":" + punchTime;
            // search a previous read
            if (reads.Contains(test))
            {
              // already readed punch, continue to next punch
              continue;
            }
            reads.Add(test);

            if (m_eventPunchType == EventPunchType.Workcode)
            {
              // In work-code mode the event comes from the in/out state, and 255 is mapped to
              // event 0.
              code = (punchEvent != 255 ? punchEvent : 0).ToString();
            }
            else
            {
              code = dwWorkCode.ToString();
            }
            // Example: with an event id length of 4, work code 7 becomes 0007.
            code = code.PadLeft(CodeLengths.EventId, '0');
            // A failed COP write still lets this record be saved below. With export enabled and
            // the save ok, the export write's result then replaces writeOk.
            writeOk = vCopFileWriter.WriteLine(_deviceId, eventId, punchDate, punchTime, code, punchEvent, iValue.ToString(), vReserved);
            if (writeOk)
            {
              ++writtenCount;
            }

            // The save result drives the counters below and, for the last record saved, the
            // method's final outcome.
            saveResult = comm_manager.PunchManager.SaveSimplePunchSDK(
                                                                        checkRepeated: true,
                                                                        savePunchesExport: false,
                                                                        employeeId: eventId,
                                                                        punchDate: punchDate,
                                                                        punchTime: punchTime,
                                                                        eventId: code,
                                                                        deviceId: _deviceId,
                                                                        deviceSN: null,
                                                                        inOutState: punchEvent,
                                                                        verifyMode: dwVerifyMode
                                                                   );
            if (saveResult == SavePunchResult.Ok && FileExport.Enabled)
            {
              // The card comes from the employee table; a failed export write clears writeOk,
              // ending the loop like a COP failure.
              writeOk = fileExportWriter.WriteLine(_deviceId, eventId, punchDate, punchTime, code, punchEvent, GetCardFromDB(eventId));
            }

            switch (saveResult)
            {
              case SavePunchResult.Ok:
                ++saveCount;
                result.AddEmployee(eventId);
                break;
              case SavePunchResult.Duplicate:
                ++ignoredCount;
                break;
              case SavePunchResult.BalancedPunch:
                ++updatedCount;
                break;
              case SavePunchResult.InvalidTime:
                ++invalidCount;
                break;
              case SavePunchResult.DbError:
                ++dbErrorCount;
                break;
            }

            // The log is cleared only when deletion is enabled, every record the terminal now
            // holds has been read in this run, and no punch was rejected for an invalid time or
            // failed with a database error. This keeps records that were not stored from being wiped.
            if (saveResult != SavePunchResult.DbError)
            {
              // This re-reads the count after each punch, so it costs one device round trip per
              // record.
              int currentTerminalCount = GetAttendanceRecordsCount();
              if (comm_manager.PunchManager.PunchesSettings.DeleteAfterDownload
                  && reads.Count == currentTerminalCount
                  && invalidCount == 0
                  && dbErrorCount == 0)
              {
                ClearGeneralLogData();
              }
            }
            ++processedCount;
          }

          // Records skipped as duplicates report no progress, because continue jumps past this
          // call.
          RaiseProgressChanged(false, i, result.PunchesCount);
        }
      } while (totalPunchesCount != GetAttendanceRecordsCount());
      vCopFileWriter.Dispose();

      RaiseProgressChanged(true, 1);

      // misc records the number of lines written to the COP file, and the other counters come from
      // the save results.
      TerminalLog vToLog = new TerminalLog();
      vToLog.DeviceId = _deviceId;
      vToLog.order = Orders.Read;
      vToLog.CompanyId = m_companyId;
      vToLog.DateAndTime = DateTime.Now;
      vToLog.newData = saveCount;
      vToLog.ignored = ignoredCount;
      vToLog.updated = updatedCount;
      vToLog.invalid = invalidCount;
      vToLog.misc = writtenCount;

      if (!writeOk)
      {
        vToLog.messageId = LogMessage.CopFileWriteErr;
        SaveTerminalLog(vToLog, vToLog.CompanyId);
        result.Ok = false;
        return result;
      }
      vToLog.Id = Guid.NewGuid();

      // Only the result of the last punch saved decides between the DbError path and the success
      // path.
      if (saveResult != SavePunchResult.DbError)
      {
        if (result.PunchesCount > 0)
        {
          RaiseNewMessage(Miscelanea.DownloadComplete, Orders.Read);
          vToLog.messageId = LogMessage.DownloadComplete;
          SaveTerminalLog(vToLog, m_companyId);
        }
        else
        {
          RaiseNewMessage(Miscelanea.NoChecks, Orders.Read);
          vToLog.messageId = LogMessage.NoChecks;
          SaveTerminalLog(vToLog, m_companyId);
        }
      }
      else
      {
        vToLog.messageId = LogMessage.DbError;
        // With a database error the history row goes to SaveTerminalLogOccured subscribers rather
        // than into the table.
        RaiseSaveTerminalLogOccured(vToLog);
      }

      int year = 0;
      int month = 0;
      int day = 0;
      int hour = 0;
      int minute = 0;
      int second = 0;

      // ClosureEnding is left unchanged when the terminal clock cannot be read.
      if (
        Zk.GetDeviceTime(
          dwMachineNumber,
          ref year,
          ref month,
          ref day,
          ref hour,
          ref minute,
          ref second))
      {
        // Only the date part of the terminal clock is kept. The closure end only ever moves
        // forward.
        DateTime now = new DateTime(year, month, day);
        if (comm_manager.PunchManager.ClosureEnding < now)
        {
          comm_manager.PunchManager.ClosureEnding = now;
        }
      }

      // Only a DbError on the last punch saved makes the result fail at this point.
      result.Ok = saveResult == SavePunchResult.DbError ? false : true;
      return result;
    }

    public bool IsTft()
    {
      return Zk.IsTFTMachine(dwMachineNumber);
    }

    /// <summary>
    /// Returns whatever the SDK wrote to sn; the call's success is not tested here.
    /// </summary>
    public string GetSerialNumber()
    {
      string sn;
      Zk.GetSerialNumber(dwMachineNumber, out sn);
      return sn;
    }

    public string GetFirmwareVersion()
    {
      return GetFirmwareVersion(dwMachineNumber);
    }

    /// <summary>
    /// Returns null on failure, after IsCommOk records the error in m_lastErr.
    /// </summary>
    public string GetFirmwareVersion(int deviceId)
    {
      string version = "";
      if (!Zk.GetFirmwareVersion(deviceId, ref version))
      {
        version = null;

        IsCommOk();
      }
      return version;
    }

    public string GetDeviceFirmwareVersion(int deviceId)
    {
      string version = "";
      if (!Zk.GetDeviceFirmwareVersion(deviceId, ref version))
      {
        version = null;
        IsCommOk();
      }
      return version;
    }

    /// <summary>
    /// Reads status item 6 for dwMachineNumber, as GetAttendanceRecordsCount does, but reports a
    /// failed read as -1 rather than 0.
    /// </summary>
    public int GetPunchesCount(string deviceId)
    {
      int punchCount = -1;

      // if we cant get the status command from the device
      // set the punches count to -1

      if (!Zk.GetDeviceStatus(dwMachineNumber, 6, ref punchCount))
      {
        IsCommOk();
        punchCount = -1;
      }
      return punchCount;
    }

    /// <summary>
    /// Reads status item 2 for dwMachineNumber; -1 marks a failed read, and GetAllEmployeesInfo
    /// uses the value as its progress maximum.
    /// </summary>
    public int GetUserCount(string deviceId)
    {
      int userCount = -1;
      if (!Zk.GetDeviceStatus(dwMachineNumber, 2, ref userCount))
      {
        userCount = -1;
        IsCommOk();
      }
      return userCount;
    }

    #endregion

    #region Main Methods
    /// <summary>
    /// orders must be a DeviceCommands. The cast runs on the worker task, so a wrong type faults
    /// the task and TaskCompleted reports a failed result.
    /// </summary>
    public void ExecuteOrdersAsync(object orders)
    {
      Task.Run(() => ExecuteOrders((DeviceCommands)orders)).ContinueWith(TaskCompleted);
    }

    /// <summary>
    /// Keeps what an order carries for the step that sends it: employees to load or delete, the
    /// date and time to set (now when none, and for a time zone order), events, time slots and groups, bells and messages.
    /// </summary>
    protected void ProcessCommandArgs(DeviceCommands order)
    {
      switch (order.Order)
      {
        // Each cast expects the Data type that matches its order; a mismatch throws
        // InvalidCastException before any step runs.
        case Orders.UploadUsers:
          _employeesToUpload = (List<EmployeeDeviceInfo>)order.Data;
          break;
        case Orders.DeleteUsers:
          _employeesToDelete = (List<string>)order.Data;
          break;
        case Orders.ConfigDeviceDateTime:
        case Orders.CofingDeviceTimeZone:
          // A time zone order carries the new offset; the clock it sets is this computer's.
          DateTime when = order.Data is DateTime given ? given : DateTime.Now;
          date = when.Date;
          time = when.TimeOfDay;
          break;
        case Orders.UploadPrivateMessages:
        case Orders.UploadGeneralMessages:
          _eventsToUpload = (List<EventDeviceInfo>)order.Data;
          break;
        case Orders.DeleteMessages:
          _eventsToDelete = (List<string>)order.Data;
          break;
        case Orders.UploadAccessGroupsAndSlots:
          // A null payload keeps the slots and groups stored by an earlier order.
          if (order.Data != null)
          {
            _slots = ((DeviceAccessSettings)order.Data).TimeSlots;
            _groups = ((DeviceAccessSettings)order.Data).Groups;
          }
          break;
        case Orders.UploadBells:
          var bells = (Dictionary<string, Dictionary<int, StringCollection>>)order.Data;
          // Only this terminal's entry is kept; with none, earlier bell times are cleared so
          // LoadBellsToDevice has nothing to send.
          if (bells.ContainsKey(_deviceId))
            m_bellTimes = bells[_deviceId];
          else
            m_bellTimes?.Clear();
          break;
        case Orders.UploadMessageToDevice:
          // Null data becomes an empty list, so UploadMessage always receives a list.
          m_privateMessages = order.Data != null ? (List<MessageDeviceInfo>)order.Data : new List<MessageDeviceInfo>();
          break;
      }
    }

    /// <summary>
    /// Runs one order synchronously: connect, store the order and its data, run the matching step,
    /// then disconnect unless always connected. Orders with no case give a null result. For user
    /// and message uploads and deletes, pending state rows are removed only after success, and a
    /// failed removal turns the result not ok.
    /// </summary>
    public TaskExecResultItem ExecuteOrders(DeviceCommands order)
    {
      bool communicationResult = ConnectSynchronous();

      // A failed connect reports Ok = false.
      if (!communicationResult)
      {
        var result = new TaskExecResultItem
        {
          Ok = false
        };
        return result;
      }

      _order = order.Order;
      ProcessCommandArgs(order);

      // Disconnect waits while this flag is set, so a disconnect requested elsewhere cannot cut
      // the running step.
      m_isWorking = true;
      TaskExecResultItem taskExecutionResult = null;
      switch (_order)
      {
        case Orders.Read:
        case Orders.DownloadPunches:
        case Orders.DownloadChecks:
          taskExecutionResult = DownloadPunches();
          break;

        case Orders.ConfigDeviceDateTime:
          taskExecutionResult = SetDateTime();
          break;

        case Orders.CofingDeviceTimeZone:
          taskExecutionResult = SetTimeZone();
          break;

        case Orders.UploadUsers:
          taskExecutionResult = LoadEmployees();
          // State rows are cleared only after the order succeeded.
          if (taskExecutionResult.Ok)
          {
            taskExecutionResult.Ok = DeleteState(m_companyId, order);
          }
          break;

        case Orders.DeleteUsers:
          taskExecutionResult = DeleteEmployees();
          if (taskExecutionResult.Ok)
          {
            taskExecutionResult.Ok = DeleteState(m_companyId, order);
          }
          break;

        case Orders.UploadPrivateMessages:
        case Orders.UploadGeneralMessages:
          taskExecutionResult = LoadIncidents(order.Order);
          if (taskExecutionResult.Ok)
          {
            taskExecutionResult.Ok = DeleteState(m_companyId, order);
          }
          break;

        case Orders.DeleteMessages:
          taskExecutionResult = DeleteIncidents();
          if (taskExecutionResult.Ok)
          {
            taskExecutionResult.Ok = DeleteState(m_companyId, order);
          }
          break;

        case Orders.UploadAccessGroupsAndSlots:
          taskExecutionResult = LoadSlotsGroups();
          if (taskExecutionResult.Ok)
          {
            // Holidays are loaded only after slots and groups succeed, and their result replaces
            // the slot result.
            taskExecutionResult.Ok = LoadPublicHolidays();
          }
          break;

        case Orders.DeleteAccessSettings:
          taskExecutionResult = DeleteAccessSettings();
          break;

        case Orders.UploadBells:
          taskExecutionResult = LoadBellsToDevice();
          break;

        case Orders.UploadMessageToDevice:
          taskExecutionResult = UploadMessage();
          break;

        case Orders.AllowValidTime:
          taskExecutionResult = AllowUserValidTimeFun();
          break;
      }

      m_isWorking = false;
      if (!AlwaysConnected)
      {
        Disconnect();
      }
      return taskExecutionResult;
    }

    /// <summary>
    /// Packs the handler's identity and time settings into a DeviceInfo; push is passed as off, the
    /// time stamp as 0 and synchronized as true.
    /// </summary>
    public static DeviceInfo ToDeviceInfo(DeviceHandler device)
      => DeviceInfo.Create(
                           SoftwareType.Enterprise20x,
                           device.DeviceType,
                           device.Model,
                           device.m_companyId,
                           device.DeviceSN,
                           device.DeviceID,
                           0,
                           utc: device.Utc,
                           dstOffset: device.Offset,
                           applyDST: device.ApplyDST,
                           enablePush: false,
                           timeStamp: 0,
                           isSynchronized: true,
                           eventPunchType: device.EventPunchType
                          );

    #endregion Main Methods
    #region Terminal connection and communication
    /// <summary>
    /// Returns at once when already online. Otherwise it connects over TCP with DeviceIP and Port,
    /// or over serial with Port as the port number at 9600 baud, then updates the failure count,
    /// checks the model and sets UseOldFuncion.
    /// </summary>
    public bool ConnectSynchronous()
    {
      if (_online)
      {
        return true;
      }

      // Locks on the SDK object so the synchronous connect and the background connect in bw_DoWork
      // never run against the same object at once.
      lock (Zk)
      {
        InternalOnline = Ethernet
                           ? Zk.Connect_Net(DeviceIP, Port)
                           : Zk.Connect_Com(Port, dwMachineNumber, 9600);
      }

      // Events are registered even when the connection failed.
      Zk.RegEvent(dwMachineNumber, 0xFFFF); //Here you can register the realtime events that you want to be triggered(the parameters 0xffff indicate registering all) 

      if (!_online)
      {
        // The error goes into the shared BD.IDB.Err, whose description GetAllEmployeesInfo throws
        // with when this returns false.
        BD.IDB.Err.Description = Error.CannotCommunicate;
        BD.IDB.Err.Code = "3";
        BD.IDB.Err.Sender = $"{Reporte.Terminal} { _deviceId}";
        _failedAttempts++;

      }
      else
      {
        // The TFT check runs only after a successful connection. For these two models it throws
        // while the connection stays open.
        if (IsTft())
        {
          if (Model == DeviceModel.I_Gatewave_115 || Model == DeviceModel.SSR_TFT)
          {
            throw new Communication.Exceptions.BadTerminalModelException(Error.BadTerminalModel);
          }
        }
        // Must follow a successful connect, because it queries the terminal for its biokey
        // version, firmware and platform.
        SetUseOldFunction();
        _failedAttempts = 0;
      }
      return _online;
    }

    public void ConnectAsynchronous()
    {
      // A new background connect is started only when a task already exists and is not running.
      // While m_bw is null this does nothing.
      if (m_bw != null && m_bw.Status != TaskStatus.Running)
      {
        AssignEventsToZKemkeeper();
       
        m_bw = new Task(bw_DoWork);

        m_bw.ContinueWith(lastTask =>
        {
          TaskCompleted(lastTask);
        });

        m_bw.Start();
       
        RaiseNewMessage($"{Reporte.Terminal} {_deviceId}: {Miscelanea.Communicating}", _order);
      }
    }

    /// <summary>
    /// Called directly and from the AlwaysConnected setter, ExecuteOrders, GetAllEmployeesInfo and
    /// ChoiceDSTAction, so each of those leaves _failedAttempts at 3.
    /// </summary>
    public void Disconnect()
    {
      if (Zk == null)
      {
        return;
      }

      // Pumps the UI message loop until the background connect and any running order have
      // finished, so the SDK is not disconnected under them.
      while (m_bw != null && (m_bw.Status == TaskStatus.Running || m_isWorking))
      {
        Application.DoEvents();
      }
      InternalOnline = false;
      Zk.Disconnect();

      // Setting the count to 3 makes MustCheckBuffer false and raises the cannot-communicate popup
      // on the next task completion, until a successful connect resets it to 0.
      _failedAttempts = 3;
    }

    /// <summary>
    /// Builds a new writer on each call from m_copFileFormat's formats, paddings and paths, and
    /// records its file name.
    /// </summary>
    protected CopFileWriter GetCopFileWriter()
    {
      var cfw = new CopFileWriter
          (
            m_bAddHeader,
            m_copFileFormat.HeaderFormat,
            m_copFileFormat.BodyFormat,
            m_copFileFormat.FileName,
            m_companyId,
            _deviceId,
            m_copFileFormat.EmployeePadding,
            m_copFileFormat.TerminalPadding,
            m_copFileFormat.IncidentPadding,
            m_copFileFormat.DuplicatePath
          )
      {
        EntryChar = m_copFileFormat.EntryChar,
        ExitChar = m_copFileFormat.ExitChar
      };

      m_copFileName = cfw.FileName;
      return cfw;
    }

    /// <summary>
    /// The employee id is parsed to an integer and back, dropping leading zeros: "00042" becomes
    /// "42".
    /// </summary>
    public void StartEnroll(string employeeId, int fingerId)
    {
      Zk.StartEnrollEx(employeeId.ToInt().ToString(), fingerId, 1);
    }

    /// <summary>
    /// When offline or the real-time log cannot be read, the SDK connection is dropped and a
    /// background reconnect is requested.
    /// </summary>
    public void CheckBuffer()
    {
      if (!_online || !ReadBuffer())
      {
        Zk.Disconnect();

        ConnectAsynchronous();
      }
    }

    /// <summary>
    /// Only an always-connected handler drains the log, calling GetRTLog until it returns false;
    /// the result is that of the first read.
    /// </summary>
    protected bool ReadBuffer()
    {
      bool success = Zk.ReadRTLog(1);
      if (success)
      {
        if (_alwaysConnected)
        {
          while (Zk.GetRTLog(1))
          { }
        }
      }
      return success;
    }
    #endregion
    #region Raising Events

    protected void RaiseSaveTerminalLogOccured(TerminalLog log)
    {
      SaveTerminalLogOccured?.Invoke(log);
    }

    /// <summary>
    /// Shown with an OK button and an error icon; nothing happens without subscribers.
    /// </summary>
    protected void RaiseWarningOccured(string errorMessage, string type)
    {
      if (WarningOccured != null)
      {
        WarningOccured(errorMessage, type, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    protected void RaiseNewMessage(string message, Orders order)
    {
      RaiseNewMessage(message, order, false);
    }

    protected void RaiseNewMessage(string message, Orders order, bool showPopup)
    {
      RaiseNewMessage(message, order, showPopup, PopUpMessage.PopupButtons.None);
    }

    protected void RaiseNewMessage(string message, Orders order, bool showPopup, PopUpMessage.PopupButtons showButtons)
    {
      if (ShowNewMessage != null)
      {
        ShowNewMessage(this, new NewMessageEventArgs(message, order, showPopup, showButtons, null, null));
      }
    }

    protected void RaiseNewMessage(string message, Orders order, bool showPopup, PopUpMessage.PopupButtons showButtons,
      PopUpMessage.ButtonClickDelegate yesButtonDelegate, PopUpMessage.ButtonClickDelegate noButtonDelegate)
    {
      if (ShowNewMessage != null)
      {
        ShowNewMessage(this, new NewMessageEventArgs(message, order, showPopup, showButtons, yesButtonDelegate,
          noButtonDelegate));
      }
    }

    /// <summary>
    /// A maximum of -1 passes on that no maximum is given.
    /// </summary>
    protected void RaiseProgressChanged(bool isFinished, int position)
    {
      RaiseProgressChanged(isFinished, position, -1);
    }

    public void RaiseProgressChanged(bool isFinished, int position, int maxValue)
    {
      if (ReportProgressChanged != null)
      {
        ReportProgressChanged(this, new ProgressChangedArgs(isFinished, position, maxValue));
      }
    }
    #endregion
    #region Other
    /// <summary>
    /// Reads the SDK's last error into m_lastErr and reports whether it counts as success; callers
    /// use it both as a test and only to record the error.
    /// </summary>
    protected bool IsCommOk()
    {
      int dwErrorCode = 0;
      Zk.GetLastError(ref dwErrorCode);
      m_lastErr = (DeviceError)dwErrorCode;
      // Data not found and data already existing count as success. Operation NG always does too,
      // and so do the photo-list and clock-list failures for the ZMM and ZAM handlers.
      bool result = dwErrorCode == (int)DeviceError.SUCCESSED
                    || dwErrorCode == (int)DeviceError.ERR_NO_DATA
                    || dwErrorCode == (int)DeviceError.DATA_ALREADY_EXISTS;

      if (dwErrorCode == (int)DeviceError.FAIL_TO_EXECUTE_COMMAND
          || (this is ZMM && dwErrorCode == (int)DeviceError.DeviceError_UploadPhotoListNG)
          || (this is ZAM && dwErrorCode == (int)DeviceError.DeviceError_ListClockNG))
      {
        result = true;
      }

      return result;
    }

    /// <summary>
    /// Sends the date and time stored by ProcessCommandArgs, so it must run after that; the offset
    /// value is built only for the log line.
    /// </summary>
    protected TaskExecResultItem SetDateTime()
    {
      RaiseNewMessage(Miscelanea.SettingDateTime, Orders.ConfigDeviceDateTime);
      var result = TaskExecResult.CreateTaskResultItem(Orders.ConfigDeviceDateTime);
      // When UTC is included, the local date and time are shifted by m_utc hours before being
      // sent. Example: 10:00 with m_utc = 2 is sent as 12:00.
      DateTime dt = date.Add(time);
      DateTimeOffset dto;
      if (includeUTCDSTOnSetDateTime)
      {
        dto = new DateTimeOffset(dt, TimeSpan.FromHours(m_utc));
        dt = dt.AddHours(m_utc);
      }
      else
      {
        dto = new DateTimeOffset(dt);
      }

      result.Ok = Zk.SetDeviceTime2(dwMachineNumber, dt.Year, dt.Month, dt.Day, dt.TimeOfDay.Hours, dt.TimeOfDay.Minutes, dt.TimeOfDay.Seconds);
      LogExtensions.LogInfo(string.Format("{0} - SetDeviceTime2 to {1}",
                                      this,
                                      dto.ToStringDefault()).HighlightedDST());
      if (result.Ok)
      {
        RaiseNewMessage(Miscelanea.DateTimeSet, Orders.ConfigDeviceDateTime);
      }
      return result;
    }

    protected string BuildHolidayString(string szFrom, string szTo)
    {
      // Dates are yyyyMMdd. Months are sent zero-based and days as stored. Example: 20240315 to
      // 20240320 gives "02150220".
      int nFromMonth = int.Parse(szFrom.Substring(4, 2)) - 1;
      int nToMonth = int.Parse(szTo.Substring(4, 2)) - 1;
      return nFromMonth.ToString("d2") + szFrom.Substring(6, 2) + nToMonth.ToString("d2") + szTo.Substring(6, 2);
    }

    /// <summary>
    /// IP_DB terminals report success without sending anything. Otherwise groups are sent only
    /// after slots succeed, and count carries the slot count into LoadGroups so progress continues
    /// from it.
    /// </summary>
    protected TaskExecResultItem LoadSlotsGroups()
    {
      var result = TaskExecResult.CreateTaskResultItem(Orders.UploadAccessGroupsAndSlots);
      int count = 0;

      if (DeviceType == DeviceType.IP_DB)
      {
        result.Ok = true;
      }
      else
      {
        bool success = LoadSlots(out count);
        if (success)
        {
          RaiseNewMessage(Miscelanea.LoadedSlots, Orders.UploadAccessSettings);
          success = LoadGroups(ref count);
          if (success)
          {
            RaiseNewMessage(Miscelanea.LoadedGroups, Orders.UploadAccessSettings);
          }
        }
        result.Ok = success;
      }

      return result;
    }

    /// <summary>
    /// Sends each group row of this terminal, ordered by Codigo, as its three slot codes. The id
    /// has single quotes doubled to stay inside the string literal, and only a database error makes
    /// it return false.
    /// </summary>
    protected bool LoadGroups(ref int groupCount)
    {
      RaiseNewMessage(Miscelanea.LoadingGroups, Orders.UploadAccessSettings);

      int groupId;
      BD.IDB db = BD.IDB.Create(
          $"SELECT * " +
          $"FROM {TerminalGroupsTable}{m_companyId} " +
          $"WHERE IdTerminal = '{_deviceId?.Replace("'", "''")}' " +
          $"ORDER BY Codigo"
      );
      while (db.Read())
      {
        groupId = db.GetInt("Codigo");
        string slots;
        string slotCode1 = db.GetString("IdFranja1");
        string slotCode2 = db.GetString("IdFranja2");
        string slotCode3 = db.GetString("IdFranja3");

        // A group is sent as three slot codes joined by ':'.
        slots = slotCode1 + ':';
        slots += slotCode2 + ':';
        slots += slotCode3;

        Zk.SetGroupTZStr(dwMachineNumber, groupId, slots);
        ++groupCount;
        RaiseProgressChanged(false, groupCount);
      }
      db.CloseReader();
      RaiseProgressChanged(true, groupCount);
      return !db.HasErrors;
    }

    /// <summary>
    /// slotTotal, the slot count plus the group count, is the progress maximum shared by LoadSlots
    /// and LoadGroups.
    /// </summary>
    protected bool LoadSlots(out int slotCount)
    {
      int slotCode;
      int slotTotal;
      string slotTimes = string.Empty;
      string deviceId = _deviceId?.Replace("'", "''");
      RaiseNewMessage(Miscelanea.LoadingSlots, Orders.UploadAccessSettings);

      slotTotal = (int)BD.IDB.Scalar($"SELECT COUNT(*) FROM {TerminalSlotsTable}{m_companyId} WHERE IdTerminal='{deviceId}'")
                  + (int)BD.IDB.Scalar($"SELECT COUNT(*) FROM {TerminalGroupsTable}{m_companyId} WHERE IdTerminal='{deviceId}'");

      BD.IDB db = BD.IDB.Create();
      db.Query(
        "SELECT Codigo, Desde1, Hasta1, Sin1, Desde2, Hasta2, Sin2, Desde3, Hasta3, Sin3, Desde4, Hasta4, Sin4, Desde5, Hasta5, Sin5, Desde6, Hasta6, Sin6, Desde7, Hasta7, Sin7 " +
        $"FROM {TerminalSlotsTable}{m_companyId} WHERE IdTerminal='{deviceId}'");
      // Every slot row is written before the groups, so groups can refer to slots that already
      // exist.
      Zk.SetUnlockGroups(dwMachineNumber, "1:2:3:4:5");

      // Progress starts at 0 against the combined total, and LoadGroups continues counting from
      // the slot count.
      RaiseProgressChanged(false, 0, slotTotal);

      slotCount = 0;

      while (db.Read())
      {
        slotCode = Conversor.StringToInt(db.GetString("Codigo"));

        // The string starts with day 7, followed by days 1 to 6. Each day holds eight characters,
        // from-time then to-time. A day marked "Sin" gets the no-access value instead.
        if (!db.GetBool("Sin7"))
        {
          // Example: Desde7 "0800" and Hasta7 "1700" give "08001700". With days 1 to 6 added, the
          // string holds 7 × 8 = 56 characters.
          slotTimes = db.GetString("Desde7") + db.GetString("Hasta7");
        }
        else
        {
          slotTimes = m_szNoAccessSlot;
        }

        for (int i = 1; i <= 6; i++)
        {
          if (!db.GetBool("Sin" + i.ToString()))
          {
            slotTimes = slotTimes + db.GetString("Desde" + i.ToString()) + db.GetString("Hasta" + i.ToString());
          }
          else
          {
            slotTimes += m_szNoAccessSlot;
          }
        }

        // Only slots the terminal accepted are counted. A rejected slot does not stop the loop.
        if (Zk.SetTZInfo(dwMachineNumber, slotCode, slotTimes))
        {
          ++slotCount;
        }

        RaiseProgressChanged(false, slotCount);
      }
      db.CloseReader();
      return !db.HasErrors;
    }

    /// <summary>
    /// Fills the log counters for a slots or groups upload: full success sets the loaded message
    /// and newData, otherwise ignored is items minus successes, so 10 items with 7 successes give
    /// 3. Any other type saves the log unchanged.
    /// </summary>
    protected bool SaveLog(string szType, int nItems, int nSuccess, TerminalLog log)
    {
      switch (szType)
      {
        case "slots":
          if (nSuccess == nItems)
          {
            log.DateAndTime = DateTime.Now;
            log.ignored = 0;
            log.invalid = 0;
            log.messageId = LogMessage.SlotsLoaded;
            log.misc = 0;
            log.newData = nSuccess;
            log.updated = 0;
          }
          else
          {
            log.DateAndTime = DateTime.Now;
            log.ignored = nItems - nSuccess;
            log.invalid = 0;
            log.messageId = LogMessage.SlotsLoadIncomplete;
            log.misc = 0;
            log.newData = nSuccess;
            log.updated = 0;
          }
          break;

        case "groups":
          if (nSuccess != nItems)
          {
            log.DateAndTime = DateTime.Now;
            log.ignored = nItems - nSuccess;
            log.invalid = 0;
            log.messageId = LogMessage.GroupsLoadIncomplete;
            log.misc = 0;
            log.newData = nSuccess;
            log.updated = 0;
          }
          else
          {
            log.DateAndTime = DateTime.Now;
            log.ignored = 0;
            log.invalid = 0;
            log.messageId = LogMessage.GroupsLoaded;
            log.misc = 0;
            log.newData = nSuccess;
            log.updated = 0;
          }
          break;
      }
      return SaveTerminalLog(log, log.CompanyId);
    }

    /// <summary>
    /// Reads the no-access date ranges for terminalId from the company's table, with single quotes
    /// in the id doubled.
    /// </summary>
    public TerminalNoAccesDay[] GetTerminalNoAccessDays(string terminalId, string companyId)
    {
      BD.IDB db = BD.IDB.Create(
        $"SELECT Desde, Hasta FROM TERMINALES_SIN_ACCESO{companyId} WHERE IdTerminal = '{terminalId?.Replace("'", "''")}' ORDER BY IdTerminal");
      List<TerminalNoAccesDay> terminalNoAcces = new List<TerminalNoAccesDay>();
      // A single instance is reused, so every element in the list is the same object and holds the
      // last row's dates.
      TerminalNoAccesDay terminalNoAccesDay = new TerminalNoAccesDay();
      while (db.Read())
      {
        terminalNoAccesDay.DayFrom = Conversor.StringToDate(db.GetString("Desde"), true);
        terminalNoAccesDay.DayTo = Conversor.StringToDate(db.GetString("Hasta"), true);
        terminalNoAcces.Add(terminalNoAccesDay);
      }
      db.CloseReader();
      return terminalNoAcces == null ? null : terminalNoAcces.ToArray();
    }

    /// <summary>
    /// Writes one history row. The field and value arrays line up by position, so both must change
    /// together.
    /// </summary>
    protected bool SaveTerminalLog(TerminalLog tlog, string companyId)
    {
      string[] fields = new string[]
                        {
        "Codigo",
        "IdTerminal",
        "Fecha",
        "Hora",
        "IdOrden",
        "IdMensaje",
        "Correctos",
        "Ignorados",
        "Actualizados",
        "Invalidos",
        "Otros"
      };
      string[] values = new string[]
                        {
        tlog.Id.ToString(),
        tlog.DeviceId,
        Conversor.DateToString(tlog.DateAndTime.Date),
        Conversor.TimeToString(tlog.DateAndTime.TimeOfDay,true),
        ((int)tlog.order).ToString(),
        ((int)tlog.messageId).ToString(),
        tlog.newData.ToString(),
        tlog.ignored.ToString(),
        tlog.updated.ToString(),
        tlog.invalid.ToString(),
        tlog.misc.ToString()
      };
      return BD.IDB.Save("TERMINALES_HISTORICO" + companyId, fields, values, false);
    }

    /// <summary>
    /// Starts at 9, but the SDK call overwrites it; any answer other than 10 is set back to 9.
    /// </summary>
    protected string GetBiokeyVersion(int deviceId)
    {
      string version = "9";
      Zk.GetSysOption(deviceId, "~ZKFPVersion", out version);
      if (version != "10")
      {
        version = "9";
      }
      return version;
    }
    /// <summary>
    /// Used for the export file in DownloadPunches; an employee with no row or no card gives eight
    /// spaces.
    /// </summary>
    protected string GetCardFromDB(string employeeId)
    {
      string szCard = string.Empty;
      BD.IDB db = BD.IDB.Create("SELECT Tarjeta FROM EMPLEADOS" + m_companyId + " WHERE Codigo='" + employeeId?.Replace("'", "''") + "'");
      if (db.Read())
      {
        szCard = db.GetString("Tarjeta");
      }
      // An empty card is padded to eight spaces. Otherwise the number is reparsed and zero-padded
      // to eight digits. Example: "123" becomes "00000123". A value that is not numeric throws.
      if (string.IsNullOrEmpty(szCard))
      {
        szCard = szCard.PadLeft(8, ' ');
      }
      else
      {
        szCard = int.Parse(szCard).ToString().PadLeft(8, '0');
      }
      db.CloseReader();
      if (db.HasErrors)
      {
        throw new DatabaseConnectionErrorException(BD.IDB.Err.Description);
      }
      return szCard;
    }

    #endregion


    /// <summary>
    /// Turns on the terminal's user validity periods; only the models that need it (ZMM) have
    /// something to do, the others are ready as they are.
    /// </summary>
    protected virtual TaskExecResultItem AllowUserValidTimeFun()
    {
      return new TaskExecResultItem() { Ok = true };
    }

    #region LoadBellsToDevice
    /// <summary>
    /// Writes every bell time as a system option. With nothing to send it reports success at once,
    /// without refreshing or restarting the terminal.
    /// </summary>
    protected virtual TaskExecResultItem LoadBellsToDevice()
    {
      var result = TaskExecResult.CreateTaskResultItem(Orders.UploadBells);

      if (m_bellTimes == null || m_bellTimes.Count == 0)
      {
        result.Ok = true;
        return result;
      }

      bool bSuccess = true;
      int attemps = 0;
      int failedattempts = 0;
      string szOption = null;
      string szValue = null;

      int n = 0;
      RaiseNewMessage(Miscelanea.BellsUpload, Orders.UploadBells);

      RaiseProgressChanged(false, n, m_bellTimes.Count);

      // Stops at the first option the terminal rejects, logs the counts so far and returns not ok.
      // The refresh and restart below happen only when every bell was written.
      foreach (KeyValuePair<int, StringCollection> pair in m_bellTimes)
      {
        int nBell = 0;
        foreach (string szBellTime in (pair.Value))
        {
          // nBell counts bells within the day from 0, which selects the option number inside that
          // day's range.
          CreateBellDayAndTime(out szOption, out szValue, pair.Key, szBellTime, nBell++);
          bSuccess = true;

          if (!Zk.SetSysOption(dwMachineNumber, szOption, szValue))
          {
            IsCommOk();

            ++failedattempts;
            bSuccess = false;
            RaiseNewMessage(Miscelanea.BellsUploadFailed, Orders.UploadBells, true);
            SaveTerminalLog(
              new TerminalLog(
                _deviceId,
                Orders.UploadBells,
                LogMessage.LoadBellsErr,
                attemps,
                failedattempts,
                0,
                0,
                0,
                DateTime.Now),
              m_companyId);
            result.Ok = bSuccess;
            RaiseProgressChanged(true, m_bellTimes.Count);
            return result;
          }
          else
          {
            attemps++;
          }
        }
        RaiseProgressChanged(false, ++n);
      }
      RaiseProgressChanged(true, m_bellTimes.Count);

      Zk.RefreshData(dwMachineNumber);

      // The terminal is restarted after bells are written, which drops the connection.
      Zk.RestartDevice(dwMachineNumber);
      result.Ok = bSuccess;
      return result;
    }

    protected void CreateBellDayAndTime(out string szOpt, out string szVal, int nBellDay, string szBellTime, int idx)
    {
      szOpt = CreateDayTag(nBellDay, idx);
      szVal = CreateBellTimeTag(szBellTime);        
    }

    protected string CreateBellTimeTag(string szBellTime)
    {
      TimeSpan ts = TimeSpan.Zero;

      string szValue = string.Empty;

      // Compared as a string, so only the exact m_szEmptyBell value passes through unpacked.
      if (szBellTime == m_szEmptyBell)
      {
        szValue = szBellTime;
      }
      else
      {
        ts = Conversor.StringToTime(szBellTime);
        
        // The hour is packed into the high byte and the minutes into the low byte. Example: 08:30
        // gives 8 * 256 + 30 = 2078.
        szValue = ((ts.Hours * 256) + ts.Minutes).ToString();
      }
      return szValue;
    }

    protected string CreateDayTag(int nDay, int nBellIdx)
    {
      // Each day owns 12 consecutive option numbers starting at 12 * day + 1. Example: day 2, bell
      // 3 gives WDAutoAlarm28. A day with more than 12 bells would overlap the next day's options.
      return "WDAutoAlarm" + ((12 * nDay + 1) + nBellIdx).ToString();
    }
    #endregion


    public bool OpenDoor()
    {
      return Zk.ACUnlock(dwMachineNumber, 5);
    }

    /// <summary>
    /// Runs after each successful connect; each BiokeyVersion read in it is a separate SDK query.
    /// </summary>
    private void SetUseOldFunction()
    {
      bool use = true;
      // Models not listed here keep the old functions. For the TFT colour and UA2500 models, a
      // biokey version other than 9, firmware whose characters 4 to 7 parse above 6.6, or the
      // ZMM100_TFT platform turns them off.
      switch (Model)
      {
        case DeviceModel.TFT_Color:
        case DeviceModel.UA2500:
          {
            string version = string.Empty;
            string platform = string.Empty;

            if (BiokeyVersion != "9")
            {
              use = false;
            }
            Zk.GetFirmwareVersion(dwMachineNumber, ref version);
            Zk.GetPlatform(dwMachineNumber, ref platform);
            if (string.IsNullOrEmpty(version) == false
                && Conversor.StringToDouble(Utils.Functions.Substring(version, 4, 4)) > 6.6)
            {
              use = false;
            }
            if (platform == "ZMM100_TFT" && BiokeyVersion == "9")
            {
              use = false;
            }
            break;
          }
        case DeviceModel.SSR_TFT:
        case DeviceModel.Large_TFT:
        case DeviceModel.Large_Color_TFT:
          if (BiokeyVersion != "9")
          {
            use = false;
          }
          break;
      }

      m_useOldFunction = use;
    }

    #region Photo handling

    public void LoadEmployeeFace(int deviceId, string face)
    {
    }

    public void GetEmployeeFace(ref EmployeeDeviceInfo employee)
    {
    }

    /// <summary>
    /// Deletes pending state rows for the order's ids and terminals. Example: UploadUsers for codes
    /// 7 and 9 on terminal 1 gives Estado = 1 AND Codigo IN ('7','9') AND IdTerminal IN ('1'). With
    /// neither ids nor terminals, only Estado limits the delete.
    /// </summary>
    public static bool DeleteState(string companyId, DeviceCommands order)
    {
      string[] ids = null;
      string devices = string.Empty;
      string codes = string.Empty;
      // User orders use the employee state table and every other order uses the incident state
      // table. Uploads delete state 1 and other orders delete state 0.
      string table = order.Order == Orders.UploadUsers
                     || order.Order == Orders.DeleteUsers
                       ? $"EMPLEADOS_ESTADO{companyId}"
                       : $"INCIDENCIAS_ESTADO{companyId}";

      int action;
      switch (order.Order)
      {
        case Orders.UploadUsers:
          ids = ((List<EmployeeDeviceInfo>)order.Data).Select(item => item.Code).ToArray();
          action = 1;
          break;

        case Orders.UploadPrivateMessages:
        case Orders.UploadGeneralMessages:
          ids = ((List<EventDeviceInfo>)order.Data).Select(item => item.Code).ToArray();
          action = 1;
          break;

        // For other orders the data must be a list of strings or null. Any other type throws an
        // InvalidCastException.
        default:
          action = 0;
          if (order.Data != null)
          {
            ids = ((List<string>)order.Data).ToArray();
          }
          break;
      }

      if (ids != null)
      {
        // Single quotes are doubled before each id is placed inside the SQL literal list.
        codes = $"AND Codigo IN ('{string.Join("','", ids.Select(id => id?.Replace("'", "''")))}')";
      }

      // A null terminal list leaves the delete unrestricted by terminal.
      if (order.Terminals != null)
      {
        devices = $"AND IdTerminal IN ('{string.Join("' ,'", order.Terminals.ToArray().Select(t => t?.Replace("'", "''")))}')";
      }

      return BD.IDB.NonQuery(
        $"DELETE FROM {table} " +
        $"WHERE Estado = {action} " +
        $"{codes} " +
        $"{devices}");
    }

    #endregion
    #region IDisposable
    /// <summary>
    /// Clears the manager and SDK references without calling Disconnect; later calls that use Zk or
    /// comm_manager fail.
    /// </summary>
    public void Dispose()
    {
      comm_manager = null;
      Zk = null;
    }
    #endregion
    #region IDevice

    /// <summary>
    /// Any mode other than ClientForce, including None, is handled the server way.
    /// </summary>
    public void UpdateUTCDST(OperationTypeData.Utc utc)
    {
      switch (this.DSTMode)
      {
        case DSTBehaviour.ServerForce:
          this.ManageDSTServerWay(utc);
          break;
        case DSTBehaviour.ClientForce:
          this.ManageDSTClientWay(utc);
          break;
        default:
          this.ManageDSTServerWay(utc);
          break;
      }
    }

    private void ManageDSTServerWay(OperationTypeData.Utc utc)
    {
      if (!this.ConnectSynchronous())
      {
        return;
      }

      // Returns early when the incoming UTC has no offset or the terminal already uses it.
      // Otherwise it stores the new UTC and DST values, pushes the time zone order, and raises the
      // change event only when the order succeeded.
      var deviceOffset = utc.AsTimeSpan();

      if (deviceOffset == null)
      {
        return;
      }

      var currentOffset = this.GetDeviceUtcOffset(true);

      if (currentOffset.Equals(deviceOffset.Value))
      {
        return;
      }

      bool offsetChanged = this.m_utc != utc.DeviceUtc.Value
                           || this.m_offset != utc.DeviceDSTOffset.Value;

      this.m_utc = utc.DeviceUtc.Value;
      this.m_offset = utc.DeviceDSTOffset.Value;

      // The order carries the new UTC as a TimeSpan, so ProcessCommandArgs sets the clock from the
      // current time; ExecuteOrders then disconnects unless always connected.
      DeviceCommands command
        = new DeviceCommands(
              Orders.CofingDeviceTimeZone,
              this.AsUtcDST(this.ConnectionType, OperationTypeData.DSTAction.None).AsTimeSpan());

      var executionResult = this.ExecuteOrders(command);

      if (executionResult.Ok)
      {
        this.LaunchUTCDST(this, this.GetEventArgs(this.AsUtcDST(this.ConnectionType, OperationTypeData.DSTAction.Alert)));
      }
    }

    private void ManageDSTClientWay(OperationTypeData.Utc utc)
    {
      // Client mode keeps the new values locally and raises the alert without contacting the
      // terminal.
      var deviceOffset = utc.AsTimeSpan();

      if (deviceOffset == null)
      {
        return;
      }

      var currentOffset = this.GetDeviceUtcOffset(true);

      if (currentOffset.Equals(deviceOffset.Value))
      {
        return;
      }

      bool offsetChanged = this.m_utc != utc.DeviceUtc.Value
                           || this.m_offset != utc.DeviceDSTOffset.Value;

      this.m_utc = utc.DeviceUtc.Value;
      this.m_offset = utc.DeviceDSTOffset.Value;

      // Stores the new values in the DST configuration without sending any order to the terminal.
      this.ManageConfigureDeviceDSTInfo();

      this.LaunchUTCDST(this, this.GetEventArgs(this.AsUtcDST(this.ConnectionType, OperationTypeData.DSTAction.Alert)));
    }

    /// <summary>
    /// Returns null when nothing is registered for DeviceSN.
    /// </summary>
    private TimeZoneInfo GetDeviceTimeZone()
    {
      return DSTInfoLocator.GetDeviceDSTInfo(this.DeviceSN)?.TimeZone;
    }

    private bool SetDeviceTimeZone(TimeZoneInfo timeZone)
    {
      return DSTInfoLocator.AddOrUpdateDSTInfo(timeZone, this.DeviceSN);
    }

    public void SetDSTMode(DSTBehaviour dstMode, bool mustSendDSTClientConfig)
    {
      this.DSTMode = dstMode;
      this.MustSendDSTClientConfig = mustSendDSTClientConfig;
    }

    /// <summary>
    /// Refreshes the terminal's data, reads its DST state and dates, and builds DSTInfo with the
    /// current Utc and a zero offset.
    /// </summary>
    protected virtual bool GetTimeZone(out CommonData.Devices.DSTInfo dstInfo)
    {
      Func<string, DateTime> parse = (s) =>
        {
          // Example: "04-15 02:30" splits into month 4, day 15, hour 2 and minute 30.
          var dates = s.Split(' ');
          var monthDay = dates[0].Split('-');
          int month = monthDay[0].ToInt();
          int day = monthDay[1].ToInt();
          var time = dates[1].Split(':');
          int hour = time[0].ToInt();
          int minute = time[1].ToInt();
          // The terminal gives "MM-dd HH:mm" with no year, so the current year is assumed.
          return new DateTime(DateTime.Now.Year, month, day, hour, minute, 0, DateTimeKind.Unspecified);
        };

      int stateDST = 0;
      string DSTStartDate = string.Empty;
      string DSTEndDate = string.Empty;
      dstInfo = null;

      Zk.RefreshData(dwMachineNumber);

      // Returns false only when the SDK call fails. When DST is off it returns true with dstInfo
      // left null. Invalid DST dates throw.
      if (!this.Zk.GetDaylight(this.dwMachineNumber, ref stateDST, ref DSTStartDate, ref DSTEndDate))
      {
        return false;
      }

      if (stateDST.ToString().ToBool())
      {
        dstInfo = new DSTInfo(this.ConnectionType,
                              DSTStartDate,
                              DSTEndDate,
                              parse,
                              OperationTypeData.Utc.Create(this.ConnectionType, this.Utc, 0f, OperationTypeData.DSTAction.None));
        var (success, message) = dstInfo.Validation;
        if (!success)
        {
          throw new ApplicationException(message);
        }
      }

      return true;
    }

    /// <summary>
    /// Connects first and leaves the connection open; a terminal with no server URL is left
    /// unchanged.
    /// </summary>
    protected void DisablePushServer()
    {
      if (!this.ConnectSynchronous())
      {
        return;
      }

      string serverUrl;
      this.Zk.GetSysOption(this.dwMachineNumber, "ICLOCKSVRURL", out serverUrl);

      if (string.IsNullOrEmpty(serverUrl))
      {
        // these devices are not configured as push devices
        return;
      }

      // The URL mode is switched before the server URL is cleared. If the mode switch fails, the
      // URL is left in place.
      bool success = this.Zk.SetSysOption(this.dwMachineNumber,
                                          "WebServerURLModel",
                                          "1");

      LogExtensions.LogInfo(string.Format("{0} - DisablePushServer.ServerURLMode to 1",
                                      this).HighlightedDST());

      if (!success)
      {
        var ok = this.IsCommOk();
        if (!ok)
        {
          LogExtensions.LogInfo("Error invoking SetSysOption with option {0}={1}: {2}", "WebServerURLModel", "1", m_lastErr);
        }

        return;
      }

      success = this.Zk.SetSysOption(this.dwMachineNumber,
                                     "ICLOCKSVRURL",
                                     string.Empty);
      LogExtensions.LogInfo(string.Format("{0} - DisablePushServer.ServerURL",
                                      this).HighlightedDST());
      if (!success)
      {
        var ok = this.IsCommOk();
        if (!ok)
        {
          LogExtensions.LogInfo("Error invoking SetSysOption with option {0}={1}: {2}", "ICLOCKSVRURL", string.Empty, m_lastErr);
        }

        return;
      }
    }

    /// <summary>
    /// SetOptions loads the device options at most once before the time zone work starts.
    /// </summary>
    protected virtual TaskExecResultItem SetTimeZone()
    {
      this.SetOptions();
      // Non-push terminals have any push server setting removed before the time zone is written.
      if (this.ConnectionType != ConnectionType.Push)
      {
        this.DisablePushServer();
      }

      TaskExecResultItem result;
      // Server and None modes write the zone before setting the clock. Client mode sets the clock
      // first and then writes the zone.
      switch (this.GetDSTBehaviourFromConfig())
      {
        case DSTBehaviour.None:
        case DSTBehaviour.ServerForce:
          result = this.SetTimeZoneServerWay();
          break;
        case DSTBehaviour.ClientForce:
        default:
          result = this.SetTimeZoneClientWay();
          break;
      }

      return result;
    }

    /// <summary>
    /// Stops at the first failed step and returns that step's result.
    /// </summary>
    private TaskExecResultItem SetTimeZoneServerWay()
    {
      TaskExecResultItem result = this.SetDeviceBaseTimeZone(this.m_dstInfo);
      if (!result.Ok)
      {
        return result;
      }

      result = this.SetTimeZoneByOptionsWay(this.m_dstInfo);
      if (!result.Ok)
      {
        return result;
      }

      result = this.SetDateTime();
      return result;
    }

    private TaskExecResultItem SetTimeZoneClientWay()
    {
      TaskExecResultItem result = this.SetDateTime();
      if (!result.Ok)
      {
        return result;
      }

      result = this.SetDeviceBaseTimeZone(this.m_dstInfo);
      if (!result.Ok)
      {
        return result;
      }

      result = this.SetTimeZoneByOptionsWay(this.m_dstInfo);

      return result;
    }

    /// <summary>
    /// Turns on the machine time zone function, then writes the UTC string taken from dstInfo;
    /// either failure returns with Ok false after logging m_lastErr.
    /// </summary>
    private TaskExecResultItem SetDeviceBaseTimeZone(CommonData.Devices.DSTInfo dstInfo)
    {
      // With no DST info there is nothing to set, so an ok result is returned.
      if (dstInfo == null)
      {
        var skipped = TaskExecResult.CreateTaskResultItem(Orders.CofingDeviceTimeZone);
        skipped.Ok = true;
        return skipped;
      }

      // basic configurations, activating dst complementary settings on the device firmware
      // and the basic utc settings
      var utc = dstInfo.GetDeviceUtc(false, ConnectionType.Manual);

      var result = TaskExecResult.CreateTaskResultItem(Orders.CofingDeviceTimeZone);
      // MachineTZFunOn: enable use of machine UTC
      result.Ok = this.Zk.SetSysOption(this.dwMachineNumber,
                                       "MachineTZFunOn",
                                       true.ToStringExt());

      LogExtensions.LogInfo(string.Format(
                                      "{0} - SetDeviceBaseTimeZone.MachineTZFunction to {1}",
                                      this,
                                      true.ToStringExt()).HighlightedDST());
      if (!result.Ok)
      {
        var ok = this.IsCommOk();
        if (!ok)
        {
          LogExtensions.LogInfo("Error invoking SetSysOption with option {0}={1}: {2}", "MachineTZFunOn", true.ToStringExt(), m_lastErr);
        }

        return result;
      }

      // MachineTZ: machine utc setting
      // Format GMT±hh:mm  ex.GMT-05:00 
      result.Ok = this.Zk.SetSysOption(this.dwMachineNumber, "MachineTZ", utc);

      LogExtensions.LogInfo(string.Format(
                                      "{0} - SetDeviceBaseTimeZone.MachineTZ to {1}",
                                      this,
                                      utc).HighlightedDST());

      if (!result.Ok)
      {
        var ok = this.IsCommOk();
        if (!ok)
        {
          LogExtensions.LogInfo("Error invoking SetSysOption with option {0}={1}: {2}", "MachineTZ", utc, m_lastErr);
        }

        return result;
      }

      return result;
    }

    /// <summary>
    /// In ServerForce mode the disabled-DST options are sent instead of dstInfo's rules; a null
    /// dstInfo reports success.
    /// </summary>
    private TaskExecResultItem SetTimeZoneByOptionsWay(CommonData.Devices.DSTInfo dstInfo)
    {
      var result = TaskExecResult.CreateTaskResultItem(Orders.CofingDeviceTimeZone);
      result.Ok = true;

      if (dstInfo == null)
      {
        return result;
      }
      PushSDK.Options options = null;
      PushSDK.Option currentOption = null;
      // disable dst case
      if (this.GetDSTBehaviourFromConfig() == DSTBehaviour.ServerForce)
      {
        options = CommonData.Devices.DSTInfo.Disabled(this).AsOptions();
      }
      else
      {
        options = dstInfo.AsOptions();
      }

      // Stops at the first option the terminal rejects. currentOption then holds that failed
      // option for the log.
      for (int i = 0; result.Ok && i < options.Count; i++)
      {
        currentOption = options.SafeGetAt(i);
        result.Ok = this.Zk.SetSysOption(this.dwMachineNumber,
                                         currentOption.OptionName,
                                         currentOption.Value);
      }

      LogExtensions.LogInfo(string.Format("{0} - SetTimeZoneByOptionsWay to {1}", this, dstInfo.Id).HighlightedDST());
      if (!result.Ok)
      {
        var ok = this.IsCommOk();
        if (!ok)
        {
          LogExtensions.LogInfo("Error invoking SetSysOption with option {0}: {1}", currentOption, m_lastErr);
        }
      }

      return result;
    }

    /// <summary>
    /// Writes the DST dates with SetDaylight. If that fails with an error IsCommOk does not excuse,
    /// the result of SetDateTime is returned instead.
    /// </summary>
    private TaskExecResultItem SetTimeZoneSTALWay(CommonData.Devices.DSTInfo dstInfo)
    {
      Func<string, string[]> HourMinute
        = hour =>
            {
              return new string[]
                     {
                       hour.Substring(0, 2),
                       hour.Substring(2)
                     };
            };

      Func<string, string, string[]> MonthDay
        = (month, day) =>
            {
              return new string[]
                     {
                       month.PadLeft(2, '0'),
                       day.PadLeft(2, '0')
                     };
            };

      var result = TaskExecResult.CreateTaskResultItem(Orders.CofingDeviceTimeZone);
      // Hours are "HHmm" and must be at least two characters long. Months and days are
      // zero-padded, giving "MM-dd HH:mm".
      var hourMin = HourMinute(dstInfo.ForwardHour);
      var monthDay = MonthDay(dstInfo.ForwardMonth, dstInfo.ForwardDay);
      // Example: month "3", day "5" and hour "0200" give "03-05 02:00".
      string forward = $"{monthDay[0]}-{monthDay[1]} {hourMin[0]}:{hourMin[1]}";

      hourMin = HourMinute(dstInfo.BackwardHour);
      monthDay = MonthDay(dstInfo.BackwardMonth, dstInfo.BackwardDay);
      string backward = $"{monthDay[0]}-{monthDay[1]} {hourMin[0]}:{hourMin[1]}";

      result.Ok = this.Zk.SetDaylight(this.dwMachineNumber, true.ToStringExt().ToInt(), forward, backward);

      if (!result.Ok)
      {
        var ok = this.IsCommOk();
        if (!ok)
        {
          LogExtensions.LogInfo("Error invoking SetDaylight: {0}", m_lastErr);
          result = this.SetDateTime();
        }
      }

      return result;
    }

    protected virtual int GetAttendanceRecordsCount()
    {
      int count = 0;
      Zk.RefreshData(dwMachineNumber);
      // Returns 0 when the status call fails, so a failed read looks like an empty log to the
      // download loop.
      if (!Zk.GetDeviceStatus(dwMachineNumber, 6, ref count))
      {
        return 0;
      }
      return count;
    }

    /// <summary>
    /// Returns ClearGLog's result; DownloadPunches calls this only once the terminal's whole log
    /// has been read and stored.
    /// </summary>
    protected virtual bool ClearGeneralLogData()
    {
      var result = Zk.ClearGLog(this.dwMachineNumber);
      Zk.RefreshData(this.dwMachineNumber);
      return result;
    }

    protected void SetOptions()
    {
      // Options are read at most once per handler. When the read fails, they are tried again next
      // time because the value stays empty.
      if (!m_deviceOptions.HasValue)
      {
        try
        {
          m_deviceOptions = RetrieveOptions();
        }
        catch (Exception)
        { }
      }
    }

    /// <summary>
    /// Runs a separate detection using the handler's id, IP, port and Ethernet flag, with DeviceID
    /// converted by ToInt.
    /// </summary>
    protected DeviceDataRetrieved RetrieveOptions()
    {
      var devToDetect = new DeviceToDetect()
      {
        DeviceID = this.DeviceID.ToInt(),
        DeviceIP = this.DeviceIP,
        DevicePort = this.Port,
        UseEthernet = this.Ethernet
      };

      var retriever = new DeviceDataRetriever(devToDetect);
      var options = retriever.RetrieveDataFromDevice();
      return options;
    }

    public bool MustChangeUTCDST()
    {
      return this.DeviceUtcChanged != null;
    }

    /// <summary>
    /// dbName is passed empty, and stamp comes from DSTChangeStamp, which is null without a stored
    /// time zone.
    /// </summary>
    public CommonData.Devices.DeviceUtcChangedEventArgs GetEventArgs(OperationTypeData.Utc utc)
    {
      return new CommonData.Devices.DeviceUtcChangedEventArgs(
        dbId: this.m_companyId,
        dbName: String.Empty,
        deviceSN: this.DeviceSN,
        deviceId: this.DeviceID,
        deviceIp: this.DeviceIP,
        stamp: this.DSTChangeStamp,
        utc: utc);
    }

    public void LaunchUTCDST(object sender, CommonData.Devices.DeviceUtcChangedEventArgs args)
    {
      this.DeviceUtcChanged?.Invoke(sender, args);
    }

    public OperationTypeData.DSTAction ChoiceDSTAction(OperationTypeData.Utc utc)
    {
      // Only an undecided action is resolved here. Outside client mode, a terminal that can be
      // reached gives Update and one that cannot gives CommDevice.
      if (utc.ActionDST == OperationTypeData.DSTAction.None)
      {
        if (this.DSTMode != DSTBehaviour.ClientForce)
        {
          if (this.ConnectSynchronous())
          {
            // The probe connection is closed again, which also sets _failedAttempts to 3.
            this.Disconnect();
            return OperationTypeData.DSTAction.Update;
          }
          return OperationTypeData.DSTAction.CommDevice;
        }
        return OperationTypeData.DSTAction.Update;
      }
      return utc.ActionDST;
    }
    #region Async

    #region BackgroundWorker Callbacks

    /// <summary>
    /// Gives the same messages as TaskCompleted for a finished background worker.
    /// </summary>
    protected void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      RaiseNewMessage(Miscelanea.Ready, _order);
      if (_failedAttempts >= 3)
      {
        RaiseNewMessage(
          $"{Reporte.Terminal} {_deviceId}: {Error.CannotCommunicate}",
          _order,
          true,
          PopUpMessage.PopupButtons.Cancel);
      }
    }

    /// <summary>
    /// Background body of ConnectAsynchronous. It connects like ConnectSynchronous but writes a
    /// communication-error history row on failure, and it neither registers events nor checks the
    /// model.
    /// </summary>
    protected void bw_DoWork()
    {
      lock (Zk)
      {
        if (Ethernet)
        {
          InternalOnline = Zk.Connect_Net(DeviceIP, Port);
        }
        else
        {
          InternalOnline = Zk.Connect_Com(Port, dwMachineNumber, 9600);
        }
      }
      if (!_online)
      {
        BD.IDB.Err.Description = Error.CannotCommunicate;
        BD.IDB.Err.Code = "3";
        BD.IDB.Err.Sender = $"{Reporte.Terminal} {_deviceId}";

        TerminalLog tlog
          = new TerminalLog
          {
            DeviceId = this._myTerminal.Code,
            order = this._order,
            messageId = LogMessage.CommunicationError,
            ignored = 0,
            invalid = 0,
            misc = 0,
            newData = 0,
            updated = 0,
            DateAndTime = DateTime.Now
          };
        SaveTerminalLog(tlog, m_companyId);
        ++_failedAttempts;
      }
      else
      {
        SetUseOldFunction();
        _failedAttempts = 0;
      }
    }

    #endregion
    #region Real Time Event Callbacks

    /// <summary>
    /// Real-time punch callback. It maps the work code to an event through PunchManager and raises
    /// OnNewCheckOnDevice with the enroll number padded to 10 digits, so "42" becomes "0000000042".
    /// </summary>
    private void Zk_OnAttTransactionEx(
      string enrollNumber,
      int isInValid,
      int attState,
      int verifyMethod,
      int year,
      int month,
      int day,
      int hour,
      int minute,
      int second,
      int workCode)
    {
      int punchesCount = 0;
      // Reads the punch count from machine number 1, not from dwMachineNumber. With no stored
      // punches, the event is ignored.
      Zk.GetDeviceStatus(1, 6, ref punchesCount);

      if (punchesCount == 0)
      {
        return;
      }

      // The work code is padded to the event id length before the lookup, as in DownloadPunches.
      Event e = comm_manager.PunchManager.GetEvent(workCode.ToString().PadLeft(CodeLengths.EventId, '0'));

      if (OnNewCheckOnDevice != null)
      {
        OnNewCheckOnDevice(
          this,
          new NewCheckEventArgs(
            enrollNumber.ToString().PadLeft(10, '0'),
            new DateTime(year, month, day),
            new TimeSpan(hour, minute, second),
            e,
            _deviceId,
            attState));
      }
    }
    #endregion
    #endregion

    #region IEquatable<Device> implementation

    public bool Equals(DeviceHandler other)
    {
      if (ReferenceEquals(null, other))
      {
        return false;
      }
      if (ReferenceEquals(this, other))
      {
        return true;
      }
      // Equality, hash and ordering all use only the company id and the device id.
      return m_companyId == other.m_companyId && _deviceId == other._deviceId;
    }

    /// <summary>
    /// Different runtime types never compare equal, even with the same ids.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj))
      {
        return false;
      }
      if (ReferenceEquals(this, obj))
      {
        return true;
      }
      if (obj.GetType() != GetType())
      {
        return false;
      }
      return Equals((DeviceHandler)obj);
    }

    public override int GetHashCode()
    {
      unchecked
      {
        // The standard 397 multiply-xor combination, wrapped in unchecked so overflow cannot
        // throw.
        return ((m_companyId != null ? m_companyId.GetHashCode() : 0) * 397) ^
                (_deviceId != null ? _deviceId.GetHashCode() : 0);
      }
    }

    #endregion
    #region IComparable<Device> implementation

    /// <summary>
    /// Orders by company id and then device id, both ordinal; a null other sorts before this
    /// handler.
    /// </summary>
    public int CompareTo(DeviceHandler other)
    {
      if (ReferenceEquals(this, other))
      {
        return 0;
      }

      if (ReferenceEquals(null, other))
      {
        return 1;
      }

      int result = String.Compare(m_companyId, other.m_companyId, StringComparison.Ordinal);

      if (result != 0)
      {
        return result;
      }

      return String.Compare(_deviceId, other._deviceId, StringComparison.Ordinal);
    }

    #endregion
    #region IComparable implementation

    public int CompareTo(object obj)
    {
      if (obj == null)
      {
        return 1;
      }

      if (ReferenceEquals(this, obj))
      {
        return 0;
      }

      var other = obj as DeviceHandler;
      if (other == null)
      {
        throw new ArgumentException("Object must be of type DeviceHandler");
      }

      return CompareTo(other);
    }

    #endregion
    #region Object - implementation

    public override string ToString()
    {
      var dbIdInfo = $"{DbId.IfNullAndQuoted()}";
      var deviceIdInfo = $"{DeviceID.IfNullAndQuoted()}";
      var deviceSNInfo = $"{DeviceSN.IfNullAndQuoted()}";
      var deviceIPInfo = $"{DeviceIP.IfNullAndQuoted()}";
      var deviceConnTypeInfo = $"{ConnectionType.IfNullAndQuoted()}";
      var deviceTypeInfo = $"{DeviceType.IfNullAndQuoted()}";
      var deviceDSTModeInfo = $"{DSTMode.ToDescription().IfNullAndQuoted()}";
      var deviceTimeZoneUtc = $"{this.AsUtcDST(this.ConnectionType, OperationTypeData.DSTAction.None).ToString().IfNullAndQuoted()}";
      var deviceTimeZoneInfo = $"{Shared.Common.Extensions.ToStringExtensions.IfNullAndQuoted(DSTConfig != null, DSTConfig?.Id, "")}";

      return $"{dbIdInfo}"
             + $"{deviceIdInfo}"
             + $"{deviceSNInfo}"
             + $"{deviceIPInfo}"
             + $"{deviceConnTypeInfo}"
             + $"{deviceTypeInfo}"
             + $"{deviceDSTModeInfo}"
             + $"{deviceTimeZoneUtc}"
             + $"{deviceTimeZoneInfo}";
    }

    #endregion
    #endregion
  }
}

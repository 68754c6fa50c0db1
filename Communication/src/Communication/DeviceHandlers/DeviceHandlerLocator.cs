/*
 * Keeps one process-wide, thread-safe registry of DeviceHandler instances, keyed by company id and
 * device id. LoadDevices re-registers a company's handlers already in memory. If there are none,
 * it removes that company's entries and builds handlers from the rows of its TERMINALES table.
 * AddDevice stores each handler, subscribes new ones or reconnects disconnected ones, and hands it
 * to the caller's subscriber and raiser callbacks. It then pushes its UTC/DST setting. Lookups by
 * key, company or serial number and removals by company all work on the same static dictionary.
 */
using BD;
using Communications.DST;
using CommonData;
using static CommonData.ConditionalBehaviours.Standalone;
using CommonData.Devices;
using CommonData.Devices.DST;
using CommonData.PushSDK;
using CommonData.PushSDK.OperationTypeData;
using Shared.Common.ThreadSafe;
using Shared.Common.Extensions;
using BrabeTro;

using System;
using OperationTypeData = CommonData.PushSDK.OperationTypeData;
using Labels = CommonData.PushSDK.Labels;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;

namespace Communication.DeviceHandlers {
	public class DeviceHandlerLocator
  {
    /// <summary>
    /// Candidate columns; GetDevicesQuery keeps only those found in the company's table.
    /// </summary>
    private const string DeviceFields = "EnablePush,Codigo,Descripcion,IP,Puerto,Workcode,Ethernet,Tipo,Modelo,TiempoReal,NumeroSerie,Utc";
    private const string DeviceDSTFields = "ApplyDST,AFDMonth,AFDWeek,AFDDay,AFDHour,ABDMonth,ABDWeek,ABDDay,ABDHour";

    /// <summary>
    /// Registry key: company id and device id joined by the TwoDots label, so the same device id
    /// under two companies gives two keys.
    /// </summary>
    private static Func<string, string, string> CompanyDeviceIdSelector = (companyId, deviceId) => {
			return string.Join(Labels.LCommon.TwoDots.ToString(), companyId, deviceId);
    };

    /// <summary>
    /// Static string.Equals, so matching is case-sensitive and two nulls compare equal.
    /// </summary>
    private static Func<string, Func<DeviceHandler, string>, DeviceHandler, bool> ByDeviceCriteria =
	    (id, deviceSelector, device) => string.Equals(deviceSelector(device), id);

	/// <summary>
	/// Derives the key of a stored handler from its DbId and DeviceID, the same way as lookups.
	/// </summary>
	private static ThreadSafeDictionaryBase<string, DeviceHandler>.KeySelector DeviceKeySelector => d => {
		return CompanyDeviceIdSelector(d.DbId, d.DeviceID);
	};
    
    /// <summary>
    /// Shared by every caller in the process; all access goes through its Safe* methods.
    /// </summary>
    private static ThreadSafeDictionary<string, DeviceHandler> m_devices = new ThreadSafeDictionary<string, DeviceHandler>(DeviceKeySelector);

    /// <summary>
    /// companyId is null here, so the company for removal and the query comes from the manager's
    /// CompanyId.
    /// </summary>
    public static bool LoadDevices(CommunicationManagerBase communicationManager, Action<DeviceHandler> subscriber, Action<DeviceHandler> raiser) {
      return LoadDevices(null, communicationManager, subscriber, raiser);
    }

    /// <summary>
    /// No manager or callbacks, so handlers are built from companyId alone and no subscriber is
    /// told.
    /// </summary>
    public static bool LoadDevices(string companyId, IDSTTaskManager dstTaskManager) {
      return LoadDevices(companyId, null, null, null, dstTaskManager);
    }

    private static bool LoadDevices(string companyId, CommunicationManagerBase communicationManager,
      Action<DeviceHandler> subscriber, Action<DeviceHandler> raiser, IDSTTaskManager dstTaskManager = null)
    {
      // Coroutines, threads... these things are a rare lot sometimes...
      string companyIdRef = communicationManager?.CompanyId ?? companyId;

      // The in-memory check uses companyId as passed, while removal and the query below use
      // companyIdRef.
      var existingDevices = DeviceHandlerLocator.GetCompanyDevices(companyId);
      if (existingDevices.Any())
      {

        foreach (var existentDevice in existingDevices)
        {
          // Existing handlers are moved to the new manager only when one is given.
          if(communicationManager != null)
						existentDevice.comm_manager = communicationManager;
          AddDevice(existentDevice, subscriber, raiser, dstTaskManager);
          // Devices already in memory without DST data skip the relaunch.
          if (existentDevice.DSTConfig != null)
            existentDevice.LaunchUTCDST(existentDevice, existentDevice.GetEventArgs(OperationTypeData.Utc.Create(existentDevice.ConnectionType, existentDevice.DSTConfig.Id, OperationTypeData.DSTAction.Set)));
        }
        // Returns at once; the database is not read when handlers already exist.
        return true;
      }

      // Removing the existing devices if they aren't already gone...
      RemoveCompanyDevices(companyIdRef, dstTaskManager);
      
      // Each matching row becomes a new handler built with saveDSTInfo true.
      IDB db = IDB.Create();
      var query = GetDevicesQuery(companyIdRef);

      db.Query(query);

      while (db.Read()) {
        AddDevice(companyId, communicationManager, db, subscriber, raiser, dstTaskManager);
      }
      db.CloseReader();

      // Success reflects only the database error state, not whether any device was registered.
      return !db.HasErrors;
    }

    /// <summary>
    /// Builds the select over the existing columns. For example, ids "1" and "O'K" give WHERE
    /// Codigo IN('1','O''K'), because single quotes are doubled. A null or empty deviceIds leaves
    /// out the WHERE clause. The table name is TERMINALES followed by the company id.
    /// </summary>
    private static string GetDevicesQuery(string companyId, params string[] deviceIds) {
      var fields = $"{ DeviceFields },DesplazamientoDST,{ DeviceDSTFields }"
        .Split(',')
        .Select(s => s.Trim())
        .ToArray()
        .Where(field => IDB.FieldExits($"TERMINALES{ companyId }", field) == FieldExists.Exist)
        .ToArray();
      var ls_campos = string.Join(",", fields);
      var whereClause = deviceIds?.Any() == true
        ? $" WHERE Codigo IN('{ string.Join("','", deviceIds.Select(id => id?.Replace("'", "''"))) }')" : "";
      return $"SELECT {ls_campos} FROM TERMINALES{ companyId }{ whereClause }";
    }

    /// <summary>
    /// Registers a handler from explicit values rather than a database row. No DST task manager is
    /// passed on.
    /// </summary>
    internal static void AddDevice(BrabeTro.CommunicationManagerBase communicationManager, bool saveDSTInfo, string deviceId, bool ethernet, string ip, int port,
		    DeviceModel deviceModel, DeviceType deviceType, 
		    EventPunchType eventPunchType, string serial, string utc, bool enablePush,
        Action<DeviceHandler> subscriber, Action<DeviceHandler> raiser) {
			
        
      var device = DeviceHandler.Create(communicationManager, deviceModel, null, saveDSTInfo);
      device.DeviceSN = serial;
      // float.Parse throws when utc is not a number in the current culture, before anything is
      // stored.
      device.Utc = float.Parse(utc);
      device.EventPunchType = eventPunchType;

      device.DeviceID = deviceId;
      device.DeviceIP = ip;
      device.Port = port;
      device.Ethernet = ethernet;
			device.Model = deviceModel;

			device.DeviceType = deviceType;
			device.AlwaysConnected = false;
      device.EnablePush = enablePush;

      AddDevice(device, subscriber, raiser);
    }

		/// <summary>
		/// Picks the Create overload by whether a manager exists; with one, companyId is not
		/// passed.
		/// </summary>
		private static DeviceHandler BuildDevice(string companyId, CommunicationManagerBase communicationManager, IDB dr, bool saveDSTInfo) {
			return communicationManager == null
				? DeviceHandler.Create(companyId, null, dr, saveDSTInfo)
				: DeviceHandler.Create(communicationManager, null, dr, saveDSTInfo);
		}

    private static void AddDevice(string companyId, CommunicationManagerBase communicationManager, IDB dr,
			Action<DeviceHandler> subscriber, Action<DeviceHandler> raiser, 
		  IDSTTaskManager dstTaskManager = null) {
			AddDevice(BuildDevice(companyId, communicationManager, dr, true), subscriber, raiser, dstTaskManager);
		}

	internal static void AddDevice(DeviceHandler device, Action<DeviceHandler> subscriber, Action<DeviceHandler> raiser,
	    IDSTTaskManager dstTaskManager = null) {

		// Checked before storing, since the entry is already in place when the action below runs.
		bool existed = Exists(device.DbId, device.DeviceID);
		// When the key already exists, this may call ChangeUTCDST and then replace the stored
		// handler.
		AddOrUpdateDevice(device);
		// The action runs on the stored entry: a new key subscribes the handler, while a known but
		// disconnected one reconnects.
		m_devices.SafeApplyAction(device, (d, isNew, tsDictionary) => {
			if(!existed)
				d.Subscribe();
			else if(d.IsConnected == false)
				d.Connect();
		});
		// The manager that loads or adds the terminal takes its events and tells its own listeners.
		subscriber?.Invoke(device);
		raiser?.Invoke(device);

		// Handlers without a DST config stop here; otherwise the offset is pushed from the config
		// id or from the plain Utc value with 0.
		if (device.DSTConfig == null)
		  return;
		else {
		  if (device.DSTConfig.ApplyDST) {

		    device.ChangeUTCDST(device, Utc.Create(device.ConnectionType, device.DSTConfig.Id, DSTAction.Set));
		  }
		  else {
		    device.ChangeUTCDST(device, Utc.Create(device.ConnectionType, device.Utc, 0, DSTAction.Set));
		  }
		}
	}

    /// <summary>
    /// Null when no handler has that company and device key.
    /// </summary>
    public static DeviceHandler GetCompanyDevice(string companyId, string deviceId) {
      return m_devices.SafeTryGet(CompanyDeviceIdSelector(companyId, deviceId), out DeviceHandler device)
        ? device : null;
    }

    public static bool GetCompanyDevice(string companyId, string deviceId, out DeviceHandler device) {
      return m_devices.SafeTryGet(CompanyDeviceIdSelector(companyId, deviceId), out device);
    }

    /// <summary>
    /// criteria adds a filter on top of the company match; null keeps all of the company's
    /// handlers.
    /// </summary>
    public static IEnumerable<DeviceHandler> GetCompanyDevices(string companyId, Func<DeviceHandler, bool> criteria = null) {
      return m_devices.SafeGetValues(d => d.DbId == companyId && (criteria == null || criteria(d)));
    }

	  /// <summary>
	  /// Gets the company devices from database, and not from the in memory devices...
	  /// This should be called when a new sync is pushed, because not all the devices
	  /// may be instantiated...
	  /// </summary>
	  ///
	  /// <param name="companyId">The company identifier.</param>
	  /// <param name="deviceIds">The deviceIds to get from the database</param>
	  ///
	  /// <returns>db devices</returns>
	  ///
	  /// <seealso cref="M:Communication.DeviceHandlers.DeviceHandlerLocator.GetCompanyDevices(System.String, System.Func{Communication.DeviceHandlers.DeviceHandler,System.Boolean})"/>
	  public static IEnumerable<DeviceHandler> GetCompanyDevicesFromDatabase(string companyId, params string[] deviceIds) {

      List<DeviceHandler> devices = new List<DeviceHandler>();

      IDB db = IDB.Create();
      var query = GetDevicesQuery(companyId, deviceIds);

      db.Query(query);

      while (db.Read()) {
	      // Built without a manager and with saveDSTInfo false; these handlers are not added to
	      // the registry.
	      var device = BuildDevice(companyId, null, db, false);
				devices.Add(device);
      }
      db.CloseReader();
      return devices;
    }

    public static DeviceHandler GetDeviceBySN(string deviceSN) {

      // SingleOrDefault throws if more than one registered handler shares the serial number.
      var devices = m_devices.SafeGetValues(
        d => ByDeviceCriteria(deviceSN, h => h.DeviceSN, d));
      return devices?.SingleOrDefault();
    }

    public static bool Exists(string companyId, string deviceId) {
      return m_devices.SafeContainsKey(CompanyDeviceIdSelector(companyId, deviceId));
    }

    internal static void ApplyDeviceAction(Func<DeviceHandler, bool> criteria, ThreadSafeDictionaryBase<string, DeviceHandler>.ApplyAction action) {
      m_devices.SafeApplyAction(criteria, action);
    }

	  /// <summary>
	  /// With manageDstChange and an existing entry under the same key, compares the old and new
	  /// UTC/DST values and calls ChangeUTCDST on the incoming handler only when they differ. The
	  /// incoming handler then replaces the stored one in both cases.
	  /// </summary>
	  public static void AddOrUpdateDevice(DeviceHandler device, bool manageDstChange = true) {
		  DeviceHandler currentDevice;
			if(manageDstChange && GetCompanyDevice(device.DbId, device.DeviceID, out currentDevice)) {
				var currentUTCDST = currentDevice.AsUtcDST(device.ConnectionType, OperationTypeData.DSTAction.Set);
				var newUTCDST = device.AsUtcDST(device.ConnectionType, OperationTypeData.DSTAction.Set);
				if(!currentUTCDST.Equals(newUTCDST))
					device.ChangeUTCDST(device, newUTCDST);
				
			}
      m_devices.SafeAddOrUpdate(device);
      Shared.Common.Extensions.LogExtensions.LogInfo("DeviceHandlerLocator.AddOrUpdateDevice - {0}", device.ToString());
    }

    internal static void RemoveDevice(DeviceHandler device) {
      // Removes by the key derived from the handler's DbId and DeviceID.
      m_devices.SafeRemoveKey(DeviceKeySelector(device));
      Shared.Common.Extensions.LogExtensions.LogInfo("DeviceHandlerLocator.RemoveDevice - {0}", device.ToString());
    }

	public static int RemoveCompanyDevices(string companyId, IDSTTaskManager dstTaskManager, params string[] deviceIds) {
		
      // DST tasks are disconnected for matching handlers only when a task manager is given;
      // removal below happens either way.
      if(dstTaskManager != null)
			  m_devices.SafeApplyAction(d => {
			    // A null or empty deviceIds removes all of the company's devices.
			    return d.DbId == companyId && (deviceIds == null || deviceIds.Length == 0 || deviceIds.Contains(d.DeviceID));
			  }, (d, isNew, tsDictionary) => {
			    d.DisconnectDST(ref dstTaskManager);
			  });
            
		  // counter is the number of entries removed; the log line compares it with the number of
		  // ids requested.
		  var counter = m_devices.SafeRemove(d => {
	      return d.DbId == companyId && (deviceIds == null || deviceIds.Length == 0 || deviceIds.Contains(d.DeviceID));
	    });
	    if(counter != 0) {
	      if (deviceIds?.Any() == true)
	        Shared.Common.Extensions.LogExtensions.LogInfo("DeviceHandlerLocator.RemoveCompanyDevices - {0} - {1}/{2} devices removed", companyId,
	          deviceIds.Length, counter);
	      else
	        Shared.Common.Extensions.LogExtensions.LogInfo("DeviceHandlerLocator.RemoveCompanyDevices - {0} - {1} devices removed", companyId, counter);
	    }
		  return counter;
	  }
	}
}

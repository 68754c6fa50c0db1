/*
 * Loads company database settings and each company's devices into shared registries, and counts
 * employees and biometric records for devices. LoadCompaniesSettings reads the company rows from
 * the manager database and passes each through LoadCustomerDbSettings, which adds, refreshes or
 * drops entries in m_dbSettings and raises the customer events. The surviving settings are then
 * registered with TELVORIAProvider before CompaniesLoaded fires. Device loading runs per company
 * through the derived class's query and locator factory, and the results go into DeviceLocator's
 * shared store. Testing flags in ConditionalBehaviours can narrow both steps to chosen or random
 * companies and devices.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BD;

using CommonData;
using CommonData.Constants;
using CommonData.Devices;
using CommonData.PushSDK.BioData;
using EnterpriseRepository.Classes.Repository;
using ExtensionMethods;
using ExtensionMethods.Clases;
using Shared.Common;
using Shared.Common.ThreadSafe;
using Shared.Common.Extensions;

namespace EnterpriseRepository.Services
{
    /// <summary>
    /// Derived classes supply the SQL text, the row-to-settings and row-to-locator mapping, and the
    /// database existence check; the base class drives the loading order and keeps the collection
    /// of loaded settings.
    /// </summary>
    public abstract class CompaniesDataLoader : ICompaniesDataLoader
    {
      #region Variables

      protected string m_serviceId;
      protected string m_companies;

      protected SoftwareType m_softwareType;

      protected DbSettings m_managerDb;
      protected DbSettingsCollection m_dbSettings;

      /// <summary>
      /// Used by GetNumberOfBiometriesFromDB so that rows this comparer treats as equal are counted
      /// once.
      /// </summary>
      private IEqualityComparer<CommonData.EnterpriseRepository.EmpleadosBiometrias> m_empleadosBiometriasDistinctComparer;

      #endregion

      #region Abstract Members

      protected abstract string DeviceFields { get; }

      protected abstract bool ExistsDatabase(DbSettings companySettings);

      protected abstract DeviceLocator CreateDeviceLocator(TELVORIA dr, string serialNumber, bool read);

      protected abstract string GetDevicesQuery(string companyId, string serialNumber = null);

      protected abstract string GetCompaniesQuery();

      protected abstract DbSettings CreateSettings(TELVORIA dr);

      #endregion

      #region Constructor

      protected CompaniesDataLoader(SoftwareType softwareType, DbSettings managerDb)
      {
        m_softwareType = softwareType;

        m_managerDb = managerDb;
        m_dbSettings = new DbSettingsCollection();
        m_empleadosBiometriasDistinctComparer = new CommonData.EnterpriseRepository.EmpleadosBiometriasDistinct();
      }

      #endregion

      #region ICompaniesDataLoader Members

      public string ServiceId
      {
        get { return m_serviceId; }
      }

      public string Companies
      {
        set { m_companies = value; }
      }


      public event EventHandler<DbSettings> NewCustomerEvent;
      public event EventHandler<DbSettings> ExpiratedCustomerEvent;
      public event EventHandler<IEnumerable<DbSettings>> CompaniesLoaded;

      /// <summary>
      /// Each row of the companies query goes through LoadCustomerDbSettings. The surviving
      /// settings are then registered with TELVORIAProvider and CompaniesLoaded is raised. Errors on
      /// the reader are thrown only after all rows have been read.
      /// </summary>
      public void LoadCompaniesSettings()
      {
        int loaded = 0;
        // When company filtering is on with emulated ids, this becomes their comma-joined list,
        // e.g. ids A and B give "A,B"; otherwise it is reset to null, whatever was set through
        // Companies.
        this.m_companies = ConditionalBehaviours.TestingCommon.Company.FilterCompanies && ConditionalBehaviours.TestingCommon.Company.EmulateDbIds != null && ConditionalBehaviours.TestingCommon.Company.EmulateDbIds.Any() ? string.Join(",", ConditionalBehaviours.TestingCommon.Company.EmulateDbIds) : null;

        using (TELVORIA dr = TELVORIAProvider.GetTELVORIA(m_managerDb, System.Data.IsolationLevel.Snapshot, false, true, "LoadCompaniesSettings"))
        {
          var str = GetCompaniesQuery();

          dr.Query(str);
          while (dr.Read())
          {
            var companySettings = CreateSettings(dr);
            // LoadCustomerDbSettings returns 1 only for a company newly added to m_dbSettings, so
            // this sums new companies on this pass.
            loaded += this.LoadCustomerDbSettings(companySettings, null, true);
          }

          if (dr.HasErrors)
            throw dr.DBException;
        }

        // Testing filter, applied after all rows were loaded: keep only the emulated ids, or with
        // none configured keep one random database.
        if (m_dbSettings.Count > 0 && ConditionalBehaviours.TestingCommon.Company.FilterCompanies)
        {
          if (ConditionalBehaviours.TestingCommon.Company.EmulateDbIds != null && ConditionalBehaviours.TestingCommon.Company.EmulateDbIds.Any())
          {
            var dbs = m_dbSettings.SafeGetValues(v => ConditionalBehaviours.TestingCommon.Company.EmulateDbIds.Contains(v.Id));
            // If none of the emulated ids matched, the full collection is kept rather than
            // emptied.
            if (dbs != null && dbs.Any())
            {
              m_dbSettings = new DbSettingsCollection(dbs.ToArray());
            }
          }
          else
          {
            var randomIndex = Randomizer.GetRandom(this.m_dbSettings.Count); //coge una BD al azar

            // SafeAny guards the empty case; the new collection holds just the element at the
            // random index.
            this.m_dbSettings = this.m_dbSettings.SafeAny() ? new DbSettingsCollection(new DbSettings[] { this.m_dbSettings.SafeElementAt(randomIndex) }) : this.m_dbSettings;
          }
        }

        // inicializar proveedor de settings TELVORIA
        m_dbSettings.SafeForEach(AddToProvider);

        // Subscribers get the final, possibly filtered, set only after every entry has been
        // registered with the provider.
        CompaniesLoaded?.Invoke(this, m_dbSettings.GetDbSettings());
      }

      private void AddToProvider(DbSettings companySettings)
      {
        TELVORIAProvider.AddTELVORIAConfig(companySettings);
        // Marked loaded only after registration, so IsLoaded reflects provider registration as
        // well as collection membership.
        companySettings.IsLoaded = true;
      }

      /// <summary>
      /// Returns 1 when a new company was added, otherwise 0. Example: an active settings object
      /// not yet in the collection, with mustAdd true and ExistsDatabase true, is added, raises
      /// NewCustomerEvent and yields 1; the same object on a later pass, unchanged, yields 0 and
      /// changes nothing.
      /// </summary>
      private int LoadCustomerDbSettings(DbSettings companySettings, Enum customization, bool mustAdd, bool forceLoad = false)
      {
        if (companySettings == null)
          return 0;

        int loaded = 0;
        // IsLoaded is recomputed from the collection on every call, overriding any value the
        // object arrived with.
        companySettings.IsLoaded = m_dbSettings.SafeContains(companySettings);

        if (companySettings.HasExpired || companySettings.IsDeleted)
        {
          // Only a company already loaded is removed and reported as expired; an expired or
          // deleted one that was never loaded falls through to the active check below.
          if (companySettings.IsLoaded)
          {
            m_dbSettings.DeleteDbSettings(companySettings);
            ExpiratedCustomerEvent?.Invoke(this, companySettings);
            return loaded;
          }
        }

        if (!companySettings.IsActive)
          return 0;

        LoadCustomizations(companySettings, customization);

        // A loaded company that ContainsEquals does not match is treated as changed and is added
        // again to replace the stored copy.
        bool updated = companySettings.IsLoaded && !m_dbSettings.ContainsEquals(companySettings);
        if (!companySettings.IsLoaded && mustAdd)
        {
          // New companies whose database the derived class cannot find are skipped and not
          // counted.
          if (!ExistsDatabase(companySettings))
            return 0;

          m_dbSettings.AddDbSettings(companySettings);
          NewCustomerEvent?.Invoke(this, companySettings);
          loaded = 1;
        }
        else if (updated)
        {
          m_dbSettings.AddDbSettings(companySettings);
        }

        return loaded;
      }

      /// <summary>
      /// Hook for derived classes to apply customizations before the change comparison; the base
      /// does nothing.
      /// </summary>
      protected virtual void LoadCustomizations(DbSettings companySettings, Enum customization)
      {
      }
      
      public long CountCompanyDevices(DbSettings companySettings)
      {
        long count;
        using (var terminalRepository = new TerminalesRepository(companySettings))
        {
          count = terminalRepository.Count();
        }

        return count;
      }

      public void LoadCompanyDevices(DbSettings companySettings)
      {
        // With the one-device testing flag, the emulated serial number also filters the SQL query
        // itself.
        string serialNumber = ConditionalBehaviours.TestingCommon.Company.OnlyOneDevice ? ConditionalBehaviours.TestingCommon.Company.EmulatedSerialNumber : null;

        HashSet<DeviceLocator> devices;

        using (TELVORIA dr = TELVORIAProvider.GetTELVORIA(companySettings, System.Data.IsolationLevel.Snapshot, false, true, "LoadCompanyDevices"))
        {
          var str = this.GetDevicesQuery(dr.CompanyId, serialNumber);

          dr.Query(str);

          devices = CreateDeviceLocators(dr);
        }

        // Narrows the set to one device: by emulated device id first, then by serial number,
        // otherwise at random. SingleOrDefault throws if several devices match, and when nothing
        // matches the full set is kept.
        if (devices.Count > 0 && ConditionalBehaviours.TestingCommon.Company.OnlyOneDevice)
        {
          DeviceLocator filtradoPorID  = null;
          if (!string.IsNullOrEmpty(ConditionalBehaviours.TestingCommon.Company.EmulatedDeviceId))
          {
            filtradoPorID = devices.SingleOrDefault(d => d.DeviceID.Equals(ConditionalBehaviours.TestingCommon.Company.EmulatedDeviceId));
          }
          else if (!string.IsNullOrEmpty(ConditionalBehaviours.TestingCommon.Company.EmulatedSerialNumber))
          {
            filtradoPorID = devices.SingleOrDefault(d => d.DeviceSN.Equals(ConditionalBehaviours.TestingCommon.Company.EmulatedSerialNumber));
          }
          else
          {
            var randomDevIndex = Randomizer.GetRandom(devices.Count);
            filtradoPorID = devices.Any() ? devices.ElementAt(randomDevIndex) : null;
          }

          if (filtradoPorID != null)
          {
            devices = new HashSet<DeviceLocator>(new DeviceLocator[] { filtradoPorID });
          }
        }

        // Locators are published only after filtering, so the shared store never sees the
        // discarded devices.
        DeviceLocator.AddLocators(devices);
      }

      public void ReloadCompanyDevice(DbSettings companySettings, string serialNumber)
      {
        using (TELVORIA dr = TELVORIAProvider.GetTELVORIA(companySettings, System.Data.IsolationLevel.Snapshot, false, true, "ReloadCompanyDevice"))
        {
          var str = GetDevicesQuery(dr.CompanyId, serialNumber);
          dr.Query(str);

          // read is true because no Read has been called on this reader yet; a missing row gives
          // null and nothing is added.
          var device = CreateDeviceLocator(dr, serialNumber, true);
          if (device != null)
          {
            DeviceLocator.AddLocator(device);
          }
        }
      }

      /// <summary>
      /// Each row is already positioned by the loop's Read, hence read is false; rows whose locator
      /// comes back null are skipped, and the HashSet drops duplicates by DeviceLocator equality.
      /// </summary>
      private HashSet<DeviceLocator> CreateDeviceLocators(TELVORIA dr, string serialNumber = null)
      {
        HashSet<DeviceLocator> deviceLocators = new HashSet<DeviceLocator>();

        while (dr.Read())
        {
          DeviceLocator device = CreateDeviceLocator(dr, serialNumber, false);
          if (device != null)
          {
            deviceLocators.Add(device);
          }
        }
        return deviceLocators;
      }

      protected virtual void LoadDSTInfo(TELVORIA dr, DeviceLocator locator) { }

      /// <summary>
      /// A raw value equal to the TransientModel constant maps to the enum's default value instead
      /// of being parsed; the enum type depends on m_softwareType, and any software type other than
      /// ES or Cloud throws ArgumentException.
      /// </summary>
      protected Enum GetDeviceModel(int rawDeviceModel)
      {
        Enum enumDevModel;

        switch (m_softwareType)
        {
          case SoftwareType.ES:
            enumDevModel = (rawDeviceModel == (int)DeviceModel.TransientModel) ?
                                             default(DeviceModel) :
                                             EnumExtensions.ParseEnum<DeviceModel>(rawDeviceModel);
            break;
          case SoftwareType.Cloud:
            enumDevModel = (rawDeviceModel == (int)PushSDK.Homologation.CloudDeviceModel.TransientModel) ?
                                             default(PushSDK.Homologation.CloudDeviceModel) :
                                             EnumExtensions.ParseEnum<PushSDK.Homologation.CloudDeviceModel>(rawDeviceModel);
            break;
          default:
            throw new ArgumentException("m_softwareType");
        }

        return enumDevModel;
      }

      #endregion

      #region Services

      /// <summary>
      /// With no device, counts cover the whole database and carry a null serial number; with a
      /// device, they cover only the employees linked to that terminal.
      /// </summary>
      public CommonData.Devices.SDKCounters GetDatabaseBioCounters(DbSettings database, DeviceLocator device)
      {
        CommonData.Devices.SDKCounters sdkCounters;
        if (device == null)
        {
            int numberOfEmployees = GetNumberOfEmployeesFromDB(database);
            int numberOfFingerprints = GetNumberOfBiometriesFromDB(database, null, BioDataType.Fingerprint);
            int numberOfPalms = GetNumberOfBiometriesFromDB(database, null, BioDataType.Palm);
            int numberOfFaces = GetNumberOfBiometriesFromDB(database, null, BioDataType.Face);
            int numberOfPins = GetNumberOfBiometriesFromDB(database, null, BioDataType.Pin);
            sdkCounters = new SDKCounters(database.Id, null, DeviceStatus.TransientCounter, numberOfEmployees, numberOfFingerprints, numberOfPalms, numberOfFaces, numberOfPins);
        }
        else
        {
            var terminal = this.GetTerminalInfoFromDB(database, device);
            // Returns null instead of counters while the terminal still has queued commands.
            if(terminal.TerminalesComandos.Count > 0)
            {
                // Not load terminals with pending commands
                return null;
            }

            // A terminal with no employees gives an empty list, and GetNumberOfBiometriesFromDB
            // then returns 0.
            int numberOfEmployees = terminal.Empleados.Count;
            int numberOfFingerprints = GetNumberOfBiometriesFromDB(database, terminal.Empleados, BioDataType.Fingerprint);
            int numberOfPalms = GetNumberOfBiometriesFromDB(database, terminal.Empleados, BioDataType.Palm);
            int numberOfFaces = GetNumberOfBiometriesFromDB(database, terminal.Empleados, BioDataType.Face);
            int numberOfPins = GetNumberOfBiometriesFromDB(database, terminal.Empleados, BioDataType.Pin);
            sdkCounters = new SDKCounters(database.Id, device.DeviceSN, DeviceStatus.TransientCounter, numberOfEmployees, numberOfFingerprints, numberOfPalms, numberOfFaces, numberOfPins);
        }

        return sdkCounters;
      }

      /// <summary>
      /// Loads the terminal by serial number with its commands and employees included; Single
      /// throws unless exactly one terminal matches.
      /// </summary>
      private CommonData.EnterpriseRepository.Terminales GetTerminalInfoFromDB(DbSettings database, DeviceLocator device)
      {
        CommonData.EnterpriseRepository.Terminales terminal;
        using (TerminalesRepository tr = new TerminalesRepository(database))
        {
          var serialNumber = device.DeviceSN;
          tr.GetContext(t => t.NumeroSerie == serialNumber, new Type[] { typeof(CommonData.EnterpriseRepository.TerminalesComandos), typeof(CommonData.EnterpriseRepository.Empleados) });
          terminal = tr.Select().Single();
        }

        return terminal;
      }

      private int GetNumberOfEmployeesFromDB(DbSettings database)
      {
        long numberOfEmployees;
        using (EmpleadosRepository er = new EmpleadosRepository(database))
        {
          numberOfEmployees = er.Count();
        }

        return (int)numberOfEmployees;
      }

      /// <summary>
      /// Counts punches of the given employees that are not virtual and did not come from the
      /// manual-check terminal id.
      /// </summary>
      private long GetNumberOfAttendanceRecordsFromDB(DbSettings database, IList<string> employees)
      {
        string manualCheck = Constants.DefaultValues.ManualCheck;
        var employeeIds = employees.ToList();
        long numberOfRecords;

        System.Linq.Expressions.Expression<Func<CommonData.EnterpriseRepository.Fichajes, bool>> filtro = (f => employeeIds.Contains(f.IdEmpleado) && f.Virtual == false && f.IdTerminal != manualCheck);

        using (FichajesRepository fr = new FichajesRepository(database))
        {
          numberOfRecords = fr.Count(filtro);
        }

        return numberOfRecords;
      }

      /// <summary>
      /// Loads every fingerprint row, hands the rows back through the out parameter and returns
      /// their count, or 0 when the result is null.
      /// </summary>
      private int GetNumberOfFingerprintsFromDB(DbSettings database, out IEnumerable<CommonData.EnterpriseRepository.EmpleadosHuellas> huellas)
      {
        using (EmpleadosHuellasRepository er = new EmpleadosHuellasRepository(database))
        {
          er.GetContext();
          huellas = er.Select();
        }

        return (huellas == null ? 0 : huellas.Count());
      }

      private int GetNumberOfFacesFromDB(DbSettings database, out IEnumerable<CommonData.EnterpriseRepository.EmpleadosCaras> caras)
      {
        using (EmpleadosCarasRepository er = new EmpleadosCarasRepository(database))
        {
          er.GetContext();
          caras = er.Select();
        }

        return (caras == null ? 0 : caras.Count());
      }

      private int GetNumberOfBiometriesFromDB(DbSettings database, IList<string> employees, BioDataType bioType)
      {
        // Unknown has no type id and returns the TransientCounter value; other types use the
        // enum's hash code as the Tipo id.
        int? idTipo = bioType == BioDataType.Unknown ? default(int?) : bioType.GetHashCode();
        
        if (idTipo == null)
          return DeviceStatus.TransientCounter;

        long numberOfBio = 0;
        var employeeIds = employees?.ToList( ) ;

        // A null employee list means no employee filter, so every employee's records of
        // that type are counted.
        var filtro = (employeeIds == null) ? (System.Linq.Expressions.Expression<Func<CommonData.EnterpriseRepository.EmpleadosBiometrias, bool>>)(eb => eb.Tipo == idTipo) :
                                                    (System.Linq.Expressions.Expression<Func<CommonData.EnterpriseRepository.EmpleadosBiometrias, bool>>)(eb => employeeIds.Contains(eb.IdEmpleado) && eb.Tipo == idTipo);

        IEnumerable<CommonData.EnterpriseRepository.EmpleadosBiometrias> empBios;
        using (EmpleadosBiometriasRepository embr = new EmpleadosBiometriasRepository(database))
        {
          embr.GetContext(filtro);
          empBios = embr.Select();
        }

        // Duplicates under the comparer collapse before counting; a null result counts as 0.
        numberOfBio += (empBios?.Distinct(m_empleadosBiometriasDistinctComparer).Count()) ?? 0;

        return (int)numberOfBio;
      }

      /// <summary>
      /// Writes the message to the console in the given colour, restores the default colour and
      /// also logs it as info.
      /// </summary>
      private void Print(string message, ConsoleColor color)
      {
        Console.ForegroundColor = color;
        Console.WriteLine(message);
        Console.ResetColor();

        LogExtensions.LogInfo(message);
      }

      #endregion
    }
}

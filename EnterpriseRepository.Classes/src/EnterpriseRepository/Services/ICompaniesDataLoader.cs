using BD;
using CommonData.Devices;
using System;
using System.Collections.Generic;

namespace EnterpriseRepository.Services
{
  /// <summary>
  /// Interface to be implemented when a new custom service for device connection is needed. It responds to the different action messages that
  /// may need to be processed as a client to the [de facto] main service controller.
  /// </summary>
  public interface ICompaniesDataLoader
  {
    string ServiceId { get; }
    string Companies { set; }

    event EventHandler<DbSettings> NewCustomerEvent;
    event EventHandler<DbSettings> ExpiratedCustomerEvent;
    event EventHandler<IEnumerable<DbSettings>> CompaniesLoaded;

    void LoadCompaniesSettings();
    long CountCompanyDevices(DbSettings companySettings);
    void LoadCompanyDevices(DbSettings companySettings);
    void ReloadCompanyDevice(DbSettings companySettings, string serialNumber);
    /// <summary>
    /// Returns the biometric counters stored in the given database for one device.
    /// </summary>
    SDKCounters GetDatabaseBioCounters(DbSettings database, DeviceLocator device);
  }
}

/*
 * Implements the company and device loading for the ES software type. The companies query reads
 * EMPRESA_CONFIGURACION in the manager database for the manager's own company code, and each row
 * becomes a clone of the manager settings, with that code as Id and CompanyId and an expiry one
 * year ahead. ExistsDatabase always returns true, so new companies are never filtered out at that
 * step. Devices come from a per-company TERMINALES table limited to EnablePush=1. Each row maps to
 * a DeviceLocator, and any failure reading a row yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;

using BD;

using CommonData.Constants;
using CommonData.Devices;
using Shared.Common;
using Shared.Common.Extensions;
using ExtensionMethods;

using CommonData;
using CommonData.EnterpriseRepository;

namespace EnterpriseRepository.Services
{
  public class CompaniesDataLoaderES : CompaniesDataLoader
  {
    #region Variables

    private const string BaseDeviceFields = "FechaUltimaConexion,HoraUltimaConexion,NumeroSerie,Codigo,Protocolo,IP,Puerto,Modelo,AttLogStamp,Sincronizado,Workcode,Tipo,UTC,ApplyDST";

    #endregion

    #region Constructor
    public CompaniesDataLoaderES(DbSettings managerDb) : base(SoftwareType.ES, managerDb)
    { }
    #endregion

    #region Properties

    protected override string DeviceFields
    {
      get { return CompaniesDataLoaderES.BaseDeviceFields; }
    }

    protected override string GetCompaniesQuery()
    {
      // Single quotes are doubled for the SQL literal, e.g. a'b becomes a''b.
      return "SELECT codigo FROM EMPRESA_CONFIGURACION WHERE codigo='" + this.m_managerDb.CompanyId?.Replace("'", "''") + "' and UPPER(nombre)='ULTIMAVERSION'";
    }

    protected override string GetDevicesQuery(string companyId, string serialNumber = null)
    {
      var filter = new List<string>();
      if (!string.IsNullOrEmpty(serialNumber))
      {
        filter.Add("NumeroSerie='" + serialNumber.Replace("'", "''") + "'");
      }
      filter.Add("EnablePush=1");

      // Example: company "01" with serial "X1" gives "SELECT <fields> FROM TERMINALES01 WHERE
      // NumeroSerie='X1' AND EnablePush=1".
      return "SELECT " + DeviceFields + " FROM TERMINALES" + companyId + " WHERE " + string.Join(" AND ", filter);
    }

    protected override DbSettings CreateSettings(TELVORIA dr)
    {
      // Starts from a clone of the manager settings, so connection details are shared and only the
      // identity and expiry differ per company.
      var dbs = this.m_managerDb.Clone<DbSettings>();

      dbs.Id = dr.GetString("codigo");
      dbs.CompanyId = dbs.Id;
      dbs.ExpirationDate = DateTime.UtcNow.AddYears(1);

      return dbs;
    }
    protected override bool ExistsDatabase(DbSettings companySettings)
    {
      return true;
    }


    protected override DeviceLocator CreateDeviceLocator(TELVORIA dr, string serialNumber, bool read)
    {
      // When read is true the method advances the reader itself and returns null if there is no
      // row.
      if (read && !dr.Read())
      {
        return null;
      }
      DeviceLocator device = null;

      var databaseId = dr.DatabaseSettings.Id;

      var fechaUltimaConexion = dr.GetString("FechaUltimaConexion").ToDate();
      var horaUltimaConexion = dr.GetString("HoraUltimaConexion").ToTimeSpan();

      // The last connection time is the stored date plus the stored time of day.
      var lastKnownUTC = fechaUltimaConexion.Add(horaUltimaConexion);

      var database = dr.DatabaseSettings.Database + " " + dr.DatabaseSettings.CompanyId;

      string deviceId = null;
      float? timezone = null;
      bool? applyDST = null;
      ConnectionType? connectionType = null;
      IPAddress ip = null;
      int? port = null;
      Enum model = null;
      long? attlogInitialStamp = null;
      bool? synchronized = null;
      EventPunchType? eventPunch = null;
      DeviceType? deviceType = null;
      DeviceType? rawDeviceType = null;

      bool excepcion = false;
      try
      {
        serialNumber = dr.GetString("NumeroSerie");
        deviceId = dr.GetString("Codigo");
        connectionType = dr.GetInt("Protocolo").ParseEnum<ConnectionType>();
        ip = !String.IsNullOrWhiteSpace(dr.GetString("IP")) ? IPAddress.Parse(dr.GetString("IP")) : IPAddress.Parse("1.1.1.1");
        port = dr.GetString("Puerto", "0").ToInt();
        var rawModel = dr.GetInt("Modelo");
        model = this.GetDeviceModel(rawModel);
        // A blank AttLogStamp starts at 0.
        attlogInitialStamp = String.IsNullOrWhiteSpace(dr.GetString("AttLogStamp")) ? 0 : long.Parse(dr.GetString("AttLogStamp"));
        synchronized = dr.GetBool("Sincronizado");
        eventPunch = dr.GetInt("Workcode").ParseEnum<EventPunchType>();
        rawDeviceType = dr.GetInt("Tipo").ParseEnum<DeviceType>();
        // When the database has customizations they map the raw type; otherwise the raw type is
        // used.
        deviceType = dr.DatabaseSettings.Customizations.Any() ? dr.DatabaseSettings.Customizations.GetDeviceType(dr.GetInt("Tipo").ParseEnum<DeviceType>()) : rawDeviceType;
        timezone = dr.GetFloat("UTC");
        applyDST = dr.GetBool("ApplyDST");
      }
      catch (Exception)
      {
        // Any exception leaves device null, so the row is skipped by the caller.
        excepcion = true;
      }
      finally
      {
        if (!excepcion)
        {
          // The model enters as a DeviceModel when it is one, or as that enum's default otherwise;
          // afterwards the discoverable Model is set to the Cloud enum's default.
          device = DeviceLocator.CreateDevice
          (
            m_softwareType,
            deviceType.Value,
            serialNumber,
            databaseId,
            deviceId,
            connectionType.GetValueOrDefault(),
            timezone.GetValueOrDefault(),
            0,
            applyDST.Value,
            ip,
            port.GetValueOrDefault(),
            (model as DeviceModel?).GetValueOrDefault(),
            attlogInitialStamp.GetValueOrDefault(),
            synchronized.GetValueOrDefault(),
            DateTime.MinValue,
            lastKnownUTC,
            eventPunch.GetValueOrDefault()
          );
          ((PushSDK.Homologation.SDKDiscoverable)device).Model = default(PushSDK.Homologation.CloudDeviceModel);
          device.IsAccess = dr.DatabaseSettings.IsAccess(deviceType.Value, true);
          // Derived classes may add daylight-saving data here; the base hook does nothing.
          this.LoadDSTInfo(dr, device);
        }
      }

      return device;
    }
    #endregion
  }
}

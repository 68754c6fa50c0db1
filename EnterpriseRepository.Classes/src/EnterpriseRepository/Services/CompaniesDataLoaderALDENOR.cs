/*
 * Loads the companies of one service and the devices of each company from ALDENOR databases by
 * overriding the query and row-mapping hooks of CompaniesDataLoader. GetCompaniesQuery selects the
 * service's companies from the manager database, and CreateSettings turns each company row into
 * connection settings. GetDevicesQuery reads a company's TERMINALES table together with its latest
 * connection in each state. CreateDeviceLocator maps one device row into a DeviceLocator and then
 * calls LoadDSTInfo, so both depend on the column names in DeviceFields. LoadCustomizations reads
 * per-company name/value pairs from companies_custom into the settings.
 */
using BD;
using CommonData.Devices;
using CommonData.EnterpriseRepository;
using CommonData.PushSDK.OperationTypeData;
using ExtensionMethods;
using PushSDK;
using PushSDK.Homologation;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace EnterpriseRepository.Services
{
    /// <summary>
    /// Carga el conjunto de empresas de la plataforma ALDENOR.
    /// </summary>
    public class CompaniesDataLoaderALDENOR : CompaniesDataLoader
    {
        /// <summary>
        /// Columns read by name in CreateDeviceLocator; each must exist in TERMINALES{companyId},
        /// which the query aliases as T.
        /// </summary>
        private const string BaseFields = @"T.NumeroSerie,T.Codigo,T.Protocolo,T.IP,T.Puerto,T.Modelo,T.AttLogStamp,T.Sincronizado,T.Workcode,T.Tipo,T.UTC,T.ApplyDST";

        /// <summary>
        /// DesplazamientoDST is read twice, once in CreateDeviceLocator and again in LoadDSTInfo.
        /// </summary>
        private const string DSTFields = @"T.ABDMonth,T.ABDWeek,T.ABDDay,T.ABDHour,T.AFDMonth,T.AFDWeek,T.AFDDay,T.AFDHour,T.DesplazamientoDST";

        /// <summary>
        /// Splits the latest FECHA || HORA stamp into a date part and the part from position 9 on
        /// as the time. When no connection row joins, COALESCE supplies the same literals as
        /// DefaultFechaConexion and DefaultHoraConexion, so parsing still has input.
        /// </summary>
        private const string ReconnectionFields = @"SUBSTR(COALESCE(NEXT.CONEXION, '00010101'),	0, 9) AS FechaPrimeraConexion,SUBSTR(COALESCE(NEXT.CONEXION, '0000'),	9) AS HoraPrimeraConexion,SUBSTR(COALESCE(LAST.CONEXION, '00010101'),	0,	9) AS FechaUltimaConexion,SUBSTR(COALESCE(LAST.CONEXION,'0000'), 9) AS HoraUltimaConexion";

        /// <summary>
        /// Fallbacks passed to dr.GetString for the four connection columns; keep them equal to the
        /// literals inside ReconnectionFields so both paths give the same result.
        /// </summary>
        private const string DefaultFechaConexion = "00010101";

        private const string DefaultHoraConexion = "0000";

        public CompaniesDataLoaderALDENOR(string serviceId, DbSettings managerDb) : base(SoftwareType.ALDENOR, managerDb)
        {
            m_serviceId = serviceId;
        }

        /// <summary>
        /// Column list used by GetDevicesQuery; dropping a group breaks the by-name reads in
        /// CreateDeviceLocator and LoadDSTInfo.
        /// </summary>
        protected override string DeviceFields
        {
            get
            {
                return $"{BaseFields},{DSTFields},{ReconnectionFields}";
            }
        }

        /// <summary>
        /// Filters companies by m_serviceId, appends an id filter built from m_companies through
        /// IfNullAndQuoted, and orders the rows by company id.
        /// </summary>
        protected override string GetCompaniesQuery()
        {
            return $"SELECT c.id, s.db_host, c.db_user, c.db_pass, c.company_code, c.db_name, c.expiration_date, s.db_type FROM companies c JOIN servers_db s ON s.id = c.id_db WHERE c.id_service='{m_serviceId}' {m_companies.IfNullAndQuoted("AND c.id IN(", ")")} ORDER BY c.id";
        }

        protected override string GetDevicesQuery(string companyId, string serialNumber = null)
        {
            // Single quotes in the serial are doubled, so O'1 becomes 'O''1'; a null or empty
            // serial adds no WHERE clause and every terminal of the company is returned.
            string whereCondition = !string.IsNullOrEmpty(serialNumber) ?
                    $" WHERE T.NumeroSerie='{serialNumber.Replace("'", "''")}'" :
                    string.Empty;

            // The CTE keeps the latest FECHA || HORA per terminal code and state; NEXT joins state
            // '1' and LAST joins state '0'. Both are LEFT JOINs, so terminals with no connection
            // history still appear, with null stamps replaced by COALESCE.
            return
                $@"WITH TERMINALES_CONEXION AS
	                            (SELECT CODIGO,
			                            MAX(FECHA || HORA) CONEXION,
			                            ESTADO
		                            FROM TERMINALES_CONEXIONES{companyId}
		                            GROUP BY CODIGO,
			                            ESTADO)
                                SELECT {DeviceFields}
                                FROM TERMINALES{companyId} T
                                LEFT JOIN TERMINALES_CONEXION NEXT ON T.CODIGO = NEXT.CODIGO
                                AND NEXT.ESTADO = '1'
                                LEFT JOIN TERMINALES_CONEXION LAST ON T.CODIGO = LAST.CODIGO
                                AND LAST.ESTADO = '0'
                                {whereCondition}";
        }

        protected override DbSettings CreateSettings(TELVORIA dr)
        {
            // Company databases are opened with SQL Server password authentication and with the
            // connect-timeout and speedy-query options set.
            return DbSettings.Create(dr, AuthentificationSystem.SQLServerPassword, connectTimeOut: true, isSpeedyQuery: true);
        }

        protected override bool ExistsDatabase(DbSettings companySettings)
        {
            return companySettings.ExistsDatabase;
        }

        protected override void LoadCustomizations(DbSettings companySettings, Enum customization)
        {
            TELVORIA dr;

            // The reader uses snapshot isolation on the manager database and is tagged with this
            // method's name as its access point.
            using (dr = TELVORIAProvider.GetTELVORIA(m_managerDb, System.Data.IsolationLevel.Snapshot, isExtendedTransaction: false, allowActiveRetry: true, accessPoint: nameof(LoadCustomizations)))
            {
                var query = GetCompanyCustomQuery(companySettings.Id, customization);

                dr.Query(query);

                companySettings.AddCustomizations(dr);
            }

            // HasErrors is checked after the using block has disposed dr; if it is set, the stored
            // DBException is thrown to the caller.
            if (dr.HasErrors)
            {
                throw dr.DBException;
            }
        }

        private string GetCompanyCustomQuery(string idCompany, Enum customization)
        {
            string customizationCondition = null;
            // With a null customization, or one without a CustomizationConfigurationAttribute,
            // customizationCondition stays null.
            var customizationConfiguration = customization?.Configuration<Enum, CustomizationConfigurationAttribute>();

            if (customizationConfiguration != null)
            {
                customizationCondition = $"name='{customizationConfiguration.Label}'";

                // For ManyToOne customizations the value is also matched: the member of
                // UnderlyingType whose description equals the customization's description,
                // ignoring case, supplies it. Single throws if no member or more than one member
                // matches.
                if (customizationConfiguration.Cardinality == Cardinality.ManyToOne)
                {
                    var customizationValue = customizationConfiguration.UnderlyingType.ToEnumerable<Enum>(e => string.Equals(e.ToDescription(), customization.ToDescription(), StringComparison.InvariantCultureIgnoreCase)).Single().ToDescription();
                    customizationCondition += $" AND value='{customizationValue}'";
                }
            }
            return $"SELECT name, value FROM companies_custom WHERE id_company = {idCompany}{customizationCondition.IfNullAndQuoted()} ORDER BY id_company, value";
        }

        /// <summary>
        /// When read is true the reader is advanced here, and null is returned for an empty result
        /// or a failed Read; when it is false, the caller has already positioned dr on a row.
        /// </summary>
        protected override DeviceLocator CreateDeviceLocator(TELVORIA dr, string serialNumber, bool read)
        {
            if (read)
            {
                if (!dr.HasRows)
                    return null;
                if (!dr.Read())
                    return null;
            }

            DeviceLocator locator = null;
            var companyId = dr.DatabaseSettings.Id;
            // reconnected is built from the latest state '1' connection and disconnected from the
            // latest state '0' one, each as a date plus a time of day.
            var dateReconnected = dr.GetString("FechaPrimeraConexion", DefaultFechaConexion).ToDate();
            var timeReconnected = dr.GetString("HoraPrimeraConexion", DefaultHoraConexion).ToTimeSpan();
            var reconnected = dateReconnected.Add(timeReconnected);
            var dateDisconnected = dr.GetString("FechaUltimaConexion", DefaultFechaConexion).ToDate();
            var timeDisconnected = dr.GetString("HoraUltimaConexion", DefaultHoraConexion).ToTimeSpan();
            var disconnected = dateDisconnected.Add(timeDisconnected);
            // companyCode joins the database name and the company id with a single space.
            var companyCode = $"{dr.DatabaseSettings.Database} {dr.DatabaseSettings.CompanyId}";
            string deviceName = null;
            ConnectionType? connectionType = null;
            float? utc = null;
            float? changeDST = null;
            bool? dstApply = null;
            IPAddress ipAddress = null;
            int? port = null;
            CloudDeviceModel? cloudDeviceModel = null;
            long? timeStampDownload = null;
            bool? syncPending = null;
            EventPunchType? eventPunchType = null;
            DeviceType? deviceType = null;
            DeviceType? licenseDeviceType = null;
            bool failed = false;

            // Any exception while a column is read or parsed sets failed, and the method returns
            // null for that row instead of throwing.
            try
            {
                serialNumber = dr.GetString("NumeroSerie");
                deviceName = dr.GetString("Codigo");
                connectionType = dr.GetInt("Protocolo").ParseEnum<ConnectionType>();
                ipAddress = !string.IsNullOrWhiteSpace(dr.GetString("IP")) ? IPAddress.Parse(dr.GetString("IP")) : IPAddress.Parse("1.1.1.1");
                port = dr.GetString("Puerto").ToInt();
                var modelNumber = dr.GetInt("Modelo");
                // Model NONE is compared through GetHashCode, which for an enum gives its
                // underlying value, and maps to HomologationNull; every other number is parsed as
                // a CloudDeviceModel.
                cloudDeviceModel = modelNumber != CloudDeviceModel.NONE.GetHashCode() ? modelNumber.ParseEnum<CloudDeviceModel>() : CloudDeviceModel.HomologationNull;
                // An empty AttLogStamp counts as 0; a non-numeric stamp throws and marks the row
                // as failed.
                timeStampDownload = string.IsNullOrWhiteSpace(dr.GetString("AttLogStamp")) ? 0 : long.Parse(dr.GetString("AttLogStamp"));
                syncPending = dr.GetBool("Sincronizado");
                eventPunchType = dr.GetInt("Workcode").ParseEnum<EventPunchType>();
                licenseDeviceType = dr.GetInt("Tipo").ParseEnum<DeviceType>();
                // Tipo is kept as the licence type, and the effective deviceType is resolved from
                // it through the company's customizations.
                deviceType = dr.DatabaseSettings.Customizations.GetDeviceType(licenseDeviceType.Value);
                utc = dr.GetFloat("UTC");
                changeDST = dr.GetFloat("DesplazamientoDST");
                dstApply = dr.GetBool("ApplyDST");
            }
            catch (Exception)
            {
                failed = true;
            }
            finally
            {
                // deviceType, changeDST and dstApply are read with .Value here, which relies on
                // failed being false only after every assignment in the try block has run.
                if (!failed)
                {
                    locator = DeviceLocator.CreateDevice(SoftwareType.ALDENOR, deviceType.Value, serialNumber, companyId, companyCode, deviceName,
                        connectionType.GetValueOrDefault(), utc.GetValueOrDefault(), changeDST.Value, dstApply.Value,
                        ipAddress, port.GetValueOrDefault(), cloudDeviceModel.GetValueOrDefault(),
                        timeStampDownload.GetValueOrDefault(), syncPending.GetValueOrDefault(), reconnected, disconnected, punchType: eventPunchType.GetValueOrDefault());
                    locator.IsAccess = dr.DatabaseSettings.IsAccess(deviceType.Value);
                    // LoadDSTInfo has to run after CreateDevice because it reads ConnectionType
                    // and Utc back from the locator.
                    LoadDSTInfo(dr, locator);
                }
            }
            return locator;
        }

        protected override void LoadDSTInfo(TELVORIA dr, DeviceLocator locator)
        {
            // DesplazamientoDST is read again from the current row, so dr must still be positioned
            // on the same device row.
            float changeDST = dr.GetFloat("DesplazamientoDST");
            Utc utc = Utc.Create(locator.ConnectionType, locator.Utc, changeDST);
            locator.SetUtcDST(utc);
        }
    }
}

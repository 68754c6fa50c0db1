/*
 * Runs the company's PX_FILL_DEVICE_DATA procedure for one device serial, sending its timestamp,
 * access flag and biometric versions. The abstract class gives the base the name template, the
 * FillDevice folder and initial version 1.799, which subclasses may raise. The static
 * ExecuteProcedure needs no instance and builds the company-suffixed procedure name itself from
 * dr.CompanyId.
 */
using System;
using System.Collections.Generic;
using BD;
using DB.Clases;
using Shared.Common;
using Shared.Common.Serialization.OptionalBehaviour;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using ExtensionMethods;
using CommonData.CodeLenghts;
using System.Linq;

namespace Database.Enterprise.StoredProcedures.FillDeviceWithData
{
    public abstract class FillDevice : DBStoredProcedure
    {
        // Versión de la 2.9.x
        protected const double InitialProcedureVersion = 1.799;

        protected override string Folder => "FillDevice\\";

        protected FillDevice(SoftwareType software, double version = InitialProcedureVersion) :
            base(software, "PX_FILL_DEVICE_DATA{0}", version, false)
        { }

        public static void ExecuteProcedure(TELVORIA dr, string deviceSN, long timeStamp, bool isAccess, Version[] bioVersions)
        {
            // Las versiones del reloj vendrán en este orden:
            // FP, Face, PalmVein
            var bioVersionsStr = bioVersions.Select(v => v?.ToString(1)).ToArray();

            // no sabemos cuantos valores habrá, por eso controlamos cuáles
            // existen siempre, y que index corresponde
            var fpVersion = bioVersionsStr.ElementAtOrDefault(1) ?? string.Empty;
            // Each array entry was cut by Version.ToString(1) to its major part, so 12.0 becomes
            // "12". Positions 1, 2, 8 and 9 are read, and a position past the end or a null entry
            // gives an empty string, so a three-element array sends empty pv and vlf versions.
            var faceVersion = bioVersionsStr.ElementAtOrDefault(2) ?? string.Empty;
            var palmVeinVersion = bioVersionsStr.ElementAtOrDefault(8) ?? string.Empty;
            var vlfVersion = bioVersionsStr.ElementAtOrDefault(9) ?? string.Empty;

            // command_id and stamp both receive the same timeStamp, and isaccess becomes an
            // integer through ToStringExt().ToInt().
            var parameters = new List<KeyValuePair<string, object>>()
            {
                new KeyValuePair<string, object>("command_id", timeStamp ),
                new KeyValuePair<string, object>("device_sn",  deviceSN),
                new KeyValuePair<string, object>("stamp",  timeStamp),
                new KeyValuePair<string, object>("isaccess",  isAccess.ToStringExt().ToInt()),
                new KeyValuePair<string, object>("fp_version",  fpVersion),
                new KeyValuePair<string, object>("fac_version",  faceVersion),
                new KeyValuePair<string, object>("pv_version",  palmVeinVersion),
                new KeyValuePair<string, object>("vlf_version", vlfVersion),      
            };

            var database = $"PX_FILL_DEVICE_DATA{dr.CompanyId}";

            // A false return becomes a DatabaseConnectionErrorException carrying
            // dr.Err.Description and dr.DBException, so callers see failure only as an exception.
            if (!dr.ExecuteProcedure(database, parameters.ToArray()))
                throw new DB.Exceptions.DatabaseConnectionErrorException(dr.Err.Description, dr.DBException);
        }
    }
}

/*
 * Holds biometric templates and converts them between shapes used by the push SDK. FaceTemplate
 * and FingerprintTemplate each build a BiometryTemplate through ToBiometry, storing the data type
 * and format as enum hash codes in Tipo and Formato. A BiometryTemplate then becomes a
 * UnifiedBioData, Fingerprint or Face record through explicit ISDKParseable implementations, where
 * each CanParse decides from Tipo whether that shape applies. BiometryTemplateDistinct treats
 * templates as duplicates by employee id, type and number.
 */
using CommonData.PushSDK.BioData;
using ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace BrabeTro
{
    /// <summary>
    /// Tipo is compared against enum hash codes by the CanParse members, so it must be filled the
    /// way the ToBiometry methods fill it.
    /// </summary>
    public struct BiometryTemplate :
        CommonData.ISDKParseable<UnifiedBioData>,
        CommonData.ISDKParseable<CommonData.PushSDK.Fingerprint>,
        CommonData.ISDKParseable<CommonData.PushSDK.Face>
    {
        public string EmployeeId;
        public int Tipo;
        public int Numero;
        public int Indice;
        public int Formato;
        public string Algoritmo;
        public string Cadena;
        public int BajoCoaccion;

        public BiometryTemplate(
            string employeeId,
            int tipo,
            int numero,
            int indice,
            int formato,
            string algoritmo,
            string cadena,
            int bajoCoaccion = 0)
        {
            EmployeeId = employeeId;
            Tipo = tipo;
            Numero = numero;
            Indice = indice;
            Formato = formato;
            Algoritmo = algoritmo;
            Cadena = cadena;
            BajoCoaccion = bajoCoaccion;
        }

        /// <summary>
        /// Accepts every Tipo, unlike the Fingerprint and Face shapes, which check Tipo first.
        /// </summary>
        bool CommonData.ISDKParseable<UnifiedBioData>.CanParse() => true;

        UnifiedBioData CommonData.ISDKParseable<UnifiedBioData>.ParseEntity()
        {
            // Tipo is turned back into a BioDataType; the Biometry instance for that type then
            // maps Numero and supplies the BioType.
            var biometryInstance = Biometry.GetBiometry(Tipo.ParseEnum<BioDataType>());
            var tipoBioNumero = biometryInstance.GetBioNumber(Numero);
            var tipoBioDato = biometryInstance.BioType;
            // Algoritmo is parsed as a number and reformatted with VersionFormat under the
            // invariant culture, so the text no longer depends on how it was written.
            var algoritmoBioKey = Algoritmo.ToDouble().ToString(Biometry.VersionFormat, CultureInfo.InvariantCulture);
            var tipoVersion = CommonData.Devices.Version.CreateFullVersion(biometryInstance.BioType, algoritmoBioKey);

            // Valid, Duress and Stamp are set to fixed values here; BajoCoaccion and Formato are
            // not read.
            return new UnifiedBioData
            {
                EmployeeID = this.EmployeeId,
                BioNumber = tipoBioNumero,
                Index = this.Indice,
                Valid = true,
                Duress = false,
                BioType = tipoBioDato,
                BioVersion = tipoVersion,
                FormatType = BioFormatType.ZKTECO,
                Template = this.Cadena,
                Stamp = 0,
            };
        }

        /// <summary>
        /// Matches only the value FingerprintTemplate.ToBiometry stores for the fingerprint type.
        /// </summary>
        bool CommonData.ISDKParseable<CommonData.PushSDK.Fingerprint>.CanParse() =>
            this.Tipo == BioDataType.FINGERPRINT.GetHashCode();

        /// <summary>
        /// FingerprintSN comes from Numero's hash code, and FingerprintSize is the template's
        /// character count.
        /// </summary>
        CommonData.PushSDK.Fingerprint CommonData.ISDKParseable<CommonData.PushSDK.Fingerprint>.ParseEntity() =>
            new CommonData.PushSDK.Fingerprint
            {
                EmployeeID = this.EmployeeId,
                BiokeyVersion = this.Algoritmo,
                FingerprintSN = this.Numero.GetHashCode().ToString(),
                IsValid = true,
                FingerprintSize = this.Cadena.Length.ToString(),
                Stamp = 0,
                Template = this.Cadena
            };

        bool CommonData.ISDKParseable<CommonData.PushSDK.Face>.CanParse() =>
            this.Tipo == BioDataType.FACE.GetHashCode();

        /// <summary>
        /// FID comes from Indice, which FaceTemplate.ToBiometry fills with FaceId; BiokeyVersion is
        /// a fixed value rather than Algoritmo.
        /// </summary>
        CommonData.PushSDK.Face CommonData.ISDKParseable<CommonData.PushSDK.Face>.ParseEntity() =>
            new CommonData.PushSDK.Face
            {
                EmployeeID = this.EmployeeId,
                FID = this.Indice.ToString(),
                Size = Cadena.Length,
                IsValid = true,
                Template = this.Cadena,
                BiokeyVersion = "7"
            };
    }

    /// <summary>
    /// Indice, Cadena and Algoritmo are ignored, so two templates for the same employee, type and
    /// number count as one, and Distinct keeps whichever comes first.
    /// </summary>
    public class BiometryTemplateDistinct : IEqualityComparer<BiometryTemplate>
    {
        public bool Equals(BiometryTemplate x, BiometryTemplate y)
        {
            // If x has a null EmployeeId this call throws, although GetHashCode maps a null id to
            // zero.
            bool idIgual = x.EmployeeId.Equals(y.EmployeeId, StringComparison.InvariantCultureIgnoreCase);
            bool tipoIgual = x.Tipo.Equals(y.Tipo);
            bool numeroIgual = x.Numero.Equals(y.Numero);

            return idIgual && tipoIgual && numeroIgual;
        }

        public int GetHashCode(BiometryTemplate obj)
        {
            // Joins the same three fields that Equals compares. The id is hashed ignoring case,
            // as Equals compares it, so ids that differ only in case share a hash bucket.
            int idHash = obj.EmployeeId == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(obj.EmployeeId);
            return string.Format("{0}|{1}|{2}", idHash, obj.Tipo, obj.Numero).GetHashCode();
        }
    }

    public struct FaceTemplate
    {
        public const int UnifiedTemplatesFaceId = 127;
        public string EmployeeId;
        public int FaceId;
        public string Template;
        /// <summary>
        /// Set only by the byte constructor, which leaves Template null, so ToBiometry then passes
        /// a null template on.
        /// </summary>
        public byte TemplateByte;
        public int Size;

        private FaceTemplate(
            string employeeId,
            int faceId,
            string template,
            byte templateByte,
            int size)
        {
            EmployeeId = employeeId;
            FaceId = faceId;
            Template = template;
            TemplateByte = templateByte;
            Size = size;
        }

        /// <summary>
        /// TemplateByte is left at zero when the template is given as text.
        /// </summary>
        public FaceTemplate(string employeeId, int faceId, string template, int size)
            : this(employeeId, faceId, template, 0, size) { }

        public FaceTemplate(string employeeId, int faceId, byte template, int size)
            : this(employeeId, faceId, null, template, size) { }

        public BiometryTemplate ToBiometry()
        {
            // Type and format are stored as enum hash codes to match the CanParse checks, the
            // number is always Unique, and FaceId goes into Indice.
            var tipoBioDato = BioDataType.FACE.GetHashCode();
            var tipoBioFormato = BioFormatType.ZKTECO.GetHashCode();
            var tipoBioNumero = (int)BioNumberType.Unique;
            // A fixed face version, normalised the same way as the fingerprint version.
            var algoritmoBioKey = "7".ToDouble().ToString(Biometry.VersionFormat, CultureInfo.InvariantCulture);
            var biometryTemplate = new BiometryTemplate(this.EmployeeId, tipoBioDato, tipoBioNumero, this.FaceId, tipoBioFormato, algoritmoBioKey, this.Template);
            return biometryTemplate;
        }
    }

    public struct FingerprintTemplate
    {
        public int FingerId;
        public string Template;
        public string EmployeeId;
        public string BiokeyVersion;

        public FingerprintTemplate(
            int fingerId,
            string template,
            string employeeId,
            string biokeyVersion)
        {
            FingerId = fingerId;
            Template = template;
            EmployeeId = employeeId;
            // The version is normalised once on construction; ToBiometry repeats the same step on
            // the stored value.
            BiokeyVersion = biokeyVersion.ToDouble().ToString(Biometry.VersionFormat, CultureInfo.InvariantCulture);
        }

        public BiometryTemplate ToBiometry()
        {
            var tipoBioDato = BioDataType.FINGERPRINT.GetHashCode();
            // FingerId passes through FingerType and is stored as its hash code in Numero, while
            // Indice stays zero for every fingerprint.
            var tipoFinger = this.FingerId
                .ParseEnum<FingerType>()
                .GetHashCode();
            var tipoBioFormato = BioFormatType.ZKTECO.GetHashCode();
            var algoritmoBioKey = this.BiokeyVersion.ToDouble().ToString(Biometry.VersionFormat, CultureInfo.InvariantCulture);
            var biometryTemplate = new BiometryTemplate(this.EmployeeId, tipoBioDato, tipoFinger, 0, tipoBioFormato, algoritmoBioKey, this.Template);
            return biometryTemplate;
        }

        public bool Valid(string bioVersion)
        {
            var valid =
                !string.IsNullOrEmpty(this.Template) &&
                !string.IsNullOrEmpty(this.BiokeyVersion) &&
                !string.IsNullOrEmpty(bioVersion) &&
                this.BiokeyVersion.ToDouble().Equals(bioVersion.ToDouble());
            return valid;
        }
    }
}

/*
 * Carries one employee's data for loading into terminals. This covers identity strings, card,
 * password, privileges, fingerprint and face templates, photo, access settings and date ranges
 * without access. It extends EmployeeData and adds only plain get/set properties over private
 * fields, with no validation, conversion or copying. Whatever a producer assigns is exactly what a
 * consumer reads. No constructor or field initializer is shown, so every collection, string and
 * the photo stay null until assigned, and every bool starts false.
 */
using System.Collections.Generic;
using CommonData.AccessSettings;
using CommonData.Devices;
using NorreTra.Communication;
using BrabeTro;


namespace Communication.DeviceClasses
{
    using System.Drawing;

    /// <summary>
    /// Clase para distribuir los datos de un empleado
    /// </summary>
    public class EmployeeDeviceInfo : BrabeTro.EmployeeData
    {
        #region Private members
        private string m_code;
        private string m_card;
        private string m_alias;
        private string m_name;
        private string m_lastName;
        /// <summary>
        /// Hire and dismissal dates are kept as strings, not DateTime. Nothing here parses them, so
        /// their format and any empty value are whatever the producer wrote.
        /// </summary>
        private string m_hireDate;
        private string m_dismissDate;
        /// <summary>
        /// Raw int with no range check here; the meaning of each value is defined by whoever reads
        /// it.
        /// </summary>
        private int m_privileges;
        /// <summary>
        /// Stored exactly as assigned; this class neither transforms nor clears it.
        /// </summary>
        private string m_password;
        private string m_profileId;
        /// <summary>
        /// String keys whose meaning is set by whoever fills the dictionary. Null until assigned,
        /// so readers must check before enumerating.
        /// </summary>
        private Dictionary<string, UserAccessSettings> m_accessConfiguration;
        /// <summary>
        /// Null until assigned, so code that adds a template must first create the list.
        /// </summary>
        private List<FingerprintTemplate> m_fingerprints;
        private List<NoAccessDays> m_noAccessDays;
        /// <summary>
        /// Defaults to false, so Enabled reads false on a new object until it is set explicitly.
        /// </summary>
        private bool m_enabled;
        /// <summary>
        /// Face template kept as a string; this class does not check its encoding.
        /// </summary>
        private string m_faceTemplate;
        private Image m_photo;
        /// <summary>
        /// Defaults to false when not assigned, so OverwriteFingerprint reads false unless a caller
        /// sets it.
        /// </summary>
        private bool m_overwriteFingerprint;

        #endregion

        #region Public property

        /// <summary>
        /// Id para el perfil del empleado
        /// </summary>
        public string ProfileId
        {
            get
            {
                return m_profileId;
            }
            set
            {
                m_profileId = value;
            }
        }

        /// <summary>
        /// Codigo
        /// </summary>
        public string Code
        {
            get
            {
                return m_code;
            }
            set
            {
                m_code = value;
            }
        }
        /// <summary>
        /// Tarjeta asociada
        /// </summary>
        public string Card
        {
            get
            {
                return m_card;
            }
            set
            {
                m_card = value;
            }
        }
        /// <summary>
        /// Alias
        /// </summary>
        public string Alias
        {
            get
            {
                return m_alias;
            }
            set
            {
                m_alias = value;
            }
        }
        /// <summary>
        /// Nombre
        /// </summary>
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
        /// <summary>
        /// Apellido
        /// </summary>
        public string LastName
        {
            get
            {
                return m_lastName;
            }
            set
            {
                m_lastName = value;
            }
        }
        /// <summary>
        /// Fecha de alta
        /// </summary>
        public string HiringDate
        {
            get
            {
                return m_hireDate;
            }
            set
            {
                m_hireDate = value;
            }
        }
        /// <summary>
        /// Fecha de baja
        /// </summary>
        public string DismissalDate
        {
            get
            {
                return m_dismissDate;
            }
            set
            {
                m_dismissDate = value;
            }
        }

        /// <summary>
        /// Auto-property with no field in the private members region, unlike the properties around
        /// it.
        /// </summary>
        public EmployeeExpirationPolicy ExpirationPolicy { get; set; }
        /// <summary>
        /// Privilegios
        /// </summary>
        public int Privileges
        {
            get
            {
                return m_privileges;
            }
            set
            {
                m_privileges = value;
            }
        }
        /// <summary>
        /// Password
        /// </summary>
        public string Password
        {
            get
            {
                return m_password;
            }
            set
            {
                m_password = value;
            }
        }
        /// <summary>
        /// Si true sobreescribe la huellas existente en el dispotivio con las que involucra este objeto
        /// </summary>
        public bool OverwriteFingerprint
        {
            get
            {
                return m_overwriteFingerprint;
            }
            set
            {
                m_overwriteFingerprint = value;
            }
        }

        /// <summary>
        /// Configuración del acceso
        /// </summary>
        public Dictionary<string, CommonData.AccessSettings.UserAccessSettings> AccessConfiguration
        {
            get
            {
                return m_accessConfiguration;
            }
            // The reference is stored as given, so later changes to the caller's dictionary also
            // show through this property.
            set
            {
                m_accessConfiguration = value;
            }
        }
        /// <summary>
        /// Plantilla de huella
        /// </summary>
        public List<FingerprintTemplate> Fingerprints
        {
            get
            {
                return m_fingerprints;
            }
            // Same reference semantics as AccessConfiguration: the caller's list itself is kept,
            // not a copy.
            set
            {
                m_fingerprints = value;
            }
        }
        /// <summary>
        /// Rango de días sin acceso
        /// </summary>
        public List<NoAccessDays> NoAccessDays
        {
            get
            {
                return m_noAccessDays;
            }
            set
            {
                // The list is kept by reference. An empty list and null are different states for
                // anyone reading it.
                m_noAccessDays = value;
            }
        }
        /// <summary>
        /// Enabled
        /// </summary>
        public bool Enabled
        {
            get
            {
                return m_enabled;
            }
            set
            {
                m_enabled = value;
            }
        }
        /// <summary>
        /// Face template
        /// </summary>
        public string FaceTemplate
        {
            get
            {
                return m_faceTemplate;
            }
            set
            {
                m_faceTemplate = value;
            }
        }

        /// <summary>
        /// Photo
        /// </summary>
        public System.Drawing.Image Photo
        {
            get
            {
                return m_photo;
            }
            set
            {
                m_photo = value;
            }
        }

        #endregion
    }
}

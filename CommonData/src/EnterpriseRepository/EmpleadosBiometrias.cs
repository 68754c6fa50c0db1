/*
 * Holds the biometry and per-employee record types. EmpleadosBiometriasKey supplies equality,
 * hashing and ordering for a biometry record, and EmpleadosBiometrias inherits it and adapts
 * itself to UnifiedBioData. Faces and fingerprints first adapt to their own Face or Fingerprint
 * shape and then to UnifiedBioData. Each Deleted* entity is built by adapting the already parsed
 * entity one step further. The remaining classes only define equality and hashing over a few of
 * their fields, plus concatenated-string ordering where they implement IComparable.
 */
using System;
using System.Collections.Generic;
using CommonData.CodeLenghts;
using CommonData.Devices;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using CommonData.PushSDK.BioData;
using Shared.Common;
using Shared.Common.Extensions;
using ExtensionMethods;
using Newtonsoft.Json;

namespace CommonData.EnterpriseRepository
{
    /// <summary>
    /// Identity of a biometry record: employee, type, number, index and algorithm.
    /// EmpleadosBiometrias reuses this for equality, hashing and ordering.
    /// </summary>
    public class EmpleadosBiometriasKey : IEquatable<EmpleadosBiometriasKey>, IComparable<EmpleadosBiometriasKey>, IComparable
    {
        /// <summary>
        /// Required because a private constructor exists: without it, EmpleadosBiometrias (built
        /// with an object initializer in ToBiometry) would have no base constructor to call.
        /// </summary>
        public EmpleadosBiometriasKey()
        {
        }

        /// <summary>
        /// Reached only through CreateKey.
        /// </summary>
        private EmpleadosBiometriasKey(int tipo, int numero, int indice, string idEmpleado, string algoritmo)
        {
            this.Tipo = tipo;
            this.Numero = numero;
            this.Indice = indice;
            this.IdEmpleado = idEmpleado;
            this.Algoritmo = algoritmo;
        }

        /// <summary>
        /// Returns a bare key, not an EmpleadosBiometrias. Equals(object) checks the exact type, so
        /// such a key never equals a derived record through that overload, though
        /// IEquatable&lt;EmpleadosBiometriasKey&gt;.Equals can.
        /// </summary>
        public static EmpleadosBiometriasKey CreateKey(int tipo, int numero, int indice, string idEmpleado, string algoritmo) { return new EmpleadosBiometriasKey(tipo, numero, indice, idEmpleado, algoritmo); }
      
        public string IdEmpleado { get; set; }

        public int Tipo { get; set; }

        public int Numero { get; set; }

        public int Indice { get; set; }
        
        public string Algoritmo { get; set; }

        /// <summary>
        /// A null other gives false. Algoritmo and IdEmpleado use string ==, so they are
        /// case-sensitive, and two null ids count as equal.
        /// </summary>
        public bool Equals(EmpleadosBiometriasKey other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            var employeedIdEquals = this.IdEmpleado == other.IdEmpleado;
            var tipoEquals = this.Tipo == other.Tipo;
            var numeroEquals = this.Numero == other.Numero;
            var indiceEquals = this.Indice == other.Indice;
            var algoritmoEquals = this.Algoritmo == other.Algoritmo;

            return employeedIdEquals && tipoEquals && numeroEquals && indiceEquals && algoritmoEquals;
        }

        /// <summary>
        /// The exact GetType match means a base key and an EmpleadosBiometrias with identical
        /// fields are unequal here.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != 
                GetType()) return false;
            return Equals((EmpleadosBiometriasKey) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A null IdEmpleado or Algoritmo hashes as 0, which agrees with Equals treating
                // two nulls as equal.
                var hashCode = IdEmpleado != null ? IdEmpleado.GetHashCode() : 0;
                // 397 is an odd prime multiplier that spreads the fields; unchecked lets the
                // product wrap instead of throwing on overflow.
                hashCode = (hashCode * 397) ^ Tipo;
                hashCode = (hashCode * 397) ^ Numero;
                hashCode = (hashCode * 397) ^ Indice;
                hashCode = (hashCode * 397) ^ (Algoritmo != null ? Algoritmo.GetHashCode() : 0);
                return hashCode;
            }
        }


        /// <summary>
        /// key must not be null, since its IdEmpleado is read directly.
        /// </summary>
        public int CompareTo(EmpleadosBiometriasKey key)
        {
            // Ids are compared as integers, so "9" sorts before "10".
            if (!IdEmpleado.ToInt().Equals(key.IdEmpleado.ToInt()))
                return IdEmpleado.ToInt().CompareTo(key.IdEmpleado.ToInt());

            // Tipo, then Numero, then Indice, each as plain ints. For the same employee, Tipo 1
            // sorts before Tipo 2 whatever the Numero is.
            if (!Tipo.Equals(key.Tipo))
                return Tipo.CompareTo(key.Tipo);

            if (!Numero.Equals(key.Numero))
                return Numero.CompareTo(key.Numero);

            if (!Indice.Equals(key.Indice))
                return Indice.CompareTo(key.Indice);

            // Algorithm is compared last, as a version built from the biometry type, rather than
            // as plain text.
            return Comparer<Devices.Version>.Default.Compare(
                Devices.Version.CreateFullVersion(Tipo.ParseEnum<BioDataType>(), Algoritmo),
                Devices.Version.CreateFullVersion(key.Tipo.ParseEnum<BioDataType>(), key.Algoritmo)
            );
        }

        public int CompareTo(object value)
        {
            // Null sorts first, following the IComparable convention; any other type throws.
            if (value == null) return 1;
            if (!(value is EmpleadosBiometriasKey))
                throw new ArgumentException();
            return CompareTo((EmpleadosBiometriasKey)value);
        }
    }

    /// <summary>
    /// A face template row, identified by employee and face id.
    /// </summary>
    public class EmpleadosCaras : IEquatable<EmpleadosCaras>, IComparable<EmpleadosCaras>, ISDKParseable<Face>, ISDKParseable<DeletedFace>, ISDKParseable<UnifiedBioData>, ISDKParseable<DeletedBiometry>
    {
        public string IdEmpleado { get; set; }
        public string Cadena { get; set; }
        public string IdCara { get; set; }

        #region Parse

        bool ISDKParseable<Face>.CanParse() => true;

        Face ISDKParseable<Face>.ParseEntity()
        {
            // IsValid and Size both come from Cadena. A null Cadena gives IsValid false and Size
            // 0. Size counts characters of the template string, and no Stamp is set here, unlike
            // the fingerprint parse.
            return new Face
            {
                EmployeeID = IdEmpleado.ToIntString(),
                FID = IdCara,
                IsValid = !string.IsNullOrEmpty(Cadena),
                Size = Cadena?.Length ?? 0,
                Template = Cadena
            };
        }

        bool ISDKParseable<DeletedFace>.CanParse() => true;

        /// <summary>
        /// The deletion is built from the parsed Face, so it carries the same EmployeeID and FID.
        /// </summary>
        DeletedFace ISDKParseable<DeletedFace>.ParseEntity() { return this.AdaptTo<Face>().AdaptTo<DeletedFace>(); }

        bool ISDKParseable<UnifiedBioData>.CanParse() => true;

        UnifiedBioData ISDKParseable<UnifiedBioData>.ParseEntity() { return this.AdaptTo<Face>().AdaptTo<UnifiedBioData>(); }

        bool ISDKParseable<DeletedBiometry>.CanParse() => true;

        /// <summary>
        /// Goes through UnifiedBioData, and therefore through Face as well.
        /// </summary>
        DeletedBiometry ISDKParseable<DeletedBiometry>.ParseEntity() { return this.AdaptTo<UnifiedBioData>().AdaptTo<DeletedBiometry>(); }

        #endregion

        /// <summary>
        /// Cadena is not part of equality.
        /// </summary>
        public bool Equals(EmpleadosCaras y)
        {
            return IdEmpleado == y.IdEmpleado && IdCara == y.IdCara;
        }

        public override int GetHashCode()
        {
            // The values are joined without a separator, so ("1","23") and ("12","3") share a
            // hash. They still differ under Equals.
            return string.Format("{0}{1}", IdEmpleado, IdCara).GetHashCode();
        }

        public int CompareTo(EmpleadosCaras cara)
        {
            // Employee ids are ordered as longs, then the face ids as ints.
            if (!IdEmpleado.ToLong().Equals(cara.IdEmpleado.ToLong()))
                return Comparer<long>.Default.Compare(IdEmpleado.ToLong(), cara.IdEmpleado.ToLong());

            // Face ids are compared as ints, so "9" sorts before "10".
            return IdCara.ToInt().CompareTo(cara.IdCara.ToInt());
        }
    }

    /// <summary>
    /// Identified by employee and login combination together.
    /// </summary>
    public class EmpleadosCombLogin : IEquatable<EmpleadosCombLogin>
    {
        public string IdEmpleado { get; set; }
        public int Combinacion { get; set; }

        public bool Equals(EmpleadosCombLogin y)
        {
            return IdEmpleado == y.IdEmpleado && Combinacion == y.Combinacion;
        }

        public override int GetHashCode()
        {
            // The field order differs from Equals, which is harmless: only equal objects must hash
            // alike.
            return string.Format("{0}{1}", Combinacion, IdEmpleado).GetHashCode();
        }
    }

    /// <summary>
    /// Estado is not part of equality, so two rows for the same terminal and code are equal
    /// whatever their Estado.
    /// </summary>
    public class EmpleadosEstado : IEquatable<EmpleadosEstado>
    {
        public string IdTerminal { get; set; }
        public int Estado { get; set; }
        public string Codigo { get; set; }

        public bool Equals(EmpleadosEstado y)
        {
            return Codigo == y.Codigo && IdTerminal == y.IdTerminal;
        }

        public override int GetHashCode()
        {
            return string.Format("{0}{1}", IdTerminal, Codigo).GetHashCode();
        }
    }

    /// <summary>
    /// Monthly standard hours per employee. Total is excluded from both equality and ordering.
    /// </summary>
    public class EmpleadosHorasEstandar : IEquatable<EmpleadosHorasEstandar>, IComparable<EmpleadosHorasEstandar>, IComparable
    {
        public string Anho { get; set; }
        public int Mes { get; set; }
        public int Total { get; set; }
        public string IdEmpleado { get; set; }

        public bool Equals(EmpleadosHorasEstandar y)
        {
            // Anho is compared as a string, so "2023" and " 2023" differ.
            return Anho == y.Anho && Mes == y.Mes && IdEmpleado == y.IdEmpleado;
        }

        public override int GetHashCode()
        {
            return string.Format("{0}{1}{2}", Anho, Mes, IdEmpleado).GetHashCode();
        }

        public int CompareTo(object obj)
        {
            if (!(obj is EmpleadosHorasEstandar))
                throw new ArgumentException("Compared Object is not EmpleadosHorasEstandar");

            return CompareTo((EmpleadosHorasEstandar)obj);
        }

        public int CompareTo(EmpleadosHorasEstandar other)
        {
            // Concatenated ordinal key with no separators, so Mes 1 and Mes 10 can interleave, for
            // example "2023"+"10" and "2023"+"1".
            return string.Compare($"{IdEmpleado}{Anho}{Mes}", $"{other.IdEmpleado}{other.Anho}{other.Mes}", StringComparison.Ordinal);
        }
        
    }

    /// <summary>
    /// Adds duress, format and template to the key fields. None of them affects equality, hashing
    /// or ordering.
    /// </summary>
    public class EmpleadosBiometrias : EmpleadosBiometriasKey, IEquatable<EmpleadosBiometrias>, IComparable<EmpleadosBiometrias>, ISDKParseable<UnifiedBioData>, ISDKParseable<DeletedBiometry>
    {
        public bool BajoCoaccion { get; set; }
        public int Formato { get; set; }
        public string Cadena { get; set; }

        #region Parse

        bool ISDKParseable<UnifiedBioData>.CanParse() => true;

        UnifiedBioData ISDKParseable<UnifiedBioData>.ParseEntity()
        {
            // Tipo and Formato are turned into their enums before the entity is built.
            var bioDataType = Tipo.ParseEnum<BioDataType>();
            // The stored Numero is mapped through the type's biometry configuration to the device
            // bio number, so it is not sent as is.
            var bioNumber = bioDataType.Configuration<BioDataType, BioDataConfigurationAttribute>().Biometry.GetBioNumber(Numero);
            // Built the same way as the version used for ordering in the key's CompareTo.
            var bioVersion = Devices.Version.CreateFullVersion(bioDataType, Algoritmo);
            var formatType = Formato.ParseEnum<BioFormatType>();

            // Valid is always true, even for an empty Cadena, unlike Face and Fingerprint. Stamp
            // is taken from the clock on each parse.
            return new UnifiedBioData
            {
                EmployeeID = IdEmpleado.ToIntString(),
                BioNumber = bioNumber,
                Index = Indice,
                Valid = true,
                Duress = BajoCoaccion,
                BioType = bioDataType,
                BioVersion = bioVersion,
                FormatType = formatType,
                Template = Cadena,
                Stamp = HiResDateTime.UnixNowTicks
            };
        }

        bool ISDKParseable<DeletedBiometry>.CanParse() => true;

        /// <summary>
        /// Built from the parsed UnifiedBioData, so it uses the mapped bio number, not the stored
        /// Numero.
        /// </summary>
        DeletedBiometry ISDKParseable<DeletedBiometry>.ParseEntity() { return this.AdaptTo<UnifiedBioData>().AdaptTo<DeletedBiometry>(); }

        #endregion

        public bool Equals(EmpleadosBiometrias y)
        {
            // The cast sends the call to the key's Equals, so only the key fields are compared.
            return ((EmpleadosBiometriasKey) this).Equals(y);
        }

        public override int GetHashCode()
        {
            // Kept equal to the key hash so it stays consistent with Equals.
            return base.GetHashCode();
        }

        public int CompareTo(EmpleadosBiometrias biometry)
        {
            // Ordering is the key's: employee id, type, number, index, then algorithm version.
            return ((EmpleadosBiometriasKey) this).CompareTo(biometry);
        }
    }

    /// <summary>
    /// A fingerprint row identified by finger, algorithm and employee. Algoritmo is an int here,
    /// unlike the string in EmpleadosBiometriasKey.
    /// </summary>
    public class EmpleadosHuellas : IEquatable<EmpleadosHuellas>, IComparable<EmpleadosHuellas>, ISDKParseable<Fingerprint>, ISDKParseable<DeletedFingerprint>, ISDKParseable<UnifiedBioData>, ISDKParseable<DeletedBiometry>
    {
        public int Dedo { get; set; }
        public string Cadena { get; set; }
        public int Algoritmo { get; set; }

        public string IdEmpleado { get; set; }

        #region Parse

        bool ISDKParseable<Fingerprint>.CanParse() => true;

        Fingerprint ISDKParseable<Fingerprint>.ParseEntity()
        {
            // FingerprintSize is the character count of Cadena written as a string, 0 when Cadena
            // is null.
            return new Fingerprint
            {
                EmployeeID = IdEmpleado.ToIntString(),
                FingerprintSN = Dedo.ToString(),
                BiokeyVersion = Algoritmo.ToString(),
                IsValid = !string.IsNullOrEmpty(Cadena),
                FingerprintSize = (Cadena?.Length ?? 0).ToString(),
                Template = Cadena,
                Stamp = HiResDateTime.UnixNowTicks
            };
        }

        bool ISDKParseable<DeletedFingerprint>.CanParse() => true;

        DeletedFingerprint ISDKParseable<DeletedFingerprint>.ParseEntity() { return this.AdaptTo<Fingerprint>().AdaptTo<DeletedFingerprint>(); }

        bool ISDKParseable<UnifiedBioData>.CanParse() => true;

        /// <summary>
        /// Goes through Fingerprint, so the Stamp set there is available to the adapt.
        /// </summary>
        UnifiedBioData ISDKParseable<UnifiedBioData>.ParseEntity() { return this.AdaptTo<Fingerprint>().AdaptTo<UnifiedBioData>(); }

        bool ISDKParseable<DeletedBiometry>.CanParse() => true;

        DeletedBiometry ISDKParseable<DeletedBiometry>.ParseEntity() { return this.AdaptTo<UnifiedBioData>().AdaptTo<DeletedBiometry>(); }

        #endregion

        /// <summary>
        /// NOTE: ¡PORQUE AQUÍ YA ESTAMOS EN LA NUBE! AHORA ES CUANDO DEBERIAMOS HACER UN WRAP ENTRE EMPLEADOSBIOMETRIAS Y EMPLEADOSHUELLAS
        /// </summary>
        public EmpleadosBiometrias ToBiometry()
        {
            // Numero takes GetHashCode of the parsed FingerType. Index is fixed at 0, the format
            // at ZK and duress at false. Algoritmo is turned into a string to fit the key's type.
            return new EmpleadosBiometrias
            {
                IdEmpleado = IdEmpleado,
                Tipo = (int)BioDataType.Fingerprint,
                Numero = Dedo.ParseEnum<FingerType>().GetHashCode(),
                Indice = 0,
                Formato = (int)BioFormatType.ZK,

                Algoritmo = Algoritmo.ToString(),
                BajoCoaccion = false,
                Cadena = Cadena
            };
        }

        public bool Equals(EmpleadosHuellas y)
        {
            // Cadena is not part of equality, so a changed template on the same finger still
            // compares equal.
            return Algoritmo == y.Algoritmo && Dedo == y.Dedo && IdEmpleado == y.IdEmpleado;
        }

        public override int GetHashCode()
        {
            return string.Format("{0}{1}{2}", Algoritmo, Dedo, IdEmpleado).GetHashCode();
        }

        public int CompareTo(EmpleadosHuellas huella)
        {
            // Inequality is tested with ints but ordering with longs; the two agree only while ids
            // fit in an int.
            if (!IdEmpleado.ToInt().Equals(huella.IdEmpleado.ToInt()))
                return Comparer<long>.Default.Compare(IdEmpleado.ToLong(), huella.IdEmpleado.ToLong());

            // Same employee: fingers are ordered by their number.
            return Dedo.CompareTo(huella.Dedo);
        }
    }

    /// <summary>
    /// One row per employee, password id and protocol. Empleados.Passwords filters these with
    /// DeTipoProtocolo.
    /// </summary>
    public class EmpleadosPasswords : IEquatable<EmpleadosPasswords>
    {
        public string IdEmpleado { get; set; }
        public int IdPassword { get; set; }
        public string Valor { get; set; }
        public ConnectionType Protocolo { get; set; }
        
        /// <summary>
        /// Used by the Empleados.Passwords setter to count only the PushSDK entries.
        /// </summary>
        public bool DeTipoProtocolo(ConnectionType tipoProtocolo) => Protocolo == tipoProtocolo;

        public bool Equals(EmpleadosPasswords y)
        {
            // Valor is not part of equality, so two passwords differing only in value are equal.
            return IdEmpleado == y.IdEmpleado && IdPassword == y.IdPassword && Protocolo == y.Protocolo;
        }

        public override int GetHashCode()
        {
            // Joins the same three fields that Equals compares, so equal rows hash alike.
            return string.Format("{0}{1}{2}", IdEmpleado, IdPassword, Protocolo).GetHashCode();
        }
    }
}

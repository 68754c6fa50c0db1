/*
 * Holds an employee record and turns it into device commands. ToComandos always builds the
 * employee command through GetEmployeeCommand, which first calls SetAccessInfo to store TZ and Grp
 * from the access profile for the target device and then adapts the instance to Employee;
 * ParseEntity copies TZ and Grp when they are non-empty. Biometric and QueryInfo commands can
 * follow it. The Tarjetas and Passwords setters derive the single Tarjeta and Password values that
 * ParseEntity reads. Equality and hashing use Codigo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonData.CodeLenghts;
using CommonData.Devices;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using CommonData.PushSDK.BioData;
using ExtensionMethods;
using Newtonsoft.Json;
using PushSDK.Homologation;
using Shared.Common.Extensions;
using Expiration = CommonData.Devices.EmployeeExpirationPolicy;

namespace CommonData.EnterpriseRepository
{
    public class Empleados: IEquatable<Empleados>, IComparable<Empleados>, ISDKParseable<Employee>, ISDKParseable<DeletedEmployee>
    {
        private IEnumerable<EmpleadosTarjetas> tarjetas; 
        private IEnumerable<EmpleadosPasswords> passwords;

        public string Alta { get; set; }
        public string Baja { get; set; }
        public string Tarjeta { get; set; }
        public string Apellidos { get; set; }
        public string Direccion { get; set; }
        public string Poblacion { get; set; }
        public string Provincia { get; set; }
        public string Telefono { get; set; }
        public string Movil { get; set; }
        public string NIF { get; set; }
        public string Mail { get; set; }
        public DateTime FechaNacimiento { get; set; }
        public int Privilegios { get; set; }
        public string IdHorario { get; set; }
        public string Observaciones { get; set; }
        public string Coste1 { get; set; }
        public string Coste2 { get; set; }
        public string Coste3 { get; set; }
        public string Coste4 { get; set; }
        public string Coste5 { get; set; }
        public string Foto { get; set; }

        //Data URI scheme (RFC 2397)
        public string FotoRaw => string.IsNullOrEmpty(this.Foto) ? null : this.Foto.Substring(this.Foto.IndexOf("data:image/jpeg;base64", StringComparison.Ordinal) + "data:image/jpeg;base64".Length + 1);

        public bool TurnoNoche { get; set; }
        public string Nombre { get; set; }
        public string Alias { get; set; }
        public string Password { get; set; }
        public string Codigo { get; set; }
        public string IdResponsable { get; set; }
        public string IdPerfil { get; set; }
        public string IdCalendario { get; set; }
        public string CP { get; set; }
        public string IdUbicacion { get; set; }
        public string IdCentro { get; set; }

        #region ISDKParseable

        /// <summary>
        /// Changed only by SetAccessInfo, which keeps the previous value when the computed one is
        /// empty.
        /// </summary>
        public string TZ { get; private set; }
        public string Grp { get; private set; }
        
        #endregion

        public IEnumerable<EmpleadosRelacionInt> InternalRelationship { get; set; }

        public IEnumerable<EmpleadosHuellas> Huellas { get; set; }

        public IEnumerable<EmpleadosTarjetas> Tarjetas {
            get { return this.tarjetas; }
            set
            {
                this.tarjetas = value;

                // Tarjeta is set only when there is exactly one card; zero or several cards clear
                // it, so ParseEntity sends no card.
                if(tarjetas != null && tarjetas.Count() == 1)
                    Tarjeta = this.tarjetas.Single().Valor;
                else
                    Tarjeta = null;
            }
        }

        public IEnumerable<EmpleadosPasswords> Passwords {
            get { return this.passwords; }
            set
            {
                this.passwords = value;
				
                // Only passwords for the PushSDK protocol are counted, and exactly one is needed;
                // otherwise Password is cleared.
                if (passwords != null && this.passwords.Count(p=>p.DeTipoProtocolo(ConnectionType.PushSDK)) == 1)
                    Password = this.passwords.Single(p => p.DeTipoProtocolo(ConnectionType.PushSDK)).Valor;
                else
                    Password = null;
            }
        }

        public IEnumerable<EmpleadosBiometrias> Biometrias { get; set; }

        public IEnumerable<PerfilesAcceso> PerfilesAcceso { get; set; }

        /// <summary>
        /// True for any non-null collection, even an empty one, so an empty list still forces the
        /// employee command.
        /// </summary>
        public bool ContainsBiometries() => Biometrias != null;

        #region ToComandos

        public List<Command<Comandos>> ToComandos(DeviceLocator locator, bool queryInfo, params CommandSubject[] subjects)
        {
            List<Command<Comandos>> commands = null;

            // An empty subjects array means everything is sent.
            var containsToSend = subjects.Any();
            var containsBiometries = ContainsBiometries();

            // One stamp is shared by the employee command and every biometric command in this
            // call.
            var stampMicroseconds = HiResDateTime.UnixNowTicks;
            
            // Non-null biometries force the employee command even when subjects only lists
            // BioData.
            if (!containsToSend || subjects.Contains(CommandSubject.User) || containsBiometries)
            {
                commands = new List<Command<Comandos>> { GetEmployeeCommand(locator, stampMicroseconds) };
            }

            // commands is never null here, because containsBiometries already created the list in
            // the step above. Example: subjects {BioData} with biometries gives the employee
            // command plus one command per biometric record.
            if (!containsToSend && containsBiometries || containsBiometries && subjects.Contains(CommandSubject.BioData))
            {
                commands.AddSafe(GetBiometriesCommands(locator, stampMicroseconds));
            }

            // QueryInfo returns at once when no command was built, which leaves commands null.
            if (queryInfo) QueryInfo(locator, commands);

            return commands;
        }

        private void QueryInfo(DeviceLocator locator, List<Command<Comandos>> commands)
        {
            if (commands == null || !commands.Any())
                return;

            // Only Harmony_Series3 devices get the extra QueryInfo command, added last.
            if (Equals(locator.Model, CloudDeviceModel.Harmony_Series3))
                commands.Add(new Command<Comandos>{ DeviceCommand = new Comandos{Accion = CommandTaskType.QueryInfo}, Device = locator});
        }

        private Command<Comandos> GetEmployeeCommand(DeviceLocator locator, long stampMicroseconds)
        {
            // Must run before AdaptTo so that the employee built next carries this device's TZ and
            // Grp.
            SetAccessInfo(locator);
            return this.AdaptTo<Employee>().ToComando(locator, stampMicroseconds);
        }

        private IEnumerable<Command<Comandos>> GetBiometriesCommands(DeviceLocator locator, long stamp)
        {
            // The Select is lazy, so each record is adapted when the sequence is enumerated.
            return Biometrias.Select(eb => eb.AdaptTo<UnifiedBioData>().ToComando(locator, stamp));
        }

        public void SetAccessInfo(DeviceLocator locator)
        {
            var accessInfo = GetAccessInfo(locator);

            if (!string.IsNullOrEmpty(accessInfo.TZ))
                TZ = accessInfo.TZ;

            if (!string.IsNullOrEmpty(accessInfo.Grp))
                Grp = accessInfo.Grp;
        }

        private (string TZ, string Grp) GetAccessInfo(DeviceLocator locator)
        {
            // A pair of nulls makes SetAccessInfo leave TZ and Grp unchanged, as for devices that
            // are not access devices.
            var res = (TZ: default(string), Grp: default(string));
            if(!locator.IsAccess)
                return res;

            // When PerfilesAcceso is null, the default pair is returned.
            var perfilesByTerminal = PerfilesAcceso?.Where(pa => pa.IdTerminal == locator.DeviceID);

            if (perfilesByTerminal == null) return res;

            // Any count that IsBetween(0, 1) rejects throws, and the message names that count and
            // Codigo.
            if (perfilesByTerminal.Count().IsBetween(0, 1))
            {
                var perfilAcceso = perfilesByTerminal.SingleOrDefault();
                //NOTE: cuando se borra un control de acceso todos sus asociados son borrados, no es posible que si no hay ningun registro o existe 1 solo registro se rompa la logica
                //NOTE 2: si no hay ningun registro es posible que no exista ningun perfil de acceso para alguna terminal en otra terminal superior, esto hace que el TZ y Group sean valores por defecto
                if (perfilAcceso != null)
                {
                    string tz;
                    string grp;
                    
                    // A matching profile with no IdPerfil falls back to Employee.DefaultTimezone
                    // and group "1".
                    if (!string.IsNullOrEmpty(perfilAcceso.IdPerfil))
                    {
                        tz = perfilAcceso.GetEmployeeTimeZone();
                        grp = perfilAcceso.GetEmployeeGroup();
                    }
                    else
                    {
                        tz = Employee.DefaultTimezone;
                        grp = "1";
                    }

                    res.TZ = tz;
                    res.Grp = grp;
                }   
            }
            else
                throw new InvalidOperationException($"Found {perfilesByTerminal.Count()} perfiles accesos for employee {Codigo}");

            return res;
        }

        #endregion

        #region Parse

        bool ISDKParseable<Employee>.CanParse() => true;

        Employee ISDKParseable<Employee>.ParseEntity()
        {
            // Alias falls back to Nombre. ExpirationPolicy is Unlimited only when both Alta and
            // Baja are empty, so a set Alta with an empty Baja gives Limited.
            var employee = new Employee
            {
                EmployeeID = Codigo.ToDatabaseField(CodeLengths.EmployeeId),
                Alias = string.IsNullOrEmpty(Alias) ? Nombre : Alias,
                Privileges = Privilegios.ToString(),
                HiringDate = Alta,
                DismissalDate = Baja,
                ExpirationPolicy = string.IsNullOrEmpty(Alta) && string.IsNullOrEmpty(Baja) ? Expiration.Unlimited : Expiration.Limited
            };

            // Card and password are only copied when the setters derived a single value; otherwise
            // the Employee defaults remain.
            if (Tarjeta != null)
                employee.Card = Tarjeta.ToDatabaseField(CodeLengths.CardId);

            if (Password != null)
                employee.Passwd = Password;

            if(!string.IsNullOrEmpty(TZ))
                employee.TZ = TZ;

            if (!string.IsNullOrEmpty(Grp))
                employee.Grp = Grp;
          
            return employee;
        }


        bool ISDKParseable<DeletedEmployee>.CanParse() => true;

        /// <summary>
        /// Builds the Employee form first and adapts that, so a deletion carries the same derived
        /// fields as an upsert.
        /// </summary>
        DeletedEmployee ISDKParseable<DeletedEmployee>.ParseEntity() { return this.AdaptTo<Employee>().AdaptTo<DeletedEmployee>(); }

        #endregion

        /**
         * INTERFACES IMPLEMENTATION
         */
        public int CompareTo(Empleados empleado) => string.Compare(this.Codigo, empleado.Codigo, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Uses exact, case-sensitive equality on Codigo, while CompareTo ignores case.
        /// </summary>
        public bool Equals(Empleados other) => this.Codigo == other.Codigo;

        /// <summary>
        /// Hash matches Equals because both depend only on Codigo.
        /// </summary>
        public override int GetHashCode() => Codigo.GetHashCode();
    }
}

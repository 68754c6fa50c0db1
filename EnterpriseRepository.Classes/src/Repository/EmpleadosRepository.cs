/*
 * Maps Empleados entities to the per-company EMPLEADOS table through GeneralRepository, and can
 * attach related data to employees that are already loaded. LoadRelatedEntities gathers the
 * distinct employee codes and runs one batch read for each requested related type. Alta/baja dates
 * and access profiles come from hand-written SQL. Cards, passwords and EmpleadosBiometrias come
 * from three sub-repositories built with the same settings. The results are then handed out to
 * each employee by Codigo. The Foto column is kept out of the generic column list: it is read as
 * text through GetSelectFields and LoadFoto, and written separately by SaveEmployeePhoto inside a
 * transaction that the caller supplies.
 */
using BD;
using CommonData.Devices;
using CommonData.EnterpriseRepository;
using ExtensionMethods.Clases;
using IRepository;
using IRepository.Exceptions;
using Shared.Common;
using Shared.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using ExtensionMethods;

namespace EnterpriseRepository.Classes.Repository
{
    public class EmpleadosRepository : GeneralRepository<Empleados>
    {
        /// <summary>
        /// The three sub-repositories are created in the constructor with this repository's
        /// settings, and each one is used by exactly one of the Get helpers below.
        /// </summary>
        private EmpleadosTarjetasRepository m_empleadosTarjetasRepository;
        private EmpleadosPasswordsRepository m_empleadosPasswordsRepository;
        private EmpleadosBiometriasRepository m_empleadosBiometriasRepository;

        public EmpleadosRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
            m_empleadosTarjetasRepository = new EmpleadosTarjetasRepository(databaseSettings);
            m_empleadosPasswordsRepository = new EmpleadosPasswordsRepository(databaseSettings);
            m_empleadosBiometriasRepository = new EmpleadosBiometriasRepository(databaseSettings);
        }

        /// <summary>
        /// Holds 29 entries in the same order as GetColumnNames. Foto is not here, so the generic
        /// write does not include the photo; SaveEmployeePhoto writes it.
        /// </summary>
        protected override string[] GetValuesFromEntity(Empleados entity)
        {
            return new[]
            {
                entity.Alias,
                entity.Apellidos,
                entity.Codigo,
                entity.Coste1,
                entity.Coste2,
                entity.Coste3,
                entity.Coste4,
                entity.Coste5,
                entity.CP,
                entity.Direccion,
                entity.FechaNacimiento.ToDatabaseString(),
                entity.IdCalendario,
                entity.IdCentro,
                entity.IdHorario,
                entity.IdPerfil,
                entity.IdResponsable,
                entity.IdUbicacion,
                entity.Mail,
                entity.Movil,
                entity.NIF,
                entity.Nombre,
                entity.Observaciones,
                entity.Password,
                entity.Poblacion,
                entity.Privilegios.ToString(),
                entity.Provincia,
                entity.Tarjeta,
                entity.Telefono,
                entity.TurnoNoche.ToStringExt()
            };
        }

        protected override string GetTableName(string companyId)
        {
            // The same EMPLEADOS prefix plus company id is built by hand in the SQL of
            // GetAltasBajas and GetPerfilesAcceso.
            return "EMPLEADOS" + companyId;
        }

        protected override string[] GetColumnNames()
        {
            return new[]
            {
                "Alias",
                "Apellidos",
                "Codigo",
                "Coste1",
                "Coste2",
                "Coste3",
                "Coste4",
                "Coste5",
                "CP",
                "Direccion",
                "FechaNacimiento",
                "IdCalendario",
                "IdCentro",
                "IdHorario",
                "IdPerfil",
                "IdResponsable",
                "IdUbicacion",
                "Mail",
                "Movil",
                "NIF",
                "Nombre",
                "Observaciones",
                "Password",
                "Poblacion",
                "Privilegios",
                "Provincia",
                "Tarjeta",
                "Telefono",
                "TurnoNoche",
            };
        }

        protected override string GetCondition(Empleados entity)
        {
            // Codigo alone identifies an employee. SaveEmployeePhoto also uses this condition.
            return $"Codigo='{entity.Codigo?.Replace("'", "''")}'";
        }

        protected override Empleados GetEntityFromDb(TELVORIA dr)
        {
            // Each property is read only if its column was selected. Otherwise it falls back to a
            // default: an empty string, DateTime.MinValue for FechaNacimiento, -1 for Privilegios
            // and false for TurnoNoche. This lets partial selects produce entities without failing
            // on missing columns.
            var empleado = new Empleados
            {
                Alias = ContainsSelectField("Alias") ? dr.SafeGetString("Alias") : string.Empty,
                Apellidos = ContainsSelectField("Apellidos") ? dr.SafeGetString("Apellidos") : string.Empty,
                Codigo = ContainsSelectField("Codigo") ? dr.SafeGetString("Codigo") : string.Empty,
                Coste1 = ContainsSelectField("Coste1") ? dr.SafeGetString("Coste1") : string.Empty,
                Coste2 = ContainsSelectField("Coste2") ? dr.SafeGetString("Coste2") : string.Empty,
                Coste3 = ContainsSelectField("Coste3") ? dr.SafeGetString("Coste3") : string.Empty,
                Coste4 = ContainsSelectField("Coste4") ? dr.SafeGetString("Coste4") : string.Empty,
                Coste5 = ContainsSelectField("Coste5") ? dr.SafeGetString("Coste5") : string.Empty,
                CP = ContainsSelectField("CP") ? dr.SafeGetString("CP") : string.Empty,
                Direccion = ContainsSelectField("Direccion") ? dr.SafeGetString("Direccion") : string.Empty,
                FechaNacimiento = ContainsSelectField("FechaNacimiento") ? dr.SafeGetString("FechaNacimiento").ToDate() : DateTime.MinValue,
                IdCalendario = ContainsSelectField("IdCalendario") ? dr.SafeGetString("IdCalendario") : string.Empty,
                IdCentro = ContainsSelectField("IdCentro") ? dr.SafeGetString("IdCentro") : string.Empty,
                IdHorario = ContainsSelectField("IdHorario") ? dr.SafeGetString("IdHorario") : string.Empty,
                IdPerfil = ContainsSelectField("IdPerfil") ? dr.SafeGetString("IdPerfil") : string.Empty,
                IdResponsable = ContainsSelectField("IdResponsable") ? dr.SafeGetString("IdResponsable") : string.Empty,
                IdUbicacion = ContainsSelectField("IdUbicacion") ? dr.SafeGetString("IdUbicacion") : string.Empty,
                Mail = ContainsSelectField("Mail") ? dr.SafeGetString("Mail") : string.Empty,
                Movil = ContainsSelectField("Movil") ? dr.SafeGetString("Movil") : string.Empty,
                NIF = ContainsSelectField("NIF") ? dr.SafeGetString("NIF") : string.Empty,
                Nombre = ContainsSelectField("Nombre") ? dr.SafeGetString("Nombre") : string.Empty,
                Observaciones = ContainsSelectField("Observaciones") ? dr.SafeGetString("Observaciones") : string.Empty,
                Password = ContainsSelectField("Password") ? dr.SafeGetString("Password") : string.Empty,
                Poblacion = ContainsSelectField("Poblacion") ? dr.SafeGetString("Poblacion") : string.Empty,
                Privilegios = ContainsSelectField("Privilegios") ? dr.SafeGetInt("Privilegios") : -1,
                Provincia = ContainsSelectField("Provincia") ? dr.SafeGetString("Provincia") : string.Empty,
                Tarjeta = ContainsSelectField("Tarjeta") ? dr.SafeGetString("Tarjeta") : string.Empty,
                Telefono = ContainsSelectField("Telefono") ? dr.SafeGetString("Telefono") : string.Empty,
                TurnoNoche = ContainsSelectField("TurnoNoche") && dr.SafeGetBool("TurnoNoche")
            };

            // Foto is loaded apart from the other columns because LoadFoto turns read failures
            // into null.
            LoadFoto(empleado, dr);
            return empleado;
        }

        protected override void LoadRelatedEntities(HashSet<Empleados> entities = null, IEnumerable<Type> relatedTypes = null, int? maxRelatedThreshold = null)
        {
            // Nothing is loaded when no related types are requested.
            if (relatedTypes == null || !relatedTypes.Any())
            {
                return;
            }

            // This is a deferred Distinct query, so it is run again each time it is enumerated: by
            // Any, by Count and Single in GetAltasBajas, and in the IN lists and filters.
            IEnumerable<string> codigosEmpleados = entities?.Select(tc => tc.Codigo).Distinct();

            // This check also guarantees that entities is not null in the foreach below.
            if (codigosEmpleados == null || !codigosEmpleados.Any())
            {
                return;
            }

            // Each related kind is loaded only if its type is in relatedTypes. Each kind uses one
            // query for all the codes, not one query per employee.
            bool loadAltaBaja = relatedTypes.Any(t => t == typeof(EmpleadosAltaBaja));
            IDictionary<string, (string Alta, string Baja)> empleadosAltaBaja = null;

            if (loadAltaBaja)
            {
                empleadosAltaBaja = GetAltasBajas(codigosEmpleados);
            }

            bool loadTarjetas = relatedTypes.Any(t => t == typeof(EmpleadosTarjetas));

            ILookup<string, EmpleadosTarjetas> tarjetasByCodigo = null;

            if (loadTarjetas)
            {
                tarjetasByCodigo = GetTarjetas(codigosEmpleados).ToLookup(tc => tc.IdEmpleado);
            }

            bool loadPasswords = relatedTypes.Any(t => t == typeof(EmpleadosPasswords));
            ILookup<string, EmpleadosPasswords> passwordsByCodigo = null;

            if (loadPasswords)
            {
                passwordsByCodigo = GetPasswords(codigosEmpleados).ToLookup(tc => tc.IdEmpleado);
            }

            bool loadBiometrias = relatedTypes.Any(t => t == typeof(EmpleadosBiometrias));
            ILookup<string, EmpleadosBiometrias> biometriasByCodigo = null;

            if (loadBiometrias)
            {
                // The employee code is read through the EmpleadosBiometriasKey cast.
                biometriasByCodigo = GetBiometrias(codigosEmpleados).ToLookup(tc => ((EmpleadosBiometriasKey)tc).IdEmpleado);
            }

            bool loadPerfilesAccesos = relatedTypes.Any(t => t == typeof(PerfilesAcceso));
            ILookup<string, PerfilesAcceso> perfilesAcceso = null;

            if (loadPerfilesAccesos)
            {
                // The key matches the Publico:IdPerfil form built in GetPerfilesAcceso. Rows for
                // the employee's own profile (Publico 0) carry the employee Codigo as IdPerfil,
                // and rows for the shared profile (Publico 1) carry the profile id. So employee E7
                // with profile P2 gets keys "0:E7" and "1:P2".
                perfilesAcceso = GetPerfilesAcceso(codigosEmpleados).ToLookup(tc => $"{tc.Publico}:{tc.IdPerfil}");
            }

            foreach (var empleado in entities)
            {
                var codigo = empleado.Codigo;

                // When an employee has no entry, Alta and Baja are left unchanged.
                if (loadAltaBaja && empleadosAltaBaja.TryGetValue(codigo, out var fechaAltaBaja))
                {
                    empleado.Alta = fechaAltaBaja.Alta;
                    empleado.Baja = fechaAltaBaja.Baja;
                }

                if (loadTarjetas)
                {
                    // An ILookup returns an empty sequence for a missing key, so an employee with
                    // no cards gets an empty list, not null. Sort uses the default comparer of the
                    // element type.
                    var tarjetas = tarjetasByCodigo[codigo].ToList();
                    tarjetas.Sort();
                    empleado.Tarjetas = new List<EmpleadosTarjetas>(tarjetas);
                }

                if (loadPasswords)
                {
                    var passwords = passwordsByCodigo[codigo].ToList();
                    passwords.Sort();
                    empleado.Passwords = new List<EmpleadosPasswords>(passwords);
                }

                if (loadBiometrias)
                {
                    var biometrias = biometriasByCodigo[codigo].ToList();
                    biometrias.Sort();
                    empleado.Biometrias = new List<EmpleadosBiometrias>(biometrias);
                }

                if (loadPerfilesAccesos)
                {
                    // Own-profile rows are found by the employee's Codigo, and shared-profile rows
                    // by the employee's IdPerfil, following the key format built above.
                    var accesosPublicos = perfilesAcceso[$"{0}:{empleado.Codigo}"];
                    var accesosGlobales = perfilesAcceso[$"{1}:{empleado.IdPerfil}"];

                    var collection = new List<PerfilesAcceso>();
                    collection.AddSafe(accesosPublicos);
                    collection.AddSafe(accesosGlobales);

                    empleado.PerfilesAcceso = collection;
                }
            }
        }

        /// <summary>
        /// Returns an (Alta, Baja) pair for each requested code that exists in EMPLEADOS. Because
        /// of the LEFT JOIN, codes with no history rows are still returned.
        /// </summary>
        private IDictionary<string, (string Alta, string Baja)> GetAltasBajas(IEnumerable<string> idsEmpleados)
        {
            IDictionary<string, (string Alta, string Baja)> empleadosAltaBaja = new Dictionary<string, (string Alta, string Baja)>();

            using (var telvoria = GetTELVORIA(nameof(GetAltasBajas)))
            {
                // One code gives "='X'" and several give " IN('X','Y')". Single quotes are doubled
                // in each code. The caller has already ruled out an empty list.
                var empleados = idsEmpleados.Count().CompareTo(1) == 0 ?
                    $"='{idsEmpleados.Single()?.Replace("'", "''")}'" :
                    $" IN('{string.Join("','", idsEmpleados.Select(id => id?.Replace("'", "''")))}')";

                // ROW_NUMBER numbers each employee's dates in ascending order, and % 2 splits them
                // into odd positions (1) and even positions (0). Alta is the latest odd-position
                // date and Baja the latest even-position date. With dates D1<D2<D3, Alta is D3 and
                // Baja is D2.
                var sql = $@"WITH ORDENACION AS
	                                        (SELECT IDEMPLEADO,FECHA,ROW_NUMBER() OVER (PARTITION BY IDEMPLEADO	ORDER BY FECHA) % 2 AS Number
	                                        FROM EMPLEADOS_ALTABAJA{telvoria.CompanyId}
	                                        ORDER BY FECHA DESC),
                                        ALTA_BAJA AS
	                                        (SELECT EAB.IDEMPLEADO,MAX(A.FECHA) ALTA,MAX(B.FECHA) BAJA
	                                        FROM EMPLEADOS_ALTABAJA{telvoria.CompanyId} EAB
	                                        LEFT JOIN ORDENACION A ON EAB.IDEMPLEADO = A.IDEMPLEADO
	                                        AND A.NUMBER = 1
	                                        LEFT JOIN ORDENACION B ON EAB.IDEMPLEADO = B.IDEMPLEADO
	                                        AND B.NUMBER = 0
	                                        GROUP BY EAB.IDEMPLEADO)
                                        SELECT e.Codigo,a.Alta,a.Baja
                                        FROM EMPLEADOS{telvoria.CompanyId} e 
                                        LEFT JOIN ALTA_BAJA a ON e.CODIGO = a.IDEMPLEADO 
                                        WHERE e.Codigo{empleados}";

                telvoria.Query(sql);

                while (telvoria.Read())
                {
                    var codigo = telvoria.GetString("Codigo");
                    var alta = telvoria.GetString("Alta");
                    var baja = telvoria.GetString("Baja");

                    (string Alta, string Baja) dataAltaBaja = (alta, baja);
                    // Dictionary.Add throws if the query returns the same Codigo twice.
                    empleadosAltaBaja.Add(codigo, dataAltaBaja);
                }

            }

            return empleadosAltaBaja;
        }

        private IEnumerable<EmpleadosTarjetas> GetTarjetas(IEnumerable<string> idsEmpleados)
        {
            // The predicate is passed to the sub-repository's GetContext before its Select is
            // called. GetPasswords and GetBiometrias follow the same two steps, each on its own
            // sub-repository.
            Expression<Func<EmpleadosTarjetas, bool>> exp = com => idsEmpleados.Contains(com.IdEmpleado);
            m_empleadosTarjetasRepository.GetContext(exp);

            return m_empleadosTarjetasRepository.Select();
        }

        private IEnumerable<EmpleadosPasswords> GetPasswords(IEnumerable<string> idsEmpleados)
        {
            Expression<Func<EmpleadosPasswords, bool>> exp = com => idsEmpleados.Contains(com.IdEmpleado);
            m_empleadosPasswordsRepository.GetContext(exp);

            return m_empleadosPasswordsRepository.Select();
        }

        private IEnumerable<EmpleadosBiometrias> GetBiometrias(IEnumerable<string> idsEmpleados)
        {
            Expression<Func<EmpleadosBiometrias, bool>> exp = com => idsEmpleados.Contains(com.IdEmpleado);
            m_empleadosBiometriasRepository.GetContext(exp);

            return m_empleadosBiometriasRepository.Select();
        }

        /// <summary>
        /// Builds access rows for each terminal. The outer joins keep terminals where the
        /// employee's own row or the shared-profile row exists, and COALESCE takes the employee's
        /// own values first.
        /// </summary>
        private IEnumerable<PerfilesAcceso> GetPerfilesAcceso(IEnumerable<string> idsEmpleados)
        {
            string query;
            var collection = new List<PerfilesAcceso>();

            using (var telvoRia = GetTELVORIA(nameof(GetPerfilesAcceso)))
            {
                // The INNER JOIN ON 1=1 pairs every employee with every terminal. The WHERE clause
                // then keeps only pairs that have an own-profile or a shared-profile row. Unlike
                // GetAltasBajas, this query always uses an IN list, even for a single code.
                query = "SELECT t.Codigo IdTerminal,COALESCE(pav.IdPerfil, pab.IdPerfil) IdPerfilAcceso,COALESCE(pav.Publico, pab.Publico) Publico,COALESCE(pav.Opcion1, pab.Opcion1) Opcion1,COALESCE(pav.Opcion2, pab.Opcion2) Opcion2,COALESCE(pav.Opcion3, pab.Opcion3) Opcion3,COALESCE(pav.Tipo, pab.Tipo) TipoAcceso,COALESCE(pav.Indice, pab.Indice) Indice " +
                  $"FROM EMPLEADOS{telvoRia.CompanyId} e INNER JOIN TERMINALES{telvoRia.CompanyId} t ON 1=1 LEFT JOIN PERFILES_ACCESOS{telvoRia.CompanyId} pab ON e.IdPerfil = pab.IdPerfil AND pab.Publico=1 AND t.Codigo=pab.IdTerminal LEFT JOIN PERFILES_ACCESOS{telvoRia.CompanyId} pav ON e.Codigo = pav.IdPerfil AND pav.Publico=0 AND t.Codigo=pav.IdTerminal " +
                  $"WHERE (pav.IdPerfil IS NOT NULL OR pab.IdPerfil IS NOT NULL) AND e.Codigo IN ({"'" + string.Join("','", idsEmpleados.Select(id => id?.Replace("'", "''"))) + "'" })";

                telvoRia.Query(query);

                while (telvoRia.Read())
                {
                    // Every row is marked AccessAllowType.Allow here, whatever else it contains.
                    // IdPerfil and Publico come from the COALESCE, so they follow the own-profile
                    // row when one exists.
                    var perfil = new PerfilesAcceso
                    {
                        Publico = telvoRia.GetInt("Publico"),
                        IdPerfil = telvoRia.GetString("IdPerfilAcceso"),
                        Tipo = telvoRia.GetInt("TipoAcceso"),
                        Acceso = (int)AccessAllowType.Allow,
                        IdTerminal = telvoRia.GetString("IdTerminal"),
                        Opcion1 = telvoRia.GetString("Opcion1"),
                        Opcion2 = telvoRia.GetString("Opcion2"),
                        Opcion3 = telvoRia.GetString("Opcion3")
                    };

                    collection.Add(perfil);
                }
            }

            return collection;
        }

        protected override string GetSelectFields(bool selectFieldsOverride = true)
        {
            string fields;

            if (selectFieldsOverride)
            {
                // The photo column is added as CONVERT_FROM(Foto, 'UTF-8') with the alias Foto, so
                // the reader still finds it under the name Foto, as text rather than raw bytes.
                var selectFields = GetColumnNames()
                    .Where(c => c != "Foto")
                    .ToList();

                selectFields.Add("CONVERT_FROM(Foto, 'UTF-8') Foto");

                fields = string.Join(",", selectFields);
            }
            else
            {
                // When the override is off, the base class's field list is used unchanged.
                fields = base.GetSelectFields(false);
            }

            return fields;
        }

        protected void SaveEmployeePhoto(Empleados entity, TELVORIA transaction)
        {
            var tableName = GetTableName(transaction.CompanyId);
            // The condition filters on the employee's Codigo, so the photo goes to that employee's
            // row in the caller's transaction.
            var condition = "WHERE " + GetCondition(entity);
            
            var success = transaction.TransactionalBase64ToBD(entity.Foto, tableName, "Foto", condition);

            if (!success)
            {
                // A false result from TransactionalBase64ToBD becomes a RepositoryException, so
                // the caller's transaction sees the failure.
                throw new RepositoryException(transaction, null);
            }
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are compiled only when
        /// DEBUG_SAVELOCALPHOTO is defined. Any exception inside it is discarded.
        /// </summary>
        [Conditional("DEBUG_SAVELOCALPHOTO")]
        void SaveLocalFoto(Empleados entity, string codigo, string prefix = null)
        {
            try
            {
                if (entity == null)
                {
                    // When no entity is passed, it is looked up by codigo through GetContext and
                    // then FindOne.
                    Expression<Func<Empleados, bool>> exp = e => e.Codigo == codigo;
                    GetContext(exp);
                    entity = FindOne(exp.Compile());
                }

                if (!string.IsNullOrEmpty(entity.FotoRaw))
                {
                    var date = new DateTimeOffset(HiResDateTime.UtcNow).ToLocalTime();

                    var guid = entity.FotoRaw.ToHashedGuid(HashAlgorithmName.SHA1);
                    prefix = string.IsNullOrEmpty(prefix) ? string.Empty : $"{prefix}_";

                    // Writes to the current directory. With prefix "in" and Codigo "E1", the name
                    // is "[32 hex digits]in_E1_" followed by the local date, time and milliseconds
                    // in brackets and ".jpg". The :N format gives the guid without hyphens.
                    var path = $".\\[{guid:N}]{prefix}{entity.Codigo}_{date:[yyyyMMdd][HHmmss][fff]}.jpg";

                    var photo = entity.FotoRaw.Base64ToImage();
                    photo?.Save(path, ImageFormat.Jpeg);
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        void LoadFoto(Empleados entity, TELVORIA dr)
        {
            string foto;

            try
            {
                // Foto is an empty string when the column was not selected, and null when reading
                // it threw. Callers can tell the two apart.
                foto = ContainsSelectField("Foto") ? dr.SafeGetFoto("Foto") : string.Empty;
            }
            catch (Exception)
            {
                foto = null;
            }
            
            entity.Foto = foto;
        }

        protected override void ClearRelatedEntities(HashSet<Empleados> hashSet)
        {
            // Runs RemoveRelatedEntities on every entity in the set.
            hashSet.ForEach(RemoveRelatedEntities);
        }

        void RemoveRelatedEntities(Empleados entity)
        {
            // Each list is emptied only if it is a List<T>, and the property is then set to null.
            // Any other holder of the same list instance also sees it emptied.
            if (entity.Tarjetas != null)
            {
                (entity.Tarjetas as List<EmpleadosTarjetas>)?.Clear();
                entity.Tarjetas = null;
            }

            if (entity.Passwords != null)
            {
                (entity.Passwords as List<EmpleadosPasswords>)?.Clear();
                entity.Passwords = null;
            }

            if (entity.Biometrias != null)
            {
                (entity.Biometrias as List<EmpleadosBiometrias>)?.Clear();
                entity.Biometrias = null;
            }

            if (entity.PerfilesAcceso != null)
            {
                (entity.PerfilesAcceso as List<PerfilesAcceso>)?.Clear();
                entity.PerfilesAcceso = null;
            }

        }
    }
}

/*
 * Stores employee biometric templates and per-terminal pending-change rows in tables whose names
 * end in the company id, using SQL text built here and run through IDB. On the write path, the
 * UpdateDevices… and Set…ToBeUpdated methods mark templates for terminals through InsertState. On
 * the read path, the methods list the pending rows for one terminal and state and turn them into
 * Fingerprint, Face or UnifiedBioData records, and the Delete…ToUpdate methods remove those rows
 * afterwards. Templates are saved as an upsert in Insert and removed with a count-then-delete in
 * DeleteBiometries. Most write methods take an optional transaction, wrap their work in
 * ManageOpenTransaction and ManageCloseTransaction, and pass the transaction down to the helpers
 * they call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CommonData.CodeLenghts;
using CommonData.PushSDK;
using CommonData.PushSDK.BioData;
using BD;
using ExtensionMethods;
using Shared.Common.Extensions;
using BrabeTro;

namespace Communication
{
	/// <summary>
	/// Each instance is scoped to one company id, which ends every table name. Equality, hashing
	/// and ordering use only the serial number, so two managers for different companies with the
	/// same serial compare equal.
	/// </summary>
	public class BiometryDBManager : IEquatable<BiometryDBManager>, IComparable<BiometryDBManager>, IComparable
	{
		#region Private members

		/// <summary>
		/// Cache behind SupportedBiometries; it is static, so all instances share it.
		/// </summary>
		private static BioDataType[] m_supportedBiometries;

		#endregion

		#region Public members

		/// <summary>
		/// Built on first read from every BioDataType value whose IsSupported() is true, then
		/// reused. GetBiometries and CountBiometries fall back to it when no types are given.
		/// </summary>
		public static BioDataType[] SupportedBiometries => m_supportedBiometries ?? (m_supportedBiometries = EnumExtensions.ToEnumerable<BioDataType>(b => b.IsSupported()).ToArray());

		#endregion

		#region Constructors

		/// <summary>
		///     Initializes a new instance of the <see cref="BiometryDBManager" /> class.
		/// </summary>
		/// <param name="companyId">Company identifier.</param>
		/// <param name="serialNumber">Serial number.</param>
		public BiometryDBManager(string companyId, string serialNumber)
		{
			m_companyId = companyId;
			m_serialNumber = serialNumber;
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="BiometryDBManager" /> class.
		/// </summary>
		/// <param name="companyId">Company identifier.</param>
		public BiometryDBManager(string companyId) : this(companyId, null) { }

		#endregion

		#region Protected members

		/// <summary>
		/// Template table name; for example, company id "01" gives EMPLEADOS_BIOMETRIAS01.
		/// </summary>
		protected string TableName => $"EMPLEADOS_BIOMETRIAS{m_companyId}";

		/// <summary>
		/// Pending-change table, keyed by terminal, state and the template's identity columns.
		/// </summary>
		protected string StateTableName => $"BIOMETRIAS_ESTADO{m_companyId}";

		/// <summary>
		/// Passed to TransactionSave together with GetInsertValues, whose values follow this same
		/// column order.
		/// </summary>
		protected string[] InsertFields =>
			new[]
			{
				"IdEmpleado", "Tipo", "Numero", "Indice",
				"Algoritmo", "Formato", "Cadena", "BajoCoaccion"
			};

		/// <summary>
		/// Paired with GetInsertStateValues in the same order: terminal, state code, employee,
		/// type, number, index, version.
		/// </summary>
		protected string[] InsertStateFields =>
			new[]
			{
				"IdTerminal", "Estado", "IdEmpleado",
				"Tipo",
				"Numero",
				"Indice", "Algoritmo"
			};

		/// <summary>
		/// An upsert of an existing template changes only this column; GetUpdateValues supplies its
		/// single value.
		/// </summary>
		protected string[] UpdateFields => new[] { "Cadena" };

		#endregion

		#region Constants

		/// <summary>
		/// Version used by SetFingerToBeUpdated and by the placeholder Fingerprint entries.
		/// </summary>
		private const string DefaultFPBiokey = "10";
		/// <summary>
		/// Version written for face templates and face state rows.
		/// </summary>
		private const string DefaultFaceBiokey = "7";

		/// <summary>
		/// Used only to build table names (TableName, StateTableName, GetDevices).
		/// </summary>
		private string m_companyId;
		/// <summary>
		/// Used only for equality, hashing and ordering; the one-argument constructor leaves it
		/// null.
		/// </summary>
		private string m_serialNumber;

		#endregion

		#region Public members

		/// <summary>
		/// Converts each fingerprint with ToBiometry and forwards the result; an empty array marks
		/// nothing and returns true.
		/// </summary>
		public bool UpdateDevicesWithFingerprints(string devicesCondition, DbRowState state, IDB transaction = null, params FingerprintTemplate[] fingerprints) =>
			UpdateDevicesWithBiometries(devicesCondition, state, transaction, fingerprints.Select(fp => fp.ToBiometry()).ToArray());

		/// <summary>
		/// Loads the codes of terminals matching devicesCondition, a raw SQL fragment placed after
		/// WHERE, and marks the given biometries on each one.
		/// </summary>
		public bool UpdateDevicesWithBiometries(string devicesCondition, DbRowState state, IDB transaction = null, params BiometryTemplate[] biometries)
		{
			bool succeeded = true;
			List<string> devices = GetDevices(devicesCondition);
			// Stops at the first terminal that fails; later terminals are not marked and false is
			// returned.
			for (int i = 0; succeeded && i < devices.Count; i++)
			{
				string device = devices[i];
				succeeded = UpdateDeviceWithBiometries(device, state, transaction, biometries);
			}

			return succeeded;
		}

		/// <summary>
		/// Writes one state row per biometry for this terminal, with the version built from the
		/// type and Algoritmo. The loop stops at the first failed insert, and that result goes to
		/// the close call.
		/// </summary>
		public bool UpdateDeviceWithBiometries(string deviceId, DbRowState state, IDB transaction = null, params BiometryTemplate[] biometries)
		{
			IDBTransactionManager.ManageOpenTransaction(ref transaction, out bool manager);
			bool succeeded = true;
			for (int i = 0; succeeded && i < biometries.Length; i++)
			{
				BiometryTemplate biometry = biometries.ElementAt(i);
				string employeeId = biometry.EmployeeId;
				// Tipo holds the int code of the type and is parsed back into the enum here.
				BioDataType type = biometry.Tipo.ParseEnum<BioDataType>();
				int number = biometry.Numero;
				int index = biometry.Indice;
				string version = CommonData.Devices.Version.CreateFullVersion(type, biometry.Algoritmo);
				succeeded = SetBiometryToBeUpdated(deviceId, employeeId, type, number, index, version, state, transaction);
			}

			IDBTransactionManager.ManageCloseTransaction(manager, transaction, ref succeeded);
			return succeeded;
		}

		/// <summary>
		/// Reads every stored template of the employee across SupportedBiometries and marks them
		/// all on the terminal; if the employee has none, nothing is written and true is returned.
		/// </summary>
		public bool UpdateDeviceWithUserBiometries(string deviceId, string employeeId, DbRowState state, IDB transaction = null)
		{
			// Read before the transaction is opened, through its own IDB query.
			List<BiometryTemplate> biometries = GetBiometries(employeeId);

			IDBTransactionManager.ManageOpenTransaction(ref transaction, out bool manager);
			bool succeeded = UpdateDeviceWithBiometries(deviceId, state, transaction, biometries.ToArray());
			IDBTransactionManager.ManageCloseTransaction(manager, transaction, ref succeeded);
			return succeeded;
		}

		/// <summary>
		/// Lists the fingerprints the terminal must apply for the given state, from FP50 state rows
		/// sorted by employee, number and index. A row whose number parses to FingerType.All stands
		/// for the whole hand. Other rows give a Delete marker, or the stored template for Modify.
		/// </summary>
		public List<Fingerprint> GetDeviceFingerprintsToUpdate(string deviceId, DbRowState status)
		{
			List<Fingerprint> fingerprints = new List<Fingerprint>();

			// Estado is matched against the state's numeric code, and only FP50 rows are read.
			IDB db = IDB.Create
			(
				$"SELECT IdEmpleado,Numero " +
				$"FROM {StateTableName} WHERE IdTerminal" +
				$" = '{EscapeSqlValue(deviceId)}' AND Estado" + $" = '{status.GetHashCode()}' AND Tipo = '{((int)BioDataType.FP50).ToString()}' " +
				$"ORDER BY IdEmpleado,Numero,Indice"
			);

			try
			{
				while (db.Read())
				{
					string idEmpleado = db.GetString("IdEmpleado");
					int numero = db.GetInt("Numero");
					// The All branch ignores status: it yields the stored templates, or valid
					// placeholders when there are none.
					if (numero.ParseEnum<FingerType>() == FingerType.All)
					{
						// Every FP50 template of the employee, for any finger, index or version.
						List<BiometryTemplate> templates = GetBiometries(idEmpleado, null, null, null, BioDataType.FP50).ToList();
						if (templates.Any())
						{
							fingerprints.AddRange(templates.Select(t => t.AdaptTo<Fingerprint>()));
						}
						else
						{
							// With no stored templates, one placeholder is added per finger whose
							// code is between 0 and 9, each with an empty template, IsValid true
							// and the default version; an employee with no FP50 rows thus yields
							// entries for fingers 0 through 9.
							foreach (FingerType finger in EnumExtensions.ToEnumerable<FingerType>(f => f.GetHashCode().IsBetween(0, 9, true, true)).ToArray())
							{
								Fingerprint fp = new Fingerprint
								{
									EmployeeID = idEmpleado.ToLong().ToString(),
									FingerprintSN = finger.GetHashCode().ToString(),
									FingerprintSize = string.Empty,
									IsValid = true,
									Template = string.Empty,
									BiokeyVersion = DefaultFPBiokey.ToDouble().ToString(Biometry.VersionFormat, CultureInfo.InvariantCulture),
									Stamp = 0L
								};

								fingerprints.Add(fp);
							}
						}
					}
					else
					{
						// States other than Delete and Modify add nothing for single-finger rows.
						switch (status)
						{
							// A deletion only needs the employee and finger to reach the terminal,
							// so the entry has no template and IsValid is false.
							case DbRowState.Delete:
								fingerprints.Add(new Fingerprint
								{
									EmployeeID = idEmpleado.ToLong().ToString(),
									FingerprintSN = numero.ToString(),
									FingerprintSize = string.Empty,
									IsValid = false,
									Template = string.Empty,
									BiokeyVersion = DefaultFPBiokey.ToDouble().ToString(Biometry.VersionFormat, CultureInfo.InvariantCulture),
									Stamp = 0L
								});
								break;
							case DbRowState.Modify:
							{
								// The count is checked first so that templates are read only when
								// one exists. A pending Modify whose template is gone since
								// produces no entry.
								List<BiometryTemplate> templates = CountBiometries(idEmpleado, numero, null, null, null, BioDataType.FP50) <= 0L
									? new List<BiometryTemplate>()
									: GetBiometries(idEmpleado, numero, null, null, BioDataType.FP50);

								foreach (BiometryTemplate template in templates)
								{
									Fingerprint fingerprint = template.AdaptTo<Fingerprint>();
									if (fingerprint != null)
									{
										fingerprints.Add(fingerprint);
									}
								}
							}
								break;
						}
					}
				}
			}
			finally
			{
				// Dispose runs even when reading, or a nested query, throws.
				db.Dispose();
				db = null;
			}

			return fingerprints;
		}

		/// <summary>
		/// Same pattern as the fingerprint listing, for Face rows keyed by Indice (the face id)
		/// instead of Numero; faces have no All expansion.
		/// </summary>
		public List<Face> GetDeviceFacesToUpdate(string deviceId, DbRowState status)
		{
			List<Face> faces = new List<Face>();

			IDB db = IDB.Create
			(
				$"SELECT IdEmpleado,Indice " +
				$"FROM {StateTableName} WHERE IdTerminal" +
				$" = '{EscapeSqlValue(deviceId)}' AND Estado" +
				$" = '{status.GetHashCode()}' " +
				$"AND Tipo = '{((int)BioDataType.Face).ToString()}' " +
				$"ORDER BY IdEmpleado"
			);

			try
			{
				if (db.HasRows)
				{
					while (db.Read())
					{
						string idEmpleado = db.GetString("IdEmpleado");
						int indice = db.GetInt("Indice");
						switch (status)
						{
							case DbRowState.Delete:
								faces.Add(new Face
								{
									EmployeeID = idEmpleado.ToLong().ToString(),
									FID = indice.ToString(),
									Size = 0,
									IsValid = false,
									Template = string.Empty
								});
								break;
							case DbRowState.Modify:
							{
								// Single throws when more than one stored face of the employee has
								// this index, so a Modify row expects at most one match.
								BiometryTemplate? template = CountBiometries(idEmpleado, null, indice, null, null, BioDataType.Face) <= 0L
									? (BiometryTemplate?)null
									: GetBiometries(idEmpleado, null, indice, null, BioDataType.Face).Single();

								Face face = template?.AdaptTo<Face>();
								if (face != null) faces.Add(face);
							}
								break;
						}
					}
				}
			}
			finally
			{
				db.Dispose();
				db = null;
			}

			return faces;
		}

		/// <summary>
		/// General listing restricted to the Number and Hand types, each row mapped to
		/// UnifiedBioData. The number column is turned back into the type-specific enum through the
		/// type's configuration, and the stored Algoritmo is combined with the type into a full
		/// version.
		/// </summary>
		public List<UnifiedBioData> GetDeviceBiometriesToUpdate(string deviceId, DbRowState status)
		{
			List<UnifiedBioData> biometries = new List<UnifiedBioData>();

			// GetCondition adds the terminal, the state code and the Number/Hand type filter;
			// there is no employee, number, index or version filter.
			IDB db = IDB.Create
			(
				$"SELECT IdEmpleado,Tipo,Numero,Indice,Algoritmo " +
				$"FROM {StateTableName} {GetCondition(true, deviceId, status.GetHashCode().ToString(), null, null, null, null, BioDataType.Number, BioDataType.Hand)} " +
				$"ORDER BY IdEmpleado"
			);

			try
			{
				while (db.Read())
				{
					string employeeId = db.GetString("IdEmpleado");
					BioDataType bioType = db.GetInt("Tipo").ParseEnum<BioDataType>();
					// GetBioNumber maps the raw number to the enum belonging to this type; its
					// GetHashCode below turns it back into the number for the template lookup.
					Enum bioNumber = bioType.Configuration().Biometry.GetBioNumber(db.GetInt("Numero"));
					int index = db.GetInt("Indice");
					string version = db.GetString("Algoritmo");

					switch (status)
					{
						case DbRowState.Delete:
							biometries.Add(new UnifiedBioData
							{
								EmployeeID = employeeId.ToLong().ToString(),
								BioType = bioType,
								BioNumber = bioNumber,
								Index = index,
								BioVersion = CommonData.Devices.Version.CreateFullVersion(bioType, version),
								Valid = false,
								Duress = false,
								FormatType = BioFormatType.Propietary,
								Stamp = 0L,
								Template = string.Empty
							});
							break;
						case DbRowState.Modify:
						{
							// Looks up by employee, number, index, version and type; Single throws
							// if more than one stored template matches.
							BiometryTemplate? template = CountBiometries(employeeId, bioNumber.GetHashCode(), index, version, null, bioType) <= 0L
								? (BiometryTemplate?)null
								: GetBiometries(employeeId, bioNumber.GetHashCode(), index, version, bioType).Single();

							UnifiedBioData biometry = template?.AdaptTo<UnifiedBioData>();
							if (biometry != null)
							{
								biometries.Add(biometry);
							}
						}
							break;
					}
				}
			}
			finally
			{
				db.Dispose();
				db = null;
			}

			return biometries;
		}

		/// <summary>
		/// Marks one finger for the terminal, or every finger from 0 to 9 when All is passed. Each
		/// row uses index 0 and version DefaultFPBiokey, and the loop stops at the first failed
		/// insert.
		/// </summary>
		public bool SetFingerToBeUpdated(string deviceId, string employeeId, FingerType finger, DbRowState status, IDB transaction)
		{
			List<FingerType> fingers = new List<FingerType>();
			if (finger == FingerType.All)
			{
				fingers.AddRange(EnumExtensions.ToEnumerable<FingerType>(f => f.GetHashCode().IsBetween(0, 9, true, true)));
			}
			else
			{
				fingers.Add(finger);
			}

			bool succeeded = true;
			IDBTransactionManager.ManageOpenTransaction(ref transaction, out bool manager);
			for (int i = 0; succeeded && i < fingers.Count; i++)
			{
				FingerType currenFinger = fingers[i];
				succeeded = SetBiometryToBeUpdated(deviceId, employeeId, BioDataType.FP50, currenFinger.GetHashCode(), 0, DefaultFPBiokey, status, transaction);
			}

			IDBTransactionManager.ManageCloseTransaction(manager, transaction, ref succeeded);
			return succeeded;
		}

		public bool SetFaceToBeUpdated(string deviceId, string employeeId, int faceId, DbRowState status, IDB transaction)
		{
			IDBTransactionManager.ManageOpenTransaction(ref transaction, out bool manager);
			// Faces use the FaceId number constant, the face id in the index column and version
			// DefaultFaceBiokey.
			bool succeeded = SetBiometryToBeUpdated(deviceId, employeeId, BioDataType.Face, BioNumberType.FaceId.GetHashCode(), faceId, DefaultFaceBiokey, status, transaction);
			IDBTransactionManager.ManageCloseTransaction(manager, transaction, ref succeeded);
			return succeeded;
		}

		/// <summary>
		/// Shared endpoint for writing a state row; the Set… and Update… methods all end here.
		/// </summary>
		public bool SetBiometryToBeUpdated(string deviceId, string employeeId, BioDataType tipo, int number, int index, string version, DbRowState status, IDB transaction)
		{
			IDBTransactionManager.ManageOpenTransaction(ref transaction, out bool manager);
			bool succeeded = InsertState(transaction, deviceId, employeeId, tipo, number, index, version, status);
			IDBTransactionManager.ManageCloseTransaction(manager, transaction, ref succeeded);
			return succeeded;
		}

		/// <summary>
		/// Converts each fingerprint to UnifiedBioData and removes the matching state rows; an
		/// empty list returns true without opening a transaction.
		/// </summary>
		public bool DeleteFingerprintsToUpdate(string deviceId, DbRowState status, List<Fingerprint> fingerprints)
		{
			bool succeeded = true;
			if (fingerprints.Count > 0)
			{
				succeeded = DeleteBiometriesToUpdate(deviceId, status, fingerprints.Select(fp => fp.AdaptTo<UnifiedBioData>()).ToList());
			}

			return succeeded;
		}

		public bool DeleteFacesToUpdate(string deviceId, DbRowState status, List<Face> faces)
		{
			bool succeeded = true;
			if (faces.Count > 0)
			{
				succeeded = DeleteBiometriesToUpdate(deviceId, status, faces.Select(fp => fp.AdaptTo<UnifiedBioData>()).ToList());
			}

			return succeeded;
		}

		/// <summary>
		/// Removes one state row per entry inside the transaction opened here, stopping at the
		/// first failure. Each entry must carry the same number, index and version that were
		/// marked, since all of them are in the filter.
		/// </summary>
		public bool DeleteBiometriesToUpdate(string deviceId, DbRowState status, List<UnifiedBioData> biometries)
		{
			bool succeeded = true;
			if (biometries.Count > 0)
			{
				// Starts as null, so the open call supplies the transaction that DeleteState uses.
				IDB transaction = null;
				IDBTransactionManager.ManageOpenTransaction(ref transaction, out bool manager);
				for (int i = 0; succeeded && i < biometries.Count; i++)
				{
					UnifiedBioData template = biometries[i];
					succeeded = DeleteState(transaction, deviceId, template, status);
				}

				IDBTransactionManager.ManageCloseTransaction(manager, transaction, ref succeeded);
			}

			return succeeded;
		}

		/// <summary>
		/// Removes every pending row of the terminal, whatever its state or employee.
		/// </summary>
		public bool DeleteBiometriesToUpdate(string deviceId)
		{
			IDB transaction = null;
			IDBTransactionManager.ManageOpenTransaction(ref transaction, out bool manager);
			bool succeeded = transaction.TransactionDelete(StateTableName, $"IdTerminal='{EscapeSqlValue(deviceId)}'");
			IDBTransactionManager.ManageCloseTransaction(manager, transaction, ref succeeded);
			return succeeded;
		}

		/// <summary>
		/// Tipo and Formato are stored as int codes and parsed into their enums before the shared
		/// insert.
		/// </summary>
		public bool InsertBiometry(BiometryTemplate biometry, IDB transaction) =>
			InsertBiometry
			(
				biometry.EmployeeId,
				biometry.Tipo.ParseEnum<BioDataType>(),
				biometry.Numero,
				biometry.Indice,
				biometry.Algoritmo,
				biometry.Cadena,
				biometry.Formato.ParseEnum<BioFormatType>(),
				transaction
			);

		/// <summary>
		/// Fingerprints are saved as FP50 with index 0 and proprietary format, with the finger id
		/// in the number column.
		/// </summary>
		public bool InsertBiometry(FingerprintTemplate fingerprint, IDB transaction) => InsertBiometry(fingerprint.EmployeeId, BioDataType.FP50, fingerprint.FingerId, 0,
			fingerprint.BiokeyVersion, fingerprint.Template, BioFormatType.Propietary, transaction);

		/// <summary>
		/// Faces use the FaceId number constant, the face id as index and DefaultFaceBiokey, the
		/// same values DeleteFace filters on.
		/// </summary>
		public bool InsertBiometry(FaceTemplate face, IDB transaction) => InsertBiometry(face.EmployeeId, BioDataType.Face, BioNumberType.FaceId.GetHashCode(),
			face.FaceId, DefaultFaceBiokey, face.Template, BioFormatType.Propietary, transaction);

		public bool InsertBiometry(UnifiedBioData biometry, IDB transaction) =>
			InsertBiometry(biometry.EmployeeID, biometry.BioType, biometry.BioNumber.GetHashCode(), biometry.Index, biometry.BioVersion, biometry.Template, BioFormatType.Propietary, transaction);

		public bool InsertBiometry(string employeeId, BioDataType bioType, int bioNumber, int index, string version, string template, BioFormatType format = BioFormatType.Propietary, IDB transaction = null) =>
			Insert(employeeId, bioType, bioNumber, index, version, template, format, transaction);

		public bool DeleteBiometry(BiometryTemplate biometry, IDB transaction) =>
			DeleteBiometries(transaction, biometry.EmployeeId, biometry.Numero, biometry.Indice, biometry.Algoritmo, biometry.Tipo.ParseEnum<BioDataType>());

		public bool DeleteFingerprint(FingerprintTemplate fingerprint, IDB transaction) =>
			DeleteBiometries(transaction, fingerprint.EmployeeId, fingerprint.FingerId, 0, fingerprint.BiokeyVersion, BioDataType.FP50);

		public bool DeleteFace(FaceTemplate face, IDB transaction) =>
			DeleteBiometries(transaction, face.EmployeeId, BioNumberType.FaceId.GetHashCode(), face.FaceId, DefaultFaceBiokey, BioDataType.Face);

		/// <summary>
		/// Counts first and issues the DELETE only when something matches; no match leaves
		/// succeeded true. Null filters are left out of the WHERE, so passing only an employee
		/// removes all that employee's templates, limited to the given types when any are passed.
		/// </summary>
		public bool DeleteBiometries(IDB transaction, string employeeCode, int? bioNumber = null, int? index = null, string version = null, params BioDataType[] bioTypes)
		{
			bool succeeded = true;
			IDBTransactionManager.ManageOpenTransaction(ref transaction, out bool manager);
			if (CountBiometries(employeeCode, bioNumber, index, version, transaction, bioTypes) > 0L)
			{
				string condition = GetCondition(false, null, null, employeeCode, bioNumber, index, version, bioTypes);
				succeeded = transaction.TransactionDelete(TableName, condition);
			}

			IDBTransactionManager.ManageCloseTransaction(manager, transaction, ref succeeded);

			return succeeded;
		}

		/// <summary>
		/// Replaces a template: deletes the rows matching the biometry's employee, number, index,
		/// version and type, then inserts it under employeeId, which may differ from
		/// biometry.EmployeeId. The insert is skipped if the delete fails.
		/// </summary>
		public bool DeleteInsert(string employeeId, BiometryTemplate biometry, IDB transaction = null)
		{
			IDBTransactionManager.ManageOpenTransaction(ref transaction, out bool manager);
			bool succeeded = DeleteBiometry(biometry, transaction);
			if (succeeded)
			{
				succeeded = InsertBiometry(employeeId, biometry.Tipo.ParseEnum<BioDataType>(), biometry.Numero, biometry.Indice, biometry.Algoritmo, biometry.Cadena, BioFormatType.Propietary, transaction);
			}

			IDBTransactionManager.ManageCloseTransaction(manager, transaction, ref succeeded);
			return succeeded;
		}

		public bool DeleteInsert(string employeeId, FingerprintTemplate fingerprint, IDB transaction = null)
		{
			IDBTransactionManager.ManageOpenTransaction(ref transaction, out bool manager);
			bool succeeded = DeleteFingerprint(fingerprint, transaction);
			if (succeeded)
			{
				succeeded = InsertBiometry(employeeId, BioDataType.FP50, fingerprint.FingerId, 0, fingerprint.BiokeyVersion, fingerprint.Template, BioFormatType.Propietary, transaction);
			}

			IDBTransactionManager.ManageCloseTransaction(manager, transaction, ref succeeded);
			return succeeded;
		}

		public bool DeleteInsert(string employeeId, FaceTemplate face, IDB transaction = null)
		{
			IDBTransactionManager.ManageOpenTransaction(ref transaction, out bool manager);
			bool succeeded = DeleteFace(face, transaction);
			if (succeeded)
			{
				// The DECIMAL comparison in GetFilter treats "7.0" as equal to DefaultFaceBiokey
				// "7", so DeleteFace finds this row later.
				succeeded = InsertBiometry(employeeId, BioDataType.Face, BioNumberType.FaceId.GetHashCode(), face.FaceId, "7.0", face.Template, transaction: transaction);
			}

			IDBTransactionManager.ManageCloseTransaction(manager, transaction, ref succeeded);
			return succeeded;
		}

		/// <summary>
		/// Reads the stored templates that match every filter given, sorted by employee, type,
		/// number and index. Null filters are skipped, and no types means SupportedBiometries.
		/// </summary>
		public List<BiometryTemplate> GetBiometries(string employeeCode, int? bioNumber = null, int? index = null, string version = null, params BioDataType[] bioTypes)
		{
			bioTypes = bioTypes == null || !bioTypes.Any() ? SupportedBiometries : bioTypes;
			List<BiometryTemplate> biometries = new List<BiometryTemplate>();
			IDB db = IDB.Create($"SELECT * FROM {TableName}" + $"{GetCondition(true, null, null, employeeCode, bioNumber, index, version, bioTypes)} " + "ORDER BY IdEmpleado,Tipo,Numero,Indice");
			try
			{
				while (db.Read())
				{
					// EmployeeId comes from the argument, not the column, so callers get the id in
					// the form they queried with.
					BiometryTemplate template = new BiometryTemplate {EmployeeId = employeeCode};
					BioDataType type = db.GetInt("Tipo").ParseEnum<BioDataType>();
					template.Tipo = type.GetHashCode();
					template.Numero = db.GetInt("Numero");
					template.Indice = db.GetInt("Indice");
					template.Formato = db.GetInt("Formato");
					template.Algoritmo = db.GetString("Algoritmo");
					template.Cadena = db.GetString("Cadena");
					template.BajoCoaccion = db.GetInt("BajoCoaccion");
					biometries.Add(template);
				}

				db.CloseReader();
			}
			catch (Exception)
			{
				// Closes the reader before the exception is rethrown.
				db.CloseReader();
				throw;
			}

			// Errors that IDB records without throwing surface here as a plain Exception carrying
			// the shared error description.
			if (db.HasErrors)
			{
				throw new Exception(IDB.Err.Description);
			}

			db.Dispose();
			db = null;

			return biometries;
		}

		/// <summary>
		/// Counts distinct (employee, type, number) groups, not rows: a finger stored at indexes 0
		/// and 1 counts as 1. Every caller in this class only compares the result with 0.
		/// </summary>
		public long CountBiometries(string employeeCode, int? bioNumber = null, int? index = null, string version = null, IDB transaction = null, params BioDataType[] bioTypes)
		{
			bool result = true;
			bioTypes = bioTypes == null || !bioTypes.Any() ? SupportedBiometries : bioTypes;

			string query = $"SELECT COUNT(*) FROM (" + $"SELECT DISTINCT IdEmpleado," + $"Tipo,Numero " + $"FROM {TableName}" + $"{GetCondition(true, null, null, employeeCode, bioNumber, index, version, bioTypes)}" + $") AS eb";

			IDBTransactionManager.ManageOpenTransaction(ref transaction, out bool manager);
			long count = transaction.TransactionScalar(query);
			IDBTransactionManager.ManageCloseTransaction(manager, transaction, ref result);

			return count;
		}
		#endregion

		#region Private members

		/// <summary>
		/// Upsert of one template: counts exact matches on employee, type, number, index and
		/// version. No match inserts a full row, exactly one updates only Cadena, and any other
		/// count fails without writing.
		/// </summary>
		private bool Insert
		(
			string employeeId,
			BioDataType bioType,
			int bioNumber,
			int index,
			string version,
			string template,
			BioFormatType format,
			IDB transaction
		)
		{
			IDBTransactionManager.ManageOpenTransaction(ref transaction, out bool manager);
			// The employee id is normalized to the stored field length so the count, the insert
			// values and the condition all use the same form.
			employeeId = employeeId.ToDatabaseField(CodeLengths.EmployeeId);

			bool succeeded;
			string condition = GetCondition(false, null, null, employeeId, bioNumber, index, version, bioType);
			// The argument types bind to the private overload below, which counts raw rows rather
			// than distinct groups.
			long total = CountBiometries(employeeId, bioType, bioNumber, index, version, transaction);
			switch (total)
			{
				case 0:
				{
					string[] values = GetInsertValues(employeeId, bioType, bioNumber, index, version, template, format);
					succeeded = transaction.TransactionSave(TableName, InsertFields, values);
					break;
				}
				case 1:
				{
					string[] values = GetUpdateValues(employeeId, bioNumber, index, version, template, format);
					succeeded = transaction.TransactionSave(TableName, UpdateFields, values, condition);
					break;
				}
				case -1:
					succeeded = false;
					break;
				// More than one row with the same key is treated as failure.
				default:
					succeeded = false;
					break;
			}

			IDBTransactionManager.ManageCloseTransaction(manager, transaction, ref succeeded);
			return succeeded;
		}

		/// <summary>
		/// Counts rows of the template table that match all five values; the version goes through
		/// the DECIMAL cast in GetFilter.
		/// </summary>
		private long CountBiometries(string employeeId, BioDataType bioType, int bioNumber, int index, string version, IDB transaction = null)
		{
			bool result = true;
			string condition = GetCondition(false, null, null, employeeId, bioNumber, index, version, bioType);
			string query = $"SELECT COUNT(*) FROM {TableName} WHERE {condition}";
			IDBTransactionManager.ManageOpenTransaction(ref transaction, out bool manager);
			long count = transaction.TransactionScalar(query);
			IDBTransactionManager.ManageCloseTransaction(manager, transaction, ref result);
			return count;
		}

		/// <summary>
		/// Adds a state row only when an identical one (terminal, state, employee, type, number,
		/// index, version) is absent. An existing row counts as success, so marking the same
		/// template twice leaves one row.
		/// </summary>
		private bool InsertState(IDB transaction, string deviceId, string employeeId, BioDataType bioType, int bioNumber, int index, string version, DbRowState state)
		{
			bool succeeded;
			if (CountState(deviceId, employeeId, bioType, bioNumber, index, version, state) == 0L)
			{
				string[] values = GetInsertStateValues(deviceId, employeeId, bioType, bioNumber, index, version, state);
				succeeded = transaction.TransactionSave(StateTableName, InsertStateFields, values);
			}
			else
			{
				succeeded = true;
			}

			return succeeded;
		}

		private bool DeleteState(IDB transaction, string deviceId, UnifiedBioData biometry, DbRowState state) =>
			DeleteState
			(
				transaction,
				deviceId,
				biometry.EmployeeID,
				biometry.BioType,
				biometry.BioNumber.GetHashCode(),
				biometry.Index,
				biometry.BioVersion,
				state
			);

		/// <summary>
		/// Deletes the state rows that match all eight values; the return of TransactionDelete
		/// decides the result.
		/// </summary>
		private bool DeleteState(
			IDB transaction,
			string deviceId,
			string employeeId,
			BioDataType bioType,
			int bioNumber,
			int index,
			string version,
			DbRowState state)
		{
			string condition = GetCondition(false, deviceId, state.GetHashCode().ToString(), employeeId, bioNumber, index, version, bioType);
			bool succeeded = transaction.TransactionDelete(StateTableName, condition);
			return succeeded;
		}

		/// <summary>
		/// Counts through IDB.Scalar, not through a transaction argument.
		/// </summary>
		private long CountState(
			string deviceId,
			string employeeId,
			BioDataType bioType,
			int bioNumber,
			int index,
			string version,
			DbRowState state)
		{
			string condition = GetCondition(false, deviceId, state.GetHashCode().ToString(), employeeId, bioNumber, index, version, bioType);
			return IDB.Scalar($"SELECT COUNT(*) FROM {StateTableName} WHERE {condition}");
		}

		/// <summary>
		/// Builds an AND filter from the non-empty arguments; for example, with includeWhere true,
		/// employee "5", number 3 and type FP50 give " WHERE IdEmpleado='&lt;normalized 5&gt;' AND
		/// Tipo=&lt;FP50 code&gt; AND Numero=3". With no filters it returns an empty string, so
		/// callers can append it directly.
		/// </summary>
		private string GetCondition(
			bool includeWhere,
			string deviceId,
			string state,
			string employeeId = null,
			int? bioNumber = null,
			int? index = null,
			string version = null,
			params BioDataType[] bioTypes)
		{
			string condition = string.Empty;

			FormatValues(ref employeeId, ref version);
			string[] filter = GetFilter(deviceId, state, employeeId, bioNumber, index, version, bioTypes);
			string parameters = JoinParameters(filter);
			// JoinParameters returns null for an empty filter list, which leaves condition empty.
			if (parameters != null) condition = includeWhere ? $" WHERE {parameters}" : parameters;

			return condition;
		}

		/// <summary>
		/// Values follow InsertFields order; BajoCoaccion is always written as "0".
		/// </summary>
		private string[] GetInsertValues(string employeeId, BioDataType bioType, int bioNumber, int index, string version, string template, BioFormatType format)
		{
			FormatValues(ref employeeId, ref version);

			return new[]
			{
				employeeId,
				bioType.GetHashCode().ToString(),
				bioNumber.ToString(),
				index.ToString(),
				version,
				format.GetHashCode().ToString(),
				template,
				"0"
			};
		}

		/// <summary>
		/// Only the template is used, because UpdateFields holds just Cadena.
		/// </summary>
		private string[] GetUpdateValues(string employeeId, int bioNumber, int index, string version, string template, BioFormatType format) => new[] {template};

		private string[] GetInsertStateValues(
			string deviceId,
			string employeeId,
			BioDataType bioType,
			int bioNumber,
			int index,
			string version,
			DbRowState state)
		{
			FormatValues(ref employeeId, ref version);

			return new[] {deviceId, state.GetHashCode().ToString(), employeeId, bioType.GetHashCode().ToString(), bioNumber.ToString(), index.ToString(), version};
		}

		/// <summary>
		/// Clauses are added in a fixed order: terminal, state, employee, type, number, index,
		/// version. Text values go through EscapeSqlValue, while numbers are written straight into
		/// the SQL.
		/// </summary>
		private string[] GetFilter(string deviceId, string state, string employeeCode, int? bioNumber = null, int? index = null, string version = null, params BioDataType[] bioTypes)
		{
			List<string> result = new List<string>();
			if (!string.IsNullOrEmpty(deviceId)) result.Add($"IdTerminal='{EscapeSqlValue(deviceId)}'");
			// The state string is parsed to an int and back through DbRowState, so only its
			// numeric code reaches the SQL.
			if (!string.IsNullOrEmpty(state)) result.Add($"Estado={state.ToInt().ParseEnum<DbRowState>().GetHashCode()}");
			if (!string.IsNullOrEmpty(employeeCode))
			{
				employeeCode = FormatEmployeId(employeeCode);
				result.Add($"IdEmpleado=\'{EscapeSqlValue(employeeCode)}\'");
			}

			// An empty type array adds no Tipo clause, which is why the public readers substitute
			// SupportedBiometries first.
			if (bioTypes.Any())
			{
				List<BioDataType> bioTypesList = new List<BioDataType>();
				switch (bioTypes.Length)
				{
					case 0:
						bioTypesList.AddRange(SupportedBiometries);
						break;
					case 1:
						bioTypesList.Add(bioTypes.Single());
						break;
					default:
						bioTypesList.AddRange(bioTypes);
						break;
				}

				// One type gives Tipo=code; several give Tipo IN(code,code,…).
				if (bioTypesList.Count == 1)
				{
					result.Add($"Tipo={bioTypesList.Single().GetHashCode()}");
				}
				else
				{
					result.Add($"Tipo IN({string.Join(",", bioTypesList.Select(b => b.GetHashCode()))})");
				}
			}

			if (bioNumber.HasValue) result.Add($"Numero={bioNumber.Value}");
			if (index.HasValue) result.Add($"Indice={index.Value}");
			if (!string.IsNullOrEmpty(version))
			{
				version = FormatVersion(version);
				// Both sides are cast to DECIMAL(5,2), so "7" and "7.0" both compare as 7.00.
				result.Add($"(CAST(Algoritmo as DECIMAL(5,2)) = CAST(\'{version}\' as DECIMAL(5,2)))");
			}

			return result.ToArray();
		}

		/// <summary>
		/// Returns null for null or empty input, otherwise the clauses joined with AND.
		/// </summary>
		private string JoinParameters(params string[] parameters)
		{
			string condition = null;
			if (parameters?.Any() == true) condition = $"{string.Join(" AND ", parameters)}";
			return condition;
		}

		/// <summary>
		/// Returns the Codigo of each row in the company's terminal table. condition is raw SQL
		/// placed after WHERE; null or empty selects every terminal.
		/// </summary>
		private List<string> GetDevices(string condition)
		{
			condition = !string.IsNullOrEmpty(condition) ? $" WHERE {condition}" : null;
			List<string> result = new List<string>();
			IDB db = IDB.Create($"SELECT Codigo FROM " + $"TERMINALES{m_companyId}{condition}");
			while (db.Read())
			{
				string device = db.GetString("Codigo");
				result.Add(device);
			}

			db.CloseReader();
			return result;
		}

		/// <summary>
		/// Normalizes in place only the values that are non-empty; null stays null, so the filter
		/// skips it.
		/// </summary>
		private void FormatValues(ref string employeeId, ref string version)
		{
			if (!string.IsNullOrEmpty(employeeId)) employeeId = FormatEmployeId(employeeId);
			if (!string.IsNullOrEmpty(version)) version = FormatVersion(version);
		}

		private string FormatEmployeId(string employeeId) => employeeId.ToDatabaseField(CodeLengths.EmployeeId);

		/// <summary>
		/// Parses the version to a number, reformats it with Biometry.VersionFormat in invariant
		/// culture, then replaces any comma with a dot so the SQL cast sees a decimal point.
		/// </summary>
		private string FormatVersion(string version) => version.ToDouble().ToString(Biometry.VersionFormat, CultureInfo.InvariantCulture).Replace(CommonData.PushSDK.Labels.LCommon.Comma, CommonData.PushSDK.Labels.LCommon.Dot);

		/// <summary>
		/// Doubles each single quote so the value stays inside its SQL string literal; null stays
		/// null.
		/// </summary>
		private static string EscapeSqlValue(string value) => value?.Replace("'", "''");
		#endregion

		#region IEquatable<BiometryDBManager>

		/// <summary>
		/// Only the serial number decides equality; the company id is not compared.
		/// </summary>
		public bool Equals(BiometryDBManager other)
		{
			if (other == null)
				return false;
			if (ReferenceEquals(this, other))
				return true;
			return m_serialNumber == other.m_serialNumber;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			if (ReferenceEquals(this, obj))
				return true;
			if (obj.GetType() != GetType())
				return false;

			return Equals((BiometryDBManager)obj);
		}

		/// <summary>
		/// Matches Equals, since both use only the serial.
		/// </summary>
		public override int GetHashCode() => m_serialNumber.GetHashCode();
		#endregion

		#region IComparable<BiometryDBManager>

		/// <summary>
		/// Ordinal comparison of serial numbers; a null other sorts before this instance.
		/// </summary>
		public int CompareTo(BiometryDBManager other)
		{
			if (ReferenceEquals(this, other))
				return 0;
			if (other == null)
				return 1;

			return string.Compare(m_serialNumber, other.m_serialNumber, StringComparison.Ordinal);
		}

		/// <summary>
		/// A non-null object of another type throws ArgumentException instead of being compared.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj == null)
				return 1;
			if (ReferenceEquals(this, obj))
				return 0;
			return obj is BiometryDBManager other ? CompareTo(other) : throw new ArgumentException($"Object must be of type {nameof(BiometryDBManager)}");
		}
		#endregion
	}
}

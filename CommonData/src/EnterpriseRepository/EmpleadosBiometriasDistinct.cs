/*
 * Equality comparer for biometric keys, for use with Distinct or hashed collections. Employee ids
 * match regardless of case, while Tipo and Numero must be equal.
 */
using System;
using System.Collections.Generic;

namespace CommonData.EnterpriseRepository
{
	public class EmpleadosBiometriasDistinct : IEqualityComparer<EmpleadosBiometriasKey>
	{
		public bool Equals(EmpleadosBiometriasKey x, EmpleadosBiometriasKey y)
		{
			bool A = x.IdEmpleado.Equals(y.IdEmpleado, StringComparison.InvariantCultureIgnoreCase);
			bool B = x.Tipo.Equals(y.Tipo);
			bool C = x.Numero.Equals(y.Numero);
			return A && B && C;
		}

		public int GetHashCode(EmpleadosBiometriasKey obj)
		{
			// Hashes the joined fields with the same ignore-case comparer, so "ab" and "AB" with
			// the same Tipo and Numero get the same hash, in line with Equals.
			return StringComparer.InvariantCultureIgnoreCase.GetHashCode($"{obj.IdEmpleado}{obj.Tipo}{obj.Numero}");
		}
	}
}

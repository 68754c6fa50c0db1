/*
 * Maps an incidence to an internal code. Identity is IdIncidencia alone, so one incidence counts
 * once whatever CodigoInterno holds.
 */
using System;
using ExtensionMethods;

namespace CommonData.EnterpriseRepository
{
    public class IncidenciasRelacionInt : IEquatable<IncidenciasRelacionInt>
    {
        public string IdIncidencia { get; set; }
        public string CodigoInterno { get; set; }

        public bool Equals(IncidenciasRelacionInt y)
        {
            return IdIncidencia == y.IdIncidencia;
        }

        public override int GetHashCode()
        {
            return IdIncidencia.GetHashCode();
        }
    }
}

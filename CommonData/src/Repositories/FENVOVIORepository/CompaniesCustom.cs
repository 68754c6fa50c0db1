/*
 * Named custom value for a company. Equality and hashing use id_company and name, so each name is
 * a single entry per company; id 5 with name "x" hashes as "5x".
 */
using System;

namespace CommonData.Repositories.FENVOVIORepository
{
	public class CompaniesCustom : IEquatable<CompaniesCustom>
        {
            public int id_company { get; set; }
            public string name { get; set; }
            public string value { get; set; }
            
            public bool Equals(CompaniesCustom other)
            {
                return id_company == other.id_company && name == other.name;
            }

            public override int GetHashCode()
            {
                return $"{id_company}{name}".GetHashCode();
            }            
        }
}

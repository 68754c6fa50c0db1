/*
 * Supplies the EmployeeStatus trigger for PostgreSQL: the factory returns a script that points at
 * EmployeeStatusPostgreSQL.sql in the Triggers folder, with 1.802 passed to its base.
 */
using BD;

using DB.Clases;

namespace Database.Enterprise.Triggers {
    public class EmployeeStatusFactory : DBScriptFactory {
        protected override IScript CreatePostgreSQL() {
            return new EmployeeStatusPostgreSQL();
        }
    }

    public class EmployeeStatusPostgreSQL : DBScript {
        public override string scriptFolder => "Triggers";

        public override string scriptFile => "EmployeeStatusPostgreSQL.sql";

        public EmployeeStatusPostgreSQL() : base("EmployeeStatus", 1.802, false, 0) {}
    }
}

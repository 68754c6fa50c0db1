/*
 * Supplies the PunchAccess trigger for PostgreSQL: the factory returns a script that points at
 * PunchesAccessPostgreSQL.sql in the Triggers folder, with 1.808 passed to its base.
 */
using BD;

using DB.Clases;

namespace Database.Enterprise.Triggers {
    public class PunchesAccessFactory : DBScriptFactory {
        protected override IScript CreatePostgreSQL() {
            return new PunchesAccessPostgreSQL();
        }
    }

    public class PunchesAccessPostgreSQL : DBScript {
        public override string scriptFolder => "Triggers";

        public override string scriptFile => "PunchesAccessPostgreSQL.sql";

        public PunchesAccessPostgreSQL() : base("PunchAccess", 1.808, false, 0) {}
    }
}

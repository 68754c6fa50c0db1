/*
 * Supplies the PunchesStamp trigger for PostgreSQL: the factory returns a script that points at
 * PunchesStampPostgreSQL.sql in the Triggers folder, with 1.816 passed to its base.
 */
using BD;

using DB.Clases;

namespace Database.Enterprise.Triggers {
    public class PunchesStampFactory : DBScriptFactory {
        protected override IScript CreatePostgreSQL() {
            return new PunchesStampPostgreSQL();
        }
    }

    public class PunchesStampPostgreSQL : DBScript {
        public override string scriptFolder => "Triggers";

        public override string scriptFile => "PunchesStampPostgreSQL.sql";

        public PunchesStampPostgreSQL() : base("PunchesStamp", 1.816, false, 0) {}
    }
}

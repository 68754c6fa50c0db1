/*
 * Supplies PesoFichajesPostgreSQL as the PostgreSQL script this script factory creates; nothing
 * else is overridden.
 */
using BD;
using DB.Clases;

namespace Database.Enterprise.Functions
{
    public class PesoFichajesFactory : DBScriptFactory
    {
        protected override IScript CreatePostgreSQL()
        {
            return new PesoFichajesPostgreSQL();
        }
    }
}

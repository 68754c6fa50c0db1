using BD;

namespace DB.Clases
{
    /// <summary>
    /// A versioned SQL script (a trigger, for example) run on a company's database.
    /// </summary>
    public interface IScript : IVersionable, IObsoletedVersionable
    {
        bool CreateOrUpdateScript(IDB transaction, string companyID);

        bool CreateOrUpdateScript(TELVORIA transaction, string companyID);
    }
}

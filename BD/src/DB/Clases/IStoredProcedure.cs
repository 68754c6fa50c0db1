using BD;

namespace DB.Clases
{
    /// <summary>
    /// A versioned stored procedure created, replaced or dropped on a company's database.
    /// </summary>
    public interface IStoredProcedure : IVersionable, IObsoletedVersionable
    {
        bool CreateOrUpdateStoredProcedure(IDB transaction, string companyID);

        bool CreateOrUpdateStoredProcedure(TELVORIA transaction, string companyID);

        bool DropStoredProcedure(IDB transaction, string companyID);

        bool DropStoredProcedure(TELVORIA transaction, string companyID);
    }
}

/*
 * Lets a method either join a caller's transaction or run its own: ManageOpenTransaction creates a
 * new IDB only when none is passed in and reports this through the flag, and
 * ManageCloseTransaction then commits or rolls back and disposes only that local transaction,
 * leaving a caller-supplied one untouched. The flag from the open call must be passed to the close
 * call.
 */
using Shared.Common.Extensions;

namespace BD
{
  public static class IDBTransactionManager
  {
    public static void ManageOpenTransaction(ref IDB transaction, out bool useLocalTransaction)
    {
      useLocalTransaction = transaction == null;
      transaction = useLocalTransaction ? IDB.Create() : transaction;
    }

    public static void ManageCloseTransaction(bool useLocalTransaction, IDB transaction, ref bool res)
    {
      if (!useLocalTransaction) return;
      // On an earlier failure the local transaction is rolled back and disposed here.
      if (!res)
      {
        using (transaction)
          transaction.RollbackTransaction();
        return;
      }
      CommitOrRollbackTransaction(transaction, out res);
    }

    private static void CommitOrRollbackTransaction(IDB transaction, out bool res)
    {
      using (transaction)
      {
        // If the commit fails, res becomes false and the rollback runs before the using block
        // disposes the transaction.
        res = transaction.CommitTransaction();
        if (!res)
          transaction.RollbackTransaction();
      }
    }
  }
}

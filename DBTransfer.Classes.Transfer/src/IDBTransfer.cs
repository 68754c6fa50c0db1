/*
 * Contract for a transfer that runs the data move and saves data within a given BD.TELVORIA
 * transaction.
 */
using IRepository;
using DBTransfer.Exceptions;
using Library.ExtensionMethods;

namespace DBTransfer.Classes.Transfer
{
    interface IDBTransfer
    {
        void TransferData();

        void SaveData(BD.TELVORIA transaction);
    }
}

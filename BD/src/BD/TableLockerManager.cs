using System;
using Shared.Common;
using Shared.Common.ThreadSafe;

namespace BD
{
    /// <summary>
    /// Provides databases with table locking capabilities.
    /// </summary>
    public class TableLockerManager : ThreadSafeDictionary<string, TableLockerList>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableLockerManager"/> class.
        /// </summary>
        public TableLockerManager() : base(l => l.DbId)
        {
        }

        /// <summary>
        /// Adds a table lock to the locker list of the given database, creating the list if needed.
        /// </summary>
        /// <param name="dbId">The database identifier.</param>
        /// <param name="table">The table to lock.</param>
        /// <param name="initialCount">The initial count of the lock.</param>
        /// <param name="maxDegreeOfParallelism">The maximum degree of parallelism of the lock.</param>
        public void AddTableLocker(string dbId, string table, int initialCount = 1, int maxDegreeOfParallelism = 1)
        {
            // Null and empty are both rejected before any list is created, so no list can exist
            // under an empty key.
            if (String.IsNullOrEmpty(dbId))
            {
                throw new ArgumentNullException("dbId", "dbId is mandatory.");
            }

            if (String.IsNullOrEmpty(table))
            {
                throw new ArgumentNullException("table", "table is mandatory.");
            }

            // Only maxDegreeOfParallelism is range-checked here. The initialCount value is passed
            // to LockedResource as given.
            if (maxDegreeOfParallelism < 1)
            {
                throw new InvalidOperationException("maxDegreeOfParallelism must be greater than 0.");
            }

            // The try-get and the add are two separate calls. If two threads run them concurrently
            // for a new dbId, both may build a list, and SafeAddOrUpdate keeps whichever is added
            // last.
            TableLockerList tablesLocker;
            if (!this.SafeTryGet(dbId, out tablesLocker))
            {
                tablesLocker = new TableLockerList(dbId);
                this.SafeAddOrUpdate(tablesLocker);
            }

            // The table lock is added through SafeApplyAction on the list, so adding it goes
            // through the collection's own thread-safe access.
            this.SafeApplyAction(tablesLocker, l => l.AddTableLock(table, initialCount, maxDegreeOfParallelism));
        }

        /// <summary>
        /// Gets all the table locker collection of a given database.
        /// </summary>
        /// <param name="dbId"></param>
        /// <returns></returns>
        public TableLockerList GetTablesLocker(string dbId)
        {
            TableLockerList tablesLocker;
            this.SafeTryGet(dbId, out tablesLocker);
            return tablesLocker;
        }

        /// <summary>
        /// Gets the LockedResource for a given table, for a given database.
        /// </summary>
        /// <param name="dbId"></param>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public LockedResource<string> GetTableLocker(string dbId, string tablename)
        {
            var lockerList = GetTablesLocker(dbId);
            if (lockerList == null)
            {
                throw new ArgumentNullException("lockerList");
            }

            var tableLocker = lockerList.GetTableLock(tablename);
            if (tableLocker == null)
            {
                throw new ArgumentNullException("tableLocker");
            }

            return tableLocker;
        }
    }

    /// <summary>
    /// Lista que almacena los bloqueos disponibles para una DB en especifico
    /// </summary>
    public class TableLockerList : ThreadSafeCollection<LockedResource<string>>, IEquatable<TableLockerList>
    {
        /// <summary>
        /// Id de la DB a la cual pertenece la lista.
        /// </summary>
        private string m_dbId;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableLockerList"/> class.
        /// </summary>
        /// <param name="dbId">Db identifier.</param>
        public TableLockerList(string dbId)
        {
            m_dbId = dbId;
        }

        /// <summary>
        /// Gets the database identifier.
        /// </summary>
        /// <value>The db identifier.</value>
        public string DbId
        {
            get
            {
                return m_dbId;
            }
        }

        /// <summary>
        /// Agrega una estructura de bloqueo dentro de la lista de una BD.
        /// Se usa para bloqueos normales incrementales escalables mediante semaforos.
        /// </summary>
        /// <param name="tablename">El nombre de la tabla a bloquear.</param>
        /// <param name="initialCount">La cantidad de instrucciones que pueden entrar en el segmento bloqueado al mismo tiempo.</param>
        /// <param name="maxDegreeOfParallelism">El grado máximo de paralelismo del bloqueo.</param>
        public void AddTableLock(string tablename, int initialCount = 1, int maxDegreeOfParallelism = 1)
        {
            this.SafeAddOrUpdate(new LockedResource<string>(tablename, initialCount, maxDegreeOfParallelism));
        }

        /// <summary>
        /// Obtiene el objeto LockeResource de un tabla específica.
        /// </summary>
        /// <param name="tablename">Tablename.</param>
        public LockedResource<string> GetTableLock(string tablename)
        {
            // Table names match case-insensitively. SafeSingleOrDefault implies that two locks
            // whose names differ only in case would make this lookup fail.
            return this.SafeSingleOrDefault(l => StringComparer.InvariantCultureIgnoreCase.Equals(l.Key, tablename));
        }

        /// <summary>
        /// Determines whether this instance equals the specified other.
        /// </summary>
        /// <returns><c>true</c>, if equals was ised, <c>false</c> otherwise.</returns>
        /// <param name="other">Other.</param>
        public bool Equals(TableLockerList other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            return this.m_dbId == other.m_dbId;
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="TableLockerList"/>.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with the current <see cref="TableLockerList"/>.</param>
        /// <returns><c>true</c> if the specified <see cref="object"/> is equal to the current
        /// <see cref="TableLockerList"/>; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (this == obj)
            {
                return true;
            }

            // The exact runtime type must match, so a derived list never equals a base one.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return this.Equals((TableLockerList)obj);
        }

        /// <summary>
        /// Serves as a hash function for a <see cref="TableLockerList"/> object.
        /// </summary>
        /// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
        public override int GetHashCode()
        {
            return m_dbId.GetHashCode();
        }
    }
}

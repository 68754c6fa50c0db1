/*
 * Keeps an in-memory working set of T entities loaded from one database table, tracks pending
 * inserts, updates and deletes in separate hash sets, and writes them back inside a transaction.
 * GetContext fills the working set from a SELECT built by GetSelectQuery, then overlays the
 * pending add, update and delete sets so that reads reflect unsaved changes. Add, Update and
 * Delete only touch the pending sets and the working set. Nothing reaches the database until
 * SaveChanges runs DeleteData, SaveData and UpdateData in that order. Derived classes supply the
 * table name, columns, values, key conditions and row mapping, and can hook extra per-entity
 * actions and related-data steps.
 */
using BD;
using CommonData.Constants;
using Shared.Common;
using Shared.Exceptions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Runtime.CompilerServices;
using static CommonData.ConditionalBehaviours;
using Shared.Common.Extensions;
using CommonData.Queries;
using System.Collections;
using ExtensionMethods;
using IRepository.Exceptions;
using IRepository.Language;

namespace IRepository
{
    /// <summary>
    /// Every set here is a HashSet using T's IEquatable&lt;T&gt; equality and hash code, so that
    /// equality decides whether two instances are the same entity. An updated instance replaces an
    /// older one only if they compare equal, and a duplicate check in Add only catches equal
    /// entities.
    /// </summary>
    public abstract class GeneralRepository<T> : IDisposable, IRepository<T> where T : IEquatable<T>
    {
        #region Members
        /// <summary>
        /// Entities queued for INSERT. SaveData sends them in one TransactionSave call and clears
        /// the set only after that phase succeeds.
        /// </summary>
        protected HashSet<T> m_addList;
        /// <summary>
        /// Entities queued for UPDATE, one statement per entity keyed by GetCondition. UpdateData
        /// clears the set after all statements succeed.
        /// </summary>
        protected HashSet<T> m_updateList;
        /// <summary>
        /// Entities queued for DELETE. DeleteData clears the set after every DELETE and extra
        /// action succeeds.
        /// </summary>
        protected HashSet<T> m_deleteList;
        /// <summary>
        /// Working set read by Select, FindOne, FindAll and Contains. GetContext replaces it
        /// wholesale, and the Add, Update and Delete helpers edit it alongside the pending sets.
        /// </summary>
        protected HashSet<T> m_existingEntitiesList;


        /// <summary>
        /// Each pending set has its own reader-writer lock, taken through the ReadLockSlim and
        /// WriteLockSlim wrappers with m_lockTimeOut.
        /// </summary>
        protected ReaderWriterLockSlim m_lockAddList;
        protected ReaderWriterLockSlim m_lockUpdateList;
        protected ReaderWriterLockSlim m_lockDeleteList;
        /// <summary>
        /// Held as a write lock around the delete, insert and update phases of SaveChanges when a
        /// caller passes a transaction, so two saves on one repository cannot interleave those
        /// phases.
        /// </summary>
        protected ReaderWriterLockSlim m_lockSaveChanges;
        /// <summary>
        /// Monitor object for edits to m_existingEntitiesList. The helpers always take it inside
        /// the write lock of a pending set, never the other way round.
        /// </summary>
        private readonly object m_lockExistingList = new object();

        protected DbSettings m_databaseSettings;
        /// <summary>
        /// Timeout handed to every ReadLockSlim and WriteLockSlim wrapper in this class.
        /// </summary>
        protected readonly Int32 m_lockTimeOut = IRepositoryConstants.LockTimeOut;
        /// <summary>
        /// Columns requested by the last field-list query, or null for all columns. Derived mapping
        /// code reads it through ContainsSelectField while rows are read.
        /// </summary>
        protected String[] m_selectFields;
        /// <summary>
        /// When a derived class sets this, SaveData uses it instead of GetValuesFromEntity. Because
        /// it goes through SelectMany, one entity may yield several rows or none.
        /// </summary>
        protected Func<T, IEnumerable<String[]>> m_entityProjector;
        /// <summary>
        /// Exposed through TableModel. The constructor sets it to null and nothing in this class
        /// assigns it otherwise.
        /// </summary>
        protected DbTable m_tableModel;

        #endregion Members

        #region Constants

        protected ParseLambdaIntoSQL<T> ParseLambdaIntoSQL = LambdaExpressionToSQL.GetWhereClause;
        /// <summary>
        /// Turns a predicate expression into a WherePart whose PlainSql text becomes the WHERE
        /// clause of GetSelectQuery. As a protected field, a derived class can swap in another
        /// builder.
        /// </summary>
        protected Where<T> ToSQL = WhereBuilder.ToSql;

        #endregion Constants

        #region Constructor

        /// <summary>
        /// Stores the settings used by every TELVORIA opened here, and leaves the projector and
        /// table model null for derived constructors to fill.
        /// </summary>
        protected GeneralRepository(DbSettings databaseSettings)
        {
            m_databaseSettings = databaseSettings;
            m_entityProjector = null;
            m_tableModel = null;

            InitializeCollections();
        }

        /// <summary>
        /// Builds fresh, empty sets and new lock objects. Calling it again later discards all
        /// pending changes and the working set, and replaces the locks that other threads may be
        /// holding.
        /// </summary>
        protected void InitializeCollections()
        {
            m_addList = new HashSet<T>();
            m_updateList = new HashSet<T>();
            m_deleteList = new HashSet<T>();

            m_existingEntitiesList = new HashSet<T>();

            m_lockAddList = new ReaderWriterLockSlim();
            m_lockUpdateList = new ReaderWriterLockSlim();
            m_lockDeleteList = new ReaderWriterLockSlim();
            m_lockSaveChanges = new ReaderWriterLockSlim();
        }

        #endregion Constructor

        #region Properties

        public DbTable TableModel { get {  return m_tableModel; } }

        #endregion Propierties

        #region Abstract Methods

        //Las clases que derivan de esta deben concretar estos metodos para persistir la clase que manejan

        /// <summary>
        /// Recupera un arreglo con los valores que tiene una entidad T, en el mismo orden que aparecen en los nombres de columnas
        /// </summary>
        /// <param name="entity">Entidad de la cual se persisten los valores</param>
        /// <returns>Arreglo con los valores de la entidad T</returns>
        protected abstract String[] GetValuesFromEntity(T entity);

        /// <summary>
        /// Recupera un arreglo con los nombres de columnas que corresponden a los valores de una entidad T
        /// </summary>
        protected abstract String[] GetColumnNames();

        /// <summary>
        /// Recupera el nombre de la table asociada a la entidad T persistida
        /// </summary>
        protected abstract String GetTableName(String companyId = null);

        /// <summary>
        /// Recupero la condicion str como tal para buscar en base de datos por los campos de la entidad T que corresponde a
        /// los campos llaves de la tabla en la que se persiste
        /// </summary>
        protected abstract string GetCondition(T entity);

        /// <summary>
        /// Recupera una entidad de la base de datos
        /// </summary>
        protected abstract T GetEntityFromDb(TELVORIA dr);

        #endregion Abstract Methods

        #region Lists Methods

        /// <summary>
        /// Filters a snapshot of the working set, taken without any lock, and returns a new list,
        /// so callers cannot change the repository through the result.
        /// </summary>
        public IEnumerable<T> Select(Func<T, Boolean> predicate = null)
        {
            List<T> result;

            /* Datos del contexto */
            if (predicate == null) result = m_existingEntitiesList.ToList();
            else result = m_existingEntitiesList.Where(predicate).ToList();

            /* Sort lista si es comparable */
            if (typeof(T).GetInterfaces().Any(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IComparable<>)))
            {
                result.Sort();
            }
            return result;
        }


        /// <summary>
        /// Loads rows matching expression into a new working set, optionally lets a derived class
        /// attach related entities, then overlays pending changes. Example: the database returns
        /// ids 1, 2 and 3, id 4 is pending add, a new copy of id 2 is pending update and id 3 is
        /// pending delete. The result is 1, the new 2, and 4.
        /// </summary>
        public void GetContext(Expression<Func<T, Boolean>> expression = null, IEnumerable<Type> relatedTypes = null, Int32? maxEntitiesThreshold = null, Int32? maxRelatedThreshold = null, bool selectFieldsOverride = true)
        {
            // Assigns a new set, so entities previously in the working set that neither match the
            // query nor are pending are dropped.
            m_existingEntitiesList = GetDataFromDatabase(expression, maxEntitiesThreshold, selectFieldsOverride);

            if (relatedTypes != null && relatedTypes.Any())
            {
                // Runs before the pending overlay, so related data is loaded only for database
                // rows, not for unsaved adds or updated copies.
                LoadRelatedEntities(m_existingEntitiesList, relatedTypes, maxRelatedThreshold);
            }
            // Pending adds go through the same expression as the database rows, so an unsaved
            // entity outside the filter does not appear.
            AddNewEntitiesIntoList(expression);
            // Pending updates are applied without the expression, so an updated entity outside the
            // filter still enters the working set.
            UpdateEntitiesInList(m_existingEntitiesList);
            // Deletes run last, so an entity that is both pending delete and pending add or update
            // ends up absent.
            RemoveEntitiesFromTheList(m_existingEntitiesList);
        }

        /// <summary>
        /// Same sequence as the other overload, but the field list narrows the SELECT columns and
        /// leaves m_selectFields set for the mapping code.
        /// </summary>
        public void GetContext(Expression<Func<T, Boolean>> expression = null, IEnumerable<Type> relatedTypes = null, Int32? maxEntitiesThreshold = null, Int32? maxRelatedThreshold = null, params String[] fields)
        {
            m_existingEntitiesList = GetDataFromDatabase(expression, maxEntitiesThreshold, fields);

            if (relatedTypes != null && relatedTypes.Any())
            {
                LoadRelatedEntities(m_existingEntitiesList, relatedTypes, maxRelatedThreshold);
            }
            AddNewEntitiesIntoList(expression);
            UpdateEntitiesInList(m_existingEntitiesList);
            RemoveEntitiesFromTheList(m_existingEntitiesList);
        }

        /// <summary>
        /// Called by GetContext only when relatedTypes has at least one element, and does nothing
        /// here.
        /// </summary>
        protected virtual void LoadRelatedEntities(HashSet<T> entities = null, IEnumerable<Type> relatedTypes = null, Int32? maxRelatedThreshold = null)
        {
            /* Implemented in child class */
        }

        private void AddNewEntitiesIntoList(System.Linq.Expressions.Expression<System.Func<T, Boolean>> expression)
        {

                // AsQueryable over an in-memory set compiles the expression and runs it against
                // each pending add. The same filter therefore applies to unsaved entities as to
                // database rows.
                if (expression != null)
                {
                    /* Filtrar la lista de entidades agregadas desde la fecha de consulta para darle cumplimiento a la
                     * base de datos relacional: Solo se pueden agregar entidades una vez se ingresen a la base de datos
                    */
                    m_existingEntitiesList.UnionWith(m_addList.AsQueryable().Where(expression));
                }
                else m_existingEntitiesList.UnionWith(m_addList);
        }

        /// <summary>
        /// Removes every entity equal to one pending delete. Entities not in the list are ignored.
        /// </summary>
        private void RemoveEntitiesFromTheList(HashSet<T> list)
        {
            list.ExceptWith(m_deleteList);
        }

        #endregion Lists Methods

        #region Methods

        #region Aggregate Methods

        /// <summary>
        /// Checks only the in-memory working set, not the database.
        /// </summary>
        public Boolean Contains(T entity)
        {
            return m_existingEntitiesList.Contains(entity);
        }

        /// <summary>
        /// Single throws InvalidOperationException both when nothing matches and when more than one
        /// entity matches, so both cases surface as EntityNotFoundException. With a null predicate,
        /// the working set must hold exactly one entity.
        /// </summary>
        public T FindOne(Func<T, Boolean> predicate = null)
        {
            try
            {
                return m_existingEntitiesList.Single(e => predicate == null || predicate(e));
            }
            catch (System.InvalidOperationException soe)
            {
                throw new EntityNotFoundException(ExceptionTexts.EntityNotFound, soe);
            }
        }

        /// <summary>
        /// Where is deferred, so the result is evaluated over the live working set when the caller
        /// enumerates it. A null predicate throws ArgumentNullException, which this catch does not
        /// handle.
        /// </summary>
        public IEnumerable<T> FindAll(Func<T, Boolean> predicate)
        {
            try
            {
                return m_existingEntitiesList.Where(predicate);
            }
            catch (System.InvalidOperationException soe)
            {
                throw soe;
            }
        }

        /// <summary>
        /// Revierte los cambios que se hayan hecho en la lista actual de entidades
        /// </summary>
        public virtual void RevertChanges()
        {
            // Also empties the working set, so callers must run GetContext again before reading.
            // Nothing is sent to the database.
            m_addList.Clear();
            m_deleteList.Clear();
            m_updateList.Clear();
            m_existingEntitiesList.Clear();
        }

        /// <summary>
        /// Runs COUNT(*) against the database through GetAggregate, so pending adds and deletes in
        /// memory are not reflected.
        /// </summary>
        public Int64 Count(Expression<Func<T, Boolean>> expression = null)
        {
            return GetAggregate(AggregateType.Count, expression);
        }

        #endregion

        #region CRUD methods

        /// <summary>
        /// Only the single-entity Add rejects an entity already in the working set, and its add
        /// hooks run only after it is queued.
        /// </summary>
        public void Add(T entity)
        {
            if (Contains(entity))
            {
                throw new DuplicatedEntityException(ExceptionTexts.EntityExists, null);
            }

            AddEntity(entity);
            ExecuteExtraActionsForAddEntity(entity);
        }

        /// <summary>
        /// No duplicate check and no add hooks. An entity equal to one already present replaces it
        /// in both the add set and the working set.
        /// </summary>
        public void Add(IEnumerable<T> entities)
        {
            AddEntities(entities);
        }

        /// <summary>
        /// No existence check. An entity missing from the working set is still queued, and
        /// DeleteData issues a DELETE for its condition.
        /// </summary>
        public void Delete(T entity)
        {
            DeleteEntity(entity);
            ExecuteExtraActionsForDeleteEntity(entity);
        }

        public void Delete(IEnumerable<T> entities)
        {
            DeleteEntities(entities);
            ExecuteExtraActionsForDeleteEntity(entities);
        }

        /// <summary>
        /// The entity need not exist in the working set. It is inserted there either way and queued
        /// for UPDATE.
        /// </summary>
        public void Update(T entity)
        {
            UpdateEntity(entity);
            ExecuteExtraActionsForUpdateEntity(entity);
        }

        public void Update(IEnumerable<T> entities)
        {
            UpdateEntities(entities);
            ExecuteExtraActionsForUpdateEntity(entities);
        }

        #endregion

        #region Database methods
        /// <summary>
        /// CallerMemberName supplies the calling method's name. Example: a call from GetAggregate
        /// in a repository whose T is named Order passes the memberName "GetAggregate.Order".
        /// </summary>
        protected TELVORIA GetTELVORIA([CallerMemberName] string memberName = "")
        {
            return TELVORIAProvider.GetTELVORIA(m_databaseSettings, isolationLevel: IsolationLevel.Snapshot, prepareQuery: false, enablePool: true, memberName: memberName + "." + typeof(T).Name);
        }

        /// <summary>
        /// Recupera todos los datos de la tabla de la que recibe el query, y los instancia en entidades T que manejara la clase
        /// </summary>
        protected virtual HashSet<T> GetDataFromDatabase(Expression<Func<T, Boolean>> expression = null, Int32? maxEntitiesThreshold = null, Boolean selectFieldsOverride = false)
        {
            HashSet<T> dbList = new HashSet<T>();

            // The using block disposes the TELVORIA even when one of the RepositoryExceptions
            // below is thrown.
            using (var dr = GetTELVORIA())
            {
                String selectQuery;

                try
                {
                    // Any failure while building the SQL, including from ToSQL, is wrapped with
                    // the repository type name before any query runs.
                    selectQuery = GetSelectQuery(expression, dr, selecteFieldsOverride: selectFieldsOverride);
                }
                catch (Exception e)
                {
                    throw new RepositoryException("[" + this.GetType().Name + "] Error parsing expression to sql", e);
                }

                try
                {
                    dr.Query(selectQuery, null, maxEntitiesThreshold);
                }
                catch (Exception e)
                {
                    // The message carries the caught exception's text, while the inner exception
                    // is dr.DBException.
                    throw new RepositoryException("[" + this.GetType().Name + "] Error executing query. " + e.Message, dr.DBException);
                }

                // Cleared before mapping, so ContainsSelectField returns true for every column
                // while this overload reads rows.
                m_selectFields = null;
                while (dr.Read())
                {
                    T item = GetEntityFromDb(dr);

                    // A null result from GetEntityFromDb drops that row, so derived mapping can
                    // skip rows.
                    if (item != null)
                    {
                        // Rows that map to equal entities collapse into one: HashSet.Add keeps the
                        // first instance and ignores later ones.
                        dbList.Add(item);
                    }
                }

                // Checked only after all rows are read, so an error raised during reading discards
                // the partly built set.
                if (dr.HasErrors)
                {
                    throw new RepositoryException(dr);
                }
            }

            return dbList;
        }

        protected virtual HashSet<T> GetDataFromDatabase(Expression<Func<T, Boolean>> expression = null, Int32? maxEntitiesThreshold = null, params String[] fields)
        {
            var dbList = new HashSet<T>();
            using (var dr = this.GetTELVORIA())
            {
                String selectQuery;

                try
                {
                    selectQuery = GetSelectQuery(expression, dr, fields: fields);
                }
                catch (Exception e)
                {
                    throw new RepositoryException("[" + this.GetType().Name + "] Error parsing expression to sql", e);
                }

                try
                {
                    dr.Query(selectQuery, null, maxEntitiesThreshold);
                }
                catch (Exception e)
                {
                    throw new RepositoryException("[" + this.GetType().Name + "] Error executing query. " + e.Message, dr.DBException);
                }
                // Example: fields {"Name", "Code"} sets m_selectFields, and
                // ContainsSelectField("Price") then returns false. A null or empty array stores
                // null, meaning all columns.
                m_selectFields = (fields == null || fields.Length == 0) ? null : fields;
                while (dr.Read())
                {
                    var item = GetEntityFromDb(dr);
                    if (item != null)
                    {

                        dbList.Add(item);
                    }
                }

                if (dr.HasErrors)
                {
                    throw new RepositoryException(dr);
                }
            }

            return dbList;
        }

        /// <summary>
        /// True when no field list is active, or when the column was among the requested fields.
        /// </summary>
        protected bool ContainsSelectField(string field)
        {
            return m_selectFields == null || m_selectFields.Contains(field);
        }


        /// <summary>
        /// Obtener un agregado de base de datos
        /// </summary>
        protected virtual Int64 GetAggregate(AggregateType aggregateType, Expression<Func<T, Boolean>> expression = null)
        {
            Int64 aggregate;

            using (var dr = this.GetTELVORIA())
            {
                // The Count aggregate replaces the select list with COUNT(*), and no field list
                // applies.
                var selectQuery = GetSelectQuery(expression, dr, aggregateType, true);

                // Scalar's result is taken before the error check. Errors are reported through
                // HasErrors rather than the return value.
                aggregate = dr.Scalar(selectQuery);

                if (dr.HasErrors)
                {
                    throw new RepositoryException(dr);
                }
            }

            return aggregate;
        }

        /// <summary>
        /// Builds "SELECT list FROM table", then adds WHERE and ORDER BY. Example: table Items, no
        /// override of the select fields, and a where part "[Id] = 3" give "SELECT * FROM Items
        /// WHERE [Id] = 3" on other servers and "SELECT * FROM Items WHERE Id = 3" on PostgreSQL or
        /// MySql.
        /// </summary>
        protected virtual String GetSelectQuery(Expression<Func<T, Boolean>> expression, TELVORIA dr, AggregateType aggregateType = AggregateType.None, Boolean selecteFieldsOverride = true)
        {
            // The table name can depend on the connection's CompanyId, so the same repository can
            // read from different tables per company.
            var tbl = GetTableName(dr.CompanyId);
            var selectStatement = GetSelectStatement(aggregateType, expression, selecteFieldsOverride);
            var orderBystmt = GetOrderByStatement();

            String query = "SELECT " + selectStatement + " FROM " + tbl;

            //Se extrae expresion de consulta y se agrega a la query
            if (expression != null)
            {
                try
                {
                    WherePart where = this.ToSQL(expression);

                    query = string.Format("{0} WHERE {1}", query, where.PlainSql());

                    if(m_databaseSettings.DbServerType == ServerType.PostgreSQL || m_databaseSettings.DbServerType == ServerType.MySql)
                    {
                        // Strips every square bracket from the whole query built so far, including
                        // the select list and table name, but only in this branch where a WHERE
                        // was added. ORDER BY text is appended later and keeps its brackets.
                        query = query.RemoveOcurrences(new []{ "[",  "]"},"");
                    }
                }
                catch (WhereBuilderException)
                {
                    throw;
                }
            }

            if (!string.IsNullOrEmpty(orderBystmt))
            {
                query = string.Format("{0} ORDER BY {1}", query, orderBystmt);
            }

            return query;
        }

        /// <summary>
        /// Null or empty means no ORDER BY clause. Derived classes override to add one.
        /// </summary>
        protected virtual string GetOrderByStatement()
        {
            return null;
        }

        /// <summary>
        /// Same construction as the other GetSelectQuery, but the select list comes from the
        /// requested field names instead of the override flag.
        /// </summary>
        protected virtual String GetSelectQuery(Expression<Func<T, Boolean>> expression, TELVORIA dr, AggregateType aggregateType = AggregateType.None, params string[] fields)
        {
            var tbl = GetTableName(dr.CompanyId);
            var selectStatement = GetSelectStatement(aggregateType, expression, fields);
            var orderBystmt = GetOrderByStatement();

            String query = "SELECT " + selectStatement + " FROM " + tbl;

            //Se extrae expresion de consulta y se agrega a la query
            if (expression != null)
            {
                try
                {
                    WherePart where = this.ToSQL(expression);

                    query = string.Format("{0} WHERE {1}", query, where.PlainSql());
                    if (m_databaseSettings.DbServerType == ServerType.PostgreSQL || m_databaseSettings.DbServerType == ServerType.MySql)
                    {
                        query = query.RemoveOcurrences(new[] { "[", "]" }, "");
                    }
                }
                catch (WhereBuilderException)
                {
                    throw;
                }
            }

            if (!string.IsNullOrEmpty(orderBystmt))
            {
                query = string.Format("{0} ORDER BY {1}", query, orderBystmt);
            }

            return query;
        }

        /// <summary>
        /// The Count aggregate always wins over the field list, whatever GetSelectFields returned.
        /// </summary>
        private string GetSelectStatement(AggregateType aggregateType, Expression<Func<T, Boolean>> expression, Boolean selectFieldsOverride = true)
        {
            var selectStatement = GetSelectFields(selectFieldsOverride);

            if (aggregateType == AggregateType.Count)
            {
                selectStatement = "COUNT(*)";
            }

            return selectStatement;
        }

        private string GetSelectStatement(AggregateType aggregateType, Expression<Func<T, Boolean>> expression, params string[] fields)
        {
            var selectStatement = GetSelectFields(fields);

            if (aggregateType == AggregateType.Count)
            {
                selectStatement = "COUNT(*)";
            }

            return selectStatement;
        }

        /// <summary>
        /// Always "*" here. The flag only matters to derived overrides.
        /// </summary>
        protected virtual String GetSelectFields(Boolean selectFieldsOverride = true)
        {
            return "*";
        }

        /// <summary>
        /// Keeps only requested names that are real columns, in the caller's order. Example:
        /// columns {"Id", "Name"} and fields {"Name", "Bogus"} give "Name". If no name matches, the
        /// result is an empty string and the select list is left blank.
        /// </summary>
        protected virtual string GetSelectFields(params string[] fields)
        {
            var columns = GetColumnNames();
            if (fields == null || !fields.Any())
            {
                return "*";
            }
            return String.Join(",", fields.Where(f => columns.Contains(f)));
        }

        /// <summary>
        /// Removing first and then adding makes the pending instances replace equal ones already in
        /// the working set. UnionWith alone would keep the old instances, since HashSet.Add does
        /// not overwrite.
        /// </summary>
        private void UpdateEntitiesInList(HashSet<T> list)
        {
            using (new ReadLockSlim(m_lockUpdateList, m_lockTimeOut))
            {
                /* Agregar todas las modificaciones hechas a elementos */
                m_existingEntitiesList.ExceptWith(m_updateList);
                m_existingEntitiesList.UnionWith(m_updateList);
            }
        }
        /// <summary>
        /// Agrega una entidad T a la lista de entidades por agregar a la base de datos (DbAddEntitys)
        /// </summary>
        /// <param name="entity">Entidad a agregar</param>
        protected void AddEntity(T entity)
        {
            // The write lock on the add set is held while the working-set monitor is taken. This
            // is the same nesting order used by every helper.
            using (new WriteLockSlim(m_lockAddList, m_lockTimeOut))
            {
                m_addList.Add(entity);
                lock (m_lockExistingList)
                {
                    // HashSet.Add ignores an equal entity already present, which is why the public
                    // Add checks Contains first.
                    m_existingEntitiesList.Add(entity);
                }
            }
        }

        /// <summary>
        /// Agrega una lista de entidades T a la lista de entidades por agregar a la base de datos (DbAddEntitys)
        /// </summary>
        /// <param name="entities">Entidades a agregar</param>
        protected void AddEntities(IEnumerable<T> entities)
        {
            List<T> list;

            // The input is materialized once under a read lock, so the write section works on a
            // stable list even if the caller's sequence is lazy or changes later.
            using (new ReadLockSlim(m_lockAddList, m_lockTimeOut))
            {
                if (entities == null || !entities.Any())
                {
                    return;
                }

                list = entities.ToList();
            }

            using (new WriteLockSlim(m_lockAddList, m_lockTimeOut))
            {
                // Removing and re-adding makes the new instances replace equal entities already
                // queued or in the working set.
                m_addList.ExceptWith(list);
                m_addList.UnionWith(list);

                lock (m_lockExistingList)
                {
                    m_existingEntitiesList.ExceptWith(list);
                    m_existingEntitiesList.UnionWith(list);
                }
            }
        }

        /// <summary>
        /// Actualiza una entidad de la lista de entidades por actualizar en la base de datos (DbUpdateEntitys)
        /// </summary>
        /// <param name="entity">Entidad por actualizar</param>
        protected void UpdateEntity(T entity)
        {
            // Remove before Add so the set holds the newest instance. Add alone would keep the
            // older equal one.
            using (new WriteLockSlim(m_lockUpdateList, m_lockTimeOut))
            {
                if (m_updateList.Contains(entity))
                {
                    m_updateList.Remove(entity);
                }

                m_updateList.Add(entity);

                lock (m_lockExistingList)
                {
                    if (m_existingEntitiesList.Contains(entity))
                    {
                        m_existingEntitiesList.Remove(entity);
                    }

                    m_existingEntitiesList.Add(entity);
                }
            }
        }

        /// <summary>
        /// Actualiza una lista de entidades de la lista de entidades por actualizar en la base de datos (DbUpdateEntitys)
        /// </summary>
        /// <param name="entities">Entidades por actualizar</param>
        protected void UpdateEntities(IEnumerable<T> entities)
        {
            List<T> list;

            // Obtenemos la lista de registros desde el lock para no "engordar" las operaciones del mismo. 
            using (new ReadLockSlim(m_lockUpdateList, m_lockTimeOut))
            {
                if (entities == null || !entities.Any())
                {
                    return;
                }

                list = entities.ToList();
            }

            using (new WriteLockSlim(m_lockUpdateList, m_lockTimeOut))
            {
                // Same replace-by-equality pattern as AddEntities, so the latest instances are the
                // ones UpdateData sends.
                m_updateList.ExceptWith(list);
                m_updateList.UnionWith(list);

                lock (m_lockExistingList)
                {
                    m_existingEntitiesList.ExceptWith(list);
                    m_existingEntitiesList.UnionWith(list);
                }
            }
        }

        /// <summary>
        /// Agrega una entidad T a la lista de entidades por eliminar de la base de datos (DbDeleteEntitys)
        /// </summary>
        /// <param name="entity">Entidad a eliminar</param>
        protected void DeleteEntity(T entity)
        {
            // The entity is queued even if it was never loaded. Removing it from the working set
            // is a no-op in that case.
            using (new WriteLockSlim(m_lockDeleteList, m_lockTimeOut))
            {
                m_deleteList.Add(entity);
                lock (m_lockExistingList)
                {
                    m_existingEntitiesList.Remove(entity);
                }
            }
        }

        /// <summary>
        /// Agrega una lista de entidades T a la lista de entidades por eliminar de la base de datos (DbDeleteEntitys)
        /// </summary>
        /// <param name="entities">Entidades T a eliminar</param>
        protected void DeleteEntities(IEnumerable<T> entities)
        {
            List<T> list;

            using (new ReadLockSlim(m_lockDeleteList, m_lockTimeOut))
            {
                if (entities == null || !entities.Any())
                {
                    return;
                }

                list = entities.ToList();
            }

            using (new WriteLockSlim(m_lockDeleteList, m_lockTimeOut))
            {
                // UnionWith keeps any equal instance already queued, which is harmless here
                // because only GetCondition of the entity is used for the DELETE.
                m_deleteList.UnionWith(list);
                lock (m_lockExistingList)
                {
                    m_existingEntitiesList.ExceptWith(list);
                }
            }
        }

        /// <summary>
        /// Deletes by predicate over the working set only. Entities not loaded by GetContext are
        /// not affected, even if the database holds matching rows.
        /// </summary>
        public void DeleteWhere(Func<T, Boolean> predicate)
        {
            // No se puede usar lock con excepWith porque necesitamos usar el predicado como tal en vez de expresiones
            // lambda compiladas
            using (new WriteLockSlim(m_lockDeleteList, m_lockTimeOut))
            {
                lock (m_lockExistingList)
                {
                    // Matches are copied into a list before removal, because removing from
                    // m_existingEntitiesList while enumerating its Where would throw.
                    var list = new List<T>(m_existingEntitiesList.Where(predicate));

                    m_deleteList.UnionWith(list);

                    foreach (var item in list)
                    {
                        m_existingEntitiesList.Remove(item);
                    }
                }
            }

        }

        /// <summary>
        /// With no transaction, the method opens its own, re-enters itself with it, and commits or
        /// rolls back. With a caller's transaction, it only runs the three phases, and committing
        /// is left to the caller.
        /// </summary>
        public void SaveChanges(TELVORIA transaction = null, RelatedOperationOrder relatedOperationOrder = RelatedOperationOrder.None)
        {
            try
            {
                /* Ejecutar transaccion individualmente */
                if (transaction == null)
                {
                    transaction = GetTELVORIA();
                    try
                    {
                        // The recursive call takes the non-null branch below, so the phases run
                        // under m_lockSaveChanges inside this owned transaction.
                        this.SaveChanges(transaction, relatedOperationOrder);
                        transaction.CommitTransaction();
                    }
                    catch
                    {
                        transaction.RollbackTransaction();
                        // Whatever failed, the caller receives a RepositoryException built from
                        // the transaction after rollback.
                        throw new RepositoryException(transaction);
                    }
                    finally
                    {
                        transaction.Dispose();
                    }
                    return;
                }

                /* Ejecutar transaccion dentro de una transaccion para operaciones aditivas en la base de datos */
                using (new WriteLockSlim(this.m_lockSaveChanges, this.m_lockTimeOut))
                {
                    // Each phase clears its own pending set only when it finishes without error.
                    // If an earlier phase throws, that set and all later ones stay pending.
                    this.DeleteData(transaction, relatedOperationOrder);
                    this.SaveData(transaction, relatedOperationOrder);
                    this.UpdateData(transaction, relatedOperationOrder);
                }

                return;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Issues one DELETE per pending entity, using GetCondition as its WHERE. Example: two
        /// entities with conditions "Id = 1" and "Id = 2" produce "DELETE FROM tbl WHERE Id = 1"
        /// and "DELETE FROM tbl WHERE Id = 2".
        /// </summary>
        protected virtual void DeleteData(TELVORIA transaction, RelatedOperationOrder relatedOperationOrder = RelatedOperationOrder.None)
        {
            using (new WriteLockSlim(this.m_lockDeleteList, this.m_lockTimeOut))
            {
                // Returning on an empty set also skips DeleteRelatedData, so related deletes run
                // only when there is something to delete.
                if (m_deleteList.Count == 0) return;

                try
                {
                    /* Ejecutar comandos para operaciones relacionadas primero */
                    if (relatedOperationOrder == RelatedOperationOrder.BeforePrincipal) DeleteRelatedData(transaction);

                    var tbl = GetTableName(companyId: transaction.CompanyId);
                    IEnumerable<String> conditions = GetConditions(m_deleteList);

                    foreach (var condition in conditions)
                    {
                        String query = "DELETE FROM " + tbl + " WHERE " + condition;

                        if (TestingCommon.Repository.LogCRUD)
                        {
                            string prefix = ReflectionExtensions.GetApplicationName(nameof(GeneralRepository<T>));
                            LogExtensions.LogInfo($"{prefix}{Environment.NewLine}Deleting {m_deleteList.Count} {typeof(T).Name}");
                        }

                        Boolean result = transaction.TransactionalNonQuery(query);

                        // A false result aborts the loop. Earlier DELETEs in the same transaction
                        // are undone only if the transaction is rolled back.
                        if (!result) throw new RepositoryException(transaction);
                    }

                    /* Se hace el curd de datos relacionados de las reglas de negocio de los objetos en la base de datos */
                    ExecuteExtraActionsForDeleteData(m_deleteList, transaction);

                    /* Ejecutar comandos para operaciones relacionadas despues */
                    if (relatedOperationOrder == RelatedOperationOrder.AfterPrincipal) DeleteRelatedData(transaction);

                    // Cleared only after every statement, extra action and related step succeeded,
                    // so a retry resends the whole set.
                    m_deleteList.Clear();

                    return;
                }
                catch
                {
                    throw;
                }
            }



        }

        protected virtual void DeleteRelatedData(TELVORIA transaction) { }

        /// <summary>
        /// Each pending entity gets its own save call, with values from GetCustomValuesFromEntities
        /// and a WHERE from GetConditions. Index i pairs the two because both enumerate the same
        /// unchanged m_updateList in the same order.
        /// </summary>
        protected virtual void UpdateData(TELVORIA transaction, RelatedOperationOrder relatedOperationOrder = RelatedOperationOrder.None)
        {
            using (new WriteLockSlim(this.m_lockUpdateList, this.m_lockTimeOut))
            {
                if (m_updateList.Count == 0) return;

                try
                {
                    /* Ejecutar comandos para operaciones relacionadas primero */
                    if (relatedOperationOrder == RelatedOperationOrder.BeforePrincipal) UpdateRelatedData(transaction);

                    var tbl = GetTableName(transaction.CompanyId);

                    string[] columnNames = GetCustomColumnNames();
                    List<string[]> columnValues = GetCustomValuesFromEntities(this.m_updateList).ToList();

                    string[] conditions = GetConditions(this.m_updateList);

                    // Guards overrides of GetCustomValuesFromEntities or GetConditions that yield
                    // a different number of items. Example: 3 conditions and 2 value rows stop the
                    // update before any statement runs.
                    if (conditions.Length != columnValues.Count)
                    {
                        throw new InvalidOperationException("Incorrect number of parameters. " +
                            String.Format("Conditions: {0} ", conditions.Length) +
                            String.Format("Values: {0}", columnValues.Count()));
                    }

                    if (TestingCommon.Repository.LogCRUD)
                    {
                        string prefix = ReflectionExtensions.GetApplicationName(nameof(GeneralRepository<T>));
                        LogExtensions.LogInfo($"{prefix}{Environment.NewLine}Updating {m_updateList.Count} {typeof(T).Name}");
                    }

                    for (int i = 0; i < conditions.Length; i++)
                    {
                        var condition = conditions[i];
                        var values = columnValues.ElementAt(i);

                        bool result = transaction.TransactionSave(tbl, columnNames, values, condition);

                        if (!result)
                        {
                            throw new RepositoryException(transaction);
                        }
                    }

                    /* Se hace el curd de datos relacionados de las reglas de negocio de los objetos en la base de datos */
                    ExecuteExtraActionsForUpdateData(this.m_updateList, transaction);

                    /* Ejecutar comandos para operaciones relacionadas despues */
                    if (relatedOperationOrder == RelatedOperationOrder.AfterPrincipal) UpdateRelatedData(transaction);

                    m_updateList.Clear();

                    return;
                }
                catch
                {
                    throw;
                }
            }
        }

        protected virtual void UpdateRelatedData(TELVORIA transaction) { }

        /// <summary>
        /// Sends all pending adds in one TransactionSave call. If no values result, the method
        /// returns after the BeforePrincipal hook has already run, without clearing m_addList.
        /// </summary>
        protected virtual void SaveData(TELVORIA transaction, RelatedOperationOrder relatedOperationOrder = RelatedOperationOrder.None)
        {
            using (new ReadLockSlim(this.m_lockAddList, this.m_lockTimeOut))
            {
                try
                {
                    /* Ejecutar comandos para operaciones relacionadas primero */
                    if (relatedOperationOrder == RelatedOperationOrder.BeforePrincipal) this.SaveRelatedData(transaction);

                    var tbl = this.GetTableName(transaction.CompanyId);
                    var columns = this.GetColumnNames();

                    //Acumular todas las columnas y valores esta por revisar
                    IEnumerable<String[]> columnValues;
                    if (m_entityProjector != null)
                    {
                        // Left lazy, so the projector runs again each time columnValues is
                        // enumerated, including by the Any check below.
                        columnValues = m_addList.SelectMany(m_entityProjector);
                    }
                    else
                    {
                        // Materialized with ToList so GetValuesFromEntity runs once per entity.
                        columnValues = m_addList.Select(GetValuesFromEntity).ToList();
                    }

                    if (!columnValues.Any()) return;

                    var res = true;

                    // With no column names, no insert is issued, yet the extra actions still run
                    // and the add set is cleared.
                    if (columns != null && columns.Any())
                    {
                        if (TestingCommon.Repository.LogCRUD)
                        {
                            string prefix = ReflectionExtensions.GetApplicationName(nameof(GeneralRepository<T>));
                            LogExtensions.LogInfo($"{prefix}{Environment.NewLine}Inserting {m_addList.Count} {typeof(T).Name}");
                        }

                        res = transaction.TransactionSave(tbl, columns, columnValues);
                    }

                    /* Se hace el cud de datos relacionados de las reglas de negocio de los objetos en la base de datos */
                    this.ExecuteExtraActionsForSaveData(m_addList, transaction);

                    // Checked after the extra save actions, so those actions have already run
                    // against the transaction when the insert reports failure.
                    if (!res) throw new RepositoryException(transaction);

                    /* Ejecutar comandos para operaciones relacionadas despues */
                    if (relatedOperationOrder == RelatedOperationOrder.AfterPrincipal) this.SaveRelatedData(transaction);

                    m_addList.Clear();

                    return;
                }
                catch
                {
                    throw;
                } 
            }
        }

        protected virtual void SaveRelatedData(TELVORIA transaction) { }

        /// <summary>
        /// Hooks for the database phases. Each action receives every pending entity and the active
        /// transaction, after the main statements of that phase.
        /// </summary>
        protected virtual List<Action<T, TELVORIA>> GetExtraActionsForDeleteData()
        {
            return new List<Action<T, TELVORIA>>();
        }

        protected virtual List<Action<T, TELVORIA>> GetExtraActionsForSaveData()
        {
            return new List<Action<T, TELVORIA>>();
        }

        protected virtual List<Action<T, TELVORIA>> GetExtraActionsForUpdateData()
        {
            return new List<Action<T, TELVORIA>>();
        }

        /// <summary>
        /// Hooks for the in-memory Add, Update and Delete calls. They run after the entity has been
        /// queued, and no transaction is involved.
        /// </summary>
        protected virtual List<Action<T>> GetExtraActionsForAddEntity()
        {
            return new List<Action<T>>();
        }

        protected virtual List<Action<T>> GetExtraActionsForUpdateEntity()
        {
            return new List<Action<T>>();
        }

        protected virtual List<Action<T>> GetExtraActionsForDeleteEntity()
        {
            return new List<Action<T>>();
        }

        private void ExecuteExtraActionsForAddEntity(T entity)
        {
            var actions = GetExtraActionsForAddEntity();

            ExecuteExtraActions(actions, entity);
        }

        private void ExecuteExtraActionsForDeleteEntity(T entity)
        {
            var actions = GetExtraActionsForDeleteEntity();

            ExecuteExtraActions(actions, entity);
        }

        /// <summary>
        /// Fetches the action list once and runs all of it for each entity in turn.
        /// </summary>
        private void ExecuteExtraActionsForDeleteEntity(IEnumerable<T> entities)
        {
            var actions = GetExtraActionsForDeleteEntity();

            entities.ForEach(delegate (T entity) { ExecuteExtraActions(actions, entity); });
        }

        private void ExecuteExtraActionsForUpdateEntity(T entity)
        {
            var actions = GetExtraActionsForUpdateEntity();

            ExecuteExtraActions(actions, entity);
        }

        private void ExecuteExtraActionsForUpdateEntity(IEnumerable<T> entities)
        {
            var actions = GetExtraActionsForUpdateEntity();

            entities.ForEach(delegate (T entity) { ExecuteExtraActions(actions, entity); });
        }

        private void ExecuteExtraActionsForDeleteData(T entity, TELVORIA transaction)
        {
            var actions = GetExtraActionsForDeleteData();

            ExecuteExtraActions(actions, entity, transaction);
        }

        private void ExecuteExtraActionsForDeleteData(IEnumerable<T> entities, TELVORIA transaction)
        {
            var actions = GetExtraActionsForDeleteData();

            ExecuteExtraActions(actions, entities, transaction);
        }

        private void ExecuteExtraActionsForSaveData(T entity, TELVORIA transaction)
        {
            var actions = GetExtraActionsForSaveData();

            ExecuteExtraActions(actions, entity, transaction);
        }

        private void ExecuteExtraActionsForSaveData(IEnumerable<T> entities, TELVORIA transaction)
        {
            var actions = GetExtraActionsForSaveData();

            ExecuteExtraActions(actions, entities, transaction);
        }

        private void ExecuteExtraActionsForUpdateData(T entity, TELVORIA transaction)
        {
            var actions = GetExtraActionsForUpdateData();

            ExecuteExtraActions(actions, entity, transaction);
        }

        private void ExecuteExtraActionsForUpdateData(IEnumerable<T> entities, TELVORIA transaction)
        {
            var actions = GetExtraActionsForUpdateData();

            ExecuteExtraActions(actions, entities, transaction);
        }

        /// <summary>
        /// Runs the actions in list order. An exception stops the remaining actions, but the entity
        /// stays queued.
        /// </summary>
        private void ExecuteExtraActions(List<Action<T>> list, T entity)
        {
            foreach (var action in list)
            {
                action(entity);
            }
        }

        private void ExecuteExtraActions(List<Action<T, TELVORIA>> list, T entity, TELVORIA transaction)
        {
            foreach (var action in list)
            {
                action(entity, transaction);
            }
        }

        /// <summary>
        /// Loops per action, then per entity. Example: actions A and B with entities x and y run
        /// A(x), A(y), B(x), B(y).
        /// </summary>
        private void ExecuteExtraActions(List<Action<T, TELVORIA>> list, IEnumerable<T> entities, TELVORIA transaction)
        {
            foreach (var method in list)
            {
                entities.ForEach(delegate (T entity) { method(entity, transaction); });
            }
        }

        /// <summary>
        /// By default, updates send the same values as inserts. An override must keep its values
        /// aligned with GetCustomColumnNames.
        /// </summary>
        protected virtual string[] GetCustomValuesFromEntity(T entity)
        {
            return GetValuesFromEntity(entity);
        }

        protected virtual IEnumerable<string[]> GetCustomValuesFromEntities(IEnumerable<T> entities)
        {
            return entities.Select(GetCustomValuesFromEntity);
        }

        /// <summary>
        /// Column list used by UpdateData. It must line up with GetCustomValuesFromEntity position
        /// by position.
        /// </summary>
        protected virtual string[] GetCustomColumnNames()
        {
            return GetColumnNames();
        }

        /// <summary>
        /// One condition per entity, in enumeration order. UpdateData relies on this order matching
        /// GetCustomValuesFromEntities.
        /// </summary>
        protected virtual string[] GetConditions(IEnumerable<T> entities)
        {
            return entities.Select(GetCondition).ToArray();
        }

        /// <summary>
        /// Opens a connection with the same options as GetTELVORIA but a fixed member name, and
        /// reports failure as a RepositoryException.
        /// </summary>
        public void TestConnection()
        {
            using (var TELVORIA = TELVORIAProvider.GetTELVORIA(m_databaseSettings, isolationLevel: IsolationLevel.Snapshot, prepareQuery: false, enablePool: true, memberName: "TestConnection"))
            {
                if (!TELVORIA.TestConnection())
                {
                    throw new RepositoryException(TELVORIA);
                }
            }
        }
        #endregion

        #endregion

        #region IDisposable

        /// <summary>
        /// Clears the pending sets and drops the settings and three lock references. The working
        /// set and m_lockSaveChanges are left in place, and any later Add, Update, Delete or save
        /// call hands null locks to the lock wrappers.
        /// </summary>
        public void Dispose()
        {
            m_databaseSettings = null;

            m_addList.Clear();
            m_deleteList.Clear();
            m_updateList.Clear();

            m_lockAddList = null;
            m_lockDeleteList = null;
            m_lockUpdateList = null;
        }

        #endregion

        #region Uncommon methods

        protected virtual void ClearRelatedEntities(HashSet<T> hashSet)
        {
          
        }

        #endregion
    }
}

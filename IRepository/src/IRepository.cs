using CommonData.Class;
using CommonData.Constants;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace IRepository
{
    /// <summary>
    /// Creates and removes per-company databases. The list overload takes several company
    /// configurations at once.
    /// </summary>
    public interface IDbGenerator
    {
        void GenerateDatabase(bool overrideCreation, List<CompanyConfiguration> companyConfig);

        void GenerateDatabase(bool overrideCreation, CompanyConfiguration companyConfig);

        void DeleteCompanyFromDb(string companyId);
    }

    /// <summary>
    /// Provides a way to retrieve information from repository
    /// </summary>
    public interface IRepository<T> where T : IEquatable<T>
    {
        /// <summary>
        /// It's important to retrieve from DB the entities only in case the selectFieldsOverride is false, as we do not want to save any information
        /// about a lot of fields, we are only interested in a few, the ones we need
        /// </summary>
        /// <param name="maxEntitiesThreshold"></param>
        /// <param name="maxRelatedThreshold"></param>
        /// <param name="selectFieldsOverride"></param>
        /// <param name="expression"></param>
        /// <param name="relatedTypes"></param>
        void GetContext(
                    Expression<Func<T, bool>> expression = null,
                    IEnumerable<Type> relatedTypes = null,
                    int? maxEntitiesThreshold = default(int?),
                    int? maxRelatedThreshold = default(int?),
                    bool selectFieldsOverride = true);

        /// <summary>
        /// A Func cannot be read as an expression tree, so this predicate cannot be turned into a
        /// where clause. Only GetContext and Count take Expression filters.
        /// </summary>
        IEnumerable<T> Select(Func<T, bool> predicate = null);

        /// <summary>
        /// Counts the number of elements which pass a certain predicate, unlike the linq extension count, that will
        /// load into memory all the response and then count the maximum theoretical size of int is 2,147,483,647, while long will give away
        /// up till (2^63 – 1) or 9,223,372,036,854,775,807.
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        long Count(Expression<Func<T, bool>> expression = null);

        /// <summary>
        /// Single and batch overloads; Delete and Update follow the same pairing.
        /// </summary>
        void Add(T entity);

        void Add(IEnumerable<T> entities);

        void Delete(T entity);

        void Delete(IEnumerable<T> entities);

        /// <summary>
        /// This takes the same Func form as Select, so the filter cannot go through the
        /// expression-to-where conversion.
        /// </summary>
        void DeleteWhere(Func<T, bool> predicate);

        void Update(T entity);

        void Update(IEnumerable<T> entities);

        T FindOne(Func<T, bool> predicate = null);

        IEnumerable<T> FindAll(Func<T, bool> predicate);

        /// <summary>
        /// T is IEquatable&lt;T&gt;, so membership can be decided by the entity's own Equals.
        /// </summary>
        bool Contains(T entity);

        void RevertChanges();

        /// <summary>
        /// Persists all changes made locally in the database
        /// </summary>
        /// <param name="transaction">It has to be null if it wants to be omitted, otherwise it will start a new transacction </param>
        void SaveChanges(BD.TELVORIA transaction = null, RelatedOperationOrder relatedOperationOrder = RelatedOperationOrder.AfterPrincipal);

        void TestConnection();
    }

    /// <summary>
    /// Converts a lambda expression into a sql where clause
    /// </summary>
    public delegate string ParseLambdaIntoSQL<T>(Expression<Func<T, bool>> expression);

    /// <summary>
    /// Takes the same filter as ParseLambdaIntoSQL but yields a WherePart instead of a plain
    /// string.
    /// </summary>
    public delegate WherePart Where<T>(Expression<Func<T, bool>> expression);
}

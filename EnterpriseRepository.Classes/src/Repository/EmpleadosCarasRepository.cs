/*
 * Stores EmpleadosCaras entries in a company-specific EMPLEADOS_CARAS table: an employee id, a
 * face id, and the Cadena string held as bytes in the Cara column. Besides the usual
 * GeneralRepository overrides, it replaces SaveData and UpdateData so Cadena reaches the database
 * as an ASCII byte array through SaveNewFaceToBD and ModifyFaceInDB. Reading reverses this by
 * decoding the Cara bytes as ASCII. Pending inserts in m_addList and updates in m_updateList each
 * have their own lock. Each list is cleared only after every entity in it has been written.
 */
namespace EnterpriseRepository.Classes.Repository
{
    using BD;
    using CommonData.Constants;
    using IRepository;
    using IRepository.Exceptions;
    using CommonData.EnterpriseRepository;
    using ExtensionMethods;
    using Shared.Common;

    public class EmpleadosCarasRepository : GeneralRepository<EmpleadosCaras>
    {
        public EmpleadosCarasRepository(DbSettings databaseSettings) : base(databaseSettings) { }
        protected override string[] GetColumnNames()
        {
            string[] columnas =
            {
                "IdEmpleado",
                "Cara",
                "IdCara"
            };

            return columnas;
        }
        protected override string[] GetValuesFromEntity(EmpleadosCaras entity)
        {
            // Cadena pairs with the Cara column by position.
            string[] valores = { entity.IdEmpleado, entity.Cadena, entity.IdCara };
            return valores;
        }
        protected override string GetTableName(string companyId)
        {
            return $"EMPLEADOS_CARAS{companyId}";
        }
        protected override string GetCondition(EmpleadosCaras entity)
        {
            // A face is identified by employee plus face id, so one employee can hold several
            // faces.
            string condition =
            $"IdEmpleado='{entity.IdEmpleado?.Replace("'", "''")}' AND IdCara='{entity.IdCara?.Replace("'", "''")}'";

            return condition;
        }
        protected override EmpleadosCaras GetEntityFromDb(TELVORIA dr)
        {
            // The Cara column is expected to hold a byte array. GetData returns it as an object,
            // and it is cast directly.
            byte[] face = (byte[])dr.GetData("Cara", null);
            EmpleadosCaras empleadosCaras = new EmpleadosCaras()
            {
                Cadena = System.Text.Encoding.ASCII.GetString(face),
                IdEmpleado = dr.GetString("IdEmpleado"),
                IdCara = dr.GetString("IdCara")
            };

            return empleadosCaras;
        }
        protected override void SaveData(TELVORIA transaction, RelatedOperationOrder relatedOperationOrder = RelatedOperationOrder.Reset)
        {
            try
            {
                string tableName = GetTableName(transaction.CompanyId);

                // A read lock is enough while m_addList is only walked, not changed.
                using (new ReadLockSlim(m_lockAddList, m_lockTimeOut))
                {
                    foreach (EmpleadosCaras entity in m_addList)
                    {
                        string[] values = GetValuesFromEntity(entity);

                        // The column values and the face bytes travel in one call. A false result
                        // throws a RepositoryException carrying the transaction before the clear
                        // below, so m_addList keeps its entities.
                        if (!transaction.SaveNewFaceToBD(tableName, GetColumnNames(), values, entity.Cadena.ToByteArray(System.Text.Encoding.ASCII)))
                        {
                            throw new RepositoryException(transaction);
                        }
                    }
                }

                // Clearing changes the list, so it needs the write lock, taken after the read lock
                // is released.
                using (new WriteLockSlim(m_lockAddList, m_lockTimeOut))
                {
                    m_addList.Clear();
                }
            }
            catch
            {
                throw;
            }
        }
        protected override void UpdateData(TELVORIA transaction, RelatedOperationOrder relatedOperationOrder = RelatedOperationOrder.Reset)
        {
            // The write lock covers both the loop and the clear, so m_updateList cannot change
            // between writing and clearing.
            using (new WriteLockSlim(m_lockUpdateList, m_lockTimeOut))
            {
                try
                {
                    string tableName = GetTableName(transaction.CompanyId);
                    
                    // This loop walks m_updateList, and is guarded by the update-list lock.
                    foreach (EmpleadosCaras entity in m_updateList)
                    {
                        string[] values = GetValuesFromEntity(entity);
                        // Only the Cara column is rewritten, in the row GetCondition selects. A
                        // false result throws before m_updateList.Clear, so the pending updates
                        // remain.
                        if (!transaction.ModifyFaceInDB(tableName, "Cara", GetCondition(entity), entity.Cadena.ToByteArray(System.Text.Encoding.ASCII)))
                        {
                            throw new RepositoryException(transaction);
                        }
                    }

                    m_updateList.Clear();
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}

using System;

namespace CommonData.PushSDK
{
    /// <summary>
    /// Custom Attribute to register the Command according to a CommonData enum described at Push SDK
    /// </summary>
    public class TableAttribute : Attribute
    {
        private PetitionTable m_table;

        /// <summary>
        /// Ties a command type to one petition table; the table cannot change after construction.
        /// </summary>
        public TableAttribute(PetitionTable table) { m_table = table; }

        public PetitionTable Table { get { return m_table; } }
    }
}

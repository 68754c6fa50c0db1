/*
 * Pairs a source company code with the destination code its data goes to.
 */
namespace DBTransfer.Classes
{
    public struct ConflictedCompany
    {
        private string m_codeFrom;
        private string m_codeTo;

        public string CodeFrom
        {
            get
            {
                return m_codeFrom;
            }
        }

        public string CodeTo
        {
            get
            {
                return m_codeTo;
            }

            // As a struct, setting CodeTo on a copy taken from a list leaves the list's element
            // unchanged.
            set
            {
                m_codeTo = value;
            }
        }

        public ConflictedCompany(string codeFrom, string codeTo)
        {
            m_codeFrom = codeFrom;
            m_codeTo = codeTo;
        }

    }
}

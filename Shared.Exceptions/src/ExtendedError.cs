/*
 * Mutable value type that pairs an error code with a description and a sender.
 */
namespace Shared.Exceptions
{
    public struct ExtendedError
    {
        private string m_code;
        private string m_description;
        private string m_sender;

        public string Code { get { return m_code; } set { m_code = value; } }
        public string Description { get { return m_description; } set { m_description = value; } }
        public string Sender { get { return m_sender; } set { m_sender = value; } }

        #region Methods
        /// <summary>
        /// With Code 12, Description x and Sender y it returns "Code = 12, Description: x, Sender =
        /// y."; any null part prints as empty.
        /// </summary>
        public override string ToString()
        {
            return "Code = " + Code + ", Description: " + Description + ", Sender = " + Sender + ".";
        }
        #endregion
    }
}

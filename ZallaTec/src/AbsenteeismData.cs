/*
 * Holds three independent flags and a description, each exposed through a property that reads and
 * writes its own backing field with no checks or side effects.
 */
using CommonData;
using System.Windows.Forms;
using XPTable.Models;
using EnterpriseRepository;

namespace ZallaTec
{
    public class AbsenteeismData
    {
        /// <summary>
        /// Like the other flags, starts false until set.
        /// </summary>
        bool hasCome;
        public bool HasCome
        {
            get { return hasCome; }
            set { hasCome = value; }
        }
        bool isProcessed;
        public bool IsProcessed
        {
            get { return isProcessed; }
            set { isProcessed = value; }
        }
        bool isExpected;
        public bool IsExpected
        {
            get { return isExpected; }
            set { isExpected = value; }
        }
        /// <summary>
        /// Stays null until Description is assigned.
        /// </summary>
        string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

    }
}

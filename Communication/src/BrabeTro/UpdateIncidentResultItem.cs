/*
 * Task result that adds a collection of deleted incident ids to the base result. Nothing creates
 * the collection here, so DeletedIncidents stays null until a caller assigns one.
 */
using Communication.DeviceClasses;
using System.Collections.Specialized;

namespace BrabeTro
{
    //Descripción del resultado de la tarea en la lista de temrinales
    public class UpdateIncidentResultItem : TaskExecResultItem
    {
        #region Atributos

        private StringCollection m_szDeleted;

        #endregion Atributos

        #region Propiedades

        public StringCollection DeletedIncidents
        {
            get { return m_szDeleted; }
            set { m_szDeleted = value; }
        }

        #endregion Propiedades

        #region Constructores

        public UpdateIncidentResultItem(): base()
        {
        }

        #endregion Constructores
    }
}

using System.Collections.Generic;
using CommonData.Devices;
using NorreTra.Communication;
using BrabeTro;
namespace Communication.DeviceClasses
{
    /// <summary>
    /// Resultado de la ejecución de una tarea (costumbre de los protocolos)
    /// </summary>
    public class TaskExecResult
    {
        #region Members

        /// <summary>
        /// Items del resultado de la tarea
        /// </summary>
        protected List<TaskExecResultItem> m_items;

        /// <summary>
        /// Compañia para la que se ejecutó la tarea
        /// </summary>
        protected string m_szCompanyId;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="szCompany">Compañia para la que se ejecutó la tarea</param>
        public TaskExecResult(string szCompany)
        {
            // The company id is stored as given and may be null.
            m_szCompanyId = szCompany;
            // Items starts empty and is never null. It has no setter, so the list instance is
            // fixed, but callers can still add and remove entries through it.
            m_items = new List<TaskExecResultItem>();
        }

        #region Properties

        /// <summary>
        /// Acceso a los elementos del resultado
        /// </summary>
        public List<TaskExecResultItem> Items
        {
            get { return m_items; }
        }

        /// <summary>
        /// Propiedad para acceder a la compañia para la que se ejecutó la tarea
        /// </summary>
        public string Company
        {
            get { return m_szCompanyId; }
        }
        #endregion


        /// <summary>
        /// Crear un objeto TaskExecResultItem para el elemento que realizo la orden
        /// </summary>
        /// <param name="ord">Orden</param>
        /// <returns>Elemento TaskExecResultItem</returns>
        public static TaskExecResultItem CreateTaskResultItem(Orders ord)
        {
            // Every branch, including default, assigns item, so the Order assignment below never
            // sees null.
            TaskExecResultItem item = null;

            switch (ord)
            {
                // Only check downloads, employee add/update and incident add/delete get result
                // subclasses. Every other order gets a plain TaskExecResultItem, so any code that
                // downcasts must follow this mapping.
                case Orders.AttChecksDownload:
                    item = new DownloadCheckResultItem();
                    break;
                case Orders.EmployeeDelete:
                    item = new TaskExecResultItem();
                    break;
                case Orders.EmployeeAdd:
                case Orders.EmployeeUpdate:
                    item = new UpdateEmployeeResultItem();
                    break;
                case Orders.EmployeeEnable:
                    item = new TaskExecResultItem();
                    break;
                case Orders.EmployeeDisable:
                    item = new TaskExecResultItem();
                    break;
                case Orders.IncidentsAdd:
                case Orders.IncidentsDelete:
                    item = new UpdateIncidentResultItem();
                    break;
                case Orders.AccessEventsAdd:
                    item = new TaskExecResultItem();
                    break;
                case Orders.AccessEventsDelete:
                    item = new TaskExecResultItem();
                    break;
                case Orders.AccessSettingsAddUpd:
                    item = new TaskExecResultItem();
                    break;
                case Orders.AccessSettingsDownload:
                    item = new TaskExecResultItem();
                    break;
                default:
                    item = new TaskExecResultItem();
                    break;
            }

            // The order is set here for every kind of item, so callers receive it already filled
            // in.
            item.Order = ord;   // Seteamos la tarea
            return item;
        }
    }
}

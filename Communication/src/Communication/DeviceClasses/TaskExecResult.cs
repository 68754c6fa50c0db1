/*
 * Collects the results of scheduled tasks run on terminals for one company. Items hands out the
 * list itself, so callers add results to it directly. The static CreateTaskResultItem chooses the
 * result subtype for an order and stamps the order on it.
 */
using System.Collections.Generic;
using System.Linq;
using Communication.DeviceClasses;
using BrabeTro;
using NorreTra.Communication;
using Utils;

namespace Communication.DeviceClasses
{
    /// <summary>
    /// Class TaskExecResult: Schedule Task Result from a terminal
    /// </summary>
    public class TaskExecResult
    {
        #region Atributos

        /// <summary>
        /// Items - Data that represents actions taken by a especific task
        /// </summary> 
        protected List<TaskExecResultItem> m_items;
        /// <summary>
        /// Company Identification
        /// </summary>
        protected string m_szCompanyId;
        #endregion

        #region Constructors

        /// <summary>
        /// The company is stored as given, null included, and Items starts as an empty list.
        /// </summary>
        public TaskExecResult(string szCompany)
        {
            m_szCompanyId = szCompany;
            m_items = new List<TaskExecResultItem>();

        }

        #endregion

        #region Properties

        /// <summary>
        /// Resultados obtenidos mientras que se ejecutaban las tareas
        /// </summary>
        public List<TaskExecResultItem> Items { get { return m_items; } }


        /// <summary>
        /// Id de la empresa cliente
        /// </summary>
        public string Company 
        {
            get
            {
                return m_szCompanyId;
            }
        }

        #endregion
       
        #region Metodos

        /// <summary>
        /// Maps an order to its result type. CORD_LoadBells shares UpdateEmployeeResultItem with
        /// CORD_LoadEmployee, CORD_LoadExpirationPolicy shares UpdateIncidentResultItem with
        /// CORD_LoadEvents, and CORD_DownloadCheck gets DownloadCheckResultItem. Every other order,
        /// listed or not, gets a plain TaskExecResultItem.
        /// </summary>
        public static TaskExecResultItem CreateTaskResultItem(Orders ord)
        {
            TaskExecResultItem tei = null;
            switch (ord)
            {
                case Orders.CORD_DownloadCheck:
                    tei = new DownloadCheckResultItem();
                    break;
                case Orders.CORD_AttendanceLog:
                    tei = new TaskExecResultItem();
                    break;
                case Orders.CORD_LoadEmployee:
                case Orders.CORD_LoadBells:
                    tei = new UpdateEmployeeResultItem();
                    break;
                case Orders.CORD_DeleteEmployees:                                        
                    tei = new TaskExecResultItem();
                    break;
                case Orders.CORD_DeleteEmployee:
                    tei = new TaskExecResultItem();
                    break;
                case Orders.CORD_LoadEvents:
                case Orders.CORD_LoadExpirationPolicy:
                    tei = new UpdateIncidentResultItem();
                    break;
                case Orders.CORD_LoadEvent:
                    tei = new TaskExecResultItem();
                    break;
                case Orders.CORD_DeleteEvent:
                    tei = new TaskExecResultItem();
                    break;
                case Orders.CORD_LoadSchedule:
                    tei = new TaskExecResultItem();
                    break;
                case Orders.CORD_LoadHoliday:
                    tei = new TaskExecResultItem();
                    break;
                default:
                    tei = new TaskExecResultItem();
                    break;
            }

            // Every branch, default included, assigns tei, so it is never null here. Setting Order
            // after the switch stamps it once for all branches.
            tei.Order = ord;
            return tei;
        }

        #endregion


    }
}

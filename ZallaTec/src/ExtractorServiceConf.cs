/*
 * Holds one on/off flag per extractor service task, filled from the rows of EXTRACTOR_TAREAS when
 * the object is built. TrueTasks and Tasks turn these flags into enum arrays in the same fixed
 * order. SwitchTasks walks Tasks and calls SwitchTask on Program.ExtractorServiceConfig, passing
 * whether each task is in this instance's TrueTasks, then refreshes the main form's controls.
 * Turning off employee or event updates reads the Estado 0 rows of the company-suffixed status
 * tables, sends delete orders for them to the devices, and then deletes those rows. Static helpers
 * map tasks to localized text and build comma-separated lists of LogMessage values for warning
 * logs.
 */
using BD;
using CommonData;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ExtensionMethods;
using DrasaNix;
using ZallaTec.Idioma;
using NorreTra.ExtensionMethods;
using static NorreTra.Communication.Orders;
using Communication.DeviceClasses;
using Communication;

namespace ZallaTec
{
    /// <summary>
    /// Clase de configuracion del servicio de extractor.
    /// </summary>
    public class ExtractorServiceConf
    {
        #region Attributes            

        /// <summary>
        /// All flags start false, so a task with no row in EXTRACTOR_TAREAS stays off.
        /// </summary>
        public bool UpdateEmployeeTaskOn;
        public bool UpdateSlotsGroupsTaskOn;
        public bool UpdateIncidentTaskOn;
        public bool UpdateBellsTaskOn;
        public bool DownloadCheckTaskOn;
        public bool PunchClosureTaskOn;        
        public bool ImportEmployeesTaskOn;
        public bool ExportPunchesTaskOn;

        /// <summary>
        /// Section of ServiceConfig.ini.
        /// </summary>
        private const string m_szSection = "ExtractorServiceTasks";

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor, con obtencion de tareas desde la Db.
        /// </summary>        
        public ExtractorServiceConf()
        {
            LoadTasksFromDb();
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Tareas que estan a TRUE.
        /// </summary>
        public Utils.ExtractorServiceTask[] TrueTasks
        {
            get
            {
                // The order of these checks sets the order of the result, and it matches the order
                // in Tasks. The array is rebuilt from the current flags on every get.
                List<Utils.ExtractorServiceTask> trueTasks = new List<Utils.ExtractorServiceTask>();                
                if (DownloadCheckTaskOn)
                {
                    trueTasks.Add(Utils.ExtractorServiceTask.REMOTE_LISTENING);
                }
                if (UpdateBellsTaskOn)
                {
                    trueTasks.Add(Utils.ExtractorServiceTask.UPDATE_BELLS);
                }
                if (UpdateEmployeeTaskOn)
                {
                    trueTasks.Add(Utils.ExtractorServiceTask.UPDATE_EMPLOYEE);
                }
                if (UpdateIncidentTaskOn)
                {
                    trueTasks.Add(Utils.ExtractorServiceTask.UPDATE_EVENTS);
                }
                if (UpdateSlotsGroupsTaskOn)
                {
                    trueTasks.Add(Utils.ExtractorServiceTask.UPDATE_SLOTS_GROUPS);
                }
                if (PunchClosureTaskOn)
                {
                    trueTasks.Add(Utils.ExtractorServiceTask.CLOSURE_PUNCHES);
                }
                if (ImportEmployeesTaskOn)
                {
                    trueTasks.Add(Utils.ExtractorServiceTask.IMPORT_EMPLOYEES);
                }
                if (ExportPunchesTaskOn)
                {
                    trueTasks.Add(Utils.ExtractorServiceTask.EXPORT_PUNCHES);
                }
                return trueTasks.ToArray();
            }
        }

        /// <summary>
        /// Tareas de la aplicacion.
        /// </summary>
        public Utils.ExtractorServiceTask[] Tasks
        {
            get
            {
                List<Utils.ExtractorServiceTask> tasks = new List<Utils.ExtractorServiceTask>();
                
                // Lists all eight tasks whatever the flags say, and is rebuilt on every get.
                tasks.Add(Utils.ExtractorServiceTask.REMOTE_LISTENING);
                tasks.Add(Utils.ExtractorServiceTask.UPDATE_BELLS);
                tasks.Add(Utils.ExtractorServiceTask.UPDATE_EMPLOYEE);
                tasks.Add(Utils.ExtractorServiceTask.UPDATE_EVENTS);                
                tasks.Add(Utils.ExtractorServiceTask.UPDATE_SLOTS_GROUPS);
                tasks.Add(Utils.ExtractorServiceTask.CLOSURE_PUNCHES);                
                tasks.Add(Utils.ExtractorServiceTask.IMPORT_EMPLOYEES);                
                tasks.Add(Utils.ExtractorServiceTask.EXPORT_PUNCHES);                

                return tasks.ToArray();
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Carga las tareas de la configuracion del servicio de extractor desde la Db.
        /// </summary>
        public void LoadTasksFromDb()
        {            
            // Reads every row. Codigo is an integer turned into the enum, and Activo is the on/off
            // value.
            IDB dbExtractorTasks = IDB.Create("SELECT * FROM EXTRACTOR_TAREAS");
            while (dbExtractorTasks.Read())
            {
                Utils.ExtractorServiceTask extractorTask = dbExtractorTasks.GetInt("Codigo").ParseEnum<Utils.ExtractorServiceTask>();
                bool bChecked = dbExtractorTasks.GetBool("Activo");
                // A code that matches none of these cases is ignored. When a code appears in more
                // than one row, the last row read wins.
                switch (extractorTask)
                {
                    case Utils.ExtractorServiceTask.REMOTE_LISTENING:
                        DownloadCheckTaskOn = bChecked;
                        break;
                    case Utils.ExtractorServiceTask.UPDATE_BELLS:
                        UpdateBellsTaskOn = bChecked;
                        break;
                    case Utils.ExtractorServiceTask.UPDATE_EMPLOYEE:
                        UpdateEmployeeTaskOn = bChecked;
                        break;
                    case Utils.ExtractorServiceTask.UPDATE_EVENTS:
                        UpdateIncidentTaskOn = bChecked;
                        break;
                    case Utils.ExtractorServiceTask.UPDATE_SLOTS_GROUPS:
                        UpdateSlotsGroupsTaskOn = bChecked;
                        break;
                    case Utils.ExtractorServiceTask.CLOSURE_PUNCHES:
                        PunchClosureTaskOn = bChecked;
                        break;
                    case Utils.ExtractorServiceTask.IMPORT_EMPLOYEES:
                        ImportEmployeesTaskOn = bChecked;
                        break;
                    case Utils.ExtractorServiceTask.EXPORT_PUNCHES:
                        ExportPunchesTaskOn = bChecked;
                        break;
                }
            }
            // The reader is closed before the error check. On error, any flags already read stay
            // set, and the error text is shown in a dialog.
            dbExtractorTasks.CloseReader();
            if (dbExtractorTasks.HasErrors)
            {
                MessageBox.Show(IDB.Err.Description, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Actualiza el estado de las tareas de la configuracion del servicio de extractor.
        /// </summary>        
        public void SwitchTasks(string companyId)
        {
            bool bSuccess = true;
            // The loop stops early once a SwitchTask call returns false. Tasks and TrueTasks are
            // rebuilt on every pass.
            for (int pos = 0; bSuccess && pos < Tasks.Length; pos++)
            {
                if (Array.IndexOf(TrueTasks, Tasks[pos]) != -1)
                {
                    // A task in this instance's TrueTasks is switched on, and every other task is
                    // switched off. For example, if only UpdateBellsTaskOn is true here,
                    // UPDATE_BELLS gets true and the other seven get false.
                    bSuccess = Program.ExtractorServiceConfig.SwitchTask(Tasks[pos], true, companyId);
                }
                else
                {
                    bSuccess = Program.ExtractorServiceConfig.SwitchTask(Tasks[pos], false, companyId);
                }
            }
            // Runs once after the loop, whether it finished or stopped early.
            frmMain.GetInstance().SetControlsVisibility();
        }

        /// <summary>
        /// Obtiene el fragmento de la tarea del extractor en función de la enumeración ExtractorServiceTask.
        /// </summary>
        /// <param name="extractorServiceTask"></param>
        public static string ExtractorTaskToString(Utils.ExtractorServiceTask extractorServiceTask)
        {
            // CLOSURE_PUNCHES, IMPORT_EMPLOYEES and EXPORT_PUNCHES have no branch below, so they
            // return this initial value.
            string strTask = "";
            if (extractorServiceTask == Utils.ExtractorServiceTask.REMOTE_LISTENING)
            {
                strTask = Miscelanea.DownloadPunchTask;
            }
            else if (extractorServiceTask == Utils.ExtractorServiceTask.UPDATE_BELLS)
            {
                strTask = Miscelanea.UpdateBellsTask;
            }
            else if (extractorServiceTask == Utils.ExtractorServiceTask.UPDATE_EMPLOYEE)
            {
                strTask = Miscelanea.UpdateEmployeeTask;
            }
            else if (extractorServiceTask == Utils.ExtractorServiceTask.UPDATE_EVENTS)
            {
                strTask = Miscelanea.UpdateEventTask;
            }
            else if (extractorServiceTask == Utils.ExtractorServiceTask.UPDATE_SLOTS_GROUPS)
            {
                strTask = Miscelanea.UpdateSlotsGroupsTask;
            }
            return strTask;
        }

        /// <summary>
        /// Obtiene los valores de los tipos de mensaje que tienen asociados los eventos de control de los mensajes de aviso.
        /// </summary>
        public static string GetWarningLogString()
        {            
            // This overload joins the enum names through ToString. The overload that takes a task
            // list joins integer values instead, so the two return strings in different forms.
            string[] messages =
            {
                LogMessage.NEW_PUNCHES_IN_DB.ToString(),
                LogMessage.NEW_FINGERS_IN_POST_20.ToString(),
                LogMessage.SLAVE_ONLINE.ToString(),
                LogMessage.COMMUNICATION_CANCELLED.ToString(),
                LogMessage.NEW_NAMES_IN_POST_20.ToString(),
                LogMessage.EXTRACTOR_STARTED.ToString(),
                LogMessage.PC_CAN_CONNECT.ToString(),
                LogMessage.FAIL_GET_FINGERPRINT.ToString(),
                LogMessage.FAIL_GET_ALARM_CLOCK.ToString(),
                LogMessage.FIRST_BY_DEV.ToString(),
                LogMessage.ON_LINE_DEV.ToString(),
            };
            return string.Join(",", messages);
        }

        /// <summary>
        /// Obtiene los valores de los tipos de mensaje que tienen asociados los eventos de control de los mensajes de aviso.
        /// </summary>
        public static string GetWarningLogString(List<Utils.ExtractorServiceTask> selectedTasks)
        {
            // These three values are always included, even when selectedTasks is empty.
            List<string> messages = new List<string>();
            messages.Add(((int)LogMessage.SLAVE_ONLINE).ToString("d"));
            messages.Add(((int)LogMessage.COMMUNICATION_CANCELLED).ToString("d"));
            messages.Add(((int)LogMessage.PC_CAN_CONNECT).ToString("d"));
            // Values are appended in the order of selectedTasks. A repeated task appends its
            // values again, and a task with no branch adds nothing. For example, [UPDATE_BELLS]
            // gives the three values above plus FAIL_GET_ALARM_CLOCK, each as a decimal integer,
            // joined by commas.
            foreach (Utils.ExtractorServiceTask task in selectedTasks)
            {
                if (task == Utils.ExtractorServiceTask.REMOTE_LISTENING)
                {
                    messages.Add(((int)LogMessage.ON_LINE).ToString("d"));
                    messages.Add(((int)LogMessage.NEW_PUNCHES_IN_DB).ToString("d"));
                    messages.Add(((int)LogMessage.FIRST_BY_DEV).ToString("d"));
                    messages.Add(((int)LogMessage.ON_LINE_DEV).ToString("d"));
                }
                else if (task == Utils.ExtractorServiceTask.UPDATE_BELLS)
                {
                    messages.Add(((int)LogMessage.FAIL_GET_ALARM_CLOCK).ToString("d"));
                }
                else if (task == Utils.ExtractorServiceTask.UPDATE_EMPLOYEE)
                {
                    messages.Add(((int)LogMessage.NEW_FINGERS_IN_POST_20).ToString("d"));
                    messages.Add(((int)LogMessage.FAIL_GET_FINGERPRINT).ToString("d"));                    
                }
                else if (task == Utils.ExtractorServiceTask.UPDATE_EVENTS)
                {
                    messages.Add(((int)LogMessage.NEW_ENWORKRULE).ToString("d"));
                    messages.Add(((int)LogMessage.FAIL_GET_DEVICE_EVENTS).ToString("d"));
                }
                else if (task == Utils.ExtractorServiceTask.UPDATE_SLOTS_GROUPS)
                {
                    messages.Add(((int)LogMessage.SUCCESS_GET_TIMEZONE).ToString("d"));
                    messages.Add(((int)LogMessage.FAIL_GET_TIMEZONE).ToString("d"));
                    messages.Add(((int)LogMessage.UNIT_GET_TIMEZONE).ToString("d"));
                }
            }         
            return string.Join(",", messages.ToArray());
        }

        /// <summary>
        /// Actualiza una tarea de la configuracion del servicio de extractor.
        /// </summary>
        /// <param name="task"></param>
        /// <param name="bChecked"></param>
        /// <param name="companyId"></param>
        private bool SwitchTask(Utils.ExtractorServiceTask task, bool bChecked, string companyId)
        {                      
            // Only five tasks change a flag here. CLOSURE_PUNCHES, IMPORT_EMPLOYEES and
            // EXPORT_PUNCHES fall through untouched.
            if (task == Utils.ExtractorServiceTask.REMOTE_LISTENING)
            {                          
                DownloadCheckTaskOn = bChecked;
            }
            else if (task == Utils.ExtractorServiceTask.UPDATE_BELLS)
            {                      
                UpdateBellsTaskOn = bChecked;
            }
            else if (task == Utils.ExtractorServiceTask.UPDATE_EMPLOYEE)
            {                      
                UpdateEmployeeTaskOn = bChecked;
                // Whether to delete depends on Template.companyId being set, but the deletion
                // itself uses the companyId parameter. The error dialog appears only when the
                // deletion fails.
                if (!bChecked && !string.IsNullOrEmpty(Template.companyId))
                {                    
                    if (!DeleteEmployees(companyId))
                    {
                        if (!string.IsNullOrEmpty(Template.companyId))
                        {
                            MessageBox.Show(IDB.Err.Description, GetType().ToString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }
            else if (task == Utils.ExtractorServiceTask.UPDATE_EVENTS)
            {                      
                UpdateIncidentTaskOn = bChecked;
                // Short-circuit order means DeleteIncidents runs only when the task is being
                // switched off. Unlike the employee branch, it runs even when Template.companyId
                // is empty; that value is checked only before showing the error.
                if (!bChecked && !DeleteIncidents(companyId) && !string.IsNullOrEmpty(Template.companyId))
                {
                    MessageBox.Show(IDB.Err.Description, GetType().ToString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else if (task == Utils.ExtractorServiceTask.UPDATE_SLOTS_GROUPS)
            {                      
                UpdateSlotsGroupsTaskOn = bChecked;
            }

            // Returns true whatever the branches above did, including failed deletions.
            return true;
        }

        /// <summary>
        /// Guarda en base de datos una tarea de la configuracion del servicio de extractor.
        /// </summary>
        /// <param name="task"></param>
        /// <param name="bChecked"></param>
        /// <param name="bInDb"></param>
        internal bool SaveToDb(Utils.ExtractorServiceTask task, bool bChecked, bool bInDb)
        {
            // bInDb chooses between updating the existing row for this code and inserting a new
            // one. Codigo is the task's integer value written as a decimal string, and Activo is
            // converted with ToStringExt.
            bool bSuccess = true;
            string[] fieldNames = { "Codigo", "Activo" };
            string[] fieldValues = { ((int)task).ToString("d"), bChecked.ToStringExt() };
            if (bInDb)
            {
                // The code is quoted in the filter, so a task whose value is 3 gives Codigo = '3'.
                bSuccess = IDB.Save("EXTRACTOR_TAREAS", fieldNames, fieldValues, string.Format("Codigo = '{0}'", ((int)task).ToString("d")), false);
            }
            else
            {
                bSuccess = IDB.Save("EXTRACTOR_TAREAS", fieldNames, fieldValues, false);
            }
            return bSuccess;
        }

        /// <summary>
        /// Elimina los datos de la tabla de borrado diferido de EMPLEADOS.
        /// </summary>
        internal bool DeleteEmployees(string companyId)
        {            
            // A null list means the read failed. In that case nothing is sent and the method
            // returns false without deleting.
            List<string> listEmployees = GetEmployeesToDel(companyId);            
            if (listEmployees != null)
            {
                //Comunicacion en modo texto  
                if (listEmployees.Count > 0)
                {
                    // Sent only when there are employees to remove. An empty list skips the device
                    // command but still runs the delete below.
                    DeviceCommands command = new DeviceCommands(ORDER_DEL_EMPLOYEE, listEmployees);
                    frmMain.GetInstance().LaunchCommunications(command);
                }
            }
            // Deletes only the Estado 0 rows. The table name is the prefix plus companyId, so
            // companyId "01" targets EMPLEADOS_ESTADO01.
            return listEmployees == null ? false : IDB.Delete("EMPLEADOS_ESTADO" + companyId, string.Format("Estado = {0}", 0));
        }

        /// <summary>
        /// Obtiene los empleados de la tabla de borrado diferido de EMPLEADOS.
        /// </summary>
        internal List<string> GetEmployeesToDel(string companyId)
        {           
            // The {0} placeholder is filled with 0, selecting the rows that DeleteEmployees later
            // deletes.
            IDB dbEmployees = IDB.Create(string.Format("SELECT Codigo FROM EMPLEADOS_ESTADO" + companyId + " WHERE Estado = {0}", 0));            
            List<string> listEmployees = new List<string>();
            while (dbEmployees.Read())
            {
                listEmployees.Add(dbEmployees.GetString("Codigo"));
            }
            dbEmployees.CloseReader();
            // Returning null on error lets callers tell a failed read apart from an empty result.
            return dbEmployees.HasErrors ? null : listEmployees;
        }

        /// <summary>
        /// Elimina los datos de la tabla de borrado diferido de INCIDENCIAS.
        /// </summary>
        internal bool DeleteIncidents(string companyId)
        {
            // Same flow as DeleteEmployees. A null list returns false with nothing deleted, and an
            // empty list deletes without sending a device command.
            List<string> listIncidents = GetIncidentsToDel(companyId);           
            if (listIncidents != null)
            {
                if (listIncidents.Count > 0)
                {
                    DeviceCommands command = new DeviceCommands(ORDER_DEL_INCIDENT, listIncidents);
                    frmMain.GetInstance().LaunchCommunications(command);
                }
            }

            // Deletes only the Estado 0 rows from INCIDENCIAS_ESTADO followed by companyId.
            return listIncidents == null ? false : IDB.Delete("INCIDENCIAS_ESTADO" + companyId, string.Format("Estado = {0}", 0));
        }

        /// <summary>
        /// Obtiene los eventos de la tabla de borrado diferido de INCIDENCIAS.
        /// </summary>
        internal List<string> GetIncidentsToDel(string companyId)
        {
            //Seleccionamos eventos para borrar
            IDB dbIncidents = IDB.Create(string.Format("SELECT Codigo FROM INCIDENCIAS_ESTADO" + companyId + " WHERE Estado = {0}", 0));            
            List<string> listIncidents = new List<string>();
            while (dbIncidents.Read())
            {
                listIncidents.Add(dbIncidents.GetString("Codigo"));
            }
            dbIncidents.CloseReader();
            // Null on error, so DeleteIncidents skips both the device command and the delete.
            return dbIncidents.HasErrors ? null : listIncidents;
        }
        #endregion Methods
    }
}

/*
 * Drives communication with time-clock terminals and, after punches are sent, the closure of
 * employee punches. Start runs an order on each selected terminal in turn and collects one summary
 * line per terminal in popUpMessage. It may then run per-employee closure through the punch
 * manager. StartAsync instead runs one task per terminal and waits for all of them, with closure
 * done in device_OnExecuteOrdersAsyncFinished as each device reports. The terminal selection comes
 * from order.Terminals or from LoadSelected and is kept in m_selectedDevices for both paths, while
 * device progress events are summed into the two progress fields and forwarded through
 * ReportProgress.
 */
using System;
using System.Collections.Generic;
using BD;
using Communication;
using ZallaTec.Idioma;
using TelneBex.Idioma;
using Library.ExtensionMethods;
using System.Windows.Forms;
using System.Threading.Tasks;
using Database.Enterprise.Punches;
using NorreTra;
using PopUpMessage = NorreTra.PopUpMessage;
using NorreTra.Communication;
using NorreTra.Punches;
using TelneBex;
using TelneBex.Punches;
using static BD.IDB;

namespace ZallaTec
{
    public class CommunicationManager : BrabeTro.CommunicationManagerBase
    {

        /// <summary>
        /// Holds the last maximum reported by a device and the running sum of reported positions.
        /// Both are reset to zero at the start of each run and when a device reports that it has
        /// finished.
        /// </summary>
        int m_totalProgress;
        int m_currentProgress;

        public CommunicationManager()
            : base (null)
        {
            m_totalProgress = 0;
        }

        /// <summary>
        /// Uses the passed database manager or, when it is null, the one owned by the main form.
        /// </summary>
        protected override PunchManagerBase CreatePunchManager(DbManagerBase dbManager, string companyId)
        {
            return new PunchManager(companyId,
                dbManager ?? (DbManagerBase)frmMain.GetInstance().DbManager);
        }

        /// <summary>
        /// Runs the orders one after another on the calling thread. Each Start call resets the
        /// progress counters again and returns only after every terminal has been handled.
        /// </summary>
        public void Start(List<DeviceCommands> orders)
        {
            m_totalProgress = 0;
            m_currentProgress = 0;
            ReportProgress(new ProgressChangedArgs(false, 0, m_totalProgress));
            for (int i = 0; i < orders.Count; i++)
            {
                Start(orders[i]);
            }
        }

        /// <summary>
        /// Positions are added rather than assigned, so each event's Position counts as an
        /// increment: positions 2 then 3 with MaxValue 10 report 2 of 10, then 5 of 10. A finished
        /// event resets both counters and reports 0 of 0.
        /// </summary>
        protected override void device_ReportProgressChanged(object sender, ProgressChangedArgs e)
        {
            m_totalProgress = e.MaxValue;
            m_currentProgress += e.Position;
            if (e.IsFinished)
            {
                m_totalProgress = 0;
                m_currentProgress = 0;
            }
            ReportProgress(new ProgressChangedArgs(e.IsFinished, m_currentProgress, m_totalProgress));
        }

        /// <summary>
        /// Any exception from an order stops the remaining orders and turns the result into
        /// DatabaseError. That includes the exception thrown for an unsupported order type and a
        /// task failure rethrown by Task.WaitAll.
        /// </summary>
        public CommunicationResult StartAsync(List<DeviceCommands> orders)
        {
            CommunicationResult result = CommunicationResult.AllOk;
            m_totalProgress = 0;
            m_currentProgress = 0;
            ReportProgress(new ProgressChangedArgs(false, 0, m_totalProgress));

            try
            {
                foreach (DeviceCommands item in orders)
                {
                    StartAsync(item);
                }
            }
            catch
            {
                result = CommunicationResult.DatabaseError;
            }

            return result;
        }

        /// <summary>
        /// Only IClock and Download are accepted; any other order throws before terminals are
        /// chosen.
        /// </summary>
        public void StartAsync(DeviceCommands order)
        {
            bool ok = true;
            index = 0;
            if (order.Order != Orders.IClock && order.Order != Orders.Download)
            {
                throw new Exception(MessageBoxText.WrongOrderAsync);
            }
            // A missing or empty terminal list means the user's selected terminals are loaded and
            // stored back into the order; otherwise the given list becomes the selection.
            if (order.Terminals == null || order.Terminals.Count == 0)
            {
                LoadSelected(order);
                order.Terminals = m_selectedDevices;
            }
            else
            {
                m_selectedDevices = order.Terminals;
            }
            if (m_selectedDevices.Count == 0)
            {
                RaiseNewMessage(Miscelanea.NoSelectedDevices, order.Order);
                return;
            }
            popUpMessage = new System.Text.StringBuilder();
            m_companyId = DrasaNix.Template.companyId;

            index = 0;

            if ((order.Order == Orders.Send || order.Order == Orders.ClearLog) && ok)
            {
                if (m_punchManager != null)
                {
                    m_punchManager.Dispose();
                }

                m_punchManager = new PunchManager(m_companyId,
                    frmMain.GetInstance().DbManager);

                ok = m_punchManager.StartManager();
            }
            Communication.DeviceClasses.TaskExecResult result = new Communication.DeviceClasses.TaskExecResult(m_companyId);
            List<Task> tasks = new List<Task>();

            // Starts one task per terminal at once. Ids that GetDevice cannot resolve are skipped,
            // and the loop runs only while ok holds.
            for (int i = 0; ok && i < m_selectedDevices.Count; i++)
            {
                Communication.DeviceHandlers.DeviceHandler device = GetDevice(m_selectedDevices[i]);
                if (device != null)
                {
                    if (device.AlwaysConnected || order.Order != Orders.ClearLog)
                    {
                        Task activeTask = new Task(device.ExecuteOrdersAsync, order);
                        tasks.Add(activeTask);
                        activeTask.Start();
                    }
                }
            }

            // Blocks the caller until every task has ended; if any task threw, WaitAll throws an
            // AggregateException after all have finished.
            Task.WaitAll(tasks.ToArray());
        }

        /// <summary>
        /// Runs once per device as its asynchronous orders finish. Closure is attempted only on
        /// success, with automatic closure on, for Send or Complete, and Complete sets ClosureStart
        /// to the current time. If punches remain without an exit, a message is raised whose option
        /// button opens frmPunchesFix with the missing exits.
        /// </summary>
        protected override void device_OnExecuteOrdersAsyncFinished(Communication.DeviceHandlers.DeviceHandler device,
            Communication.DeviceClasses.TaskExecResultItem result)
        {
            const string messageFormat = "{0} {1}: {2}";
            // popUpMessage is cleared on each call, so the message raised below covers only this
            // device.
            popUpMessage.Clear();

            if (result.Ok)
            {
                if (m_punchManager.PunchesSettings.AutomaticClosure)
                {
                    if (result.Order == Orders.Send || 
                        result.Order == Orders.Complete)
                    {
                        if (m_selectedDevices.Count > 0 
                            && ProcessPunches(result.Order == Orders.Complete))
                        {
                            if (m_punchManager.HasMissingExits)
                            {
                                RaiseNewMessage(MessageBoxText.MissingChecks,
                                    Orders.Send, true, PopUpMessage.PopupButtons.Option1,
                                    frmPunchesFix.Open, m_punchManager.MissingExits, null);
                            }
                        }
                    }
                }
            }

            if (!result.Ok)
            {
                // On failure the message carries Err.Description and the stack trace of the
                // current thread.
                popUpMessage.AppendLine(String.Format(
                    "Error:{0}\r\nAt:{1}",
                    Err.Description,
                    System.Environment.StackTrace));
            }
            else
            {
                popUpMessage.AppendLine(String.Format(
                    messageFormat,
                    Reporte.TerminalShort,
                    device.DeviceID,
                    Miscelanea.CommunicatingEnd));
            }

            if (popUpMessage.Length != 0)
            {
                RaiseNewMessage(popUpMessage.ToString(), result.Order);
            }
        }

        /// <summary>
        /// Disposes any previous punch manager, then creates and starts a new one for Send and
        /// ClearLog; other orders leave it as it is and return true.
        /// </summary>
        private bool InitializePunchManager(DeviceCommands orders)
        {
            bool ok = true;

            if (orders.Order == Orders.Send || orders.Order == Orders.ClearLog)
            {
                if (m_punchManager != null)
                {
                    m_punchManager.Dispose();
                }

                m_punchManager = new PunchManager(m_companyId,
                    frmMain.GetInstance().DbManager);

                ok = m_punchManager.StartManager();
            }

            return ok;
        }

        /// <summary>
        /// When no terminal is selected, a message is raised but the method goes on. The device
        /// loop then does nothing, and only the ready message follows.
        /// </summary>
        public void Start(DeviceCommands order)
        {
            m_totalProgress = 0;
            m_currentProgress = 0;
            if (order.Terminals == null || order.Terminals.Count == 0)
            {
                LoadSelected(order);
                order.Terminals = m_selectedDevices;
            }
            else
            {
                m_selectedDevices = order.Terminals;
            }
            if (m_selectedDevices.Count == 0)
            {
                RaiseNewMessage(Miscelanea.NoSelectedDevices, order.Order);
            }
            string formatoMensaje = "{0} {1}: {2}";

            popUpMessage = new System.Text.StringBuilder();
            m_companyId = DrasaNix.Template.companyId;
            bool ok = true;

            index = 0;

            // Send and ClearLog get a fresh punch manager. If it cannot start, ok is false and
            // every device still runs, but closure is skipped and the error box is shown. Complete
            // keeps the current m_punchManager.
            if ((order.Order == Orders.Send || order.Order == Orders.ClearLog) && ok)
            {
                if (m_punchManager != null)
                {
                    m_punchManager.Dispose();
                }

                m_punchManager = new PunchManager(m_companyId,
                    frmMain.GetInstance().DbManager);

                ok = m_punchManager.StartManager();
            }

            Communication.DeviceClasses.TaskExecResult result = new Communication.DeviceClasses.TaskExecResult(m_companyId);

            for (int i = 0; i < m_selectedDevices.Count; i++)
            {
                Communication.DeviceClasses.TaskExecResultItem item =
                    Communication.DeviceClasses.TaskExecResult.CreateTaskResultItem(order.Order);
                Communication.DeviceHandlers.DeviceHandler device = GetDevice(m_selectedDevices[i]);
                if (device != null)
                {
                    // ClearLog reaches only terminals that stay connected; other terminals are
                    // skipped for it and are not counted in index.
                    if (device.AlwaysConnected || order.Order != Orders.ClearLog)
                    {
                        if (device.ConnectSynchronous())
                        {
                            item = device.ExecuteOrders(order);
                            if (item != null)
                            {
                                // ok stays false once the punch manager or any device has failed,
                                // so a later success does not hide the failure.
                                ok = ok && item.Ok;

                                if (item.Ok)
                                {
                                    popUpMessage.AppendLine(String.Format(
                                        formatoMensaje,
                                        Reporte.TerminalShort,
                                        device.DeviceID,
                                        Miscelanea.CommunicatingEnd));
                                }
                                else
                                {
                                    popUpMessage.AppendLine(String.Format(
                                        formatoMensaje,
                                        Reporte.TerminalShort,
                                        device.DeviceID,
                                        Err.Description));
                                }
                            }
                            else
                            {
                                popUpMessage.AppendLine(String.Format(
                                    formatoMensaje,
                                    Reporte.TerminalShort,
                                    device.DeviceID,
                                    "Item is null"));
                            }

                            // Terminals that are not always connected are disconnected after their
                            // orders, while always-connected ones stay open.
                            if (!device.AlwaysConnected)
                            {
                                device.Disconnect();
                            }
                        }
                        else
                        {
                            popUpMessage.AppendLine(String.Format(
                                formatoMensaje,
                                Reporte.TerminalShort,
                                device.DeviceID,
                                Err.Description));
                        }
                        // index counts the terminals this run tried to reach, whether or not the
                        // connection succeeded.
                        index++;
                    }
                }
            }

            // Closure runs only when the punch manager and every device succeeded, for Send or
            // Complete, with at least one terminal and MustDoClosure true. For Complete, dayChecks
            // makes ClosureStart the current time instead of a per-employee limit.
            if (ok)
            {
                if (order.Order == Orders.Send || order.Order == Orders.Complete)
                {
                    if (m_selectedDevices.Count > 0 && MustDoClosure)
                    {
                        bool dayChecks = order.Order == Orders.Complete;
                        ok = ProcessPunches(dayChecks);
                        if (ok)
                        {
                            if (m_punchManager.HasMissingExits)
                            {
                                RaiseNewMessage(MessageBoxText.MissingChecks,
                                    Orders.Send, true, PopUpMessage.PopupButtons.Option1,
                                    frmPunchesFix.Open, m_punchManager.MissingExits, null);
                            }
                        }
                    }
                }
            }

            // Ready is reported first, then all collected per-terminal lines as one message, then
            // an error box if any step failed.
            RaiseNewMessage(Miscelanea.Ready, order.Order, false);

            if (popUpMessage.Length != 0)
            {
                RaiseNewMessage(popUpMessage.ToString(), order.Order);
            }

            if (!ok)
            {
                MessageBox.Show(Err.Description, SoftwareName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Processes all punches in one call and, on success, fetches missing punches; the result
        /// of that fetch does not affect the return value.
        /// </summary>
        private bool ProccessPunches()
        {
            bool ok = (m_punchManager.ProcessPunches());

            if (ok)
            {
                m_punchManager.GetMissingPunches();
            }

            return ok;
        }

        /// <summary>
        /// Runs closure employee by employee, with progress going from 0 to the employee count. The
        /// loop stops at the first failure after showing its message and error box. With three
        /// employees and a failure on the second, progress reaches 2, the third employee is
        /// skipped, and false is returned without fetching missing punches.
        /// </summary>
        private bool ProcessPunches(bool dayChecks)
        {
            Create();
            bool ok = true;
            string[] EmployeeIDs = m_punchManager.EmployeeManager.GetAllEmployeeIds();
            RaiseProgressChanged(false, 0, EmployeeIDs.Length);
            for (int i = 0; ok && i < EmployeeIDs.Length; i++)
            {
                string employeeId = EmployeeIDs[i];
                RaiseNewMessage(
                    string.Format(Miscelanea.ProcessingChecks, employeeId),
                    Orders.Closure,
                    false);

                // With dayChecks, every employee's closure start is the current time. Otherwise
                // GetEmployeeProcessStartLimit is called for the employee, and its failure stops
                // the loop.
                if (dayChecks)
                {
                    m_punchManager.ClosureStart = DateTime.Now;
                }
                else
                {
                    ok = m_punchManager.GetEmployeeProcessStartLimit(employeeId);
                }

                if (ok)
                {
                    ok = m_punchManager.ProcessPunches(employeeId, m_punchManager.PunchesSettings.OverwriteClosure);
                }

                if (!ok)
                {
                    RaiseNewMessage(
                        Miscelanea.ProcessingChecksFailure + " " +
                        employeeId,
                        Orders.Closure);

                    MessageBox.Show(
                        Err.Description,
                        Program.SoftwareName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                RaiseProgressChanged(false, i + 1);
            }
            RaiseProgressChanged(true, 0);

            if (ok)
            {
                ok = (m_punchManager.GetMissingPunches());
            }

            return ok;
        }

        /// <summary>
        /// Runs orders on the one terminal named by deviceId. An unknown id does nothing, a failed
        /// connection throws ConnectionToDeviceFailedException, and the returned result item is
        /// ignored. The terminal is not disconnected here.
        /// </summary>
        public void ExecuteOrders(string deviceId, DeviceCommands orders)
        {
            Communication.DeviceHandlers.DeviceHandler device = GetDevice(deviceId);
            if (device != null)
            {
                if (device.ConnectSynchronous())
                {
                    device.ExecuteOrders(orders);

                    RaiseNewMessage(Miscelanea.Ready, Orders.ValidCard);
                }
                else
                {
                    throw new ConnectionToDeviceFailedException();
                }
            }
        }

        /// <summary>
        /// Rebuilds m_selectedDevices in place from every terminal marked Communicate for the
        /// current company and user; for ClearLog only always-connected terminals are kept. The
        /// same list object is then assigned to orders.Terminals, so later changes to the selection
        /// show through the order.
        /// </summary>
        public void LoadSelected(DeviceCommands orders)
        {
            List<Terminal> terminals = GetAllDeviceData();
            m_selectedDevices.Clear();

            foreach (Terminal terminal in terminals)
            {
                if (TelneBex.Communication.DevicesToCommunicate.
                    GetTerminalToCommunicate(m_companyId, UserInfo.User, terminal.Code)
                    == TelneBex.Communication.DeviceSelection.Communicate)
                {
                    if (terminal.AlwaysConnected || orders.Order != Orders.ClearLog)
                    {
                        m_selectedDevices.Add(terminal.Code);
                    }
                }
            }
            orders.Terminals = m_selectedDevices;
        }

        private bool InternalMustDoClosure()
        {
            return BaseMustDoClosure();
        }

        /// <summary>
        /// Closure is needed when automatic closure is on and the extractor service's closure task
        /// is off, or whenever its export task is on. For example, automatic closure on with the
        /// service closure task also on gives false unless the export task is on.
        /// </summary>
        private bool BaseMustDoClosure()
        {
            ExtractorServiceConf conf = new ExtractorServiceConf();
            bool must = (m_punchManager.PunchesSettings.AutomaticClosure &&
                    !conf.PunchClosureTaskOn);
            bool mustext = conf.ExportPunchesTaskOn;

            return (must || mustext);
        }

        public bool MustDoClosure
        {
            get
            {
                return InternalMustDoClosure();
            }
        }

        /// <summary>
        /// Used as the title of the error box that Start shows.
        /// </summary>
        public override string SoftwareName
        {
            get
            {
                return Program.SoftwareName;
            }
        }
    }
}

/*
 * Lets the user pick one communication device from a modal list of every terminal the comm manager
 * reports. Open shows the shared instance, reads the handler that AcceptMethod stored, then drops
 * the instance, so each call builds a fresh form whose rows are filled on LoadComplete.
 */
using LiteControls.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZallaTec.Formularios.Employee
{
    public partial class frmEnrollTerminalSelection : NakedInputForm
    {
        private Communication.DeviceHandlers.DeviceHandler m_deviceHandler;        
        private static frmEnrollTerminalSelection m_instance;

        public static frmEnrollTerminalSelection GetInstance()
        {
            if (m_instance == null)
                m_instance = new frmEnrollTerminalSelection();

            return m_instance;
        }

        /// <summary>
        /// Returns null when the dialog is cancelled or no row is checked, because m_deviceHandler
        /// is only set in AcceptMethod.
        /// </summary>
        public static Communication.DeviceHandlers.DeviceHandler Open()
        {
            GetInstance().ShowDialog();
            Communication.DeviceHandlers.DeviceHandler handler = m_instance.m_deviceHandler;
            // Clearing the singleton makes the next GetInstance build a new form, so the rows from
            // this load are not added a second time.
            m_instance = null;
            return handler;
        }   

        public frmEnrollTerminalSelection()
        {
            InitializeComponent();
        }

        public override void CancelMethod()
        {
            Close();            
        }

        public override void AcceptMethod()
        {
            m_deviceHandler = null;

            // Only the first checked row counts, since the loop breaks on it and ignores any later
            // checked rows.
            foreach (XPTable.Models.Row row in m_tmTerminalSelection.Rows)
            {
                if (row.Cells[0].Checked)
                {
                    m_deviceHandler = (Communication.DeviceHandlers.DeviceHandler)row.Tag;
                    break;
                }
            }

            Close();
        }

        protected override void ClearInstance()
        {

        }

        private void frmEnrollTerminalSelection_LoadComplete(object sender, EventArgs e)
        {
            List<Communication.Terminal> terminalList = Program.commManager.GetAllDeviceData();

            String deviceTag = "{0} - {1}";
            RadioButton radioButton = new RadioButton();

            foreach (Communication.Terminal terminalData in terminalList)
            {
                XPTable.Models.Row row = new XPTable.Models.Row();
                row.Cells.Add(new XPTable.Models.Cell(String.Format(deviceTag, terminalData.Code, terminalData.Description), radioButton));
                // Each row carries the handler looked up by terminal code, and that handler is
                // what AcceptMethod returns.
                row.Tag = Program.commManager.GetDevice(terminalData.Code);

                m_tmTerminalSelection.Rows.Add(row);                
            }
        }
    }
}

/*
 * Handles the terminals form's option events and its disposal. Toggling DST enables the DST group
 * and makes its date and time fields required. Autodetection runs only after validation passes,
 * and a model change refreshes both model labels. Dispose frees the form's components and any of
 * the listed tab pages that are not currently in a tab control.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonData;
using CommonData.Devices;
using Communication;
using LiteControls.Forms;
using DrasaNix;
using ZallaTec.Idioma;
using TelneBex;
using TelneBex.Forms;
using Application=System.Windows.Forms.Application;
using Control=System.Windows.Forms.Control;
using Communication.DeviceClasses;
using Shared.Exceptions;


#endregion

namespace ZallaTec
{
	public partial class frmTerminals : global::TelneBex.Forms.StandardFormWithTabTemplate
	{
        #region Form events

        private void m_chkEnableDST_CheckedChanged(object sender, EventArgs e)
        {
            // Activamos las opciones avanzadas para el cambio del horario de verano
            m_lgDST.Enabled = m_chkEnableDST.Checked;

            // Establecemos si los cuadros de combinación son opcionales
            m_cmbAFDMonth.IsDbNullable = !m_chkEnableDST.Checked;
            m_cmbAFDDay.IsDbNullable = !m_chkEnableDST.Checked;
            m_cmbABDMonth.IsDbNullable = !m_chkEnableDST.Checked;
            m_cmbABDDay.IsDbNullable = !m_chkEnableDST.Checked;
            m_cmbAFDWeek.IsDbNullable = !m_chkEnableDST.Checked;
            m_dpAFDHour.IsDbNullable = !m_chkEnableDST.Checked;
            m_cmbABDWeek.IsDbNullable = !m_chkEnableDST.Checked;
            m_dpABDHour.IsDbNullable = !m_chkEnableDST.Checked;
        }
        private void m_chkShowAdvancedOptions_CheckedChanged(object sender, EventArgs e)
        {
            ShowAdvancedOptions();
        }
        private void m_cmdAutodetect_Click(object sender, System.EventArgs e)
        {
            // When IsValid() returns false, nothing happens.
            if (IsValid()) PerformDeviceAutoDetectionWithWaitWindow();
        }
        private void m_cmbModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The model label returns to unknown, and the family label is then rebuilt from the
            // newly selected model.
            UpdateDeviceModelLabel(Miscelanea.Unknown);

            // SelectedKey is a string that is converted to an integer and cast to DeviceModel
            // before the description lookup.
            UpdateDeviceModelFamilyLabel(DeviceFamilyModelDescriptions.GetDeviceModelText((DeviceModel)Utils.Conversor.StringToInt(m_cmbModel.SelectedKey)));
        }
        #endregion

        #region Form operations

        #region Dispose resources

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				// The tabs the basic view takes out of the tab control are not disposed with it.
				foreach (TabPage page in new[] { m_tpPushSDK, m_tpBells, m_tpTimeSlots, m_tpGroups, m_tpEvents })
				{
					// Pages that still have a parent are skipped, because base.Dispose reaches
					// them through the control tree, so each page is disposed only once.
					if (page.Parent == null)
					{
						page.Dispose();
					}
				}
			}

			// This runs on both paths, including when disposing is false, after the form's own
			// cleanup.
			base.Dispose(disposing);
		}
		#endregion

		#endregion
	}
}

using TelneBex.Reports;

namespace ZallaTec.Formularios.Reports.TimePayrollReports
{
    public partial class IxdeTraReport : TimePayrollReport
    {
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public IxdeTraReport()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because the combo exists only once the designer code
            // has created it.
            LoadSortByCombo();
        }

        /// <summary>
        /// Este método es implementado por cada formulario de reporte para le carga de cada vista particular.
        /// </summary>
        /// <param name="setting">Datos de configuración del reporte.</param>
        protected override void FillDataInView(SingleReportSetting setting)
        {
            // The key "OrdenarPor" must match the one written in AddSettings, or saved sort
            // choices are not restored.
            if (setting.Field == "OrdenarPor") {
                m_cmbOrderBy.SelectItem(setting.Value);
            } else
                base.FillDataInView(setting);
        }

        private void LoadSortByCombo()
        {

            m_cmbOrderBy.AddItem("Ordenar por departamento", "DEPARTMENT");
            m_cmbOrderBy.AddItem("Ordenar por apellido", "SURNAME");
        }

        public override void AddSettings()
        {
            this.AddSettingToReport("OrdenarPor", m_cmbOrderBy.SelectedKey);
            base.AddSettings();
        }

        public override void ClearScreen()
        {
            base.ClearScreen();
            // Reselects the first option, "Ordenar por departamento", after the shared filters are
            // cleared. Index 0 only exists because the constructor loaded both options.
            m_cmbOrderBy.SelectedIndex = 0;
        }
    }
}

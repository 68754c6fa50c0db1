/*
 * Builds one fixed default workday record (Horarios) and writes it to the Enterprise database with
 * a caller-supplied transaction. Unlike the transfer classes, it reads nothing from the Lite
 * database. GenerateWorkday creates a repository, adds the record from GetDefaultWorkday and saves
 * it at once.
 */
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using DBTransfer.Language;
using EnterpriseRepository.Classes.Repository;
using IRepository;
using BD;

namespace DBTransfer.Classes.Transfer.LiteToEnterprise
{
    class WorkdayGeneration
    {
        private DbSettings m_enterpriseDbSettings;

        public WorkdayGeneration(DbSettings enterpriseDbSettings)
        {
            m_enterpriseDbSettings = enterpriseDbSettings;
        }

        /// <summary>
        /// The code is fixed, so each call adds another record with that same code.
        /// </summary>
        public void GenerateWorkday(TELVORIA transaction)
        {
            HorariosRepository _enterpriseRepository = new HorariosRepository(m_enterpriseDbSettings);
            _enterpriseRepository.Add(GetDefaultWorkday());
            _enterpriseRepository.SaveChanges(transaction);
        }

        /// <summary>
        /// The code is "1" left-padded with zeros to CodeLengths.WorkdayId. A length of 3, for
        /// example, gives "001".
        /// </summary>
        private Horarios GetDefaultWorkday()
        {
            // Times are four-digit HHmm strings. Only the first slot, the fields ending in 1, is
            // filled, with 0900 and 1800. The second-slot fields are empty strings, and the range
            // runs from 0000 to 2359.
            return new Horarios()
            {
                Codigo = "1".PadLeft(CodeLengths.WorkdayId,'0'),
                Descripcion = TransferTexts.GeneralWorkDayDescription,
                ControlVariante = false,
                Desde = "0000",
                EntradaTeorica1 = "0900",
                EntradaTeorica2 = string.Empty,
                FinEntrada1 = "0900",
                FinEntrada2 = string.Empty,
                FinSalida1 = "1800",
                FinSalida2 = string.Empty,
                ForzarMinimoFestivo = false,
                Hasta = "2359",
                HorarioExtendido = false,
                IdInterrupcion = "No",
                InicioEntrada1 = "0900",
                InicioEntrada2 = string.Empty,
                InicioSalida1 = "1800",
                InicioSalida2 = string.Empty,
                JustificarFueraHorario = false,
                JustificarIncidenciaEntrada = false,
                JustificarIncidencias = false,
                JustificarRetrasoCalendario = false,
                JustificarSoloSesion = false,
                JustificarTiempoSesion = false,
                ModoFinIncidenciaFuera = false,
                ModoInicioIncidenciaFuera = false,
                ObligatorioDesde1 = string.Empty,
                ObligatorioDesde2 = string.Empty,
                ObligatorioHasta1 = string.Empty,
                ObligatorioHasta2 = string.Empty,
                ObligatorioIdIncidencia = string.Empty,
                SalidaTeorica1 = "1800",
                SalidaTeorica2 = string.Empty,
                TiempoFinIncidenciaFuera = 0,
                TipoHorario = 0,
                TotalPrimera = 480,
                TotalSegunda = 0
            };
        }
    }
}

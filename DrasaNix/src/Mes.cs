/*
 * A month calendar control that shows a fixed grid of 42 ZBDay cells, six rows of seven, under
 * weekday labels that start on Monday. The constructor builds the labels and cells once; FillDays
 * then numbers the cells for Year and Month, colours current-month cells from the AllDaysInfo
 * dictionary and places the today marker. AddCalendarModification writes entries into that
 * dictionary, FillDayInfo reads them during FillDays, and GetModifiedDays returns the ones whose
 * new value differs from the old. Changing Month refills the grid once Started is set, but setting
 * Year only updates the title, so FillDays has to follow it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utils;

namespace DrasaNix
{
	public partial class Mes : UserControl
	{
		#region Variables

		#region Privadas
		private int vMonth;
		private int vYear;
		/// <summary>
		/// Pixel offset applied when lblHoy is placed behind today's cell, so its colour shows as a
		/// border around that cell.
		/// </summary>
		private int vTodayBorder;

		private Cursor vCursor;
		private Font vFont;

		private Color vColorBack;
		private Color vColorFore;
		private Color vColorSelection;
		private Color vColorTitle;
		private Color vColorTitleBack;
		private Color vColorWeek;
		private Color vColorToday;
		private Color vColorBorder;

		/// <summary>
		/// Set at the end of LoadCalendar. Setters check it before touching WeekDays or Days, whose
		/// elements are null until CreateWeekDays and CreateDays have run.
		/// </summary>
		private bool Started;
		private bool vShowToday;
		private bool vPublic;
		/// <summary>
		/// Keyed by the year followed by the two-digit month and the two-digit day. For example,
		/// month 3 and day 5 append "0305" to the year.
		/// </summary>
		private Dictionary<string, LogCalendar> m_allDaysInfo;
		private Label[] WeekDays = new Label[7];
	    #endregion

		#region Publicas
		/// <summary>
		/// Index is row * 7 + column, so cell 8 is row 1, column 1 (Tuesday).
		/// </summary>
		public ZBDay[] Days = new ZBDay[42];
		public List<ZBDay> SelectedDays = new List<ZBDay>();
		/// <summary>
		/// Rebuilt by FillDays with only the current month's cells, in day order, so MonthDays[k]
		/// holds day k + 1.
		/// </summary>
		public List<ZBDay> MonthDays = new List<ZBDay>();

		internal Color ColIncident = Color.FromArgb(160, 220, 220);
		internal Color ColVariant = Color.FromArgb(220, 220, 160);
		/// <summary>
		/// Indexed by the numeric value of a cell's DayTypeId, which gives valid indices 0 to 9.
		/// </summary>
		internal Color[] ColDayType = {
									   Color.FromArgb(215, 255, 255),
									   Color.FromArgb(255, 255, 215),
									   Color.FromArgb(255, 224, 192),
									   Color.FromArgb(255, 215, 215),
									   Color.FromArgb(255, 192, 192),
									   Color.FromArgb(215, 255, 215),
									   Color.FromArgb(215, 215, 255),
									   Color.FromArgb(255, 215, 255),
									   Color.FromArgb(180, 255, 180),
									   Color.FromArgb(255, 190, 130),
								   };
		#endregion
	    #endregion

        #region Constructor

		public Mes()
		{
			InitializeComponent();
			// The constructor sets vMonth and vYear directly rather than through the properties.
			// FillDays is therefore not run here, and the cells stay blank until it is called or
			// Month changes.
			LoadCalendar();
        }
        #endregion

        #region Eventos
        #region Declaracion de tipos para eventos

		public event MonthChangeEventHandler MonthChange;
		public delegate void MonthChangeEventHandler();

		public event DaySelectedHandler DaySelected;
		public delegate void DaySelectedHandler(object sender, System.EventArgs e);

		/// <summary>
		/// This event and MouseUp hide the inherited Control events of the same name. Handlers
		/// subscribed through Mes receive only what Mes_MouseDown and Mes_MouseUp relay.
		/// </summary>
		public event MouseDownEventHandler MouseDown;
		public delegate void MouseDownEventHandler(object sender, System.Windows.Forms.MouseEventArgs e);

		public event MouseUpEventHandler MouseUp;
		public delegate void MouseUpEventHandler(object sender, System.Windows.Forms.MouseEventArgs e);
        #endregion

		private void Mes_Resize(System.Object sender, System.EventArgs e)
		{
			// Any resize snaps back to the background label's size, 232 by 228 in the designer, so
			// the control keeps a fixed size.
			this.Size = this.lblFondo.Size;
		}

		public void Mes_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (MouseDown != null)
				MouseDown(sender, e);
		}
		public void Mes_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (MouseUp != null)
				MouseUp(sender, e);
		}

		private void lblTitleRight_Click(System.Object sender, System.EventArgs e)
		{
			// Navigation stops at December and January and does not roll into another year.
			if (Month != 12)
				Month += 1;
		}

		private void lblTitleLeft_Click(System.Object sender, System.EventArgs e)
		{
			if (Month != 1)
				Month -= 1;
		}

		internal void OnDaySelected(System.Object sender, System.EventArgs e)
		{
			if (DaySelected != null)
				DaySelected(sender, e);
		}
		#endregion

		#region Procedimientos
		private void LoadCalendar()
		{
			this.vYear = DateTime.Now.Year;
			this.vMonth = DateTime.Now.Month;
			this.AllDaysInfo = new Dictionary<string, LogCalendar>();
			CreateWeekDays();
			CreateDays();
			// Sending lblHoy back first and lblFondo second leaves lblFondo rearmost, with lblHoy
			// just above it and below the cells.
			lblHoy.SendToBack();
			lblFondo.SendToBack();
			this.Started = true;
			// Re-runs these setters now that Started is true, so their guarded branches reach the
			// weekday labels just created.
			this.ColorTitleBack = ColorTitleBack;
			this.ColorWeek = ColorWeek;
		}

		private void CreateWeekDays()
		{
			for (int d = 0; d <= 6; d++)
			{
				WeekDays[d] = new Label();
				WeekDays[d].Name = "DiaSemana" + d;
				WeekDays[d].Size = new Size(33, 13);
				// Columns are 33 pixels apart, matching the day cells in CreateDays.
				WeekDays[d].Location = new Point(d * 33 + 1, 16);
				WeekDays[d].BackColor = Color.Red;

				switch (d)
				{
					case 0:
						WeekDays[d].Text = CalendarFunctions.GetShortDayName(DayOfWeek.Monday);
						break;
					case 1:
						WeekDays[d].Text = CalendarFunctions.GetShortDayName(DayOfWeek.Tuesday);
						break;
					case 2:
						WeekDays[d].Text = CalendarFunctions.GetShortDayName(DayOfWeek.Wednesday);
						break;
					case 3:
						WeekDays[d].Text = CalendarFunctions.GetShortDayName(DayOfWeek.Thursday);
						break;
					case 4:
						WeekDays[d].Text = CalendarFunctions.GetShortDayName(DayOfWeek.Friday);
						break;
					case 5:
						WeekDays[d].Text = CalendarFunctions.GetShortDayName(DayOfWeek.Saturday);
						break;
					case 6:
						WeekDays[d].Text = CalendarFunctions.GetShortDayName(DayOfWeek.Sunday);
						break;
				}
				Controls.Add(WeekDays[d]);
			}
			// Narrowing the last label keeps it inside the 232-pixel background. At x = 199 a
			// 32-pixel label ends at 231, while 33 pixels would reach 232.
			WeekDays[6].Size = new Size(32, 13);
		}

		private void CreateDays()
		{
			int d, i;
			int v = 0;

			for (i = 0; i <= 5; i++)
			{
				for (d = 0; d <= 6; d++)
				{
					this.Days[v] = new ZBDay();
					this.Days[v].Location = new Point(d * 33 + 1, i * 33 + 30);
					this.Days[v].ColorSelection = this.ColorSelection;
					// Cursor, font and selection colour are copied only here, at construction.
					// Later CursorDay and ColorSelection values are stored without reaching the
					// cells; FontDay alone pushes its value.
					this.Days[v].Cursor = this.vCursor;
					this.Days[v].Font = this.vFont;
					this.Controls.Add(this.Days[v]);
					this.Days[v].ColorMark = this.BackColor;
					v++;
				}
			}
		}

		public void FillDays()
		{
			// Year defaults to the current year when it is still 0, so the DateTime built below
			// stays valid.
			if (Year == 0)
				Year = DateTime.Now.Year;

			int d;
			int fInicio;
			int fFin, fIni;

			// Every cell starts blank, disabled and in ColorWeek; the steps below enable and
			// colour only the current month's cells.
			for (d = 0; d <= 41; d++)
			{
				this.Days[d].Text = string.Empty;
				this.Days[d].Event.Text = string.Empty;
				this.Days[d].BackColor = this.ColorWeek;
				this.Days[d].Index = d;
				this.Days[d].Enabled = false;
			}
			this.MonthDays.Clear();
			this.SelectedDays.Clear();

			DateTime fechaIni = new DateTime(Year, Month, 1);
			// fIni is the cell index of day 1 with Monday in column 0, and a month starting on
			// Monday leaves a full leading row. Sunday gives 6 and Tuesday gives 8. Saturday
			// normally gives 12, but a 31-day month would then need 43 cells, so it moves up a row
			// to 5 and fills cells 5 to 35.
			if (fechaIni.DayOfWeek == DayOfWeek.Saturday && DateTime.DaysInMonth(Year, Month) == 31)
				fIni = (int)fechaIni.DayOfWeek - 1;
			else
				fIni = (int)fechaIni.DayOfWeek + 6;
			// For January the previous month is December, which has 31 days.
			if (Month == 1)
				fInicio = 31;
			else
				fInicio = DateTime.DaysInMonth(Year, Month - 1);
			for (d = 0; d < fIni; d++)
			{
				// Leading cells count back from the previous month's last day. With fIni = 7 and a
				// 30-day previous month, cell 0 shows 24 and cell 6 shows 30.
				this.Days[d].Text = (fInicio - (fIni - d) + 1).ToString();
			}
			fInicio = 0;
			for (d = fIni; d < fIni + DateTime.DaysInMonth(Year, Month); d++)
			{
				fInicio++;
				Days[d].Enabled = true;
				FillDayInfo(ref this.Days[d], fInicio);
				// Marking priority is incident, then variant, then day type. Empty identifiers and
				// the values "None" and "N" count as unset.
				if (!string.IsNullOrEmpty(this.Days[d].EventId) && this.Days[d].EventId != "None" && Days[d].EventId != "N")
				{
					Days[d].Event.Text = "Inc. " + Days[d].EventId;
					this.Days[d].BackColor = this.ColIncident;
				}
				else if (!string.IsNullOrEmpty(this.Days[d].VariantId) && this.Days[d].VariantId != "None" && Days[d].VariantId != "N")
				{
					Days[d].Event.Text = "Var. " + "\r" + this.Days[d].VariantId;
					Days[d].BackColor = this.ColVariant;
				}
				else if (!string.IsNullOrEmpty(this.Days[d].DayTypeId) && this.Days[d].DayTypeId != "None" && Days[d].DayTypeId != "N")
				{
					Days[d].Event.Text = string.Empty;
					Days[d].BackColor = ColDayType[Conversor.StringToInt(this.Days[d].DayTypeId)];
				}
				else
				{
					Days[d].Event.Text = string.Empty;
				}
				// ColorMark records the colour FillDays chose for the cell.
				Days[d].ColorMark = this.Days[d].BackColor;
				this.Days[d].Text = fInicio.ToString();
				this.MonthDays.Add(Days[d]);
			}
			// fInicio now equals the month's day count, so numbering restarts at 1 on the first
			// cell after the month.
			for (d = fIni + fInicio; d <= 41; d++)
			{
				this.Days[d].Text = (d - (fIni + fInicio) + 1).ToString();
			}
			if (Month == DateTime.Now.Month && Year == DateTime.Now.Year)
			{
				for (d = 0; d < MonthDays.Count; d++)
				{
					if (Convert.ToInt32(MonthDays[d].Text) == DateTime.Now.Day)
					{
						lblHoy.Location = new Point(MonthDays[d].Location.X - vTodayBorder,
													MonthDays[d].Location.Y - vTodayBorder);
						lblHoy.Visible = vShowToday;
						// lblHoy comes forward first and the day cell after it, so the cell covers
						// the label and only a rim of lblHoy shows.
						lblHoy.BringToFront();
						MonthDays[d].BringToFront();
					}
				}
			}
			else
			{
				lblHoy.Visible = false;
			}
		}

		private void FillDayInfo(ref ZBDay dayInfo, int dayOfMonth)
		{
			if (AllDaysInfo == null)
				AllDaysInfo = new Dictionary<string, LogCalendar>();
			LogCalendar day = new LogCalendar();
			string dayKey = string.Format("{0}{1}{2}", Year, Month.ToString().PadLeft(2, '0'),
											  dayOfMonth.ToString().PadLeft(2, '0'));
			// A cell with no entry keeps whatever identifiers it already holds.
			if (AllDaysInfo.TryGetValue(dayKey, out day))
			{
				dayInfo.Comments = day.NewValue.Comments;
				dayInfo.DayTypeId = day.NewValue.DayTypeId;
				dayInfo.EventId = day.NewValue.EventId;
				dayInfo.VariantId = day.NewValue.VariantId;
				dayInfo.VariantType = (int)day.NewValue.VariantType;
				dayInfo.WorkdayId = day.NewValue.WorkdayId;
			}
			SelectedDays.Clear();
		}

		public void AddCalendarModification(DayInfo calendarModification)
		{
			if (AllDaysInfo == null)
				AllDaysInfo = new Dictionary<string, LogCalendar>();
			LogCalendar log = new LogCalendar();
			// When an entry exists, log receives that stored value, so its OldValue carries into
			// the re-added entry and only NewValue is replaced. FillDayInfo finds the entry only
			// if Date follows its year-month-day key format.
			if (AllDaysInfo.TryGetValue(calendarModification.Date, out log))
			{
				AllDaysInfo.Remove(calendarModification.Date);
			}
			log.NewValue = calendarModification;
			AllDaysInfo.Add(calendarModification.Date, log);
		}
		public Dictionary<string, LogCalendar> GetModifiedDays()
		{
			Dictionary<string, LogCalendar> allDaysInfo = new Dictionary<string, LogCalendar>();
			foreach (KeyValuePair<string, LogCalendar> logDay in AllDaysInfo)
			{
				LogCalendar logDayInfo = logDay.Value;
				// Entries are compared with Equals on NewValue, so the result depends on how that
				// type defines equality.
				if (!logDayInfo.NewValue.Equals(logDay.Value.OldValue))
					allDaysInfo.Add(logDay.Key, logDay.Value);
			}
			return allDaysInfo;
		}

		/// <summary>
		/// Blanks the cells' identifiers and returns to the current month. AllDaysInfo is kept, so
		/// stored entries are applied again during the refill.
		/// </summary>
		public void ClearDays()
		{
			for (int i = 1; i <= 12; i++)
			{
				for (int d = 1; d <= 41; d++)
				{
					Days[d].DayTypeId = string.Empty;
					Days[d].EventId = string.Empty;
					Days[d].VariantId = string.Empty;
					Days[d].WorkdayId = string.Empty;
				}
			}
			// The grid is refilled after Month and Year are reset. The Month setter also refills
			// when the month actually changes.
			Month = DateTime.Now.Month;
			Year = DateTime.Now.Year;
			this.FillDays();
			SelectedDays.Clear();
		}
		#endregion

		#region Propiedades

        #region Ocultas
        /// <summary>
        /// BackColor and ForeColor are hidden from the property grid but still pass through;
        /// ColorBack and ColorFore set them. The other hidden properties ignore assignments.
        /// </summary>
        [Browsable(false)]
		public new Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}
		[Browsable(false)]
		public new Color ForeColor
		{
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}
		[Browsable(false)]
		public new bool AutoScroll
		{
			get { return base.AutoScroll; }
			set { }
		}
		[Browsable(false)]
		public new Size AutoScrollMargin
		{
			get { return base.AutoScrollMargin; }
			set { }
		}
		[Browsable(false)]
		public new Size AutoScrollMinSize
		{
			get { return base.AutoScrollMinSize; }
			set { }
		}
		[Browsable(false)]
		public new Image BackgroundImage
		{
			get { return base.BackgroundImage; }
			set { }
		}
		[Browsable(false)]
		public new ImeMode ImeMode
		{
			get { return base.ImeMode; }
			set { }
		}
		[Browsable(false)]
		public new RightToLeft RightToLeft
		{
			get { return base.RightToLeft; }
			set { }
		}
		#endregion

        #region Configurables
        [Category("Appearance")]
		[Description("Color de fondo de los dias")]
		public Color ColorBack
		{
			get { return vColorBack; }
			set
			{
				vColorBack = value;
				this.BackColor = value;

				// FillDays later gives unmarked cells ColorWeek, so this colour lasts on the day
				// cells only until the next refill.
				if (Started)
				{
					for (int d = 1; d < this.MonthDays.Count; d++)
					{
						this.MonthDays[d].BackColor = value;
					}
				}
			}
		}

		[Category("Appearance")]
		[Description("Color de fuente de los dias")]
		public Color ColorFore
		{
			get { return vColorFore; }
			set
			{
				vColorFore = value;
				this.ForeColor = value;

				if (Started)
				{
					for (int d = 1; d < MonthDays.Count; d++)
					{
						this.MonthDays[d].ForeColor = value;
					}
				}
			}
		}

		[Category("Appearance")]
		[Description("Color de fondo de los elementos seleccionados.")]
		public Color ColorSelection
		{
			get { return vColorSelection; }
			set { vColorSelection = value; }
		}

		[Category("Appearance")]
		[Description("Color del fondo de los dias de la semana. Tambien se aplica al fondo de los dias no seleccionables.")]
		public Color ColorWeek
		{
			get { return vColorWeek; }
			set
			{
				// FillDays also uses this colour as the starting background of every cell.
				vColorWeek = value;
				if (Started)
				{
					for (int d = 0; d <= 6; d++)
					{
						this.WeekDays[d].BackColor = value;
					}
				}
			}
		}

		[Category("Appearance")]
		[Description("Color de fondo del titulo del calendario. Tambien se aplica a la fuente de los dias de la semana.")]
		public Color ColorTitleBack
		{
			get { return vColorTitleBack; }
			set
			{
				vColorTitleBack = value;
				lblMes.BackColor = value;
				lblTitleLeft.BackColor = value;
				lblTitleRight.BackColor = value;
				if (Started)
				{
					for (int d = 0; d <= 6; d++)
					{
						this.WeekDays[d].ForeColor = value;
					}
				}
			}
		}

		[Category("Appearance")]
		[Description("Cursor que aparece al pasar el mouse por los dias")]
		public Cursor CursorDay
		{
			get { return vCursor; }
			set { vCursor = value; }
		}

		[Category("Appearance")]
		[Description("Color de la fuente del titulo del calendario")]
		public Color ColorTitle
		{
			get { return this.vColorTitle; }
			set
			{
				vColorTitle = value;
				lblMes.ForeColor = value;
				lblTitleLeft.ForeColor = value;
				lblTitleRight.ForeColor = value;
			}
		}

		[Category("Appearance")]
		[Description("Color del borde que indica el dia actual")]
		public Color ColorToday
		{
			get { return this.vColorToday; }
			set
			{
				vColorToday = value;
				lblHoy.BackColor = value;
			}
		}

		[Category("Appearance")]
		[Description("Color de los bordes del control")]
		public Color ColorBorder
		{
			get { return vColorBorder; }
			set
			{
				vColorBorder = value;
				lblFondo.BackColor = value;
				lblTitleRightB.BackColor = value;
				lblTitleLeftB.BackColor = value;
			}
		}

		[Category("Date")]
		[Description("Mes del calendario")]
		[DefaultValue(1)]
		public int Month
		{
            get { return vMonth; }
            set
            {
                // Assigning the same month again does nothing, so it neither refills the grid nor
                // raises the event. Values outside 1 to 12 are stored as 1.
                if (vMonth != value)
                {
                    vMonth = value;
                    if (value >= 1 && value <= 12)
                        lblMes.Text = CalendarFunctions.GetMonthName(value) + " " + Year.ToString();
                    else
                        vMonth = 1;
                    // MonthChange is raised before FillDays, so handlers still see the previous
                    // month's cells.
                    if (MonthChange != null)
                        MonthChange();
                    if (Started)
                    {

                        FillDays();
                    }
                }
            }
		}

		[Category("Date")]
		[Description("Año del calendario")]
		public int Year
		{
			get { return vYear; }
			set
			{
				vYear = value;
				this.lblMes.Text = CalendarFunctions.GetMonthName(Month) + " " + value.ToString();
			}
		}

		[Category("Date")]
		[Description("Indica si se marca con un borde el dia actual.")]
		public bool ShowToday
		{
			get { return this.vShowToday; }
			set
			{
				vShowToday = value;
				if (this.Started)
					this.lblHoy.Visible = value;
			}
		}

		[Category("Appearance")]
		[Description("Tamaño del borde para el dia actual.")]
		public int TodayBorder
		{
			get { return vTodayBorder; }
			set
			{
				vTodayBorder = value;
				// With the designer's 36-pixel lblHoy, d = 2 and the label moves by 2 - value. A
				// value of 2 leaves it in place and 0 moves it 2 pixels right and down. Each
				// assignment shifts from the current location, so repeated assignments add up.
				int d = (lblHoy.Size.Height - 32) / 2;
				lblHoy.Location = new Point(lblHoy.Location.X + d - value, lblHoy.Location.Y + d - value);
			}
		}

		[Category("Appearance")]
		[Description("Fuente utilizada para mostrar texto en los dias")]
		public Font FontDay
		{
			get { return this.vFont; }
			set
			{
				vFont = value;
				if (Started)
				{
					// All 42 cells receive the font, including those outside the current month.
					for (int d = 0; d <= 41; d++)
					{
						Days[d].Font = value;
					}
				}
			}
		}

		[Browsable(true)]
		public bool Public
		{
			get { return vPublic; }
			set { vPublic = value; }
		}

		[Category("Date")]
		[Description("Diccionario con los cambios realizados en los calendarios.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Dictionary<string, LogCalendar> AllDaysInfo
		{
			get { return m_allDaysInfo; }
			set { m_allDaysInfo = value; }
		}
        #endregion
        #endregion
    }
}

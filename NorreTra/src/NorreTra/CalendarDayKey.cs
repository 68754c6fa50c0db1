/*
 * A legend control that shows up to ten day types, each as a text label beside a coloured swatch,
 * inside a styled group box. LoadCalendarValues fills the shared code-to-description dictionary
 * from the database. UpdateDayTypeLabel then hides every slot and shows one slot per entry, in
 * dictionary enumeration order. The nth entry is paired with palette colour n. Either load or
 * assign CalendarValues before calling UpdateDayTypeLabel, or the legend stays empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BD;
using DrasaNix;

namespace NorreTra
{
    public partial class CalendarDayKey : UserControl
    {
        #region Atributtes

        /// <summary>
        /// Maps day-type codes to descriptions. UpdateDayTypeLabel reads only the descriptions, in
        /// enumeration order.
        /// </summary>
        private Dictionary<string, string> m_calendarValues = new Dictionary<string, string> ();

        #endregion

        #region Propierties

        /// <summary>
        /// The setter replaces the reference, so a later LoadCalendarValues clears and refills the
        /// caller's own dictionary object.
        /// </summary>
        public Dictionary<string, string> CalendarValues
        {
            get { return m_calendarValues; }
            set { m_calendarValues = value; }
        }

        /// <summary>
        /// Forwards to the inner group box, so styles set on this control apply directly to it.
        /// </summary>
        [Description ( "Style applied when enabled to the LiteGroup of this control" )]
        public StyleGroupProperty StyleGroupNormal
        {
            get { return m_gbLegend.StyleNormal; }
            set { m_gbLegend.StyleNormal = value; }
        }

        [Description ( "Style applied when disabled to the LiteGroup of this control" )]
        public StyleGroupProperty StyleGroupDisabled
        {
            get { return m_gbLegend.StyleDisabled; }
            set { m_gbLegend.StyleDisabled = value; }
        }

        [Description ( "Background texture applied to the LiteGroup of this control" )]
        public Image BackgroundTextureGroup
        {
            get { return m_gbLegend.BackgroundTexture; }
            set { m_gbLegend.BackgroundTexture = value; }
        }

        #endregion

        #region Constructor

        public CalendarDayKey ()
        {
            InitializeComponent ();
        }

        #endregion

        /// <summary>
        /// Replaces the dictionary contents with the query rows and returns true only when the
        /// command reports no errors. A repeated code makes Dictionary.Add throw an
        /// ArgumentException.
        /// </summary>
        public bool LoadCalendarValues ()
        {
            IDB command = IDB.Create ( "SELECT Codigo, Descripcion FROM TIPO_DIA[c]" );

            // Clearing first means a reload never mixes day types from an earlier load with new
            // ones.
            m_calendarValues.Clear ();
            while ( command.Read () )
            {
                m_calendarValues.Add ( command.GetString ( "Codigo" ), command.GetString ( "Descripcion" ) );
            }

            command.CloseReader ();
            return !command.HasErrors;
        }

        /// <summary>
        /// Rebuilds the visible legend from CalendarValues. For example, with three entries, slots
        /// 0 to 2 get their descriptions and palette colours 0 to 2, while slots 3 to 9 stay hidden
        /// from the clear.
        /// </summary>
        public void UpdateDayTypeLabel ()
        {
            int i = 0;

            // Hides slots left over from an earlier, longer set of day types before showing the
            // current ones.
            ClearCalendarDayKey ();
            // Sets the incidence and variant swatches from the same source the palette uses, so
            // the legend matches the calendar colours.
            m_lblEventColour1.BackColor = CalendarColorKeys.ColorIncidences;
            m_lblVariantColour2.BackColor = CalendarColorKeys.ColorVariants;

            foreach ( KeyValuePair<string, string> dayType in CalendarValues )
            {
                switch ( i )
                {
                    case 0:
                        m_lblType0.Text = dayType.Value;
                        m_lblType0.Visible = true;
                        // The palette index equals the slot index, so slot n always shows colour n
                        // whatever the description is.
                        m_colType0.BackColor = CalendarColorKeys.ColorValues[i];
                        m_colType0.Visible = true;
                        break;
                    case 1:
                        m_lblType1.Text = dayType.Value;
                        m_lblType1.Visible = true;
                        m_colType1.BackColor = CalendarColorKeys.ColorValues[i];
                        m_colType1.Visible = true;
                        break;
                    case 2:
                        m_lblType2.Text = dayType.Value;
                        m_lblType2.Visible = true;
                        m_colType2.BackColor = CalendarColorKeys.ColorValues[i];
                        m_colType2.Visible = true;
                        break;
                    case 3:
                        m_lblType3.Text = dayType.Value;
                        m_lblType3.Visible = true;
                        m_colType3.BackColor = CalendarColorKeys.ColorValues[i];
                        m_colType3.Visible = true;
                        break;
                    case 4:
                        m_lblType4.Text = dayType.Value;
                        m_lblType4.Visible = true;
                        m_colType4.BackColor = CalendarColorKeys.ColorValues[i];
                        m_colType4.Visible = true;
                        break;
                    case 5:
                        m_lblType5.Text = dayType.Value;
                        m_lblType5.Visible = true;
                        m_colType5.BackColor = CalendarColorKeys.ColorValues[i];
                        m_colType5.Visible = true;
                        break;
                    case 6:
                        m_lblType6.Text = dayType.Value;
                        m_lblType6.Visible = true;
                        m_colType6.BackColor = CalendarColorKeys.ColorValues[i];
                        m_colType6.Visible = true;
                        break;
                    case 7:
                        m_lblType7.Text = dayType.Value;
                        m_lblType7.Visible = true;
                        m_colType7.BackColor = CalendarColorKeys.ColorValues[i];
                        m_colType7.Visible = true;
                        break;
                    case 8:
                        m_lblType8.Text = dayType.Value;
                        m_lblType8.Visible = true;
                        m_colType8.BackColor = CalendarColorKeys.ColorValues[i];
                        m_colType8.Visible = true;
                        break;
                    case 9:
                        m_lblType9.Text = dayType.Value;
                        m_lblType9.Visible = true;
                        m_colType9.BackColor = CalendarColorKeys.ColorValues[i];
                        m_colType9.Visible = true;
                        break;
                }

                // The counter advances for every entry. Entries past the tenth match no case and
                // are silently left out.
                i++;
            }
        }

        /// <summary>
        /// Empties and hides the label and swatch of all ten slots. Swatch colours are left as they
        /// are because UpdateDayTypeLabel sets one whenever it shows a slot.
        /// </summary>
        private void ClearCalendarDayKey ()
        {
            m_lblType0.Text = String.Empty;
            m_lblType0.Visible = false;
            m_colType0.Visible = false;
            m_lblType1.Text = String.Empty;
            m_lblType1.Visible = false;
            m_colType1.Visible = false;
            m_lblType2.Text = String.Empty;
            m_lblType2.Visible = false;
            m_colType2.Visible = false;
            m_lblType3.Text = String.Empty;
            m_lblType3.Visible = false;
            m_colType3.Visible = false;
            m_lblType4.Text = String.Empty;
            m_lblType4.Visible = false;
            m_colType4.Visible = false;
            m_lblType5.Text = String.Empty;
            m_lblType5.Visible = false;
            m_colType5.Visible = false;
            m_lblType6.Text = String.Empty;
            m_lblType6.Visible = false;
            m_colType6.Visible = false;
            m_lblType7.Text = String.Empty;
            m_lblType7.Visible = false;
            m_colType7.Visible = false;
            m_lblType8.Text = String.Empty;
            m_lblType8.Visible = false;
            m_colType8.Visible = false;
            m_lblType9.Text = String.Empty;
            m_lblType9.Visible = false;
            m_colType9.Visible = false;
        }

    }
}

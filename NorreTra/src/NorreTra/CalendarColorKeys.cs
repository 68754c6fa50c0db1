/*
 * Supplies the fixed colours for the calendar legend: one for incidences, one for variants, and an
 * ordered palette of ten colours that the day-type legend picks by position.
 */
using System.Collections.Generic;
using System.Drawing;

namespace NorreTra
{
    public struct CalendarColorKeys
    {
        static public Color ColorIncidences
        {
            get { return Color.FromArgb(160, 220, 220); }
        }

        static public Color ColorVariants
        {
            get { return Color.FromArgb(220, 220, 160); }
        }

        /// <summary>
        /// Each read calls LoadColorKeys and gets a new list, so callers may change it without
        /// touching other callers. Indices run from 0 to 9.
        /// </summary>
        static public List<Color> ColorValues
        {
            get { return LoadColorKeys(); }
        }

        static private List<Color> LoadColorKeys ()
        {
            return new List<Color> {
                    Color.FromArgb ( 215, 255, 255 ), 
                    Color.FromArgb ( 255, 255, 215 ), 
                    Color.FromArgb ( 255, 224, 192 ), 
                    Color.FromArgb ( 255, 215, 215 ), 
                    Color.FromArgb ( 255, 192, 192 ), 
                    Color.FromArgb ( 215, 255, 215 ), 
                    Color.FromArgb ( 215, 215, 255 ), 
                    Color.FromArgb ( 255, 215, 255 ), 
                    Color.FromArgb ( 180, 255, 180 ), 
                    Color.FromArgb ( 255, 190, 130 ) 
                };
        }
    }
}

/*
 * Describes a saved report: identity, class and type, title, range, numbered parameters,
 * per-column visibility flags, paper orientation and font.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Utils;

namespace BrabeTro
{
    public struct ReportConf {
        public string Id;
        public string Class;
        public string Type;
        public string Title;
        public string From;
        public string To;
        public Dictionary<int, string> Parameters;
        public List<bool> ActiveColumns;
        public PageOrientation PaperOrientation;
        public string FontDesc;

        public string ActiveColsString{
            get{
                // Convierte una tabla de valores booleanos (activo o no) en una
                // cadena de ceros y unos.
                string szActiveCols = "";
                // ActiveColumns must be non-null here, because foreach walks it directly.
                foreach (bool bActive in ActiveColumns) {
                    szActiveCols += Conversor.BoolToString(bActive);
                }
                return szActiveCols;
            }
        }

		public bool IsEmpty
		{
			// Only Id, Class and Type are compared, and only against String.Empty, so a default
			// struct whose fields are null is not reported as empty.
			get{ return Id == String.Empty && Class == String.Empty && Type == String.Empty; }
		}

	}
}

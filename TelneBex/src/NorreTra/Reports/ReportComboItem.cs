/*
 * A combo-box entry that extends ImageComboItem with a ReportSelectionControl reference, kept in
 * one field and returned unchanged by the property.
 */
using TelneBex;
using DrasaNix;
using Utils;

namespace NorreTra.Reports
    {
    public class ReportComboItem : ImageComboItem
        {
        private ReportSelectionControl m_reportControl;
        public ReportSelectionControl ReportControl
            {
            get { return m_reportControl; }
            set { m_reportControl = value; }
            }

        public ReportComboItem()
            {

            }
        }
    }

/*
 * Button subclass that redeclares the five state styles (normal, over, click, focus, disabled)
 * only to attach designer attributes. Each override forwards straight to the base. The attributes
 * hide the property from the property grid and keep the designer from serializing it, so runtime
 * code sets the styles instead. AutoFormatForm.SetFormat assigns all five for a button that is not
 * inside a toolbar.
 */
#region
using System.ComponentModel;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using XPTable.Editors;
using XPTable.Models;
using DrasaNix.Enums;
using DrasaNix.Properties;
#endregion

namespace DrasaNix
{
    public class LiteButton : Button
    {
        #region Properties
        /// <summary>
        /// The base class holds the value; the getter and setter add no logic of their own.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override StyleButtonProperty StyleClick
        {
            get
            {
                return base.StyleClick;
            }
            set
            {
                base.StyleClick = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override StyleButtonProperty StyleOver
        {
            get
            {
                return base.StyleOver;
            }
            set
            {
                base.StyleOver = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override StyleButtonProperty StyleDisabled
        {
            get
            {
                return base.StyleDisabled;
            }
            set
            {
                base.StyleDisabled = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override StyleButtonProperty StyleFocus
        {
            get
            {
                return base.StyleFocus;
            }
            set
            {
                base.StyleFocus = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override StyleButtonProperty StyleNormal
        {
            get
            {
                return base.StyleNormal;
            }
            set
            {
                base.StyleNormal = value;
            }
        }
        #endregion Properties
    }
}

using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using BD;
using DrasaNix;

namespace NorreTra
{

    partial class CalendarDayKey
    {
        private IContainer components;
        #region Controles del formulario

        internal Label m_lblDayTypes;

        internal Label m_lblVariantKey;

        internal Label m_lblType7;

        internal Label m_lblType6;

        internal Label m_lblType5;

        internal Label m_lblType4;

        internal Label m_lblType3;

        internal Label m_lblType2;

        internal Label m_lblType1;

        internal Label m_lblType0;

        internal Label m_colType9;

        internal Label m_colType8;

        internal Label m_lblEventKey;

        internal Label m_colType7;

        internal Label m_colType6;

        internal Label m_colType5;

        internal Label m_colType2;

        internal Label m_colType4;

        internal Label m_colType3;

        internal Label m_colType1;

        internal Label m_colType0;

        internal Label m_lblVariantColour2;

        internal Label m_lblEventColour1;
        internal Label m_lblType8;
        internal Label m_lblType9;
        private LiteGroup m_gbLegend;
        private Separator separator1;
        #endregion

        #region Código generado por el Diseñador de Windows Forms

        [DebuggerNonUserCode()]
        protected override void Dispose ( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose ();
            }
            base.Dispose ( disposing );
        }

        [DebuggerStepThrough()]
        private void InitializeComponent ()
        {
            var resources = new ComponentResourceManager ( typeof ( CalendarDayKey ) );
            m_gbLegend = new LiteGroup ();
            separator1 = new Separator ();
            m_lblType9 = new Label ();
            m_lblEventColour1 = new Label ();
            m_lblVariantColour2 = new Label ();
            m_lblType5 = new Label ();
            m_colType0 = new Label ();
            m_lblType4 = new Label ();
            m_colType1 = new Label ();
            m_lblType3 = new Label ();
            m_colType3 = new Label ();
            m_lblType2 = new Label ();
            m_colType4 = new Label ();
            m_colType2 = new Label ();
            m_lblType0 = new Label ();
            m_colType5 = new Label ();
            m_colType9 = new Label ();
            m_colType6 = new Label ();
            m_colType8 = new Label ();
            m_colType7 = new Label ();
            m_lblEventKey = new Label ();
            m_lblVariantKey = new Label ();
            m_lblDayTypes = new Label ();
            m_lblType1 = new Label ();
            m_lblType8 = new Label ();
            m_lblType7 = new Label ();
            m_lblType6 = new Label ();
            m_gbLegend.SuspendLayout ();
            SuspendLayout ();
            // 
            // m_gbLegend
            // 
            m_gbLegend.BackColor = Color.Transparent;
            m_gbLegend.BackgroundTexture = null;
            m_gbLegend.Controls.Add ( separator1 );
            m_gbLegend.Controls.Add ( m_lblType9 );
            m_gbLegend.Controls.Add ( m_lblEventColour1 );
            m_gbLegend.Controls.Add ( m_lblVariantColour2 );
            m_gbLegend.Controls.Add ( m_lblType5 );
            m_gbLegend.Controls.Add ( m_colType0 );
            m_gbLegend.Controls.Add ( m_lblType4 );
            m_gbLegend.Controls.Add ( m_colType1 );
            m_gbLegend.Controls.Add ( m_lblType3 );
            m_gbLegend.Controls.Add ( m_colType3 );
            m_gbLegend.Controls.Add ( m_lblType2 );
            m_gbLegend.Controls.Add ( m_colType4 );
            m_gbLegend.Controls.Add ( m_colType2 );
            m_gbLegend.Controls.Add ( m_lblType0 );
            m_gbLegend.Controls.Add ( m_colType5 );
            m_gbLegend.Controls.Add ( m_colType9 );
            m_gbLegend.Controls.Add ( m_colType6 );
            m_gbLegend.Controls.Add ( m_colType8 );
            m_gbLegend.Controls.Add ( m_colType7 );
            m_gbLegend.Controls.Add ( m_lblEventKey );
            m_gbLegend.Controls.Add ( m_lblVariantKey );
            m_gbLegend.Controls.Add ( m_lblDayTypes );
            m_gbLegend.Controls.Add ( m_lblType1 );
            m_gbLegend.Controls.Add ( m_lblType8 );
            m_gbLegend.Controls.Add ( m_lblType7 );
            m_gbLegend.Controls.Add ( m_lblType6 );
            m_gbLegend.Corners.BottomLeft = 3;
            m_gbLegend.Corners.BottomRight = 3;
            m_gbLegend.Corners.TopLeft = 3;
            m_gbLegend.Corners.TopRight = 3;
            resources.ApplyResources ( m_gbLegend, "m_gbLegend" );
            m_gbLegend.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            m_gbLegend.HeaderSize = 16;
            m_gbLegend.Icon = null;
            m_gbLegend.InvalidateStyles = false;
            m_gbLegend.Name = "m_gbLegend";
            m_gbLegend.StyleDisabled.Body.Angle = 90;
            m_gbLegend.StyleDisabled.Body.Color1 = Color.WhiteSmoke;
            m_gbLegend.StyleDisabled.Body.Color2 = Color.Silver;
            m_gbLegend.StyleDisabled.Body.Style = GradientStyle.TopLeft2BottomRight;
            m_gbLegend.StyleDisabled.BorderColor = Color.Gray;
            m_gbLegend.StyleDisabled.BorderWidth = 1;
            m_gbLegend.StyleDisabled.Header.Angle = 90;
            m_gbLegend.StyleDisabled.Header.Color1 = Color.Silver;
            m_gbLegend.StyleDisabled.Header.Color2 = Color.White;
            m_gbLegend.StyleDisabled.Header.Style = GradientStyle.HorizontalCenter;
            m_gbLegend.StyleDisabled.ShowSeparator = true;
            m_gbLegend.StyleDisabled.TextColor = Color.Gray;
            m_gbLegend.StyleNormal.Body.Angle = 90;
            m_gbLegend.StyleNormal.Body.Color1 = Color.FromArgb ( 216, 228, 242 );
            m_gbLegend.StyleNormal.Body.Color2 = Color.FromArgb ( 186, 205, 230 );
            m_gbLegend.StyleNormal.Body.Style = GradientStyle.TopLeft2BottomRight;
            m_gbLegend.StyleNormal.BorderColor = Color.FromArgb ( 62, 106, 170 );
            m_gbLegend.StyleNormal.BorderWidth = 1;
            m_gbLegend.StyleNormal.Header.Angle = 360;
            m_gbLegend.StyleNormal.Header.Color1 = Color.FromArgb ( 157, 183, 209 );
            m_gbLegend.StyleNormal.Header.Color2 = Color.White;
            m_gbLegend.StyleNormal.Header.Style = GradientStyle.HorizontalCenter;
            m_gbLegend.StyleNormal.ShowSeparator = true;
            m_gbLegend.StyleNormal.TextColor = Color.FromArgb ( 35, 70, 125 );
            m_gbLegend.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // separator1
            // 
            resources.ApplyResources ( separator1, "separator1" );
            separator1.Name = "separator1";
            separator1.PointColor = Color.Black;
            separator1.ShadowColor = Color.Black;
            separator1.TileCount = 10;
            // 
            // m_lblType9
            // 
            m_lblType9.ForeColor = Color.Black;
            resources.ApplyResources ( m_lblType9, "m_lblType9" );
            m_lblType9.Name = "m_lblType9";
            // 
            // m_lblEventColour1
            // 
            m_lblEventColour1.BackColor = Color.FromArgb ( 160, 220, 220 );
            m_lblEventColour1.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources ( m_lblEventColour1, "m_lblEventColour1" );
            m_lblEventColour1.Name = "m_lblEventColour1";
            // 
            // m_lblVariantColour2
            // 
            m_lblVariantColour2.BackColor = Color.FromArgb ( 220, 220, 160 );
            m_lblVariantColour2.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources ( m_lblVariantColour2, "m_lblVariantColour2" );
            m_lblVariantColour2.Name = "m_lblVariantColour2";
            // 
            // m_lblType5
            // 
            m_lblType5.ForeColor = Color.Black;
            resources.ApplyResources ( m_lblType5, "m_lblType5" );
            m_lblType5.Name = "m_lblType5";
            // 
            // m_colType0
            // 
            m_colType0.BackColor = Color.FromArgb ( 215, 255, 255 );
            m_colType0.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources ( m_colType0, "m_colType0" );
            m_colType0.Name = "m_colType0";
            // 
            // m_lblType4
            // 
            m_lblType4.ForeColor = Color.Black;
            resources.ApplyResources ( m_lblType4, "m_lblType4" );
            m_lblType4.Name = "m_lblType4";
            // 
            // m_colType1
            // 
            m_colType1.BackColor = Color.FromArgb ( 255, 255, 215 );
            m_colType1.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources ( m_colType1, "m_colType1" );
            m_colType1.Name = "m_colType1";
            // 
            // m_lblType3
            // 
            m_lblType3.ForeColor = Color.Black;
            resources.ApplyResources ( m_lblType3, "m_lblType3" );
            m_lblType3.Name = "m_lblType3";
            // 
            // m_colType3
            // 
            m_colType3.BackColor = Color.FromArgb ( 255, 215, 215 );
            m_colType3.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources ( m_colType3, "m_colType3" );
            m_colType3.Name = "m_colType3";
            // 
            // m_lblType2
            // 
            m_lblType2.ForeColor = Color.Black;
            resources.ApplyResources ( m_lblType2, "m_lblType2" );
            m_lblType2.Name = "m_lblType2";
            // 
            // m_colType4
            // 
            m_colType4.BackColor = Color.FromArgb ( 255, 192, 192 );
            m_colType4.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources ( m_colType4, "m_colType4" );
            m_colType4.Name = "m_colType4";
            // 
            // m_colType2
            // 
            m_colType2.BackColor = Color.FromArgb ( 255, 224, 192 );
            m_colType2.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources ( m_colType2, "m_colType2" );
            m_colType2.Name = "m_colType2";
            // 
            // m_lblType0
            // 
            m_lblType0.ForeColor = Color.Black;
            resources.ApplyResources ( m_lblType0, "m_lblType0" );
            m_lblType0.Name = "m_lblType0";
            // 
            // m_colType5
            // 
            m_colType5.BackColor = Color.FromArgb ( 215, 255, 215 );
            m_colType5.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources ( m_colType5, "m_colType5" );
            m_colType5.Name = "m_colType5";
            // 
            // m_colType9
            // 
            m_colType9.BackColor = Color.FromArgb ( 255, 190, 130 );
            m_colType9.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources ( m_colType9, "m_colType9" );
            m_colType9.Name = "m_colType9";
            // 
            // m_colType6
            // 
            m_colType6.BackColor = Color.FromArgb ( 215, 215, 255 );
            m_colType6.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources ( m_colType6, "m_colType6" );
            m_colType6.Name = "m_colType6";
            // 
            // m_colType8
            // 
            m_colType8.BackColor = Color.FromArgb ( 180, 255, 180 );
            m_colType8.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources ( m_colType8, "m_colType8" );
            m_colType8.Name = "m_colType8";
            // 
            // m_colType7
            // 
            m_colType7.BackColor = Color.FromArgb ( 255, 215, 255 );
            m_colType7.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources ( m_colType7, "m_colType7" );
            m_colType7.Name = "m_colType7";
            // 
            // m_lblEventKey
            // 
            resources.ApplyResources ( m_lblEventKey, "m_lblEventKey" );
            m_lblEventKey.ForeColor = Color.Black;
            m_lblEventKey.Name = "m_lblEventKey";
            // 
            // m_lblVariantKey
            // 
            resources.ApplyResources ( m_lblVariantKey, "m_lblVariantKey" );
            m_lblVariantKey.ForeColor = Color.Black;
            m_lblVariantKey.Name = "m_lblVariantKey";
            // 
            // m_lblDayTypes
            // 
            resources.ApplyResources ( m_lblDayTypes, "m_lblDayTypes" );
            m_lblDayTypes.ForeColor = Color.Black;
            m_lblDayTypes.Name = "m_lblDayTypes";
            // 
            // m_lblType1
            // 
            m_lblType1.ForeColor = Color.Black;
            resources.ApplyResources ( m_lblType1, "m_lblType1" );
            m_lblType1.Name = "m_lblType1";
            // 
            // m_lblType8
            // 
            m_lblType8.ForeColor = Color.Black;
            resources.ApplyResources ( m_lblType8, "m_lblType8" );
            m_lblType8.Name = "m_lblType8";
            // 
            // m_lblType7
            // 
            m_lblType7.ForeColor = Color.Black;
            resources.ApplyResources ( m_lblType7, "m_lblType7" );
            m_lblType7.Name = "m_lblType7";
            // 
            // m_lblType6
            // 
            m_lblType6.ForeColor = Color.Black;
            resources.ApplyResources ( m_lblType6, "m_lblType6" );
            m_lblType6.Name = "m_lblType6";
            // 
            // CalendarDayKey
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            Controls.Add ( m_gbLegend );
            resources.ApplyResources ( this, "$this" );
            Name = "CalendarDayKey";
            m_gbLegend.ResumeLayout ( false );
            m_gbLegend.PerformLayout ();
            ResumeLayout ( false );

        }

        #endregion


    }
}

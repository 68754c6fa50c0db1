/*
 * Draws a vertical column of small square dots, each with a one-pixel shadow along its right and
 * bottom edges, centered in a transparent control that cannot take focus. TileCount sets how many
 * dots there are, and PointColor and ShadowColor set their colors; each of these setters requests
 * a repaint.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace DrasaNix
{
	public class Separator : System.Windows.Forms.Control
	{
		private int _TileCount = 6;
		private Color m_pointColor = Color.Black;
		private Color m_shadowColor = Color.White;

		public Separator()
		{
			SetStyle(ControlStyles.DoubleBuffer,true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			// SupportsTransparentBackColor must be set before BackColor is set to
			// Color.Transparent below, because Windows Forms rejects a transparent back color
			// otherwise.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			
			SetStyle(ControlStyles.Selectable,false);
			// The dots are centered on Width/2 and Height/2, so any resize must repaint the whole
			// control.
			this.ResizeRedraw = true;
			BackColor = Color.Transparent;

			this.TileCount = 6;
		}

		[
			Browsable(true),
			Category("Appearance"), 
			Localizable(false)]
		public int TileCount
		{
			get { return _TileCount;}
			set { 
				_TileCount = value;
				// This calls the hiding Invalidate(Region) overload below, so a control whose
				// Region is null is repainted whole.
				Invalidate(CreateRegion());
			}
		}

		[
			Browsable(true),
			Category("Appearance"), 
			Localizable(false)]
		public Color PointColor
		{
			get { return m_pointColor;}
			set { 
				m_pointColor = value;
				Invalidate();
			}
		}

		[
			Browsable(true),
			Category("Appearance"), 
			Localizable(false)]
		public Color ShadowColor
		{
			get { return m_shadowColor;}
			set { 
				m_shadowColor = value;
				Invalidate();
			}
		}


		/// <summary>
		/// This and the next four overrides are hidden from the property grid and never serialized
		/// by the designer; each value still passes straight to the base control.
		/// </summary>
		[Bindable(false)]
		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),]
		public override Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value;}
		}

		[Bindable(false)]
		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),]
		public override Image BackgroundImage
		{
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}
	
		[Bindable(false)]
		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),]
		public override RightToLeft RightToLeft
		{
			get { return base.RightToLeft; }
			set { base.RightToLeft = value; }
		}

		[Bindable(false)]
		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),]
		public override System.Windows.Forms.ContextMenu ContextMenu
		{
			get { return base.ContextMenu; }
			set { base.ContextMenu = value; }
		}

		[Bindable(false)]
		[Browsable(false)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),]
		public override bool AllowDrop
		{
			get { return base.AllowDrop; }
			set { base.AllowDrop = value; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics.Optimize(e);

			Brush B = new SolidBrush(m_pointColor);
			Pen P = new Pen(m_shadowColor);

			// The first dot's top is set so the column, TileCount*4 pixels tall (a 2-pixel dot
			// plus a 2-pixel gap each), is centered. For example, Height 30 and TileCount 6 give
			// 15 - 12 + 1 = 4, so dots sit at Y 4, 8, 12, 16, 20 and 24.
			int Y = this.Height / 2 - (this.TileCount * 4)/2 +1;

			for (int i = 0; i < this.TileCount; i++)
			{
				// The left edge of the 2-pixel dot, so it straddles the center; Width 10 gives X
				// 4, covering pixels 4 and 5.
				int X = this.Width / 2 -1;
				int Yp = Y + (i*4);

				// Punto
				e.Graphics.FillRectangle(B, X, Yp, 2, 2);
				// Sombra
				GraphicsPath P2 = new GraphicsPath();
				// The two segments join into one figure: a stroke just right of the dot and a
				// stroke under it, drawn with the shadow pen.
				P2.AddLine(X+2, Yp+1, X+2, Yp+2);
				P2.AddLine(X+1, Yp+2, X+1, Yp+2);
				e.Graphics.DrawPath(P, P2);
			}
			B.Dispose();
		}

		private Region CreateRegion()
		{
			return Region;
		}

		/// <summary>
		/// A control without a Region is repainted whole, as Windows Forms on .NET does; Mono's
		/// Invalidate(Region) does not take null.
		/// </summary>
		public new void Invalidate(Region region)
		{
			if (region == null) base.Invalidate();
			else base.Invalidate(region);
		}
	}
}

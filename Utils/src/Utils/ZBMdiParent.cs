/*
 * A form base that paints Fondo.jpg from the application folder over its client area. On top of
 * the image it draws a title whose text and colour come from the Background section of Data.ini. A
 * semi-transparent red DEMO follows when the licence is a demo. Red, Green and Blue only serve as
 * colour defaults when those ini keys are absent. Turning IsMdiContainer on finds the MdiClient
 * control and enables double buffering on it. It also hooks the control's Paint to the same
 * drawing, so the background shows behind child windows.
 */
using CommonData.Licences;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;


namespace Utils
{
	/// <summary>
	/// Visualización padre MDI
	/// </summary>
	public class ZBMdiParent : Form
	{
		int _red;
		int _green;
		int _blue;

		protected override void OnPaint(PaintEventArgs e)
		{
			PaintBackground(e.Graphics);
		}

		private void MdiClient_Paint(object sender, PaintEventArgs e)
		{
			PaintBackground(e.Graphics);
		}

		private void PaintBackground(Graphics g)
		{
			// Without the image nothing is drawn at all, not even the title or DEMO mark.
			if (!System.IO.File.Exists(IniFiles.AppPath + "Fondo.jpg"))
				return;

			Rectangle r = ClientRectangle;
			// Grows each side by 2 pixels so the stretched image reaches past the client edges.
			r.Inflate(2, 2);
			Image image = Image.FromFile(IniFiles.AppPath + "Fondo.jpg");
			g.DrawImage(image, r);
			image.Dispose();



			string iniFile = IniFiles.AppPath + "Data.ini";

			string texto = IniFiles.ReadKey(iniFile, "Background", "Web", "vendor.example");
			// Color.FromArgb throws if a component ends up outside 0 to 255.
			int r2 = Conversor.StringToInt(IniFiles.ReadKey(iniFile, "Background", "TitleColorR", _red.ToString()));
			int g2 = Conversor.StringToInt(IniFiles.ReadKey(iniFile, "Background", "TitleColorG", _green.ToString()));
			int b2 = Conversor.StringToInt(IniFiles.ReadKey(iniFile, "Background", "TitleColorB", _blue.ToString()));

			g.DrawString(texto, new Font("Arial", 56, FontStyle.Bold), new SolidBrush(Color.FromArgb(r2, g2, b2)), 10, 0);

			if (Licences.CurrentApp.IsDemo)
				g.DrawString("DEMO", new Font("Arial", 28, FontStyle.Bold), new SolidBrush(Color.FromArgb(100, 255, 0, 0)), 20, 70);
		}

		/// <summary>
		/// Hides the base property so setting it also hooks the MdiClient painting; the designer
		/// treats false as its default.
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public new bool IsMdiContainer
		{
			get { return base.IsMdiContainer; }
			set
			{
				base.IsMdiContainer = value;

				if (value)
				{
					// Buscar MdiClient control y suscribirse a un evento Paint
					for (int i = 0; i < this.Controls.Count; i++)
						if (this.Controls[i] as MdiClient != null)
						{
							// Activar el estilo DoubleBuffer
							ControlStyles styles = ControlStyles.DoubleBuffer;

							// SetStyle is not public on MdiClient, so it is reached through
							// reflection; a SecurityException is swallowed so the Paint hook is
							// still attached.
							try
							{
								// Activar el estilo DoubleBuffer.
								typeof(MdiClient).InvokeMember(
									"SetStyle",
								   BindingFlags.InvokeMethod | BindingFlags.NonPublic | BindingFlags.Instance,
								   null,
								   this.Controls[i],
								   new object[] { styles, true });
							}
							catch (System.Security.SecurityException)
							{ }

							this.Controls[i].Paint += new PaintEventHandler(this.MdiClient_Paint);
							// Only the first MdiClient found is hooked.
							break;
						}
				}
			}
		}

		public int Red
		{
			get { return _red; }
			set
			{
				_red = value;
			}
		}

		public int Green
		{
			get { return _green; }
			set
			{
				_green = value;
			}
		}

		public int Blue
		{
			get { return _blue; }
			set
			{
				_blue = value;
			}
		}

	}
}

/*
 * Draws the motor's ports: each side whose Show flag is set gets a bar running from that edge of
 * the control's rectangle to its centre, shaded from white to the port colour. Every setter goes
 * through SubClassBase.SetProperty, which records a default only while the owning control sets its
 * defaults and repaints the owner only on a real change. Draw is reached through IMotorPort, and
 * DrawPort fills one bar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using Solvonex.Design;
using Solvonex.Interfaces;
using Solvonex.Types;

namespace Solvonex.Classes
{
	/// <summary>
	/// Contains the properties that control the appearance for the motor's ports.
	/// </summary>
	[Description("Contains the properties that control the appearance for the motor's ports.")]
	public class MotorPort : SubClassBase, IMotorPort
	{
		private bool m_ShowLeft;
		private bool m_ShowRight;
		private bool m_ShowTop;
		private bool m_ShowBottom;
		private MotorPortStyle m_Style;

		/// <summary>
		/// Initializes a new instance of the <see cref="MotorPort"/> class.
		/// </summary>
		public MotorPort()
		{
			// Ends the part's own creation before any property is set, so no default is recorded
			// here; only an owning control's SetDefaults can record them.
			DoCreate();
		}

		protected override PlugInStandard GetPlugIn()
		{
			return new PlugInStandard();
		}

		protected override string GetPlugInTitle()
		{
			return "Motor Port";
		}

		[Description("Specifies if the left port will be shown.")]
		public bool ShowLeft
		{
			get{return m_ShowLeft;}
			set{SetProperty(ref m_ShowLeft, value, "ShowLeft");}
		}

		[Description("Specifies if the right port will be shown.")]
		public bool ShowRight
		{
			get{return m_ShowRight;}
			set{SetProperty(ref m_ShowRight, value, "ShowRight");}
		}

		[Description("Specifies if the top port will be shown.")]
		public bool ShowTop
		{
			get{return m_ShowTop;}
			set{SetProperty(ref m_ShowTop, value, "ShowTop");}
		}

		[Description("Specifies if the bottom port will be shown.")]
		public bool ShowBottom
		{
			get{return m_ShowBottom;}
			set{SetProperty(ref m_ShowBottom, value, "ShowBottom");}
		}

		/// <summary>
		/// Publishes the base's protected Color so a property grid shows it; the setter still
		/// records and reports the change under the name "Color".
		/// </summary>
		[Description("Specifies the colour of the ports.")]
		public new Color Color
		{
			get{return base.Color;}
			set{base.Color = value;}
		}

		[Description("Specifies the MotorPort style.")]
		public MotorPortStyle Style
		{
			get{return m_Style;}
			set{SetProperty(ref m_Style, value, "Style");}
		}

		/// <summary>
		/// Paints a port from each shown side to the centre, shaded as a gradient across it.
		/// </summary>
		void IMotorPort.Draw(PaintArgs p, iRectangle r)
		{
			// The bar thickness is 30% of the shorter side: for 80 x 80 it is 24, so the left port
			// is the rectangle (0, 28, 40, 24).
			int size = Math.Min(r.Width, r.Height) * 3 / 10;
			// An empty colour falls back to Silver when drawn, without changing the stored value.
			Color color = Color.IsEmpty ? Color.Silver : Color;

			// The four flags are independent, and each bar ends at the centre, so opposite ports
			// meet there.
			if (ShowLeft)
				DrawPort(p, new Rectangle(r.Left, r.CenterY - size / 2, r.CenterX - r.Left, size), color, 90);
			if (ShowRight)
				DrawPort(p, new Rectangle(r.CenterX, r.CenterY - size / 2, r.Right - r.CenterX, size), color, 90);
			if (ShowTop)
				DrawPort(p, new Rectangle(r.CenterX - size / 2, r.Top, size, r.CenterY - r.Top), color, 0);
			if (ShowBottom)
				DrawPort(p, new Rectangle(r.CenterX - size / 2, r.CenterY, size, r.Bottom - r.CenterY), color, 0);
		}

		/// <summary>
		/// Angle 90 shades a horizontal bar from top to bottom, and 0 shades a vertical bar from
		/// left to right. Each port rectangle must have nonzero width and height, because
		/// LinearGradientBrush rejects an empty rectangle.
		/// </summary>
		private static void DrawPort(PaintArgs p, Rectangle port, Color color, float angle)
		{
			using (Brush brush = new LinearGradientBrush(port, Color.White, color, angle))
				p.Graphics.FillRectangle(brush, port);
		}
	}
}

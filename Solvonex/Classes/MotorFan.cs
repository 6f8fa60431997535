using System;
using System.ComponentModel;
using System.Drawing;

using Solvonex.Design;
using Solvonex.Interfaces;
using Solvonex.Types;

namespace Solvonex.Classes
{
	/// <summary>
	/// Contains the properties that control the appearance for the motor's fan.
	/// </summary>
	[Description("Contains the properties that control the appearance for the motor's fan.")]
	public class MotorFan : SubClassBase, IMotorFan
	{
		private const int Blades = 3;
		private Color m_BezelColor;

		/// <summary>
		/// Initializes a new instance of the <see cref="MotorFan"/> class.
		/// </summary>
		public MotorFan()
		{
			DoCreate();
		}

		protected override PlugInStandard GetPlugIn()
		{
			return new PlugInStandard();
		}

		protected override string GetPlugInTitle()
		{
			return "Motor Fan";
		}

		[Description("Specifies the colour of the fan's bezel and blades.")]
		public Color BezelColor
		{
			get{return m_BezelColor;}
			set{SetProperty(ref m_BezelColor, value, "BezelColor");}
		}

		/// <summary>
		/// Paints a round fan in the centre: a bezel ring, and blades turned by the animation's
		/// frame, one frame a step of the angle between two blades.
		/// </summary>
		void IMotorFan.Draw(PaintArgs p, iRectangle r, Animation animation)
		{
			int radius = Math.Min(r.Width, r.Height) * 3 / 10;
			Rectangle bezel = new Rectangle(r.CenterX - radius, r.CenterY - radius, radius * 2, radius * 2);
			Rectangle face = Rectangle.Inflate(bezel, -radius / 5, -radius / 5);
			float turn = 360f / Blades * animation.Frame / Math.Max(1, ((IAnimation)animation).FrameCount);

			using (Brush brush = new SolidBrush(BezelColor.IsEmpty ? Color.Gray : BezelColor))
			{
				p.Graphics.FillEllipse(brush, bezel);
				p.Graphics.FillEllipse(Brushes.White, face);
				for (int blade = 0; blade < Blades; blade++)
					p.Graphics.FillPie(brush, face, turn + blade * 360f / Blades, 40);
			}
		}
	}
}

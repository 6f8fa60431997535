using System;
using System.Drawing;

using Solvonex.Types;

namespace Solvonex.Classes
{
	public partial class MotorBase
	{
		/// <summary>
		/// Paints the feet under the motor, two legs on a plate, while Visible.
		/// </summary>
		private void Draw(PaintArgs p, iRectangle r)
		{
			if (!Visible)
				return;

			int size = Math.Min(r.Width, r.Height) * 3 / 10;
			using (Brush brush = new SolidBrush(Color.IsEmpty ? Color.DimGray : Color))
			{
				p.Graphics.FillRectangle(brush, r.CenterX - size, r.CenterY, size / 2, r.Bottom - r.CenterY);
				p.Graphics.FillRectangle(brush, r.CenterX + size / 2, r.CenterY, size / 2, r.Bottom - r.CenterY);
				p.Graphics.FillRectangle(brush, r.CenterX - size * 3 / 2, r.Bottom - size / 4, size * 3, size / 4);
			}
		}
	}
}

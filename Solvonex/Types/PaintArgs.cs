using System.Drawing;

namespace Solvonex.Types
{
	/// <summary>
	/// The Graphics and the rectangle that a control paints into.
	/// </summary>
	public class PaintArgs
	{
		private Graphics m_Graphics;
		private Rectangle m_DrawRectangle;

		/// <summary>
		/// Initializes a new instance of the <see cref="PaintArgs"/> class.
		/// </summary>
		public PaintArgs(Graphics graphics, Rectangle drawRectangle)
		{
			m_Graphics = graphics;
			m_DrawRectangle = drawRectangle;
		}

		public Graphics Graphics{get{return m_Graphics;}}
		public Rectangle DrawRectangle{get{return m_DrawRectangle;}}
	}
}

using System.Drawing;

namespace Solvonex.Types
{
	/// <summary>
	/// The rectangle that a control's parts draw into, with its edges and centre.
	/// </summary>
	public class iRectangle
	{
		private Rectangle m_Rectangle;

		/// <summary>
		/// Initializes a new instance of the <see cref="iRectangle"/> class from a rectangle.
		/// </summary>
		public iRectangle(Rectangle rectangle)
		{
			m_Rectangle = rectangle;
		}

		public int Left{get{return m_Rectangle.Left;}}
		public int Top{get{return m_Rectangle.Top;}}
		public int Right{get{return m_Rectangle.Right;}}
		public int Bottom{get{return m_Rectangle.Bottom;}}
		public int Width{get{return m_Rectangle.Width;}}
		public int Height{get{return m_Rectangle.Height;}}
		public int CenterX{get{return m_Rectangle.Left + m_Rectangle.Width / 2;}}
		public int CenterY{get{return m_Rectangle.Top + m_Rectangle.Height / 2;}}
	}
}

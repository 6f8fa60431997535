using Solvonex.Types;

namespace Solvonex.Interfaces
{
	/// <summary>
	/// Draws a motor's ports into the control's rectangle.
	/// </summary>
	public interface IMotorPort
	{
		void Draw(PaintArgs p, iRectangle r);
	}
}

using Solvonex.Types;

namespace Solvonex.Interfaces
{
	/// <summary>
	/// Draws a motor's base into the control's rectangle.
	/// </summary>
	public interface IMotorBase
	{
		void Draw(PaintArgs p, iRectangle r);
	}
}

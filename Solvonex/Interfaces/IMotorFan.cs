using Solvonex.Classes;
using Solvonex.Types;

namespace Solvonex.Interfaces
{
	/// <summary>
	/// Draws a motor's fan into the control's rectangle, turned to the animation's frame.
	/// </summary>
	public interface IMotorFan
	{
		void Draw(PaintArgs p, iRectangle r, Animation animation);
	}
}

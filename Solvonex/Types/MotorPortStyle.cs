namespace Solvonex.Types
{
	/// <summary>
	/// The shading of a motor's ports.
	/// </summary>
	public enum MotorPortStyle
	{
		Gradient,
	}
}

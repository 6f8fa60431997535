namespace Solvonex.Types
{
	/// <summary>
	/// The shape of a motor's base.
	/// </summary>
	public enum MotorBaseStyle
	{
		Feet,
	}
}

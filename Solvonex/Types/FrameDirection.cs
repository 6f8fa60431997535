namespace Solvonex.Types
{
	/// <summary>
	/// The order in which an animation steps through its frames.
	/// </summary>
	public enum FrameDirection
	{
		Forward,
	}
}

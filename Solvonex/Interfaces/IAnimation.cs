namespace Solvonex.Interfaces
{
	/// <summary>
	/// The number of frames that an animation steps through.
	/// </summary>
	public interface IAnimation
	{
		int FrameCount { get; set; }
	}
}

namespace Solvonex.ToolboxBitmaps
{
	/// <summary>
	/// Anchors the toolbox bitmaps, which are embedded under this namespace.
	/// </summary>
	public class Access
	{
	}
}

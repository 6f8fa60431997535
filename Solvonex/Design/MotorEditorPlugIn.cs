namespace Solvonex.Design
{
	/// <summary>
	/// The design-time editor page of the Motor.
	/// </summary>
	public class MotorEditorPlugIn : PlugInStandard
	{
	}
}

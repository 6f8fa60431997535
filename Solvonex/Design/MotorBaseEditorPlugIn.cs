namespace Solvonex.Design
{
	/// <summary>
	/// The design-time editor page of the MotorBase.
	/// </summary>
	public class MotorBaseEditorPlugIn : PlugInStandard
	{
	}
}

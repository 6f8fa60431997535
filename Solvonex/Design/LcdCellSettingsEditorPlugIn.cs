namespace Solvonex.Design
{
	/// <summary>
	/// The design-time editor page of the LcdCellSettings.
	/// </summary>
	public class LcdCellSettingsEditorPlugIn : PlugInStandard
	{
	}
}

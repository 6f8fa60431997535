using System;
using System.ComponentModel;
using System.Drawing.Design;

using Solvonex.Classes;

namespace Solvonex.Drawing.Design
{
	/// <summary>
	/// Opens a part's editor dialog from its property in a property grid.
	/// </summary>
	public class PlugInEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			((SubClassBase)value).ShowPlugIn();
			return value;
		}
	}
}

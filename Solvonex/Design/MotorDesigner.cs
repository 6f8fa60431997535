using System;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

using Solvonex.Classes;

namespace Solvonex.Design
{
	/// <summary>
	/// The Motor's designer: its verb opens the control's editor dialog.
	/// </summary>
	public class MotorDesigner : ControlDesigner
	{
		public override DesignerVerbCollection Verbs
		{
			get{return new DesignerVerbCollection(new DesignerVerb[] {new DesignerVerb("Edit...", new EventHandler(EditClick))});}
		}

		private void EditClick(object sender, EventArgs e)
		{
			((ControlBase)Control).ShowPlugIn();
		}
	}
}

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Solvonex.Design;
using Solvonex.Types;

namespace Solvonex.Classes
{
	/// <summary>
	/// The base of the instrumentation controls: creates their parts, has the parts record their
	/// defaults, and paints through DoPaint.
	/// </summary>
	public abstract class ControlBase : Control
	{
		/// <summary>
		/// The licence that the control was granted, disposed with the control.
		/// </summary>
		protected License m_License;
		internal bool m_SettingDefaults;

		/// <summary>
		/// Supplies the design-time editor for the control. GetPlugInTitle gives its caption.
		/// </summary>
		protected abstract PlugInStandard GetPlugIn();

		protected abstract string GetPlugInTitle();

		protected abstract Size GetDefaultSize();

		/// <summary>
		/// Performs the drawing of the control.
		/// </summary>
		protected abstract void DoPaint(PaintArgs p);

		/// <summary>
		/// Creates the parts, then sets the defaults while the parts record them, then takes the
		/// default size.
		/// </summary>
		protected void DoCreate()
		{
			CreateObjects();
			m_SettingDefaults = true;
			SetDefaults();
			m_SettingDefaults = false;
			Size = GetDefaultSize();
		}

		protected virtual void CreateObjects()
		{
		}

		protected virtual void SetDefaults()
		{
		}

		/// <summary>
		/// Makes this control the owner of the part, which repaints it on a change.
		/// </summary>
		protected void AddSubClass(SubClassBase subClass)
		{
			subClass.m_Owner = this;
		}

		internal void ShowPlugIn()
		{
			GetPlugIn().ShowDialog(this, GetPlugInTitle());
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			DoPaint(new PaintArgs(e.Graphics, ClientRectangle));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_License != null)
			{
				m_License.Dispose();
				m_License = null;
			}
			base.Dispose(disposing);
		}
	}
}

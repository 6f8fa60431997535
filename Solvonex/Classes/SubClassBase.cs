using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using Solvonex.Design;

namespace Solvonex.Classes
{
	/// <summary>
	/// The base of a control's parts: keeps the record of their default values, tells the owning
	/// control of a change, and supplies the design-time editor.
	/// </summary>
	[Editor(typeof(Solvonex.Drawing.Design.PlugInEditor), typeof(UITypeEditor))]
	public abstract class SubClassBase
	{
		internal ControlBase m_Owner;
		private bool m_Creating = true;
		private Dictionary<string, object> m_Defaults = new Dictionary<string, object>();
		private Color m_Color;
		private bool m_VisibleInternal;

		/// <summary>
		/// Supplies the design-time editor for the part. GetPlugInTitle gives its caption.
		/// </summary>
		protected abstract PlugInStandard GetPlugIn();

		protected abstract string GetPlugInTitle();

		/// <summary>
		/// Ends the part's own creation. Until then every value set is recorded as its default;
		/// after it, only the owning control's SetDefaults records them.
		/// </summary>
		protected void DoCreate()
		{
			m_Creating = false;
		}

		/// <summary>
		/// Records value as the default of the property while defaults are being set.
		/// </summary>
		protected void PropertyUpdateDefault(string name, object value)
		{
			if (m_Creating || (m_Owner != null && m_Owner.m_SettingDefaults))
				m_Defaults[name] = value;
		}

		/// <summary>
		/// True when the property differs from its recorded default, or none is recorded.
		/// </summary>
		protected bool PropertyShouldSerialize(string name)
		{
			object value;
			return !m_Defaults.TryGetValue(name, out value) || !Equals(value, TypeDescriptor.GetProperties(this)[name].GetValue(this));
		}

		/// <summary>
		/// Sets the property back to its recorded default.
		/// </summary>
		protected void PropertyReset(string name)
		{
			object value;
			if (m_Defaults.TryGetValue(name, out value))
				TypeDescriptor.GetProperties(this)[name].SetValue(this, value);
		}

		/// <summary>
		/// True when any property with a recorded default should be serialized.
		/// </summary>
		public bool ShouldSerialize()
		{
			foreach (string name in m_Defaults.Keys)
				if (PropertyShouldSerialize(name))
					return true;
			return false;
		}

		/// <summary>
		/// Sets every property with a recorded default back to it.
		/// </summary>
		public void ResetToDefault()
		{
			foreach (string name in new List<string>(m_Defaults.Keys))
				PropertyReset(name);
		}

		/// <summary>
		/// Tells the owning control of a change, which repaints it.
		/// </summary>
		protected void DoPropertyChange(object sender, string name)
		{
			if (m_Owner != null)
				m_Owner.Invalidate();
		}

		/// <summary>
		/// Records the default, then stores the value and raises a change only on a real change.
		/// </summary>
		protected void SetProperty<T>(ref T field, T value, string name)
		{
			PropertyUpdateDefault(name, value);
			if (!Equals(field, value))
			{
				field = value;
				DoPropertyChange(this, name);
			}
		}

		internal void ShowPlugIn()
		{
			GetPlugIn().ShowDialog(this, GetPlugInTitle());
		}

		/// <summary>
		/// The part's colour, recorded and reported as "Color"; a part publishes it.
		/// </summary>
		protected Color Color
		{
			get{return m_Color;}
			set{SetProperty(ref m_Color, value, "Color");}
		}

		/// <summary>
		/// Whether the part is shown, recorded and reported as "Visible"; a part publishes it.
		/// </summary>
		protected bool VisibleInternal
		{
			get{return m_VisibleInternal;}
			set{SetProperty(ref m_VisibleInternal, value, "Visible");}
		}
	}
}

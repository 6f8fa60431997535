using System.Drawing;
using System.ComponentModel;

using Solvonex.Types;
using Solvonex.Classes;
using Solvonex.Design;

namespace Solvonex.Classes
{
	/// <summary>
	/// Contains the properties that control the appearance for the MotorBase.
	/// </summary>
	[DefaultProperty("Margin")]
	[Description("Contains the properties that control the appearance for the MotorBase.")]
	public partial class MotorBase : SubClassBase, Solvonex.Interfaces.IMotorBase
	{
		protected override PlugInStandard GetPlugIn()
		{
			return new MotorBaseEditorPlugIn();
		}

		protected override string GetPlugInTitle()
		{
			return "Motor Base";
		}

		void Solvonex.Interfaces.IMotorBase.Draw(PaintArgs p, iRectangle r)
		{
			Draw(p, r);
		}
		
		private MotorBaseStyle m_Style;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MotorBase"/> class.
		/// </summary>			
		public MotorBase()
		{
			DoCreate();
		}

		private bool ShouldSerializeColor()
		{
			// The designer finds this method by name for the Color property and asks the stored
			// default whether the value needs saving.
			return PropertyShouldSerialize("Color");
		}
		
		private void ResetColor()
		{
			PropertyReset("Color");
		}

		/// <summary>
		/// Specifies the MotorBase style.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("Specifies the MotorBase style.")]
		public Color Color
		{
			get{return base.Color;}
			// The value is held by the base class, so this property only republishes it with its
			// own description and refresh attribute.
			set{base.Color = value;}
		}
		
		private bool ShouldSerializeStyle()
		{
			return PropertyShouldSerialize("Style");
		}
		
		private void ResetStyle()
		{
			PropertyReset("Style");
		}

		/// <summary>
		/// Specifies the MotorBase style.
		/// </summary>
		[Description("Specifies the MotorBase style.")]
		public MotorBaseStyle Style
		{
			get{return m_Style;}
			set
			{
				// The default record is updated before the equality check, so a value equal to the
				// current one still passes through PropertyUpdateDefault.
				PropertyUpdateDefault("Style", value);
				
				// A change is raised only when the style actually differs, so setting the same
				// value again does not trigger a repaint.
				if (Style != value)
				{
					m_Style = value;
					DoPropertyChange(this, "Style");
				}
			}
		}
		
		private bool ShouldSerializeVisible()
		{
			return PropertyShouldSerialize("Visible");
		}
		
		private void ResetVisible()
		{
			PropertyReset("Visible");
		}
		
		/// <summary>
		/// Specifies if the motor base will be shown.
		/// </summary>
		[Description("Specifies if the motor base will be shown.")]
		public bool Visible
		{
			// The visible flag is kept by the base class, and this property exposes it under the
			// Visible name.
			get{return VisibleInternal;}
			set{VisibleInternal = value;}
		}
	}
}

using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;


using Solvonex.Classes;
using Solvonex.Interfaces;
using Solvonex.Types;
using Solvonex.Design;



namespace Solvonex.Instrumentation.Professional
{
	/// <summary>
	/// Defines the motor control.  The motor displays the motor rotating, fail and alarm.
	/// </summary>
	/// <seealso cref="Solvonex.Classes.ControlBase"/>
	[DesignerAttribute(typeof(MotorDesigner))]
	[DefaultProperty("Name")]
	[DesignerCategory("code")]
	[ToolboxBitmap(typeof(ToolboxBitmaps.Access),"Motor.bmp")]
	[DefaultEvent("Click")]
	[Description("Motor")]
	[LicenseProvider(typeof(SolvonexLicenseProviderPro))]
	public class Motor : ControlBase
	{
		protected override PlugInStandard GetPlugIn()
		{
			return new MotorEditorPlugIn();
		}

		protected override string GetPlugInTitle()
		{
			return "Motor";
		}
			
		private MotorPort m_Port;
		private MotorFan m_Fan;
		private MotorBase m_Base;
		private Animation m_Animation;

		/// <summary>
		/// Initializes a new instance of the <see cref="Solvonex.Instrumentation.Professional.Motor"/> class.
		/// </summary>
		public Motor()
		{
			// The licence is checked before any part is built, so an unlicensed use fails before
			// DoCreate allocates the port, fan, base or animation.
			m_License = LicenseManager.Validate(typeof(Motor), this);
			DoCreate();
		}
		
		/// <summary>
		/// Finalizes (destructor) the <see cref="Solvonex.Instrumentation.Professional.Motor"/> object.
		/// </summary>
		~Motor()
		{
			// The finalizer releases only unmanaged resources: the parts may already be finalized
			// and the control must not be torn down off the UI thread.
			Dispose(false);
		}
		
		/// <summary>
		/// Releases the resources used by the <see cref="Solvonex.Instrumentation.Professional.Motor"/> object.
		/// </summary>
		/// <param name="disposing">
		/// <para type="description">A value indicating if the releasing managed and unmanaged resources should be released or just the unmanaged resources.</para>
		/// <list type="bullet">
		/// <item>true - release both managed and unmanaged resources</item>
		/// <item>false - release only unmanaged resources</item>
		/// </list>
		/// </param>
		/// <remarks>If this method is invoked with the disposing parameter set to true, both managed and unmanaged resources will be released.  
		/// If this method is invoked with the disposing parameter set to false, only unmanaged resources will be released.</remarks>
		protected override void Dispose(bool disposing)
		{
			// The animation is managed, so only an explicit Dispose releases it; setting the field
			// to null makes a second call skip this block.
			if (disposing && m_Animation != null)
			{
				m_Animation.Dispose();
				m_Animation = null;
			}
			
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the objects to be used.
		/// </summary>
		protected override void CreateObjects()
		{
			m_Port = new MotorPort();
			// Each part is registered through its property getter, so the field must be assigned
			// on the line before or a null is registered.
			AddSubClass(Port);
			
			m_Fan = new MotorFan();
			AddSubClass(Fan);

			m_Base = new MotorBase();
			AddSubClass(Base);
			
			m_Animation = new Animation();
			AddSubClass(Animation);
			((IAnimation)Animation).FrameCount = 3;
		}

		/// <summary>
		/// Sets the default property values.
		/// </summary>
		protected override void SetDefaults()
		{
			base.SetDefaults();
			
			// With an interval of 100 ms and three frames, one full fan cycle takes 300 ms once
			// the animation is switched on.
			Animation.Interval = 100;
			// The animation starts switched off, so a new motor shows a still fan until On is set.
			Animation.On = false;
			Animation.Direction = FrameDirection.Forward;
			
			Port.ShowLeft = true;
			Port.ShowRight = true;
			Port.ShowTop = false;
			Port.ShowBottom = false;
			// An empty colour is the default for the ports, fan bezel and base.
			Port.Color = Color.Empty;
			Port.Style = MotorPortStyle.Gradient;
			
			Fan.BezelColor = Color.Empty;
			
			Base.Color = Color.Empty;
			Base.Visible = true;
			Base.Style = MotorBaseStyle.Feet;
		}

		/// <summary>
		/// Gets the default size for the control.
		/// </summary>
		/// <returns>Size value.</returns>
		protected override System.Drawing.Size GetDefaultSize()
		{
			return new Size(80, 80);
		}
		
		/// <summary>
		/// The designer finds these private ShouldSerialize and Reset methods by name, so renaming
		/// a property without renaming its pair breaks saving and resetting in the designer.
		/// </summary>
		private bool ShouldSerializeBase()
		{
			return Base.ShouldSerialize();
		}
		
		private void ResetBase()
		{
			Base.ResetToDefault();
		}
		
		/// <summary>
		/// Contains the MotorBase properties.		
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Contains the properties for the motor's base.")]
		[Category("Solvonex")]
		public MotorBase Base
		{
			get{return m_Base;}
		}
		
		private bool ShouldSerializeAnimation()
		{
			return Animation.ShouldSerialize();
		}
		
		private void ResetAnimation()
		{
			Animation.ResetToDefault();
		}
		
		/// <summary>
		/// Contains the Animation properties.		
		/// </summary>
		[Description("Contains the properties for the motor's animation.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Solvonex")]
		public Solvonex.Classes.Animation Animation
		{
			get{return m_Animation;}
		}
		
		private bool ShouldSerializePort()
		{
			return Port.ShouldSerialize();
		}
		
		private void ResetPort()
		{
			Port.ResetToDefault();
		}
		
		/// <summary>
		/// Contains the MotorPort properties.		
		/// </summary>
		[Category("Solvonex")]
		[Description("Contains the properties for the motor's ports.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MotorPort Port
		{
			get{return m_Port;}
		}
		
		private bool ShouldSerializeFan()
		{
			return Fan.ShouldSerialize();
		}
		
		private void ResetFan()
		{
			Fan.ResetToDefault();
		}
		
		/// <summary>
		/// Contains the MotorFan properties.		
		/// </summary>
		[Category("Solvonex")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Contains the properties for the motor's fan. ")]
		public MotorFan Fan
		{
			get{return m_Fan;}
		}

		/// <summary>
		/// Performs the drawing of the control.
		/// </summary>
		/// <param name="p">Paint arguments.</param>
		protected override void DoPaint(PaintArgs p)
		{
			// The base is drawn first, then the ports, then the fan, so each later part paints
			// over the earlier ones; all three share one rectangle.
			iRectangle r = new iRectangle(p.DrawRectangle);
			
			((IMotorBase)Base).Draw(p, r);
			((IMotorPort)Port).Draw(p, r);
			((IMotorFan)Fan).Draw(p, r, Animation);
		}
	}
}

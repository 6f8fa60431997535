using System;
using System.ComponentModel;
using System.Windows.Forms;

using Solvonex.Design;
using Solvonex.Interfaces;
using Solvonex.Types;

namespace Solvonex.Classes
{
	/// <summary>
	/// Steps a frame through FrameCount frames every Interval milliseconds while On, and has the
	/// owner repaint at each step.
	/// </summary>
	[Description("Contains the properties that control an animation.")]
	public class Animation : SubClassBase, IAnimation
	{
		private Timer m_Timer = new Timer();
		private int m_FrameCount;
		private int m_Frame;
		private int m_Interval;
		private bool m_On;
		private FrameDirection m_Direction;

		/// <summary>
		/// Initializes a new instance of the <see cref="Animation"/> class.
		/// </summary>
		public Animation()
		{
			m_Timer.Tick += new EventHandler(TimerTick);
			DoCreate();
		}

		protected override PlugInStandard GetPlugIn()
		{
			return new PlugInStandard();
		}

		protected override string GetPlugInTitle()
		{
			return "Animation";
		}

		int IAnimation.FrameCount
		{
			get{return m_FrameCount;}
			set{m_FrameCount = value;}
		}

		/// <summary>
		/// The frame shown now, from 0 to FrameCount - 1.
		/// </summary>
		[Browsable(false)]
		public int Frame
		{
			get{return m_Frame;}
		}

		/// <summary>
		/// Specifies the time between two frames, in milliseconds.
		/// </summary>
		[Description("Specifies the time between two frames, in milliseconds.")]
		public int Interval
		{
			get{return m_Interval;}
			set
			{
				m_Timer.Interval = value;
				SetProperty(ref m_Interval, value, "Interval");
			}
		}

		/// <summary>
		/// Specifies if the animation runs.
		/// </summary>
		[Description("Specifies if the animation runs.")]
		public bool On
		{
			get{return m_On;}
			set
			{
				m_Timer.Enabled = value;
				SetProperty(ref m_On, value, "On");
			}
		}

		/// <summary>
		/// Specifies the order of the frames.
		/// </summary>
		[Description("Specifies the order of the frames.")]
		public FrameDirection Direction
		{
			get{return m_Direction;}
			set{SetProperty(ref m_Direction, value, "Direction");}
		}

		private void TimerTick(object sender, EventArgs e)
		{
			// Forward, the one direction, counts the frames up and wraps to the first.
			if (++m_Frame >= m_FrameCount)
				m_Frame = 0;
			DoPropertyChange(this, "Frame");
		}

		/// <summary>
		/// Stops the animation's timer.
		/// </summary>
		public void Dispose()
		{
			m_Timer.Dispose();
		}
	}
}

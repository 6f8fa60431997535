using System.Windows.Forms;

namespace Solvonex.Design
{
	/// <summary>
	/// The design-time editor page: a property grid that shows the object being edited.
	/// </summary>
	public class PlugInStandard : UserControl
	{
		private PropertyGrid m_Grid = new PropertyGrid();

		/// <summary>
		/// Initializes a new instance of the <see cref="PlugInStandard"/> class.
		/// </summary>
		public PlugInStandard()
		{
			m_Grid.Dock = DockStyle.Fill;
			Controls.Add(m_Grid);
			Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Shows the page, editing value, in a modal dialog captioned with title.
		/// </summary>
		public DialogResult ShowDialog(object value, string title)
		{
			m_Grid.SelectedObject = value;
			using (Form form = new Form())
			{
				form.Text = title;
				form.Controls.Add(this);
				return form.ShowDialog();
			}
		}
	}
}

using System.Windows.Forms;

namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// Scrolling stack of panels, the first added at the top.
	/// </summary>
	public class PanelHolder : System.Windows.Forms.Panel
	{
		public Control.ControlCollection Panels
		{
			get
			{
				return this.Controls;
			}
		}

		public void AddPanel( Control panel )
		{
			panel.Dock = DockStyle.Top;
			this.Controls.Add( panel );
			// Docked controls stack from the last added, so each new panel goes to the bottom.
			panel.SendToBack();
		}
	}
}

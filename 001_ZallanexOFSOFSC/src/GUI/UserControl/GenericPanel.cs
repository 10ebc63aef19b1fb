using System;
using Zallanex.OFS.OFSC.Components;

namespace Zallanex.OFS.OFSC.GUI.UserControl
{
	/// <summary>
	/// Header bar of a settings page: a PanelBar whose title is set with SetLabel. Folding or
	/// unfolding it raises riseEventhandler, upon which the page hides or shows its body; i is 0
	/// while the page is folded.
	/// </summary>
	public class GenericPanel : PanelBar
	{
		public event riseEvent riseEventhandler;

		public GenericPanel()
		{
			this.PanelSelected += new EventHandler(GenericPanel_PanelSelected);
		}

		public int i
		{
			get { return this.DropDownState == PageState.OPEN ? 1 : 0; }
		}

		public void SetLabel(string label)
		{
			this.Title = label;
		}

		private void GenericPanel_PanelSelected(object sender, EventArgs e)
		{
			if (riseEventhandler != null)
				riseEventhandler();
		}
	}
}

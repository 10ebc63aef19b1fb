using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zallanex.OFS.OFSC.Components
{
	/// <summary>
	/// This is a container for PanelBar
	/// This will arrange the child PanelBars added to it
	/// </summary>
	public class PanelTabContainer : System.Windows.Forms.ContainerControl
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Vertical gap in pixels above each bar.
		/// </summary>
		private const int controlOffset = 4;

		public PanelTabContainer()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// PanelTabContainer
			// 
			this.Name = "PanelTabContainer";
			this.Size = new System.Drawing.Size(424, 416);

		}
		#endregion

		#region public properties and methods

		//method to add a PanelBar
		public PanelBar Add(PanelBar panelTab)
		{
			int maxWidth=0;
			this.Controls.Add(panelTab);
			panelTab.PanelSelected += new EventHandler(ReArrangeItems);
			// Stacks the new bar below the existing ones, assuming each is still a collapsed title
			// bar. For example, the third bar gets Top = 2*TitleBarHeight + 3*4.
			panelTab.Top = ((base.Controls.Count-1) * (PanelBar.DefaultTitleBarHeight)) + (base.Controls.Count * controlOffset);
			panelTab.Left = 0;		
			// Every child is cast to PanelBar, so adding any other control type throws.
			foreach (PanelBar editbar in this.Controls)
			{
				editbar.DropDownState=PageState.OPEN;
				if(editbar.Width >maxWidth)
					maxWidth=editbar.Width;
			}
			//Setting the Width and Height of the control
			this.Width=maxWidth;			
			// The height assumes every bar shows only its title. ReArrangeItems later recomputes
			// it from the real heights.
			this.Height = (PanelBar.DefaultTitleBarHeight+ (controlOffset)) * this.Controls.Count;
			return panelTab;
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded (e);
			// Every control added through Controls goes through Add, which adds it to Controls
			// again.
			Add((PanelBar)e.Control);
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			// Layout is redone on every paint so collapsed or expanded bars stay packed.
			ReArrangeItems(null,null);
			base.OnPaint (e);
		}

		//Number of PanelBars
		public int Count
		{
			get { return this.Controls.Count; }
		}

		//method to dynamically rearrange the positioning of PanelBars
		// after a PanelBar is collapsed or expanded
		public void ReArrangeItems(object sender, EventArgs args)
		{
			int yPosition = controlOffset;
			int totalHeight = 0;
			foreach (PanelBar editPanel in this.Controls)
			{
				editPanel.Top = yPosition;
				yPosition = yPosition + editPanel.Height + controlOffset;
				totalHeight = totalHeight + editPanel.Height;
			}
			// One offset per bar. The final bar's bottom gap is not counted in the height.
			totalHeight = totalHeight + (this.Controls.Count * controlOffset);
			this.Height = totalHeight;
		}	
		#endregion

	}

}

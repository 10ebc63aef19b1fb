/*
 * Shows one message as a link label filling a 24-pixel-high panel; the text is the label's text,
 * the link target is kept in the label's Tag, and the error kind is stored beside them without
 * changing the display.
 */
using System;
using System.Windows.Forms;

namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// One message of a PanelHolder: the message as a link, the link's target in its Tag.
	/// </summary>
	public class InformationPanel : System.Windows.Forms.Panel
	{
		private LinkLabel linkControl;
		private Enum errortype;

		public InformationPanel()
		{
			linkControl = new LinkLabel();
			linkControl.Dock = DockStyle.Fill;
			linkControl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Height = 24;
			this.Controls.Add( linkControl );
		}

		public LinkLabel LinkControl
		{
			get
			{
				return linkControl;
			}
		}

		public string Message
		{
			get
			{
				return linkControl.Text;
			}
			set
			{
				linkControl.Text = value;
			}
		}

		public string Link
		{
			get
			{
				// Gives null while Tag holds no string, such as before Link is set.
				return linkControl.Tag as string;
			}
			set
			{
				linkControl.Tag = value;
			}
		}

		public Enum Errortype
		{
			get
			{
				return errortype;
			}
			set
			{
				errortype = value;
			}
		}
	}
}

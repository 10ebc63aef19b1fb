using System.Drawing;
using System.Windows.Forms;

namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// The caption and help text of the selected row, under the property grid.
	/// </summary>
	public class GridDescriptionControl : System.Windows.Forms.UserControl
	{
		private Label captionLabel;
		private Label descriptionLabel;

		public GridDescriptionControl()
		{
			captionLabel = new Label();
			captionLabel.Dock = DockStyle.Top;
			captionLabel.Height = 18;
			captionLabel.Font = new Font( "Tahoma", 8.25F, FontStyle.Bold );
			descriptionLabel = new Label();
			descriptionLabel.Dock = DockStyle.Fill;
			descriptionLabel.Font = new Font( "Tahoma", 8.25F );
			this.Controls.Add( descriptionLabel );
			this.Controls.Add( captionLabel );
		}

		public Label CaptionLabel
		{
			get
			{
				return captionLabel;
			}
		}

		public Label DescriptionLabel
		{
			get
			{
				return descriptionLabel;
			}
		}
	}
}

/*
 * Draws a collapsible panel header with a plus/minus glyph and a bold title. A left click on the
 * glyph-and-title area switches the control's height between the header alone and the header plus
 * the drop-down height, then raises PanelSelected. The drop-down height grows to fit the tallest
 * child added. OnPaint recomputes hotTrackBound, which OnMouseMove and OnClick use for hit
 * testing. OnMouseDown stores the press position and button for OnClick to check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Core;

namespace Zallanex.OFS.OFSC.Components
{
	/// <summary>
	/// Summary description for PanelBar.
	/// </summary>
	public class PanelBar : ContainerControl
	{
		/// <summary>
		/// Height of the header strip in pixels, which is also the whole control's height when
		/// closed.
		/// </summary>
		private const int defaultTitleBarHeight =26;
		/// <summary>
		/// The glyph is drawn in this 9x9 box, and hotTrackBound starts from its corner.
		/// </summary>
		private readonly Rectangle bitMapPosition = new Rectangle(8,8,9,9);
		/// <summary>
		/// Padding added on each side of the clickable area.
		/// </summary>
		private readonly int hoverOffset=2;
		private System.ComponentModel.Container components = null;
		#region member variables
		private int titleBarHeight		= defaultTitleBarHeight;
		private string title			=string.Empty;
		private bool isHotTrack			= false;
		private MouseButtons mButton	= MouseButtons.Left;
		/// <summary>
		/// Clickable area, rebuilt from the measured title on each paint; before the first paint it
		/// holds the Bounds copied in the constructor.
		/// </summary>
		private Rectangle hotTrackBound;
		private PageState state;
		/// <summary>
		/// Height of the content below the header; open height is dropDownHeight plus
		/// titleBarHeight.
		/// </summary>
		private int dropDownHeight;
		/// <summary>
		/// Static, so the glyph images are shared by all instances and loaded once.
		/// </summary>
		private static Image bitmapPlus;
		private static Image bitmapMinus;
		#endregion

		public event EventHandler PanelSelected;

		#region ctr and det
		public PanelBar()
		{
			InitializeComponent();
			// The drop-down starts at the header height (26), so Child_SizeChanged grows it only
			// for children at least that tall.
			dropDownHeight = this.titleBarHeight;
			hotTrackBound =this.Bounds;
			this.BackColor= Color.White;
		}
		static PanelBar()
		{
			// Loads the images named "Plus" and "Minus" from the resources tied to the PanelBar
			// type.
			System.Resources.ResourceManager manager = new System.Resources.ResourceManager(typeof(Zallanex.OFS.OFSC.Components.PanelBar));
			bitmapPlus = (Image)manager.GetObject( "Plus" );
			bitmapMinus= (Image)manager.GetObject( "Minus" );
			manager.ReleaseAllResources();
		}
		#endregion

		public static int DefaultTitleBarHeight
		{
			get{return defaultTitleBarHeight;}
		}
		#region methods and properties
		protected virtual void OnPanelSelected(EventArgs e)
		{
			if (this.PanelSelected != null)
				//Invokes the delegates
				PanelSelected(this, e);
		}
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground (pevent);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		public string Title
		{
			get{return this.title;}
			set
			{
				this.title = value;
				this.Refresh();
			}
		}
		public PageState DropDownState 
		{
			get {return state;}
			set
			{
				state = value;
				// Applying the state right away updates height and glyph without waiting for a
				// click.
				ResetState(state);
			}
		}
		protected override void OnControlAdded(ControlEventArgs e)
		{
			// Subscribing makes later child resizes grow the panel too; the direct call below
			// accounts for the child's current size.
			e.Control.SizeChanged += new EventHandler(this.Child_SizeChanged);
			Child_SizeChanged(e.Control,null);
			base.OnControlAdded(e);
		}

		private void Child_SizeChanged(object sender,EventArgs args )
		{

			int controlHeight = ((Control)sender).Height;

			// The drop-down only grows here: a 120-pixel child with dropDownHeight 26 gives
			// dropDownHeight 120 and Height 146, and a shrinking child leaves it unchanged.
			if(dropDownHeight <=controlHeight)
			{
				dropDownHeight =controlHeight;
				this.Height = dropDownHeight+titleBarHeight;
			}
		}
		public int  DropDownHeight
		{
			get{return dropDownHeight;}
			set
			{
				// Unlike Child_SizeChanged this can shrink, and it sets the open height even while
				// the panel is closed.
				dropDownHeight =value ;

				this.Height =dropDownHeight+titleBarHeight;
			}
		}
		public void ResetState(PageState pageState)
		{
			// Any value other than OPEN is treated as CLOSED.
			if(pageState==PageState.OPEN)
			{
				ChangeBitMap(pageState);
				this.Height=dropDownHeight+titleBarHeight;
				state = PageState.OPEN;
			}
			else
			{
				ChangeBitMap(pageState);
				this.Height=titleBarHeight;
				state = PageState.CLOSED;
			}
		}
		private void ChangeBitMap(PageState pageState)
		{
			// Draws the glyph at once, outside the paint cycle.
			Graphics g = this.CreateGraphics();
			if (pageState == PageState.OPEN)
			{
				g.DrawImage(bitmapMinus, bitMapPosition);
			}
			else
			{
				g.DrawImage(bitmapPlus, bitMapPosition);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Now drawing the control
			Graphics graphics = e.Graphics;

			// Draw the gradient for the Page Header
			Rectangle rect =
				new Rectangle(0, 0, this.Width - 1, titleBarHeight-1);

			LinearGradientBrush brush = new LinearGradientBrush(rect,
				SystemColors.Control, SystemColors.Control, 0, false);

			graphics.FillRectangle(brush, rect);
			brush.Dispose();

			// drawing the lines 
			Brush lightBrush = new SolidBrush(Color.FromArgb(255,245,247,240));
			Brush darkBrush = new SolidBrush(Color.FromArgb(255,143,140,127));
			Pen lightpen = new Pen(lightBrush,1.0F);
			Pen darkPen=new Pen(darkBrush,1.0F);

			// Using the DrawLine overloaded method
			graphics.DrawLine(lightpen, 0, 0, this.Width-1, 0);
			graphics.DrawLine(lightpen, 0, 0, 0, titleBarHeight-1);
			graphics.DrawLine(darkPen,this.Width-1, 1, this.Width-1, titleBarHeight-1);
			graphics.DrawLine(darkPen,1,titleBarHeight-1, this.Width-1, titleBarHeight-1);
			lightpen.Dispose();
			darkPen.Dispose();
			lightBrush.Dispose();
			darkBrush.Dispose();
			// select the image to be printed
			if(state==PageState.CLOSED)
				graphics.DrawImage(PanelBar.bitmapPlus, bitMapPosition);
			else
				graphics.DrawImage(PanelBar.bitmapMinus, bitMapPosition);
			
			
			// Based on the Mouse position , hot track by drawing in another color
			Brush colBrush=null;
			if(isHotTrack)
				colBrush = new SolidBrush(Color.BlueViolet);
			else
				colBrush = new SolidBrush(this.ForeColor);



			Font font = this.Font;
			try
			{
				// If creating Tahoma fails, the control's own Font is kept.
				font = new Font("Tahoma",8,FontStyle.Bold);
			}
			catch{}
			SizeF size = graphics.MeasureString(Title,font);
			hotTrackBound.X = this.bitMapPosition.X-hoverOffset;
			hotTrackBound.Y = this.bitMapPosition.Y-hoverOffset;
			// Example: a title 60 pixels wide gives 60 + 4 + 20 = 84, so the area runs from x=6
			// across the glyph and the text drawn at x=25.
			hotTrackBound.Width  =(int)size.Width + 2*hoverOffset+ 20;
			hotTrackBound.Height = (int)size.Height + this.hoverOffset*2;
			// With no title, only a 9x9 square at (6,6) is clickable.
			if(Title==string.Empty)
			{
				hotTrackBound.Width=9;
				hotTrackBound.Height=9;
			}
			graphics.DrawString(title,font,colBrush,25,6);
			colBrush.Dispose();
			// Disposes only a font created above, never the control's Font.
			if(font != this.Font) font.Dispose();
			graphics.Flush();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			bool isHot = hotTrackBound.Contains(e.X,e.Y);
			if(isHot)
				this.Cursor=Cursors.Hand;
			else
				this.Cursor=Cursors.Default;
		}
		int hitPointX;
		int hitPointY;
		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.hitPointX = e.X;
			this.hitPointY = e.Y;
			// Stored because OnClick receives no coordinates or button.
			mButton = e.Button;
			base.OnMouseDown (e);
		}
		protected override void OnClick(EventArgs e)
		{
			this.Validate();
			// The click is dropped, with no toggle and no base Click, when
			// CustomValidator.ValidState is false after validation.
			if (!CustomValidator.ValidState) return;
			if ((this.mButton == MouseButtons.Left ) && hotTrackBound.Contains(hitPointX,hitPointY) )
			{
				// we need to toggle state now
				ToggleState();
				// Raised after the toggle, so handlers see the new DropDownState.
				OnPanelSelected(new EventArgs());
			}
			base.OnClick (e);
		}

		private void ToggleState()
		{
			if(state == PageState.CLOSED)
				ResetState(PageState.OPEN);
			else
				ResetState(PageState.CLOSED);
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// PanelBar
			// 
			this.Name = "PanelBar";
		}
		#endregion
	}
}

/*
 * Draws one row cell of a PropertyGrid and lays out the controls placed in it side by side.
 * AddControls and AddControl record controls in insertion order, then call ReArrangeControls to
 * size and place them and hook their events. A label click or focus entering a child control
 * raises CellChanged with the grid's GridCellEntry for this cell. A GridCheckBox toggle raises
 * CellControlStateChanged and a GridRadioButton click raises SelectionChanged. Expand and collapse
 * requests are passed to the owning grid only when ChildGridCells holds child rows.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Zallanex.Windows.Forms
{
	public class  GridCell : System.Windows.Forms.ContainerControl
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// A pen width of 0 makes GDI+ draw every border line one device pixel wide at any scale.
		/// </summary>
		Pen gridBorder = new Pen(new SolidBrush( SystemColors.InactiveBorder ), 0.0F);
        SolidBrush brushSideBar = new SolidBrush( Color.FromArgb( 212, 208, 200 ) );
        SolidBrush brushViewArea = new SolidBrush( Color.White );
		private int _rowIndex;
		private int _colIndex;
		private string _labelName;
		private bool _visible;
		/// <summary>
		/// Child rows of this cell, keyed by each child's CellInfo.RowIndex, so Values come out in
		/// ascending row order.
		/// </summary>
		public SortedList ChildGridCells = new SortedList();
		public delegate void CellChangedEventHandler( object sender, CellEventArgs e );
		private CellChangedEventHandler cellChangedHandler;
		public event CellChangedEventHandler CellChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{cellChangedHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{cellChangedHandler-=value;}
		}

		public delegate void CellLostFocusEventHandler( object sender, CellEventArgs e );
		private EventHandler cellControlStateChangedHandler;
		/// <summary>
		/// Raised with the requested RuleState as the sender, not the cell, and with
		/// EventArgs.Empty.
		/// </summary>
		public event  EventHandler CellControlStateChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{cellControlStateChangedHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{cellControlStateChangedHandler-=value;}
		}
		/// <summary>
		/// Child controls keyed 0, 1, 2 and so on by order of addition; ReArrangeControls reads
		/// them back by these keys, which gives their left-to-right order.
		/// </summary>
		private SortedList _gridCellChildCtrls;
		private PropertyGrid _grid;

		private GridCell()
		{
			InitializeComponent();
			this.BackColor = Color.White;
            this.TabStop   = false;
		}

		public GridCell( float width, float height, PropertyGrid grid ) : this()
		{
			this.Width  = ( int )width;
			this.Height = ( int )height;
            _gridCellChildCtrls = new SortedList();
			_grid = grid;
		}


        public Zallanex.Windows.Forms.PropertyGrid Grid
        {
            get
            {
                return this._grid;
            }
        }
        
		public int RowIndex
		{
			get
			{
				return this._rowIndex;
			}
			set
			{
				this._rowIndex = value;
			}

		}

		public int ColIndex
		{
			get
			{
				return this._colIndex;
			}
			set
			{
				this._colIndex = value;
			}
		}

		public string LabelName
		{
			get
			{
				return this._labelName;
			}
			set
			{
				this._labelName = value;
			}
		}
	
		private bool isExpand = true;
		
		private bool isParentCell = false;
		public bool IsParentCell
		{
			get
			{
				return this.isParentCell;
			}
			set
			{
				this.isParentCell = value;
			}
		}

		/// <summary>
		/// Visibility of a Cell
		/// </summary>
		public bool CellVisible
		{
			get
			{
				return this._visible;
			}
			set
			{
				this._visible = value;
			}
		}

        private bool isGridInfoCell = false;
		public bool IsGridInfoCell
		{
			get
			{
				return this.isGridInfoCell;
			}
			set
			{
				this.isGridInfoCell = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region Drawing
		/// <summary>
		/// Draws the bottom and left edges of the cell. In an info cell the 20-pixel side bar is
		/// filled after the left line, so it covers that line.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			pe.Graphics.DrawLine( gridBorder, 0, Height -1 , Width-1 , Height-1);
			pe.Graphics.DrawLine( gridBorder, 0, 0, 0, Height-1);
            
			if( this.IsGridInfoCell )
			{
				Rectangle r1 = new Rectangle( 0, 0, 20, Height );
				pe.Graphics.FillRectangle( brushSideBar, r1 );
			}
			base.OnPaint(pe);
		}


       
		/// <summary>
		/// An info cell paints its own background: white from x = 20 to the right edge, and the
		/// side bar color across the first 20 pixels. Other cells use the base background.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
            if ( IsGridInfoCell )
			{
				Rectangle panelBackRect = new Rectangle( 20, 0, this.Width-20, this.Height );
				pevent.Graphics.FillRectangle( brushViewArea, panelBackRect );
				Rectangle sidebar = new Rectangle( 0, 0, 20,  this.Height );
				pevent.Graphics.FillRectangle( brushSideBar, sidebar );
			}
			else
				base.OnPaintBackground (pevent);
		}


		#endregion

		/// <summary>
		/// Method adds controls to this gridCell
		/// </summary>
		/// <param name="ctrls"></param>
		public void AddControls( GridCellControlCollection ctrls )
		{
			this.SuspendLayout();
			
			foreach( System.Windows.Forms.Control ctrl in ctrls )
			{


				_gridCellChildCtrls.Add( _gridCellChildCtrls.Count, ctrl );
				try
				{
					this.Controls.Add( ctrl );
					// These are exact type checks, so a subclass of GridCheckBox or
					// GridRadioButton gets no handler here. GridLabel clicks are wired only by
					// AddControl.
					if( ctrl.GetType() == typeof( GridCheckBox ) )
					{
						GridCheckBox gridCheckBox = ( GridCheckBox )ctrl;
						gridCheckBox.CheckedChanged +=new System.EventHandler( this.CellControlStateChanged_Handler );
					}
					if( ctrl.GetType() == typeof( GridRadioButton ) )
					{
						GridRadioButton gridRadioButton = ( GridRadioButton )ctrl;
						gridRadioButton.Click +=new System.EventHandler(this.SelectionChanged_Handler);
					}
				}
				catch( Exception ex )
				{
					Console.WriteLine( ex.Message );
					// The exception is written to the console and thrown again, so later controls
					// are not added and ReArrangeControls does not run. The failing control stays
					// in _gridCellChildCtrls because it was recorded first.
					throw ex;
				}
			}
			ReArrangeControls( );
			this.ResumeLayout();
		}
		public delegate void SelectionChangedEventHandler( object sender, CellEventArgs e );
		private EventHandler selectionChangedHandler;
		/// <summary>
		/// Raised with the clicked GridRadioButton's Text as the sender, not the cell.
		/// </summary>
		public event EventHandler SelectionChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{selectionChangedHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{selectionChangedHandler-=value;}
		}

        /// <summary>
        /// Handle Selection Changed stuff
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectionChanged_Handler(object sender, EventArgs e)
        {
            GridRadioButton gridRadioButton = sender as GridRadioButton;
			if( selectionChangedHandler != null )
				selectionChangedHandler.Invoke( gridRadioButton.Text, new EventArgs() );
        }

		/// <summary>
		/// Method adds a single control
		/// </summary>
		/// <param name="ctrl"></param>
		public void AddControl( System.Windows.Forms.Control ctrl )
		{
			
			// Each call records the control and then lays out all controls again, so adding n
			// controls one by one runs ReArrangeControls n times.
			_gridCellChildCtrls.Add( _gridCellChildCtrls.Count, ctrl );
			try
			{
				
				this.Controls.Add( ctrl );
				// Labels are matched with is, so subclasses of GridLabel also get the click
				// handlers; the checkbox and radio checks below use exact types.
				if( ctrl is GridLabel )
				{
					GridLabel gridLabel = ( GridLabel )ctrl;
					gridLabel.Click +=new System.EventHandler(this.gridLbel_Click);
					gridLabel.DoubleClick +=new System.EventHandler(this.gridLbel_DoubleClick);
				}
				// Notify for CellControlStateChanged
				if( ctrl.GetType() == typeof( GridCheckBox ) )
				{
					GridCheckBox gridCheckBox = ( GridCheckBox )ctrl;
					gridCheckBox.CheckedChanged +=new System.EventHandler( this.CellControlStateChanged_Handler );
				}
				if( ctrl.GetType() == typeof( GridRadioButton ) )
				{
					GridRadioButton gridRadioButton = ( GridRadioButton )ctrl;
					gridRadioButton.Click +=new System.EventHandler(this.SelectionChanged_Handler);
				}
			}
			catch( Exception ex )
			{
				// Unlike AddControls, the exception is only logged, and ReArrangeControls still
				// runs with the control kept in _gridCellChildCtrls.
				Console.WriteLine( ex.Message );
			}
			ReArrangeControls();
		}

		/// <summary>
		/// Splits the width, less a 4-pixel margin, evenly and places controls left to right with 2
		/// pixels between them. For Width 200 and three non-label controls: 196 / 3 = 65 with
		/// remainder 1, so ctrlWidth = 64, and the lefts are 4, 4 + 64 + 2 = 70, and 136. Both
		/// callers record a control first, so the count is at least 1.
		/// </summary>
		private void ReArrangeControls()
		{
			int spaceBetweenCellCtrls = 2;
			int ctrlWidth = ( ( Width - 4 ) / _gridCellChildCtrls.Count );
			int remainingSpace = ( this.Width - 4 ) % _gridCellChildCtrls.Count;
			ctrlWidth = ctrlWidth - remainingSpace;
			SuspendLayout();
			for( int i = 0 ; i < _gridCellChildCtrls.Count; i++ )
			{
 				
				if( _gridCellChildCtrls[ i ] is GridLabel )
 				{
					GridLabel gridLabel = _gridCellChildCtrls[ i ] as GridLabel;
					// Removing before adding keeps one Expand subscription per label across
					// repeated layouts.
					gridLabel.Expand -= new GridLabel.ExpandClickEventHandler( OnGridCellExpand );
					gridLabel.Expand += new GridLabel.ExpandClickEventHandler( OnGridCellExpand );
				}
                
				if( _gridCellChildCtrls[ i ] is Control )
				{
					Control ctrl = _gridCellChildCtrls[ i ] as Control ;
					int left = i * (ctrlWidth + spaceBetweenCellCtrls) == 0 ? 
						spaceBetweenCellCtrls: i * ( ctrlWidth + spaceBetweenCellCtrls ) + spaceBetweenCellCtrls;

					// Each later control starts from the previous control's actual Left. After a
					// GridLabel at x = 3, the next control starts at 3 + ctrlWidth + 2.
					if( i == 0 )
					{
						left = 4;
					}
					else
					{

						Control lastCtrl = _gridCellChildCtrls[ i-1 ] as Control ;
						left = lastCtrl.Left + ctrlWidth + spaceBetweenCellCtrls;
					}

					if( _gridCellChildCtrls[ i ] is GridLabel )
					{
						ctrl.Location = new Point( 3,  0);
					}
					else
					{
						ctrl.Location = new Point( left, 3 );
					}

					ctrl.Width    = ctrlWidth + spaceBetweenCellCtrls;
					int tempWidth = ctrlWidth;
                    // Narrows the control 2 pixels at a time until its right edge ends before
                    // Width - 2. In the example, the third control at 136 must end before 198, so
                    // 64 becomes 60.
                    while( left + tempWidth >= ( this.Width - 2 ) )
						tempWidth -= 2;
					
					ctrl.Width = tempWidth;

					// A label is then stretched over the whole cell at the top. Other controls are
					// 6 pixels shorter than the cell and sit 3 pixels down.
					if( _gridCellChildCtrls[ i ] is GridLabel )
					{
						ctrl.Height    = this.Height;
						ctrl.Width    = this.Width;
					}
					else
					{
						ctrl.Height    = this.Height - 6;
					}

					// Radio buttons get a fixed width chosen by control name, replacing the
					// computed width: 210 for the two names listed here and 148 for all others.
					if( ctrl is GridRadioButton )
					{
						if( ctrl.Name == "Display.NoPreload" || ctrl.Name == "Display.SymbolTable" || ctrl.Name == "Display.Device" )
						{
							ctrl.Width = 148;
						}
						else if( ctrl.Name == "Display.Zero" ||  ctrl.Name == "Display.ReadFromDevice" )
						{
							ctrl.Width = 210;
						}
						else
						{
							ctrl.Width = 148;
						}

					}

					foreach( Control cr in ctrl.Controls  )
					{
						cr.Enter += new EventHandler( ChildCtrl_Enter );
					}

					// Entering the control or any of its direct children sets the grid's
					// TabPosition to Level01 and raises CellChanged through ChildCtrl_Enter.
					ctrl.Enter += new EventHandler(ChildCtrl_Enter);
                    
					this.Controls.Add( ctrl );
				}
			}
			ResumeLayout();
		}

		
		/// <summary>
		/// This notification method will be called 
		/// from PropertyGrid.ExpandGrid method
		/// </summary>
		/// <param name="expand"></param>
		public void OnGridCellExpand( bool expand )
		{

			// Does nothing for a cell without child rows. Otherwise it records the new state and
			// asks the grid to show or hide the child rows.
			if ( this.ChildGridCells.Count > 0 )
			{
				this.IsExpand = expand;
				if( expand )
					this._grid.ExpandGrid( this ); 
				else
					this._grid.CollapseGrid( this );
			}
		}
		/// <summary>
		/// Collapse this cell
		/// </summary>
		public void Collapse()
		{
			OnGridCellExpand( false );
		}

		public void Expand()
		{
			// The cell must hold at least one control, since Controls[0] is read. A leading
			// GridLabel is switched to the open image before the rows are expanded.
			if( this.Controls[0] as Control is GridLabel )
			{
				GridLabel lbl = ( this.Controls[0] as Control ) as GridLabel;
				lbl.imageState = ImageState.Open;
				lbl.ChangeImageState();
			}
			OnGridCellExpand( true );
		}

        /// <summary>
        /// Add childCells
        /// </summary>
        /// <param name="entry"></param>
        public void AddChildCell(GridCellEntry entry)
        {
            // SortedList throws ArgumentException when a second entry has the same row index.
            this.ChildGridCells.Add(entry.CellInfo.RowIndex, entry);
        }

        public void DrawCellBorder()
        {
            Rectangle rect = new Rectangle(0, 0, 17, Height);
            LinearGradientBrush lgb = new LinearGradientBrush(rect, Color.LightGray, Color.LightGray, 0.0F, false);
            CreateGraphics().FillRectangle(lgb, rect);
            Invalidate(rect);
        }

		/// <summary>
		/// Events Handler
		/// </summary>
		private void gridLbel_Click(object sender, EventArgs e)
		{
			// Runs only when CellChanged has a subscriber. It raises CellChanged with this cell's
			// entry from the grid, then focuses the cell and sets the grid's TabPosition to
			// Level00.
			if( cellChangedHandler != null )
			{
				GridCellEntry entry	  = this._grid.GetGridCellEntry( this );
				GridCell gridCellValue= entry.CellInfoValue;
					
				cellChangedHandler( this, new CellEventArgs( entry ));
				this.Focus();
				this._grid.TabPosition =Zallanex.Windows.Forms.Enums.TabPosition.Level00;
			}
		}

		/// <summary>
		/// Events Handler
		/// </summary>
		private void gridLbel_DoubleClick(object sender, EventArgs e)
		{
			if(  cellChangedHandler != null )
			{
				GridCellEntry entry	  = this._grid.GetGridCellEntry( this );
				cellChangedHandler( this, new CellEventArgs( entry ));
			}
		}

		/// <summary>
		/// Events Handler
		/// </summary>
		public void InvokeDblClick()
		{
			
			// Raises CellChanged like a label double-click, and also focuses the cell as a label
			// click does.
			if(  cellChangedHandler != null )
			{
				GridCellEntry entry	  = this._grid.GetGridCellEntry( this );
				cellChangedHandler( this, new CellEventArgs( entry ));
				this.Focus();
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			this.Invalidate();
			base.OnControlAdded (e);
		}

		public bool IsExpand
		{
			get { return isExpand; }
			set { isExpand = value; }
		}

		private void ChildCtrl_Enter(object sender, EventArgs e)
		{
			// TabPosition is set even when nothing subscribes to CellChanged.
			this._grid.TabPosition = Zallanex.Windows.Forms.Enums.TabPosition.Level01;
			if( cellChangedHandler != null )
			{
				GridCellEntry entry	  = this._grid.GetGridCellEntry( this );
				cellChangedHandler( this, new CellEventArgs( entry ));
			}
		}

		/// <summary>
		/// Enable or Disable Control on the basis of the Requested State
		/// </summary>
		public void ChangeControlState( object reqState, EventArgs args )
		{

			// The parameters match EventHandler. reqState must be a RuleState, as sent by
			// CellControlStateChanged; any other object makes the cast throw. While
			// Locked.IsLocked is set the request is ignored, and any state other than
			// RuleState.Enabled disables the cell.
			if( !Locked.IsLocked )
			{
				RuleState requestedState = ( RuleState )reqState;
				bool state = false;
				if( requestedState == RuleState.Enabled )
				{
					state = true;
				}
				this.Enabled = state;
			}
		}

		
		/// <summary>
		/// Notification about the State Change
		/// </summary>
		private void CellControlStateChanged_Handler(object sender, EventArgs e)
		{
			GridCheckBox chk = sender as GridCheckBox;
			RuleState requestedState;
			if( chk.Checked )
				requestedState = RuleState.Enabled;
			else
				requestedState = RuleState.Disabled;

			if( cellControlStateChangedHandler != null )
				cellControlStateChangedHandler( requestedState, EventArgs.Empty );
		}


		/// <summary>
		/// Walks up from ctrl itself through its parents and returns the first GridContainer, cast
		/// with as. Returns null if the top is reached without one, and throws
		/// ArgumentNullException when ctrl is null.
		/// </summary>
		public ScrollableControl GetParentScrollableControl( Control ctrl )
		{
			Control parent = null;
           
			if( ctrl == null )
				throw new ArgumentNullException( "Null Arguments Not allowed" );

            parent = ctrl;
			do
			{
				if( parent is Zallanex.Windows.Forms.GridContainer )
				{
					return parent as ScrollableControl;
				}
				if( parent.Parent == null )
					return null;

				parent = parent.Parent;
			}while( !( parent is Zallanex.Windows.Forms.GridContainer ) );

			return parent as ScrollableControl;
		}

        
	}
}

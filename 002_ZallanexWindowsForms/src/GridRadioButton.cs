/*
 * Radio button shown in grid cells, drawn in Tahoma 8.25 with the system flat style and no tab
 * stop. It carries a source object and a PropertyInfo for other code to read, and MakeReadOnly
 * disables it and greys its text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// Summary description for GridRadioButton.
	/// </summary>
	public class GridRadioButton : System.Windows.Forms.RadioButton, IGridControlBase
	{
		private System.ComponentModel.Container components = null;
		private object _sourceboundObj;
		private PropertyInfo   _enmPropInfo;
	
		public GridRadioButton() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // SourceObject starts as a fresh object rather than null.
            _sourceboundObj	= new object();
			
			this.Font = new Font("Tahoma", 8.25F);
			this.FlatStyle = System.Windows.Forms.FlatStyle.System;
			// With TabStop off, the Tab key passes over the button; GridCell gives it a fixed
			// width chosen by its Name.
			TabStop = false;
		}             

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

		public object SourceObject
		{
			set{_sourceboundObj = value;}
			get{return _sourceboundObj;}
		}

		public PropertyInfo EnumPropertyInfo
		{                      
			set{_enmPropInfo = value;}
			get{return _enmPropInfo;}
		}
        
		/// <summary>
		/// Read-only disables the button and greys the text; the background stays white in both
		/// states.
		/// </summary>
		public void MakeReadOnly(bool state)
		{
			if( state )
			{	
				this.Enabled = false;
				this.BackColor = Color.White;
				this.ForeColor = Color.DarkGray;
				
			}
			else
			{
				this.Enabled =true;
				this.BackColor = Color.White;
				this.ForeColor = Color.Black;
			}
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

		#region Overrides
		
		protected override void OnPaint(PaintEventArgs pe)
		{
			
			base.OnPaint(pe);

		}
		#endregion

		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
			
		}
	}
}

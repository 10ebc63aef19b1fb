using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// Summary description for BrowseControl.
	/// </summary>
	public class GridBrowseControl : System.Windows.Forms.UserControl, IGridControlBase
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		public GridTextBox textBox1;
		private System.Windows.Forms.Button button1;
		private System.ComponentModel.Container components = null;
		
		private object _sourceObj;

		private bool alwaysDisabled;

		public GridBrowseControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            this.textBox1.TabStop    = false;    
			this.button1.TabStop     = false;
			this.button1.TextChanged += new System.EventHandler(this.button1_TextChanged);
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.textBox1 = new GridTextBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(136, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(24, 24);
            this.panel1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button1.Dock = System.Windows.Forms.DockStyle.Right;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(24, 24);
            this.button1.TabIndex = 0;
            this.button1.Text = "...";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.textBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(136, 24);
            this.panel2.TabIndex = 1;
            // 
            // textBox1
            // 
            this.textBox1.AutoSize = false;
            this.textBox1.BackColor = System.Drawing.SystemColors.HotTrack;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(136, 24);
            this.textBox1.SourceObj = null;
            this.textBox1.TabIndex = 0;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "";
            this.textBox1.WordWrap = false;
            // 
            // GridBrowseControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "GridBrowseControl";
            this.Size = new System.Drawing.Size(160, 24);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		public GridTextBox TextBox{ get { return this.textBox1;}}
		public Button BrowseButton{get{return this.button1;}}
		public bool AlwaysDisable{ set { this.alwaysDisabled = true;}}
        
		#region IControlState Members

		public void MakeReadOnly(bool state)
		{
			if( state )
			{
				this.button1.Enabled = false;
				this.textBox1.ReadOnly = true;
				this.textBox1.BackColor = Color.White;
				this.textBox1.ForeColor = Color.DarkGray;
				
			}
			else
			{
				this.button1.Enabled = true;
				if( !this.alwaysDisabled )
					this.textBox1.ReadOnly = false;
				this.textBox1.BackColor = Color.White;
				this.textBox1.ForeColor = Color.Black;
			}
		}

		#endregion

		#region IGridControlBase Members
		public object SourceObj
		{
			get
			{
				return _sourceObj;
			}
			set
			{
				_sourceObj = value;
			}
		}
		#endregion

		private void button1_TextChanged(object sender, System.EventArgs e)
		{
			this.button1.Text =  "...";
		}
		
	}
	
}

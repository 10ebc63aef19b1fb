/*
 * Options panel with a collapsible header and a two-by-two grid holding two checkboxes.
 * CreateBindingsPLCProjectFilesOptions binds the checkboxes to the AllowMultipleConnections and
 * ReloadDatabase settings of the config service's PLCSettings. The header's event shows or hides
 * the grid, LockPLCProjectFilesOptions disables it, and CultureChangedPLCProjectFilesOptions
 * reloads the texts from resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Zallanex.Windows.Forms;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.OFS.OFSC.Components;
using Zallanex.OFS.OFSC;

namespace Zallanex.OFS.OFSC.GUI.UserControl
{
	/// <summary>
	/// Options panel for the PLC project files.
	/// </summary>
    public class PLCProjectFilesOptions : System.Windows.Forms.UserControl
    {
        
        
        private System.Windows.Forms.Panel panel1;
        public GenericPanel genericPanel1;
        private System.Windows.Forms.Panel panel2;
        private Zallanex.OFS.OFSC.Components.Grid gridProjects;
		private System.Windows.Forms.CheckBox checkBoxreloadDB;
        private System.Windows.Forms.CheckBox checkBoxUnityProject;
        private System.Windows.Forms.Label labelSymbTable;
        private System.Windows.Forms.Label labelUnityFiles;
        private IResourceService resService;
        private MultiConfigService configService;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private BalloonHoverToolTip bHoverToolTip = new BalloonHoverToolTip();

        /// <summary>
        /// Services are fetched before the layout is built. A NullReferenceException is swallowed:
        /// if the resource service is missing, SetLabel throws, so the header handler is never
        /// hooked and the column width is never set.
        /// </summary>
        public PLCProjectFilesOptions()
        {
            try
            {
                resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
				configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
				
				InitializeComponent();
                genericPanel1.SetLabel(resService.GetString("MainForm.panelBarProjFiles"));
				genericPanel1.riseEventhandler+=new riseEvent(genericPanel1_riseEventhandler);
				gridProjects.ColWidth[0]=220;
			}
            catch(NullReferenceException ex)
            {
                string message=ex.Message;
                
    
            }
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			panel1 = new System.Windows.Forms.Panel();
			genericPanel1 = new GenericPanel();
			panel2 = new System.Windows.Forms.Panel();
			gridProjects = new Zallanex.OFS.OFSC.Components.Grid();
			checkBoxreloadDB = new System.Windows.Forms.CheckBox();
			checkBoxUnityProject = new System.Windows.Forms.CheckBox();
			labelSymbTable = new System.Windows.Forms.Label();
			labelUnityFiles = new System.Windows.Forms.Label();
			panel1.SuspendLayout();
			panel2.SuspendLayout();
			gridProjects.SuspendLayout();
			this.SuspendLayout();
			//
			//panel1
			//
			panel1.Controls.Add(genericPanel1);
			panel1.Dock = System.Windows.Forms.DockStyle.Top;
			panel1.Location = new System.Drawing.Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(752, 24);
			panel1.TabIndex = 0;
			//
			//genericPanel1
			//
			genericPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			genericPanel1.Location = new System.Drawing.Point(0, 0);
			genericPanel1.Name = "genericPanel1";
			genericPanel1.Size = new System.Drawing.Size(752, 24);
			genericPanel1.TabIndex = 0;
			//
			//panel2
			//
			panel2.Controls.Add(gridProjects);
			panel2.Dock = System.Windows.Forms.DockStyle.Top;
			panel2.Location = new System.Drawing.Point(0, 24);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(752, 48);
			panel2.TabIndex = 1;
			//
			//gridProjects
			//
			gridProjects.BackColor = System.Drawing.Color.White;
			gridProjects.Border = true;
			gridProjects.Columns = 2;
			gridProjects.ColumnWidth = 95;
			gridProjects.Controls.Add(checkBoxreloadDB);
			gridProjects.Controls.Add(checkBoxUnityProject);
			gridProjects.Controls.Add(labelSymbTable);
			gridProjects.Controls.Add(labelUnityFiles);
			gridProjects.GridColor = System.Drawing.SystemColors.GrayText;
			gridProjects.GridLineWidth = 1;
			gridProjects.Location = new System.Drawing.Point(0, 0);
			gridProjects.Name = "gridProjects";
			gridProjects.Rows = 2;
			gridProjects.Size = new System.Drawing.Size(800, 51);
			gridProjects.TabIndex = 2;
			//
			//checkBoxreloadDB
			//
			checkBoxreloadDB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			checkBoxreloadDB.Location = new System.Drawing.Point(330, 30);
			checkBoxreloadDB.Name = "checkBoxreloadDB";
			checkBoxreloadDB.Size = new System.Drawing.Size(256, 16);
			checkBoxreloadDB.TabIndex = 9;
			checkBoxreloadDB.Text = "Reload Database";
			//
			//checkBoxUnityProject
			//
			checkBoxUnityProject.FlatStyle = System.Windows.Forms.FlatStyle.System;
			checkBoxUnityProject.Location = new System.Drawing.Point(330, 5);
			checkBoxUnityProject.Name = "checkBoxUnityProject";
			checkBoxUnityProject.Size = new System.Drawing.Size(256, 16);
			checkBoxUnityProject.TabIndex = 8;
			checkBoxUnityProject.Text = "Allow Multiple Connections to the Project";
			//
			//labelSymbTable
			//
			labelSymbTable.Font = new System.Drawing.Font("Tahoma", (float) 8.25, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			labelSymbTable.Location = new System.Drawing.Point(3, 30);
			labelSymbTable.Name = "labelSymbTable";
			labelSymbTable.Size = new System.Drawing.Size(166, 16);
			labelSymbTable.TabIndex = 7;
			labelSymbTable.Text = "Symbol Table";
			//
			//labelUnityFiles
			//
			labelUnityFiles.Font = new System.Drawing.Font("Tahoma", (float) 8.25, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			labelUnityFiles.Location = new System.Drawing.Point(3, 5);
			labelUnityFiles.Name = "labelUnityFiles";
			labelUnityFiles.Size = new System.Drawing.Size(182, 16);
			labelUnityFiles.TabIndex = 6;
			labelUnityFiles.Text = "Unity Project Files (*.stu)";
			//
			//PLCProjectFilesOptions
			//
			this.Controls.Add(panel2);
			this.Controls.Add(panel1);
			this.Name = "PLCProjectFilesOptions";
			this.Size = new System.Drawing.Size(752, 72);
			panel1.ResumeLayout(false);
			panel2.ResumeLayout(false);
			gridProjects.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
			///<summary>
			///Internacionalisation made easy.
			///</summary>
		private void InitializeStringResources (System.Windows.Forms.Control control) 
		{
			// Walks the controls depth first, so children are done before their parent. Each text
			// comes from "MainForm." plus the control name, for example
			// "MainForm.checkBoxreloadDB". The type test is exact, so subclasses of these controls
			// are skipped.
			string resourceWindowName = "MainForm.";

			string toolTipResPostFix = ".ToolTip";

			foreach (System.Windows.Forms.Control subControl in control.Controls) 
			{
				if (subControl.Controls.Count != 0)
				{
					InitializeStringResources (subControl);
				}

				System.Type subControlType = subControl.GetType ();
				
				if (subControlType == typeof(System.Windows.Forms.Label)|| 
					subControlType == typeof(System.Windows.Forms.RadioButton)||
					subControlType == typeof(System.Windows.Forms.Button)||
					subControlType == typeof(System.Windows.Forms.CheckBox))
				{
					subControl.Text = resService.GetString(resourceWindowName + subControl.Name);			
				}
				
				if (subControlType == typeof (System.Windows.Forms.CheckBox) ||
					subControlType == typeof (System.Windows.Forms.RadioButton) ||
					subControlType == typeof (System.Windows.Forms.TextBox) ||
					subControlType == typeof (System.Windows.Forms.Button) ||
					subControlType == typeof (System.Windows.Forms.PictureBox))
				{
						string toolTipNameInRes = resourceWindowName + subControl.Name + toolTipResPostFix;

						string stringFromResFile = resService.GetString (toolTipNameInRes);
				}

				// A PictureBox takes its image from the same key as a text would use.
				if(subControlType == typeof(System.Windows.Forms.PictureBox))
				{				
					((System.Windows.Forms.PictureBox)subControl).Image = (Image)resService.GetImage(resourceWindowName + subControl.Name);
				}

			}
		}

		
		/// <summary>
		/// The grid is hidden when genericPanel1.i is 0 and shown for any other value.
		/// </summary>
		private void genericPanel1_riseEventhandler()
		{
			if(genericPanel1.i==0)
			{
				gridProjects.Hide();
			}
			else gridProjects.Show();
		}
		/// <summary>
		/// The old bindings are cleared first. WinForms throws if a second binding is added to the
		/// same Checked property, so this lets the method run again after the settings object is
		/// replaced.
		/// </summary>
		public void CreateBindingsPLCProjectFilesOptions()
		{
			checkBoxUnityProject.DataBindings.Clear();
			checkBoxreloadDB.DataBindings.Clear();
			checkBoxUnityProject.DataBindings.Add("Checked",configService.PLCSettings,"AllowMultipleConnections");
			checkBoxreloadDB.DataBindings.Add("Checked",configService.PLCSettings,"ReloadDatabase");
		}
		public void LockPLCProjectFilesOptions()
		{			
			gridProjects.Enabled=false;
		}
		/// <summary>
		/// Reloads the texts of every child, then sets the header label again.
		/// </summary>
		public void CultureChangedPLCProjectFilesOptions()
		{
			
			InitializeStringResources (this);
			genericPanel1.SetLabel(resService.GetString("MainForm.panelBarProjFiles"));
		}

		
	}
}

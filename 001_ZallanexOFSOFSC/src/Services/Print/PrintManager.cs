using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;
using ReportPrinting;

namespace Zallanex.OFS.OFSC.Services.Print
{
	/// <summary>
	/// Print Manager class
	/// </summary>
	public class PrintManager
	{
		private PrintDialog printDialog = null;
		private PrintPreviewDialog printPreviewDialog = null;
		private ReportDocument document = null;
        private Zallanex.OFS.OFSC.Services.Resource.IResourceService resService = null;

		#region Constructor
		/// <summary>
		/// Constructor for the PrintManager class, initializes
		/// the print dialog and the print preview dialog
		/// </summary>
		public PrintManager()
		{
			this.printDialog = new PrintDialog();
			this.printPreviewDialog = new PrintPreviewDialog();
			this.document = new ReportDocument();
			// The preview window opens maximized; the fixed 200x200 bounds only matter when it is
			// restored from maximized.
			this.printPreviewDialog.Height = 200;
			this.printPreviewDialog.SetDesktopBounds(0,0,200,200);
			this.printPreviewDialog.WindowState = FormWindowState.Maximized;
			// Mono's preview window leaves its print button without effect and keeps the preview
			// as the document's print controller: there the button prints on the printer here.
			if (Type.GetType("Mono.Runtime") != null)
				foreach (Control control in this.printPreviewDialog.Controls)
					if (control is ToolBar)
						((ToolBar)control).ButtonClick += delegate(object sender, ToolBarButtonClickEventArgs e)
						{
							if (e.Button == ((ToolBar)sender).Buttons[0])
							{
								this.document.PrintController = new StandardPrintController();
								this.document.Print();
							}
						};
            // The resource service must already be registered with ServiceManager when a
            // PrintManager is built, because it is looked up only once, here.
            this.resService = (Zallanex.OFS.OFSC.Services.Resource.IResourceService)Zallanex.OFS.OFSC.Services.ServiceManager.Services.GetService(typeof(Zallanex.OFS.OFSC.Services.Resource.IResourceService));
		}
		#endregion

		#region Interface
		/// <summary>
		/// Shows the print dialog and prints the generated
		/// report accordingly
		/// </summary>
		public void Print()
		{
			// A new ReportMaker is attached on every call, so each printout reflects the
			// configuration as it is at that moment.
			ReportMaker _maker = new  ReportMaker();
			this.document.ReportMaker =  _maker;
			// The same ReportDocument instance is shared by Print and ShowPrintPreview; only its
			// ReportMaker is swapped.
			this.printDialog.Document = this.document as PrintDocument;
			if (this.printDialog.ShowDialog()== DialogResult.OK)
			{
				this.document.Print();
			}
		}

        /// <summary>
		/// Shows the print preview dialog aftre generating the
		/// report
		/// </summary>
		public void ShowPrintPreview()
		{
			ReportMaker _maker = new  ReportMaker();
			this.document.ReportMaker =  _maker;
			this.printPreviewDialog.Document = this.document as PrintDocument;
            //The preview fails when no default printer is installed,
            //so the error is caught and "No Printers Installed" is displayed.
            try
            {
                // Any exception from the preview ends up here, not only the missing-printer case.
                this.printPreviewDialog.ShowDialog();
            }
            catch
            {
                
                MessageBox.Show("No Printers Installed");
            }
         }

        /// <summary>
		/// Displays the "Save Print" dialog, generates the
		/// report and saves the contents of the report.
		/// </summary>
		public void PrintToFile()
		{
			//Create report
			ReportDocument document1 = new ReportDocument();

			ReportMaker _maker = new  ReportMaker();

			// MakeDocumentFile must run before PrintToFile is read, since it fills that text.
			_maker.MakeDocumentFile(document1);

            CheckUnicodeChar check = new CheckUnicodeChar();
		
			string text = _maker.PrintToFile;
			// The timestamp uses DateTime.ToString(), so its format follows the current culture.
			text = "OFS Configuration tool v3.40    - " + DateTime.Now.ToString() + "\r\n" + text;
            text += "\r\n\r\n\r\nCopyright (c) 2006-2012 Zallanex Electric Industries SAS";
			
			//Save to file!
			SaveFileDialog fileDialog = new SaveFileDialog();
			fileDialog.CheckPathExists = true;
			fileDialog.OverwritePrompt = true;
			fileDialog.DefaultExt = ".txt"; 
			fileDialog.Filter = "txt files (*.txt)|*.txt";
			fileDialog.AddExtension = true;
			if (fileDialog.ShowDialog() == DialogResult.OK)
			{
                // If the chosen path fails the Unicode check, an error is shown and nothing is
                // written. Cancelling the dialog also writes nothing.
                if (!check.checkUnicodeCharacter(fileDialog.FileName))
                {
                    MessageBox.Show(this.resService.GetString("Message.Unicode1"),this.resService.GetString("Message.Error"),MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // StreamWriter replaces any existing file; OverwritePrompt has already asked the
                // user to confirm that. The default encoding is UTF-8.
                StreamWriter sw = new StreamWriter(fileDialog.FileName);
				sw.Write(text);
				sw.Close();
			}
		}

		#endregion
	}
}

/*
 * Keeps a list-view row in step with a DeviceInfo: row text is the device name, sub-items are the
 * address and the symbol table path. Assigning DeviceInfo subscribes to change events on the
 * device and its generic info, then fills the row at once. Each change rebuilds the sub-items,
 * notifies the owning DeviceListView and picks the row icon, either from the device's image file
 * or from a fixed index per PLC type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Core.Enums;

namespace Zallanex.OFS.OFSC.Components
{
	/// <summary>
	/// This represents a row in a DeviceListView object
	/// </summary>
	public class DeviceListItem : ListViewItem
	{
		private DeviceInfo deviceInfo;
        /// <summary>
        /// Scratch copies that carry the name and address across the sub-item rebuild in
        /// DeviceGenericInfoChanged.
        /// </summary>
        private string DeviceName = string.Empty;
        private string DeviceAddress =string.Empty;
		
		public DeviceListItem()
		{
		}

		public DeviceListItem(DeviceInfo deviceInfo)
		{
			this.DeviceInfo = deviceInfo;
		}

		private void DeviceInfoChanged(object sender, EventArgs args)
		{
			try
			{
				DeviceInfo d = (DeviceInfo)sender;
				// Sub-items are rebuilt in order: name, then address at index 1, then path at
				// index 2; DeviceGenericInfoChanged reads the address from index 1.
				this.SubItems.Clear();
				this.Text = d.DeviceName;
				this.SubItems.Add(d.DeviceAddress);
				this.SubItems.Add(d.GenericDeviceInfo.SymbolTablePath);
			
				// The owner is cast to DeviceListView, so the row must sit in that type of list.
				if (this.ListView != null)
				{
					((DeviceListView)this.ListView).InvokeSelectedIndexChanged(this);
				}

				ResetDeviceImage();

			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message.ToString());
			}
		}

		/// <summary>
		/// Device Generic Info is used to reflect Device naming type changes(Symbolic/Numeric) on the Devices folder, 
		/// its serves as a wrapper on DeviceInfoChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void DeviceGenericInfoChanged(object sender, EventArgs args)
		{
			try
			{
				DeviceGenericInfo d = (DeviceGenericInfo)sender;
                // Name and address are saved from the row before clearing, because the generic
                // info sender supplies only the path.
                DeviceName = this.Text;
                DeviceAddress = this.SubItems[1].Text.ToString();
                this.SubItems.Clear();
                this.Text = DeviceName;
                this.SubItems.Add(DeviceAddress);
				this.SubItems.Add(d.SymbolTablePath);
				
				if (this.ListView != null)
				{
					((DeviceListView)this.ListView).InvokeSelectedIndexChanged(this);
				}
				ResetDeviceImage();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message.ToString());
			}
		}


		public DeviceInfo DeviceInfo
		{
			get { return this.deviceInfo; }
			set 
			{
				this.deviceInfo = value;
				this.deviceInfo.DevicePropertyChanged += new EventHandler(DeviceInfoChanged);
				this.deviceInfo.genericDeviceInfo.DeviceGenericPropertyChanged += new EventHandler(DeviceGenericInfoChanged);
				DeviceInfoChanged(value,null);
			}
		}

		private void ResetDeviceImage()
		{
			string strImageFileName;
			Image iconImage;
			int imageLocation;
			// An ImageIndex of -1 marks the default image stored at the end of this method, so
			// such devices skip the file branch and get their PLC icon again.
			if(deviceInfo.DeviceImage != null && deviceInfo.DeviceImage.ImageIndex != -1)
			{
				strImageFileName = deviceInfo.DeviceImage.FileName;;
				if(strImageFileName != string.Empty)
				{
					try
					{
						//Load the image from the file specified
						iconImage = Image.FromFile(strImageFileName);
						//Add the image to the image list and use its index
						imageLocation = ImageList.Images.Count;
						ImageList.Images.Add(iconImage);
						this.ImageIndex = (int)imageLocation;
						return;
					}
					catch
					{
						//Fall back to the default image
					}
					
				}
			}

			// Fallback icon chosen by the PLC parsed from the address: XTEL 0, ORPHEE 1, PL7 2,
			// UNITY 3, CONCEPT 4, anything else 5.
			DeviceAddress da = new DeviceAddress();
			da.SetDeviceAddress(this.deviceInfo.DeviceAddress);
			switch (da.PlcOption)
			{
				case PLC.XTEL:
					this.ImageIndex = 0;
					break;

				case PLC.ORPHEE:
					this.ImageIndex = 1;
					break;

				case PLC.PL7:
					this.ImageIndex = 2;
					break;

				case PLC.UNITY:
					this.ImageIndex = 3;
					break;

				case PLC.CONCEPT:
					this.ImageIndex = 4;
					break;

				default:
					this.ImageIndex = 5;
					break;
			}

			if(this.ImageList != null)
			{
                // Stores the chosen icon on the device as "Default.<PLC>" with index -1, which the
                // first check treats as no custom image.
                deviceInfo.DeviceImage = new ImageExtend(ImageList.Images[ImageIndex], "Default." + da.PlcOption, -1);
			}
		}
		
		public override object Clone() 
		{
			DeviceListItem target = new DeviceListItem();
			// This index is replaced when DeviceInfo is assigned below, since that runs
			// ResetDeviceImage.
			target.ImageIndex = this.ImageIndex;

			try
			{
				target.DeviceInfo = (DeviceInfo)this.DeviceInfo.Clone();
			}
			catch
			{
				target.DeviceInfo = new DeviceInfo();
			}
			return target;
		}

	}
}

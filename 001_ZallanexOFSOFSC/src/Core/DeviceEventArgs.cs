/*
 * Mutable carrier for a device's name, address, symbol table path and an ImageExtend value. Every
 * field stays null until assigned, and the class does not derive from EventArgs.
 */
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Services.Configuration;

namespace Zallanex.OFS.OFSC.Core
{
	public class DeviceEventArgs
	{
		string deviceName;
		string deviceAddress;
		string symbolTablePath;
		ImageExtend imageInfo;

		public DeviceEventArgs()
		{
		}

		public string DeviceAddress
		{
			get
			{
				return deviceAddress;
			}
			set
			{
				deviceAddress = value;
			}
		}
		public string DeviceName
		{
			get
			{
				return deviceName;
			}
			set
			{
				deviceName = value;
			}
		}
		public string SymbolTablePath
		{
			get
			{
				return symbolTablePath;
			}
			set
			{
				symbolTablePath = value;
			}
		}
		public ImageExtend ImageInfo
		{
			get
			{
				return imageInfo;
			}
			set
			{
				imageInfo = value;
			}
		}
		
	}

}

/*
 * Static helpers that narrow a full PropertyDescriptorCollection to the entries that apply to a
 * device. The choice depends on the DeviceAddress driver (SelectedAddress) and PLC option and, for
 * adjustment, on the type of the root object. Each method picks the wanted descriptors by name
 * into a new collection and returns it, and does not modify the input collection. The adjustment
 * and generic filters work in a CustomPropertyDescriptorCollection, which supports removing
 * entries and marking them read-only, then copy its array into a standard collection.
 */
using System.ComponentModel;

using Zallanex.OFS.OFSC.Core.CustomAttributes;
using Zallanex.OFS.OFSC.Core.Enums;

namespace Zallanex.OFS.OFSC.Core.TypeConverters
{
	/// <summary>
	/// Summary description for PropertyLimitor.
	/// </summary>
	public class PropertyLimitor
	{
		/// <summary>
		/// Private, so the class is used only through its static methods.
		/// </summary>
		private PropertyLimitor()
		{

		}

		/// <summary>
		/// Returns DeviceID, DeviceName, DeviceAddress, DeviceImage, GenericDeviceInfo and
		/// CommunicationInfo for every addr, null included, since both branches add the same two
		/// entries.
		/// </summary>
		public static System.ComponentModel.PropertyDescriptorCollection GetDeviceProperties(DeviceAddress addr, System.ComponentModel.PropertyDescriptorCollection propCollection)
		{
			System.ComponentModel.PropertyDescriptorCollection pColFiltered
				= new PropertyDescriptorCollection(new System.ComponentModel.PropertyDescriptor[]
				{
						propCollection["DeviceID"],
						propCollection["DeviceName"],
						propCollection["DeviceAddress"],
						propCollection["DeviceImage"],
				});

			if (addr != null && addr.SelectedAddress != Driver.NONE)
			{
				pColFiltered.Add(propCollection["GenericDeviceInfo"]);
                pColFiltered.Add(propCollection["CommunicationInfo"]);
			}
            else
            {
                pColFiltered.Add(propCollection["GenericDeviceInfo"]);
                pColFiltered.Add(propCollection["CommunicationInfo"]);
            }
			return pColFiltered;
		}
		/// <summary>
		/// A null address or Driver.NONE gives Adjustment then PushData, without Driver. Otherwise
		/// Driver comes first. TCP_IP_Direct adds PushData unless the PLC is XTEL or ORPHEE,
		/// ModbusTCPGateway never adds it, and any other driver does. For example, TCP_IP_Direct
		/// with PLC.XTEL gives Driver and Adjustment. TimeStamped is never included.
		/// </summary>
		public static System.ComponentModel.PropertyDescriptorCollection GetCommunicationProperties(DeviceAddress addr, System.ComponentModel.PropertyDescriptorCollection propCollection)
		{
			System.ComponentModel.PropertyDescriptorCollection pColFiltered
				= new PropertyDescriptorCollection(new System.ComponentModel.PropertyDescriptor[]
				{
				});

			if (addr == null || addr.SelectedAddress == Driver.NONE)
			{
				pColFiltered.Add(propCollection["Adjustment"]);
				pColFiltered.Add(propCollection["PushData"]);
			}
			else
			{
				switch (addr.SelectedAddress)
				{
					case Driver.TCP_IP_Direct:
						{
							pColFiltered.Add(propCollection["Driver"]);
							if (addr.PlcOption != PLC.XTEL && addr.PlcOption != PLC.ORPHEE)
							{
								pColFiltered.Add(propCollection["PushData"]);
							}
							pColFiltered.Add(propCollection["Adjustment"]);
							break;
						}
					case Driver.ModbusTCPGateway:
						{
							pColFiltered.Add(propCollection["Driver"]);
							pColFiltered.Add(propCollection["Adjustment"]);
							break;
						}
					default:
						{
							pColFiltered.Add(propCollection["Driver"]);
							pColFiltered.Add(propCollection["Adjustment"]);
							pColFiltered.Add(propCollection["PushData"]);
							break;
						}
				}
			}
			return pColFiltered;
		}
		/// <summary>
		/// Starts from MaxChannel, FrameTimeout, DeviceTimeout and MaxPending. When rootInfo is
		/// exactly a DefaultDevice, only MaxPending is dropped and the driver rules below are
		/// skipped.
		/// </summary>
		public static System.ComponentModel.PropertyDescriptorCollection GetAdjustmentProperties(DeviceAddress addr, System.ComponentModel.PropertyDescriptorCollection propCollection, object rootInfo)
		{
			CustomPropertyDescriptorCollection pColFiltered = new CustomPropertyDescriptorCollection();
			pColFiltered.Add(propCollection["MaxChannel"]);
			pColFiltered.Add(propCollection["FrameTimeout"]);
			pColFiltered.Add(propCollection["DeviceTimeout"]);
			pColFiltered.Add(propCollection["MaxPending"]);

			if (rootInfo != null && rootInfo.GetType() == typeof(DefaultDevice))
			{
				//MaxPending only for Branches
				pColFiltered.Remove(propCollection["MaxPending"]);
			}
			else
			{
				if (addr != null && addr.SelectedAddress != Driver.NONE)
				{
					// Drivers not named here keep all four entries, and so do the listed drivers
					// up to and including UFP.
					switch (addr.SelectedAddress)
					{
						case Driver.FIP:
						case Driver.FIP_PCMICA:
						case Driver.ISAWAY:
						case Driver.PCIWAY:
						case Driver.TCP_IP_Xway:
						case Driver.ETHWAY:
						case Driver.USBX:
						case Driver.UNITELWAY:
						case Driver.XWAYGATEWAY:
						//Issue 237:  We need to be able to modify MaxChannel for UFP devices to specify the number of addresses that a device will take.
						case Driver.UFP:
							{
								break;
							}
						case Driver.ModbusSerial:
							{
                                pColFiltered.Remove(propCollection["MaxChannel"]);
								break;
							}
						// For example, ModbusTCPGateway with PLC.NONE loses MaxChannel, and with
						// any other PLC keeps it but read-only.
						case Driver.ModbusTCPGateway:
							{
								if (addr.PlcOption == PLC.NONE)
								{
									pColFiltered.Remove(propCollection["MaxChannel"]);
								}
								else
								{
									pColFiltered.SetReadOnly(propCollection["MaxChannel"]);
								}
								break;
							}

					}
				}
			}
			// Copies the filtered array into a plain PropertyDescriptorCollection for the caller.
			System.ComponentModel.PropertyDescriptorCollection pColFiltered1
				= new PropertyDescriptorCollection(pColFiltered.GetArray());
			return pColFiltered1;
			
		}
		
		/// <summary>
		/// Starts from eleven descriptors and removes some depending on driver and PLC. On the
		/// drivers that test for it, only UNITY and CONCEPT PLCs keep the consistency entries.
		/// </summary>
		public static System.ComponentModel.PropertyDescriptorCollection GetGenericProperties(DeviceAddress addr, System.ComponentModel.PropertyDescriptorCollection propCollection)
		{
			CustomPropertyDescriptorCollection pColFiltered = new CustomPropertyDescriptorCollection();
			pColFiltered.Add(propCollection["SymbolTablePath"]);
			pColFiltered.Add(propCollection["PLCEmbeddedData"]);
			pColFiltered.Add(propCollection["DbAccess"]);
			pColFiltered.Add(propCollection["MachineName"]);
			pColFiltered.Add(propCollection["PreLoad"]);
			pColFiltered.Add(propCollection["DynamicConsistency"]);
			pColFiltered.Add(propCollection["ConsistencyLevel"]);
			pColFiltered.Add(propCollection["ReadOnly"]);
			pColFiltered.Add(propCollection["Simulated"]);
			pColFiltered.Add(propCollection["UnlocatedSupport"]);
			pColFiltered.Add(propCollection["Comment"]);

			if (addr != null && addr.SelectedAddress != Driver.NONE)
			{
				switch (addr.SelectedAddress)
				{
					// For example, TCP_IP_Direct with a PLC other than UNITY or CONCEPT loses
					// DynamicConsistency, ConsistencyLevel and UnlocatedSupport, leaving eight
					// entries.
					case Driver.ModbusSerial:
					case Driver.TCP_IP_Direct:
					case Driver.ModbusPlus:
					case Driver.USB:
						{
							if (!(addr.PlcOption == PLC.UNITY || addr.PlcOption == PLC.CONCEPT))
							{
								pColFiltered.Remove(propCollection["DynamicConsistency"]);
								pColFiltered.Remove(propCollection["ConsistencyLevel"]);
								pColFiltered.Remove(propCollection["UnlocatedSupport"]);
							}
							break;
						}
					case Driver.ModbusTCPGateway:
						{
							if (addr.PlcOption == PLC.NONE)
							{
								pColFiltered.Remove(propCollection["SymbolTablePath"]);
							}
							break;
						}
					// Unlike the group above, this group keeps UnlocatedSupport, so a PLC other
					// than UNITY or CONCEPT leaves nine entries. USBX and XWAYGATEWAY match no
					// case here and keep all eleven.
					case Driver.FIP:
					case Driver.FIP_PCMICA:
					case Driver.ISAWAY:
					case Driver.PCIWAY:
					case Driver.TCP_IP_Xway:
					case Driver.ETHWAY:
					case Driver.UNITELWAY:
					case Driver.UFP:
						{
							if (!(addr.PlcOption == PLC.UNITY || addr.PlcOption == PLC.CONCEPT))
							{
								pColFiltered.Remove(propCollection["DynamicConsistency"]);
								pColFiltered.Remove(propCollection["ConsistencyLevel"]);
							}
							break;
						}
				}

			}
			System.ComponentModel.PropertyDescriptorCollection pColFiltered1
				= new PropertyDescriptorCollection(pColFiltered.GetArray());
			return pColFiltered1;
		}
	}
		

}

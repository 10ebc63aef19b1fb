/*
 * Checks a configuration XML file against allowed values and reports all detected problems in one
 * message. validateXMLFile loads the file and walks each DeviceAlias counted by NbDevices. It then
 * checks the DefaultDevice, DynamicDevice, diagnostic, simulation, PLC, communication, feature,
 * symbol and miscellaneous sections. Each setting is read with keyValue or keyValueDevice and
 * tested with validateXML, validateXML1 or validateBoolXML against ranges and value pairs held in
 * the embedded ValidateXML.xml resource. Several checks run, or are reported, only for particular
 * Version values that OFSVersion reads from the Miscellaneous section. Failures are gathered into
 * one string shown in a message box, while any exception makes the method return false with no
 * message.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Configuration;
using System.Reflection;
using Zallanex.OFS.OFSC.Services.Resource;
namespace Zallanex.OFS.OFSC.Services
{
	/// <summary>
	/// Configuration validation for config.xml
	/// </summary>
	public class ValidateXML
	{
		/// <summary>
		/// Resource service taken from ServiceManager when the instance is built. It supplies the
		/// localized fragments Display.Address1, Display.Address2 and Display.ValueOf, which are
		/// concatenated around a key name and a path to form every error line.
		/// </summary>
		IResourceService resService = (IResourceService)ServiceManager.Services.GetService(typeof( IResourceService ));

		/// <summary>
		/// Constructor
		/// </summary>
		public ValidateXML()
		{
		}

		/// <summary>
		/// Configuration validation for config.xml
		/// </summary>
		public bool validateXMLFile(String archiveXml)
		{
			// Everything below runs inside this one try. Any exception ends validation and returns
			// false with no message, and the errors already gathered are discarded. Causes include
			// a missing file, a missing section (SelectSingleNode giving null), a missing numeric
			// key (int.Parse of null) or a non-integer value.
			try
			{
				//Node Path
					String deviceAlias = "/Configuration/DeviceAliases";
					// device selects every DeviceAlias element in the loaded file. The
					// deviceGeneral, devicePushData, deviceDebugTS and deviceCLC paths are never
					// evaluated against the file. They only serve as lookup paths into the
					// embedded ValidateXML.xml rules and as text in error messages, while
					// per-device values are read relative to each DeviceAlias element.
					String device = "/Configuration/DeviceAliases/DeviceAlias";
					String deviceGeneral = "/Configuration/DeviceAliases/DeviceAlias/Properties/General";
					String devicePushData = "/Configuration/DeviceAliases/DeviceAlias/Properties/Communication/PushData";
					String deviceDebugTS = "/Configuration/DeviceAliases/DeviceAlias/Properties/Communication/SourceEventTimeStamping";
					String deviceCLC = "/Configuration/DeviceAliases/DeviceAlias/Properties/Communication/AdjustmentInfo";

					// Paths for the single DefaultDevice, DynamicDevice and global sections.
					// Unlike the per-device paths, these are evaluated against the file itself by
					// keyValue, and the same string is used to find the matching rule in
					// ValidateXML.xml.
					String devGeneral = "/Configuration/DefaultDevice/General";

					String devPushData = "/Configuration/DefaultDevice/Communication/PushData";
					String clcInfo = "/Configuration/DefaultDevice/Communication/AdjustmentInfo";

					String dynGeneral = "/Configuration/DynamicDevice/General";

					String dynClcInfo = "/Configuration/DynamicDevice/Communication/AdjustmentInfo";

					String mode = "/Configuration/DiagnosticSettings/ServerMode";
					String logTrace = "/Configuration/DiagnosticSettings/LogTrace";
					String simulationServer = "/Configuration/SimulationServer";
					String consistency = "/Configuration/PLC/DynamicConsistency";
					String projectFiles = "/Configuration/PLC/ProjectFiles";
					String unityPro = "/Configuration/PLC/ProjectFiles/UnityPro";
					String communicationServer = "/Configuration/CommunicationServer";
					String features = "/Configuration/Options/Features";
					String extensions = "/Configuration/Symbols";
					String Lock = "/Configuration/Miscellaneous";
					// Stays null while no check fails, and the final null test alone decides the
					// result. The first failure concatenates onto null, which C# treats as an
					// empty string, so the shown message always begins with a newline.
					string errorString = null;

				// FileShare.ReadWrite lets the file be opened while another process holds it open
				// for writing. The same file is reopened and reparsed by every keyValue,
				// OFSVersion and validateSymbols call below, so one validation reads it many
				// times.
				FileStream fs = new FileStream(archiveXml, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

				// DTDs are parsed, but entity expansion is capped at 100 characters, and with a
				// null resolver no external entity or DTD is fetched. Every helper that opens the
				// file repeats these settings.
				XmlReaderSettings settings = new XmlReaderSettings();
				settings.ProhibitDtd = false;
				settings.MaxCharactersFromEntities = 100;
				settings.XmlResolver = null;

				XmlReader reader = XmlReader.Create(fs, settings);

				XmlDocument doc = new XmlDocument();

				try
				{   
					// read from the stream
					doc.Load( reader );
				}
				finally
				{    
					// Closing in finally releases the file even when Load throws; the exception
					// still propagates to the outer catch.
					fs.Close();
					reader.Close();
				}

				// DeviceAliases, like every section read in this class, holds add elements with
				// key and value attributes. If the section is absent, the cast yields null and the
				// SelectNodes call on the next line throws.
				XmlElement deviceAliasElement = (XmlElement)doc.SelectSingleNode(deviceAlias);

				XmlNodeList keyElementDeviceAlias = deviceAliasElement.SelectNodes("add");
				string devValue = null;
				// Scans every add entry without stopping at a match, so if NbDevices appears twice
				// the last one wins. The same last-match rule holds in every lookup loop in this
				// class.
				foreach(XmlElement element in keyElementDeviceAlias)
				{
					object strValue = element.GetAttribute("key");
					if(strValue.ToString().Equals("NbDevices"))
					{
						devValue = element.GetAttribute("value");
					}
				}
				// NbDevices bounds both device loops. A missing key leaves devValue null and
				// int.Parse throws. Zero or a negative count skips all device checks, since the
				// loops never run.
				int nbDevice = int.Parse(devValue);

				// Devices are matched by position. With fewer DeviceAlias elements than NbDevices,
				// devices[i] gives null for the extra index and the call on it throws, ending
				// validation. DeviceAlias elements beyond NbDevices are never checked.
				XmlNodeList devices = doc.SelectNodes(device);

				for(int i=0; i<nbDevice; i++)
				{
					// Reset for each device so one device's address or name never carries over to
					// the next. A device without DeviceName contributes null, which adds no text
					// to its error line.
					string devAddress = null;
					string devName = null;
					// The relative path "add" scans only the direct add children of the current
					// DeviceAlias, not those in its Properties subsections.
					XmlNodeList deviceAliasesList = devices[i].SelectNodes("add");
					foreach(XmlElement element in deviceAliasesList)
					{
						object strValue = element.GetAttribute("key");
						if(strValue.ToString().Equals("DeviceAddress"))
						{
							devAddress = element.GetAttribute("value");
						}
					
						if(strValue.ToString().Equals("DeviceName"))
						{
							devName = element.GetAttribute("value");
						}
					}
					// The address check receives the absolute device path, the key name and the
					// raw value, which is null if DeviceAddress is missing. A failure names the
					// device in the message instead of naming a path.
					ValidateAddress validateAddress = new ValidateAddress();
					if(!validateAddress.validateAddressString(device,"DeviceAddress",devAddress))
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.Address1") + devName + resService.GetString("Display.Address2");
					}
				}

				// Second pass over the same devices, checking each one's Properties subsections.
				// Each check reads one key relative to the current DeviceAlias and compares it
				// with the rule found at the matching absolute path in ValidateXML.xml.
				for(int i=0; i<nbDevice; i++)
				{
					//DeviceAliases
					//DataBaseAccess
					string Device_DataBaseAccess = keyValueDevice((XmlElement)devices[i],"Properties/General","DataBaseAccess");
					if(!validateXML(deviceGeneral,"DataBaseAccess",Device_DataBaseAccess))
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "DataBaseAccess - " + deviceGeneral + resService.GetString("Display.Address2");
					}

					//Preload
					string Device_Preload = keyValueDevice((XmlElement)devices[i],"Properties/General","Preload");
					if(!validateXML(deviceGeneral,"Preload",Device_Preload))
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "Preload - " + deviceGeneral + resService.GetString("Display.Address2");
					}

					//Consistency
					string Device_Consistency = keyValueDevice((XmlElement)devices[i],"Properties/General","Consistency");
					// validateBoolXML accepts only an exact, case-sensitive match with one of the
					// rule's two comma-separated values. A missing key gives null, which matches
					// neither value and is reported as an error.
					if(!validateBoolXML(deviceGeneral,"Consistency",Device_Consistency))
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "Consistency - " + deviceGeneral + resService.GetString("Display.Address2");
					}
					//ConsistencyLevel
					string Device_ConsistencyLevel = keyValueDevice((XmlElement)devices[i],"Properties/General","ConsistencyLevel");
					// A ConsistencyLevel of exactly "1" is reported for every device, whatever the
					// rule range. Any other string goes through the numeric range check. For
					// example, "1" always adds an error line, while "2" passes if the rule range
					// contains 2.
					if(Device_ConsistencyLevel != "1")
					{
						if(!validateXML(deviceGeneral,"ConsistencyLevel",Device_ConsistencyLevel))
						{
							errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "ConsistencyLevel - " + deviceGeneral + resService.GetString("Display.Address2");
						}
					}
					else
					{
						errorString = errorString + "\n" + resService.GetString( "Display.ValueOf") + "ConsistencyLevel - " + deviceGeneral + resService.GetString("Display.Address2"); 
					}
					//Simulated
					string Device_Simulated = keyValueDevice((XmlElement)devices[i],"Properties/General","Simulated");
					if(!validateBoolXML(deviceGeneral,"Simulated",Device_Simulated))
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "Simulated - " + deviceGeneral + resService.GetString("Display.Address2");
					}
					//ReadOnly
					string Device_ReadOnly = keyValueDevice((XmlElement)devices[i],"Properties/General","ReadOnly");
					if(!validateBoolXML(deviceGeneral,"ReadOnly",Device_ReadOnly))
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "ReadOnly - " + deviceGeneral + resService.GetString("Display.Address2");
					}
					//UsingDataDic
					string Device_UsingDataDic = keyValueDevice((XmlElement)devices[i],"Properties/General","UsingDataDic");
					if(!validateBoolXML(deviceGeneral,"UsingDataDic",Device_UsingDataDic))
					{
						// A failed UsingDataDic check is reported only when Version is 333, 334,
						// 335 or 340; for any other version, or no version, the failure is
						// ignored. The message labels the setting UsingDataDictionary.
						String ofsVersion = OFSVersion(archiveXml);
						if(ofsVersion == "333" || ofsVersion == "334" || ofsVersion == "335" || ofsVersion == "340")
						{
							errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "UsingDataDictionary - " + deviceGeneral + resService.GetString("Display.Address2");
						}
					}

					//NoCommunicationBreak
					string Device_NoCommunicationBreak = keyValueDevice((XmlElement)devices[i],"Properties/General","NoCommunicationBreak");
					string Device_NewSymbolDetection = keyValueDevice((XmlElement)devices[i],"Properties/General","NewSymbolDetection");
					
					// NoCommunicationBreak and NewSymbolDetection failures are reported only for
					// Version 335 or 340, so on other versions an invalid or missing value passes
					// silently. Each check reparses the file to get the version.
					if(!validateBoolXML(deviceGeneral,"NoCommunicationBreak",Device_NoCommunicationBreak))
					{
                        String ofsVersion = OFSVersion(archiveXml);
						if(ofsVersion == "335" || ofsVersion == "340")
						{
							errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "NoCommunicationBreak - " + deviceGeneral + resService.GetString("Display.Address2");
						}
					}
                    	if(!validateBoolXML(deviceGeneral,"NewSymbolDetection",Device_NewSymbolDetection))
					{
                        String ofsVersion = OFSVersion(archiveXml);
						if(ofsVersion == "335" || ofsVersion == "340")
						{
							errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "NewSymbolDetection - " + deviceGeneral + resService.GetString("Display.Address2");
						}
					}
					//UnlocatedSupport
					string Device_UnlocatedSupport = keyValueDevice((XmlElement)devices[i],"Properties/General","UnlocatedSupport");
					if(!validateBoolXML(deviceGeneral,"UnlocatedSupport",Device_UnlocatedSupport))
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "UnlocatedSupport - " + deviceGeneral + resService.GetString("Display.Address2");
					}

					//PushData
					//ServiceSupport
					string Device_ServiceSupport_psh = keyValueDevice((XmlElement)devices[i],"Properties/Communication/PushData","ServiceSupport");
					// PushData settings come from the device's Properties/Communication/PushData
					// subsection, and every version requires it, because keyValueDevice throws
					// when it is absent.
					if(!validateBoolXML(devicePushData,"ServiceSupport",Device_ServiceSupport_psh))
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "ServiceSupport - " + devicePushData + resService.GetString("Display.Address2");
					}
					//InitialValue
					string Device_InitialValue = keyValueDevice((XmlElement)devices[i],"Properties/Communication/PushData","InitialValue");
					if(!validateXML(devicePushData,"InitialValue",Device_InitialValue))
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "InitialValue - " + devicePushData + resService.GetString("Display.Address2");
					}
					//StampOption
					string Device_StampOption = keyValueDevice((XmlElement)devices[i],"Properties/Communication/PushData","StampOption");
					if(!validateBoolXML(devicePushData,"StampOption",Device_StampOption))
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "StampOption - " + devicePushData + resService.GetString("Display.Address2");
					}

					// Version is fetched again for every device by reparsing the file. The
					// SourceEventTimeStamping block is read only when the version is exactly
					// "340", so on other versions that subsection may be absent without aborting.
					String ofsVersion340 = OFSVersion(archiveXml);
					//SourceEventTimeStamping
					if(ofsVersion340 == "340")
					{
						//EventServiceSupport
						string Device_EventServiceSupport_deb = keyValueDevice((XmlElement)devices[i],"Properties/Communication/SourceEventTimeStamping","EventServiceSupport");
						if(!validateBoolXML(deviceDebugTS,"EventServiceSupport",Device_EventServiceSupport_deb))
						{
							errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "EventServiceSupport - " + deviceDebugTS + resService.GetString("Display.Address2");
						}

						//PLCEventMaxPending
						string Device_PLCEventMaxPending = keyValueDevice((XmlElement)devices[i],"Properties/Communication/SourceEventTimeStamping","PLCEventMaxPending");
						if(!validateXML(deviceDebugTS,"PLCEventMaxPending",Device_PLCEventMaxPending))
						{
							errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "PLCEventMaxPending - " + deviceDebugTS + resService.GetString("Display.Address2");
						}
						//PLCEventPollingRate
						string Device_PLCEventPollingRate = keyValueDevice((XmlElement)devices[i],"Properties/Communication/SourceEventTimeStamping","PLCEventPollingRate");
						// The three polling rates use validateXML1, which adds to the range check
						// a rejection of values from 1 to 249; the worked example is on that
						// method.
						if(!validateXML1(deviceDebugTS,"PLCEventPollingRate",Device_PLCEventPollingRate))
						{
							errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "PLCEventPollingRate - " + deviceDebugTS + resService.GetString("Display.Address2");
						}
						//BMXCRAEventPollingRate
						string Device_BMXCRAEventPollingRate = keyValueDevice((XmlElement)devices[i],"Properties/Communication/SourceEventTimeStamping","BMXCRAEventPollingRate");
						if(!validateXML1(deviceDebugTS,"BMXCRAEventPollingRate",Device_BMXCRAEventPollingRate))
						{
							errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "BMXCRAEventPollingRate - " + deviceDebugTS + resService.GetString("Display.Address2");
						}
						//BMXERTEventPollingRate
						string Device_BMXERTEventPollingRate = keyValueDevice((XmlElement)devices[i],"Properties/Communication/SourceEventTimeStamping","BMXERTEventPollingRate");
						if(!validateXML1(deviceDebugTS,"BMXERTEventPollingRate",Device_BMXERTEventPollingRate))
						{
							errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "BMXERTEventPollingRate - " + deviceDebugTS + resService.GetString("Display.Address2");
						}						
						
					}
					//AdjustmentInfo
					//MaxChannel
					string Device_MaxChannel = keyValueDevice((XmlElement)devices[i],"Properties/Communication/AdjustmentInfo","MaxChannel");
					if(!validateXML(deviceCLC,"MaxChannel",Device_MaxChannel))
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "MaxChannel - " + deviceCLC + resService.GetString("Display.Address2");
					}
					//FrameTimeOut
					string Device_FrameTimeOut = keyValueDevice((XmlElement)devices[i],"Properties/Communication/AdjustmentInfo","FrameTimeOut");
					if(!validateXML(deviceCLC,"FrameTimeOut",Device_FrameTimeOut))
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "FrameTimeOut - " + deviceCLC + resService.GetString("Display.Address2");
					}
					//DeviceTimeOut
					string Device_DeviceTimeOut = keyValueDevice((XmlElement)devices[i],"Properties/Communication/AdjustmentInfo","DeviceTimeOut");
					if(!validateXML(deviceCLC,"DeviceTimeOut",Device_DeviceTimeOut))
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "DeviceTimeOut - " + deviceCLC + resService.GetString("Display.Address2");
					}
					//MaxPending
					string Device_MaxPending = keyValueDevice((XmlElement)devices[i],"Properties/Communication/AdjustmentInfo","MaxPending");
					if(!validateXML(deviceCLC,"MaxPending",Device_MaxPending))
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "MaxPending - " + deviceCLC + resService.GetString("Display.Address2");
					}
				}

				//DefaultDevice
				string DefaultDevice_Preload = keyValue(archiveXml, devGeneral, "Preload");
				if (!validateXML(devGeneral, "Preload",DefaultDevice_Preload))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "Preload - " + devGeneral + resService.GetString("Display.Address2");
				}
				string DefaultDevice_Consistency = keyValue(archiveXml, devGeneral, "Consistency");
				if(!validateBoolXML(devGeneral, "Consistency",DefaultDevice_Consistency))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "Consistency - " + devGeneral + resService.GetString("Display.Address2");
				}
				string DefaultDevice_ConsistencyLevel = keyValue(archiveXml, devGeneral, "ConsistencyLevel");
				// As for devices, "1" bypasses the range check. Here it is reported only when
				// Version is 332, 333, 334, 335 or 340, and Version is read from doc directly
				// rather than through OFSVersion. With any other version, or none, a value of "1"
				// passes silently.
				if(DefaultDevice_ConsistencyLevel != "1")
				{
					if(!validateXML(devGeneral, "ConsistencyLevel",DefaultDevice_ConsistencyLevel))
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "ConsistencyLevel - " + devGeneral + resService.GetString("Display.Address2");
					}
				}
				else
				{
					// If Miscellaneous is missing, the cast yields null and SelectNodes throws,
					// ending validation.
					XmlElement element1 = (XmlElement)doc.SelectSingleNode("/Configuration/Miscellaneous");
					
					XmlNodeList keyElement = element1.SelectNodes("add");
					string val = null;
					foreach(XmlElement element in keyElement)
					{
						object strValue = element.GetAttribute("key");
						if(strValue.ToString().Equals("Version"))
						{
							val = element.GetAttribute("value");
						}
					}
					if(val == "332" || val == "333" || val == "334" || val == "335" || val == "340")
					{
					errorString = errorString + "\n" + resService.GetString("Display.ValueOf") + "ConsistencyLevel - " + devGeneral + resService.GetString("Display.Address2"); 
				}
				}

				string DefaultDevice_Simulated = keyValue(archiveXml, devGeneral, "Simulated");
				if(!validateBoolXML(devGeneral, "Simulated",DefaultDevice_Simulated))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "Simulated - " + devGeneral + resService.GetString("Display.Address2");
				}
				string DefaultDevice_ReadOnly = keyValue(archiveXml, devGeneral, "ReadOnly");
				if(!validateBoolXML(devGeneral, "ReadOnly",DefaultDevice_ReadOnly))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "ReadOnly - " + devGeneral + resService.GetString("Display.Address2");
				}
				string DefaultDevice_UnlocatedSupport = keyValue(archiveXml, devGeneral, "UnlocatedSupport");
				if(!validateBoolXML(devGeneral, "UnlocatedSupport",DefaultDevice_UnlocatedSupport))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "UnlocatedSupport - " + devGeneral + resService.GetString("Display.Address2");
				}

				// The PushData and AdjustmentInfo defaults use the DefaultDevice/Communication
				// paths, both for reading the file and for finding the rule.
				string DefaultDevice_ServiceSupport_psh = keyValue(archiveXml, devPushData, "ServiceSupport");
				if(!validateBoolXML(devPushData, "ServiceSupport",DefaultDevice_ServiceSupport_psh))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "ServiceSupport - " + devPushData + resService.GetString("Display.Address2");
				}
				string DefaultDevice_InitialValue = keyValue(archiveXml, devPushData, "InitialValue");
				if(!validateXML(devPushData, "InitialValue",DefaultDevice_InitialValue))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "InitialValue - " + devPushData + resService.GetString("Display.Address2");
				}
				string DefaultDevice_StampOption = keyValue(archiveXml, devPushData, "StampOption");
				if(!validateBoolXML(devPushData, "StampOption",DefaultDevice_StampOption))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "StampOption - " + devPushData + resService.GetString("Display.Address2");
				}

				
				string DefaultDevice_MaxChannel = keyValue(archiveXml, clcInfo, "MaxChannel");
				if(!validateXML(clcInfo, "MaxChannel",DefaultDevice_MaxChannel))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "MaxChannel - " + clcInfo + resService.GetString("Display.Address2");
				}
				string DefaultDevice_FrameTimeOut = keyValue(archiveXml, clcInfo, "FrameTimeOut");
				if(!validateXML(clcInfo, "FrameTimeOut",DefaultDevice_FrameTimeOut))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "FrameTimeOut - " + clcInfo + resService.GetString("Display.Address2");
				}
				string DefaultDevice_DeviceTimeOut = keyValue(archiveXml, clcInfo, "DeviceTimeOut");
				if(!validateXML(clcInfo, "DeviceTimeOut",DefaultDevice_DeviceTimeOut))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "DeviceTimeOut - " + clcInfo + resService.GetString("Display.Address2");
				}
				string DefaultDevice_MaxPending = keyValue(archiveXml, clcInfo, "MaxPending");
				if(!validateXML(clcInfo, "MaxPending",DefaultDevice_MaxPending))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "MaxPending - " + clcInfo + resService.GetString("Display.Address2");
				}

				//DynamicDevice
				string DynamicDevice_Simulated = keyValue(archiveXml, dynGeneral, "Simulated");
				if(!validateBoolXML(dynGeneral, "Simulated",DynamicDevice_Simulated))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "Simulated - " + dynGeneral + resService.GetString("Display.Address2");
				}
				string DynamicDevice_ReadOnly = keyValue(archiveXml, dynGeneral, "ReadOnly");
				if(!validateBoolXML(dynGeneral, "ReadOnly",DynamicDevice_ReadOnly))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "ReadOnly - " + dynGeneral + resService.GetString("Display.Address2");
				}
				string DynamicDevice_UnlocatedSupport = keyValue(archiveXml, dynGeneral, "UnlocatedSupport");
				if(!validateBoolXML(dynGeneral, "UnlocatedSupport",DynamicDevice_UnlocatedSupport))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "UnlocatedSupport - " + dynGeneral + resService.GetString("Display.Address2");
				}

				string DynamicDevice_MaxChannel = keyValue(archiveXml, dynClcInfo, "MaxChannel");
				if(!validateXML(dynClcInfo, "MaxChannel",DynamicDevice_MaxChannel))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "MaxChannel - " + dynClcInfo + resService.GetString("Display.Address2");
				}
				string DynamicDevice_FrameTimeOut = keyValue(archiveXml, dynClcInfo, "FrameTimeOut");
				if(!validateXML(dynClcInfo, "FrameTimeOut",DynamicDevice_FrameTimeOut))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "FrameTimeOut - " + dynClcInfo + resService.GetString("Display.Address2");
				}
				string DynamicDevice_DeviceTimeOut = keyValue(archiveXml, dynClcInfo, "DeviceTimeOut");
				if(!validateXML(dynClcInfo, "DeviceTimeOut",DynamicDevice_DeviceTimeOut))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "DeviceTimeOut - " + dynClcInfo + resService.GetString("Display.Address2");
				}

				//DiagnosticSettings
				string DiagnosticSettings_OPCSpyMode = keyValue(archiveXml, mode, "OPCSpyMode");
				if(!validateXML(mode, "OPCSpyMode",DiagnosticSettings_OPCSpyMode))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "OPCSpyMode - " + mode + resService.GetString("Display.Address2");
				}
				string DiagnosticSettings_ShowWindow = keyValue(archiveXml, mode, "ShowWindow");
				if(!validateXML(mode, "ShowWindow",DiagnosticSettings_ShowWindow))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "ShowWindow - " + mode + resService.GetString("Display.Address2");
				}
				// The LogTrace flags use the two-value check, so a missing key is reported as an
				// invalid value instead of aborting.
				string DiagnosticSettings_OverWriteLog = keyValue(archiveXml, logTrace, "OverWriteLog");
				if(!validateBoolXML(logTrace, "OverWriteLog",DiagnosticSettings_OverWriteLog))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "OverWriteLog - " + logTrace + resService.GetString("Display.Address2");
				}
				string DiagnosticSettings_debugLog_deb = keyValue(archiveXml, logTrace, "DebugLog");
				if(!validateBoolXML(logTrace, "DebugLog",DiagnosticSettings_debugLog_deb))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "DebugLog - " + logTrace + resService.GetString("Display.Address2");
				}
				string DiagnosticSettings_SymbolManager = keyValue(archiveXml, logTrace, "SymbolManager");
				if(!validateBoolXML(logTrace, "SymbolManager",DiagnosticSettings_SymbolManager))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "SymbolManager - " + logTrace + resService.GetString("Display.Address2");
				}
				string DiagnosticSettings_NetworkLog = keyValue(archiveXml, logTrace, "NetworkLog");
				if(!validateBoolXML(logTrace, "NetworkLog",DiagnosticSettings_NetworkLog))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "NetworkLog - " + logTrace + resService.GetString("Display.Address2");
				}
				string DiagnosticSettings_QueryGenerator = keyValue(archiveXml, logTrace, "QueryGenerator");
				if(!validateBoolXML(logTrace, "QueryGenerator",DiagnosticSettings_QueryGenerator))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "QueryGenerator - " + logTrace + resService.GetString("Display.Address2");
				}

				// SimulatorMode is a two-value flag, while InitialValue, MaxValue and
				// NotificationAdjustFactor below are inclusive integer ranges from the
				// SimulationServer rule section.
				string SimulationServer_SimulatorMode = keyValue(archiveXml, simulationServer, "SimulatorMode");
				if(!validateBoolXML(simulationServer, "SimulatorMode",SimulationServer_SimulatorMode))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "SimulatorMode - " + simulationServer + resService.GetString("Display.Address2");
				}
				string SimulationServer_InitialValue = keyValue(archiveXml, simulationServer, "InitialValue");
				if(!validateXML(simulationServer, "InitialValue",SimulationServer_InitialValue))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "InitialValue - " + simulationServer + resService.GetString("Display.Address2");
				}
				string SimulationServer_MaxValue = keyValue(archiveXml, simulationServer, "MaxValue");
				if(!validateXML(simulationServer, "MaxValue",SimulationServer_MaxValue))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "MaxValue - " + simulationServer + resService.GetString("Display.Address2");
				}
				string SimulationServer_NotificationAdjustFactor = keyValue(archiveXml, simulationServer, "NotificationAdjustFactor");
				if(!validateXML(simulationServer, "NotificationAdjustFactor",SimulationServer_NotificationAdjustFactor))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "NotificationAdjustFactor - " + simulationServer + resService.GetString("Display.Address2");
				}

				//PLC
				string PLC_CyclicCheckRate = keyValue(archiveXml, consistency, "CyclicCheckRate");
				if(!validateXML(consistency, "CyclicCheckRate",PLC_CyclicCheckRate))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "CyclicCheckRate - " + unityPro + resService.GetString("Display.Address2");
				}

				// MultiConnection sits one level deeper, under PLC/ProjectFiles/UnityPro, while
				// ReloadDatabase below is read directly from PLC/ProjectFiles.
				string PLC_unityProMultiConnection = keyValue(archiveXml, unityPro, "MultiConnection");
				if(!validateBoolXML(unityPro, "MultiConnection",PLC_unityProMultiConnection))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "MultiConnection - " + unityPro + resService.GetString("Display.Address2");
				}

				string PLC_reloadDatabase = keyValue(archiveXml, projectFiles, "ReloadDatabase");
				if(!validateBoolXML(projectFiles, "ReloadDatabase",PLC_reloadDatabase))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "ReloadDatabase - " + projectFiles + resService.GetString("Display.Address2");
				}

				//CommunicationServer
				string CommunicationServer_SamplingRate = keyValue(archiveXml, communicationServer, "SamplingRate");
				// The first four CommunicationServer values are integer ranges. The flags after
				// them use the two-value check.
				if(!validateXML(communicationServer, "SamplingRate",CommunicationServer_SamplingRate))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "SamplingRate - " + communicationServer + resService.GetString("Display.Address2");
				}
				string CommunicationServer_OverRun = keyValue(archiveXml, communicationServer, "OverRun");
				if(!validateXML(communicationServer, "OverRun",CommunicationServer_OverRun))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "OverRun - " + communicationServer + resService.GetString("Display.Address2");
				}
				string CommunicationServer_XwaySlaveGate = keyValue(archiveXml, communicationServer, "XwaySlaveGate");
				if(!validateXML(communicationServer, "XwaySlaveGate",CommunicationServer_XwaySlaveGate))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "XwaySlaveGate - " + communicationServer + resService.GetString("Display.Address2");
				}
				string CommunicationServer_MinUpdateRate = keyValue(archiveXml, communicationServer, "MinUpdateRate");
				if(!validateXML(communicationServer, "MinUpdateRate",CommunicationServer_MinUpdateRate))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "MinUpdateRate - " + communicationServer + resService.GetString("Display.Address2");
				}
				string CommunicationServer_QuickItemValidation = keyValue(archiveXml, communicationServer, "QuickItemValidation");
				if(!validateBoolXML(communicationServer, "QuickItemValidation",CommunicationServer_QuickItemValidation))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "QuickItemValidation - " + communicationServer + resService.GetString("Display.Address2");
				}
				string CommunicationServer_EnableOPCExtensions = keyValue(archiveXml, communicationServer, "EnableOPCExtensions");
				if(!validateBoolXML(communicationServer, "EnableOPCExtensions",CommunicationServer_EnableOPCExtensions))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "EnableOPCExtensions - " + communicationServer + resService.GetString("Display.Address2");
				}
				string CommunicationServer_ChangePLCStatus = keyValue(archiveXml, communicationServer, "ChangePLCStatus");
				if(!validateBoolXML(communicationServer, "ChangePLCStatus",CommunicationServer_ChangePLCStatus))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "ChangePLCStatus - " + communicationServer + resService.GetString("Display.Address2");
				}

				string CommunicationServer_ModbusRTUReconfigDisabled = keyValue(archiveXml,communicationServer,"ModbusRTUReconfigDisabled");
				if(!validateBoolXML(communicationServer,"ModbusRTUReconfigDisabled",CommunicationServer_ModbusRTUReconfigDisabled))
				{
					// ModbusRTUReconfigDisabled, ModbusBreakOnGap and QuickSetActiveState failures
					// are reported only when Version is 335 or 340. Each one reparses the file for
					// the version.
					String ofsVersion335 = OFSVersion(archiveXml);
					if(ofsVersion335 == "335" || ofsVersion335 == "340")
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "ModbusRTUReconfigDisabled - " + communicationServer + resService.GetString("Display.Address2");
					}
				}

			    string CommunicationServer_ModbusBreakOnGap = keyValue(archiveXml,communicationServer,"ModbusBreakOnGap");
				if(!validateBoolXML(communicationServer,"ModbusBreakOnGap",CommunicationServer_ModbusBreakOnGap))
				{
					String ofsVersion336 = OFSVersion(archiveXml);
					if(ofsVersion336 == "335" || ofsVersion336 == "340")
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "ModbusBreakOnGap - " + communicationServer + resService.GetString("Display.Address2");
					}
				}

			    string CommunicationServer_QuickSetActiveState = keyValue(archiveXml,communicationServer,"QuickSetActiveState");
				if(!validateBoolXML(communicationServer,"QuickSetActiveState",CommunicationServer_QuickSetActiveState))
				{
					String ofsVersion337 = OFSVersion(archiveXml);
					if(ofsVersion337 == "335" || ofsVersion337 == "340")
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "QuickSetActiveState - " + communicationServer + resService.GetString("Display.Address2");
					}
				}

				//Features
				string Features_DCOMSecurity = keyValue(archiveXml, features, "DCOMSecurity");
				// DCOMSecurity and DNSScanning are checked for every version, whereas a
				// ProcessorAffinity failure is reported only for Version 335 or 340.
				if(!validateBoolXML(features, "DCOMSecurity",Features_DCOMSecurity))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "DCOMSecurity - " + features + resService.GetString("Display.Address2");
				}

				string Features_DNSScanning = keyValue(archiveXml, features, "DNSScanning");
				if(!validateBoolXML(features, "DNSScanning",Features_DNSScanning))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "DNSScanning - " + features + resService.GetString("Display.Address2");
				}

				string Features_ProcessorAffinity = keyValue(archiveXml, features, "ProcessorAffinity");
				if(!validateBoolXML(features,"ProcessorAffinity",Features_ProcessorAffinity))
				{
					String ofsVersion338 = OFSVersion(archiveXml);
					if(ofsVersion338 == "335" || ofsVersion338 == "340")
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "ProcessorAffinity - " + features + resService.GetString("Display.Address2");
					}

				}

				// ClientAliveTimeOut is read and range-checked only for Version 340. On other
				// versions the key may be absent, which would otherwise make int.Parse throw
				// inside validateXML.
				String ofsVersion340Feature = OFSVersion(archiveXml);
				//ClientAliveTimeOut
				if(ofsVersion340Feature == "340")
				{
					string Features_ClientAliveTimeOut = keyValue(archiveXml, features, "ClientAliveTimeOut");
					if(!validateXML(features, "ClientAliveTimeOut",Features_ClientAliveTimeOut))
					{
						errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "ClientAliveTimeOut - " + features + resService.GetString("Display.Address2");
					}
				}

				//Symbols
				if(!validateSymbols(archiveXml, extensions, "NbExtensions"))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "NbExtensions - " + extensions + resService.GetString("Display.Address2");
				}

				//Miscellaneous
				string Miscellaneous_Lock = keyValue(archiveXml, Lock, "Lock");
				if(!validateBoolXML(Lock, "Lock",Miscellaneous_Lock))
				{
					errorString = errorString+ "\n" + resService.GetString( "Display.ValueOf") + "Lock - " + Lock + resService.GetString("Display.Address2");
				}

				// Only this branch shows a message. The caller gets false both here and on an
				// exception, and only the message box tells the two apart.
				if(errorString != null)
				{
					// All gathered lines appear in one modal box titled " XML Error ", and the
					// method does not return until it is dismissed.
					MessageBox.Show(errorString, " XML Error ");
					return false;
				}
				else
				return true;
			}
			catch(Exception)
			{
				// Every exception is swallowed here, including ones raised while building
				// messages, so nothing tells the user why validation failed on this path.
				return false;
			}
		}

		/// <summary>
		/// Rereads the file, takes Version and the keyString value under keyPath, and allows a
		/// count of at most 12 for the listed versions and at most 10 otherwise. No lower bound is
		/// applied. Example: 11 with Version "333" returns true, while 11 with any other version
		/// returns false.
		/// </summary>
		private Boolean validateSymbols(String xmlPath, String keyPath, String keyString)
		{
			FileStream fs = new FileStream(xmlPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

			XmlReaderSettings settings = new XmlReaderSettings();
			settings.ProhibitDtd = false;
			settings.MaxCharactersFromEntities = 100;
			settings.XmlResolver = null;

			XmlReader reader = XmlReader.Create(fs, settings);

			XmlDocument doc = new XmlDocument();

			try
			{   
				// read from the stream
				doc.Load( reader );
			}
			finally
			{    
				fs.Close();
				reader.Close();
			}
			
			// Version comes from Miscellaneous, as in OFSVersion. A missing section throws here,
			// while a missing Version key leaves ver null and selects the limit of 10.
			XmlElement verElmt = (XmlElement)doc.SelectSingleNode("/Configuration/Miscellaneous");
					
			XmlNodeList verKeyElmt = verElmt.SelectNodes("add");
			string ver = null;
			foreach(XmlElement element in verKeyElmt)
			{
				object strValue = element.GetAttribute("key");
				if(strValue.ToString().Equals("Version"))
				{
					ver = element.GetAttribute("value");
				}
			}

			// keyPath is an absolute XPath into the file. If it matches nothing, the cast yields
			// null and the next line throws.
			XmlElement element1 = (XmlElement)doc.SelectSingleNode(keyPath);

			XmlNodeList keyElement = element1.SelectNodes("add");
			string val = null;
			foreach(XmlElement element in keyElement)
			{
				object strValue = element.GetAttribute("key");
				if(strValue.ToString().Equals(keyString))
				{
					val = element.GetAttribute("value");
				}
			}
			//On 3.32/3.33/3.34/3.35/3.40, Max number of symbols  is 12
			if(ver == "332" || ver == "333" || ver == "334" || ver == "335" || ver == "340")
			{
				// int.Parse throws for a null or non-integer value, and the exception reaches
				// validateXMLFile's catch.
				if(int.Parse(val) > 12) return false;
			}
			else
			{
				if(int.Parse(val) > 10) return false;
			}
			
			return true;
		}

		//Key Value of Configuration node
		private string keyValue(String xmlPath, String keyPath, String keyString)
		{
			// Returns the value attribute of the last add element under keyPath whose key equals
			// keyString exactly, or null if none matches. keyPath is an absolute XPath evaluated
			// against a fresh parse of the file on every call.
			FileStream fs = new FileStream(xmlPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

			XmlReaderSettings settings = new XmlReaderSettings();
			settings.ProhibitDtd = false;
			settings.MaxCharactersFromEntities = 100;
			settings.XmlResolver = null;

			XmlReader reader = XmlReader.Create(fs, settings);

			XmlDocument doc = new XmlDocument();

			try
			{   
				// read from the stream
				doc.Load( reader );
			}
			finally
			{    
				fs.Close();
				reader.Close();
			}

			// A missing section makes the cast yield null and SelectNodes throw. A missing key, by
			// contrast, just returns null.
			XmlElement element1 = (XmlElement)doc.SelectSingleNode(keyPath);

			XmlNodeList keyElement = element1.SelectNodes("add");
			string val = null;
			foreach(XmlElement element in keyElement)
			{
				object strValue = element.GetAttribute("key");
				if(strValue.ToString().Equals(keyString))
				{
					val = element.GetAttribute("value");
				}
			}
			return val;
		}

		//Key Value of Device node
		private string keyValueDevice(XmlElement xElement, String keyPath, String keyString)
		{
			// Same lookup as keyValue, but relative to a DeviceAlias element already in memory, so
			// no file access happens. keyPath is a relative path such as Properties/General, and a
			// missing subsection throws on the next line.
			XmlElement element1 = (XmlElement)xElement.SelectSingleNode(keyPath);

			XmlNodeList keyElement = element1.SelectNodes("add");
			string val = null;
			foreach(XmlElement element in keyElement)
			{
				object strValue = element.GetAttribute("key");
				if(strValue.ToString().Equals(keyString))
				{
					val = element.GetAttribute("value");
				}
			}
			return val;
		}

		//Validate XML data
		private Boolean validateXML(String path, String keyString, String keyValue)
		{
			// Finds the rule for keyString under path in the embedded ValidateXML.xml, expected as
			// "min,max", and accepts keyValue only if its integer value lies within that inclusive
			// range. Example: rule "0,100" accepts 0 and 100 and rejects 101 and -1. The embedded
			// resources are loaded again on every call.
			XmlDocument doc = new XmlDocument();
			Assembly asm = Assembly.GetExecutingAssembly();
			
			System.IO.Stream xmlstr = asm.GetManifestResourceStream("Zallanex.OFS.OFSC.DeviceConfig.Def.xml");
			
			doc.Load(xmlstr);

			XmlDocument docbase = new XmlDocument();
			Assembly asmbase = Assembly.GetExecutingAssembly();
			
			// The manifest name must match the embedded resource exactly. If it does not,
			// GetManifestResourceStream returns null and the load fails, so every check using this
			// method throws.
			System.IO.Stream xmlstrbase = asmbase.GetManifestResourceStream("Zallanex.OFS.OFSC.ValidateXML.xml");
			
			docbase.Load(xmlstrbase);

			// path here is the absolute configuration path reused as a location inside the rules
			// document, so the rules file mirrors the configuration layout.
			XmlElement element1 = (XmlElement)docbase.SelectSingleNode(path);

			XmlNodeList keyElement = element1.SelectNodes("add");
			string val = null;
			foreach(XmlElement element in keyElement)
			{
				object strValue = element.GetAttribute("key");
				if(strValue.ToString().Equals(keyString))
				{
					val = element.GetAttribute("value");
				}
			} 

			// Only the first two comma-separated entries are used. A null or non-integer keyValue
			// throws, and so does a rule without a comma once numbers[1] is reached.
			string[] numbers = val.Split(',');
			if(int.Parse(keyValue) < int.Parse(numbers[0]) || int.Parse(keyValue) > int.Parse(numbers[1]))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same inclusive range check as validateXML, plus a rejection of every value from 1 to
		/// 249, so within the range only 0 and values of 250 or more pass. Example: with rule
		/// "0,5000", 0 passes, 100 fails, 250 passes and 6000 fails.
		/// </summary>
		private Boolean validateXML1(String path, String keyString, String keyValue)
		{
			XmlDocument doc = new XmlDocument();
			Assembly asm = Assembly.GetExecutingAssembly();
			
			System.IO.Stream xmlstr = asm.GetManifestResourceStream("Zallanex.OFS.OFSC.DeviceConfig.Def.xml");
			
			doc.Load(xmlstr);

			XmlDocument docbase = new XmlDocument();
			Assembly asmbase = Assembly.GetExecutingAssembly();
			
			System.IO.Stream xmlstrbase = asmbase.GetManifestResourceStream("Zallanex.OFS.OFSC.ValidateXML.xml");
			
			docbase.Load(xmlstrbase);

			// The rule lookup matches validateXML: the last add entry whose key equals keyString
			// wins, and a missing section or key throws further on.
			XmlElement element1 = (XmlElement)docbase.SelectSingleNode(path);

			XmlNodeList keyElement = element1.SelectNodes("add");
			string val = null;
			foreach(XmlElement element in keyElement)
			{
				object strValue = element.GetAttribute("key");
				if(strValue.ToString().Equals(keyString))
				{
					val = element.GetAttribute("value");
				}
			} 
			
			string[] numbers = val.Split(',');
			
			if(int.Parse(keyValue) < int.Parse(numbers[0]))
			{
				return false;
			}

			if(int.Parse(keyValue) > int.Parse(numbers[1]))
			{
				return false;
			}
			// Runs after both range tests, so an out-of-range value has already failed. Because
			// the band excludes 0, a value of 0 is accepted whenever the range includes it.
			if(int.Parse(keyValue) >0 && (int.Parse(keyValue) < 250))
				{
				return false;
		    }

			return true;
		}
		/// <summary>
		/// Finds the rule for keyString under path in ValidateXML.xml, expected as two
		/// comma-separated strings, and accepts keyValue only if it equals either one exactly,
		/// using case-sensitive string equality. For example, with rule "0,1", "1" passes but " 1"
		/// fails.
		/// </summary>
		private Boolean validateBoolXML(String path, String keyString, String keyValue)
		{
			XmlDocument doc = new XmlDocument();
			Assembly asm = Assembly.GetExecutingAssembly();
			
			System.IO.Stream xmlstr = asm.GetManifestResourceStream("Zallanex.OFS.OFSC.ValidateXML.xml");
			
			doc.Load(xmlstr);

			// A missing rule section makes the cast null and the next line throw. A missing rule
			// key leaves val null and Split throws.
			XmlElement element1 = (XmlElement)doc.SelectSingleNode(path);

			XmlNodeList keyElement = element1.SelectNodes("add");
			string val = null;
			foreach(XmlElement element in keyElement)
			{
				object strValue = element.GetAttribute("key");
				if(strValue.ToString().Equals(keyString))
				{
					val = element.GetAttribute("value");
				}
			} 
			
			// A null keyValue from a missing setting matches neither entry and returns false, so
			// the caller reports it instead of aborting. This holds only when the rule has a
			// comma; otherwise numbers[1] throws.
			string[] numbers = val.Split(',');
			if(keyValue == numbers[0] || keyValue == numbers[1])
			{
				return true;
			}
			return false;
		}

		//get OFS version
		private String OFSVersion(String xmlPath)
		{
			// Reparses the file and returns the value of the last Version entry under
			// Miscellaneous, or null if there is none. Callers compare the result as an exact
			// string such as "340", so a null version turns off every version-gated report and
			// check.
			FileStream fs = new FileStream(xmlPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

			XmlReaderSettings settings = new XmlReaderSettings();
			settings.ProhibitDtd = false;
			settings.MaxCharactersFromEntities = 100;
			settings.XmlResolver = null;

			XmlReader reader = XmlReader.Create(fs, settings);

			XmlDocument doc = new XmlDocument();

			try
			{   
				// read from the stream
				doc.Load( reader );
			}
			finally
			{    
				fs.Close();
				reader.Close();
			}
			
			// If Miscellaneous is missing, the cast yields null and the next line throws. Callers
			// inside validateXMLFile then end up in its catch and return false.
			XmlElement element1 = (XmlElement)doc.SelectSingleNode("/Configuration/Miscellaneous");
					
			XmlNodeList keyElement = element1.SelectNodes("add");
			string ver = null;
			foreach(XmlElement element in keyElement)
			{
				object strValue = element.GetAttribute("key");
				if(strValue.ToString().Equals("Version"))
				{
					ver = element.GetAttribute("value");
				}
			}
			return ver;
		}
	}
}

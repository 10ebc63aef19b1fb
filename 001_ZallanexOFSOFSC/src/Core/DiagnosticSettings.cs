/*
 * Holds the diagnostic and logging settings, plus a server mode that is kept in step with a
 * spy-mode and show-window pair. Every setter raises the ConfigChanged flag on the shared config
 * service, but only when the value really changes. Setting ServerMode writes the pair directly,
 * and setting either number calls ResetServerMode to work the mode back out. FromXmlElement and
 * ToXmlElement map the settings to and from a DiagnosticSettings element. That element has
 * ServerMode and LogTrace children holding key/value entries.
 */
using System;
using System.ComponentModel;

using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.Core.CustomAttributes;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;

namespace Zallanex.OFS.OFSC.Core
{
	/// <summary>
	/// Contains the Diagnostic Settings
	/// </summary>
	public class DiagnosticSettings: IXmlConvertible
	{
		#region Constructors

		/// <summary>
		/// The config service must already be registered with ServiceManager before any instance is
		/// built, because every setter below writes to it.
		/// </summary>
		public DiagnosticSettings( )
		{
			configService = (MultiConfigService)ServiceManager.Services.GetService( typeof ( IConfigService ) );
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets or sets the XML Log file path
		/// </summary>
		[Persistable( true, XML = "DebugLogPath", Registry = "", DefaultValue = "" )]
		public string DiagnosticLogPath
		{
			get
			{
				return diagnosticLogPath;
			}
			set
			{
				// The early return on an equal value means ConfigChanged is raised only by a real
				// change; each property below uses the same pattern.
				if ( diagnosticLogPath == value )
					return;

				diagnosticLogPath = value;
				configService.ConfigChanged = true;
			}
		}
			
		/// <summary>
		/// Gets or sets the enable diagnostic log
		/// </summary>
		[Persistable( true, XML = "DebugLog", Registry = "", DefaultValue = false )]
		public bool EnableDiagnosticLog
		{
			get
			{
				return enableDiagnosticLog;
			}
			set
			{
				if ( enableDiagnosticLog == value )
					return;

				enableDiagnosticLog = value;
				configService.ConfigChanged = true;
			}
		}

		/// <summary>
		/// Gets or sets the enable network log file
		/// </summary>
		[Persistable( true, XML = "NetworkLog", Registry = "", DefaultValue = false )]
		public bool EnableNetworkLog
		{
			get
			{
				return enableNetworkLog;
			}
			set
			{
				if ( enableNetworkLog == value )
					return;

				enableNetworkLog = value;
				configService.ConfigChanged = true;
			}
		}

		/// <summary>
		/// Gets or sets the enable Overwrite file
		/// </summary>
		[Persistable( true, XML = "OverWriteLog", Registry = "", DefaultValue = true )]
		public bool EnableOverwriteLogFile
		{
			get
			{
				return enableOverwriteLogFile;
			}
			set
			{
				if ( enableOverwriteLogFile == value )
					return;

				enableOverwriteLogFile = value;
				configService.ConfigChanged = true;
			}
		}

		/// <summary>
		/// Gets or sets the enable query genarator
		/// </summary>
		[Persistable( true, XML = "QueryGenerator", Registry = "", DefaultValue = false )]
		public bool EnableQueryGenerator
		{
			get
			{
				return enableQueryGenerator;
			}
			set
			{
				if ( enableQueryGenerator == value )
					return;

				enableQueryGenerator = value;
				configService.ConfigChanged = true;
			}
		}

		/// <summary>
		/// Gets or sets the Enable symbol manager 
		/// </summary>
		[Persistable( true, XML = "SymbolManager", Registry = "", DefaultValue = false )]
		public bool EnableSymbolManager
		{
			get
			{
				return enableSymbolManager;
			}
			set
			{
				if ( enableSymbolManager == value )
					return;

				enableSymbolManager = value;
				configService.ConfigChanged = true;
			}
		}

		/// <summary>
		/// Gets or sets the Network file path
		/// </summary>
		[Persistable( true, XML = "NetworkLogPath", Registry = "", DefaultValue = "" )]
		public string NetworkLogPath
		{
			get
			{
				return networkLogPath;
			}
			set
			{
				if ( networkLogPath == value )
					return;

				networkLogPath = value;
				configService.ConfigChanged = true;
			}
		}

		/// <summary>
		/// Gets or sets the unique value for the server mode.
		/// </summary>
		[BrowsableAttribute(false)]
		public int IntServerMode
		{
			get
			{
				return (int)serverMode;
			}
			set
			{
				// Routing through ServerMode gives the int form the same change flag and pair
				// update. An int with no matching case in the switch still changes serverMode but
				// leaves spyMode and showWindow as they were.
				ServerMode = (ServerMode) value;
			}
		}

		/// <summary>
		/// Gets or sets the Server mode
		/// </summary>
		public ServerMode ServerMode
		{
			get
			{
				return serverMode;
			}
			set
			{
				if ( serverMode == value )
					return;

				serverMode = value;
				configService.ConfigChanged = true;

				// Writes the fields, not the SpyMode and ShowWindow properties, so ResetServerMode
				// is not triggered in return. For example, Control gives spyMode 0 and showWindow
				// 2.
				switch ( serverMode )
				{
				case ServerMode.Hidden:
					spyMode = 0;
					showWindow = 0;
					break;
				case ServerMode.Control:
					spyMode = 0;
					showWindow = 2;
					break;
				case ServerMode.Diagnostic:
					spyMode = 0;
					showWindow = 1;
					break;
				case ServerMode.VerboseDiagnostic:
					spyMode = 1;
					showWindow = 1;
					break;
				}
			}
		}

		/// <summary>
		/// Inverse of the ServerMode switch. A pair with no matching case, such as spyMode 1 with
		/// showWindow 0 or 2, leaves serverMode at its previous value. It does not raise
		/// ConfigChanged itself, because both callers already have.
		/// </summary>
		private void ResetServerMode()
		{
			if ( spyMode == 0 && showWindow == 0 )
				serverMode = ServerMode.Hidden;

			if ( spyMode == 0 && showWindow == 2 )
				serverMode = ServerMode.Control;

			if ( spyMode == 0 && showWindow == 1 )
				serverMode = ServerMode.Diagnostic;

			if ( spyMode == 1 && showWindow == 1 )
				serverMode = ServerMode.VerboseDiagnostic;
		}

		/// <summary>
		/// Gets or sets the spy mode for the server
		/// </summary>
		[Validator( Max = 1, Min = 0, ErrorMessage = "Data out of Range !!" )]
		[Persistable( true, XML = "OPCSpyMode", Registry = "", DefaultValue = 0 )]
		public int SpyMode
		{
			get
			{
				return spyMode;
			}
			set
			{
				// The 0 to 1 range comes only from the Validator attribute; this setter does not
				// check it.
				if ( spyMode == value )
					return;

				spyMode = value;
				configService.ConfigChanged = true;
				// For example, with showWindow at 1, setting SpyMode to 1 makes ServerMode
				// VerboseDiagnostic, and setting it back to 0 gives Diagnostic.
				ResetServerMode();
			}
		}

		/// <summary>
		/// Gets or sets the show window mode for the server
		/// </summary>
		[Validator( Max = 2, Min = 0, ErrorMessage = "Data out of Range !!" )]
		[Persistable( true, XML = "ShowWindow", Registry = "", DefaultValue = 1 )]
		public int ShowWindow
		{
			get
			{
				return showWindow;
			}
			set
			{
				if ( showWindow == value )
					return;

				showWindow = value;
				configService.ConfigChanged = true;
				// For example, with spyMode at 0, ShowWindow 2 gives Control and 0 gives Hidden.
				ResetServerMode();
			}
		}


		#endregion Properties

		#region Methods

		/// <summary>
		/// Interface implementation to get diagnostic object from the XmlElement object
		/// </summary>
		/// <param name="xElement">The XML element that describes the configurations.</param>
		/// <returns>Object of type DiagnosticSetting</returns>
		public object FromXmlElement( System.Xml.XmlElement xElement )
		{
			// Reads the same layout that ToXmlElement writes, with one child for server mode and
			// one for log trace.
			string xpath = "ServerMode";
			System.Xml.XmlElement xSrvElement = ( System.Xml.XmlElement ) xElement.SelectSingleNode( xpath );
			System.Collections.Specialized.NameValueCollection serverModeCollection = Utils.GetParsedBasicNodes( xSrvElement );

			xpath = "LogTrace";
			System.Xml.XmlElement xLogElement = ( System.Xml.XmlElement ) xElement.SelectSingleNode( xpath );
			System.Collections.Specialized.NameValueCollection logTraceCollection = Utils.GetParsedBasicNodes( xLogElement );
			// Merges the server-mode pairs into the log-trace collection so a single call applies
			// them all. NameValueCollection.Add appends, so a key found in both sections keeps
			// both values.
			logTraceCollection.Add( serverModeCollection );

			// The keys here are the XML names from the Persistable attributes, such as DebugLog or
			// OPCSpyMode, not the property names.
			Utils.SetObjectProperties( this, logTraceCollection );

			// Returns this same instance, filled in, rather than a new object.
			return this;
		}

		/// <summary>
		/// Interface implementation to get XmlElement from the diagnostic object
		/// </summary>
		/// <param name="xDoc">The xDoc object which can be used to the create XmlElement object.</param>
		/// <returns>XmlElement object with OPCDiagnostic settings</returns>
		public System.Xml.XmlElement ToXmlElement( System.Xml.XmlDocument xDoc )
		{
			System.Xml.XmlElement xDiag = xDoc.CreateElement( "DiagnosticSettings" );

			 // Server mode is stored only as OPCSpyMode and ShowWindow; ServerMode itself is not
			 // written and is rebuilt from those two on reading.
			 System.Xml.XmlElement xSrvElement= ( System.Xml.XmlElement )xDiag.AppendChild( xDoc.CreateElement( "ServerMode" ) );
			 System.Xml.XmlElement xNewCl1 = ( System.Xml.XmlElement ) xSrvElement.AppendChild( Utils.GetDefaultXmlNode( xDoc ) );
			xNewCl1.SetAttribute( "key", "OPCSpyMode" );
			xNewCl1.SetAttribute( "value", spyMode.ToString() );

			System.Xml.XmlElement xNewCl3 = ( System.Xml.XmlElement ) xSrvElement.AppendChild( Utils.GetDefaultXmlNode( xDoc ) );
			xNewCl3.SetAttribute( "key", "ShowWindow" );
			xNewCl3.SetAttribute( "value", showWindow.ToString() );

			System.Xml.XmlElement xLogElement = ( System.Xml.XmlElement ) xDiag.AppendChild( xDoc.CreateElement( "LogTrace" ) );
			System.Xml.XmlElement xNewCl2 = ( System.Xml.XmlElement ) xLogElement.AppendChild( Utils.GetDefaultXmlNode( xDoc ) );
			xNewCl2.SetAttribute( "key", "OverWriteLog" );
			// bool.ToString writes "True" or "False".
			xNewCl2.SetAttribute( "value", EnableOverwriteLogFile.ToString() );
        
			System.Xml.XmlElement xNewCl2_1 = ( System.Xml.XmlElement ) xLogElement.AppendChild( Utils.GetDefaultXmlNode( xDoc ) );
			xNewCl2_1.SetAttribute( "key", "DebugLog" );
			xNewCl2_1.SetAttribute( "value", EnableDiagnosticLog.ToString() );

			System.Xml.XmlElement xNewCl2_2 = ( System.Xml.XmlElement ) xLogElement.AppendChild( Utils.GetDefaultXmlNode( xDoc ) );
			xNewCl2_2.SetAttribute( "key", "DebugLogPath" );
			// Paths are written as they are, so an empty path gives an empty value attribute.
			xNewCl2_2.SetAttribute( "value", DiagnosticLogPath );

			System.Xml.XmlElement xNewCl2_3 = ( System.Xml.XmlElement ) xLogElement.AppendChild( Utils.GetDefaultXmlNode( xDoc ) );
			xNewCl2_3.SetAttribute( "key", "SymbolManager" );
			xNewCl2_3.SetAttribute( "value", enableSymbolManager.ToString() );

			System.Xml.XmlElement xNewCl2_4 = ( System.Xml.XmlElement ) xLogElement.AppendChild( Utils.GetDefaultXmlNode( xDoc ) );
			xNewCl2_4.SetAttribute( "key", "NetworkLog" );
			xNewCl2_4.SetAttribute( "value", enableNetworkLog.ToString() );

			System.Xml.XmlElement xNewCl2_5 = ( System.Xml.XmlElement ) xLogElement.AppendChild( Utils.GetDefaultXmlNode( xDoc ) );
			xNewCl2_5.SetAttribute( "key", "NetworkLogPath" );
			xNewCl2_5.SetAttribute( "value", networkLogPath );

			System.Xml.XmlElement xNewCl2_6 = ( System.Xml.XmlElement ) xLogElement.AppendChild( Utils.GetDefaultXmlNode( xDoc ) );
			xNewCl2_6.SetAttribute( "key", "QueryGenerator" );
			xNewCl2_6.SetAttribute( "value", enableQueryGenerator.ToString() );
			return xDiag;
		}
		#endregion Methods

		#region Other Variables

		private string diagnosticLogPath = string.Empty;
		private bool enableOverwriteLogFile;
		private bool enableDiagnosticLog;
		private bool enableSymbolManager;

		private bool enableNetworkLog;
		private string networkLogPath = string.Empty;
		private bool enableQueryGenerator;
		
		/// <summary>
		/// Derived from spyMode and showWindow and kept in step with them; it has no XML entry of
		/// its own.
		/// </summary>
		private ServerMode serverMode;
		private int spyMode;
		private int showWindow;
		/// <summary>
		/// Shared config service whose ConfigChanged flag every setter raises.
		/// </summary>
		private MultiConfigService configService;
		#endregion
	}
}

namespace Zallanex.OFS.OFSC.Core
{
	using System;
	using System.Reflection;
	using System.Runtime.CompilerServices; // Para detalles de implementación.
	using System.ComponentModel;
	using System.Xml;
	using System.Net;

	#region DeviceAddress
	/// <summary>
	/// Esta clase se encarga de analizar, comprobar y suministrar la dirección de comunicación
	/// a los intercambios internos, según el protocolo seleccionado (cada protocolo tiene su
	/// exclusivo modo de expresar la dirección de comunicación).
	/// </summary>
	[TypeConverter(typeof(Zallanex.OFS.OFSC.Core.TypeConverters.DeviceInfoExpandableConverter))]
	public class DeviceAddress : System.ICloneable
	{
		/// <summary>
		/// Objeto privado.
		/// </summary>
		[OFSC.Core.CustomAttributes.LocalizedProperty(
			 Name = "Display.IPAddress", Description = "Display.IPAddress.Desc")]
		[ReadOnly(true), Browsable(true)]
		public System.Net.IPAddress	IPAdress	
		{ 
			get 
			{
				return ipAdress;
			}
			set
			{
				ipAdress = value;
			}
		}

		///<summary>
		/// Objeto privado. Contiene el tipo de dirección de comunicación.
		///</summary>
		[OFSC.Core.CustomAttributes.LocalizedProperty(
			 Name = "Display.DriverName", Description = "Display.DriverName.Desc")]
		[ReadOnly(true), Browsable(true)]
		public Enums.Driver SelectedAddress
		{
			get 
			{
				return selectedAddress;
			}
			set
			{
				selectedAddress = value;
				// The event is raised on every assignment, even when the value does not change.
				if (SelectedAddressChanged != null)
				{
					SelectedAddressChanged(this, EventArgs.Empty);
				}
			}
		}
		private event System.EventHandler SelectedAddressChanged;

		/// <summary>
		/// Representa la cadena de la dirección IP.
		/// </summary>
		public string IPaddressString
		{
			get
			{
				// A null address is shown as an empty string, so a name-only address does not
				// throw here.
				if (ipAdress  == null)
					return string.Empty;
				return ipAdress.ToString();
			}
			set
			{
				// IPAddress.Parse throws on null or malformed text, so a value that cannot be
				// parsed leaves ipAdress and the event untouched.
				ipAdress = IPAddress.Parse(value);
				if (IPaddressStringChanged != null)
				{
					IPaddressStringChanged(this, EventArgs.Empty);
				}
			}
		}
		public event System.EventHandler IPaddressStringChanged;

		/// <summary>
		/// Exclusivo de modbus serie y modbus TCP.
		/// Contiene la opción del PLC seleccionado (ninguno / UNITY PRO / PL7...).
		/// </summary>
		[OFSC.Core.CustomAttributes.LocalizedProperty(
			 Name = "Display.SelectedPLC", Description = "Display.SelectedPLC.Desc")]
		[ReadOnly(true), Browsable(true)]
		public Enums.PLC PlcOption 
		{ 
			get
			{
				return plcOption;
			}
			set
			{
				plcOption = value;
			}
		}

		/// <summary>
		/// Exclusivo de modbus plus.
		/// Contiene la opción de derechos de la dirección de comunicación modbus plus (DataMaster / Program Master).
		/// </summary>
		[ReadOnly(true)]
		[Browsable(false)]
		public Zallanex.OFS.OFSC.Core.Enums.modbusPlusRights RightsOption
		{
			get
			{
				return rightsOption;
			}
			set
			{
				rightsOption = value;
			}
		}

		/// <summary>
		/// Contiene el nombre DNS si éste es utilizado.
		/// </summary>
		[ReadOnly(true)]
		[Browsable(false)]
		public string	StrDNS
		{ 
			get 
			{
				return DNS;
			}
			set
			{
				DNS = value;
			}
		}

		/// <summary>
		/// Exclusivo de modbus plus.
		/// Este objeto se encargará de analizar, comprobar, suministrar, etc... el parámetro nodo modbus plus.
		/// </summary>
		[ReadOnly(true)]
		[Browsable(false)]
		public ModbusPlusNode	ModbusPlusNodes
		{ 
			get 
			{
				return modbusPlusNode;
			}
			set
			{
				modbusPlusNode = value;
			}
		}

		/// <summary>
		/// Este objeto se encargará de analizar, comprobar, suministrar, etc... la dirección de red
		/// de fipio, fipwap, fipway, ip tcp xway, fipway, etc...
		/// </summary>
		[ReadOnly(true)]
		[Browsable(false)]
		public NetworkAddress NetworkAddr
		{ 
			get 
			{
				return networkAddress;
			}
			set
			{
				networkAddress = value;
			}
		}

		/// <summary>
		/// Ejemplo: modbus serie, usb : contiene el nodo PLC.
		/// </summary>
		[ReadOnly(true)]
		[Browsable(false)]
		public string	PLCNode
		{ 
			get 
			{
				return plcNode;
			}
			set
			{
				plcNode = value;
			}
		}

		/// <summary>
		/// Contiene la interface que parametriza el driver seleccionado.
		/// Ejemplo INCLUDES DRIVER : MODBSER:2 //, MODBSER:2 = Interface 2.
		/// </summary>
		[ReadOnly(true)]
		[Browsable(false)]
		public string	Number
		{ 
			get 
			{
				return number;
			}
			set
			{
				number = value;
			}
		}

		/// <summary>
		/// Contiene el valor del parámetro modbusIndex para el TCP-IP.
		/// Ejemplo INCLUDES DRIVER: TCPIP:LocalHost;1 se equivale a TCPIP:LocalHost/MODBUS=1.
		/// </summary>
		[ReadOnly(true), Browsable(true)]
		[OFSC.Core.CustomAttributes.LocalizedProperty(
			 Name = "Display.ModbusIndex", Description = "Display.ModbusIndex.Desc")]
		public string ModbusIndex
		{ 
			get 
			{
				return modbusIndex;
			}
			set
			{
				modbusIndex = value;
			}
		}

		/// <summary>
		/// Contiene el número de puerto de comunicación para el TCP.
		/// </summary>
		[OFSC.Core.CustomAttributes.LocalizedProperty(
			 Name = "Display.PortNumber", Description = "Display.PortNumber.Desc")]
		[ReadOnly(true), Browsable(true)]
		public string	PortNumber
		{ 
			get 
			{
				return portNumber;
			}
			set
			{
				portNumber = value;
			}
		}

		/// <summary>
		/// Contiene la dirección de comunicación completa, tiene primacía sobre el resto de objetos.
		/// Ejemplo XWAY///.
		/// </summary>
		[ReadOnly(true), Browsable(false)]
		public string	AliasPath
		{ 
			get 
			{
				return aliasPath;
			}
			set
			{
				aliasPath = value;
			}
		}

		/// <summary>
		/// En el caso de Bacnet, si el objeto vale true genera "N" en el driver PLC.
		/// </summary>
		[OFSC.Core.CustomAttributes.LocalizedProperty(
			 Name = "Display.MinComProfile", Description = "Display.MinComProfile.Desc")]
		[ReadOnly(true), Browsable(true)]
		public bool	MinimumCommunicationProfile
		{ 
			get 
			{
				return minimumCommunicationProfile;
			}
			set
			{
				minimumCommunicationProfile = value;
				if (MinimumCommunicationProfileChanged != null)
				{
					MinimumCommunicationProfileChanged(this, EventArgs.Empty);
				}
			}
		}
		public event System.EventHandler MinimumCommunicationProfileChanged;

		/// <summary>
		/// Si el objeto vale true, CEFSIM intercambiara doble palabra en orden invertido.
		/// </summary>
		[OFSC.Core.CustomAttributes.LocalizedProperty(
			 Name = "Display.Swap32bitValues", Description = "Display.Swap32bitValues.Desc")]
		[ReadOnly(true), Browsable(true)]
		public bool Swap32bitValues
		{
			get 
			{ 
				return swap32bitValues;
			}
			set
			{
				swap32bitValues = value;
				if (Swap32bitValuesChanged != null)
				{
					Swap32bitValuesChanged(this, EventArgs.Empty);
				}
			}
		}
		public event System.EventHandler Swap32bitValuesChanged;

		/// <summary>
		/// Si el objeto vale true, en el driver PLC agregara la segunda N.
		/// </summary>
		[OFSC.Core.CustomAttributes.LocalizedProperty(
			 Name = "Display.NOE_NOM_NWM", Description = "Display.NOE_NOM_NWM.Desc")]
		[ReadOnly(true), Browsable(true)]
		public bool NOE_NOM_NWM
		{
			get
			{
				return noe_nom_nwm;
			}
			set
			{
				noe_nom_nwm = value;
			}
		}

		[OFSC.Core.CustomAttributes.LocalizedProperty(
			 Name = "Display.XwayDriver", Description = "Display.NOE_NOM_NWM.Desc")]
		[ReadOnly(true), Browsable(true)]
		public string XWayGateway
		{
			get
			{
				return xwayGateway;
			}
			set
			{
				xwayGateway = value;
			}
		}

		/// <summary>
		/// Constructor por defecto.
		/// </summary>
		public DeviceAddress() 
		{
			CleanObject();
		}

		/// <summary>
		/// Constructor sobrecargado.
		/// </summary>
		/// <param name="address">Parámetro de entrada, se analizará la cadena de texto y
		/// se actualizarán los objetos internos para que puedan ser utilizados.
		/// </param>
		public DeviceAddress(string address) 
		{ 
			CleanObject();
			SetDeviceAddress(address);
		}

		/// <summary>
		/// Analiza, busca, y suministra el driver seleccionado.
		/// Cada driver tiene claramente diferenciado su prefijo de comunicación,
		/// así podemos buscar un driver en concreto y asignarlo al objeto privado "SelectedAddress".
		/// </summary>
		/// <param name="alias_Path">Dirección de comunicación para analizar.</param>
		private void SetSelectedAddress(string alias_Path)
		{
			aliasPath = alias_Path;

			XmlDocument xmlDoc = new XmlDocument();

			//Obtener el archivo ValidateXML que define el contenido y estructura del archivo app.config. 
			Assembly thisApp = Assembly.GetExecutingAssembly();
			System.IO.Stream schemaStream = 
				thisApp.GetManifestResourceStream("Zallanex.OFS.OFSC.ValidateXML.xml");
			xmlDoc.Load(schemaStream);

			//Navegar por el arbol usando xpath.
			string xmlPath = @"/Configuration/DeviceAliases/DeviceAlias";
			// The document is read again from the embedded resource on every call. If the
			// DeviceAlias node is missing, node is null and the next line throws.
			XmlElement node = (XmlElement)xmlDoc.SelectSingleNode(xmlPath);
			XmlNodeList nodes = node.SelectNodes("add");
			string addressValue = null;
			foreach(XmlElement element in nodes)
			{
				object oAttribute = element.GetAttribute("key");
				if(oAttribute.ToString().Equals("DeviceAddress"))
				{
					addressValue = element.GetAttribute("value");
				}
			}
			// Mirar si el identificador dentro de los datos leidos del XML.
			string[] arAddress;
			int arAddressUpperBound;
			bool is_includes = false;
			int cnt;
			// If the resource has no add element with key "DeviceAddress", addressValue stays null
			// and this Split throws a NullReferenceException.
			arAddress = addressValue.Split(',');
			arAddressUpperBound = arAddress.GetUpperBound(0);
			for(cnt=0; cnt<arAddressUpperBound+1; cnt++) 
			{
				if (alias_Path == arAddress[cnt])
				{
					is_includes = true;
					break;
				}
			}
			// Si he encontrado el driver asignamos los datos.
			if (is_includes)
			{ 
				// This block runs only when the whole first segment equals one of the
				// comma-separated entries of the DeviceAddress key. An unlisted driver leaves
				// SelectedAddress at NONE, and SetDeviceAddress then keeps the raw text in
				// AliasPath.
				if (alias_Path.StartsWith(Constants.DriverConstants.AddressPrefix[0]))
					SelectedAddress = Enums.Driver.ModbusSerial;

				if (alias_Path.StartsWith(Constants.DriverConstants.AddressPrefix[1]))
				{
					if (alias_Path.StartsWith(Constants.DriverConstants.AddressPrefix[4]))
						SelectedAddress = Enums.Driver.ModbusTCPGateway;
					else
						SelectedAddress = Enums.Driver.TCP_IP_Direct;
				}

				if (alias_Path.StartsWith(Constants.DriverConstants.AddressPrefix[2]))
					SelectedAddress = Enums.Driver.ModbusPlus;

				if (alias_Path.StartsWith(Constants.DriverConstants.AddressPrefix[3]))
					SelectedAddress = Enums.Driver.USB;

				if (alias_Path.StartsWith(Constants.DriverConstants.AddressPrefix[5]))
					SelectedAddress = Enums.Driver.FIP;

				if (alias_Path.StartsWith(Constants.DriverConstants.AddressPrefix[6]))
					SelectedAddress = Enums.Driver.FIP_PCMICA;

				if (alias_Path.StartsWith(Constants.DriverConstants.AddressPrefix[7]))
					SelectedAddress = Enums.Driver.ISAWAY;

				if (alias_Path.StartsWith(Constants.DriverConstants.AddressPrefix[8]))
					SelectedAddress = Enums.Driver.PCIWAY;

				if (alias_Path.StartsWith(Constants.DriverConstants.AddressPrefix[9]))
					SelectedAddress = Enums.Driver.TCP_IP_Xway;

				if (alias_Path.StartsWith(Constants.DriverConstants.AddressPrefix[10]))
					SelectedAddress = Enums.Driver.ETHWAY;

				if (alias_Path.StartsWith(Constants.DriverConstants.AddressPrefix[11]))
					SelectedAddress = Enums.Driver.USBX;

				if (alias_Path.StartsWith(Constants.DriverConstants.AddressPrefix[12]))
					SelectedAddress = Enums.Driver.UNITELWAY;

				if (alias_Path.StartsWith(Constants.DriverConstants.AddressPrefix[13]))
					SelectedAddress = Enums.Driver.XWAYGATEWAY;

				if (alias_Path.StartsWith(Constants.DriverConstants.AddressPrefix[14]))
					SelectedAddress = Enums.Driver.UFP;
			}
		}

		/// <summary>
		/// Función utilizada para obtener el driver TSX seleccionado.
		/// </summary>
		/// <param name="plc_"></param>
		private void SetPlc(string plc_)
		{
			// Minimum com profile.
			if (plc_.StartsWith("N"))
			{ 
				// UNY : set valid off line strip
				// PL7 : set valid off-line strip
				MinimumCommunicationProfile = true;
				// The minimum profile goes through the property, which raises
				// MinimumCommunicationProfileChanged. The two trailing flags are written to their
				// fields directly and raise no event.
				plc_ = Utils.GetStringAfter(plc_, "N");
			}
			// Intercambio de valores de 32 bits.
			if (plc_.EndsWith("W"))
			{
				swap32bitValues = true;
				plc_ = Utils.GetStringBefore(plc_, "W");
			}
			// NOE / NOM / NWM.
			if (plc_.EndsWith("N"))
			{
				noe_nom_nwm = true;
				plc_ = Utils.GetStringBefore(plc_, "N");
			}

			// An unknown letter leaves plcOption unchanged, and CleanObject has already reset it
			// to NONE.
			switch(plc_)
			{
				case "U":
					plcOption = Enums.PLC.UNITY;
					break;
				case "T":
					plcOption = Enums.PLC.PL7;
					break;
				case "S":
					plcOption = Enums.PLC.XTEL;
					break;
				case "J":
					plcOption = Enums.PLC.ORPHEE;
					break;
				case "Q":
					plcOption = Enums.PLC.CONCEPT;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Analiza el tipo de protocolo seleccionado y agrega el correspondiente sufico para que el
		/// driver PLC seleccionado se pueda comunicar con el equipo remoto.
		/// </summary>
		/// <returns>Retorna la dirección de comunicación para el driver PLC correspondiente.</returns>
		private string GetPlc()
		{ 
			string plc = "/";
			if (minimumCommunicationProfile)
				plc += "N";

			switch(plcOption)
			{
				case Enums.PLC.UNITY:
					plc += "U";
					break;
				case Enums.PLC.PL7:
					plc += "T";
					break;
				case Enums.PLC.XTEL:
					plc += "S";
					break;
				case Enums.PLC.ORPHEE:
					plc += "J";
					break;
				case Enums.PLC.CONCEPT:
					plc += "Q";
					break;
				default:
					// With no PLC selected the N for the minimum profile is dropped, and the
					// suffix too unless an N or W flag follows the '/'.
					plc = "/";
					break;
			}

			// The trailing order, N before W, mirrors SetPlc. SetPlc strips the W first and then
			// the N, so "/UNW" parses back to UNITY with both flags set.
			if (noe_nom_nwm)
				plc += "N";
			if (swap32bitValues)
				plc += "W";
			return (plc == "/") ? "" : plc;
		}

		/// <summary>
		/// Analiza la dirección de comunicación para obtener la ip tanto la dirección de red como URL,
		/// mirando el numero de bytes de la misma.
		/// </summary>
		/// <param name="split_Path">Parámetro de entrada que se analiza.</param>
		private void SetIp(string[] split_Path, string alias_Path)
		{
			bool is_ip = false;
			int cnt = 0;
			// When the segment after the prefix contains a non-digit character, the address is
			// treated as a host name. An all-digit first octet means a numeric IPv4 address split
			// across four segments.
			int HowManyString = split_Path[1].Length;
			for(cnt=0;cnt<HowManyString;cnt++)
			{
				// Busca un carácter no a dígito.
				if (!char.IsDigit(split_Path[1],cnt)) 
					break;
			}
			// si el tamaño de la cadena es diferente al número de caracteres no a dígito,
			// es que la cadena representa un ip válida.
			if (HowManyString != cnt) 
				is_ip = true;
			else
				is_ip = false;

			if (!is_ip)
			{ 
				int lower_ = split_Path.GetLowerBound(0);
				int upper_ = split_Path.GetUpperBound(0);
				int itera_ = lower_+1;
				// split_Path[1] = nombre de equipo ó '127.0.0.1'.
				ipAdress = System.Net.IPAddress.Parse(split_Path[itera_]+"."+split_Path[++itera_]+"."+split_Path[++itera_]+"."+split_Path[++itera_]);
				if (alias_Path.StartsWith(Constants.DriverConstants.AddressPrefix[4]))
				{ 
					// This counts segments after the split on ":.;/". With the gateway prefix,
					// upper bound 4 means prefix plus four octets, 5 adds one more segment, and
					// anything longer is read as a ';' modbus index.
					if (upper_ == 4)
					{
						isGateWayChecked = true;
					}
					else if (upper_ == 5)
					{
						if (alias_Path.IndexOf(";") != -1)
						{
							modbusIndex = split_Path[++itera_];
							isGateWayChecked = false;
						}
						else if (alias_Path.IndexOf(":") != -1)
						{
							portNumber = split_Path[++itera_];
							isGateWayChecked = true;
						}
					}
					else
					{
						if (alias_Path.IndexOf(";") != -1)
						{
							modbusIndex = split_Path[++itera_];
							isGateWayChecked = false;
						}
						else
						{
							isGateWayChecked = true;
						}
					}
				}
				else
				{
					// For direct TCP, upper bound 5 means the four octets plus the trailing PLC
					// segment, with no port or index. Bound 7 leaves room for a port segment
					// before the modbus index.
					if (upper_ == 5)
					{
						return;
					}
					if (upper_ == 7)
					{ 
						if (alias_Path.IndexOf(":") != -1)
						{
							portNumber = split_Path[++itera_];
						}
					}
					if (alias_Path.IndexOf(";") != -1)
					{ 
						modbusIndex = split_Path[++itera_];
						isGateWayChecked = false;
					}
					else
					{ 
						if (alias_Path.IndexOf(":") != -1 && itera_ < upper_)
						{
							portNumber = split_Path[++itera_];
							isGateWayChecked = false;
						}
						else
						{
							isGateWayChecked = true;
						}
					}
				}
			}
			else
			{
				string delimStr = ":;/";
				char [] delimiter = delimStr.ToCharArray();
				// A host name is split again without '.', so a dotted name stays in one piece.
				// Here the upper bound counts only ':', ';' and '/' segments.
				string [] Path = alias_Path.Split(delimiter);
				int m_lower_ = Path.GetLowerBound(0);
				int m_upper_ = Path.GetUpperBound(0);
				int m_itera_ = m_lower_+1;
				// The DNS name is set only in this branch. In the numeric branch DNS stays empty,
				// so GetDeviceAddress writes the IPAddress instead.
				DNS = Path[m_itera_]; // This field contains DNS address.
				if (alias_Path.StartsWith(Constants.DriverConstants.AddressPrefix[4]))
				{ 
					if (m_upper_ == 1)
					{
						// modbusGateWay.
						isGateWayChecked = true;
					}
					else if (m_upper_ == 2)
					{ 
						if (alias_Path.IndexOf(":") != -1)
						{
							portNumber = Path[++m_itera_];
							// modbusGateWay.
							isGateWayChecked = true;
						}
					}
					else
					{ 
						if (alias_Path.IndexOf(";") != -1)
						{
							modbusIndex = Path[++m_itera_];
							// modbusTCPIP.
							isGateWayChecked = false;
						}
						else
						{
							// modbusGateWay.
							isGateWayChecked = true;
						}
					}
				}
				else
				{ 
					if (m_upper_ == 2)
					{
						return;
					}
					if (m_upper_ == 4)
					{ 
						if (alias_Path.IndexOf(":") != -1)
						{
							portNumber = Path[++m_itera_];
						}
					}
					if (alias_Path.IndexOf(";") != -1)
					{ 
						modbusIndex = Path[++m_itera_];
						isGateWayChecked = false;
					}
					else
					{ 
						if (alias_Path.IndexOf(":") != -1)
						{
							portNumber = Path[++m_itera_];
							isGateWayChecked = false;
						}
						else
						{
							isGateWayChecked = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Resetea todos los objetos internos para borrar algún valor previo.
		/// </summary>
		public void CleanObject()
		{
			selectedAddress			= Enums.Driver.NONE;
			plcOption				= Enums.PLC.NONE;
			rightsOption			= Zallanex.OFS.OFSC.Core.Enums.modbusPlusRights.DATAMASTER;
			DNS						= "";
			plcNode					= "";
			number					= "";
			modbusIndex				= "";
			portNumber				= "";
			aliasPath				= "";
			minimumCommunicationProfile	= false;
			swap32bitValues			= false;
			noe_nom_nwm				= false;
			// New node and network objects are created so that a reset does not keep values parsed
			// for an earlier address.
			modbusPlusNode			= new ModbusPlusNode();
			networkAddress			= new Zallanex.OFS.OFSC.Core.NetworkAddress();
			// isGateWayChecked is not reset here, so it keeps its earlier value until SetIp
			// assigns it.
			ipAdress				= null;
			xwayGateway				= "";
		}

		/// <summary>
		/// Analiza la dirección de comunicación, para inicializar con el valor de la misma
		/// los objetos privados de esta clase.
		/// Parámetro de entrada la dirección de comunicación se parte y se determina el tipo de
		/// protocolo seleccionado y se inicializa los correspondientes valores a los objetos privados.
		/// </summary>
		/// <param name="alias_Path"></param>
		public void SetDeviceAddress(string alias_Path)
		{
			string delimStr = ":.;/";
			char [] delimiter = delimStr.ToCharArray();
			string [] lo_Path = alias_Path.Split(delimiter);
			int lower_ = lo_Path.GetLowerBound(0);
			int upper_ = lo_Path.GetUpperBound(0);
			int iterator_ = lower_+1;
			// Reset of all objects.
			CleanObject();
			// Identificar el protocolo seleccionado.
			SetSelectedAddress(lo_Path[lower_]);
			// Identificar si es para un plc.
			SetPlc(lo_Path[upper_]);

			switch(selectedAddress)
			{
				case Enums.Driver.ModbusSerial:
					// If the Modbus serial path exists, it must have the syntax
					// <driver>:<interface>/<PLC_Node>.
					// Example : MODBSER:1/ // no parameters means 1
					plcNode = lo_Path[iterator_];
					break;
				case Enums.Driver.TCP_IP_Direct:
					// If the Modbus TCP path exists, it must have the syntax :
					// <device_number>:<IP_address>/<PLC_Node> or <device_number>:<FQDN>/<PLC_Node> .
					// Example 1 : TCPIP:127.0.0.1/ // no parameters means 1 // LoopBack address 
					//	(not suitable if modbSlave is on a second machine) can only work on
					//	loop back if modbus slave is on the same PC.
					// Example 2 : TCPIP:\\Systemtest/ // means 1 // Computer name syntax.
					// Example 3 : TCPIP:LocalHost/MODBUS=1/T // means MODBUS = 1 (destination ID)
					SetIp(lo_Path, alias_Path);
					break;
				case Enums.Driver.ModbusPlus:
					// If the ModbusPlus path exists, it must have the syntax
					// <device_number>:<RIGHTS>.<Source_ID>, where RIGHTS is "PM" for a Program Master
					// path, "DM" for a Data Master path and Source_ID is a virtual ID number that
					// populates C/EFSIM Project Builder and C/EFORM tag configuration dialog box
					// fields.
					// Example1 : MBPLUS:1:PM.1 => <device_number>.1 or 1.<path>
					// Example2 : MBPLUS:1:PM.0.0.1 => <device_number>.0.0.1 or 1.<path>
					if (lo_Path[iterator_] == "PM")
					{ 
						rightsOption = Enums.modbusPlusRights.PROGRAMMASTER;
						// The node text is taken from after "PM." up to the next '/'. Any other
						// rights token is read as DM.
						modbusPlusNode.SetModbusPlusNode(Utils.GetStringBetween(alias_Path,"PM.","/"));
					}
					else
					{ 
						rightsOption = Enums.modbusPlusRights.DATAMASTER;
						modbusPlusNode.SetModbusPlusNode(Utils.GetStringBetween(alias_Path,"DM.","/"));
					}
					break;
				case Enums.Driver.USB:
					// If the UNITY driver path exists, it must have the syntax
					// <driver>:<PLC_Node>.
					// Example : USB:0
					plcNode = lo_Path[iterator_];
					break;
				case Enums.Driver.ModbusTCPGateway:
					// If the TCP driver path exists, it must have the syntax :
					// <device_number>:<IP_address> or <device_number>:<FQDN>
					// or <device_number>:<IP_address>:<port_number> or
					// <device_number>:<FQDN>:<port_number>.
					// Example 1 : MODTCPIP:Remote_SERVER
					// Example 2 : TCPIP:localhost/MODBUS=1
					// Example 3 : MODTCPIP:127.0.0.1:3012
					// In this example <port_number> is 3012.
					SetIp(lo_Path, alias_Path);
					break;
				case Enums.Driver.FIP:
					// If the FIPIO path exists, it must have the syntax
					// <driver>:<device_number>:<network_address>.
					if (alias_Path.IndexOf(";") == -1)
						networkAddress.SetNetworkAddress(Utils.GetStringBetween(alias_Path,":","/"));
					else
						networkAddress.SetNetworkAddress(Utils.GetStringBetween(alias_Path,":",";"));
					// Example : FIPIO:5:123.10.13.FF
					break;
				case Enums.Driver.UFP:
					// If the UFP path exists, it must have the syntax
					// <driver>:<device_number>:<network_address>.
					if (alias_Path.IndexOf(";") == -1)
						networkAddress.SetNetworkAddress(Utils.GetStringBetween(alias_Path,":","/"));
					else
						networkAddress.SetNetworkAddress(Utils.GetStringBetween(alias_Path,":",";"));
					// Example : UFP:5:124
					break;
				case Enums.Driver.FIP_PCMICA:
					// If the FIP PCMCIA driver path exists, it must have the syntax
					// <driver>:<device_number>:<network_address>.
					if (alias_Path.IndexOf(";") == -1)
						networkAddress.SetNetworkAddress(Utils.GetStringBetween(alias_Path,":","/"));
					else
						networkAddress.SetNetworkAddress(Utils.GetStringBetween(alias_Path,":",";"));
					break;
				case Enums.Driver.ISAWAY:
					// If the ISA way driver path exists, it must have the syntax
					// <driver>:<device_number>:<network_address>.
					if (alias_Path.IndexOf(";") == -1)
						networkAddress.SetNetworkAddress(Utils.GetStringBetween(alias_Path,":","/"));
					else
						networkAddress.SetNetworkAddress(Utils.GetStringBetween(alias_Path,":",";"));
					// Example : ISAWAY:5:123.10.13.FF
					break;
				case Enums.Driver.PCIWAY:
					// If the PCI way driver path exists, it must have the syntax
					// <driver>:<device_number>:<network_address>.
					if (alias_Path.IndexOf(";") == -1)
						networkAddress.SetNetworkAddress(Utils.GetStringBetween(alias_Path,":","/"));
					else
						networkAddress.SetNetworkAddress(Utils.GetStringBetween(alias_Path,":",";"));
					// Example : PCIWAY:5:123.10.13.FF
					break;
				case Enums.Driver.TCP_IP_Xway:
					// If the TCP/IP Xway driver path exists, it must have the syntax
					// <driver>:<device_number>:<IP/nameserver_address.> or
					// <driver>:<device_number>:IP.<IP_address>.<network_address> .
					// Please note that the TCP-IP Xway driver is coded in an unusual manner.
					// The xway network address is contained in the "IP_address" field and the TCP-IP/
					// nameserver in the "network_address" field.
					if (lo_Path[iterator_] == "IP")
					{ 
						// Four consecutive segments are rebuilt into a dotted IPv4 address. The
						// iterator is then moved past the last octet, so the Xway network address
						// starts at the next segment.
						ipAdress = System.Net.IPAddress.Parse(lo_Path[++iterator_]+"."+lo_Path[++iterator_]+"."+lo_Path[++iterator_]+"."+lo_Path[++iterator_]);
						++iterator_;
					}

					string xwayAddress = string.Empty;
					// The loop drops the last segment, which holds the PLC suffix. When a ';'
					// gateway is present it drops two, the gateway and the suffix. For example
					// "x:1:IP.10.0.0.1.3.5/U" joins the segments "3" and "5" into "3.5".
					int lastPart = (alias_Path.IndexOf(";") == -1) ? upper_ - 1 : upper_ - 2;
					for (int part = iterator_; part <= lastPart; part++)
					{
						xwayAddress += lo_Path[part];
						xwayAddress += ".";
					}
					// This removes the separator added after the final part. If there are no parts
					// it leaves an empty string.
					xwayAddress = xwayAddress.TrimEnd('.');
					networkAddress.SetNetworkAddress(xwayAddress);
					break;
				case Enums.Driver.ETHWAY:
					// If the ETWAY path exists, it must have the syntax
					// <driver>:<device_number>:<network_address>.
					if (alias_Path.IndexOf(";") == -1)
						networkAddress.SetNetworkAddress(Utils.GetStringBetween(alias_Path,":","/"));
					else
						networkAddress.SetNetworkAddress(Utils.GetStringBetween(alias_Path,":",";"));
					// Example : ETHWAY:5:123.654.123.FF
					break;
				case Enums.Driver.USBX:
					// If the COM/SXWAY driver path exists, it must have the syntax
					// driver:com_port where "com_port" is the serial port number set at 0 for
					// COM1, 1 for COM2.
					networkAddress.SetNetworkAddress(Utils.GetStringBetween(alias_Path,":","/"));
					// Example : COM1:0 or COM2:1
					break;
				case Enums.Driver.UNITELWAY:
					// If the UNITELWAY path exists, it must have the syntax
					// <driver>:<device_number>:<network_address>.
					if (alias_Path.IndexOf(";") == -1)
						networkAddress.SetNetworkAddress(Utils.GetStringBetween(alias_Path,":","/"));
					else
						networkAddress.SetNetworkAddress(Utils.GetStringBetween(alias_Path,":",";"));
					break;
				case Enums.Driver.XWAYGATEWAY:
					XWayGateway = lo_Path[iterator_];
					// Example : XWG0/KI29 // Minitel connection with specified gateway address
					return;
				default :
					AliasPath = alias_Path;
					// An unrecognised driver keeps the raw text, and GetDeviceAddress gives it
					// back unchanged.
					return;
			}
			// The prefix table is indexed by the numeric value of selectedAddress. This only works
			// while each Driver enum value equals the position of its own prefix in AddressPrefix.
			// The interface number is the text between that prefix and the first ':', so
			// "MODBSER:1/" yields an empty number.
			number = Utils.GetStringBetween(alias_Path, Constants.DriverConstants.AddressPrefix[(int)selectedAddress],":");
			// The text between ';' and '/' is read as the Xway gateway for every driver except the
			// Modbus TCP gateway. There that same ';' segment holds the modbus index instead.
			if (selectedAddress != Enums.Driver.ModbusTCPGateway)
				XWayGateway = Utils.GetStringBetween(alias_Path,";","/");
			// The value is assigned again through the property so that SelectedAddressChanged is
			// raised only once all the fields are parsed. The earlier assignment in
			// SetSelectedAddress fires the event before those fields are set.
			SelectedAddress = selectedAddress;
		}

		/// <summary>
		/// Compone y agrega los datos de dirección enviados por el driver PLC correspondiente, para
		/// obtener el cadena de dirección de comunicación del driver seleccionado.        
		/// </summary>
		/// <returns>Retorna la dirección de comunicación para su uso interno.</returns>
		public string GetDeviceAddress()
		{
			string address = "";
			
			switch (selectedAddress)
			{
				case Enums.Driver.ModbusSerial:
					address = Constants.DriverConstants.AddressPrefix[0] + number + ":" + plcNode;
					break;
				case Enums.Driver.TCP_IP_Direct:
					address = Constants.DriverConstants.AddressPrefix[1] + ":";
					// A non-empty DNS name takes priority over ipAdress. A DeviceAddress that has
					// both produces only the name.
					if (DNS != "")
						address += DNS;
					else
					{ 
						if (ipAdress != null)
							address += ipAdress.ToString();
					}
					// The port is added with ':' and the index with ';', matching the separators
					// SetIp tests for when it reads them back.
					if (portNumber != "")
						address = address + ":" + portNumber;
					if (modbusIndex != "")
						address = address + ";" + modbusIndex;
					break;
				case Enums.Driver.ModbusPlus:
					address = Constants.DriverConstants.AddressPrefix[2] + number + ":";
					if (rightsOption == Enums.modbusPlusRights.PROGRAMMASTER)
						address += "PM";
					else
						address += "DM";
					address += ".";
					address += modbusPlusNode.GetModbusPlusNode();
					break;
				case Enums.Driver.USB:
					address = Constants.DriverConstants.AddressPrefix[3] + ":" + plcNode;
					break;
				case Enums.Driver.ModbusTCPGateway:
					address = Constants.DriverConstants.AddressPrefix[4] + ":";
					if (DNS != "")
						address += DNS;
					else
					{ 
						if (ipAdress != null)
							address += ipAdress.ToString();
					}
					if (portNumber != "")
						address = address + ":" + portNumber;
					if (modbusIndex != "")
						address = address + ";" + modbusIndex;
					break;
				case Enums.Driver.FIP:
					address = Constants.DriverConstants.AddressPrefix[5] + number + ":" + networkAddress.GetNetworkAddress();
					if (XWayGateway.Length != 0)
						address = address + ";" + XWayGateway;
					break;
				case Enums.Driver.UFP:
					address = Constants.DriverConstants.AddressPrefix[14] + number + ":" + networkAddress.GetNetworkAddress();
					if (XWayGateway.Length != 0)
						address = address + ";" + XWayGateway;
					break;
				case Enums.Driver.FIP_PCMICA:
					address = Constants.DriverConstants.AddressPrefix[6] + number + ":" + networkAddress.GetNetworkAddress();
					if (XWayGateway.Length != 0)
						address = address + ";" + XWayGateway;
					break;
				case Enums.Driver.ISAWAY:
					address = Constants.DriverConstants.AddressPrefix[7] + number + ":" + networkAddress.GetNetworkAddress();
					if (XWayGateway.Length != 0)
						address = address + ";" + XWayGateway;
					break;
				case Enums.Driver.PCIWAY:
					address = Constants.DriverConstants.AddressPrefix[8] + number + ":" + networkAddress.GetNetworkAddress();
					if (XWayGateway.Length != 0)
						address = address + ";" + XWayGateway;
					break;
				case Enums.Driver.TCP_IP_Xway:
					address = Constants.DriverConstants.AddressPrefix[9] + number + ":";
					if (ipAdress != null)
					{ 
						address = address + "IP." + ipAdress.ToString();
						address += ".";
					}
					address += networkAddress.GetNetworkAddress();
					if (XWayGateway.Length != 0)
						address = address + ";" + XWayGateway;
					break;
				case Enums.Driver.ETHWAY:
					address = Constants.DriverConstants.AddressPrefix[10] + number + ":" + networkAddress.GetNetworkAddress();
					if (XWayGateway.Length != 0)
						address = address + ";" + XWayGateway;
					break;
				case Enums.Driver.USBX:
					address = Constants.DriverConstants.AddressPrefix[11] + ":" + networkAddress.GetNetworkAddress();
					break;
				case Enums.Driver.UNITELWAY:
					address = Constants.DriverConstants.AddressPrefix[12] + number + ":" + networkAddress.GetNetworkAddress();
					if (XWayGateway.Length != 0)
						address = address + ";" + XWayGateway;
					break;
				case Enums.Driver.XWAYGATEWAY:
					address = Constants.DriverConstants.AddressPrefix[13] + ":" + XWayGateway;
					// This returns early so the gateway form never carries a PLC suffix.
					return address;
				default:
					address = aliasPath;
					break;
			}

			// The PLC suffix is added only when a driver was recognised. A raw alias that was
			// passed through stays exactly as it was read.
			if (selectedAddress != Enums.Driver.NONE)
			{
				address += GetPlc();
			}
			return address;
		}

		#region ICloneable Members
		/// <summary> 
		/// Genera un nuevo valor de dirección de comunicación, obtiene el alias existente,
		/// setea de la misma manera alias y devuelve un objeto idéntico.
		/// </summary>
		/// <returns>Retorna un objeto de esta misma clase.</returns>
		public object Clone()
		{
			DeviceAddress clone = new DeviceAddress();
			// The copy is made by formatting to text and parsing that text back. Any state the
			// text format does not carry, such as IsGateWayChecked, is not copied, and the clone
			// gets its own node objects.
			clone.SetDeviceAddress(GetDeviceAddress());
			return clone;
		}

		/// <summary>
		/// Retorna el código hash de la clase base.
		/// </summary>
		/// <returns>Código hash del objeto.</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion

		/// <summary>
		/// Modbus TCP driver mode for ModbusGateWay or ModubTCPIP.
		/// Campo para los modbus tcp drivers.
		/// </summary>
		public bool IsGateWayChecked
		{
			get {
				return isGateWayChecked;
			}
			set {
				isGateWayChecked = value;
			}
		}

		#region private Members
		private System.Net.IPAddress	ipAdress;
		private Enums.Driver		selectedAddress;
		private Enums.PLC			plcOption;
		private Enums.modbusPlusRights	rightsOption;
		private string				DNS;
		private ModbusPlusNode		modbusPlusNode;
		private NetworkAddress		networkAddress;
		private string				plcNode;				// If the Modbus serial path exists,
															// it must have the syntax <driver>:<interface>/<PLC_Node>.
															// such as : MODBSER:1/
		private string				number;					// This field defines the number of the interface,
															// according to the syntax <driver>:<interface>/,
															// such as MODBSER:1/<...>.
		private string				modbusIndex;			// Example : MODBSER:1/// means 1 // no parameters means 1
		private string				portNumber;
		private string				xwayGateway;
		private string				aliasPath;
		private bool				minimumCommunicationProfile;
		private bool				swap32bitValues;
		private bool				noe_nom_nwm;
		private bool				isGateWayChecked;		// Modbus TCP driver mode (ModbusGateWay or ModubTCPIP).
		#endregion
	}
	#endregion

}

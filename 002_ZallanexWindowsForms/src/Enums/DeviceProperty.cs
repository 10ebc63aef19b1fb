namespace Zallanex.Windows.Forms.Enums
{
	/// <summary>
	/// Summary description for DeviceProperty.
	/// </summary>
	public enum DeviceProperty
	{
		/// <summary>
		/// Values are implicit, 0 to 40 in declaration order. Inserting or reordering members
		/// shifts every later value.
		/// </summary>
		DeviceID,
		DeviceName,
		DeviceAddress,
		DeviceImage,
		General,
		SymbolTablePath,
		PLCEmbeddedData,
		DatabaseAccess,
		MachineName,
		PreloadSettings,
		DynamicConsistency,
		Consistencylevel,
		Simulated,
		UnlocatedSupport,
		Comment,
		CommunicationInfo,
		DriverInfo,
		TCPIP,
		DriverName,
		SelectedPLC,
		ModBusIndex,
		PortNumber,
		NOE_NOM,
		MinimumCommunication,
		Swap32bitValues,
		PushData,
		ServiceSupport,
		InitialValue,
		PushDataArea,
		StampOption,
		QualityCheckRate,
		AdjustmentInfo,
		MaxChannel,
		DeviceTimeout,
		Frametimeout,
		Maxpending,
		TimeStampedEvents,
		EventServiceSupport,
		PLCEventMaxPending,
		PLCEventPollingRate,
		BMXCRAEventPollingRate,
		BMXERTEventPollingRate
	}
}

using System;

namespace Zallanex.OFS.OFSC.Services
{
	/// <summary>
	/// Contains all information relating to a Service result.
	/// </summary>
	public class ServiceEventArgs : EventArgs
	{
		/// <summary>
		/// True means the service failed. The parameterless constructor leaves it false.
		/// </summary>
		private bool serviceFailed;

		/// <summary>
		/// Default contructor.
		/// </summary>
		/// 
		public ServiceEventArgs()
		{

		}

		/// <summary>
		/// Builds a ServiceEventArgs
		/// </summary>
		/// <param name="status">status</param>
		///
		public ServiceEventArgs(bool status)
		{
			// The status argument is stored as the failure flag.
			serviceFailed = status; 
		}

		/// <summary>
		/// Service Failed or not
		/// </summary>
		///
		public bool ServiceFailed
		{
			get
			{
				return serviceFailed; 
			}
			set
			{
				serviceFailed = value; 
			}
		}
	}
}

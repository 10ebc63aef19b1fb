using System;
using System.Collections;

namespace Zallanex.OFS.OFSC.Services
{
	/// <summary>
	/// Registry of the program's services. StartUp.Run1 adds them and starts them in the order
	/// they were added; GetService finds one by its own class or by an interface it implements.
	/// </summary>
	public class ServiceManager
	{
		private static ServiceManager services = new ServiceManager();
		private ArrayList serviceList = new ArrayList();

		public static ServiceManager Services
		{
			get
			{
				return services;
			}
		}

		public void AddService(IService service)
		{
			serviceList.Add(service);
		}

		public void InitializeServices()
		{
			foreach (IService service in serviceList)
			{
				service.InitializeService();
			}
		}

		/// <summary>
		/// Returns the first service added that is of that type, or null when there is none.
		/// </summary>
		public IService GetService(Type serviceType)
		{
			foreach (IService service in serviceList)
			{
				if (serviceType.IsInstanceOfType(service))
					return service;
			}
			return null;
		}
	}
}

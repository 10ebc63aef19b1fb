/*
 * Base service that turns InitializeService and UnloadService into Initialize and Unload events,
 * raised with empty args through overridable On methods that subclasses can replace.
 */
namespace Zallanex.OFS.OFSC.Services
{
	using System;
	using Zallanex.OFS.OFSC.Core;

	public class AbstractService: IService
	{
		#region IService Members

		public virtual void InitializeService()
		{
			this.OnInitialize(EventArgs.Empty);
		}

		public virtual void UnloadService()
		{
			this.OnUnload(EventArgs.Empty);
		}

		#endregion

		#region IService Members

		public event System.EventHandler Initialize;
		public event System.EventHandler Unload;

		protected virtual void OnInitialize(EventArgs e)
		{
			if (Initialize != null)	Initialize(this, e);
		}

		protected virtual void OnUnload(EventArgs e)
		{
			if ( Unload != null ) Unload(this, e); 
		}

		#endregion
	}
}

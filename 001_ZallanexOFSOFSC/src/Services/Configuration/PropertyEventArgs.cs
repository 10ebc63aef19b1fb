using System;

namespace Zallanex.OFS.OFSC.Services.Configuration
{
	/// <summary>
	/// A configuration property that changed: its key with the value before and after.
	/// </summary>
	public class PropertyEventArgs : EventArgs
	{
		private string key;
		private object oldValue;
		private object newValue;

		public PropertyEventArgs(string key, object oldValue, object newValue)
		{
			this.key = key;
			this.oldValue = oldValue;
			this.newValue = newValue;
		}

		public string Key
		{
			get { return key; }
		}

		public object OldValue
		{
			get { return oldValue; }
		}

		public object NewValue
		{
			get { return newValue; }
		}
	}
}

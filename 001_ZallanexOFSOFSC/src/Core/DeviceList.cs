/*
 * Keeps an ordered collection of DeviceInfo objects whose Add path rejects duplicate device names
 * and links each added item back to the owning list. Both copy constructors and both AddRange
 * overloads go through Add, so they share its duplicate check. The Contains overloads and
 * ContainsAddress answer lookup questions, and two of them can skip one item so an entry being
 * edited does not match itself. A typed nested enumerator lets foreach yield DeviceInfo directly.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;

namespace Zallanex.OFS.OFSC.Core
{
	[Serializable()]
	public class DeviceList : CollectionBase
	{
		#region Constructors
		public DeviceList()
		{
		}
		public DeviceList(DeviceList val)
		{
			this.AddRange(val);
		}
		public DeviceList(DeviceInfo[] val)
		{
			this.AddRange(val);
		}
		#endregion

		public DeviceInfo this[int index]
		{
			get { return (DeviceInfo)this.List[index]; }
			set { this.List[index] = value;}
		}

		/// <summary>
		/// The name check is exact and case-sensitive, unlike the Contains(string) overloads. A
		/// clash throws DuplicateNameException before anything is added. When called from AddRange,
		/// items added before the clash stay in the list.
		/// </summary>
		public int Add(DeviceInfo val)
		{
			foreach (DeviceInfo item in this.List)
			{
				if(item.DeviceName  == val.DeviceName)
				{
					throw(new DuplicateNameException());
				}
			}
			// The back-reference is set only on this path; Insert and the indexer setter write to
			// the list without it and without the name check.
			val.DeviceList = this;
			return this.List.Add(val);
		}

		public void AddRange(DeviceInfo[] val)
		{
			for (int i = 0; i < val.Length; i++)
			{
				this.Add(val[i]);
			}

		}

		public void AddRange(DeviceList val)
		{
			for (int i = 0; i < val.Count; i++)
			{
				this.Add(val[i]);
			}
		}

		public bool Contains(DeviceInfo val)
		{
			return this.List.Contains(val);
		}

		/// <summary>
		/// Only the query is trimmed. Stored names are compared as they are, lowercased with the
		/// invariant culture, so " Pump" finds "pump" but not a stored "pump ".
		/// </summary>
		public bool Contains(string deviceName)
		{
			deviceName = deviceName.Trim();
			foreach (DeviceInfo item in List)
			{
				if(string.Compare(item.DeviceName.ToLowerInvariant(),deviceName.ToLowerInvariant()) == 0)
				{
					return true;
				}
			}
			return false; 
		}

		/// <summary>
		/// Case-insensitive search that skips one instance, for renaming.
		/// </summary>
		public bool Contains(string deviceName, DeviceInfo deviceInfoExclude)
		{
			deviceName = deviceName.Trim();
			foreach (DeviceInfo item in List)
			{
				if(item != deviceInfoExclude)
				{
					if ( string.Compare(item.DeviceName,deviceName,true,CultureInfo.InvariantCulture) == 0)
					{
						return true;
					}
				}
			}
			return false; 
		}

		/// <summary>
		/// Compares the parts before the first '/' of both addresses, each trimmed, and then the
		/// full strings. For example, a query "dev7/2" matches a stored "dev7 /5" because both
		/// reduce to "dev7". A stored address without '/' is not trimmed.
		/// </summary>
		public bool ContainsAddress(string address, DeviceInfo exclude)
		{
			address = address.Trim();
			foreach(DeviceInfo item in List)
			{
				if(item != exclude)
				{
					int pos = item.DeviceAddress.IndexOf('/');
					string deviceAddress = item.DeviceAddress ;

					if(item.DeviceAddress.IndexOf('/') != -1 )
					{
						deviceAddress = item.DeviceAddress.Substring(0, pos).Trim();
					}
					int pos2 = address.IndexOf('/');
					string actualAddress = address;

					if(address.IndexOf('/') != -1 )
					{
						actualAddress = address.Substring(0,pos2).Trim();
					}
					if(deviceAddress == actualAddress)
					{
						return true;
					}
					if(item.DeviceAddress == address)
					{
						return true;
					}


				}
			}
			return false;
		}
		public void CopyTo(DeviceInfo[] array, int index)
		{
			this.List.CopyTo(array, index);
		}

		public int IndexOf(DeviceInfo val)
		{
			return this.List.IndexOf(val);
		}

		public void Insert(int index, DeviceInfo val)
		{
			this.List.Insert(index, val);
		}

		public DeviceInfoEnumerator GetEnumerator()
		{
			return new DeviceInfoEnumerator(this);
		}

		public void Remove(DeviceInfo val)
		{
			// CollectionBase's list throws ArgumentException when asked to remove an absent item,
			// so this check makes that case a no-op.
			if (this.List.Contains(val))
			{
				this.List.Remove(val);
			}
		}
		#region IEnumerator implementation

		public class DeviceInfoEnumerator : IEnumerator
		{
			IEnumerator	baseEnumerator;
			IEnumerable	temp;

			/// <summary>
			/// Casting to IEnumerable reaches CollectionBase's own enumerator rather than
			/// DeviceList.GetEnumerator, which would only build another DeviceInfoEnumerator.
			/// </summary>
			public DeviceInfoEnumerator(DeviceList mappings)
			{
				this.temp		= (IEnumerable)(mappings);
				this.baseEnumerator	= temp.GetEnumerator();
					
			}
			public DeviceInfo Current
			{
				get { return (DeviceInfo)(baseEnumerator.Current); }
			}
			object IEnumerator.Current
			{
				get{ return baseEnumerator.Current;}
			}
			public bool MoveNext()
			{
				return baseEnumerator.MoveNext();
			}
			public void Reset()
			{
				baseEnumerator.Reset();
			}
		}
		#endregion
	}
}

using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Typed collection of DataQualityInfo items for COM clients. Each explicit interface member
	/// passes straight through to Entities.
	/// </summary>
	[Serializable]
	[Guid("2C3F2E0A-4168-430C-B3E3-1F96D199F747")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_DataQualityInfos))]
	public class DataQualityInfos : Entities<DataQualityInfos, DataQualityInfo> , _DataQualityInfos
	{
		#region public interface method(s)
		
		IEnumerator _DataQualityInfos.GetEnumerator()
		{
			return base.GetEnumerator();
		}
		
		void _DataQualityInfos.FromArray(ref DataQualityInfo[] dataQualities)
		{
			base.FromArray(dataQualities);
		}
		
		void _DataQualityInfos.AddRange(DataQualityInfos dataQualities)
		{
			base.AddRange(dataQualities);
		}
		
		void _DataQualityInfos.InsertRange(int index, DataQualityInfos dataQualities)
		{
			base.InsertRange(index, dataQualities);
		}
		
		DataQualityInfos _DataQualityInfos.GetRange(int index, int count)
		{
			// Wraps the base range in a new DataQualityInfos so the COM interface returns its own
			// type.
			return new DataQualityInfos(base.GetRange(index, count));
		}
		
		Int32Collection _DataQualityInfos.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}
		
		StringCollection _DataQualityInfos.GetUris()
		{
			return new StringCollection(this.GetUris());
		}
		#endregion
		
		#region protected/internal method(s)
		
		/// <summary>
		/// Sorts by id, type, Uri or name as SortBy says, with name for every other value. The
		/// string keys compare ordinally and ignore case.
		/// </summary>
		protected override int Compare(DataQualityInfo x, DataQualityInfo y)
		{
			switch (SortBy)
			{
				case SortByMethod.DataQualityId:
					return x.Id.CompareTo(y.Id);
				case SortByMethod.DataQualityType:
					return x.Type.CompareTo(y.Type);
				case SortByMethod.DataQualityUri:
					return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
				default:
					return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			}
		}
		
		#endregion
		
		#region public method(s)
		
		/// <summary>
		/// Finds a DataQualityInfo on this DataQualityInfos:
		/// </summary>
		/// <param name="id">The id of the DataQualityInfo in this DataQualityInfos</param>
		/// <returns>DataQualityInfo or null</returns>
		public DataQualityInfo Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}

		/// <summary>
		/// Finds a DataQualityInfo on this DataQualityInfos:
		/// </summary>
		/// <param name="name">The name of the DataQualityInfo in this DataQualityInfos</param>
		/// <returns>DataQualityInfo or null</returns>
		public DataQualityInfo Find(string name)
		{
			return Find(name, FindByMethod.Name);
		}

		/// <summary>
		/// Finds a DataQualityInfo in this DataQualityInfos:
		/// </summary>
		/// <param name="expression">The id or the name of the DataQualityInfo in this DataQualityInfos</param>
		/// <param name="findBy">Finds the data quality either by id or name</param>
		/// <param name="excludeId">The id to exclude from the find operation.</param>
		/// <param name="ignoreCase">Specifies whether or not to ignore case.</param>
		/// <returns>DataQualityInfo or null</returns>
		public override DataQualityInfo Find(object expression, FindByMethod findBy,  int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id:
					// excludeId has no effect on id lookups. A null expression converts to 0, and
					// non-numeric text throws instead of returning null.
					return this.FirstOrDefault((p) => p.Id == Convert.ToInt32(expression));
				case FindByMethod.Name:
					// Items whose id equals excludeId are passed over, so a name can be checked
					// against all other items. Int32.MinValue, the default, skips only an item
					// with that id.
					return this.FirstOrDefault((p) => (string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0) && p.Id != excludeId);
				case FindByMethod.Uri:
					return this.FirstOrDefault((p) => (string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0) && p.Id != excludeId);
				default:
					// Numeric expressions search by id and all others by name. This path never
					// searches by Uri.
					return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
			}
		}
		#endregion
		
		#region indexer
		
		/// <summary>
		/// This indexer is for the name
		/// </summary>
		public DataQualityInfo this[string name]
		{
			get 
			{
				// A missing name yields null.
				return this.Find(name);
			}
		}
		
		#endregion
		#region overloaded method(s)
		/// <summary>
		/// Removes the DataQualityInfo with the specified id from this DataQualityInfos
		/// </summary>
		/// <param name="id">The id of the DataQualityInfo in this DataQualityInfos</param>
		public void Remove(int id)
		{
			// Removes the first item with this id; duplicates remain.
			Remove(Find(id));
		}
			
		/// <summary>
		/// Removes the DataQualityInfo with the specified name from this DataQualityInfos
		/// </summary>
		/// <param name="name">The name of the DataQualityInfo in this DataQualityInfos</param>
		public void Remove(string name)
		{
			// Only the first item whose name matches, ignoring case, is removed.
			Remove(Find(name));
		}

		/// <summary>
		/// Returns true if this DataQualityInfos contains a DataQualityInfo with the
		/// specified id
		/// </summary>
		/// <param name="id">The id of a DataQualityInfo object</param>
		/// <returns>True or False</returns>
		public bool Contains(int id)
		{
			return (this.Find(id) != null);
		}

		/// <summary>
		/// Returns true if this DataQualityInfos contains a DataQualityInfo with the
		/// specified name
		/// </summary>
		/// <param name="name">The name of a DataQualityInfo object</param>
		/// <returns>True or False</returns>
		public bool Contains(string name)
		{
			return (this.Find(name) != null);
		}
		#endregion
		
		#region constructors
		/// <summary>
		/// Constructs a DataQualityInfos object with an initial capacity of 30
		/// </summary>
		public DataQualityInfos() : base(30) {}
		
		/// <summary>
		/// Constructs a DataQualityInfos object with a specified initial capacity
		/// </summary>
		/// <param name="capacity">Initial capacity</param>
		public DataQualityInfos(int capacity) : base(capacity) {}		
			
		/// <summary>
		/// Constructs a DataQualityInfos object
		/// </summary>
		/// <param name="dataQualities">The DataQualityInfos to copy from</param>
		public DataQualityInfos(System.Collections.Generic.IEnumerable<DataQualityInfo> dataQualities)
			: base(dataQualities) 
		{
		}
		#endregion
		
		#region public interface method(s)
		
		DataQualityInfo[] _DataQualityInfos.ToArray()
		{
			return base.ToArray();
		}
		
		bool _DataQualityInfos.Swap(int fromIndex, int toIndex)
		{
			return base.Swap(fromIndex, toIndex);
		}
		
		void _DataQualityInfos.RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
		}
		void _DataQualityInfos.Reverse()
		{
			base.Reverse();
		}
		
		void _DataQualityInfos.ReverseRange (int index, int count)
		{
			base.ReverseRange(index, count);
		}
		
		void _DataQualityInfos.Remove (DataQualityInfo dataQuality)
		{
			base.Remove(dataQuality);
		}
		#endregion
	}
}

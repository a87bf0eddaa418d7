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
	/// Typed collection of DataQuality items, exposed to COM through _DataQualities. The explicit
	/// interface members only forward to the Entities base so COM clients get concrete typed
	/// signatures.
	/// </summary>
	[Serializable]
	[Guid("ECF4DBA5-460D-4470-A00A-D5378684DB11")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_DataQualities))]
	public class DataQualities : Entities<DataQualities, DataQuality> , _DataQualities
	{
		#region public interface method(s)
		
		IEnumerator _DataQualities.GetEnumerator()
		{
			return base.GetEnumerator();
		}
		
		void _DataQualities.FromArray(ref DataQuality[] dataQualities)
		{
			base.FromArray(dataQualities);
		}
		
		void _DataQualities.AddRange(DataQualities dataQualities)
		{
			base.AddRange(dataQualities);
		}
		
		void _DataQualities.InsertRange(int index, DataQualities dataQualities)
		{
			base.InsertRange(index, dataQualities);
		}
		
		DataQualities _DataQualities.GetRange(int index, int count)
		{
			// The base range is wrapped in a new DataQualities so COM receives the typed
			// collection.
			return new DataQualities(base.GetRange(index, count));
		}
		
		Int32Collection _DataQualities.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}
		
		StringCollection _DataQualities.GetUris()
		{
			return new StringCollection(this.GetUris());
		}
		#endregion
		
		#region protected/internal method(s)
		
		/// <summary>
		/// SortBy picks the key. Any SortBy value not listed sorts by name. Uri and name compare
		/// ordinally and ignore case, so "abc" and "ABC" tie and keep no defined order between
		/// them.
		/// </summary>
		protected override int Compare(DataQuality x, DataQuality y)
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
		/// Finds a DataQuality on this DataQualities:
		/// </summary>
		/// <param name="id">The id of the DataQuality in this DataQualities</param>
		/// <returns>DataQuality or null</returns>
		public DataQuality Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}

		/// <summary>
		/// Finds a DataQuality on this DataQualities:
		/// </summary>
		/// <param name="name">The name of the DataQuality in this DataQualities</param>
		/// <returns>DataQuality or null</returns>
		public DataQuality Find(string name)
		{
			return Find(name, FindByMethod.Name);
		}

		/// <summary>
		/// Finds a DataQuality in this DataQualities:
		/// </summary>
		/// <param name="expression">The id or the name of the DataQuality in this DataQualities</param>
		/// <param name="findBy">Finds the data quality either by id or name</param>
		/// <param name="excludeId">The id to exclude from the find operation.</param>
		/// <param name="ignoreCase">Specifies whether or not to ignore case.</param>
		/// <returns>DataQuality or null</returns>
		public override DataQuality Find(object expression, FindByMethod findBy,  int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id:
					// The id lookup ignores excludeId. Convert.ToInt32 turns a null expression
					// into 0 and throws on text that is not a number.
					return this.FirstOrDefault((p) => p.Id == Convert.ToInt32(expression));
				case FindByMethod.Name:
					// excludeId lets a caller test a name against every item except one. The
					// default Int32.MinValue skips only an item with that id.
					return this.FirstOrDefault((p) => (string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0) && p.Id != excludeId);
				case FindByMethod.Uri:
					return this.FirstOrDefault((p) => (string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0) && p.Id != excludeId);
				default:
					// Expressions that Information.IsNumeric accepts are looked up as ids;
					// everything else is looked up as a name. A Uri is never matched by this
					// fallback.
					return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
			}
		}
		#endregion
		
		#region indexer
		
		/// <summary>
		/// This indexer is for the name
		/// </summary>
		public DataQuality this[string name]
		{
			get 
			{
				// Returns null when no name matches; it does not throw.
				return this.Find(name);
			}
		}
		
		#endregion
		#region overloaded method(s)
		/// <summary>
		/// Removes the DataQuality with the specified id from this DataQualities
		/// </summary>
		/// <param name="id">The id of the DataQuality in this DataQualities</param>
		public void Remove(int id)
		{
			// Only the first item with this id is removed; later items with the same id stay.
			Remove(Find(id));
		}
			
		/// <summary>
		/// Removes the DataQuality with the specified name from this DataQualities
		/// </summary>
		/// <param name="name">The name of the DataQuality in this DataQualities</param>
		public void Remove(string name)
		{
			// Removes only the first case-insensitive name match.
			Remove(Find(name));
		}

		/// <summary>
		/// Returns true if this DataQualities contains a DataQuality with the
		/// specified id
		/// </summary>
		/// <param name="id">The id of a DataQuality object</param>
		/// <returns>True or False</returns>
		public bool Contains(int id)
		{
			return (this.Find(id) != null);
		}

		/// <summary>
		/// Returns true if this DataQualities contains a DataQuality with the
		/// specified name
		/// </summary>
		/// <param name="name">The name of a DataQuality object</param>
		/// <returns>True or False</returns>
		public bool Contains(string name)
		{
			return (this.Find(name) != null);
		}
		#endregion
		
		#region constructors
		/// <summary>
		/// Constructs a DataQualities object with an initial capacity of 30
		/// </summary>
		public DataQualities() : base(30) {}
		
		/// <summary>
		/// Constructs a DataQualities object with a specified initial capacity
		/// </summary>
		/// <param name="capacity">Initial capacity</param>
		public DataQualities(int capacity) : base(capacity) {}		
			
		/// <summary>
		/// Constructs a DataQualities object
		/// </summary>
		/// <param name="dataQualities">The DataQualities to copy from</param>
		public DataQualities(System.Collections.Generic.IEnumerable<DataQuality> dataQualities)
			: base(dataQualities) 
		{
		}
		
		/// <summary>
		/// Each info goes through DataQuality(DataQualityInfo), which fills only the base fields.
		/// Property, rules, status values and properties stay at their defaults.
		/// </summary>
		public DataQualities(System.Collections.Generic.IEnumerable<DataQualityInfo> dataQualities)
			: base(dataQualities.Select(dataQuality => new DataQuality(dataQuality))) 
		{
		}
		#endregion
		
		#region public interface method(s)
		
		DataQuality[] _DataQualities.ToArray()
		{
			return base.ToArray();
		}
		
		bool _DataQualities.Swap(int fromIndex, int toIndex)
		{
			return base.Swap(fromIndex, toIndex);
		}
		
		void _DataQualities.RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
		}
		void _DataQualities.Reverse()
		{
			base.Reverse();
		}
		
		void _DataQualities.ReverseRange (int index, int count)
		{
			base.ReverseRange(index, count);
		}
		
		void _DataQualities.Remove (DataQuality dataQuality)
		{
			base.Remove(dataQuality);
		}
		#endregion
	}
}

/*
 * A map variable stored as a list of MapEntry items, each written as an entry child element.
 * Entries can come from API values through Initialize, or from XML or JSON through CopyFrom on a
 * parsed instance. Clone and CopyTo also use CopyFrom.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using ObteTo.Gdm.Base;
namespace ObteTo.Gdm.Workflow.JbpmXml
{
	[Serializable()]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class MapValue : IEntity<MapValue>
	{
		#region Attributes
		/// <summary>
		/// Starts as an empty list, so a default-constructed map reports no entries instead of
		/// exposing a null list.
		/// </summary>
		private List<MapEntry> _Entries = new List<MapEntry>();
		#endregion
		#region Serialization
		public virtual string ToXml()
		{
			return (this).ConvertToXml();
		}
		public virtual void FromXml(string xml)
		{
			var value = xml.ConvertFromXml<MapValue>();	CopyFrom(value);
		}
		public virtual string ToJson()
		{
			return (this).ConvertToJson();
		}
		public virtual void FromJson(string json)
		{
			var value = json.ConvertFromJson<MapValue>();	CopyFrom(value);
		}
		#endregion
		#region Initialize
		#region Initialize method
		/// <summary>
		/// Initializes a newly created MapValue instance.
		/// </summary>
		private void Initialize(API.Values entries)
		{
			// A null Values keeps the empty starting list. Otherwise the list is replaced
			// wholesale by the result of ToMapEntries.
			if (entries != null)
			  {
				_Entries = entries.ToMapEntries();
			  }
		}
		#endregion
		
		public MapValue()
		{
		}
		
		public MapValue(IEnumerable<API.Value> values) : this (new API.Values(values))
		{
		}
		
		public MapValue(API.Values values)
		{
			Initialize(values);
		}
		#region ICloneable Members
		public MapValue Clone()
		{
			var type = new MapValue();
			CopyTo(type);
			return type;
		}
		#endregion
		#region ICopyable Members
		public virtual void CopyFrom(MapValue value)
		{
			// A null Entries on the source becomes an empty list, and the copy gets its own list,
			// so adding or removing entries on one map does not affect the other.
			_Entries = new List<MapEntry>(((IEnumerable<MapEntry>)value.Entries ?? new MapEntry[0]).Clone());
		}
		public virtual void CopyTo(MapValue value)
		{
			value.CopyFrom(this);
		}
		#endregion
		#endregion
		#region Properties
		[XmlElement("entry")]
		public List<MapEntry> Entries
		{
			get
			{
				return _Entries;
			}
			set
			{
				_Entries = value;
			}
		}
		#endregion
		#region IReplicable
		private object _Tag;
		[XmlIgnore()]
		public object Tag
		{
			get
			{
				return _Tag;
			}
			set
			{
				_Tag = value;
			}
		}
		#endregion
		#region Properties (non-serialized)
		[XmlIgnore()]
		public bool HasEntries
		{
			get
			{
				// Also guards against null, since the setter can assign a null list.
				return (_Entries != null && _Entries.Count > 0);
			}
		}
		#endregion
	}
}

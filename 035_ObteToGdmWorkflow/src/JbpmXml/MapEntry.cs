/*
 * One key/value pair of a map variable, serialized as key and value child elements that each hold
 * a MapKeyVal. The API constructor builds both sides from the value's MapEntryKey and
 * MapEntryValue. Parsing, cloning and copying all route through CopyFrom.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using ObteTo.Gdm.Base;
namespace ObteTo.Gdm.Workflow.JbpmXml
{
	[Serializable()]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class MapEntry : IEntity<MapEntry>
	{
		#region Attributes
		private MapKeyVal _Key;
		private MapKeyVal _Value;
		#endregion
		#region Serialization
		public virtual string ToXml()
		{
			return (this).ConvertToXml();
		}
		public virtual void FromXml(string xml)
		{
			var value = xml.ConvertFromXml<MapEntry>();	CopyFrom(value);
		}
		public virtual string ToJson()
		{
			return (this).ConvertToJson();
		}
		public virtual void FromJson(string json)
		{
			var value = json.ConvertFromJson<MapEntry>();	CopyFrom(value);
		}
		#endregion
		#region Initialize
		public MapEntry()
		{
		}
		
		/// <summary>
		/// Both MapKeyVal instances are created here, so an entry built this way always reports
		/// HasKey and HasValue as true.
		/// </summary>
		public MapEntry(API.Value value)
		{
			Key = new MapKeyVal(value.MapEntryKey);
			Value = new MapKeyVal(value.MapEntryValue);
		}
		#region ICloneable Members
		public MapEntry Clone()
		{
			var type = new MapEntry();
			CopyTo(type);
			return type;
		}
		#endregion
		#region ICopyable Members
		/// <summary>
		/// Each side is cloned separately, and a null side stays null, so an entry with only a key
		/// copies as an entry with only a key.
		/// </summary>
		public virtual void CopyFrom(MapEntry entry)
		{
			_Key = entry.Key?.Clone();
			_Value = entry.Value?.Clone();
		}
		public virtual void CopyTo(MapEntry entry)
		{
			entry.CopyFrom(this);
		}
		#endregion
		#endregion
		#region Properties
		[XmlElement("key")]
		public MapKeyVal Key
		{
			get
			{
				return _Key;
			}
			set
			{
				_Key = value;
			}
		}
		[XmlElement("value")]
		public MapKeyVal Value
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value = value;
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
		/// <summary>
		/// HasKey and HasValue only test for null and say nothing about what the MapKeyVal holds.
		/// </summary>
		[XmlIgnore()]
		public bool HasKey
		{
			get
			{
				return (_Key != null);
			}
		}
		[XmlIgnore()]
		public bool HasValue
		{
			get
			{
				return (_Value != null);
			}
		}
		#endregion
	}
}

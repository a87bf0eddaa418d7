using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// GDM type representing a type of event.
	/// </summary>
	[Serializable]
	[GuidAttribute("FB5B9797-E46A-460b-84C2-8CDA39C589DF")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_EventType))]
	[DataContract()]
	[XmlType(Namespace = "java:com.lorvidex.types.type")]
	public class EventType : TypeBase, IEntity<EventType>, IReadOnlyEntity<EventType>, ICloneable<EventType>, ICopyable<EventType>, IReplicable, _EventType
	{
		#region Serialization

		/// <summary>
		/// Converts the Event Type to its XML representation.
		/// </summary>
		/// <returns>The XML representation of the Event Type.</returns>
		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml<EventType>(this);
		}

		/// <summary>
		/// Loads the Event Type from the specified <paramref name="xml"/>.
		/// </summary>
		/// <param name="xml">The XML representation to load from.</param>
		public override void FromXml(string xml)
		{
			// The parsed object is copied into this instance rather than replacing it, so existing
			// references keep pointing at the loaded data.
			CopyFrom(BaseGlobals.ConvertFromXml<EventType>(xml));
		}

		/// <summary>
		/// Converts the Event Type to its JSON representation.
		/// </summary>
		/// <returns>The JSON representation of the Event Type.</returns>
		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson<EventType>(this);
		}

		/// <summary>
		/// Loads the Event Type from the specified <paramref name="json"/>.
		/// </summary>
		/// <param name="json">The JSON representation to load from.</param>
		public override void FromJson(string json)
		{
			// As with XML, the parsed values are copied into this instance so callers holding it
			// see the loaded state.
			CopyFrom(BaseGlobals.ConvertFromJson<EventType>(json));
		}

		#endregion

		#region Implement IEntity<EventType>

		/// <summary>
		/// Obtains a duplicated Event Type object.
		/// </summary>
		/// <returns>The duplicated Event Type object.</returns>
		public new EventType Clone()
		{
			// The clone is always a plain EventType, even when this instance is a subclass; only
			// what CopyFrom copies is carried over.
			EventType clone = new EventType();
			CopyTo(clone);
			return clone;
		}

		/// <summary>
		/// Copies the Event Type from the specified <paramref name="type"/>.
		/// </summary>
		/// <param name="type">An Event Type object to copy from.</param>
		public new virtual void CopyFrom(EventType type)
		{
			base.CopyFrom(type);
		}

		/// <summary>
		/// Copies the Event Type to the specified <paramref name="type"/>.
		/// </summary>
		/// <param name="type">An Event Type object to copy to.</param>
		public new virtual void CopyTo(EventType type)
		{
			// Copying is delegated to the target's CopyFrom, so an override of CopyFrom in a
			// subclass of the target also governs CopyTo.
			type.CopyFrom(this);
		}

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="EventType"/> class.
		/// </summary>
		public EventType()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EventType"/> class.
		/// </summary>
		/// <param name="code">The code (mnemonic) for the EventType.</param>
		/// <param name="name">The name of the EventType.</param>
		public EventType(string code, string name) : base(code, name)
		{
		}

		/// <summary>
		/// Based on the icon id of the parent class TypeBase
		/// this property allows setting and reading the ICON ID
		/// from COM.
		/// </summary>
		/// <remarks>
		/// The ICON ID is a value indicating the icon that should be associated with this event type.
		/// </remarks>
		int _EventType.IconId
		{
			get
			{
				// The COM interface reads and writes the same icon value as TypeBase, so both
				// views stay consistent.
				return base.IconId;
			}
			set
			{
				base.IconId = value;
			}
		}

		/// <summary>
		/// The unique identifier (also known as the uri) for the entity instance. 
		/// This is intended to be the unique key for all actions on uris.
		/// </summary>
		/// <remarks>The uri is composed as follows "eventtype://" + EventType.Code</remarks>
		[GdmElement(GdmElementFlags.IsNameForced | GdmElementFlags.NotInXml)]
		[XmlIgnore()]
		public override string Uri
		{
			get
			{
				return "eventtype://" + Code;
			}
			// Writes are discarded so the uri stays derived from Code; the setter exists only so
			// the property can be overridden and assigned by callers.
			set
			{
				// Do nothing.
			}
		}

	}
}

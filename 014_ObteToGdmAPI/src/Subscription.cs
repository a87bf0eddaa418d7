using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using System.Runtime.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{

	/// <summary>
	/// One event subscription given by module, entity and action; Id and EventUri are derived from
	/// them and are not serialized to XML.
	/// </summary>
	[ComVisible(false)]
	public class Subscription : IEntity<Subscription>
	{
		#region Properties
		/// <summary>
		/// The subscription identifier.
		/// </summary>
		[GdmElement(GdmElementFlags.Array | GdmElementFlags.Default)]
		[XmlIgnore]
		public int Id { get { return GetEventId(EventUri); } }

		/// <summary>
		/// The subscription module.
		/// </summary>
		[GdmElement(GdmElementFlags.Array | GdmElementFlags.Default)]
		[XmlElement(IsNullable = true)]
		[DataMember]
		public string Module { get; set; }

		/// <summary>
		/// The subscription entity.
		/// </summary>
		[GdmElement(GdmElementFlags.Array | GdmElementFlags.Default)]
		[XmlElement(IsNullable = true)]
		[DataMember]
		public string Entity { get; set; }

		/// <summary>
		/// The subscription action.
		/// </summary>
		[GdmElement(GdmElementFlags.Array | GdmElementFlags.Default)]
		[XmlElement(IsNullable = true)]
		[DataMember]
		public string Action { get; set; }

		/// <summary>
		/// The subscription uri.
		/// </summary>
		[GdmElement(GdmElementFlags.Array | GdmElementFlags.Default)]
		[XmlIgnore]
		public string EventUri { get { return UriBase.GetUri("notificationevent", true, Module, Entity, Action); } }

		[XmlIgnore]
		public object Tag { get; set; }
		#endregion

		#region Methods
		public virtual string ToXml() { return BaseGlobals.ConvertToXml(this); }

		/// <summary>
		/// Deserializes into a new object and then copies only module, entity and action into this
		/// one; Tag stays as it was.
		/// </summary>
		public virtual void FromXml(string xml) { CopyFrom(BaseGlobals.ConvertFromXml<Subscription>(xml)); }

		public virtual string ToJson() { return BaseGlobals.ConvertToJson(this); }

		public virtual void FromJson(string json) { CopyFrom(BaseGlobals.ConvertFromJson<Subscription>(json)); }

		/// <summary>
		/// Clones copy module, entity and action only, so Tag is never carried over.
		/// </summary>
		public Subscription Clone() { var retVal = new Subscription(); CopyTo(retVal); return retVal; }

		public virtual void CopyFrom(Subscription subscription)
		{
			Module = subscription.Module;
			Entity = subscription.Entity;
			Action = subscription.Action;
		}

		public virtual void CopyFrom(ReadOnlySubscription subscription)
		{
			Module = subscription.Module;
			Entity = subscription.Entity;
			Action = subscription.Action;
		}

		public virtual void CopyTo(Subscription subscription) { subscription.CopyFrom(this); }

		/// <summary>
		/// Determines whether the subscription is identical to the specified subscription.
		/// </summary>
		public bool IsIdentical(Subscription subscription)
		{
			if (subscription == null)
				return false;
			// Null and empty parts only match their own kind under string.Compare, so a
			// subscription missing Action does not match one with an empty Action.
			if (string.Compare(subscription.Module, Module, StringComparison.OrdinalIgnoreCase) != 0)
				return false;
			if (string.Compare(subscription.Entity, Entity, StringComparison.OrdinalIgnoreCase) != 0)
				return false;

			return (string.Compare(subscription.Action, Action, StringComparison.OrdinalIgnoreCase) == 0);
		}

		public static int GetEventId(string uri)
		{
			// Events whose first fragment is blank get identifier 0, so all such subscriptions
			// share one id.
			if (UriBase.IsNotificationEventUri(uri) && (!string.IsNullOrWhiteSpace(UriBase.GetFragment(uri, 0))))
				return (int)ObteTo.Gdm.Core.CoreGlobals.ComputeChecksum(Strings.LCase(uri));
			return 0;
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="Subscription" /> class.
		/// </summary>
		public Subscription() { /* Nothing to do */ }

		/// <summary>
		/// Initializes a new instance of the <see cref="Subscription" /> class.
		/// </summary>
		/// <param name="uri">Defines the subscription.</param>
		public Subscription(string uri) : this() { if (UriBase.IsNotificationEventUri(uri)) { var nu = new NotificationUri(uri); Module = nu.Module; Entity = nu.Entity; Action = nu.Action; } else Module = uri; }

		/// <summary>
		/// Initializes a new instance of the <see cref="Subscription" /> class.
		/// </summary>
		/// <param name="module">The subscription module.</param>
		/// <param name="entity">The subscription entity.</param>
		public Subscription(string module, string entity) : this() { Module = module; Entity = entity; }

		/// <summary>
		/// Initializes a new instance of the <see cref="Subscription" /> class.
		/// </summary>
		/// <param name="module">The subscription module.</param>
		/// <param name="entity">The subscription entity.</param>
		/// <param name="action">The subscription action.</param>
		public Subscription(string module, string entity, string action) : this() { Module = module; Entity = entity; Action = action; }

		/// <summary>
		/// Initializes a new instance of the <see cref="Subscription" /> class.
		/// </summary>
		/// <param name="subscription">Defines the subscription.</param>
		public Subscription(ReadOnlySubscription subscription) : this()
		{
			// A null source leaves all parts null instead of throwing.
			if (subscription == null)
				return;

			Module = subscription.Module;
			Entity = subscription.Entity;
			Action = subscription.Action;
		}
		#endregion
	}
}

using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Base class for anything that has to do with generic URI XML processing.
	/// This includes sub-values representing where it came from, what it is,
	/// what it's doing, and also a sub-value representing the plain string
	/// form for ultimate generic non-XML representation.  This should be enough
	/// to do most of the work behind the scenes to set and get a URI for an
	/// entity I think.
	/// </summary>
	[Guid("8170DF50-3482-4F63-82E8-7E2C4D5893D9")]
	[ClassInterface ( ClassInterfaceType.None )]
	[ComDefaultInterface(typeof(_NotificationUri ))]
	[Serializable]
	[DataContract]
    public class NotificationUri : UriBase, IEntity< NotificationUri >, _NotificationUri
    {
	#region Fields
		/// <summary>
		/// These indexes place each part in the three-slot fragment array made by the constructor.
		/// They must stay in the range 0 to 2.
		/// </summary>
		private const int UF_MODULE = 0;
		private const int UF_ENTITY = 1;
		private const int UF_ACTION = 2;
		#endregion Module

		#region Methods (public)

		/// <inheritdoc />
		public override void FromXml(string xml) =>
			SetUri(((NotificationUri)BaseGlobals.ConvertFromXml(xml, typeof(NotificationUri))).GetUri());

		/// <inheritdoc />
		public override string ToXml() => BaseGlobals.ConvertToXml(this, typeof(NotificationUri));

        /// <summary>
        /// Round-trips through a whole NotificationUri, so only the URI string survives and all
        /// other state is rebuilt by SetUri.
        /// </summary>
        public override string ToJson() => BaseGlobals.ConvertToJson(this, typeof(NotificationUri));

        /// <summary>
        /// If the JSON does not produce a NotificationUri, the cast or the GetUri call fails before
        /// this instance changes.
        /// </summary>
        public override void FromJson(string json) =>
            SetUri(((NotificationUri)BaseGlobals.ConvertFromJson(json, typeof(NotificationUri))).GetUri());
        #endregion Methods

        #region IReadOnlyEntity

        /// <summary>
        /// This is what our state is at the moment.
        /// </summary>
        public override bool IsValid
		{
			// Runs base validation first, then requires a Module that is not blank. Entity and
			// Action may be empty.
			get
			{
				// Validate is called for its side effects on the base state. Its result is not
				// used here.
				base.Validate ();
				return !string.IsNullOrWhiteSpace(Module);
			}
		}
		#endregion IReadOnlyEntity

		#region IEntity

		/// <summary>
		/// From scheme.
		/// </summary>
		[XmlIgnore]
		public string Module
		{
			// Module is the first fragment, and an uri that passes IsValidUri has at least this
			// one.
			get { return GetFragment(UF_MODULE);}
			set {SetFragment(UF_MODULE, value);}
		}
		/// <summary>
		/// To host.
		/// </summary>
		[XmlIgnore]
		public string Entity
		{
			get { return GetFragment(UF_ENTITY);}
			set { SetFragment(UF_ENTITY, value);}
		}
		/// <summary>
		/// Path.
		/// </summary>
		[XmlIgnore]
        public string Action
		{
			get { return GetFragment(UF_ACTION);}
			set { SetFragment (UF_ACTION, value);}
		}
		/// <summary>
		/// Leaves Action null, so the uri has only the module and entity parts.
		/// </summary>
		public void SetUri(string module, string entity) => SetUri(module, entity, null);

		public void SetUri(string module, string entity, string action) 
		{
			// A read-only uri ignores the call without an error, so callers cannot tell that
			// nothing changed.
			if ( IsReadOnly ) return;
			// Reset clears the old fragments first, so a null part does not keep its earlier
			// value.
			Reset();
			Module = module;
			Entity = entity;
			Action = action;
            // Validates only after all three parts are set, so no half-built uri is checked.
            Validate();
        }

        /// <inheritdoc />
		public new NotificationUri Clone() => new NotificationUri(GetUri());

		/// <inheritdoc />
		public virtual void CopyFrom(NotificationUri uri) => SetUri(uri.GetUri());

        /// <inheritdoc />
        public virtual void CopyTo(NotificationUri uri) => uri.SetUri(GetUri());

        /// <summary>
		/// This is a convenient test routine for whether or not a string
		/// is valid for a notification uri.  It should also be included as a
		/// validator encapsulated in ValidateValueInternal.
		/// </summary>
		/// <param name="uri">
		/// String of provisional notification uri value to test.
		/// </param>
		/// <returns>
		/// <c>true</c> if the string is valid as
		/// a notification uri.
		/// </returns>
		public static bool IsValidUri(string uri) => 
			IsNotificationEventUri(uri) && (GetFragments(uri).Length >= 1);

		#endregion IEntity

		#region Instantiables
		/// <summary>
		/// Constructs a new NotificationUri instance.
		/// Needs to be public for serialization.
		/// </summary>
		public NotificationUri() : base ( "notificationevent", 38, new string [ 3 ] ) { }

		/// <summary>
		/// Constructs a new NotificationUri instance based on the 
		/// supplied URI value.
		/// Needs to be public for serialization.
		/// </summary>
		/// <param name="uri">
		/// Existing notification formatted Uri.
		/// </param>
		public NotificationUri ( string uri ) : this() => SetUri(uri);


		/// <summary>
		/// Equivalent to the three-part constructor with a null action.
		/// </summary>
		public NotificationUri(string module, string entity) : this(module, entity, null) {}
		public NotificationUri(string module, string entity, string action) : this()
			 => SetUri(module, entity, action);

		#endregion Instantiables
	}
}

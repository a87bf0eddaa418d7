using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>Defines a notification alert that can either be global or per user.</summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [XmlType(Namespace = "java:com.lorvidex.notification")]
    [Guid("6E07DF64-84E8-4E05-A24A-196344C16CD3")]
    [ComDefaultInterface(typeof(_NotificationAlert))]
    [ClassInterface(ClassInterfaceType.None)]
    public class NotificationAlert : IEntity<NotificationAlert>, IMetaType, IUri, IPermission, _NotificationAlert
    {
        private int _Id;
        private int _UserId;
        private string _Name;
        private int _TypeId;
        private int _AlertOptions;
        private bool _IsEnabled;
        private DateTime _Expires;
        private string _Description;
        private object _Tag;
        #region ConvertTo, ConvertFrom from XML and JSON
        /// <summary>Serializes the object to XML.</summary>
        /// <returns>The XML representing the this object.</returns>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }
        /// <summary>Deserializes the object from XML.</summary>
        /// <param name="xml">An XML string used to deserialize into an object.</param>
        public virtual void FromXml(string xml)
        {
            // The parsed instance is copied field by field into this one, so references held to
            // this object stay valid; the Tag and Permission values of this instance are kept
            // because CopyFrom does not touch them.
            CopyFrom(BaseGlobals.ConvertFromXml<NotificationAlert>(xml));
        }
        /// <summary>Serializes the object to JSON.</summary>
        /// <returns>The JSON representing the this object.</returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }
        /// <summary>Deserializes th object from JSON.</summary>
        /// <param name="json">A JSON string used to deserialize into an object.</param>
        public virtual void FromJson(string json)
        {
            // Same copy-in pattern as FromXml: the deserialized object is discarded after its
            // fields are copied here.
            CopyFrom(BaseGlobals.ConvertFromJson<NotificationAlert>(json));
        }
        #endregion
        #region IEntity Members
        /// <summary>Deep Clone.</summary>
        /// <returns>A deep clone of the current object.</returns>
        public NotificationAlert Clone()
        {
            // Cloning goes through CopyTo and CopyFrom, so a field added to the class is cloned
            // only once CopyFrom copies it.
            var target = new NotificationAlert();
            CopyTo(target);
            return target;
        }
        /// <summary>Copies the alert.</summary>
        /// <param name="alert">The alert.</param>
        public virtual void CopyFrom(NotificationAlert alert)
        {
            // Tag and Permission are not copied; a clone keeps its own Tag and the default
            // Permission of All.
            _Id = alert.Id;
            _UserId = alert.UserId;
            _Name = alert.Name;
            _TypeId = alert.TypeId;
            // AlertMethod is the raw int behind AlertOptions, so copying it carries every option
            // flag, including bits with no named AlertOption value.
            _AlertOptions = alert.AlertMethod;
            _IsEnabled = alert.IsEnabled;
            _Expires = alert.Expires;
            _Description = alert.Description;
            // Each collection is cloned rather than shared, so editing the copy's events, policies
            // or users never changes the source. An empty or null source collection becomes a
            // fresh empty one, so after a copy these fields are never null.
            _Events = alert.HasEvents ? alert.Events.Clone() : new NotificationEvents();
            _Policies = alert.HasPolicies ? alert.Policies.Clone() : new NotificationPolicies();
            _Users = alert.HasUsers ? alert.Users.Clone() : new NotificationUsers();
        }
        /// <summary>Copies this instance to the specified alert.</summary>
        /// <param name="alert">The alert.</param>
        public virtual void CopyTo(NotificationAlert alert)
        {
            // Delegates to the target's CopyFrom, so a subclass override of CopyFrom also governs
            // CopyTo and Clone.
            alert.CopyFrom(this);
        }
        /// <summary>Resets the ids.</summary>
        public virtual void ResetIds()
        {
            // Only the alert id and the user ids are reset; event and policy ids are left as they
            // are.
            _Id = 0;
            // The backing field is read instead of the Users property, so a null list stays null
            // instead of being created here.
            var users = _Users;
            if (users == null)
                return;
            users.ResetIds();
        }
        #endregion
        #region Public Properties
        /// <summary>Gets or sets the unique identifier.</summary>
        [GdmElement(GdmElementFlags.DefaultReadWrited)]
        [System.Runtime.Serialization.DataMember()]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>Gets or sets the user unique identifier.</summary>
        [GdmElement(GdmElementFlags.DefaultReadWrited)]
        [System.Runtime.Serialization.DataMember()]
        public int UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        /// <summary>Gets or sets the name.</summary>
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.DefaultReadWrited)]
        [System.Runtime.Serialization.DataMember()]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>Gets or sets the alert type identifier.</summary>
        [GdmElement(GdmElementFlags.DefaultReadWrited)]
        [System.Runtime.Serialization.DataMember()]
        public int TypeId
        {
            get { return _TypeId; }
            set { _TypeId = value; }
        }

        /// <summary>Gets or sets the flags for the email alerts.</summary>
        /// <value>The alert method.</value>
        [GdmElement(GdmElementFlags.DefaultReadWrited)]
        [System.Runtime.Serialization.DataMember()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int AlertMethod
        {
            // Same storage as AlertOptions: this int form is the one that gets serialized, since
            // AlertOptions is marked XmlIgnore.
            get { return _AlertOptions; }
            set { _AlertOptions = value; }
        }

        /// <summary>Gets or sets the alert options.</summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.DefaultReadWrited)]
        public AlertOption AlertOptions
        {
            // The cast is unchecked, so bits with no matching AlertOption member survive a round
            // trip through this property.
            get { return (AlertOption)_AlertOptions; }
            set { _AlertOptions = (int)value; }
        }

        /// <summary>Gets or sets the expires.</summary>
        [XmlElement(IsNullable = false)]
        [GdmElement(GdmElementFlags.DefaultReadWrited)]
        [System.Runtime.Serialization.DataMember()]
        public DateTime Expires
        {
            // The stored value is converted on read and on write, so the value read back may
            // differ in form from the one assigned.
            get { return CoreGlobals.GetSerializableDateTime(_Expires); }
            set { _Expires = CoreGlobals.GetLocalDateTime(value); }
        }

        /// <summary>Gets or sets the description.</summary>
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.DefaultReadWrited)]
        [System.Runtime.Serialization.DataMember()]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>Gets or sets the alert enabled flag.</summary>
        /// <value>The alert enabled flag.</value>
        [GdmElement(GdmElementFlags.DefaultReadWrited)]
        [System.Runtime.Serialization.DataMember()]
        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set { _IsEnabled = value; }
        }

        /// <summary>Gets or sets the events.</summary>
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.BasicReadonly)]
        [System.Runtime.Serialization.DataMember()]
        public NotificationEvents Events
        {
            get { return _Events; }
            set { _Events = value; }
        }
        private NotificationEvents _Events = new NotificationEvents();

        /// <summary>Gets or sets the policies.</summary>
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.BasicReadonly)]
        [System.Runtime.Serialization.DataMember()]
        public NotificationPolicies Policies
        {
            get { return _Policies; }
            set { _Policies = value; }
        }
        private NotificationPolicies _Policies = new NotificationPolicies();

        /// <summary>Gets or sets the users.</summary>
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.BasicReadonly)]
        [System.Runtime.Serialization.DataMember()]
        public NotificationUsers Users { get => _Users ?? (_Users = new NotificationUsers()); set => _Users = value; }
        /// <summary>
        /// The getter creates an empty list when the field is null, so Users never returns null,
        /// while the Has* checks and FindUser read the field and can still see null.
        /// </summary>
        private NotificationUsers _Users = new NotificationUsers();

        /// <summary>Checks if contains events.</summary>
        /// <returns>Returns true if events are bound.</returns>
        [XmlIgnore]
        public bool HasEvents { get { return _Events != null && _Events.Count > 0; } }

        /// <summary>Checks if contains notification policies.</summary>
        /// <returns>Returns true if policies are bound.</returns>
        [XmlIgnore]
        public bool HasPolicies { get { return _Policies != null && _Policies.Count > 0; } }

        /// <summary>Checks if contains users.</summary>
        /// <returns>Returns true if users are bound.</returns>
        [XmlIgnore]
        public bool HasUsers { get { return _Users != null && _Users.Count > 0; } }

        /// <summary>Gets or sets the type.</summary>
        /// <value>The type.</value>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.DefaultReadWrited)]
        public NotificationAlertType Type { get { return (NotificationAlertType)_TypeId; } set { _TypeId = (int)value; } }

        /// <summary>Gets the alert methods.</summary>
        public string AlertOptionsText
        {
            get
            {
                // The first match assigns instead of appending; the later flags append and each
                // one ends in ", " except the last.
                var result = "";
                if (AlertOptions.HasFlag(AlertOption.DirectAlert)) result = "Direct Alert, ";
                if (AlertOptions.HasFlag(AlertOption.DirectEmail)) result += "Direct Email, ";
                if (AlertOptions.HasFlag(AlertOption.DigestEmail)) result += "Digest Email, ";
                if (AlertOptions.HasFlag(AlertOption.SummaryEmail)) result += "Summary Email";
                // With SummaryEmail unset the text ends in ", ", and that trailing separator is
                // cut off here.
                if (Strings.Right(result, 2) == ", ")
                    result = Strings.Mid(result, 1, Strings.Len(result) - 2);
                // The last ", " becomes " & ". For example, Direct Alert and Digest Email give
                // "Direct Alert & Digest Email", and all four flags give "Direct Alert, Direct
                // Email, Digest Email & Summary Email". When no flag is set the result is an empty
                // string.
                var commaPos = Strings.InStrRev(result, ", ", -1, false);
                if (commaPos > 0)
                    result = Strings.Trim(Strings.Mid(result, 1, commaPos - 1)) + " & " + Strings.Trim(Strings.Mid(result, commaPos + 2));
                return result;
            }
        }
        #endregion
        #region IUri Interface
        /// <summary>
        /// Gets or sets the URI that unambiguously identifies an object.
        /// <para>Example: http://localhost/bug/603.</para>
        /// </summary>
        /// <remarks>
        /// URI should not be confused with URL.
        /// </remarks>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.DefaultReadWrited)]
        public string Uri { get { return "notificationalert://" + Name; } set { } }

        /// <summary>
        /// The explicit interface member goes through the public property, whose setter is
        /// protected internal, so outside code can change the permission only through IPermission.
        /// </summary>
        Permission IPermission.Permission { get { return Permission; } set { Permission = value; } }
        /// <summary>Gets the user permission.</summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.DefaultNoWrite)]
        public Permission Permission { get; protected internal set; } = Permission.FullControl;

        /// <summary>Gets the permission text.</summary>
        /// <value>The permission text.</value>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.DefaultReadWrited)]
        public string PermissionText
        {
            get { return Permission.GetPermissionText(); }
        }

        /// <summary>Checks if the specified user has permission.</summary>
        /// <param name="permission">The user permission to check.</param>
        /// <returns>Returns true if has the specified user permission.</returns>
        public bool HasPermission(Permission permission)
        {
            // True only when every bit of the argument is set; an argument of zero always returns
            // true.
            return (Permission & permission) == permission;
        }
        #endregion

        #region IMetaType Interface
        /// <summary>Gets or sets the alert type code.</summary>
        [XmlIgnore]
        string IMetaType.Code { get { return null; } set { } }    // meta type code not supported; only id

        /// <summary>Gets or sets the notfication alert's name.</summary>
        string IMetaType.DisplayName { get { return _Name; } }

        /// <summary>Checks if this instance is a system type.</summary>
        /// <returns>Returns true if alert type is a system type, which prevents removal.</returns>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.DefaultReadWrited)]
        bool IMetaType.IsSystem { get { return false; } set { } }
        #endregion
        /// <summary>Gets or sets an optional tag value that can be anything.</summary>
        /// <value>The tag.</value>
        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        #region UserId Methods
        /// <summary>Add a user id.</summary>
        /// <param name="userId">The user id.</param>
        public void AddUser(int userId, NotificationUserType type = NotificationUserType.User)
        {
            // A user is unique by the pair of user id and type, so the same user id may appear
            // once for each type.
            if (!ContainsUser(userId,type))
                Users.Add(new NotificationUser(userId,type));
        }

        /// <summary>Gets the specified notification user..</summary>
        /// <param name="userId">The user id.</param>
        public NotificationUser FindUser(int userId, NotificationUserType type = NotificationUserType.User)
        {
            // Reads the field without creating the list, so it returns null when the list is null
            // or empty.
            return _Users?.FirstOrDefault(user => user.UserId == userId && user.Type == type);
        }

        /// <summary>Checks if the specified user is included in the list.</summary>
        /// <param name="userId">The user id.</param>
        /// <returns>Returns true if the user id exists in the user object collection.</returns>
        public bool ContainsUser(int userId, NotificationUserType type = NotificationUserType.User)
        {
            return FindUser(userId, type) != null;
        }

        /// <summary>Remove user.</summary>
        /// <param name="userId">The user id.</param>
        public void RemoveUser(int userId, NotificationUserType type = NotificationUserType.User)
        {
            // When no user matches, FindUser returns null, and that null is passed to Remove.
            _Users?.Remove(FindUser(userId, type));
        }

        /// <summary>Clear users.</summary>
        public void ClearUsers()
        {
            // Does nothing while the list is null; the Users getter is not used, so no list is
            // created.
            _Users?.Clear();
        }
        #endregion

        #region Nested (Protected) Classes
        #endregion
        #region Constructors
        /// <summary>Initializes a new instance of the <see cref="NotificationAlert"/> class.</summary>
        public NotificationAlert() { }

        /// <summary>Initializes a new instance of the <see cref="NotificationAlert"/> class.</summary>
        /// <param name="userId">The user id.</param>
        /// <param name="name">The name.</param>
        /// <param name="alertOptions">The alert option.</param>
        public NotificationAlert(int userId, string name, AlertOption alertOptions)
            : this(userId, name, NotificationAlertType.Private, null, alertOptions) { }

        /// <summary>Initializes a new instance of the <see cref="NotificationAlert"/> class.</summary>
        /// <param name="userId">The user id.</param>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        /// <param name="alertOptions">The alert options.</param>
        public NotificationAlert(int userId, string name, NotificationAlertType type, AlertOption alertOptions)
            : this(userId, name, type, null, alertOptions) { }

        /// <summary>Initializes a new instance of the <see cref="NotificationAlert"/> class.</summary>
        /// <param name="userId">The user id.</param>
        /// <param name="name">The name.</param>
        /// <param name="description">The description.</param>
        /// <param name="alertOptions">The alert options.</param>
        public NotificationAlert(int userId, string name, string description,AlertOption alertOptions)
            : this(userId, name, NotificationAlertType.Private, description, alertOptions) { }

        /// <summary>Initializes a new instance of the <see cref="NotificationAlert"/> class.</summary>
        /// <param name="userId">The user id.</param>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        /// <param name="description">The description.</param>
        /// <param name="alertOptions">The alert options.</param>
        public NotificationAlert(int userId, string name, NotificationAlertType type, string description, AlertOption alertOptions)
            : this()
        {
            // The this() call runs first, so Events, Policies and Users already start as empty
            // collections. Expires keeps its default value because it is not set here.
            _UserId = userId;
            _Name = name;
            _TypeId = (int)type;
            _Description = description;
            _AlertOptions = (int)alertOptions;
        }

        #endregion
    }
}

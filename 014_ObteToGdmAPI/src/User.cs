using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;


namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Represents the meta information and credentials of a connected user.
	/// </summary>
#if ALLOW_INSECURE_INTERFACE
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
#else
    [ComDefaultInterface(typeof(_User))]
    [ClassInterface(ClassInterfaceType.None)]
#endif
    [GuidAttribute("254E63F7-FE51-4b7b-9B9F-38FA832F1303")]
    [XmlTypeAttribute(Namespace = "java:com.lorvidex.security")]
    [Serializable]
	[DataContract]
    public class User : IEntity<User>, IUri, IPermission, IMetaType, _User
    {
        #region Private Fields

        private int _Id;
        private string _CompanyCode;
        private string _Username;
        private string _Password;
        private string _FirstName;
        private string _LastName;
        private string _Company;
        private string _Department;
        private string _Email;
        private string _Telephone;
        private string _Mobile;
        private string _JobFunction;
        private string _ManagerName;
        private int _Options;
        private bool _AuditDisabled;
        private bool _IsSystem;
        private DateTime _LoginExpiryTime;
        private object _Tag;

        #endregion

        #region Convert

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<User>(xml));
        }

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<User>(json));
		}

		#endregion

		#region Copy and Clone

        /// <summary>
        /// Creates a copy of the user.
        /// </summary>
		public User Clone()
		{
			User user = new User();
			CopyTo(user);
			return user;
		}

		public virtual void CopyFrom(User user)
		{
            _Id = user.Id;
            _CompanyCode = user.CompanyCode;
            _Username = user.Username;
            _Password = user.Password;
            _FirstName = user.FirstName;
            _LastName = user.LastName;
            _Company = user.Company;
            _Department = user.Department;
            _Email = user.Email;
            _Telephone = user.Telephone;
            _Mobile = user.Mobile;
            _JobFunction = user.JobFunction;
            _ManagerName = user.ManagerName;
            _Options = user.Options;
            _AuditDisabled = user.AuditDisabled;
			_LoginExpiryTime = user.LoginExpiryTime;
            _IsSystem = user.IsSystem;
			_Permission = user.Permission;
		}

        public virtual void CopyTo(User user)
        {
            user.CopyFrom(this);
        }

        #endregion

		#region IEntity Properties

        /// <summary>
        /// Refers to the unique id assigned to the user.  The id is used internally by the server to uniquely identify a user.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        [DataMember]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// This read only property returns the URI or username of the user. This will generally have the form: [CompanyCode\]\username.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        public string Uri
        {
            get
            {
                return UriBase.GetUri("user", true, new[]
                    {
                    CompanyCode,
                    Username
                    });
            }
            set
            {
            }
        }
		#endregion

        /// <summary>
        /// This property refers to the user's company code used to uniquely identify the company he/she is associated with.  This property is used for segmenting application resources based on this value.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        [DataMember]
        [XmlElement(IsNullable = true)]
        public string CompanyCode
        {
            get { return _CompanyCode; }
            set { _CompanyCode = value; }
        }

        #region IMetaType Properties

        string IMetaType.Code
        {
            get { return Username; }
            set { Username = value; }
        }

        /// <summary>
        /// This property refers to the user's username used to login to the server.  This value is case insensitive.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        [DataMember]
        [XmlElement(IsNullable = true)]
        public string Username
        {
            get { return _Username; }
            set { _Username = value; }
        }

        string IMetaType.Name
        {
            get { return FullName; }
            set { }
        }
        #endregion

        #region User Meta Information - Generic

        /// <summary>
        /// This property refers to the user's password used to login to the server.  This property is masked to the external
        /// API.
        /// </summary>
        [DataMember]
        [XmlElement(IsNullable = true)]
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        /// <summary>
        /// This property refers to the user's first name.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        [DataMember]
        [XmlElement(IsNullable = true)]
        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }

        /// <summary>
        /// This property refers to the user's last name.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        [DataMember]
        [XmlElement(IsNullable = true)]
        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }

        /// <summary>
        /// This property refers to the user's company.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        [DataMember]
        [XmlElement(IsNullable = true)]
        public string Company
        {
            get { return _Company; }
            set { _Company = value; }
        }

        /// <summary>
        /// This property refers to the user's department.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        [DataMember]
        [XmlElement(IsNullable = true)]
        public string Department
        {
            get { return _Department; }
            set { _Department = value; }
        }

        /// <summary>
        /// This property refers to the user's email address.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        [DataMember]
        [XmlElement(IsNullable = true)]
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        /// <summary>
        /// This property contains the user's direct telephone number.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        [DataMember(Name="TelephoneDirect")]
        [XmlElement("TelephoneDirect",IsNullable = true)]
        public string Telephone
        {
            get { return _Telephone; }
            set { _Telephone = value; }
        }

        /// <summary>
        /// This property contains the user's mobile telephone number.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        [DataMember]
        [XmlElement(IsNullable = true)]
        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; }
        }

        /// <summary>
        /// This property read/writes the user's job function.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        [DataMember]
        [XmlElement(IsNullable = true)]
        public string JobFunction
        {
            get { return _JobFunction; }
            set { _JobFunction = value; }
        }

        /// <summary>
        /// This property read/writes the user's manager's name.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        [DataMember]
        [XmlElement(IsNullable = true)]
        public string ManagerName
        {
            get { return _ManagerName; }
            set { _ManagerName = value; }
        }

        /// <summary>
        /// This property read/writes the user's authentication options as a combination of bit flags.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        [DataMember(Name="AuthenticationType")]
        [XmlElement("AuthenticationType")]
        public int Options
        {
            get { return _Options; }
            set
            {
                _Options = value;
                UpdateOptionFlags();
            }
        }

        /// <summary>
        /// This property determines whether the user's operations should be added to the server's audit log.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        [DataMember]
        public bool AuditDisabled
        {
            get { return _AuditDisabled; }
            set
            {
                _AuditDisabled = value;
                UpdateOptionFlags();
            }
        }

        /// <summary>
        /// This property refers to the user's account expiry date/time.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        [DataMember]
        [XmlElement(IsNullable = false)]
        public DateTime LoginExpiryTime
        {
            get { return _LoginExpiryTime.GetSerializableDateTime(); }
            set { _LoginExpiryTime = value.GetLocalDateTime(); }
        }

        /// <summary>
        /// This property indicates whether the user created by the client is tagged as a System user within the Directory service.  This provides functionality to "hide" users from display on server.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        [DataMember]
        public bool IsSystem
        {
            get { return _IsSystem; }
            set { _IsSystem = value; }
        }
        #endregion

        #region User Meta Information - Special

        /// <summary>
        /// This property refers to the user's login flags. The value of this property is a bit-flag combination of all
        /// the settings within the login flags.
        /// </summary>
        [XmlIgnore]
        public LoginOption OptionFlags
        {
            get { return (LoginOption)_Options; }
            set
            {
                _Options = (int)value;
                UpdateOptionFlags();
            }
        }

        /// <summary>
        /// This property refers to the user's full name.  The full name consists of the user's first name, space and last name.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        public string FullName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_FirstName))
                    return _Username;

                return Strings.Trim(_FirstName) + Strings.Space(1) + Strings.Trim(_LastName);
            }
        }

        /// <summary>
        /// This property refers to the user's display name that comes up in a server's login dialog.  The display name consists of the user's full name and the username in brackets.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        public string DisplayName
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_FirstName) && !string.IsNullOrWhiteSpace(_Username))
                    return FullName + " (" + Username + ")";

                return string.IsNullOrEmpty(_Username) ? FullName : Username;
            }
        }

        /// <summary>
        /// This property enables you to enable or disable local authentication and remote authentication by using the values in the AuthenticationMethod enumeration.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
        public AuthenticationMethod AuthenticationMethod
        {
            get { return OptionFlags.GetAuthenticationMethod(); }
            set { OptionFlags = OptionFlags.SetAuthenticationMethod(value); }
        }

        #endregion

        void UpdateOptionFlags()
        {
            _Options = _AuditDisabled ?  _Options | 64 : _Options & ~64;
        }

        #region IPermission Members

		private Permission _Permission = Permission.ReadWrite;

		[XmlIgnore]
		[GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Security)]
		public Permission Permission
		{
			get { return _Permission; }
			set { _Permission = value; }
		}

		[XmlIgnore]
		[GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Update)]
		public string PermissionText
		{
			get { return Permission.GetPermissionText(); }
		}

		public bool HasPermission(Permission permission)
		{
			return (Permission & permission) == permission;
		}

		#endregion

		#region Tag Property

		[XmlIgnore]
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}
		#endregion

        #region Constructors

        /// <summary>
        /// Constructs a user with default options.
        /// </summary>
        public User()
        {
        }

        /// <summary>
        /// Constructs a user and assigns the username, first name and last name.  Default options will be used.
        /// </summary>
        public User(string username, string firstName, string lastName)
            : this()
        {
            _Username = username;
            _FirstName = firstName;
            _LastName = lastName;
        }

        /// <summary>
        /// Constructs a user and assigns the username, first name, last name and user options.
        /// </summary>
        public User(string username, string firstName, string lastName, LoginOption options)
            : this(username, firstName, lastName)
        {
            _Options = (int)options;
        }

        /// <summary>
        /// Constructs a user and assigns the username, password, first name and last name.  Default options will be used.
        /// </summary>
        public User(string username, string password, string firstName, string lastName)
            : this(username, firstName, lastName)
        {
            _Password = password;
        }

        /// <summary>
        /// Constructs a user and assigns the username, password, first name, last name and user options.
        /// </summary>
        public User(string username, string password, string firstName, string lastName, LoginOption options)
            : this(username, password, firstName, lastName)
        {
            _Options = (int)options;
        }

        #endregion
    }
}

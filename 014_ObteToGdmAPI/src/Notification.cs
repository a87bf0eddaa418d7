/*
 * Holds one process-status notification: where it came from (module, entity, action, URI, code),
 * who raised it (client, user, IP address), when, with what status, and optional details and
 * name/value properties. It can be built through the constructors or parsed by FromJsonMessage,
 * which stamps Received, loads the JSON into this same instance through FromJson and CopyFrom, and
 * then derives a missing status from the action text. Status is kept as one raw int that is
 * exposed three ways: StatusAsInt is the serialized "Status" member, Status is the ProcessStatus
 * view, and StatusText is its name. Clone, CopyTo, FromXml and FromJson all funnel through
 * CopyFrom, which leaves Received and Tag untouched and gives the target its own copy of
 * Properties.
 */
using System;
using System.Linq;

using System.Xml;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	[Serializable]
	[XmlType(TypeName = "Notification", Namespace = "java:com.lorvidex.notification")]
	[ClassInterface(ClassInterfaceType.None)]
	[DataContract]
	[ComDefaultInterface(typeof(_Notification))]
	[Guid("E4989C25-B7B5-4F9B-8BF7-BBBC1BEF9A14")]
	public class Notification : IEntity<Notification>, IReadOnlyEntity<Notification>, ICloneable<Notification>
											, ICopyable<Notification>, IReplicable
											, IIdentifier, IId, IReadOnlyId, IUri, IReadOnlyUri, _Notification
	{
		private int						_Id;
		/// <summary>
		/// Set only by FromJsonMessage and the Received setter; it is not part of the XML or
		/// data-contract form, and CopyFrom never overwrites it.
		/// </summary>
		private DateTime				_Received;
		/// <summary>
		/// Stored through the Time setter's GetLocalDateTime call and read back through
		/// GetSerializableDateTime, so the getter may return a converted form rather than the raw
		/// field.
		/// </summary>
		private DateTime				_Time;

		private string					_Name;
		private string					_Module;
		private string					_Entity;
        private string     				_Action;
		/// <summary>
		/// Raw status value behind StatusAsInt, Status and StatusText; EnforceStatus treats zero as
		/// "not set".
		/// </summary>
		private int						_Status;
		private int						_IconId;

		private string					_Uri;
		private string					_Code;
		private bool					_IsValid;

		private string					_ClientName;
		private int						_UserId;
		private string					_Username;
		private string					_IPAddress;

        private int      				_EventId;
		private string					_Details;
		/// <summary>
		/// Starts as an empty collection in the constructor and after CopyFrom, but the public
		/// setter can still make it null, which is why HasProperties checks for null.
		/// </summary>
		private NotificationProperties	_Properties;

		/// <summary>
		/// Runtime-only attachment: it is not serialized to XML, carries no GdmElement flag, and is
		/// not copied by CopyFrom or Clone.
		/// </summary>
		private object					_Tag;

		//
		// Strong-typing
		//
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<Notification>(this);
        }

        public virtual void FromXml(string xml)
        {
            // Deserializes into a temporary instance and then copies its fields into this one, so
            // references to this object stay valid and Received and Tag keep their current values.
            CopyFrom(BaseGlobals.ConvertFromXml<Notification>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<Notification>(this);
        }

        public virtual void FromJson(string json)
        {
            // Same copy-into-self path as FromXml, which lets FromJsonMessage set Received before
            // parsing without the value being overwritten.
            CopyFrom(BaseGlobals.ConvertFromJson<Notification>(json));
        }

        //
        // Clone methods
        //
        public Notification Clone()
        {
            // The constructor sets Time and an empty Properties first, then CopyTo overwrites
            // them; the clone's Received stays at default(DateTime) and its Tag stays null.
            Notification notification = new Notification();

            CopyTo(notification);

            return notification;
        }

        /// <summary>
        /// Reads every member from the source, so a null argument throws a NullReferenceException
        /// partway through; Received and Tag are deliberately left out of the copy.
        /// </summary>
        public virtual void CopyFrom(Notification notification)
        {
            _Id         = notification.Id;

            _Time       = notification.Time;

            _Name       = notification.Name;
            _Module     = notification.Module;
            _Entity     = notification.Entity;
            _Action     = notification.Action;
            // Round-trips through the enum cast, which keeps the same int even when it matches no
            // named ProcessStatus.
            _Status     = (int)notification.Status;
            _IconId     = notification.IconId;

            _Uri        = notification.Uri;
            _Code       = notification.Code;
            _IsValid    = notification.IsValid;

            _ClientName = notification.ClientName;
            _UserId     = notification.UserId;
            _Username   = notification.Username;
            _IPAddress  = notification.IPAddress;

            _EventId    = notification.EventId;
            _Details    = notification.Details;
            // Clones the collection so the two notifications never share one Properties instance;
            // a null source collection becomes a fresh empty one.
            _Properties = notification.Properties != null ? notification.Properties.Clone() : new NotificationProperties();
        }

        public virtual void CopyTo(Notification notification)
        {
            // Delegates to the target's CopyFrom, so a subclass override of CopyFrom governs both
            // directions of copying.
            notification.CopyFrom(this);
        }


        //
        // immutability methods
        //
        public ReadOnlyNotification AsReadOnly()
        {
            return new ReadOnlyNotification(this);
        }


        //
        // factory methods
        //
        public static Notification FromJsonMessage(string message)
        {
            // Any failure during parsing or status enforcement is caught, so callers get a
            // Notification back instead of an exception.
            try
            {
                Notification notification = new Notification()
                {
                    Received = DateTime.Now
                };

                notification.FromJson(message);

                // Runs after the parse so that a message with no Status, or Status 0, gets its
                // status from Action; for example Action "Completed" with no Status ends up as
                // ProcessStatus.Completed.
                notification.EnforceStatus();

                return notification;
            }
            catch (Exception exception)
            {
                // The fallback object carries only the exception message in Details, plus the
                // constructor's current Time and empty Properties; Received is not stamped on this
                // path.
                return new Notification(){ Details = exception.Message };
            }
        }

        public string ToString(string format)
        {
            // Only "long" (in any letter case) picks the detailed form; every other value,
            // including null, returns the default object ToString().
            if (String.Compare(format, "long", StringComparison.OrdinalIgnoreCase) != 0)
            {
                return ToString();
            }

            StringBuilder info = new StringBuilder(1024);

            // Time always comes first, formatted with DateTime.ToString(), which follows the
            // current culture.
            info.Append(_Time.ToString() + Strings.Space(1));

            // Null or empty text fields are skipped, and each one written is followed by a single
            // space.
            if (!String.IsNullOrEmpty(_Name))     { info.Append(_Name + Strings.Space(1));         }
            if (!String.IsNullOrEmpty(_Module))   { info.Append(_Module + Strings.Space(1));       }
            if (!String.IsNullOrEmpty(_Entity))   { info.Append(_Entity + Strings.Space(1));       }
            if (!String.IsNullOrEmpty(_Action))   { info.Append(_Action + Strings.Space(1));       }
            if (!String.IsNullOrEmpty(_Uri))      { info.Append(_Uri + Strings.Space(1));          }
            if (!String.IsNullOrEmpty(_Code))     { info.Append(_Code + Strings.Space(1));         }

            if (!String.IsNullOrEmpty(_ClientName)){ info.Append(_ClientName + Strings.Space(1));  }
            if (!String.IsNullOrEmpty(_Username)) { info.Append(_Username + Strings.Space(1));    }
            if (!String.IsNullOrEmpty(_IPAddress)){ info.Append(_IPAddress + Strings.Space(1));    }
            if (!String.IsNullOrEmpty(_Details))  { info.Append(_Details + Strings.Space(1));      }

            // The status is always written as its number, not its name, even when it is zero.
            info.Append(_Status.ToString() + Strings.Space(1));

            if (HasProperties)
            {
                foreach (NotificationProperty notificationProperty in Properties)
                {
                    // Each property is appended as "name = value" plus a space; for example Module
                    // "Backup", status 0 and one property Size=5 give "<time> Backup 0 Size = 5".
                    info.Append(notificationProperty.Name + " = " + notificationProperty.Value + " ");
                }
            }

            // Trim removes the trailing space left by the last appended item.
            return info.ToString().Trim();
        }


        //
        // public properties
        //
        [DataMember]
        [GdmElement(GdmElementFlags.Copy)]
        public int Id
        {
            get                         { return _Id;				}
            set                         { _Id = value;              }
        }

        /// <summary>
        /// Marked XmlIgnore and has no DataMember, so it exists only on the in-memory object.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Lookup | GdmElementFlags.ReadOnly)]
        public DateTime Received
        {
            get                         { return _Received;         }
            set                         { _Received = value;        }
        }

        [XmlElement(IsNullable = false)]
        [DataMember]
        [GdmElement(GdmElementFlags.Copy)]
        public DateTime Time
        {
            get                         { return _Time.GetSerializableDateTime();	}
            set                         { _Time = value.GetLocalDateTime();		    }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Copy)]
        public string Name
        {
            get                         { return _Name;				}
            set                         { _Name = value;				}
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Copy)]
        public string Module
        {
            get                         { return _Module;				}
            set                         { _Module = value;				}
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Copy)]
        public string Entity
        {
            get                         { return _Entity;				}
            set                         { _Entity = value;		    	}
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Copy)]
        public string Action
        {
            get                         { return _Action;				}
            set                         { _Action = value;				}
        }

        /// <summary>
        /// This int is the value carried on the wire under the name "Status"; the enum-typed Status
        /// property is XmlIgnore and is not a DataMember.
        /// </summary>
        [XmlElement("Status")]
        [DataMember(Name = "Status")]
        [GdmElement(GdmElementFlags.Copy)]
        public int StatusAsInt
        {
            get                         { return _Status;				}
            set                         { _Status = value;              }
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Copy)]
        public int IconId
        {
            get                         { return _IconId;				}
            set                         { _IconId = value;              }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Copy)]
        public string Uri
        {
            get                         { return _Uri;				    }
            set                         { _Uri = value;				    }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Copy)]
        public string Code
        {
            get                         { return _Code;				    }
            set                         { _Code = value;				}
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Copy)]
        public bool IsValid
        {
            get                         { return _IsValid;				}
            set                         { _IsValid = value;				}
        }

        /// <summary>
        /// Serialized under the name "ApplicationType" in both XML and data-contract form, so
        /// renaming the property does not change the wire name.
        /// </summary>
        [XmlElement("ApplicationType", IsNullable = true)]
        [DataMember(Name = "ApplicationType")]
        [GdmElement(GdmElementFlags.Copy)]
        public string ClientName
        {
            get                         { return _ClientName;			}
            set                         { _ClientName = value;			}
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Copy)]
        public int UserId
        {
            get                         { return _UserId;				}
            set                         { _UserId = value;				}
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Copy)]
        public string Username
        {
            get                         { return _Username;				}
            set                         { _Username = value;			}
        }

        /// <summary>
        /// The wire name is "Ipaddress" rather than the property name.
        /// </summary>
        [XmlElement("Ipaddress", IsNullable = true)]
        [DataMember(Name = "Ipaddress")]
        [GdmElement(GdmElementFlags.Copy)]
        public string IPAddress
        {
            get                         { return _IPAddress;            }
            set                         { _IPAddress = value;           }
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Copy)]
        public int EventId
        {
            get                         { return _EventId;             }
            set                         { _EventId = value;            }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Ignore)]
        public string Details
        {
            get                         { return _Details;				}
            set                         { _Details = value;				}
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Insert)]
        public NotificationProperties Properties
        {
            get                         { return _Properties;			}
            set                         { _Properties = value;			}
        }

		[XmlIgnore]
        [GdmElement(GdmElementFlags.Copy)]
		public ProcessStatus Status
		{
			get	
            { 
                // Any int is accepted by the cast; a value with no matching enum member still
                // comes back, just without a name.
                return (ProcessStatus)_Status;
			}

			set
            {
				_Status = (int)value;
			}
		}



        [XmlIgnore]
		[GdmElement(GdmElementFlags.Copy)]
		public string StatusText
		{
			get	
            { 
                // For an int with no matching enum member, Enum.ToString returns the number as
                // text, for example "42".
                return ((ProcessStatus)_Status).ToString();
			}
		}

        [XmlIgnore]
        [GdmElement(GdmElementFlags.Copy)]
        public string EventUri
        {
            // Computed on each read from Module, Entity and Action, so it follows later changes to
            // those fields and has no setter.
            get             { return UriBase.GetUri("notificationevent", true, new string[] { _Module, _Entity, _Action });  }
        }

        //
        // [not xml-serializable | not WSM3-serializable | not WCF-serializable]  Wrapped properties
        //
        [XmlIgnore]
        public bool HasDetails
        {
            get                         { return !String.IsNullOrEmpty(_Details);   }
        }

        [XmlIgnore]
        public bool HasProperties
        {
            // False both when Properties is null and when it is empty; ToString relies on this
            // check before enumerating.
            get                         { return (_Properties != null) && (_Properties.Count > 0);  }
        }


        //
        // [not GdmElement-persistable] supporting object-based tags
        //
        [XmlIgnore]
        public object Tag
        {
            set                         { _Tag = value;         }
            get                         { return _Tag;          }
        }


        public void EnforceStatus()
        {
            // Only a zero status is replaced, so an explicit non-zero status is kept even when it
            // disagrees with Action.
            if (_Status == 0)
            {
                _Status = (int)GetActionStatus(_Action);
            }
        }

        /// <summary>
        /// Maps an action word to a status by exact, case-insensitive comparison with no trimming;
        /// " run" with a leading space, or any unlisted word, gives ProcessStatus.None.
        /// </summary>
        public static ProcessStatus GetActionStatus(string action)
        {
            if (String.IsNullOrEmpty(action))                                                                       { return ProcessStatus.None;      }

            if (String.Compare(action, "run", StringComparison.OrdinalIgnoreCase) == 0 ||
                String.Compare(action, "running", StringComparison.OrdinalIgnoreCase)  == 0)                        { return ProcessStatus.Running;      }

            if (String.Compare(action, "warn", StringComparison.OrdinalIgnoreCase) == 0 ||
                String.Compare(action, "warning", StringComparison.OrdinalIgnoreCase) == 0)                         { return ProcessStatus.Warning;      }

            // "error" is the only word that maps to Failed; "failed" itself is not recognised and
            // falls through to None.
            if (String.Compare(action, "error", StringComparison.OrdinalIgnoreCase) == 0)                           { return ProcessStatus.Failed;        }

            if (String.Compare(action, "complete", StringComparison.OrdinalIgnoreCase) == 0 ||
                String.Compare(action, "completed", StringComparison.OrdinalIgnoreCase) == 0)                       { return ProcessStatus.Completed;    }

            if (String.Compare(action, "started", StringComparison.OrdinalIgnoreCase) == 0)                         { return ProcessStatus.Started;      }

            if (String.Compare(action, "skip", StringComparison.OrdinalIgnoreCase) == 0 ||
                String.Compare(action, "skipped", StringComparison.OrdinalIgnoreCase) == 0)                         { return ProcessStatus.Skipped;      }

            if (String.Compare(action, "busy", StringComparison.OrdinalIgnoreCase) == 0)                            { return ProcessStatus.Busy;         }

			if (String.Compare(action, "idle", StringComparison.OrdinalIgnoreCase) == 0)                            { return ProcessStatus.Idle;         }

			if (String.Compare(action, "pause", StringComparison.OrdinalIgnoreCase) == 0 ||	
                String.Compare(action, "paused", StringComparison.OrdinalIgnoreCase) == 0)							{ return ProcessStatus.Paused;		 }

			if (String.Compare(action, "ready", StringComparison.OrdinalIgnoreCase) == 0)							{ return ProcessStatus.Ready;		 }

			if (String.Compare(action, "wait", StringComparison.OrdinalIgnoreCase) == 0 ||
                String.Compare(action, "waiting", StringComparison.OrdinalIgnoreCase) == 0)							{ return ProcessStatus.Waiting;		 }

			// All three spellings, "cancel", "canceled" and "cancelled", map to the same Canceled
			// status.
			if (String.Compare(action, "cancel", StringComparison.OrdinalIgnoreCase) == 0 ||
                String.Compare(action, "canceled", StringComparison.OrdinalIgnoreCase) == 0 ||
                String.Compare(action, "cancelled", StringComparison.OrdinalIgnoreCase) == 0)							{ return ProcessStatus.Canceled;	 }

			if (String.Compare(action, "success", StringComparison.OrdinalIgnoreCase) == 0)							{ return ProcessStatus.Success;		 }

			if (String.Compare(action, "shield", StringComparison.OrdinalIgnoreCase) == 0)							{ return ProcessStatus.Shield;		 }

            return ProcessStatus.None;
        }

        //
        // constructor(s)
        //
        public Notification()
        {
            // The default Time is the local time of construction, and Properties starts empty so
            // that ToString and HasProperties work before anything is added.
            _Time = DateTime.Now;
            _Properties = new NotificationProperties();
        }

        /// <summary>
        /// The shorter overloads pass null for action and URI and ProcessStatus.None for status
        /// into the full constructor.
        /// </summary>
        public Notification(string module, string entity) : this(module, entity, null, ProcessStatus.None, null)
        {
        }

        public Notification(string module, string entity, string action) : this(module, entity, action, ProcessStatus.None, null)
        {
        }

        public Notification(string module, string entity, string action, string uri) : this(module, entity, action, ProcessStatus.None, uri)
        {
        }

        /// <summary>
        /// Chaining to this() first sets Time and the empty Properties before the given values are
        /// applied.
        /// </summary>
        public Notification(string module, string entity, string action, ProcessStatus status, string uri) : this()
        {
            _Module     = module;
            _Entity     = entity;
            _Action     = action;
            _Status     = (int)status;
            _Uri        = uri;
        }
    }
}

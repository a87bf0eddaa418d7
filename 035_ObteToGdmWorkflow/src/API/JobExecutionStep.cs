/*
 * Holds one step of a job execution: an Id, a start time, a name, a type and a user, plus an
 * untyped Tag that is not serialised. XML and JSON input is parsed into a fresh instance and
 * copied in through CopyFrom, which also backs Clone and CopyTo.
 */
namespace ObteTo.Gdm.Workflow.API
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;


    [Guid("202BD48E-EDFE-4F95-B6EA-03D67B59FBD2"), ComDefaultInterface(typeof(_JobExecutionStep))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.workflow"), DataContract]
    [Serializable]
    public class JobExecutionStep : IEntity<JobExecutionStep>, IReadOnlyEntity<JobExecutionStep>, IReadOnlyId, _JobExecutionStep
    {
        private Int32 _Id;
        private DateTime _Start;
        private String _Name;
        private String _Type;
        private String _User;

        /// <summary>
        /// Its property is marked XmlIgnore and CopyFrom does not copy it, so Clone gives a null
        /// Tag, and FromXml or FromJson leave this instance's Tag as it was.
        /// </summary>
        private Object _Tag;


        public virtual String ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(String xml)
        {
            // The parsed temporary is thrown away after its values are copied, so this instance
            // keeps its identity.
            CopyFrom(BaseGlobals.ConvertFromXml<JobExecutionStep>(xml));
        }

        public virtual String ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(String json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<JobExecutionStep>(json));
        }


        /// <summary>
        /// The new step receives its values through CopyTo, which runs that step's CopyFrom.
        /// </summary>
        public JobExecutionStep Clone()
        {
            JobExecutionStep step = new JobExecutionStep();
            CopyTo(step);
            return step;
        }

        public virtual void CopyFrom(JobExecutionStep step)
        {
            // Fields are copied straight across. _Start takes the getter's GetSerializableDateTime
            // form and skips the setter's GetLocalDateTime conversion.
            _Id = step.Id;
            _Name = step.Name;
            _Type = step.Type;
            _Start = step.Start;
            _User = step.User;
        }

        public virtual void CopyTo(JobExecutionStep step)
        {
            // Runs the target's CopyFrom, so an override there decides what is copied.
            step.CopyFrom(this);
        }

        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Required)]
        [DataMember]
        public Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }


        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Required), DataMember]
        [XmlElement(IsNullable = false)]
        public DateTime Start
        {
            get
            {
                // Stored after GetLocalDateTime in the setter and returned through
                // GetSerializableDateTime here.
                return _Start.GetSerializableDateTime();
            }
            set
            {
                _Start = value.GetLocalDateTime();
            }
        }

        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Required), DataMember]
        [XmlElement(IsNullable = true)]
        public String Name
        {
            get
            {
                // Name, Type and User accept null, because their XmlElement is marked nullable.
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Required), DataMember]
        [XmlElement(IsNullable = true)]
        public String Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }

        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Required), DataMember]
        [XmlElement(IsNullable = true)]
        public String User
        {
            get
            {
                return _User;
            }
            set
            {
                _User = value;
            }
        }

        [XmlIgnore]
        public Object Tag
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
    }
}

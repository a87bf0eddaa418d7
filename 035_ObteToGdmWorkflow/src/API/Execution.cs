/*
 * Holds an execution record: it adds a start time, an end time and a collection of current entries
 * to the RuntimeActivity data it inherits, and converts itself to and from XML and JSON.
 * Deserialising builds a temporary Execution and copies it into this instance through CopyFrom.
 * Clone and CopyTo also go through CopyFrom, so a new field must be added there to survive all
 * three paths.
 */
namespace ObteTo.Gdm.Workflow.API
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;


    [Guid("85EAA467-F1CF-4EE7-978B-24F29E835110"), ComDefaultInterface(typeof(_Execution))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.workflow"), XmlInclude(typeof(RuntimeActivity))]
    [DataContract, Serializable]
    public class Execution : RuntimeActivity, IEntity<Execution>, IReadOnlyEntity<Execution>, _Execution
    {
        private DateTime _Start;
        private DateTime _End;

        /// <summary>
        /// Starts empty, but the Current setter and deserialisation can set it to null, and both
        /// HasCurrent and CopyFrom allow for that.
        /// </summary>
        private StringCollection _Current = new StringCollection();



        public override String ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(String xml)
        {
            // Parsing into a separate object and then copying keeps this instance's reference
            // valid for callers that already hold it.
            CopyFrom(BaseGlobals.ConvertFromXml<Execution>(xml));
        }

        public override String ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(String json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<Execution>(json));
        }


        public Execution Clone()
        {
            Execution execution = new Execution();
            CopyTo(execution);
            return execution;
        }

        public virtual void CopyFrom(Execution execution)
        {
            // Base fields are copied first, then the three fields declared here.
            base.CopyFrom(execution);

            // The getters are read but the fields are written directly, so the stored value is the
            // GetSerializableDateTime form and skips the setter's GetLocalDateTime step.
            _Start = execution.Start;
            _End = execution.End;
            // A null source collection becomes an empty one, and a non-null one is replaced by its
            // Clone result rather than the same reference.
            _Current = execution.Current != null ? execution.Current.Clone() : new StringCollection();
        }

        public virtual void CopyTo(Execution execution)
        {
            // Runs the target's CopyFrom, so a subclass override of CopyFrom also controls copies
            // made from this side.
            execution.CopyFrom(this);
        }
        
        [DataMember]
        [XmlElement(IsNullable = false)]
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Required)]
        public DateTime Start
        {
            get
            {
                return _Start.GetSerializableDateTime();
            }
            set
            {
                // Values are stored after GetLocalDateTime and read back through
                // GetSerializableDateTime, so what is read may differ in form from what was
                // assigned.
                _Start = value.GetLocalDateTime();
            }
        }

        [DataMember]
        [XmlElement(IsNullable = false)]
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Required)]
        public DateTime End
        {
            get
            {
                return _End.GetSerializableDateTime();
            }
            set
            {
                _End = value.GetLocalDateTime();
            }
        }

        [DataMember]
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.ReadOnly)]
        public StringCollection Current
        {
            get
            {
                return _Current;
            }
            set
            {
                _Current = value;
            }
        }

        [XmlIgnore]
        public Boolean HasCurrent
        {
            get
            {
                // Both null and empty give false.
                if (_Current != null)
                {
                    return _Current.Count > 0;
                }
                return false;
            }
        }
    }
}

/*
 * Models a workflow activity that adds three string properties and a Variables collection of
 * settings to what Activity provides. XML and JSON go through BaseGlobals. The To methods
 * serialize this instance. The From methods deserialize into a fresh Action and copy its state
 * into the current one, so callers keep the same object. Clone and CopyTo both end in
 * CopyFrom(Action), which alone defines what a copy contains, so a new field must be added there
 * to survive cloning and deserialization.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
namespace ObteTo.Gdm.Workflow.API
{
    [XmlInclude(typeof(Activity)), Guid("85EAA467-F1CF-4EE7-978B-24F29E835101"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_Action)), DataContract, XmlType(Namespace = "java:com.lorvidex.workflow")]
    [Serializable]
    public class Action : Activity, IEntity<Action>, IReadOnlyEntity<Action>, ICloneable<Action>, ICopyable<Action>, IReplicable, _Action
    {
        private string _ClassName;

        private string _Editor;

        private string _DeploymentName;

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            // Deserializes into a temporary Action and then overwrites this instance through
            // CopyFrom; any field that CopyFrom does not assign keeps its old value.
            CopyFrom(BaseGlobals.ConvertFromXml<Action>(xml));
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<Action>(json));
        }

        public Action Clone()
        {
            var action = new Action();
            CopyTo(action);
            return action;
        }

        [XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.Required | GdmElementFlags.Resolvable)]
        public string ClassName
        {
            get
            {
                return _ClassName;
            }

            set
            {
                _ClassName = value;
            }
        }

        [XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.Required | GdmElementFlags.Resolvable)]
        public string Editor
        {
            get
            {
                return _Editor;
            }

            set
            {
                _Editor = value;
            }
        }

        [XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.Required | GdmElementFlags.Resolvable)]
        public string DeploymentName
        {
            get
            {
                return _DeploymentName;
            }

            set
            {
                _DeploymentName = value;
            }
        }

        [XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.Children)]
        public Variables Settings
        {
            get
            {
                return _Settings;
            }

            set
            {
                _Settings = value;
            }
        }

        [XmlIgnore()]
        public bool HasSettings
        {
            get
            {
                // False both when Settings was set to null and when it holds no entries, so
                // callers need not null-check Settings first.
                return _Settings is object && _Settings.Count > 0;
            }
        }

        public virtual void CopyFrom(Action action)
        {
            base.CopyFrom(action);
            ClassName = action.ClassName;
            Editor = action.Editor;
            DeploymentName = action.DeploymentName;
            // Settings is cloned rather than shared, so editing the copy's settings leaves the
            // source untouched; a null source becomes an empty Variables, not null.
            Settings = action.Settings is object ? action.Settings.Clone() : new Variables();
        }

        public virtual void CopyTo(Action action)
        {
            action.CopyFrom(this);
        }

        /// <summary>
        /// Initialized here so an Action made with the parameterless constructor, including by a
        /// serializer, starts with an empty, non-null Settings.
        /// </summary>
        private Variables _Settings = new Variables();

        public Action()
        {
        }

        public Action(Variables inputs, Variables outputs, StringCollection transitions, Variables settings) : base(inputs, outputs, transitions)
        {
            // A null settings argument is replaced with an empty collection, so Settings is
            // non-null after construction.
            Settings = settings ?? new Variables();
        }

        public Action(Variables inputs, Variables settings) : this(inputs, null, null, settings)
        {
        }

        public Action(Variables inputs, Variables outputs, Variables settings) : this(inputs, outputs, null, settings)
        {
        }
    }
}

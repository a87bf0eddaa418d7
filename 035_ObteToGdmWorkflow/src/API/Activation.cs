/*
 * Defines Activation as an Action subtype with no fields of its own, giving it typed XML/JSON
 * round-tripping and cloning. Deserialization targets Activation, then copies state into this
 * instance through CopyFrom, which only delegates to the Action copy.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
namespace ObteTo.Gdm.Workflow.API
{
    [XmlInclude(typeof(Action)), Guid("85EAA467-F1CF-4EE7-978B-24F29E835103"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_Activation)), DataContract, XmlType(Namespace = "java:com.lorvidex.workflow")]
    [Serializable]
    public class Activation : Action, IEntity<Activation>, IReadOnlyEntity<Activation>, ICloneable<Activation>, ICopyable<Activation>, IReplicable, _Activation
    {
        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<Activation>(xml));
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<Activation>(json));
        }

        public Activation Clone()
        {
            var activation = new Activation();
            CopyTo(activation);
            return activation;
        }

        public virtual void CopyFrom(Activation activation)
        {
            // Calls the Action overload, which copies the inherited Activity state and Action
            // properties and clones Settings; a field added to Activation must also be copied
            // here.
            base.CopyFrom(activation);
        }

        public virtual void CopyTo(Activation activation)
        {
            activation.CopyFrom(this);
        }

        public Activation()
        {
        }
    }
}

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gcb.API
{
    #region class Script

    /// <summary>
    /// Class Script, inherits ScriptInfo
    /// </summary>
    [Serializable()]
    [GuidAttribute("CAE07D5C-3714-40B1-B34B-CB4E604451E5")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_Script))]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.define")]
    [DataContract]
    public class Script : ScriptInfo, IEntity<Script>, IReadOnlyEntity<Script>, ICloneable<Script>, ICopyable<Script>, IReplicable, _Script
    {
        #region ICloneable & ICopyable methods

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            // Deserializes as Script, so the Script overload of CopyFrom runs and Content is taken
            // as well. Permission, being excluded from XML, keeps this instance's value.
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromXml<Script>(xml));
            Permission = permission;
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<Script>(json));
            Permission = permission;
        }

        /// <summary>
        /// Hides ScriptInfo.Clone rather than overriding it. Through a ScriptInfo reference the
        /// base version runs and Content is not copied.
        /// </summary>
        public new Script Clone()
        {
            var clone = new Script();
            CopyTo(clone);
            return clone;
        }

        public virtual void CopyFrom(Script script)
        {
            // Copies the base fields first, including the cloned Version, then Content.
            base.CopyFrom(script);
            _Content = script.Content;
        }

        public virtual void CopyTo(Script script)
        {
            script.CopyFrom(this);
        }

        #endregion

        #region Content

        private string _Content;
        /// <summary>
        /// Gets or sets the script content
        /// </summary>
        /// <value>The script content</value>
        [XmlElement(IsNullable = true)]
        [System.Runtime.Serialization.DataMember()]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        /// <summary>
        /// Returns true if the script contains content.
        /// </summary>
        public bool HasContent
        {
            // Null, empty and whitespace-only content all count as no content.
            get { return !string.IsNullOrWhiteSpace(_Content); }
        }

        #endregion
    }
    #endregion
}

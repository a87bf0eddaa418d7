/*
 * Represents one import entry, an id and a path, that GetContent renders as an import statement.
 * XML and JSON are read into a temporary instance, and CopyFrom copies its Id and Path into this
 * one. Clone builds a new instance through CopyTo. Tag is kept out of XML and is not copied.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Intelligence.API
{
    [Serializable]
    [DataContract]
    [Guid("4C2C30C2-D363-4B57-966E-4609630FD80D")]
    [ComDefaultInterface(typeof(_RuleImport))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.intelligence")]
    public class RuleImport : IEntity<RuleImport>, IId, _RuleImport
    {
        private int _Id;
        /// <summary>
        /// Starts empty rather than null, so a new instance renders as "import ;". The setter and
        /// the constructor may still store null.
        /// </summary>
        private string _Path = string.Empty;
        private object _Tag;

        #region Methods

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<RuleImport>(this);
        }

        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<RuleImport>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<RuleImport>(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<RuleImport>(json));
        }

        public RuleImport Clone()
        {
            var import = new RuleImport();
            CopyTo(import);

            return import;
        }

        public virtual void CopyFrom(RuleImport import)
        {
            _Id = import.Id;
            // Only Id and Path are copied; Tag keeps whatever value the target already had.
            _Path = import.Path;
        }

        public virtual void CopyTo(RuleImport import)
        {
            import.CopyFrom(this);
        }
        #endregion

        #region Properties

        [XmlElement]
        [DataMember]
        [GdmElement(GdmElementFlags.Cloneable | GdmElementFlags.Copyable)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Cloneable | GdmElementFlags.Copyable)]
        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }

        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        #endregion

        #region Methods

        internal string GetContent()
        {
            // Wraps the path as a statement, so path "a.b" gives "import a.b;".
            // RuleImports.GetContent calls this for each entry.
            return "import " + this.Path + ";";
        }
        #endregion

        #region Constructors

        public RuleImport() { }

        public RuleImport(string path)
        {
            _Path = path;
        }
        #endregion

        #region Object Members

        public override string ToString()
        {
            return _Path;
        }
        #endregion
    }
}

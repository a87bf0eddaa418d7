using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Represent a Script.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(ScriptBase))]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class VeldeliaScript : ScriptBase
    {
        #region Public Methods

        public override string ToXml()
        {
            // Serializes as VeldeliaScript so that the subclass type is what ends up in the XML.
            return Base.BaseGlobals.ConvertToXml(this, typeof(VeldeliaScript));
        }

        /// <summary>
        /// Deserializes into a temporary instance and copies its values in. This instance keeps its
        /// identity.
        /// </summary>
        public override void FromXml(string xml)
        {
            // ReSharper disable once LocalizableElement
            CopyFrom((VeldeliaScript)Base.BaseGlobals.ConvertFromXml(xml, typeof(VeldeliaScript)));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Create a clone of this reference.
        /// </summary>
        /// <returns></returns>
        public VeldeliaScript Clone()
        {
            // The clone gets its values through CopyFrom, which delegates to ScriptBase.CopyFrom.
            // Whatever that method copies is what the clone receives.
            var script = new VeldeliaScript();
            CopyTo(ref script);
            return script;
        }

        /// <summary>
        /// Copy all properties from reference to this instance.
        /// </summary>
        /// <param name="script"></param>
        public void CopyFrom(VeldeliaScript script)
        {
            base.CopyFrom(script);
        }

        /// <summary>
        /// Copy all properties from this instance to a new instance.
        /// </summary>
        /// <param name="script"></param>
        public void CopyTo(ref VeldeliaScript script)
        {
            // The ref modifier does not replace the caller's instance. The target receives the
            // values in place.
            script.CopyFrom(this);
        }

        #endregion

        #region Constructors 

        /// <summary>
        /// A parameterless constructor is required by XmlSerializer.
        /// </summary>
        public VeldeliaScript()
        {
            // Used for serialization
        }

        public VeldeliaScript(ScriptLanguage language)
            : base(language)
        {
        }

        public VeldeliaScript(ScriptLanguage language, string code)
            : base(language)
        {
            Code = code;
        }

        #endregion
    }
}

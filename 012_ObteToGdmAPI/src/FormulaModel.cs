/*
 * Holds a formula model, which is the ModelInfo fields plus formula text and two lists of uris,
 * and moves it to and from XML, JSON and copies. Every path that loads data (FromXml, FromJson and
 * Clone) goes through CopyFrom. CopyFrom copies the base fields first, then the formula, then new
 * collection objects. The two deserializers keep this object's current Permission across the load.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// A formula model, as returned by SearchFormulaModels: the model fields of ModelInfo plus its
    /// formula text and the uris it depends on and that depend on it.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("2F6B8D13-4A5C-5E27-9B0F-61C3E4D7A8B2")]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_FormulaModel))]
    public class FormulaModel : ModelInfo, IEntity<FormulaModel>, _FormulaModel
    {
        private string _Formula;
        private StringCollection _Dependents = new StringCollection();
        private StringCollection _Dependencies = new StringCollection();

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            // Permission is saved before CopyFrom and restored afterwards, so whatever the XML
            // carries, or the base copy sets, never replaces the permission this object already
            // had.
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromXml<FormulaModel>(xml));
            Permission = permission;
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            // This is the same guard as in FromXml: any Permission that arrives with the JSON is
            // discarded and the current one is kept.
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<FormulaModel>(json));
            Permission = permission;
        }

        public new FormulaModel Clone()
        {
            var model = new FormulaModel();
            // CopyTo runs CopyFrom on the new instance, so the clone receives its own collection
            // objects and never this model's.
            CopyTo(model);
            return model;
        }

        public virtual void CopyFrom(FormulaModel model)
        {
            base.CopyFrom(model);
            _Formula = model.Formula;
            // A null collection on the source becomes an empty one, and a non-null one is wrapped
            // in a new StringCollection, so this model never holds the source's collection
            // objects. For example, a source whose Dependents is null yields Count 0 and
            // HasDependents false.
            _Dependents = model.Dependents != null ? new StringCollection(model.Dependents) : new StringCollection();
            _Dependencies = model.Dependencies != null ? new StringCollection(model.Dependencies) : new StringCollection();
        }

        public virtual void CopyTo(FormulaModel model)
        {
            model.CopyFrom(this);
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Input | GdmElementFlags.Output)]
        public string Formula
        {
            get { return _Formula; }
            set { _Formula = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Output)]
        public StringCollection Dependents
        {
            get { return _Dependents; }
            // The setter accepts null, which is why HasDependents and HasDependencies test for
            // null before reading Count.
            set { _Dependents = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Output)]
        public StringCollection Dependencies
        {
            get { return _Dependencies; }
            set { _Dependencies = value; }
        }

        [XmlIgnore]
        public bool HasDependents
        {
            get { return _Dependents != null && _Dependents.Count > 0; }
        }

        [XmlIgnore]
        public bool HasDependencies
        {
            get { return _Dependencies != null && _Dependencies.Count > 0; }
        }

        public FormulaModel() { }

        public FormulaModel(string category, string code, string name, int typeId)
            : base(category, code, name, typeId)
        {
        }

        /// <summary>
        /// The formula model of a model: the model's fields, with the given formula.
        /// </summary>
        public FormulaModel(ModelInfo model, string formula)
        {
            // Only the ModelInfo part of model is copied here. Dependents and Dependencies keep
            // the empty collections from the field initializers.
            base.CopyFrom(model);
            _Formula = formula;
        }
    }
}

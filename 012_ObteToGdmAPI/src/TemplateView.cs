/*
 * Pairs a template's TemplateInfo fields with a TemplateProperties set that the view owns, and
 * hands every property query on to that set. XML and JSON loading parse a new view through
 * BaseGlobals and copy it into this one with CopyFrom. CopyFrom copies the inherited fields and
 * takes a Clone of the source's properties rather than its reference; Clone and CopyTo both run
 * through the target's CopyFrom. Every member tolerates a null Properties: enumerations return
 * empty, FindProperty returns null, the checks return false, and sorting, syncing and relation
 * enforcement do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// A view of a template: the template fields of TemplateInfo plus its own set of template
    /// properties. The property lookups work like the ones of Template, on the view's properties.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("7B0E5A41-2D6C-5F38-A1E9-3C4D8B2F6A07")]
    [XmlType(Namespace = "java:com.lorvidex.gdm.template.core")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_TemplateView))]
    public class TemplateView : TemplateInfo, IEntity<TemplateView>, IReadOnlyEntity<TemplateView>, ICloneable<TemplateView>, ICopyable<TemplateView>, IReplicable, _TemplateView
    {
        /// <summary>
        /// Starts as an empty set, but the Properties setter accepts null, which is why the members
        /// below test for it.
        /// </summary>
        private TemplateProperties _Properties = new TemplateProperties();

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            // FromXml keeps the Permission and IsSystem held before the load: they are saved here
            // and put back after CopyFrom, whatever values CopyFrom sets from the parsed view.
            var permission = Permission;
            var isSystem = IsSystem;
            CopyFrom(BaseGlobals.ConvertFromXml<TemplateView>(xml));
            Permission = permission;
            IsSystem = isSystem;
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            // Only Permission is saved and restored around the JSON load; IsSystem keeps whatever
            // CopyFrom sets.
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<TemplateView>(json));
            Permission = permission;
        }

        public new TemplateView Clone()
        {
            // CopyTo calls CopyFrom on the new view, so the clone gets the template fields and a
            // Clone of this view's properties.
            var view = new TemplateView();
            CopyTo(view);
            return view;
        }

        public virtual void CopyFrom(TemplateView view)
        {
            base.CopyFrom(view);
            // A source with null Properties gives this view a new TemplateProperties, so
            // _Properties is not null after CopyFrom.
            _Properties = view.Properties != null ? view.Properties.Clone() : new TemplateProperties();
        }

        public virtual void CopyTo(TemplateView view)
        {
            // The copying happens in the target's CopyFrom, so an override of CopyFrom also
            // governs CopyTo and Clone.
            view.CopyFrom(this);
        }

        public override void ResetIds()
        {
            base.ResetIds();
            // Property ids are reset only when a property set exists.
            _Properties?.ResetIds();
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Public)]
        public TemplateProperties Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }

        [XmlIgnore]
        public bool HasProperties
        {
            // False for both a null set and an empty one; IsPropertyDefined, SyncBaseTypes and
            // EnforceRelations use it to skip their work.
            get { return _Properties != null && _Properties.Count > 0; }
        }

        public IEnumerable<TemplateProperty> GetProperties()
        {
            // Each overload without the flag passes includeChildren as true.
            return GetProperties(true);
        }

        public IEnumerable<TemplateProperty> GetProperties(bool includeChildren)
        {
            return _Properties == null ? Enumerable.Empty<TemplateProperty>() : _Properties.GetProperties(includeChildren);
        }

        public IEnumerable<TemplateProperty> GetProperties(BaseType baseType)
        {
            return GetProperties(baseType, true);
        }

        public IEnumerable<TemplateProperty> GetProperties(BaseType baseType, bool includeChildren)
        {
            return _Properties == null ? Enumerable.Empty<TemplateProperty>() : _Properties.GetProperties(baseType, includeChildren);
        }

        public IEnumerable<TemplateProperty> GetProperties(BaseTypeAttribute attributes)
        {
            return GetProperties(attributes, true);
        }

        public IEnumerable<TemplateProperty> GetProperties(BaseTypeAttribute attributes, bool includeChildren)
        {
            return _Properties == null ? Enumerable.Empty<TemplateProperty>() : _Properties.GetProperties(attributes, includeChildren);
        }

        public IEnumerable<TemplateProperty> GetBrowsableProperties()
        {
            // Unlike GetProperties, a null set yields a new TemplateProperties rather than
            // Enumerable.Empty, and true is passed as the last argument.
            return _Properties == null ? new TemplateProperties() : _Properties.GetBrowsableProperties(true);
        }

        public IEnumerable<TemplateProperty> GetFilterableProperties()
        {
            return _Properties == null ? new TemplateProperties() : _Properties.GetFilterableProperties(true);
        }

        public IEnumerable<TemplateProperty> GetStaticProperties()
        {
            return _Properties == null ? new TemplateProperties() : _Properties.GetStaticProperties(true);
        }

        public bool IsPropertyDefined(string name)
        {
            // Short-circuits to false when HasProperties is false, so Properties.IsDefined is
            // called only on a non-empty set; the other overloads follow the same rule.
            return HasProperties && Properties.IsDefined(name, true);
        }

        public bool IsPropertyDefined(string name, int dataTypeId)
        {
            return HasProperties && Properties.IsDefined(name, dataTypeId, true);
        }

        public bool IsPropertyDefined(string name, BaseType baseType)
        {
            return HasProperties && Properties.IsDefined(name, baseType, true);
        }

        public bool IsPropertyDefined(string name, BaseTypeAttribute attributes)
        {
            return HasProperties && Properties.IsDefined(name, attributes, true);
        }

        /// <summary>
        /// The id is boxed and searched with FindByMethod.Id; excludeId and ignoreCase keep their
        /// defaults.
        /// </summary>
        public TemplateProperty FindProperty(int id) => FindProperty(id, FindByMethod.Id);

        public TemplateProperty FindProperty(string name) => FindProperty(name, FindByMethod.Name);

        public TemplateProperty FindProperty(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Returns null without searching when _Properties is null; otherwise it returns
            // whatever TemplateProperties.Find gives for the same arguments.
            return _Properties?.Find(expression, findBy, excludeId, ignoreCase);
        }

        public void SortProperties(SortByMethod sortBy)
        {
            _Properties?.Sort(sortBy);
        }

        public void SyncBaseTypes(IEnumerable<DataType> types)
        {
            if (HasProperties)
                Properties.SyncBaseTypes(types);
        }

        public void EnforceRelations()
        {
            if (HasProperties)
                Properties.EnforceRelations();
        }

        public TemplateView() { }

        /// <summary>
        /// A view with the template fields of the given template info and no properties yet.
        /// </summary>
        public TemplateView(TemplateInfo info)
        {
            // Copies only the TemplateInfo fields, so _Properties keeps the empty set from its
            // initializer.
            base.CopyFrom(info);
        }
    }
}

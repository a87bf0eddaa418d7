/*
 * Holds one template in a tree: the TemplateInfo base record plus its own views, properties and
 * nested child templates, with XML and JSON round trips, cloning, lookups and tree upkeep. Copying
 * one Template into another clones the views and properties collections, but carries child
 * templates over only when the caller asks for them. Lookups walk the tree in a fixed order: views
 * when requested, then the template's own properties, then child templates depth first. Find
 * methods return the first match, and GetProperties streams every match lazily. Upward searches
 * follow ParentId back through a root template, so EnforceRelations keeps each child's ParentId
 * equal to its parent's Id; the three collection fields start non-null but can be set to null, and
 * every method checks for that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.DataLibrary;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Provides the information of a single GDM template.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("8A0F60C2-1FEE-4662-85A2-3C5AC6E737E2")]
    [ComDefaultInterface(typeof(_Template))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.gdm.template.core")]
    public class Template : TemplateInfo, IEntity<Template>, IReadOnlyEntity<Template>, ICloneable<Template>, ICopyable<Template>, IReplicable, _Template
    {
        #region Constructors

        /// <summary>
        /// XmlSerializer, which the XmlType attribute is aimed at, needs a public parameterless
        /// constructor. Clone also builds its copy through it, and the field initializers give the
        /// new instance empty views, properties and child templates.
        /// </summary>
        public Template()
        {
        }

        public Template(TemplateInfo template)
        {
            // The argument is typed TemplateInfo, so the CopyFrom(Template) overloads cannot bind
            // here and only the base-class copy runs. Views, properties and child templates
            // therefore stay as the empty collections set by the field initializers, even if the
            // argument is really a Template at run time.
            CopyFrom(template);
        }

        /// <summary>
        /// This constructor and the three after it only forward to the matching TemplateInfo
        /// constructor; the collections start empty, as with the parameterless form.
        /// </summary>
        public Template(string code, string name, int modelTypeId)
            : base(code, name, modelTypeId)
        {
        }

        public Template(string code, string name, int modelTypeId, string description)
            : base(code, name, modelTypeId, description)
        {
        }

        public Template(string code, string name, int modelTypeId, int parentId)
            : base(code, name, modelTypeId, parentId)
        {
        }

        public Template(string code, string name, int modelTypeId, int parentId, string description)
            : base(code, name, modelTypeId, parentId, description)
        {
        }
        #endregion

        #region Serialization Methods

        /// <summary>
        /// Represents the template as an XML string.
        /// </summary>
        public override string ToXml()
        {
            // Serializes this whole instance, views, properties and child templates included; the
            // Has* flags are marked XmlIgnore and are left out.
            return BaseGlobals.ConvertToXml<Template>(this);
        }

        /// <summary>
        /// Loads the template from an XML string.
        /// </summary>
        /// <param name="xml">Indicates the input XML string.</param>
        public override void FromXml(string xml)
        {
            // The parsed template is copied in with its children, so child templates in the XML
            // replace the ones this instance already has. Permission and IsSystem are not in the
            // XML, so they are kept.
            var permission = Permission;
            // IsSystem is read before the copy as well, because CopyFrom runs the base copy, which
            // would overwrite it with the parsed value.
            var isSystem = IsSystem;
            // CopyFrom clones the parsed views and properties, so this instance does not keep
            // references into the temporary object built from the XML.
            CopyFrom(BaseGlobals.ConvertFromXml<Template>(xml), true);
            Permission = permission;
            IsSystem = isSystem;
        }

        /// <summary>
        /// Represents the template as a JSON string.
        /// </summary>
        public override string ToJson()
        {
            // Uses the same BaseGlobals helper family as ToXml, so both formats carry the same
            // collections.
            return BaseGlobals.ConvertToJson<Template>(this);
        }

        /// <summary>
        /// Loads the template from a JSON string.
        /// </summary>
        /// <param name="json">Indicates the input JSON string.</param>
        public override void FromJson(string json)
        {
            // As in FromXml, child templates in the JSON are copied in and replace existing
            // children; Permission is kept.
            var permission = Permission;
            // Passing true means child templates in the JSON replace the current ones whenever the
            // parsed object has a non-null child list.
            CopyFrom(BaseGlobals.ConvertFromJson<Template>(json), true);
            Permission = permission;
        }
        #endregion

        #region ICloneable Methods

        /// <summary>
        /// Children are not copied, so the clone keeps the empty child list from the new instance's
        /// field initializer. A template with three children yields a clone with zero children;
        /// Clone(true) keeps all three.
        /// </summary>
        public Template Clone()
        {
            return Clone(false);
        }

        public Template Clone(bool children)
        {
            // A fresh instance is used as the target so the clone shares no collection references
            // with this one.
            Template template = new Template();
            // CopyTo ends up in the target's CopyFrom, so views and properties are always cloned,
            // and children are cloned only when children is true.
            this.CopyTo(template, children);
            return template;
        }

        #endregion

        #region ICopyable Methods

        /// <summary>
        /// Copies the object members from a given object of type Template.
        /// </summary>
        /// <param name="template">Indicates the source object.</param>
        public virtual void CopyFrom(Template template)
        {
            // Same as CopyTo(template): the children of the target are kept, or become an empty
            // list if it had none.
            CopyFrom(template, false);
        }

        public virtual void CopyFrom(Template template, bool children)
        {
            // The base copy runs first so that the TemplateInfo members are in place before the
            // collections are replaced.
            base.CopyFrom(template);
            // A null source collection becomes a new empty one, so after this call Views and
            // Properties are never null.
            _Views = (template.Views != null) ? template.Views.Clone() : new TemplateViews();
            _Properties = (template.Properties != null) ? template.Properties.Clone() : new TemplateProperties();

            // When children is false, or the source has no child list, the existing children are
            // kept and not cleared. An empty list is set only if there was none, so after this
            // call ChildTemplates is never null.
            if (children && template.ChildTemplates != null)
                _ChildTemplates = template.ChildTemplates.Clone();
            else if (_ChildTemplates == null)
                _ChildTemplates = new Templates();
        }

        public virtual void CopyTo(Template template)
        {
            // Defaults to copying without child templates.
            CopyTo(template, false);
        }

        public virtual void CopyTo(Template template, bool children)
        {
            // The copy is done by the target, so a subclass that overrides CopyFrom controls how
            // it receives the data.
            template.CopyFrom(this, children);
        }

        #endregion

        #region IObject Methods

        /// <summary>
        /// Resets all database identifiers.
        /// </summary>
        public override void ResetIds()
        {
            // The reset runs through the views, properties and child templates.
            base.ResetIds();

            // Each collection is checked on its own because the public setters allow any of them
            // to be null.
            if (_Views != null)
                _Views.ResetIds();

            if (_Properties != null)
                _Properties.ResetIds();

            // Child templates reset their own collections through their own ResetIds, so the whole
            // subtree loses its database identifiers.
            if (_ChildTemplates != null)
                _ChildTemplates.ResetIds();
        }
        #endregion

        #region Property Methods

        /// <summary>
        /// The parameterless property queries all default includeChildren to true.
        /// </summary>
        public IEnumerable<TemplateProperty> GetBrowsableProperties()
        {
            return GetBrowsableProperties(true);
        }
        /// <summary>
        /// Returns all browsable template properties.
        /// </summary>
        /// <param name="includeChildren">Indicates whether to include children.</param>
        public IEnumerable<TemplateProperty> GetBrowsableProperties(bool includeChildren)
        {
            // An empty collection is returned instead of null, so callers can enumerate the result
            // without a check.
            if (_Properties == null)
                return new TemplateProperties();
            // Only this template's own Properties collection is asked; views and child templates
            // are not searched here.
            return _Properties.GetBrowsableProperties(includeChildren);
        }

        public IEnumerable<TemplateProperty> GetFilterableProperties()
        {
            return GetFilterableProperties(true);
        }
        /// <summary>
        /// Returns all filterable template properties.
        /// </summary>
        /// <param name="includeChildren">Indicates whether to include children.</param>
        public IEnumerable<TemplateProperty> GetFilterableProperties(bool includeChildren)
        {
            if (_Properties == null)
                return new TemplateProperties();
            // Same empty-result rule as GetBrowsableProperties.
            return _Properties.GetFilterableProperties(includeChildren);
        }

        public IEnumerable<TemplateProperty> GetStaticProperties()
        {
            return GetStaticProperties(true);
        }
        /// <summary>
        /// Returns all static properties.
        /// </summary>
        /// <param name="includeChildren">Indicates whether to include children.</param>
        public IEnumerable<TemplateProperty> GetStaticProperties(bool includeChildren)
        {
            if (_Properties == null)
                return new TemplateProperties();
            // Same empty-result rule as GetBrowsableProperties.
            return _Properties.GetStaticProperties(includeChildren);
        }

        public IEnumerable<TemplateProperty> GetVersioningProperties()
        {
            return GetVersioningProperties(true);
        }
        /// <summary>
        /// Returns all versioning properties.
        /// </summary>
        /// <param name="includeChildren">Indicates whether to include children.</param>
        public IEnumerable<TemplateProperty> GetVersioningProperties(bool includeChildren)
        {
            if (_Properties == null)
                return new TemplateProperties();
            // Same empty-result rule as GetBrowsableProperties.
            return _Properties.GetVersioningProperties(includeChildren);
        }

        public IEnumerable<TemplateProperty> GetProperties(BaseType baseType)
        {
            // Views and child templates are left out; only the template's own properties are
            // filtered by base type.
            return GetProperties(baseType, true);
        }
        /// <summary>
        /// Returns properties of a given base type.
        /// </summary>
        /// <param name="baseType">Indicates the base type.</param>
        /// <param name="includeChildren">Indicates whether to include children.</param>
        public IEnumerable<TemplateProperty> GetProperties(BaseType baseType, bool includeChildren)
        {
            // Goes to the four-flag iterator with views and child templates both off.
            return GetProperties(baseType, false, false, includeChildren);
        }

        public IEnumerable<TemplateProperty> GetProperties(BaseType baseType, bool includeChildTemplates, bool includeChildren)
        {
            // Views stay off; child templates are included only when the caller asks.
            return GetProperties(baseType, false, includeChildTemplates, includeChildren);
        }

        /// <summary>
        /// Returns properties of a given base type.
        /// </summary>
        /// <param name="baseType">Indicates the base type.</param>
        /// <param name="includeChildTemplates">Indicates whether to include children templates.</param>
        /// <param name="includeChildren">Indicates whether to include children.</param>
        public IEnumerable<TemplateProperty> GetProperties(BaseType baseType, bool includeViews, bool includeChildTemplates, bool includeChildren)
        {
            // Here we simply iterate through each view and template, invoking the GetProperties method on each.
            if ((includeViews) && (Views != null))
                foreach (TemplateView view in Views)
                    foreach (var property in view.GetProperties(baseType, includeChildren))
                        yield return property;

            // This is an iterator, so nothing runs until the result is enumerated, and changes
            // made to the collections before then are seen. Own properties come after any view
            // properties.
            if (Properties != null)
                foreach (var property in Properties.GetProperties(baseType, includeChildren))
                    yield return property;

            // Each child is asked with includeChildTemplates set to true, so the whole subtree
            // below it is walked depth first. The includeViews and includeChildren flags pass down
            // unchanged.
            if (includeChildTemplates)
            {
                // A null child list ends the sequence, but only after this template's views and
                // own properties have already been yielded.
                if (ChildTemplates == null)
                    yield break;

                foreach (Template childTemplate in ChildTemplates)
                    foreach (var childProperty in childTemplate.GetProperties(baseType, includeViews, true, includeChildren))
                        yield return childProperty;
            }
        }

        public IEnumerable<TemplateProperty> GetProperties(BaseTypeAttribute attributes)
        {
            // Defaults includeChildren to true and leaves out views and child templates.
            return GetProperties(attributes, true);
        }
        /// <summary>
        /// Returns properties of a given base type and attributes.
        /// </summary>
        /// <param name="attributes">Indicates the base type attributes.</param>
        /// <param name="includeChildren">Indicates whether to include children.</param>
        public IEnumerable<TemplateProperty> GetProperties(BaseTypeAttribute attributes, bool includeChildren)
        {
            return GetProperties(attributes, false, false, includeChildren);
        }

        public IEnumerable<TemplateProperty> GetProperties(BaseTypeAttribute attributes, bool includeChildTemplates, bool includeChildren)
        {
            // Views stay off; child templates are included only when the caller asks.
            return GetProperties(attributes, false, includeChildTemplates, includeChildren);
        }

        /// <summary>
        /// Returns properties of a given base type and attributes.
        /// </summary>
        /// <param name="attributes">Indicates the base type attributes.</param>
        /// <param name="includeChildTemplates">Indicates whether to include children templates.</param>
        /// <param name="includeChildren">Indicates whether to include children.</param>
        public IEnumerable<TemplateProperty> GetProperties(BaseTypeAttribute attributes, bool includeViews, bool includeChildTemplates, bool includeChildren)
        {
            // Here we simply iterate through each view and template, invoking the GetProperties method on each.
            if ((includeViews) && (Views != null))
                foreach (TemplateView view in Views)
                    foreach (var property in view.GetProperties(attributes, includeChildren))
                        yield return property;

            // Lazy like the BaseType overload: own properties are yielded after any view
            // properties and before any from child templates.
            if (Properties != null)
                foreach (var property in Properties.GetProperties(attributes, includeChildren))
                    yield return property;

            if (includeChildTemplates)
            {
                if (ChildTemplates == null)
                    yield break;

                // Recurses with includeChildTemplates true, so grandchildren and deeper templates
                // are included. Results come in tree order, parent before child.
                foreach (Template childTemplate in ChildTemplates)
                    foreach (var childProperty in childTemplate.GetProperties(attributes, includeViews, true, includeChildren))
                        yield return childProperty;
            }
        }

        public IEnumerable<TemplateProperty> GetProperties()
        {
            // Returns only the template's own properties, with includeChildren true.
            return GetProperties(true);
        }
        /// <summary>
        /// Returns all properties.
        /// </summary>
        /// <param name="includeChildren">Indicates whether to include children.</param>
        public IEnumerable<TemplateProperty> GetProperties(bool includeChildren)
        {
            // Views and child templates are both off.
            return GetProperties(false, false, includeChildren);
        }

        public IEnumerable<TemplateProperty> GetProperties(bool includeChildTemplates, bool includeChildren)
        {
            return GetProperties(false, includeChildTemplates, includeChildren);
        }

        /// <summary>
        /// Returns all properties.
        /// </summary>
        /// <param name="includeChildTemplates">Indicates whether to include children templates.</param>
        /// <param name="includeChildren">Indicates whether to include children.</param>
        public IEnumerable<TemplateProperty> GetProperties(bool includeViews, bool includeChildTemplates, bool includeChildren)
        {
            // Same order as the filtered overloads: views, then own properties, then each child
            // subtree in list order.
            if ((includeViews) && (Views != null))
                foreach (TemplateView view in Views)
                    foreach (var property in view.GetProperties(includeChildren))
                        yield return property;

            if (Properties != null)
                foreach (var property in Properties.GetProperties(includeChildren))
                    yield return property;

            if (includeChildTemplates)
            {
                if (ChildTemplates == null)
                    yield break;

                // The recursion always passes true for child templates, so the flag from the first
                // call covers the whole tree.
                foreach (Template childTemplate in ChildTemplates)
                    foreach (var childProperty in childTemplate.GetProperties(includeViews, true, includeChildren))
                        yield return childProperty;
            }
        }

        public bool IsPropertyDefined(string name)
        {
            // Defaults includeChildren to true.
            return IsPropertyDefined(name, true);
        }

        public bool IsPropertyDefined(string name, bool includeChildren)
        {
            // HasProperties short-circuits, so a null or empty collection gives false without
            // calling IsDefined. Child templates and views are not checked.
            return HasProperties && Properties.IsDefined(name, includeChildren);
        }

        public bool IsPropertyDefined(string name, int dataTypeId)
        {
            return IsPropertyDefined(name, dataTypeId, true);
        }

        public bool IsPropertyDefined(string name, int dataTypeId, bool includeChildren)
        {
            // Same short-circuit as the name-only form; the data type id is also passed to
            // IsDefined.
            return HasProperties && Properties.IsDefined(name, dataTypeId, includeChildren);
        }

        public bool IsPropertyDefined(string name, BaseType baseType)
        {
            return IsPropertyDefined(name, baseType, true);
        }

        public bool IsPropertyDefined(string name, BaseType baseType, bool includeChildren)
        {
            // Same short-circuit; the base type is also passed to IsDefined.
            return HasProperties && Properties.IsDefined(name, baseType, includeChildren);
        }

        public bool IsPropertyDefined(string name, BaseTypeAttribute attributes)
        {
            return IsPropertyDefined(name, attributes, true);
        }

        public bool IsPropertyDefined(string name, BaseTypeAttribute attributes, bool includeChildren)
        {
            // Same short-circuit; the attributes are also passed to IsDefined.
            return HasProperties && Properties.IsDefined(name, attributes, includeChildren);
        }
        #endregion

        #region Sorting Methods

        public void SortProperties(SortByMethod sortBy)
        {
            // Only the template's own properties and its child templates are sorted; views are
            // left in their order.
            if (_Properties != null)
                _Properties.Sort(sortBy);

            // The child collection handles its members, so sorting reaches the whole subtree.
            if (_ChildTemplates != null)
                _ChildTemplates.SortProperties(sortBy);
        }
        #endregion

        #region Structure Methods

        public StructureDefinition GetStructureDefinition(string propertyName)
        {
            // The name-only FindProperty skips views, searches own properties and then child
            // templates, and ignores case.
            TemplateProperty property = this.FindProperty(propertyName);
            StructureDefinition definition = (property != null) ? property.ToStructureDefinition() : null;
            // A blank definition is returned whether the property is missing or its conversion
            // gives null, so callers never get null.
            return definition ?? new StructureDefinition();
        }
        #endregion

        #region Convert Methods

        public void SyncBaseTypes(IEnumerable<DataType> types)
        {
            // The sequence is turned into an array once, so the same items go to both collections
            // without enumerating the input twice.
            DataType[] items = types.AsArray();
            // An empty list returns at once and leaves the whole tree untouched.
            if (items.Length == 0) return;

            // Child templates are synced before this template's own properties; views are not
            // synced.
            if (HasChildren)
                ChildTemplates.SyncBaseTypes(items);

            if (HasProperties)
                Properties.SyncBaseTypes(items);
        }
        #endregion

        #region Search Methods

        public TemplateProperty FindProperty(int id)
        {
            // Id lookups skip views, exclude nothing (int.MinValue) and ignore case.
            return FindProperty(id, FindByMethod.Id, int.MinValue, true);
        }
        public TemplateProperty FindProperty(int id, bool includeViews)
        {
            // Same as FindProperty(id) but lets the caller search views first.
            return FindProperty(id, FindByMethod.Id, includeViews, int.MinValue, true);
        }
        public TemplateProperty FindProperty(string name)
        {
            // Name lookups use the same defaults as id lookups: no views, nothing excluded, case
            // ignored.
            return FindProperty(name, FindByMethod.Name, int.MinValue, true);
        }
        public TemplateProperty FindProperty(string name, bool includeViews)
        {
            return FindProperty(name, FindByMethod.Name, includeViews, int.MinValue, true);
        }

        public TemplateProperty FindProperty(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // The overload with no includeViews flag never searches views.
            return FindProperty(this, expression, findBy, false, excludeId, ignoreCase);
        }

        public TemplateProperty FindProperty(object expression, FindByMethod findBy, bool includeViews, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return FindProperty(this, expression, findBy, includeViews, excludeId, ignoreCase);
        }

        private static TemplateProperty FindProperty(Template template, object expression, FindByMethod findBy, bool includeViews, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Order is views when requested, then own properties, then child templates; the first
            // match stops the search.
            TemplateProperty property = null;
            if (includeViews && template.Views != null)
                property = template.Views.FindProperty(expression, findBy, excludeId, ignoreCase);

            // A match in the views takes precedence over one in this template's own properties.
            if (property == null && template.Properties != null)
                property = template.Properties.FindChild(expression, findBy, excludeId, ignoreCase);

            if ((property == null) && (template.ChildTemplates != null))
                foreach (Template childTemplate in template.ChildTemplates)
                {
                    // Each child runs the same view, property and child search, so the search is
                    // depth first. The first child subtree with a match wins, and later siblings
                    // are not visited.
                    property = childTemplate.FindProperty(expression, findBy, includeViews, excludeId, ignoreCase);
                    if (property != null)
                        break;
                }
            return property;
        }

        public TemplateProperty FindProperty(Template template, string name, bool includeViews, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Passes this template as the root for the upward walk, starting from the given
            // template.
            return FindProperty(this, template, name, FindByMethod.Name, includeViews, excludeId, ignoreCase);
        }

        /// <summary>
        /// Searches upward, not downward: the given template's views and properties first, then its
        /// parent, found through ParentId, and so on up to the root.
        /// </summary>
        private TemplateProperty FindProperty(Template rootTemplate, Template template, object expression, FindByMethod findBy, bool includeViews, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // A null template, which also happens when FindTemplate cannot resolve a ParentId,
            // ends the walk with null.
            if (template == null)
                return null;

            TemplateProperty property = null;
            if (includeViews && template.Views != null)
                property = template.Views.FindProperty(expression, findBy, excludeId, ignoreCase);

            if (property == null && template.Properties != null)
                property = template.Properties.FindChild(expression, findBy, excludeId, ignoreCase);

            // A ParentId of zero or less means there is no parent, so the walk stops. If the
            // parent is the root, only the root's own properties are searched, not its views.
            // Otherwise the parent is looked up through the root's FindTemplate and the walk
            // continues from it.
            if (property == null && template.ParentId > 0 && rootTemplate != null)
                property = (rootTemplate.Id == template.ParentId) ?
                    rootTemplate.Properties.FindChild(expression, findBy, excludeId, ignoreCase) :
                    FindProperty(rootTemplate, rootTemplate.FindTemplate(template.ParentId), expression, findBy, includeViews, excludeId, ignoreCase);
            // For example, a template whose ParentId equals the root's Id and which lacks the
            // property falls back to the root's properties.
            return property;
        }

        public TemplateView FindView(int id)
        {
            // Defaults for views match those for properties: nothing excluded and case ignored.
            return FindView(id, FindByMethod.Id, int.MinValue, true);
        }
        public TemplateView FindView(string code)
        {
            // Views are looked up by Code, not by Name.
            return FindView(code, FindByMethod.Code, int.MinValue, true);
        }
        public TemplateView FindView(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Searches this template's views and then its child templates.
            return FindView(this, expression, findBy, excludeId, ignoreCase);
        }
        private TemplateView FindView(Template template, object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            TemplateView view = null;
            // This template's views come first; child templates are searched only when nothing
            // matches here.
            if (template.Views != null)
                view = template.Views.Find(expression, findBy, excludeId, ignoreCase);

            if ((view == null) && (template.ChildTemplates != null))
                foreach (Template childTemplate in template.ChildTemplates)
                {
                    // Recursion is depth first, and the first child subtree with a match wins.
                    view = FindView(childTemplate, expression, findBy, excludeId, ignoreCase);
                    if (view != null)
                        break;
                }
            return view;
        }
        public TemplateView FindView(Template rootTemplate, Template template, object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            if (template == null)
                return null;

            // This search covers the template's own views and also its descendants' views, before
            // any ancestor is tried.
            TemplateView view = template.FindView(expression, findBy, excludeId, ignoreCase);
            // Walks up in the same way as the upward FindProperty: when the parent is the root,
            // only the root's Views are searched. Otherwise the parent is resolved through the
            // root's FindTemplate and searched along with its own subtree.
            if (view == null && template.ParentId > 0 && rootTemplate != null)
                view = (rootTemplate.Id == template.ParentId) ?
                    rootTemplate.Views.Find(expression, findBy, excludeId, ignoreCase) :
                    FindView(rootTemplate, rootTemplate.FindTemplate(template.ParentId), expression, findBy, excludeId, ignoreCase);
            return view;
        }

        public Template FindTemplate(int id)
        {
            // Lookup by Id with nothing excluded.
            return FindTemplate(id, FindByMethod.Id, int.MinValue, true);
        }
        public Template FindTemplate(string code)
        {
            // Templates are looked up by Code, with case ignored.
            return FindTemplate(code, FindByMethod.Code, int.MinValue, true);
        }
        public Template FindTemplate(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Only this template's child collection is asked, and null comes back when there is no
            // child list. This template itself is never returned.
            return (_ChildTemplates != null) ? _ChildTemplates.FindChild(expression, findBy, excludeId, ignoreCase) : null;
        }
        #endregion

        #region Member Properties

        /// <summary>
        /// Returns the views belonging to the template.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Flattenable)]
        public TemplateViews Views { get { return _Views; } set { _Views = value; } }
        /// <summary>
        /// Starts empty so a new template has a usable collection; the setter can still replace it
        /// with null.
        /// </summary>
        private TemplateViews _Views = new TemplateViews();

        /// <summary>
        /// Returns the properties belonging to the template.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Flattenable)]
        public TemplateProperties Properties { get { return _Properties; } set { _Properties = value; } }
        /// <summary>
        /// Starts empty for the same reason as _Views; Has* checks and null guards cover a null
        /// value.
        /// </summary>
        private TemplateProperties _Properties = new TemplateProperties();

        /// <summary>
        /// Returns the child templates.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Flattenable)]
        public Templates ChildTemplates { get { return _ChildTemplates; } set { _ChildTemplates = value; } }
        /// <summary>
        /// Starts empty; CopyFrom keeps this list when it is told not to copy children.
        /// </summary>
        private Templates _ChildTemplates = new Templates();

        /// <summary>
        /// Indicates whether the template has any child templates.
        /// </summary>
        [XmlIgnore]
        public bool HasChildren { get { return (_ChildTemplates != null) && (_ChildTemplates.Count > 0); } }

        /// <summary>
        /// Indicates whether the template has any properties.
        /// </summary>
        [XmlIgnore]
        public bool HasProperties { get { return (_Properties != null) && (_Properties.Count > 0); } }

        /// <summary>
        /// Indicates whether the template has any template views.
        /// </summary>
        [XmlIgnore]
        public bool HasViews { get { return (_Views != null) && (_Views.Count > 0); } }
        #endregion

        #region Overloaded Methods

        /// <summary>
        /// Views are handled first, then child templates, then properties.
        /// </summary>
        public void EnforceRelations()
        {
            if (HasViews)
                Views.EnforceRelations();

            if (HasChildren)
                foreach (Template template in ChildTemplates)
                {
                    // Each child's ParentId is set to this template's Id before the child
                    // recurses, so the whole subtree gets consistent links. The upward
                    // FindProperty and FindView rely on these links.
                    template.ParentId = Id;
                    template.EnforceRelations();
                }

            // Property relations are enforced last, after all child templates have been updated.
            if (HasProperties)
                Properties.EnforceRelations();
        }
        #endregion
    }
}

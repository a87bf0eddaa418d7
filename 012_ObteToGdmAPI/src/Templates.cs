/*
 * Holds a tree of Template objects and answers lookups across it; each member may carry
 * ChildTemplates, which is itself a Templates collection. Find and the string indexer look only at
 * direct members. FindChild walks the whole tree depth-first, and every ancestor walk here uses it
 * to turn a ParentId into its Template. Those walks (FindRoot, GetFullPath, EnumHierarchy, the
 * Inherits checks, GetViews, IsPropertyDefined and the property collectors) repeat that lookup
 * until the parent id is zero or not positive, or until no template with that id is found. The
 * property collectors merge a template's own properties and its views' properties with those of
 * its ancestors, keeping the first property seen for each name, so the nearest definition wins. A
 * set of explicit _Templates members exposes the base list operations to COM clients.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

using SearchType = ObteTo.Gdm.Base.FindByMethod;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Registers the collection as a COM class with a fixed GUID. ClassInterfaceType.None
    /// suppresses the automatically generated class interface, so COM clients reach the members
    /// through _Templates, which is named as the default interface.
    /// </summary>
    [Guid("D04D703C-53E7-4f05-A151-AA9295CDE3F5")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_Templates))]
    [Serializable]
    public class Templates : Entities<Templates, Template>, _Templates
    {
        #region Interface Members

        // For COM interop
        IEnumerator _Templates.GetEnumerator()
        {
            // Explicit _Templates members can only be called through the interface, so COM callers
            // use them while .NET callers use the base-class members directly; each one forwards
            // to the matching base call.
            return base.GetEnumerator();
        }

        // For COM interop
        void _Templates.FromArray(ref Template[] templates)
        {
            // The array arrives by ref to match the interface signature and is handed on to
            // base.FromArray as is.
            base.FromArray(templates);
        }

        // For COM interop
        void _Templates.AddRange(Templates templates)
        {
            base.AddRange(templates);
        }

        // For COM interop
        void _Templates.InsertRange(int index, Templates templates)
        {
            base.InsertRange(index, templates);
        }

        // For COM interop
        Templates _Templates.GetRange(int index, int count)
        {
            // The base range is wrapped in a new Templates so the COM caller receives the
            // collection type the interface declares.
            return new Templates(base.GetRange(index, count));
        }

        // For COM interop
        Template[] _Templates.ToArray()
        {
            return base.ToArray();
        }

        // For COM interop
        bool _Templates.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        // For COM interop
        void _Templates.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        // For COM interop
        void _Templates.Reverse()
        {
            base.Reverse();
        }

        // For COM interop
        void _Templates.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        // For COM interop
        void _Templates.Remove(Template template)
        {
            base.Remove(template);
        }

        // For COM interop
        Int32Collection _Templates.GetIds()
        {
            // GetIds and GetUris wrap the enumerations from this class in Int32Collection and
            // StringCollection, the collection types the interface declares for COM callers.
            return new Int32Collection(this.GetIds());
        }

        // For COM interop
        StringCollection _Templates.GetUris()
        {
            return new StringCollection(this.GetUris());
        }
        #endregion

        /// <summary>
        /// The parameterless constructor starts the base list with a capacity of 50.
        /// </summary>
        public Templates() : base(50) { }

        public Templates(int capacity) : base(capacity) { }

        public Templates(IEnumerable<Template> templates) : base(templates) { }

        /// <summary>
        /// Each TemplateInfo becomes a full Template through the Template(TemplateInfo)
        /// constructor. Select is lazy, so the conversion happens while the base constructor
        /// enumerates the sequence.
        /// </summary>
        public Templates(IEnumerable<TemplateInfo> templates) :
            base(templates.Select(template => new Template(template)))
        { }

        /// <summary>
        /// Overrides the base sort so a plain Sort(sortBy) also orders every nested level. It calls
        /// Sort(sortBy, true), which calls this override again on each ChildTemplates collection,
        /// so the recursion reaches the full depth of the tree.
        /// </summary>
        public override void Sort(SortByMethod sortBy)
        {
            this.Sort(sortBy, true);
        }

        public void Sort(SortByMethod sortBy, bool children)
        {
            base.Sort(sortBy);

            // With children set to false, only this level is reordered and nested collections keep
            // their current order.
            if (children == false) return;

            // Templates whose ChildTemplates is null are skipped. Each non-null child collection
            // is sorted with the same key.
            foreach (Template template in this)
                if (template.ChildTemplates != null)
                    template.ChildTemplates.Sort(sortBy);
        }

        /// <summary>
        /// Comparison used by the base sort, chosen by this.SortBy. String keys compare ordinal and
        /// case-insensitive, so "alpha" and "ALPHA" tie and "Apple" sorts before "banana". Id,
        /// ModelTypeId and ModifiedDate use their own CompareTo.
        /// </summary>
        protected override int Compare(Template x, Template y)
        {
            switch (this.SortBy)
            {
                case SortByMethod.Id:
                    return x.Id.CompareTo(y.Id);
                case SortByMethod.ModelTypeId:
                    return x.ModelTypeId.CompareTo(y.ModelTypeId);
                case SortByMethod.Code:
                    return String.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.Uri:
                    return String.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.CreatedBy:
                    return String.Compare(x.CreatedBy, y.CreatedBy, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.ModifiedOn:
                    return x.ModifiedDate.CompareTo(y.ModifiedDate);
                // Any other SortBy value orders by Name.
                default:
                    return String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Looks up by Code among direct members only, through Find. Nested templates are not
        /// reached, and a miss yields null.
        /// </summary>
        public Template this[string code]
        {
            get { return this.Find(code, SearchType.Code); }
        }

        #region Find Methods

        /// <summary>
        /// Find(int) and Find(string) search direct members only; the FindChild overloads also
        /// search nested templates.
        /// </summary>
        public Template Find(int id)
        {
            return this.Find(id, SearchType.Id);
        }

        public Template Find(string code)
        {
            return this.Find(code, SearchType.Code);
        }

        /// <summary>
        /// Searches direct members only and returns the first match in list order, or null. On the
        /// Type, Code, Name and Uri keys, excludeId skips the template with that Id; the Id key
        /// does not consult it. ignoreCase applies only to the string keys.
        /// </summary>
        public override Template Find(object expression, SearchType findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                // An unlisted findBy is replaced by Id when Information.IsNumeric accepts the
                // expression, and by Code otherwise, and the search runs again. For example, 42
                // searches by Id and "INV" searches by Code.
                default: return this.Find(expression, Information.IsNumeric(expression) ? SearchType.Id : SearchType.Code, excludeId, ignoreCase);
                // Convert.ToInt32 runs inside the predicate, so a non-numeric expression throws on
                // the first member compared. An empty collection returns null without ever
                // converting.
                case SearchType.Id: return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                case SearchType.Type: return this.FirstOrDefault(p => p.ModelTypeId == Convert.ToInt32(expression) && p.Id != excludeId);
                // String.Compare with an ignoreCase flag compares under the current culture,
                // unlike the ordinal comparisons used when sorting.
                case SearchType.Code: return this.FirstOrDefault(p => String.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case SearchType.Name: return this.FirstOrDefault(p => String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case SearchType.Uri: return this.FirstOrDefault(p => String.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
            }
        }

        /// <summary>
        /// The FindChild overloads search the whole tree, not only direct members, and every
        /// ParentId lookup in this class goes through them.
        /// </summary>
        public Template FindChild(int id)
        {
            return this.FindChild(id, SearchType.Id);
        }

        public Template FindChild(string code)
        {
            return this.FindChild(code, SearchType.Code);
        }

        public Template FindChild(object expression, SearchType findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // Starts the recursive search with this collection as the first level.
            return this.FindChild(this, expression, findBy, excludeId, ignoreCase);
        }

        /// <summary>
        /// Depth-first, pre-order search: each template is tested before its own children, and one
        /// sibling's subtree is searched fully before the next sibling. For top-level [A, B] where
        /// a child of A and B share a code, the child of A is returned.
        /// </summary>
        private Template FindChild(Templates parent, object expression, SearchType findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                default:
                    // Unlisted findBy values are resolved to Id or Code by Information.IsNumeric,
                    // as in Find, before the search starts.
                    return this.FindChild(parent, expression, Information.IsNumeric(expression) ? SearchType.Id : SearchType.Code, excludeId, ignoreCase);
                case SearchType.Id:
                    foreach (Template template in parent)
                    {
                        // The Id key does not consult excludeId, as in Find.
                        if (Convert.ToInt32(expression) == template.Id) return template;
                        // The walk descends only when HasChildren is true, so ChildTemplates is
                        // never read for a leaf.
                        if (template.HasChildren == false) continue;
                        Template child = this.FindChild(template.ChildTemplates, expression, findBy, excludeId, ignoreCase);
                        // A null from the subtree means there was no match there, so the loop
                        // moves on to the next sibling; a non-null result ends the whole search at
                        // once.
                        if (child != null) return child;
                    }
                    break;
                case SearchType.Type:
                    foreach (Template template in parent)
                    {
                        if (Convert.ToInt32(expression) == template.ModelTypeId && template.Id != excludeId)
                            return template;

                        if (template.HasChildren == false) continue;
                        Template child = this.FindChild(template.ChildTemplates, expression, findBy, excludeId, ignoreCase);
                        if (child != null) return child;
                    }
                    break;
                case SearchType.Code:
                    foreach (Template template in parent)
                    {
                        if (String.Compare(template.Code, Convert.ToString(expression), ignoreCase) == 0
                            && template.Id != excludeId)
                            return template;

                        if (template.HasChildren == false) continue;
                        Template child = this.FindChild(template.ChildTemplates, expression, findBy, excludeId, ignoreCase);
                        if (child != null) return child;
                    }
                    break;
                case SearchType.Name:
                    foreach (Template template in parent)
                    {
                        if (String.Compare(template.Name, Convert.ToString(expression), ignoreCase) == 0
                            && template.Id != excludeId)
                            return template;

                        if (template.HasChildren == false) continue;
                        Template child = this.FindChild(template.ChildTemplates, expression, findBy, excludeId, ignoreCase);
                        if (child != null) return child;
                    }
                    break;
                case SearchType.Uri:
                    foreach (Template template in parent)
                    {
                        if (String.Compare(template.Uri, Convert.ToString(expression), ignoreCase) == 0
                            && template.Id != excludeId)
                            return template;

                        if (template.HasChildren == false) continue;
                        Template child = this.FindChild(template.ChildTemplates, expression, findBy, excludeId, ignoreCase);
                        if (child != null) return child;
                    }
                    break;
            }

            // Reached when nothing in this level or below it matches, including when parent is
            // empty.
            return null;
        }

        /// <summary>
        /// FindRoot(int) and FindRoot(string) first locate the template anywhere in the tree, then
        /// climb to its top ancestor.
        /// </summary>
        public Template FindRoot(int id)
        {
            return this.FindRoot(this.FindChild(id));
        }

        public Template FindRoot(string code)
        {
            return this.FindRoot(this.FindChild(code));
        }

        /// <summary>
        /// Climbs ParentId links to the template whose ParentId is zero. A null argument, or a
        /// template whose ParentId is already zero, is returned as is.
        /// </summary>
        public Template FindRoot(Template template)
        {
            if (template == null || template.ParentId == 0) return template;

            while ((template = this.FindChild(template.ParentId)) != null && template.ParentId != 0) ;

            // If a parent id on the chain is not found, the loop exits with template set to null,
            // so null is returned. Example: C (ParentId 2) under B (Id 2, ParentId 1) under A (Id
            // 1, ParentId 0) climbs from C to B to A and returns A.
            return template;
        }

        /// <summary>
        /// Lookups by id use the Id key and lookups by name use the Name key. The overloads without
        /// includeViews pass false through to each Template.FindProperty.
        /// </summary>
        public TemplateProperty FindProperty(int id)
        {
            return this.FindProperty(id, SearchType.Id);
        }

        public TemplateProperty FindProperty(int id, bool includeViews)
        {
            return this.FindProperty(id, SearchType.Id, includeViews);
        }

        public TemplateProperty FindProperty(string name)
        {
            return this.FindProperty(name, SearchType.Name);
        }

        public TemplateProperty FindProperty(string name, bool includeViews)
        {
            return this.FindProperty(name, SearchType.Name, includeViews);
        }

        public TemplateProperty FindProperty(object expression, SearchType findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            return this.FindProperty(expression, findBy, false, excludeId, ignoreCase);
        }

        public TemplateProperty FindProperty(object expression, SearchType findBy, bool includeViews, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // Asks each direct member in turn and returns the first non-null property. Because
            // Select is lazy, members after the first hit are never queried. This loop does not
            // iterate nested templates itself.
            return this.Select(tmp => tmp.FindProperty(expression, findBy, includeViews, excludeId, ignoreCase)).FirstOrDefault(tp => tp != null);
        }


        public TemplateView FindView(int id)
        {
            return this.FindView(id, SearchType.Id);
        }

        public TemplateView FindView(string code)
        {
            return this.FindView(code, SearchType.Code);
        }

        public TemplateView FindView(object expression, SearchType findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // The same first-hit search over direct members, asking each Template.FindView.
            return this.Select(tmp => tmp.FindView(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(tv => tv != null);
        }

        #endregion

        #region GetFullPath Methods

        /// <summary>
        /// GetFullPath(int) and GetFullPath(string) resolve the template anywhere in the tree; if
        /// it is not found, the result is an empty string.
        /// </summary>
        public string GetFullPath(int id)
        {
            return this.GetFullPath(this.FindChild(id));
        }

        public string GetFullPath(string code)
        {
            return this.GetFullPath(this.FindChild(code));
        }

        /// <summary>
        /// Builds the path from each template's Name.
        /// </summary>
        public string GetFullPath(Template template)
        {
            return this.GetFullPath(template, tmp => tmp.Name);
        }

        public string GetFullPath(int id, Func<Template, string> predicate)
        {
            return this.GetFullPath(this.FindChild(id), predicate);
        }

        public string GetFullPath(string code, Func<Template, string> predicate)
        {
            return this.GetFullPath(this.FindChild(code), predicate);
        }

        /// <summary>
        /// Builds a backslash-separated path from the top ancestor down to the template, using
        /// predicate to choose the text of each segment. Example: A (ParentId 0), then B under A,
        /// then C under B, with Name as the segment, gives A\B\C.
        /// </summary>
        public string GetFullPath(Template template, Func<Template, string> predicate)
        {
            if (template == null) return String.Empty;

            string path = predicate(template);

            while (template.ParentId != 0)
            {
                template = this.FindChild(template.ParentId);
                // If a parent id cannot be found, the walk stops and returns the path built so
                // far, which then begins at the last ancestor that was found.
                if (template == null) break;

                // Each ancestor is put in front of the path, so the segments end up ordered root
                // first.
                path = predicate(template) + "\\" + path;
            }

            return path;
        }
        #endregion

        #region EnumHierarchy Methods

        /// <summary>
        /// The EnumHierarchy(int) and EnumHierarchy(string) overloads locate the template anywhere
        /// in the tree and do nothing if it is not found.
        /// </summary>
        public void EnumHierarchy(int id, Action<Template> action, bool inclusive)
        {
            this.EnumHierarchy(this.FindChild(id), action, inclusive);
        }

        public void EnumHierarchy(string code, Action<Template> action, bool inclusive)
        {
            this.EnumHierarchy(this.FindChild(code), action, inclusive);
        }

        /// <summary>
        /// Runs action on the template when inclusive is true, then on each ancestor from the
        /// nearest parent up to the one with ParentId zero. The walk stops early if a parent id is
        /// not found, so action then sees only part of the chain.
        /// </summary>
        public void EnumHierarchy(Template template, Action<Template> action, bool inclusive)
        {
            if (template == null) return;

            if (inclusive) action(template);

            while (template.ParentId != 0)
            {
                template = this.FindChild(template.ParentId);
                if (template == null) break;

                action(template);
            }
        }
        #endregion

        #region GetTemplates Methods

        /// <summary>
        /// Retrieves a list of templates that define the specified view
        /// </summary>
        /// <param name="viewId">The view id to match</param>
        /// <returns>A collection of Template objects</returns>
        public IEnumerable<Template> GetTemplates(int viewId)
        {
            // Collects, parent before child, every template in the tree whose Views contains
            // viewId into a new Templates.
            Templates templates = new Templates();

            foreach (Template template in this)
            {
                if (template.HasViews && template.Views.Contains(viewId))
                    templates.Add(template);

                // Children are examined whether or not their parent matched, so a parent and its
                // child can both be in the result.
                if (template.HasChildren)
                    this.GetTemplates(template, viewId, templates);
            }

            return templates;
        }

        /// <summary>
        /// Recursive helper for the same pre-order walk below one template; it appends matches to
        /// the list shared with the caller.
        /// </summary>
        private void GetTemplates(Template template, int viewId, Templates list)
        {
            foreach (Template child in template.ChildTemplates)
            {
                if (child.HasViews && child.Views.Contains(viewId))
                    list.Add(child);

                if (child.HasChildren)
                    GetTemplates(child, viewId, list);
            }
        }
        #endregion

        #region GetViews Methods

        /// <summary>
        /// Resolves the template anywhere in the tree; if it is not found, the sequence is empty.
        /// </summary>
        public IEnumerable<TemplateView> GetViews(int templateId)
        {
            return this.GetViews(this.FindChild(templateId));
        }

        /// <summary>
        /// This is an iterator, so nothing runs, not even the null check, until the result is
        /// enumerated, and each new enumeration walks the chain again. It yields the template's
        /// views, then each ancestor's views, nearest ancestor first.
        /// </summary>
        public IEnumerable<TemplateView> GetViews(Template template)
        {
            if (template == null) yield break;

            // Holds the view ids already yielded. ids.Add returns false for a repeat, so a view
            // that an ancestor shares with a nearer template is yielded once, from the nearer
            // template. Example: child views {5, 7} and parent views {7, 9} yield 5, 7, 9.
            HashSet<int> ids = new HashSet<int>();

            while (template != null)
            {
                foreach (TemplateView view in template.Views.Where(tv => ids.Add(tv.Id)))
                    yield return view;

                // The walk stops at ParentId zero. If the parent lookup returns null, the while
                // condition ends the walk instead.
                if (template.ParentId == 0) break;
                template = this.FindChild(template.ParentId);
            }
        }
        #endregion

        #region Remove Methods

        /// <summary>
        /// Removes the specified template from this collection
        /// </summary>
        /// <param name="id">Id of the template to remove</param>
        public void Remove(int id)
        {
            // Looks up by Id among direct members only, through Find, then passes the result to
            // the Template overload of Remove; a miss passes null.
            this.Remove(this.Find(id));
        }

        /// <summary>
        /// Removes the specified template from this collection
        /// </summary>
        /// <param name="code">Code of the template to remove</param>
        public void Remove(string code)
        {
            // Looks up by Code among direct members only, through Find, then passes the result to
            // the Template overload of Remove; a miss passes null.
            this.Remove(this.Find(code));
        }
        #endregion

        #region Contains Methods

        /// <summary>
        /// Contains tests direct members only, since Find does not descend into child templates.
        /// </summary>
        public bool Contains(int id)
        {
            return (this.Find(id) != null);
        }

        public bool Contains(string code)
        {
            return (this.Find(code) != null);
        }
        #endregion

        #region InheritsTemplate Methods

        /// <summary>
        /// Resolves the possible descendant anywhere in the tree; if it is not found, the result is
        /// false.
        /// </summary>
        public bool InheritsTemplate(int id, int templateId)
        {
            return this.InheritsTemplate(id, this.FindChild(templateId));
        }

        public bool InheritsTemplate(string code, int templateId)
        {
            return this.InheritsTemplate(code, this.FindChild(templateId));
        }

        /// <summary>
        /// True when an ancestor of template, not template itself, has the given Id. The walk
        /// starts from the parent and continues until FindChild finds no template for the current
        /// ParentId. Example: for C (Id 3) under B (Id 2) under A (Id 1), InheritsTemplate(1, C) is
        /// true and InheritsTemplate(3, C) is false.
        /// </summary>
        public bool InheritsTemplate(int id, Template template)
        {
            if (template == null) return false;

            while ((template = this.FindChild(template.ParentId)) != null)
                if (template.Id == id)
                    return true;

            return false;
        }

        /// <summary>
        /// The same ancestor walk, matching Code ordinal and case-insensitive, so "inv" matches a
        /// parent coded "INV".
        /// </summary>
        public bool InheritsTemplate(string code, Template template)
        {
            if (template == null) return false;

            while ((template = this.FindChild(template.ParentId)) != null)
                if (String.Compare(template.Code, code, StringComparison.OrdinalIgnoreCase) == 0)
                    return true;

            return false;
        }
        #endregion
        #region InheritsView Methods

        /// <summary>
        /// InheritsView(int) and InheritsView(string) resolve the template anywhere in the tree and
        /// return false when it is not found.
        /// </summary>
        public bool InheritsView(int viewId, int templateId)
        {
            return this.InheritsView(viewId, this.FindChild(templateId));
        }

        public bool InheritsView(string viewCode, int templateId)
        {
            return this.InheritsView(viewCode, this.FindChild(templateId));
        }

        /// <summary>
        /// Unlike InheritsTemplate, this checks the template itself first and then each ancestor,
        /// so a view defined directly on the template counts. A null template returns false, and a
        /// parent id that does not resolve ends the walk.
        /// </summary>
        public bool InheritsView(int viewId, Template template)
        {
            while (template != null)
            {
                if (template.Views.Contains(viewId))
                    return true;

                template = this.FindChild(template.ParentId);
            }

            return false;
        }

        /// <summary>
        /// The same self-then-ancestors walk, matching the view by code through Views.Contains.
        /// </summary>
        public bool InheritsView(string viewCode, Template template)
        {
            while (template != null)
            {
                if (template.Views.Contains(viewCode))
                    return true;

                template = this.FindChild(template.ParentId);
            }

            return false;
        }
        #endregion
        #region GetProperties Methods

        /// <summary>
        /// Overloads that omit includeViews or includeChildren fill them in with true.
        /// </summary>
        public TemplateProperties GetProperties(BaseType baseType)
        {
            return this.GetProperties(baseType, true);
        }

        public TemplateProperties GetProperties(BaseType baseType, bool includeViews)
        {
            return GetProperties(baseType, includeViews, true);
        }

        /// <summary>
        /// Merges properties of the given BaseType for every template in the tree, in the order
        /// ToTemplateInfos produces, each together with its ancestor chain. Because ancestors are
        /// shared, later walks mostly meet names that are already present and skip them.
        /// </summary>
        public TemplateProperties GetProperties(BaseType baseType, bool includeViews, bool includeChildren)
        {
            TemplateProperties tp = new TemplateProperties();

            // ToTemplateInfos returns cloned info objects, so each Id is turned back into the live
            // Template with FindChild before its properties are read.
            foreach (TemplateInfo ti in this.ToTemplateInfos())
                this.GetProperties(this.FindChild(ti.Id), baseType, includeViews, includeChildren, ref tp);

            return tp;
        }

        public TemplateProperties GetProperties(int templateId, BaseType baseType)
        {
            return this.GetProperties(templateId, baseType, true);
        }

        public TemplateProperties GetProperties(int templateId, BaseType baseType, bool includeViews)
        {
            return this.GetProperties(templateId, baseType, includeViews, true);
        }

        public TemplateProperties GetProperties(int templateId, BaseType baseType, bool includeViews, bool includeChildren)
        {
            // A templateId that is not found gives null, which the walker treats as an empty
            // chain, so the result is an empty collection.
            return this.GetProperties(this.FindChild(templateId), baseType, includeViews, includeChildren);
        }

        public TemplateProperties GetProperties(Template template, BaseType baseType)
        {
            return this.GetProperties(template, baseType, true);
        }

        public TemplateProperties GetProperties(Template template, BaseType baseType, bool includeViews)
        {
            return this.GetProperties(template, baseType, includeViews, true);
        }

        public TemplateProperties GetProperties(Template template, BaseType baseType, bool includeViews, bool includeChildren)
        {
            TemplateProperties properties = new TemplateProperties();
            // Creates the result collection and lets the private walker fill it.
            this.GetProperties(template, baseType, includeViews, includeChildren, ref properties);
            return properties;
        }

        public TemplateProperties GetProperties()
        {
            return this.GetProperties(true, true);
        }

        public TemplateProperties GetProperties(bool includeViews)
        {
            return this.GetProperties(includeViews, true);
        }

        /// <summary>
        /// Gathers properties from every template in the tree without walking ancestors. A HashSet
        /// using OrdinalIgnoreCase keeps only the first property for each name, so "Title" met
        /// after "title" is dropped.
        /// </summary>
        public TemplateProperties GetProperties(bool includeViews, bool includeChildren)
        {
            HashSet<String> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            TemplateProperties properties = new TemplateProperties();

            foreach (TemplateInfo ti in this.ToTemplateInfos())
            {
                Template template = this.FindChild(ti.Id);
                // Skipped if the id no longer resolves to a template.
                if (template == null) continue;

                if (template.HasProperties)
                    foreach (TemplateProperty tp in template.GetProperties(includeChildren))
                        if (names.Add(tp.Name)) properties.Add(tp);

                // View properties are added after the template's own, so on a name clash the
                // template's own property is the one kept.
                if (includeViews != false && template.HasViews)
                    foreach (TemplateView tv in template.Views)
                        foreach (TemplateProperty tp in tv.GetProperties())
                            if (names.Add(tp.Name)) properties.Add(tp);
            }

            return properties;
        }

        /// <summary>
        /// Walks from template up through its ancestors, adding properties of the given BaseType
        /// from the template and then from its views. A name that properties.Find already finds is
        /// skipped, so the nearest level wins, and within a level the template's own property beats
        /// a view's.
        /// </summary>
        private void GetProperties(Template template, BaseType baseType, bool includeViews, bool includeChildren, ref TemplateProperties properties)
        {
            while (template != null)
            {
                if (template.HasProperties)
                    foreach (TemplateProperty property in template.GetProperties(baseType, includeChildren))
                        if (properties.Find(property.Name) == null) properties.Add(property);

                if (includeViews && template.HasViews)
                    foreach (TemplateView view in template.Views)
                        foreach (TemplateProperty property in view.GetProperties(baseType))
                            if (properties.Find(property.Name) == null) properties.Add(property);

                // A ParentId of zero or below ends the walk; a parent id that does not resolve
                // ends it through the while condition.
                if (template.ParentId <= 0) break;
                template = this.FindChild(template.ParentId);
            }
        }

        public TemplateProperties GetProperties(BaseTypeAttribute attributes)
        {
            return this.GetProperties(attributes, true);
        }

        public TemplateProperties GetProperties(BaseTypeAttribute attributes, bool includeViews)
        {
            return GetProperties(attributes, includeViews, true);
        }

        /// <summary>
        /// The same whole-tree merge as the BaseType version, filtered by BaseTypeAttribute
        /// instead.
        /// </summary>
        public TemplateProperties GetProperties(BaseTypeAttribute attributes, bool includeViews, bool includeChildren)
        {
            TemplateProperties tp = new TemplateProperties();

            foreach (TemplateInfo ti in this.ToTemplateInfos())
                this.GetProperties(this.FindChild(ti.Id), attributes, includeViews, includeChildren, ref tp);

            return tp;
        }

        public TemplateProperties GetProperties(int templateId, BaseTypeAttribute attributes)
        {
            return this.GetProperties(templateId, attributes, true);
        }

        public TemplateProperties GetProperties(int templateId, BaseTypeAttribute attributes, bool includeViews)
        {
            return this.GetProperties(templateId, attributes, includeViews, true);
        }

        public TemplateProperties GetProperties(int templateId, BaseTypeAttribute attributes, bool includeViews, bool includeChildren)
        {
            return this.GetProperties(this.FindChild(templateId), attributes, includeViews, includeChildren);
        }

        public TemplateProperties GetProperties(Template template, BaseTypeAttribute attributes)
        {
            return this.GetProperties(template, attributes, true);
        }

        public TemplateProperties GetProperties(Template template, BaseTypeAttribute attributes, bool includeViews)
        {
            return this.GetProperties(template, attributes, includeViews, true);
        }

        public TemplateProperties GetProperties(Template template, BaseTypeAttribute attributes, bool includeViews, bool includeChildren)
        {
            TemplateProperties properties = new TemplateProperties();
            this.GetProperties(template, attributes, includeViews, includeChildren, ref properties);
            return properties;
        }

        /// <summary>
        /// The same ancestor walk and first-name-wins rule as the BaseType walker, with
        /// BaseTypeAttribute passed to the template and view filters.
        /// </summary>
        private void GetProperties(Template template, BaseTypeAttribute attributes, bool includeViews, bool includeChildren, ref TemplateProperties properties)
        {
            while (template != null)
            {
                if (template.HasProperties)
                    foreach (TemplateProperty property in template.GetProperties(attributes, includeChildren))
                        if (properties.Find(property.Name) == null) properties.Add(property);

                if (includeViews && template.HasViews)
                    foreach (TemplateView view in template.Views)
                        foreach (TemplateProperty property in view.GetProperties(attributes))
                            if (properties.Find(property.Name) == null) properties.Add(property);

                if (template.ParentId <= 0) break;
                template = this.FindChild(template.ParentId);
            }
        }

        public IEnumerable<TemplateProperty> GetVersioningProperties(int templateId)
        {
            return this.GetVersioningProperties(templateId, true);
        }

        public IEnumerable<TemplateProperty> GetVersioningProperties(int templateId, bool includeViews)
        {
            // Starts from the distinct inherited set, with views unless includeViews is false,
            // then applies TemplateProperties.GetVersioningProperties. A templateId that is not
            // found starts from an empty set.
            return this.GetDistinctProperties(this.FindChild(templateId), includeViews).GetVersioningProperties();
        }
        #endregion

        #region ToModelProperties Methods

        public ModelPropertyValues ToModelProperties(int templateId)
        {
            return this.ToModelProperties(this.FindChild(templateId));
        }

        /// <summary>
        /// A null template gives an empty ModelPropertyValues. Otherwise the distinct inherited
        /// properties, views included, are converted.
        /// </summary>
        public ModelPropertyValues ToModelProperties(Template template)
        {
            if (template == null)
                return new ModelPropertyValues();

            return this.GetDistinctProperties(template).ToModelProperties();
        }
        #endregion

        /// <summary>
        /// Sorts the properties of each direct member of this collection.
        /// </summary>
        public void SortProperties(SortByMethod sortBy)
        {
            foreach (Template template in this)
                template.SortProperties(sortBy);
        }

        /// <summary>
        /// Looks only at the given template's own FindProperty, not its ancestors, and returns an
        /// empty StructureDefinition when the property is not found. The template itself must not
        /// be null, since FindProperty is called on it directly.
        /// </summary>
        public StructureDefinition GetStructureDefinition(Template template, string propertyName)
        {
            var property = template.FindProperty(propertyName);
            return property?.ToStructureDefinition() ?? new StructureDefinition();
        }

        /// <summary>
        /// Resolves the template anywhere in the tree; a missing template and a missing property
        /// both give an empty StructureDefinition.
        /// </summary>
        public StructureDefinition GetStructureDefinition(int templateId, string propertyName)
        {
            Template template = this.FindChild(templateId);
            return template?.GetStructureDefinition(propertyName) ?? new StructureDefinition();
        }

        /// <summary>
        /// Parses the uri with TemplateUri, locates the template by the parsed Code anywhere in the
        /// tree, then reads the structure of the parsed PropertyName.
        /// </summary>
        public StructureDefinition GetStructureDefinition(string uri)
        {
            TemplateUri templateUri = new TemplateUri(uri);
            Template template = this.FindChild(templateUri.Code);
            return template?.GetStructureDefinition(templateUri.PropertyName) ?? new StructureDefinition();
        }

        #region IsPropertyDefined Methods

        /// <summary>
        /// IsPropertyDefined overloads that omit includeViews or includeChildren fill them in with
        /// true.
        /// </summary>
        public bool IsPropertyDefined(int templateId, string name)
        {
            return this.IsPropertyDefined(templateId, name, true);
        }

        public bool IsPropertyDefined(int templateId, string name, bool includeViews)
        {
            return this.IsPropertyDefined(templateId, name, includeViews, true);
        }

        public bool IsPropertyDefined(int templateId, string name, bool includeViews, bool includeChildren)
        {
            return this.IsPropertyDefined(this.FindChild(templateId), name, includeViews, includeChildren);
        }

        public bool IsPropertyDefined(Template template, string name)
        {
            return this.IsPropertyDefined(template, name, true);
        }

        public bool IsPropertyDefined(Template template, string name, bool includeViews)
        {
            return this.IsPropertyDefined(template, name, includeViews, true);
        }

        /// <summary>
        /// Checks the template's own properties, then its views when includeViews is set, then
        /// recurses into the parent while ParentId is positive; the first hit returns true. A
        /// parent id that is not found makes the recursive call return false.
        /// </summary>
        public bool IsPropertyDefined(Template template, string name, bool includeViews, bool includeChildren)
        {
            if (template == null) return false;

            if (template.IsPropertyDefined(name, includeChildren)) return true;
            if (includeViews && template.HasViews && template.Views.Any(view => view.IsPropertyDefined(name))) return true;

            return template.ParentId > 0 ? this.IsPropertyDefined(this.FindChild(template.ParentId), name, includeViews, includeChildren) : false;
        }

        public bool IsPropertyDefined(int templateId, string name, int dataTypeId)
        {
            return this.IsPropertyDefined(templateId, name, dataTypeId, true);
        }

        public bool IsPropertyDefined(int templateId, string name, int dataTypeId, bool includeViews)
        {
            return this.IsPropertyDefined(templateId, name, dataTypeId, includeViews, true);
        }

        public bool IsPropertyDefined(int templateId, string name, int dataTypeId, bool includeViews, bool includeChildren)
        {
            return this.IsPropertyDefined(this.FindChild(templateId), name, dataTypeId, includeViews, includeChildren);
        }

        public bool IsPropertyDefined(Template template, string name, int dataTypeId)
        {
            return this.IsPropertyDefined(template, name, dataTypeId, true);
        }

        public bool IsPropertyDefined(Template template, string name, int dataTypeId, bool includeViews)
        {
            return this.IsPropertyDefined(template, name, dataTypeId, includeViews, true);
        }

        /// <summary>
        /// The same self, views, then parent check, with dataTypeId also passed to each property
        /// test.
        /// </summary>
        public bool IsPropertyDefined(Template template, string name, int dataTypeId, bool includeViews, bool includeChildren)
        {
            if (template == null) return false;

            if (template.IsPropertyDefined(name, dataTypeId, includeChildren)) return true;
            if (includeViews && template.HasViews && template.Views.Any(view => view.IsPropertyDefined(name, dataTypeId))) return true;

            return template.ParentId > 0 ? this.IsPropertyDefined(this.FindChild(template.ParentId), name, dataTypeId, includeViews, includeChildren) : false;
        }

        public bool IsPropertyDefined(int templateId, string name, BaseType baseType)
        {
            return this.IsPropertyDefined(templateId, name, baseType, true);
        }

        public bool IsPropertyDefined(int templateId, string name, BaseType baseType, bool includeViews)
        {
            return this.IsPropertyDefined(templateId, name, baseType, includeViews, true);
        }

        public bool IsPropertyDefined(int templateId, string name, BaseType baseType, bool includeViews, bool includeChildren)
        {
            return this.IsPropertyDefined(this.FindChild(templateId), name, baseType, includeViews, includeChildren);
        }

        public bool IsPropertyDefined(Template template, string name, BaseType baseType)
        {
            return this.IsPropertyDefined(template, name, baseType, true);
        }

        public bool IsPropertyDefined(Template template, string name, BaseType baseType, bool includeViews)
        {
            return this.IsPropertyDefined(template, name, baseType, includeViews, true);
        }

        /// <summary>
        /// The same chain check, with baseType passed to the template and view tests.
        /// </summary>
        public bool IsPropertyDefined(Template template, string name, BaseType baseType, bool includeViews, bool includeChildren)
        {
            if (template == null) return false;

            if (template.IsPropertyDefined(name, baseType, includeChildren)) return true;
            if (includeViews && template.HasViews && template.Views.Any(view => view.IsPropertyDefined(name, baseType))) return true;

            return template.ParentId > 0 ? this.IsPropertyDefined(this.FindChild(template.ParentId), name, baseType, includeViews, includeChildren) : false;
        }

        public bool IsPropertyDefined(int templateId, string name, BaseTypeAttribute attributes)
        {
            return this.IsPropertyDefined(templateId, name, attributes, true);
        }

        public bool IsPropertyDefined(int templateId, string name, BaseTypeAttribute attributes, bool includeViews)
        {
            return this.IsPropertyDefined(templateId, name, attributes, includeViews, true);
        }

        public bool IsPropertyDefined(int templateId, string name, BaseTypeAttribute attributes, bool includeViews, bool includeChildren)
        {
            return this.IsPropertyDefined(this.FindChild(templateId), name, attributes, includeViews, includeChildren);
        }

        public bool IsPropertyDefined(Template template, string name, BaseTypeAttribute attributes)
        {
            return this.IsPropertyDefined(template, name, attributes, true);
        }

        public bool IsPropertyDefined(Template template, string name, BaseTypeAttribute attributes, bool includeViews)
        {
            return this.IsPropertyDefined(template, name, attributes, includeViews, true);
        }

        /// <summary>
        /// The same chain check, with the BaseTypeAttribute value passed to the template and view
        /// tests.
        /// </summary>
        public bool IsPropertyDefined(Template template, string name, BaseTypeAttribute attributes, bool includeViews, bool includeChildren)
        {
            if (template == null) return false;

            if (template.IsPropertyDefined(name, attributes, includeChildren)) return true;
            if (includeViews && template.HasViews && template.Views.Any(view => view.IsPropertyDefined(name, attributes))) return true;

            return template.ParentId > 0 ? this.IsPropertyDefined(this.FindChild(template.ParentId), name, attributes, includeViews, includeChildren) : false;
        }
        #endregion

        #region SyncBaseTypes Methods

        public void SyncBaseTypes(IEnumerable<DataType> types)
        {
            // The types are turned into an array once, so every direct member receives the same
            // array. An empty input returns without calling any template.
            DataType[] dts = types.AsArray();

            if (dts.Length == 0) return;
            this.ForEach(p => p.SyncBaseTypes(dts));
        }
        #endregion
        #region GetDistinctProperties Methods

        public TemplateProperties GetDistinctProperties(int templateId)
        {
            return this.GetDistinctProperties(templateId, true);
        }

        public TemplateProperties GetDistinctProperties(int templateId, bool includeViews)
        {
            // A templateId that is not found yields an empty collection.
            return this.GetDistinctProperties(this.FindChild(templateId), includeViews);
        }

        public TemplateProperties GetDistinctProperties(Template template)
        {
            return this.GetDistinctProperties(template, true);
        }

        public TemplateProperties GetDistinctProperties(Template template, bool includeViews)
        {
            TemplateProperties properties = new TemplateProperties();
            this.GetDistinctProperties(template, includeViews, ref properties);
            return properties;
        }

        /// <summary>
        /// Unlike the other collectors, this walk applies no filter. It takes every entry of
        /// template.Properties and of each view's Properties, nearest level first, keeping the
        /// first property for each name as properties.Find decides.
        /// </summary>
        private void GetDistinctProperties(Template template, bool includeViews, ref TemplateProperties properties)
        {
            while (template != null)
            {
                if (template.HasProperties)
                    foreach (TemplateProperty property in template.Properties)
                        if (properties.Find(property.Name) == null) properties.Add(property);

                if (includeViews && template.HasViews)
                    foreach (TemplateView view in template.Views)
                        foreach (TemplateProperty property in view.Properties)
                            if (properties.Find(property.Name) == null) properties.Add(property);

                if (template.ParentId <= 0) break;
                template = this.FindChild(template.ParentId);
            }
        }
        #endregion
        #region GetBrowsableProperties Methods

        public TemplateProperties GetBrowsableProperties()
        {
            return this.GetBrowsableProperties(true);
        }

        public TemplateProperties GetBrowsableProperties(bool includeViews)
        {
            return GetBrowsableProperties(includeViews, true);
        }

        /// <summary>
        /// The same whole-tree merge as GetProperties(BaseType), keeping only what
        /// Template.GetBrowsableProperties and TemplateView.GetBrowsableProperties return.
        /// </summary>
        public TemplateProperties GetBrowsableProperties(bool includeViews, bool includeChildren)
        {
            TemplateProperties tp = new TemplateProperties();

            foreach (TemplateInfo ti in this.ToTemplateInfos())
                this.GetBrowsableProperties(this.FindChild(ti.Id), includeViews, includeChildren, ref tp);

            return tp;
        }

        public TemplateProperties GetBrowsableProperties(int templateId)
        {
            return this.GetBrowsableProperties(templateId, true);
        }

        public TemplateProperties GetBrowsableProperties(int templateId, bool includeViews)
        {
            return this.GetBrowsableProperties(templateId, includeViews, true);
        }

        public TemplateProperties GetBrowsableProperties(int templateId, bool includeViews, bool includeChildren)
        {
            return this.GetBrowsableProperties(this.FindChild(templateId), includeViews, includeChildren);
        }

        public TemplateProperties GetBrowsableProperties(Template template)
        {
            return this.GetBrowsableProperties(template, true);
        }

        public TemplateProperties GetBrowsableProperties(Template template, bool includeViews)
        {
            return this.GetBrowsableProperties(template, includeViews, true);
        }

        public TemplateProperties GetBrowsableProperties(Template template, bool includeViews, bool includeChildren)
        {
            TemplateProperties properties = new TemplateProperties();
            this.GetBrowsableProperties(template, includeViews, includeChildren, ref properties);
            return properties;
        }

        /// <summary>
        /// Ancestor walk for browsable properties. On a name clash the nearer level is kept, and
        /// within a level the template's own property is kept over a view's.
        /// </summary>
        private void GetBrowsableProperties(Template template, bool includeViews, bool includeChildren, ref TemplateProperties properties)
        {
            while (template != null)
            {
                if (template.HasProperties)
                    foreach (TemplateProperty property in template.GetBrowsableProperties(includeChildren))
                        if (properties.Find(property.Name) == null) properties.Add(property);

                if (includeViews && template.HasViews)
                    foreach (TemplateView view in template.Views)
                        foreach (TemplateProperty property in view.GetBrowsableProperties())
                            if (properties.Find(property.Name) == null) properties.Add(property);

                if (template.ParentId <= 0) break;
                template = this.FindChild(template.ParentId);
            }
        }
        #endregion
        #region GetFilterableProperties Methods

        public TemplateProperties GetFilterableProperties()
        {
            return this.GetFilterableProperties(true);
        }

        public TemplateProperties GetFilterableProperties(bool includeViews)
        {
            return this.GetFilterableProperties(includeViews, true);
        }

        /// <summary>
        /// The same whole-tree merge, keeping only what the Template and TemplateView
        /// filterable-property calls return.
        /// </summary>
        public TemplateProperties GetFilterableProperties(bool includeViews, bool includeChildren)
        {
            TemplateProperties tp = new TemplateProperties();

            foreach (TemplateInfo ti in this.ToTemplateInfos())
                this.GetFilterableProperties(this.FindChild(ti.Id), includeViews, includeChildren, ref tp);

            return tp;
        }

        public TemplateProperties GetFilterableProperties(int templateId)
        {
            return this.GetFilterableProperties(templateId, true);
        }

        public TemplateProperties GetFilterableProperties(int templateId, bool includeViews)
        {
            return this.GetFilterableProperties(templateId, includeViews, true);
        }

        public TemplateProperties GetFilterableProperties(int templateId, bool includeViews, bool includeChildren)
        {
            return this.GetFilterableProperties(this.FindChild(templateId), includeViews, includeChildren);
        }

        public TemplateProperties GetFilterableProperties(Template template)
        {
            return this.GetFilterableProperties(template, true);
        }

        public TemplateProperties GetFilterableProperties(Template template, bool includeViews)
        {
            return this.GetFilterableProperties(template, includeViews, true);
        }

        public TemplateProperties GetFilterableProperties(Template template, bool includeViews, bool includeChildren)
        {
            TemplateProperties properties = new TemplateProperties();
            this.GetFilterableProperties(template, includeViews, includeChildren, ref properties);
            return properties;
        }

        private void GetFilterableProperties(Template template, bool includeViews, bool includeChildren, ref TemplateProperties properties)
        {
            while (template != null)
            {
                // Tests Properties and Views for null and count directly instead of through
                // HasProperties and HasViews. A null collection is skipped and never enumerated.
                if (template.Properties != null && template.Properties.Count > 0)
                    foreach (TemplateProperty property in template.GetFilterableProperties(includeChildren))
                        if (properties.Find(property.Name) == null) properties.Add(property);

                if (includeViews && template.Views != null && template.Views.Count > 0)
                    foreach (TemplateView view in template.Views)
                        foreach (TemplateProperty property in view.GetFilterableProperties())
                            if (properties.Find(property.Name) == null) properties.Add(property);

                if (template.ParentId <= 0) break;
                template = this.FindChild(template.ParentId);
            }
        }
        #endregion
        #region GetStaticProperties Methods

        public TemplateProperties GetStaticProperties()
        {
            return this.GetStaticProperties(true);
        }

        public TemplateProperties GetStaticProperties(bool includeViews)
        {
            return this.GetStaticProperties(includeViews, true);
        }

        /// <summary>
        /// Iterates only the direct members of this collection, each with its ancestor chain, while
        /// the browsable and filterable versions walk every template in the flattened tree.
        /// </summary>
        public TemplateProperties GetStaticProperties(bool includeViews, bool includeChildren)
        {
            TemplateProperties tp = new TemplateProperties();

            foreach (Template template in this)
                this.GetStaticProperties(template, includeViews, includeChildren, ref tp);

            return tp;
        }

        public TemplateProperties GetStaticProperties(int templateId)
        {
            return this.GetStaticProperties(templateId, true);
        }

        public TemplateProperties GetStaticProperties(int templateId, bool includeViews)
        {
            return this.GetStaticProperties(templateId, includeViews, true);
        }

        public TemplateProperties GetStaticProperties(int templateId, bool includeViews, bool includeChildren)
        {
            return this.GetStaticProperties(this.FindChild(templateId), includeViews, includeChildren);
        }

        public TemplateProperties GetStaticProperties(Template template)
        {
            return this.GetStaticProperties(template, true);
        }

        public TemplateProperties GetStaticProperties(Template template, bool includeViews)
        {
            return this.GetStaticProperties(template, includeViews, true);
        }

        public TemplateProperties GetStaticProperties(Template template, bool includeViews, bool includeChildren)
        {
            TemplateProperties properties = new TemplateProperties();
            this.GetStaticProperties(template, includeViews, includeChildren, ref properties);
            return properties;
        }

        /// <summary>
        /// Ancestor walk for static properties, with the same first-name-wins rule as the other
        /// walkers.
        /// </summary>
        private void GetStaticProperties(Template template, bool includeViews, bool includeChildren, ref TemplateProperties properties)
        {
            while (template != null)
            {
                if (template.HasProperties)
                    foreach (TemplateProperty property in template.GetStaticProperties(includeChildren))
                        if (properties.Find(property.Name) == null) properties.Add(property);

                if (includeViews && template.HasViews)
                    foreach (TemplateView view in template.Views)
                        foreach (TemplateProperty property in view.GetStaticProperties())
                            if (properties.Find(property.Name) == null) properties.Add(property);

                if (template.ParentId <= 0) break;
                template = this.FindChild(template.ParentId);
            }
        }
        #endregion

        public override Templates Clone()
        {
            // Builds a new collection from Clone(true) of each direct member; what that flag
            // copies is decided by Template.Clone.
            return new Templates(this.Select(p => p.Clone(true)));
        }

        #region Overloaded lookup functions.

        /// <summary>
        /// The name, code and display-name lookups search the whole tree and return an empty string
        /// when nothing matches.
        /// </summary>
        public string GetName(int id)
        {
            Template template = this.FindChild(id);
            return template?.Name ?? String.Empty;
        }

        public string GetName(string code)
        {
            Template template = this.FindChild(code);
            return template?.Name ?? String.Empty;
        }

        public string GetCode(int id)
        {
            Template template = this.FindChild(id);
            return template?.Code ?? String.Empty;
        }

        public string GetCode(string name)
        {
            // Searches by Name, not Code, and returns that template's Code.
            Template template = this.FindChild(name, SearchType.Name);
            return template?.Code ?? String.Empty;
        }

        public string GetDisplayName(int id)
        {
            Template template = this.FindChild(id);
            return template?.DisplayName ?? String.Empty;
        }

        public string GetDisplayName(string code)
        {
            Template template = this.FindChild(code);
            return template?.DisplayName ?? String.Empty;
        }

        public string GetDisplayName(object expression, SearchType findBy, string @default = "")
        {
            Template template = this.FindChild(expression, findBy);
            return template?.DisplayName ?? @default;
        }

        public int GetId(string name, bool ignoreCase = true)
        {
            // Searches by Name anywhere in the tree and returns 0 when nothing matches. ignoreCase
            // is passed by name so that excludeId keeps its default.
            Template template = this.FindChild(name, SearchType.Name, ignoreCase: ignoreCase);
            return template != null ? template.Id : 0;
        }

        public int GetId(object expression, SearchType findBy, bool ignoreCase = true)
        {
            // Passes -1 as excludeId, so on the Type, Code, Name and Uri keys a template with Id
            // -1 is never matched. Returns 0 when nothing matches.
            Template template = this.FindChild(expression, findBy, -1, ignoreCase);
            return template != null ? template.Id : 0;
        }
        #endregion

        public virtual void ResetIds()
        {
            // Calls ResetIds on each direct member. The method is virtual, so a derived collection
            // can override it.
            this.ForEach(p => p.ResetIds());
        }

        #region ToTemplateInfos Methods
        /// <summary>
        /// Flattens the tree into TemplateInfo clones, parents before their children, then calls
        /// TemplateInfos.Sort, so the final order is set by that sort and not by the tree.
        /// </summary>
        public TemplateInfos ToTemplateInfos()
        {
            TemplateInfos infos = new TemplateInfos();
            this.PopulateTemplateInfos(ref infos);
            infos.Sort();
            return infos;
        }

        /// <summary>
        /// Recursive helper that appends one cloned info for each template and then descends into
        /// its children, sharing one infos list through the whole recursion.
        /// </summary>
        internal void PopulateTemplateInfos(ref TemplateInfos infos)
        {
            foreach (Template template in this)
            {
                // The cast gives the TemplateInfo form of the template, and the list stores the
                // result of Clone rather than the template itself.
                infos.Add(((TemplateInfo)template).Clone());

                if (template.HasChildren)
                    template.ChildTemplates.PopulateTemplateInfos(ref infos);
            }
        }

        public TemplateInfos ToTemplateInfos(int viewId)
        {
            TemplateInfos infos = new TemplateInfos();
            this.PopulateTemplateInfos(ref infos, viewId);
            infos.Sort();
            return infos;
        }

        /// <summary>
        /// Adds only templates whose Views contains viewId, testing every level. A matching parent
        /// does not pull in its children; each child is tested on its own.
        /// </summary>
        internal void PopulateTemplateInfos(ref TemplateInfos infos, int viewId)
        {
            foreach (Template template in this)
            {
                if (template.HasViews && template.Views.Contains(viewId))
                    infos.Add(((TemplateInfo)template).Clone());

                if (template.HasChildren)
                    template.ChildTemplates.PopulateTemplateInfos(ref infos, viewId);
            }
        }

        public TemplateInfos ToTemplateInfos(string viewCode)
        {
            TemplateInfos infos = new TemplateInfos();
            this.PopulateTemplateInfos(ref infos, viewCode);
            infos.Sort();
            return infos;
        }

        /// <summary>
        /// The code variant works differently. Once a template has the view, it and all of its
        /// descendants are added without further view checks. Only templates without the view are
        /// searched deeper.
        /// </summary>
        internal void PopulateTemplateInfos(ref TemplateInfos infos, string viewCode)
        {
            foreach (Template template in this)
            {
                if (template.HasViews && template.Views.Contains(viewCode))
                {
                    infos.Add(((TemplateInfo)template).Clone());
                    // ToTemplateInfos sorts this sublist before it is appended, and the outer
                    // ToTemplateInfos(string) sorts the whole list again afterwards.
                    infos.AddRange(template.ChildTemplates.ToTemplateInfos());
                }
                else if (template.HasChildren)
                    template.ChildTemplates.PopulateTemplateInfos(ref infos, viewCode);
            }
        }
        #endregion

        public void EnforceRelations()
        {
            // Calls EnforceRelations on each direct member.
            this.ForEach(p => p.EnforceRelations());
        }

        static public void EnforceRelations(IEnumerable<Template> templates)
        {
            // The static form applies the same call to any sequence of templates, not only to a
            // Templates collection.
            templates.ForEach(p => p.EnforceRelations());
        }

        static public void EnforceRankings(IEnumerable<Template> templates)
        {
            // Reorders each template's properties by SortByMethod.Ranking.
            templates.ForEach(p => p.SortProperties(SortByMethod.Ranking));
        }


    }
}

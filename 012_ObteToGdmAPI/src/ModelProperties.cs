using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
    {
    /// <summary>
    /// COM clients see this collection only through _ModelProperties. Its members are implemented
    /// explicitly.
    /// </summary>
    [Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("17DBF5FE-AD6C-4814-90D7-C5851EBCCAA6"), ComDefaultInterface(typeof(_ModelProperties))]
    public class ModelProperties : Entities<ModelProperties, ModelProperty>, _ModelProperties
        {
        #region Interface _ModelProperties
        IEnumerator _ModelProperties.GetEnumerator() => GetEnumerator();
        void _ModelProperties.FromArray(ref ModelProperty[] properties) => base.FromArray(properties);
        void _ModelProperties.AddRange(ModelProperties properties) => base.AddRange(properties);
        void _ModelProperties.InsertRange(int index, ModelProperties properties) => base.InsertRange(index, properties);
        ModelProperties _ModelProperties.GetRange(int index, int count) => new ModelProperties(base.GetRange(index, count));
        Int32Collection _ModelProperties.GetIds() => new Int32Collection(this.GetIds());
        StringCollection _ModelProperties.GetUris() => new StringCollection(this.GetUris());
        #endregion

        /// <summary>
        /// The default sort is by ModelName and ignores case. ModelName or ModelUri is null when an
        /// entry has no model, and string.Compare orders nulls first.
        /// </summary>
        protected override int Compare(ModelProperty x, ModelProperty y)
            {
            switch(this.SortBy)
                {
                case SortByMethod.Id: return x.Id.CompareTo(y.Id);
                // Reading Template on an entry without one creates an empty TemplateInfo, so the
                // sort itself can add templates to entries.
                case SortByMethod.Template: return x.Template.Id.CompareTo(y.Template.Id);
                case SortByMethod.Uri: return string.Compare(x.ModelUri, y.ModelUri, StringComparison.OrdinalIgnoreCase);
                default: return string.Compare(x.ModelName, y.ModelName, StringComparison.OrdinalIgnoreCase);
                }
            }

        /// <summary>
        /// Searches the collection for a property or model with the specified 'id'.
        /// </summary>
        /// <param name="id">The identifier to search for.</param>
        /// <returns> Returns the first <see cref="ModelProperty"/> object that matches the specified identifier
        /// otherwise returns null.
        /// </returns>
        public ModelProperty Find(int id) => this.Find(id, FindByMethod.Id);

        /// <summary>
        /// Searches the collection for a property or model with the specified 'uri'.
        /// </summary>
        /// <param name="uri">The uri to search for.</param>
        /// <returns> Returns the first <see cref="ModelProperty"/> object that matches the specified uri
        /// otherwise returns null.
        /// </returns>
        public ModelProperty Find(ModelUri uri) => this.Find(uri.GetUri(), FindByMethod.Uri);

        /// <summary>
        /// Returns a reference to the first <see cref="ModelProperty"/> that matches the conditions defined by 
        /// 'expression', 'findBy' and 'excludeId'.
        /// </summary>
        /// <param name="expression"> An expression to use when searching for a <see cref="ModelProperty"/> object.</param>
        /// <param name="findBy">Specifies what properties to search for a match.</param>
        /// <param name="excludeId">Specify an alternate model to exclude from the results.</param>
        /// <param name="ignoreCase">Specifies whether the search is case-sensitive.</param>
        /// <returns> Returns the first <see cref="ModelProperty"/> object that matches the conditions defined. 
        /// Otherwise, returns <b>null</b>.
        /// </returns>
        public override ModelProperty Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
            {
            // Id and Uri are the only real search modes. Any other findBy picks one of them by
            // whether expression looks numeric. For example, "42" searches Id and "a/b" searches
            // Uri. The recursive call then ends at one of the first two cases.
            switch(findBy)
                {
                case FindByMethod.Id:
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                case FindByMethod.Uri:
                    // The match is on ModelUri. Entries without a model have a null ModelUri and
                    // match only a null expression.
                    return this.FirstOrDefault(p => string.Compare(p.ModelUri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                default:
                    return this.Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Uri, excludeId, ignoreCase);
                }
            }

        /// <summary>
        /// Builds a table whose columns come from the first entry's property values, cloned and
        /// reset, with one row per entry that has property values. The columns therefore assume that every entry has the
        /// same properties, in the same order, as the first.
        /// </summary>
        public ModelPropertyTable ToPropertyTable()
            {
            var t = new ModelPropertyTable();
            // An empty collection, or a first entry with no property values, gives an empty table
            // with no columns and no rows.
            if(this.Count == 0 || !this[0].HasProperties) return t;
            foreach(var pv in this[0].Properties)
                {
                var c = pv.Clone();
                c.Reset();
                t.Columns.Add(c);
                }
            foreach(var model in this)
                if(model.HasProperties) t.AddRow(model.Properties.Clone());
            return t;
            }

        /// <summary>
        /// Returns an enumerable of <see cref="ModelInfo"/> for each model in the collection.
        /// </summary>
        public IEnumerable<ModelInfo> GetModels()
            {
            // HasModel is checked before Model is read, because reading Model creates an empty
            // ModelInfo. Ids of 0 or below count as unsaved and are skipped. hs.Add keeps only the
            // first entry for each model id, in collection order.
            var hs = new HashSet<int>();
            foreach(var p in this.Where(mp => mp.HasModel && mp.Model.Id > 0 && hs.Add(mp.Model.Id)))
                yield return p.Model;
            }

        /// <summary>
        /// Returns an enumerable of <see cref="TemplateInfo"/> for each template in the collection.
        /// </summary>
        public IEnumerable<TemplateInfo> GetTemplates()
            {
            // The template equivalent of GetModels: unsaved ids are skipped and only the first
            // entry for each template id is kept.
            var hs = new HashSet<int>();
            foreach(var p in this.Where(mp => mp.HasTemplate && mp.Template.Id > 0 && hs.Add(mp.Template.Id)))
                yield return p.Template;
            }

        /// <summary>
        /// Resets the identifiers of every property in the collection to zero.
        /// </summary>
        public virtual void ResetIds()
            {
            // Clears the ids of the entries and of their property values, for example before
            // saving them as new records.
            this.ForEach(p => p.ResetIds());
            }

        public void Remove(int id)
            {
            this.Remove(this.Find(id));
            }

        /// <summary>
        /// The uri is turned into its string form first, and the search ignores case.
        /// </summary>
        public void Remove(ModelUri uri)
            {
            this.Remove(this.Find(uri));
            }

        public bool Contains(int id)
            {
            return this.Find(id) != null;
            }

        public bool Contains(ModelUri uri)
            {
            return this.Find(uri) != null;
            }

        public ModelProperties() : base(30) { }
        public ModelProperties(int capacity) : base(capacity) { }
        public ModelProperties(IEnumerable<ModelProperty> properties) : base(properties) { }

        #region - Hidden Members -

        ModelProperty[] _ModelProperties.ToArray() => base.ToArray();

        bool _ModelProperties.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);

        void _ModelProperties.RemoveRange(int index, int count) => base.RemoveRange(index, count);

        void _ModelProperties.Reverse() => base.Reverse();

        void _ModelProperties.ReverseRange(int index, int count) => base.ReverseRange(index, count);

        void _ModelProperties.Remove(ModelProperty property) => base.Remove(property);
        #endregion

        }
    }

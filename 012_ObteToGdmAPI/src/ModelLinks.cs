using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
    {
    /// <summary>
    /// COM clients see this collection only through _ModelLinks. Members that clash with or differ
    /// from the base class are implemented explicitly below.
    /// </summary>
    [Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("78C3E635-5FF8-47FE-AA9A-015C323AD7AA"), ComDefaultInterface(typeof(_ModelLinks))]
    public class ModelLinks : Entities<ModelLinks, ModelLink>, _ModelLinks
        {
        #region Interface _ModelLinks

        IEnumerator _ModelLinks.GetEnumerator() => GetEnumerator();

        void _ModelLinks.FromArray(ref ModelLink[] models) => base.FromArray(models);

        void _ModelLinks.AddRange(ModelLinks models) => base.AddRange(models);

        void _ModelLinks.InsertRange(int index, ModelLinks models) => base.InsertRange(index, models);

        /// <summary>
        /// Wraps the base range in a new ModelLinks so COM callers get the interface type, not the
        /// base result type.
        /// </summary>
        ModelLinks _ModelLinks.GetRange(int index, int count) => new ModelLinks(base.GetRange(index, count));

        /// <summary>
        /// The base id and URI lists are copied into COM-visible collection types. Later changes to
        /// this collection do not show in them.
        /// </summary>
        Int32Collection _ModelLinks.GetIds() => new Int32Collection(this.GetIds());

        StringCollection _ModelLinks.GetUris() => new StringCollection(this.GetUris());

        #endregion

        /// <summary>
        /// Only SortByMethod.Type sorts by TypeId. Every other sort mode, Uri included, falls back
        /// to ordering by Id.
        /// </summary>
        protected override int Compare(ModelLink x, ModelLink y)
            {
            return SortBy == SortByMethod.Type ? x.TypeId.CompareTo(y.TypeId) : x.Id.CompareTo(y.Id);
            }

        /// <summary>
        /// Searches the collection for a link with the specified 'id'.
        /// </summary>
        /// <param name="id">The identifier to search for.</param>
        /// <returns> Returns the first <see cref="ModelLink"/> object that
        /// matches the conditions defined. Otherwise, returns <b>null</b>.
        /// </returns>
        public ModelLink Find(int id) => this.Find(id, FindByMethod.Id);

        /// <summary>
        /// Searches the collection of links and returns the first instance that matches the conditions defined by 
        /// <paramref name="expression"/>, <paramref name="findBy"/> and <paramref name="excludeId"/>.
        /// </summary>
        /// <param name="expression"> An expression to use when searching for a <see cref="ModelLink"/> object.</param>
        /// <param name="findBy">Specifies what properties to search for a match.</param>
        /// <param name="excludeId">Specify an alternate link to exclude from the results.</param>
        /// <param name="ignoreCase">Specifies whether the search is case-sensitive.</param>
        /// <returns> Returns the first <see cref="ModelLink"/> object that matches the conditions defined. 
        /// Otherwise, returns a null.
        /// </returns>
        public override ModelLink Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
            {
            // TypeId and Uri searches skip the link whose Id equals excludeId. The id search does
            // not apply excludeId. With the default int.MinValue, no real id is skipped in
            // practice.
            switch(findBy)
                {
                case FindByMethod.Type:
                    // Convert.ToInt32 runs inside the lambda, once per element, and throws if
                    // expression cannot be converted. On an empty collection it never runs, so the
                    // result is just null.
                    return this.FirstOrDefault(p => p.TypeId == Convert.ToInt32(expression) && p.Id != excludeId);
                case FindByMethod.Uri:
                    // The Uri is built from the from and to model ids, so two links between the
                    // same pair of models share a Uri. Only the first one is returned.
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                // Any other findBy value, FindByMethod.Id included, matches on Id.
                default:
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                }
            }

        /// <summary>
        /// Stops at the first link whose FromModelId matches, without scanning the rest.
        /// </summary>
        public bool ContainsLinksFromModel(int modelId)
            {
            return this.FirstOrDefault(m => m.FromModelId == modelId) != null;
            }

        public IEnumerable<ModelLink> GetLinksFromModel(int modelId)
            {
            return this.GetLinksFromModels(new[] {modelId});
            }

        /// <summary>
        /// The ids go into a HashSet once, so each element check costs constant time. Duplicate ids
        /// are harmless. The result is a deferred Where query, so it reflects the collection when
        /// it is enumerated, not when it is created.
        /// </summary>
        public IEnumerable<ModelLink> GetLinksFromModels(IEnumerable<int> modelIds)
            {
            // modelIds is enumerated here, immediately, even though the query that follows is
            // deferred.
            var hs = new HashSet<int>(modelIds);
            return this.Where(p => hs.Contains(p.FromModelId));
            }

        public bool ContainsLinksToModel(int modelId)
            {
            return this.FirstOrDefault(m => m.ToModelId == modelId) != null;
            }

        public IEnumerable<ModelLink> GetLinksToModel(int modelId)
            {
            return this.GetLinksToModels(new[] {modelId});
            }

        /// <summary>
        /// Same as GetLinksFromModels, but matches on ToModelId.
        /// </summary>
        public IEnumerable<ModelLink> GetLinksToModels(IEnumerable<int> modelIds)
            {
            var hs = new HashSet<int>(modelIds);
            return this.Where(p => hs.Contains(p.ToModelId));
            }

        /// <summary>
        /// When no link has the id, Find returns null and that null is passed on to the base
        /// Remove.
        /// </summary>
        public void Remove(int id)
            {
            this.Remove(this.Find(id));
            }

        public bool Contains(int id)
            {
            return this.Find(id) != null;
            }

        /// <summary>
        /// The parameterless constructor starts with room for 30 links.
        /// </summary>
        public ModelLinks() : base(30) { }
        public ModelLinks(int capacity) : base(capacity) { }
        public ModelLinks(IEnumerable<ModelLink> links) : base(links) { }

        #region - Hidden Members -

        ModelLink[] _ModelLinks.ToArray() => base.ToArray();

        bool _ModelLinks.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);

        void _ModelLinks.RemoveRange(int index, int count) => base.RemoveRange(index, count);

        void _ModelLinks.Reverse() => base.Reverse();

        void _ModelLinks.ReverseRange(int index, int count) => base.ReverseRange(index, count);

        void _ModelLinks.Remove(ModelLink link) => base.Remove(link);
        #endregion

        }
    }

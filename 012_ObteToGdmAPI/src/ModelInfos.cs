/*
 * A list of ModelInfo items built on Base.Entities, with a default capacity of 100. The explicit
 * _ModelInfos members forward interface calls to the inherited list operations, and wrap ranges,
 * ids and URIs in the collection types the interface declares. The string overloads of Find, the
 * indexer, Remove and Contains all search by Code, not by Name as MatrixVersions does. Each of
 * them calls the Find overload that takes a FindByMethod, so each acts on the first match only.
 */
using System.Linq;

namespace ObteTo.Gdm.API
{
   /// <summary>
   /// Represents a <see cref="ModelInfo"/> collection.
   /// </summary>
	[System.Runtime.InteropServices.Guid("5DE3F97B-FB7D-4287-9A54-B1790262891F")]
   [System.Runtime.InteropServices.ComDefaultInterface(typeof (_ModelInfos))]
   [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
   [System.Serializable] 
    public class ModelInfos : Base.Entities<ModelInfos, ModelInfo>, _ModelInfos
    {
        #region "Constructors"

        public ModelInfos() : base(100) {}
        public ModelInfos(int capacity) : base(capacity) {}
        public ModelInfos(System.Collections.Generic.IEnumerable<ModelInfo> models) : base(models) {}

        #endregion
        #region "_ModelInfos Members"

        /// <summary>
        /// Each of these explicit members is reachable only through a _ModelInfos reference and
        /// forwards to the inherited operation.
        /// </summary>
        System.Collections.IEnumerator _ModelInfos.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _ModelInfos.FromArray(ref ModelInfo[] models)
        {
            FromArray(models);
        }

        ModelInfo[] _ModelInfos.ToArray()
        {
            return ToArray();
        }

        void _ModelInfos.AddRange(ModelInfos models)
        {
            AddRange(models);
        }

        void _ModelInfos.InsertRange(int index, ModelInfos models)
        {
            InsertRange(index, models);
        }

        ModelInfos _ModelInfos.GetRange(int index, int count)
        {
            // The items from GetRange are wrapped in a new ModelInfos, so interface callers get
            // this collection type back.
            return new ModelInfos(GetRange(index, count));
        }

        Base.Int32Collection _ModelInfos.GetIds()
        {
            return new Base.Int32Collection(Base.BaseExtensions.GetIds(this));
        }

        Base.StringCollection _ModelInfos.GetUris()
        {
            return new Base.StringCollection(Base.BaseExtensions.GetUris(this));
        }

        bool _ModelInfos.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _ModelInfos.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _ModelInfos.Reverse()
        {
            base.Reverse();
        }

        void _ModelInfos.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _ModelInfos.Remove(ModelInfo model)
        {
            base.Remove(model);
        }

       #endregion
        #region "Methods"

        /// <summary>
        /// ByKind sorts by Category and ByType sorts numerically by TypeId. ByUri builds both URIs
        /// through ModelUri for each comparison. String keys compare ordinally, ignoring case, and
        /// any unlisted mode sorts by Name.
        /// </summary>
        protected override int Compare(ModelInfo x, ModelInfo y)
        {
            switch (SortBy)
            {
                case Base.SortByMethod.ByName:
                    return string.Compare(x.Name, y.Name, System.StringComparison.OrdinalIgnoreCase);
                case Base.SortByMethod.ById:
                    return x.Id.CompareTo(y.Id);
                case Base.SortByMethod.ByCode:
                    return string.Compare(x.Code, y.Code, System.StringComparison.OrdinalIgnoreCase);
                case Base.SortByMethod.ByKind:
                    return string.Compare(x.Category, y.Category, System.StringComparison.OrdinalIgnoreCase);
                case Base.SortByMethod.ByType:
                    return x.TypeId.CompareTo(y.TypeId);
                case Base.SortByMethod.ByUri:
                    return string.Compare(x.Uri, y.Uri, System.StringComparison.OrdinalIgnoreCase);
                default:
                    return string.Compare(x.Name, y.Name, System.StringComparison.OrdinalIgnoreCase);
            }
         }

        public ModelInfo Find(int id)
        {
            return Find(id, Base.FindByMethod.Id);
        }

        /// <summary>
        /// The lookup is by Code, compared without case: Find("abc") matches a model whose Code is
        /// "ABC", whatever its Name.
        /// </summary>
        public ModelInfo Find(string code)
        {
            return Find(code, Base.FindByMethod.Code);
        }

        /// <summary>
        /// A lookup by Id ignores excludeId. Lookups by Type, Code, Name and Uri skip the item
        /// whose Id equals excludeId, so a model can be compared against all the others but itself.
        /// </summary>
        public override ModelInfo Find(object expression, Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case Base.FindByMethod.Id:
                    return this.FirstOrDefault(p => p.Id == System.Convert.ToInt32(expression));
                case Base.FindByMethod.Type:
                    // Several models can share a TypeId, and only the first one in list order is
                    // returned.
                    return this.FirstOrDefault(p => p.TypeId == System.Convert.ToInt32(expression) && p.Id != excludeId);
                case Base.FindByMethod.Code:
                    return this.FirstOrDefault(p => string.Compare(p.Code, System.Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case Base.FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, System.Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case Base.FindByMethod.Uri:
                    // Each model's Uri is rebuilt from its Category and Code as it is compared.
                    return this.FirstOrDefault(p => string.Compare(p.Uri, System.Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                default:
                    // Any other FindByMethod becomes Id when Core.Information.IsNumeric accepts
                    // the expression and Code otherwise. The method then calls itself once, with
                    // the same excludeId and ignoreCase.
                    return Find(expression, Core.Information.IsNumeric(expression) ? Base.FindByMethod.Id : Base.FindByMethod.Code, excludeId, ignoreCase);
            }
        }

        /// <summary>
        /// Each model's ResetIds is called, which clears only its Id.
        /// </summary>
        public virtual void ResetIds()
        {
            Core.CoreExtensions.ForEach(this, p => p.ResetIds());
        }

        /// <summary>
        /// Indexing by a code returns null when nothing matches; it does not throw.
        /// </summary>
        public ModelInfo this[string code]
        {
            get { return Find(code); }
        }

        /// <summary>
        /// The model is found by id and then removed as an object, so only the first match goes.
        /// </summary>
        public void Remove(int id)
        {
            Remove(Find(id));
        }

        /// <summary>
        /// Removal by string matches on Code, like the other string overloads.
        /// </summary>
        public void Remove(string code)
        {
            Remove(Find(code));
        }

        public bool Contains(int id)
        {
            return Find(id) != null;
        }

        public bool Contains(string code)
        {
            return Find(code) != null;
        }

        #endregion
   }
}

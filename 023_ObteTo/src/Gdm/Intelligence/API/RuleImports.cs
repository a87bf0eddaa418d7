/*
 * Keeps an ordered collection of RuleImport items on the shared Entities base, with lookup by id
 * or by path and a sorted block of import statements. The int and string Find, Remove and Contains
 * overloads all end in the Find override. There FindByMethod.Reference selects a path match, and
 * any value other than Id or Reference is resolved by testing the expression. Compare orders by Id
 * or by path depending on SortBy. The explicit _RuleImports members forward to the base list.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Intelligence.API
{
    [Serializable]
    [Guid("D4A487BC-9070-4463-8EBC-7E8BF4B36B12")]
    [ComDefaultInterface(typeof(_RuleImports))]
    [ClassInterface(ClassInterfaceType.None)]
    public class RuleImports : Entities<RuleImports, RuleImport>, _RuleImports
    {
        #region Methods

        IEnumerator _RuleImports.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _RuleImports.FromArray(ref RuleImport[] imports)
        {
            base.FromArray(imports);
        }

        void _RuleImports.AddRange(RuleImports imports)
        {
            base.AddRange(imports);
        }

        void _RuleImports.InsertRange(int index, RuleImports imports)
        {
            base.InsertRange(index, imports);
        }

        RuleImports _RuleImports.GetRange(int index, int count)
        {
            return new RuleImports(base.GetRange(index, count));
        }

        Int32Collection _RuleImports.GetIds()
        {
            // Wraps the ids gathered by BaseExtensions.GetIds in an Int32Collection.
            return new Int32Collection(BaseExtensions.GetIds(this));
        }

        protected override int Compare(RuleImport x, RuleImport y)
        {
            int compare;

            // SortByMethod.Id orders numerically; any other SortBy orders paths case-insensitively
            // by ordinal comparison.
            if (this.SortBy == SortByMethod.Id)
                compare = x.Id.CompareTo(y.Id);
            else
                compare = string.Compare(x.Path, y.Path, StringComparison.OrdinalIgnoreCase);

            return compare;
        }

        public RuleImport Find(int id)
        {
            // int.MinValue matches the excludeId default.
            return Find((object)id, FindByMethod.Id, int.MinValue, true);
        }

        public RuleImport Find(string path)
        {
            // Path lookups use FindByMethod.Reference (Base has no Path member), not Name. The
            // override below only matches text in its Reference (path) case.
            return Find((object)path, FindByMethod.Reference, int.MinValue, true);
        }

        public override RuleImport Find(object expression, FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true)
        {
            RuleImport import;

            switch (findBy)
            {
                // excludeId is ignored in the id case. A non-numeric expression makes
                // Convert.ToInt32 throw once an item is tested.
                case FindByMethod.Id:
                    import = this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                    break;
                // Path matching honours ignoreCase and skips the item whose Id equals excludeId.
                case FindByMethod.Reference:
                    import = this.FirstOrDefault(p => string.Compare(p.Path, Convert.ToString(expression), ignoreCase) == 0
                                              && p.Id != excludeId);
                    break;
                // FindByMethod.Name lands here too, so a Name search becomes an id or path search
                // depending on Information.IsNumeric. The recursive call names Id or Reference, so
                // it goes only one level deep.
                default:
                    import = this.Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Reference, excludeId, ignoreCase);
                    break;
            }

            return import;
        }

        internal string GetContent()
        {
            var content = new StringBuilder(1024);
            // Sorts a second collection built from this one, not this instance.
            var imports = new RuleImports(this);
            imports.Sort();

            // Writes one import statement per line, with no blank lines between them, unlike the
            // function listing.
            foreach (var import in imports)
                content.AppendLine(import.GetContent());

            return content.ToString();
        }

        public void Remove(int id)
        {
            // A missing id yields null from Find, which is handed to Remove as is.
            Remove(this.Find(id));
        }

        public void Remove(string path)
        {
            Remove(this.Find(path));
        }

        public bool Contains(int id)
        {
            // True exactly when the id lookup finds an import.
            return this.Find(id) != null;
        }

        public bool Contains(string path)
        {
            return this.Find(path) != null;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// A default capacity of 10 is passed to the base, smaller than the 50 the other rule
        /// collections here use.
        /// </summary>
        public RuleImports() : base(10) { }
        public RuleImports(int capacity) : base(capacity) { }
        public RuleImports(IEnumerable<RuleImport> imports) : base(imports) { }
        #endregion

        #region _RuleImports Members

        RuleImport[] _RuleImports.ToArray()
        {
            return base.ToArray();
        }

        bool _RuleImports.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _RuleImports.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _RuleImports.Reverse()
        {
            base.Reverse();
        }

        void _RuleImports.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _RuleImports.Remove(RuleImport import)
        {
            base.Remove(import);
        }
        #endregion
    }
}

/*
 * Holds MatrixTenorInfo entries on the generic Entities list and adds tenor-specific lookup and
 * sorting. A single Find matches by Id, Name or Uri. When no method is given, it chooses Id for
 * numeric expressions and Name for all others. The name indexer, Remove and Contains route through
 * Find, so they share its matching rules. Compare orders elements by SortBy. The explicit
 * _MatrixTenorInfos members forward the base list operations to COM callers, wrapping ranges, ids
 * and uris in COM-visible collection types.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [Guid("790FB6BB-6EBE-4BA4-B352-BCC28CD76F0A")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_MatrixTenorInfos))]
    public class MatrixTenorInfos : Entities<MatrixTenorInfos, MatrixTenorInfo>, _MatrixTenorInfos
    {
        System.Collections.IEnumerator _MatrixTenorInfos.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _MatrixTenorInfos.FromArray(ref MatrixTenorInfo[] tenors)
        {
            FromArray(tenors);
        }

        void _MatrixTenorInfos.AddRange(MatrixTenorInfos tenors)
        {
            AddRange(tenors);
        }

        void _MatrixTenorInfos.InsertRange(int index, MatrixTenorInfos tenors)
        {
            InsertRange(index, tenors);
        }

        MatrixTenorInfos _MatrixTenorInfos.GetRange(int index, int count)
        {
            // Wraps the base range in a new MatrixTenorInfos so the COM interface returns its own
            // type.
            return new MatrixTenorInfos(GetRange(index, count));
        }

        Int32Collection _MatrixTenorInfos.GetIds()
        {
            // Copies the ids into an Int32Collection for COM clients.
            return new Int32Collection(this.GetIds());
        }

        StringCollection _MatrixTenorInfos.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        protected override int Compare(MatrixTenorInfo x, MatrixTenorInfo y)
        {
            int returnValue;
            // Id and Type compare integers. Uri and the default Name use ordinal comparison
            // ignoring case, with null strings sorting first.
            switch (SortBy)
            {
                case SortByMethod.Id:
                    returnValue = x.Id.CompareTo(y.Id);
                    break;
                case SortByMethod.Type:
                    returnValue = x.DataTypeId.CompareTo(y.DataTypeId);
                    break;
                case SortByMethod.Uri:
                    returnValue = string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                    break;
                default:
                    returnValue = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
                    break;
            }
            return returnValue;
        }

        public MatrixTenorInfo Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        public MatrixTenorInfo Find(string name)
        {
            return Find(name, FindByMethod.Name);
        }

        public override MatrixTenorInfo Find(object expression, FindByMethod findBy, 
            int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            MatrixTenorInfo returnValue;
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Ignores excludeId. The expression must convert to an int, and the conversion
                    // repeats for each element tested.
                    returnValue = this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                    break;
                case FindByMethod.Name:
                    // The bool overload of string.Compare compares with the current culture. An
                    // entry whose Id equals excludeId is skipped, which lets a caller find a
                    // different tenor with the same name; Int32.MinValue, the default, normally
                    // skips none.
                    returnValue = this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0
                        && p.Id != excludeId);
                    break;
                case FindByMethod.Uri:
                    returnValue = this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0
                        && p.Id != excludeId);
                    break;
                default:
                    // For example, 7 or "7", if Information.IsNumeric reports it numeric, is
                    // looked up by Id, while "3M" is looked up by Name. The inner call always
                    // names Id or Name, so the recursion stops there.
                    returnValue = Find(expression, Information.IsNumeric(expression) ?
                        FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
                    break;
            }
            return returnValue;
        }

        public virtual void ResetIds()
        {
            // Resets the ids of every element in list order.
            this.ForEach(p => p.ResetIds());
        }

        /// <summary>
        /// Returns null, not an exception, when no name matches.
        /// </summary>
        public new MatrixTenorInfo this[string name] => Find(name);

        public new void Remove(int id)
        {
            // Removes the entry Find returns; with no match, that is null, which is passed on to
            // the base Remove.
            Remove(Find(id));
        }

        public new void Remove(string name)
        {
            Remove(Find(name));
        }

        public bool Contains(int id)
        {
            // True only if an entry with this Id exists, by the same Find rules.
            return Find(id) != null;
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        /// <summary>
        /// Starts with room for 15 entries.
        /// </summary>
        public MatrixTenorInfos()
            : base(15)
        {
        }

        public MatrixTenorInfos(int capacity)
            : base(capacity)
        {
        }

        public MatrixTenorInfos(IEnumerable<MatrixTenorInfo> tenors)
            : base(tenors)
        {
        }

        MatrixTenorInfo[] _MatrixTenorInfos.ToArray()
        {
            return ToArray();
        }

        bool _MatrixTenorInfos.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _MatrixTenorInfos.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _MatrixTenorInfos.Reverse()
        {
            Reverse();
        }

        void _MatrixTenorInfos.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _MatrixTenorInfos.Remove(MatrixTenorInfo tenor)
        {
            Remove(tenor);
        }
    }
}

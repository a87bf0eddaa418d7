/*
 * Holds MatrixInfo entries on top of the generic Entities list and adds lookup and sort rules for
 * them. Every lookup goes through one Find, which matches by Id, Name or Uri. When no method is
 * given, it picks Id or Name depending on whether the expression is numeric. The name indexer,
 * Remove and Contains all build on Find. Compare supplies the order for sorting, driven by SortBy.
 * The explicit _MatrixInfos members expose the base list operations to COM and wrap ranges, ids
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
    [Guid("F46DB393-EACA-4F1E-8E20-009C5BC314DC")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_MatrixInfos))]
    public class MatrixInfos : Entities<MatrixInfos, MatrixInfo>, _MatrixInfos
    {
        System.Collections.IEnumerator _MatrixInfos.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _MatrixInfos.FromArray(ref MatrixInfo[] matrices)
        {
            FromArray(matrices);
        }

        void _MatrixInfos.AddRange(MatrixInfos matrices)
        {
            AddRange(matrices);
        }

        void _MatrixInfos.InsertRange(int index, MatrixInfos matrices)
        {
            InsertRange(index, matrices);
        }

        MatrixInfos _MatrixInfos.GetRange(int index, int count)
        {
            // Wraps the base range in a new MatrixInfos so COM callers receive this collection
            // type.
            return new MatrixInfos(GetRange(index, count));
        }

        Int32Collection _MatrixInfos.GetIds()
        {
            // Copies the ids into an Int32Collection for COM clients.
            return new Int32Collection(this.GetIds());
        }

        StringCollection _MatrixInfos.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        protected override int Compare(MatrixInfo x, MatrixInfo y)
        {
            int returnValue;
            // Id and Type compare integers. Uri and the default Name compare ordinally ignoring
            // case, where a null string sorts before any other.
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

        public MatrixInfo Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        public MatrixInfo Find(string name)
        {
            return Find(name, FindByMethod.Name);
        }

        public override MatrixInfo Find(object expression, FindByMethod findBy, 
            int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            MatrixInfo returnValue;
            switch (findBy)
            {
                case FindByMethod.Id:
                    // excludeId is not applied to Id lookups. The expression must convert to an
                    // int, and Convert.ToInt32 runs again for each element tested.
                    returnValue = this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                    break;
                case FindByMethod.Name:
                    // string.Compare with a bool uses the current culture. excludeId skips one
                    // entry, so a caller can look for another entry with the same name; the
                    // default Int32.MinValue skips none unless an Id equals it.
                    returnValue = this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0
                        && p.Id != excludeId);
                    break;
                case FindByMethod.Uri:
                    returnValue = this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0
                        && p.Id != excludeId);
                    break;
                default:
                    // For example, 42 or "42", if Information.IsNumeric reports it numeric, leads
                    // to an Id lookup, while "Curve" leads to a Name lookup. The recursive call
                    // names Id or Name, so it ends after one step.
                    returnValue = Find(expression, Information.IsNumeric(expression) ?
                        FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
                    break;
            }
            return returnValue;
        }

        public virtual void ResetIds()
        {
            // Resets the ids of each element in list order.
            this.ForEach(p => p.ResetIds());
        }

        /// <summary>
        /// Returns null when no name matches, rather than throwing.
        /// </summary>
        public new MatrixInfo this[string name] => Find(name);

        public new void Remove(int id)
        {
            // Removes the entry Find returns; with no match, that is null, which is handed to the
            // base Remove.
            Remove(Find(id));
        }

        public new void Remove(string name)
        {
            Remove(Find(name));
        }

        public bool Contains(int id)
        {
            // Matches by Id only, through the same Find used by the indexer.
            return Find(id) != null;
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        /// <summary>
        /// Starts with room for 10 entries.
        /// </summary>
        public MatrixInfos()
            : base(10)
        {
        }

        public MatrixInfos(int capacity)
            : base(capacity)
        {
        }

        public MatrixInfos(IEnumerable<MatrixInfo> matrices)
            : base(matrices)
        {
        }

        MatrixInfo[] _MatrixInfos.ToArray()
        {
            return ToArray();
        }

        bool _MatrixInfos.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _MatrixInfos.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _MatrixInfos.Reverse()
        {
            Reverse();
        }

        void _MatrixInfos.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _MatrixInfos.Remove(MatrixInfo matrix)
        {
            Remove(matrix);
        }
    }
}

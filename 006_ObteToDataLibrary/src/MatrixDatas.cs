/*
 * Keeps a typed collection of MatrixData built on the Entities base. It adds lookup by model name,
 * model URI or alias URI, sorting chosen by the base SortBy setting, and export to a DataTable.
 * COM clients see only the _MatrixDatas interface, because the class interface is None. Every
 * member of that interface is implemented explicitly and forwards to the matching base method,
 * sometimes wrapping the result in a MatrixDatas or StringCollection.
 */
using ObteTo.Gdm.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace ObteTo.DataLibrary
{
    [Serializable]
    [Guid("A0FE5014-FC41-4C5A-B25D-48C4E0A255D4")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_MatrixDatas))]
    public class MatrixDatas : Entities<MatrixDatas, MatrixData>, _MatrixDatas
    {
        /// <summary>
        /// The cast reaches the base collection's enumerator; explicit members like this are
        /// callable only through a _MatrixDatas reference.
        /// </summary>
        IEnumerator _MatrixDatas.GetEnumerator()
        {
            return ((Collection<MatrixData>)this).GetEnumerator();
        }

        /// <summary>
        /// The ref array is read and passed on; it is never reassigned here.
        /// </summary>
        void _MatrixDatas.FromArray(ref MatrixData[] matrixDatas)
        {
            FromArray(matrixDatas);
        }

        void _MatrixDatas.AddRange(MatrixDatas matrixDatas)
        {
            AddRange(matrixDatas);
        }

        void _MatrixDatas.InsertRange(int index, MatrixDatas matrixDatas)
        {
            InsertRange(index, matrixDatas);
        }

        /// <summary>
        /// The base range result is wrapped in a new MatrixDatas, so COM callers get the collection
        /// type back.
        /// </summary>
        MatrixDatas _MatrixDatas.GetRange(int index, int count)
        {
            return new MatrixDatas(GetRange(index, count));
        }

        StringCollection _MatrixDatas.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        /// <summary>
        /// Only the first item's table is returned and later items are not merged; an empty
        /// collection yields an empty table named "MatrixData".
        /// </summary>
        public override DataTable ToDataTable()
        {
            if (((Collection<MatrixData>)this).Count > 0)
            {
                return ((Collection<MatrixData>)this)[0].ToDataTable();
            }
            return new DataTable
            {
                TableName = "MatrixData"
            };
        }

        /// <summary>
        /// SortBy picks the key. TypeId compares BaseType, and DisplayName compares the first
        /// fragment of ModelUri ignoring case. Uri compares the whole ModelUri, OnDate compares
        /// dates, and any other value falls back to ModelName.
        /// </summary>
        protected override int Compare(MatrixData x, MatrixData y)
        {
            int result;
            switch (base.SortBy)
            {
                case SortByMethod.TypeId:
                    result = x.BaseType.CompareTo(y.BaseType);
                    break;
                default:
                    if (base.SortBy == SortByMethod.DisplayName)
                    {
                        result = string.Compare(UriBase.GetFragment(x.ModelUri, 0), UriBase.GetFragment(y.ModelUri, 0), StringComparison.OrdinalIgnoreCase);
                    }
                    else if (base.SortBy == SortByMethod.Uri)
                    {
                        result = string.Compare(x.ModelUri, y.ModelUri, StringComparison.OrdinalIgnoreCase);
                    }
                    else if (base.SortBy == SortByMethod.OnDate)
                    {
                        result = x.OnDate.CompareTo(y.OnDate);
                    }
                    else
                    {
                        result = string.Compare(x.ModelName, y.ModelName, StringComparison.OrdinalIgnoreCase);
                    }
                    break;
            }
            return result;
        }

        public MatrixData Find(string uri)
        {
            return Find(uri, FindByMethod.Uri);
        }

        /// <summary>
        /// Name matches ModelName, and Uri matches ModelUri or AliasUri; the first match is
        /// returned, or null if none. Any other findBy tests the expression with UriBase.IsUri and
        /// retries as Uri or Name, so the recursion stops after one step.
        /// </summary>
        public override MatrixData Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Name:
                    return this.FirstOrDefault((MatrixData p) => string.Compare(p.ModelName, Convert.ToString(expression), ignoreCase) == 0);
                case FindByMethod.Uri:
                    return this.FirstOrDefault((MatrixData p) => string.Compare(p.ModelUri, Convert.ToString(expression), ignoreCase) == 0 || string.Compare(p.AliasUri, Convert.ToString(expression), ignoreCase) == 0);
                default:
                    return Find(expression, UriBase.IsUri(Convert.ToString(expression)) ? FindByMethod.Uri : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        /// <summary>
        /// Yields null when no item's model or alias URI matches.
        /// </summary>
        public MatrixData this[string uri] => Find(uri);

        /// <summary>
        /// The result of Find is passed on even when it is null.
        /// </summary>
        public void Remove(string uri)
        {
            Remove(Find(uri));
        }

        /// <summary>
        /// Also true when uri equals an item's AliasUri, since Find checks aliases too.
        /// </summary>
        public bool Contains(string uri)
        {
            return Find(uri) != null;
        }

        /// <summary>
        /// The default passes a starting capacity of 5 to the base.
        /// </summary>
        public MatrixDatas()
            : base(5)
        {
        }

        public MatrixDatas(int capacity)
            : base(capacity)
        {
        }

        public MatrixDatas(IEnumerable<MatrixData> matrixDatas)
            : base(matrixDatas)
        {
        }

        /// <summary>
        /// The remaining interface members forward their arguments unchanged to the base methods of
        /// the same name.
        /// </summary>
        MatrixData[] _MatrixDatas.ToArray()
        {
            return ToArray();
        }

        bool _MatrixDatas.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _MatrixDatas.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _MatrixDatas.Reverse()
        {
            Reverse();
        }

        void _MatrixDatas.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _MatrixDatas.Remove(MatrixData matrixData)
        {
            Remove(matrixData);
        }
    }
}

/*
 * Keeps a list of DataOutputFileInfo objects and adds lookups by Id, code, name, Uri and display
 * name, sorting by name, code or Id, and selection of the files whose URIs appear in a given set.
 * The COM interface members are implemented explicitly and forward to the Entities base class,
 * wrapping results in this type, Int32Collection or StringCollection where the interface needs it.
 * Find is the lookup path for the indexer and for the Remove and Contains overloads, and it always
 * returns the first match in list order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;
using ObteTo.Gdm.Core;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Serializable()]
    [ComDefaultInterface(typeof(_DataOutputFileInfos)), ClassInterface(ClassInterfaceType.None)]
    [Guid("B623314B-C4EC-46FD-B76F-B07F34122A86")]
    public class DataOutputFileInfos : Entities<DataOutputFileInfos, DataOutputFileInfo>, _DataOutputFileInfos
    {
        #region _DataOutputFileInfos Members

        IEnumerator _DataOutputFileInfos.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        void _DataOutputFileInfos.FromArray(ref DataOutputFileInfo[] outputFiles)
        {
            base.FromArray(outputFiles);
        }

        void _DataOutputFileInfos.AddRange(DataOutputFileInfos outputFiles)
        {
            base.AddRange(outputFiles);
        }

        void _DataOutputFileInfos.InsertRange(int index, DataOutputFileInfos outputFiles)
        {
            base.InsertRange(index, outputFiles);
        }

        DataOutputFileInfos _DataOutputFileInfos.GetRange(int index, int count)
        {
            // The base range is copied into a new collection of this type, so COM callers receive
            // the interface type.
            return new DataOutputFileInfos(base.GetRange(index, count));
        }

        Int32Collection _DataOutputFileInfos.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _DataOutputFileInfos.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        #endregion
        #region Sorting

        protected override int Compare(DataOutputFileInfo x, DataOutputFileInfo y)
        {
            // Name and Code compare ordinally ignoring case, and Id compares numerically. Any
            // other SortBy value falls back to Name order.
            switch (base.SortBy)
            {
                case SortByMethod.Name: return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.Code: return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.Id: return x.Id.CompareTo(y.Id);
                default: return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        #endregion
        #region Finding
        
        public DataOutputFileInfo Find(int id)
        {
            // The Id case matches exactly and does not use excludeId.
            return Find(id, FindByMethod.Id);
        }

        public DataOutputFileInfo Find(string code)
        {
            // Uses the default ignoreCase of true, so "abc" and "ABC" find the same file.
            return Find(code, FindByMethod.Code);
        }

        public override DataOutputFileInfo Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // The expression is converted once per element inside the predicate. A
                    // non-numeric string throws from Convert.ToInt32 when the first element is
                    // tested. An empty collection returns null without converting at all.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Code:
                    // Skips any item whose Id equals excludeId. With the default Int32.MinValue,
                    // nothing is skipped unless an item has that Id.
                    return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.DisplayName:
                    // The trimmed text is passed to GetEnclosed with parentheses. A non-empty
                    // result is looked up as a Code. Otherwise the untrimmed expression is
                    // compared with each DisplayName.
                    string nameOrCode = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
                    return string.IsNullOrEmpty(nameOrCode) ? this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId) : Find(nameOrCode, FindByMethod.Code, excludeId, ignoreCase);

                default:
                    // Any other FindByMethod becomes an Id search for a numeric expression and a
                    // Name search otherwise, and is then resolved by the matching case above.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }
        #endregion
        #region Utility Methods

        public virtual void ResetIds()
        {
            // Clears each item's Id in place. The items keep their codes and stay in the
            // collection.
            this.ForEach(p =>
                {
                    p.ResetIds();
                });
        }

        public IEnumerable<DataOutputFileInfo> GetOutputFiles(string uri)
        {
            return GetOutputFiles(new string[] { uri});
        }

        public IEnumerable<DataOutputFileInfo> GetOutputFiles(IEnumerable<string> uris)
        {
            // The set ignores case, so URIs that differ only in letter case still match. A null
            // uris argument throws when the set is built.
            HashSet<string> hs = new HashSet<string>(uris, StringComparer.OrdinalIgnoreCase);
            // The result is lazy: the filter runs each time it is enumerated, against the
            // collection as it is at that moment. Each item appears at most once, even when
            // several of its URIs match.
            return this.Where(p => hs.Contains(p.Uri) || hs.Contains(p.ContentUri)|| hs.Contains(p.TransformerUri));
        }
        #endregion

        public DataOutputFileInfo this[string code]
        {
            // Null when no file has the code.
            get { return Find(code); }
        }
        
        public void Remove(int id)
        {
            // For an unknown id, Find returns null, and that null is what is passed to the base
            // Remove.
            Remove(Find(id));
        }

        public void Remove(string code)
        {
            Remove(Find(code));
        }

        public bool Contains(int id)
        {
            return (Find(id) != null);
        }

        public bool Contains(string code)
        {
            return (Find(code) != null);
        }

        #region Constructors
        public DataOutputFileInfos()
            : base(30)
        { }

        public DataOutputFileInfos(int capacity)
            : base(capacity)
        { }

        public DataOutputFileInfos(IEnumerable<DataOutputFileInfo> outputFiles)
            : base(outputFiles)
        { }
        #endregion

        #region Hiding - IIndexedCollection<DataOutputFileInfo> Members

        DataOutputFileInfo[] _DataOutputFileInfos.ToArray()
        {
            return base.ToArray();
        }

        bool _DataOutputFileInfos.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _DataOutputFileInfos.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _DataOutputFileInfos.Reverse()
        {
            base.Reverse();
        }
        void _DataOutputFileInfos.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _DataOutputFileInfos.Remove(DataOutputFileInfo outputFile)
        {
            base.Remove(outputFile);
        }
        #endregion
    }
}

/*
 * Keeps an ordered list of DataContentFileInfo items on the generic Entities base and looks them
 * up by Id, Code, Name, Uri or display name. The explicit _DataContentFileInfos members forward
 * base list operations to COM. They wrap the GetRange, GetIds and GetUris results in
 * DataContentFileInfos, Int32Collection and StringCollection. Every Find, Remove and Contains
 * overload, and the string indexer, ends in the single Find(object, FindByMethod, ...) switch. Its
 * DisplayName and default cases call back into that switch with a narrower method.
 */
using System;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [Guid("C6F1E246-690E-41E2-BA39-DDDD0AB6B54B")]
    [ComDefaultInterface(typeof(_DataContentFileInfos))]
    [ClassInterface(ClassInterfaceType.None)]
    public class DataContentFileInfos : Entities<DataContentFileInfos, DataContentFileInfo>, _DataContentFileInfos
    {
        #region COM stuff

        IEnumerator _DataContentFileInfos.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        void _DataContentFileInfos.FromArray(ref DataContentFileInfo[] files)
        {
            base.FromArray(files);
        }

        void _DataContentFileInfos.AddRange(DataContentFileInfos files)
        {
            base.AddRange(files);
        }

        void _DataContentFileInfos.InsertRange(int index, DataContentFileInfos files)
        {
            base.InsertRange(index, files);
        }

        DataContentFileInfo[] _DataContentFileInfos.ToArray()
        {
            return base.ToArray();
        }

        bool _DataContentFileInfos.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        DataContentFileInfos _DataContentFileInfos.GetRange(int index, int count)
        {
            return new DataContentFileInfos(base.GetRange(index, count));
        }

        void _DataContentFileInfos.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _DataContentFileInfos.Reverse()
        {
            base.Reverse();
        }

        void _DataContentFileInfos.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        Int32Collection _DataContentFileInfos.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _DataContentFileInfos.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        void _DataContentFileInfos.Remove(DataContentFileInfo contentFile)
        {
            base.Remove(contentFile);
        }
        #endregion COM stuff

        #region Protected Methods

        /// <summary>
        /// Code and Name are compared ordinally and ignoring case, and Id is compared numerically.
        /// Any SortBy other than Code or Id orders by Name.
        /// </summary>
        protected override int Compare(DataContentFileInfo x, DataContentFileInfo y)
        {
            switch (this.SortBy)
            {
                case SortByMethod.Code:
                    {
                        return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
                    }
                case SortByMethod.Id:
                    {
                        return x.Id.CompareTo(y.Id);
                    }
                default:
                    {
                        return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
                    }
            }
        }

        #endregion

        #region Public Methods

        public DataContentFileInfo Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        public DataContentFileInfo Find(string code)
        {
            return Find(code, FindByMethod.Code);
        }

        /// <summary>
        /// The Code, Name and Uri cases use string.Compare with ignoreCase and skip the entry whose
        /// Id equals excludeId. The Id case ignores both excludeId and ignoreCase. A miss in any
        /// case returns null.
        /// </summary>
        public override DataContentFileInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    {
                        return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                    }
                case FindByMethod.Code:
                    {
                        return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && (p.Id != excludeId));
                    }
                case FindByMethod.Name:
                    {
                        return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && (p.Id != excludeId));
                    }
                case FindByMethod.Uri:
                {
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && (p.Id != excludeId));
                    }
                    case FindByMethod.DisplayName:
                    {
                        // A display name may carry its code in parentheses. The trimmed expression
                        // is passed to GetEnclosed with '(' and ')', and a non-empty result
                        // switches the search to a Code lookup. For example, if GetEnclosed
                        // returns MR01 for "Monthly report (MR01)", the item whose Code is MR01 is
                        // returned, whatever its DisplayName.
                        string code = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');

                        // Without an enclosed code, the whole untrimmed expression is compared
                        // with DisplayName.
                        if (string.IsNullOrEmpty(code))
                            return this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && (p.Id != excludeId));
                        else
                            return Find(code, FindByMethod.Code, excludeId, ignoreCase);
                    }
                default:
                    {
                        // Any other findBy is rerouted. An expression that Information.IsNumeric
                        // accepts, such as 42, becomes an Id lookup, and anything else, such as
                        // "MR01", becomes a Code lookup. The recursion stops after one step
                        // because both of those cases return directly.
                        return Find(expression, (Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code), excludeId, ignoreCase);
                    }
            }
        }

        /// <summary>
        /// Looks up by Code, not Name, and gives null rather than throwing when no item matches.
        /// </summary>
        public DataContentFileInfo this[string code]
        {
            get { return this.Find(code); }
        }

        public void Remove(int id)
        {
            base.Remove(this.Find(id));
        }

        public void Remove(string code)
        {
            base.Remove(this.Find(code));
        }

        public bool Contains(int id)
        {
            return (this.Find(id) != null);
        }

        public bool Contains(string code)
        {
            return (this.Find(code) != null);
        }
        #endregion

        /// <summary>
        /// Starts with room for 30 items.
        /// </summary>
        public DataContentFileInfos() : base(30) { }

        public DataContentFileInfos(int capacity) : base(capacity) { }

        public DataContentFileInfos(IEnumerable<DataContentFileInfo> files) : base(files) { }
    }
}

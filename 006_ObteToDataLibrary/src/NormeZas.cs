/*
 * A serializable, COM-visible collection of NormeZa items built on Entities, adding lookup,
 * sorting and COM-facing members. The string indexer, Remove(string) and Contains(string) all go
 * through Find(uri), which matches ModelUri or AliasUri ignoring case. The explicit _NormeZas
 * members forward to the base collection methods, and GetRange wraps its result in a new NormeZas.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.DataLibrary
{
    [Serializable]
    [Guid("C170B251-79E4-4de1-8A51-57A632A25F60")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_NormeZas))]
    public partial class NormeZas : Entities<NormeZas, NormeZa>, _NormeZas
    {
        #region Constructors
        /// <summary>
        /// The parameterless constructor reserves room for 30 items.
        /// </summary>
        public NormeZas() : base(30)
        {
        }

        public NormeZas(int capacity) : base(capacity)
        {
        }

        public NormeZas(IEnumerable<NormeZa> normeZas) : base(normeZas)
        {
        }
        #endregion

        #region Entities
        public NormeZa Find(string uri) => Find(uri, FindByMethod.Uri);

        /// <summary>
        /// Name matches ModelName and Uri matches either ModelUri or AliasUri. The first match in
        /// list order is returned, or null if nothing matches. Any other method is resolved once:
        /// UriBase.IsUri on the expression's text decides between Uri and Name, and Find recurses
        /// with that choice.
        /// </summary>
        public override NormeZa Find(object expression, FindByMethod findBy, int excludeId = int.MinValue,
            bool ignoreCase = true)
        {
            switch (findBy)
            {
                case Gdm.Base.FindByMethod.Name:
                    return (
                        from p in this
                        where string.Compare(p.ModelName, Convert.ToString(expression), ignoreCase) == 0
                        select p).FirstOrDefault();

                case Gdm.Base.FindByMethod.Uri:
                    return (
                        from p in this
                        where
                            string.Compare(p.ModelUri, Convert.ToString(expression), ignoreCase) == 0 ||
                            string.Compare(p.AliasUri, Convert.ToString(expression), ignoreCase) == 0
                        select p).FirstOrDefault();

                default:
                    return Find(expression, Gdm.Base.UriBase.IsUri(Convert.ToString(expression))
                        ? Gdm.Base.FindByMethod.Uri
                        : Gdm.Base.FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        public NormeZa this[string uri] => Find(uri);

        public void Remove(string uri) => Remove(Find(uri));
        /// <summary>
        /// True only when Find(uri) matches a ModelUri or AliasUri.
        /// </summary>
        public bool Contains(string uri) => Find(uri) != null;

        /// <summary>
        /// The SortBy setting picks the key. DisplayName sorting compares fragment 0 of ModelUri,
        /// not a display-name property. OnDate compares only the date part of fragment 3, so two
        /// items on the same day compare equal. Any other setting falls back to ModelName, ignoring
        /// case.
        /// </summary>
        protected override int Compare(NormeZa x, NormeZa y)
        {
            int _result;
            switch (SortBy)
            {
                case SortByMethod.Type:
                    _result = x.BaseType.CompareTo(y.BaseType);
                    break;

                case SortByMethod.DisplayName:
                    _result = string.Compare(UriBase.GetFragment(x.ModelUri, 0), UriBase.GetFragment(y.ModelUri, 0), StringComparison.OrdinalIgnoreCase);
                    break;

                case SortByMethod.Uri:
                    _result = string.Compare(x.ModelUri, y.ModelUri, StringComparison.OrdinalIgnoreCase);
                    break;

                case SortByMethod.OnDate:
                    _result = UriBase.GetFragmentAsDateTime(x.ModelUri, 3).Date.CompareTo(UriBase.GetFragmentAsDateTime(y.ModelUri, 3).Date);
                    break;

                default:
                    _result = string.Compare(x.ModelName, y.ModelName, StringComparison.OrdinalIgnoreCase);
                    break;
            }

            return _result;
        }
        #endregion

        #region Interface Methods
        /// <summary>
        /// These explicit members are reachable only through the _NormeZas interface, such as from
        /// COM clients, and each forwards to the base method of the same name.
        /// </summary>
        void _NormeZas.FromArray(ref NormeZa[] normeZas) => FromArray(normeZas);
        void _NormeZas.RemoveRange(int index, int count) => RemoveRange(index, count);
        void _NormeZas.Reverse() => Reverse();
        void _NormeZas.ReverseRange(int index, int count) => ReverseRange(index, count);
        void _NormeZas.Remove(NormeZa normeZa) => Remove(normeZa);
        void _NormeZas.AddRange(NormeZas normeZas) => AddRange(normeZas);
        void _NormeZas.InsertRange(int index, NormeZas normeZas) => InsertRange(index, normeZas);
        /// <summary>
        /// A new collection is built from the range, so a COM caller always receives the NormeZas
        /// type.
        /// </summary>
        NormeZas _NormeZas.GetRange(int index, int count) => new NormeZas(GetRange(index, count));
        NormeZa[] _NormeZas.ToArray() => ToArray();
        IEnumerator _NormeZas.GetEnumerator() => GetEnumerator();
        bool _NormeZas.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);
        /// <summary>
        /// The cast selects the GetUris defined for IReadOnlyUri sequences, and its result is
        /// wrapped in a StringCollection for the interface.
        /// </summary>
        StringCollection _NormeZas.GetUris() => new StringCollection(((IEnumerable<IReadOnlyUri>)this).GetUris());
        #endregion
    }
}

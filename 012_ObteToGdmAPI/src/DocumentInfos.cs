using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>Provides a typed collection for managing document metadata.</summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("22DF5D79-77F4-471c-A18B-F30BCB8F0E5B")]
    [ComDefaultInterface(typeof(_DocumentInfos))]
    public class DocumentInfos : Entities<DocumentInfos, DocumentInfo>,
        _DocumentInfos  // must implement specific interfaces for scripting (ACTIVEConnect)
    {
        /// <summary>
        /// These explicit implementations exist only for the COM interface; managed callers go
        /// through the public base members.
        /// </summary>
        IEnumerator _DocumentInfos.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        void _DocumentInfos.FromArray([ComAliasName("_DocumentInfo[]")]ref DocumentInfo[] documents)
        {
            base.FromArray(documents);
        }

        void _DocumentInfos.AddRange(DocumentInfos documents)
        {
            base.AddRange(documents);
        }

        void _DocumentInfos.InsertRange(int index, DocumentInfos documents)
        {
            base.InsertRange(index, documents);
        }

        [return: ComAliasName("_DocumentInfos")]
        DocumentInfos _DocumentInfos.GetRange(int index, int count)
        {
            // Wraps the range in a new DocumentInfos so COM clients get the scriptable collection
            // type rather than the base list.
            return new DocumentInfos(base.GetRange(index, count));
        }

        DocumentInfo[] _DocumentInfos.ToArray()
        {
            return base.ToArray();
        }

        bool _DocumentInfos.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _DocumentInfos.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _DocumentInfos.Reverse()
        {
            base.Reverse();
        }

        void _DocumentInfos.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _DocumentInfos.Remove(DocumentInfo document)
        {
            base.Remove(document);
        }

        protected override int Compare(DocumentInfo x, DocumentInfo y)
        {
            // Any sort mode other than Id falls back to Filename; both compare ordinally ignoring
            // case, so "A.txt" and "a.TXT" sort as equal.
            return SortBy == SortByMethod.Id ? string.Compare(x.Id, y.Id, StringComparison.OrdinalIgnoreCase) : string.Compare(x.Filename, y.Filename, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Searches for a document info with the specified identifier and returns the first occurrence.</summary>
        /// <param name="id">The identifier of the document info.</param>
        /// <returns>The document info whose identifier match <paramref name="id" />; otherwise <c>null</c> if no match was found.</returns>
        public DocumentInfo Find(string id)
        {
            return Find(id, FindByMethod.Id, null, true);
        }

        /// <summary>Searches for the document info matching the specified predicate expression.</summary>
        /// <param name="expression">The expression to apply.</param>
        /// <param name="findBy">The method to apply.</param>
        /// <param name="excludeId">The document identifier to exclude from the result set.</param>
        /// <param name="ignoreCase"><c>true</c> to apply conditional case sensitivity; otherwise <c>false</c> for case sensitive match.</param>
        /// <returns>The document info matching the specified predicate expression; otherwise <c>null</c> if no match is found.</returns>
        public override DocumentInfo Find(object expression, FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true)
        {
            // The integer exclude id becomes its decimal text; the default int.MinValue yields
            // "-2147483648", which excludes nothing unless an id has exactly that text.
            return Find(expression, findBy, excludeId.ToString(), ignoreCase);
        }

        /// <summary>Searches for the document info matching the specified predicate expression.</summary>
        /// <param name="expression">The expression to apply.</param>
        /// <param name="findBy">The method to apply.</param>
        /// <param name="excludeId">The document identifier to exclude from the result set.</param>
        /// <param name="ignoreCase"><c>true</c> to apply conditional case sensitivity; otherwise <c>false</c> for case sensitive match.</param>
        /// <returns>The document info matching the specified predicate expression; otherwise <c>null</c> if no match is found.</returns>
        public DocumentInfo Find(object expression, FindByMethod findBy, string excludeId = null, bool ignoreCase = true)
        {
            // Matching is on Filename when findBy is Name and on Id otherwise, with the expression
            // converted to a string. A null excludeId and an empty one are treated the same, so with no exclusion
            // a document whose Id is null or empty is skipped. The first match in list order wins,
            // so duplicate ids hide later entries.
            return this.FirstOrDefault(p => (string.Compare(findBy == FindByMethod.Name ? p.Filename : p.Id, Convert.ToString(expression), ignoreCase) == 0) && ((p.Id ?? string.Empty) != (excludeId ?? string.Empty)));
        }

        /// <summary>Gets the document with the specified identifier.</summary>
        /// <param name="id">The document identifier.</param>
        /// <returns>The document info; otherwise <c>null</c> if no match was found.</returns>
        public DocumentInfo this[string id]
        {
            // The indexer returns null for an unknown id rather than throwing.
            get { return Find(id, FindByMethod.Id, null, true); }
        }

        /// <summary>Removes a document info with the specified identifier.</summary>
        /// <param name="id">The identifier of the document info to remove.</param>
        public void Remove(string id)
        {
            // Only the first entry with the id is removed; an unknown id passes null to Remove.
            this.Remove(Find(id));
        }

        /// <summary>Determines whether this collection contains a document info with the specified identifier.</summary>
        /// <param name="id">The identifier to locate in this collection.</param>
        /// <returns><c>true</c> if a document info with the specified identifier exist; otherwise, <c>false</c>.</returns>
        public bool Contains(string id)
        {
            return Find(id) != null;
        }

        #region Constructors

        /// <summary>
        /// Small starting capacity for the usual handful of attachments; the list grows as needed.
        /// </summary>
        public DocumentInfos() : base(5)
        {
        }

        public DocumentInfos(int capacity) : base(capacity)
        {
        }

        public DocumentInfos(IEnumerable<DocumentInfo> documents) : base(documents)
        {
        }

        #endregion
    }
}

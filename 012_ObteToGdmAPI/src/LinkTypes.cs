using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    #region Object Instantiation
    /// <summary>
    /// Represents a GDM <c>linktypes</c> object.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.Guid("B4030F8D-71C3-4412-B6DA-D46B9434A112")]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(_LinkTypes))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class LinkTypes : Entities<LinkTypes, LinkType>, _LinkTypes
    {
        #region Private Construction
        /// <summary>
        /// COM clients enumerate through this explicit member, which hands back the collection's
        /// own enumerator.
        /// </summary>
        System.Collections.IEnumerator _LinkTypes.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// The array is taken by ref to match the COM interface signature. Only its elements are
        /// read into the collection.
        /// </summary>
        void _LinkTypes.FromArray(ref LinkType[] types)
        {
            this.FromArray(types);
        }

        void _LinkTypes.AddRange(LinkTypes types)
        {
            this.AddRange(types);
        }

        void _LinkTypes.InsertRange(int index, LinkTypes types)
        {
            this.InsertRange(index, types);
        }

        /// <summary>
        /// COM callers need the concrete collection type, so the range is wrapped in a new
        /// LinkTypes rather than returned as a raw list.
        /// </summary>
        LinkTypes _LinkTypes.GetRange(int index, int count)
        {
            return new LinkTypes(this.GetRange(index, count));
        }

        /// <summary>
        /// IDs are wrapped in an Int32Collection so COM clients receive a type they can consume.
        /// </summary>
        Int32Collection _LinkTypes.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _LinkTypes.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        /// <summary>
        /// Sorting uses ordinal, case-insensitive comparison. The Find lookups use string.Compare
        /// with an ignoreCase flag, which is culture-sensitive, so sort order and lookup matching
        /// can differ for some characters.
        /// </summary>
        protected override int Compare(LinkType x, LinkType y)
        {
            switch (this.SortBy)
            {
                case SortByMethod.Code: return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.ID: return x.Id.CompareTo(y.Id);
                // LinkType.Uri is built from Code, so sorting by URI orders the same way as
                // sorting by Code, offset only by the shared prefix.
                case SortByMethod.URI: return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                // Any SortBy value without its own case, including Name, falls back to sorting by
                // Name.
                default: return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the <c>LinkType</c> object of the specified GDM Link Type ID or null (Nothing in VB) if no such value exists in the collection.
        /// </summary>
        /// <param name="id">Specifies the ID that identifies the <c>LinkType</c> object to locate in the collection.</param>
        public LinkType Find(int id)
        {
            // The ID overload always searches by ID, and excludeId has no effect on that path.
            return this.Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Returns the <c>LinkType</c> object of the specified case-insensitive GDM Link Type Code or null (Nothing in VB) if no such value exists in the collection.
        /// </summary>
        /// <param name="code">Specifies the Code that identifies the <c>LinkType</c> object to locate in the collection.</param>
        public LinkType Find(string code)
        {
            return this.Find(code, FindByMethod.Code);
        }

        /// <summary>
        /// Locates a object the specified 'find by method' in the collection.
        /// </summary>
        /// <param name="expression">The value to locate in the collection.</param>
        /// <param name="findBy">The 'find by method' to evaluate when searching for the value specified by 'expression'.</param>
        /// <param name="excludeId">The ID of an object to be skipped by the search; ignored when searching by ID.</param>
        /// <param name="ignoreCase">True to indicate that 'expression' will be evaluated in a case-insensitive manner.</param>
        public override LinkType Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            //-----------------------------------------------------------------------
            switch (findBy)
            {
                //-----------------------------------------------------------------------
                case FindByMethod.Id:
                    // excludeId is not applied here. Convert.ToInt32 runs once per element and
                    // throws if the expression is not convertible to an integer. A null expression
                    // converts to 0, so it matches an entry whose Id is 0.
                    return this.FirstOrDefault(p => (p.Id == Convert.ToInt32(expression)));
                //-----------------------------------------------------------------------
                case FindByMethod.Code:
                    // excludeId lets a caller check whether a code is already in use by some other
                    // entry while skipping the entry being edited. The default of int.MinValue
                    // skips nothing unless an entry carries that Id.
                    return this.FirstOrDefault(p => (string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId));
                //-----------------------------------------------------------------------
                case FindByMethod.Name:
                    return this.FirstOrDefault(p => (string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId));
                //-----------------------------------------------------------------------
                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => (string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId));
                //-----------------------------------------------------------------------
                case FindByMethod.DisplayName:
                    // A display name with a non-empty GetEnclosed result, such as "Name (ABC)", is
                    // resolved by looking up "ABC" as a Code. The whole trimmed text is matched
                    // against DisplayName only when that result is empty.
                    string expr = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
                    if (string.IsNullOrEmpty(expr))
                        return this.FirstOrDefault(p => (string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId));
                    else
                        return this.Find(expr, FindByMethod.Code, excludeId, ignoreCase);
                //-----------------------------------------------------------------------
                default:
                    // For any other FindByMethod value, a numeric expression is looked up as an ID
                    // and anything else as a Code. For example, 42 or "42" searches IDs and "ABC"
                    // searches Codes. The recursion always passes an explicit ID or Code, so it
                    // ends after one step.
                    return this.Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
                //-----------------------------------------------------------------------
            }
            //-----------------------------------------------------------------------
        }

        /// <summary>
        /// Gets the <c>LinkType</c> object of the specified case-insensitive GDM Link Type Code or null (Nothing in VB) if no such value exists in the collection.
        /// </summary>
        /// <param name="code">Specifies the Code that identifies the <c>LinkType</c> object to locate in the collection.</param>
        public LinkType this[string code]
        {
            // The indexer returns null for an unknown code rather than throwing.
            get { return this.Find(code); }
        }

        /// <summary>
        /// Removes the <c>LinkType</c> of the specified GDM Link Type ID value from the collection.
        /// </summary>
        /// <param name="id">Specifies the ID that identifies the <c>LinkType</c> object to remove from the collection.</param>
        public new void Remove(int id)
        {
            //-----------------------------------------------------------------------
            this.Remove(this.Find(id));
            //-----------------------------------------------------------------------
        }

        /// <summary>
        /// Removes the <c>LinkType</c> of the specified case-insensitive GDM Link Type Code value from the collection.
        /// </summary>
        /// <param name="code">Specifies the Code that identifies the <c>LinkType</c> object to remove from the collection.</param>
        public new void Remove(string code)
        {
            //-----------------------------------------------------------------------
            this.Remove(this.Find(code));
            //-----------------------------------------------------------------------
        }

        /// <summary>
        /// Determines whether the collection contains the GDM Link Type ID specified or not.
        /// </summary>
        /// <param name="id">Specifies the ID of the <c>LinkType</c> object to locate in the collection.</param>
        public bool Contains(int id)
        {
            //-----------------------------------------------------------------------
            return this.Find(id) != null;
            //-----------------------------------------------------------------------
        }

        /// <summary>
        /// Determines whether the collection contains the GDM Link Type Code specified or not.
        /// </summary>
        /// <param name="code">Specifies the Code that identifies the <c>LinkType</c> object to locate in the collection.</param>
        public bool Contains(string code)
        {
            //-----------------------------------------------------------------------
            return this.Find(code) != null;
            //-----------------------------------------------------------------------
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the Link Type collection with the default initial capacity.
        /// </summary>
        public LinkTypes()
            : base(30)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Link Type collection with the specified initial capacity.
        /// </summary>
        /// <param name="capacity">The number of elements the collection can initially store.</param>
        public LinkTypes(int capacity)
            : base(capacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Link Type collection from the specified enumerable of Link Type objects.
        /// </summary>
        /// <param name="types">An enumerable of <see cref="LinkType"/> objects.</param>
        public LinkTypes(IEnumerable<LinkType> types)
            : base(types)
        {
        }
        #endregion
        #endregion

        #region Private Type Exposure
        /// <summary>
        /// This explicit member exposes ToArray to COM clients and returns the elements in their
        /// current order.
        /// </summary>
        LinkType[] _LinkTypes.ToArray()
        {
            #region Implementation
            //-----------------------------------------------------------------------
            return this.ToArray();
            //-----------------------------------------------------------------------
            #endregion
        }

        /// <summary>
        /// The bool result from Swap is passed back to COM callers unchanged.
        /// </summary>
        bool _LinkTypes.Swap(int fromIndex, int toIndex)
        {
            #region Implementation
            //-----------------------------------------------------------------------
            return this.Swap(fromIndex, toIndex);
            //-----------------------------------------------------------------------
            #endregion
        }

        void _LinkTypes.RemoveRange(int index, int count)
        {
            #region Implementation
            //-----------------------------------------------------------------------
            this.RemoveRange(index, count);
            //-----------------------------------------------------------------------
            #endregion
        }

        void _LinkTypes.Reverse()
        {
            #region Implementation
            //-----------------------------------------------------------------------
            this.Reverse();
            //-----------------------------------------------------------------------
            #endregion
        }

        void _LinkTypes.ReverseRange(int index, int count)
        {
            #region Implementation
            //-----------------------------------------------------------------------
            this.ReverseRange(index, count);
            //-----------------------------------------------------------------------
            #endregion
        }

        /// <summary>
        /// This lets COM callers remove an item by object reference rather than by ID or code.
        /// </summary>
        void _LinkTypes.Remove(LinkType type)
        {
            #region Implementation
            //-----------------------------------------------------------------------
            this.Remove(type);
            //-----------------------------------------------------------------------
            #endregion
        }
        #endregion
    }
}

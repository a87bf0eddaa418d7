/*
 * A list of CalendarType items built on Entities. It adds sorting by the SortBy setting, several
 * kinds of lookup through one Find method, and filters by calendar base type. The explicit
 * _CalendarTypes members pass COM calls on to the base list methods; those that return a range
 * wrap the result in a new CalendarTypes or a typed collection. The Find, Remove and Contains
 * overloads and the string indexer all go through Find, so they share its matching rules.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [Guid("A7818A2C-84D1-47E6-9BE7-FBB559BBA2E9")]
    [ComDefaultInterface(typeof(_CalendarTypes))]
    [ClassInterface(ClassInterfaceType.None)]
    public class CalendarTypes : Entities<CalendarTypes, CalendarType>, _CalendarTypes
    {
        #region INTERFACE

        #region METHODS

        /// <summary>
        /// Called for the comparisons in sorting. Any SortBy value not listed, including Name,
        /// sorts by Name. All string keys are compared ordinally and ignore case.
        /// </summary>
        protected override int Compare(CalendarType x, CalendarType y)
        {
            switch (SortBy)
            {
                case SortByMethod.IdNumber:
                    return x.Id.CompareTo(y.Id);

                case SortByMethod.BaseTypeId:
                    return x.BaseTypeId.CompareTo(y.BaseTypeId);

                case SortByMethod.Code:
                    return String.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);

                case SortByMethod.Uri:
                    return String.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);

                default:
                    return String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        #endregion

        #endregion

        #region METHODS

        IEnumerator _CalendarTypes.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The ref parameter only matches the COM signature. The array is passed on and is never
        /// reassigned.
        /// </summary>
        void _CalendarTypes.FromArray(ref CalendarType[] types)
        {
            FromArray(types);
        }

        void _CalendarTypes.AddRange(CalendarTypes types)
        {
            AddRange(types);
        }

        void _CalendarTypes.InsertRange(int index, CalendarTypes types)
        {
            InsertRange(index, types);
        }

        /// <summary>
        /// The base GetRange result is wrapped in a new CalendarTypes so COM callers receive the
        /// typed collection.
        /// </summary>
        CalendarTypes _CalendarTypes.GetRange(int index, int count)
        {
            return new CalendarTypes(GetRange(index, count));
        }

        Int32Collection _CalendarTypes.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _CalendarTypes.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        CalendarType[] _CalendarTypes.ToArray()
        {
            return ToArray();
        }

        bool _CalendarTypes.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _CalendarTypes.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _CalendarTypes.Reverse()
        {
            Reverse();
        }

        void _CalendarTypes.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _CalendarTypes.Remove(CalendarType type)
        {
            base.Remove(type);
        }

        public CalendarType Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        public CalendarType Find(string code)
        {
            return Find(code, FindByMethod.Code);
        }

        /// <summary>
        /// Returns the first match, or null if nothing matches. excludeId skips one Id, for example
        /// when checking that a code is unique among the other items. ignoreCase applies to every
        /// string comparison.
        /// </summary>
        public override CalendarType Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Id lookup ignores excludeId. The expression is converted once per item
                    // tested, so a non-numeric string throws as soon as the list has an item,
                    // while an empty list returns null.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Code:
                    return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.DisplayName:
                    // Takes whatever GetEnclosed returns for '(' and ')' from the trimmed text. If
                    // that result is not empty, it is looked up as a Code. If it is empty, the
                    // whole untrimmed text is compared against DisplayName.
                    var data = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
                    if (string.IsNullOrEmpty(data))
                        return this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                    return Find(data, FindByMethod.Code, excludeId, ignoreCase);

                default:
                    // Any other findBy value picks a mode from the value itself: if
                    // Information.IsNumeric accepts it, Id lookup is used; otherwise Code lookup.
                    // Both are handled by explicit cases, so the recursion ends after one step.
                    return Find(expression, (Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code), excludeId, ignoreCase);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public IEnumerable<CalendarInfo> ToCalendars()
        {
            // The projection is lazy: a new CalendarInfo is made for each item every time the
            // result is enumerated. The attribute hides the method from editor completion lists.
            return this.Select(p => new CalendarInfo(p));
        }

        public IEnumerable<string> GetNames(CalendarBaseType baseType)
        {
            // The set is created on each enumeration, because the whole iterator body runs lazily.
            // Names are removed as duplicates ignoring case, and the first occurrence wins.
            // Quoting matches every base type for which IsQuoting() is true, not just the Quoting
            // value itself.
            var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (baseType == CalendarBaseType.Quoting)
            {
                foreach (CalendarType p in this.Where(type => type.BaseType.IsQuoting() && hs.Add(type.Name)))
                    yield return p.Name;
            }
            else
            {
                foreach (CalendarType p in this.Where(type => type.BaseType == baseType && hs.Add(type.Name)))
                    yield return p.Name;
            }
        }

        public IEnumerable<CalendarType> GetCalendarTypes(CalendarBaseType baseType)
        {
            // Same base-type filter as GetNames, including the wider Quoting group, but with no
            // removal of duplicates.
            if (baseType == CalendarBaseType.Quoting)
            {
                foreach (CalendarType type in this.Where(type => type.BaseType.IsQuoting()))
                    yield return type;
            }
            else
            {
                foreach (CalendarType type in this.Where(type => type.BaseType == baseType))
                    yield return type;
            }
        }

        public void Remove(int id)
        {
            // When no item has this id, null is passed to base.Remove.
            base.Remove(Find(id));
        }

        public void Remove(string code)
        {
            base.Remove(Find(code));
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

        #region PROPERTIES

        /// <summary>
        /// Lookup is by Code through Find. A missing code returns null instead of throwing.
        /// </summary>
        public CalendarType this[string code]
        {
            get { return Find(code); }
        }

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// The default constructor reserves room for 100 items.
        /// </summary>
        public CalendarTypes()
            : base(100) { }

        public CalendarTypes(int capacity)
            : base(capacity) { }

        public CalendarTypes(IEnumerable<CalendarType> types)
            : base(types) { }

        #endregion
    }
}

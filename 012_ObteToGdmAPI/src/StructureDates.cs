/*
 * Holds a list of StructureDate entities on the Entities base, keyed mainly by date. A Name search
 * matches OnDate, and the default sort is by OnDate. The explicit _StructureDates members expose
 * the inherited list operations through the COM default interface. Version search, deep cloning,
 * id resets and relation enforcement are applied to each date in list order.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_StructureDates))]
    [Guid("AE5A1A60-21F7-4EF4-99AD-C001CE16E176")]
    public class StructureDates : Entities<StructureDates, StructureDate>, _StructureDates
    {
        #region StructureDates Explicit Members

        IEnumerator _StructureDates.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _StructureDates.FromArray(ref StructureDate[] structureDates)
        {
            FromArray(structureDates);
        }

        void _StructureDates.AddRange(StructureDates structureDates)
        {
            AddRange(structureDates);
        }

        void _StructureDates.InsertRange(int index, StructureDates structureDates)
        {
            InsertRange(index, structureDates);
        }

        StructureDates _StructureDates.GetRange(int index, int count)
        {
            // The range is wrapped in a new StructureDates collection for the interface's return
            // type.
            return new StructureDates(GetRange(index, count));
        }

        Int32Collection _StructureDates.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _StructureDates.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        StructureDate[] _StructureDates.ToArray()
        {
            return ToArray();
        }

        bool _StructureDates.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _StructureDates.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _StructureDates.Reverse()
        {
            Reverse();
        }

        void _StructureDates.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _StructureDates.Remove(StructureDate structureDate)
        {
            base.Remove(structureDate);
        }

        #endregion

        protected override int Compare(StructureDate x, StructureDate y)
        {
            // Any SortBy other than Id or Uri sorts by OnDate, earliest first. Uri compares
            // ordinally and ignores case.
            return SortBy switch
            {
                SortByMethod.Id => x.Id.CompareTo(y.Id),
                SortByMethod.Uri => string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase),
                _ => x.OnDate.CompareTo(y.OnDate),
            };
        }

        #region StructureDates 4G Members

        public StructureDate Find(int id)
        {
            return this.Find(id, FindByMethod.Id);
        }

        public StructureDate Find(DateTime onDate)
        {
            // Dates use the Name search method, which the Find below treats as a match on OnDate.
            return this.Find(onDate, FindByMethod.Name);
        }

        public override StructureDate Find(object expression, FindByMethod findBy,
            int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // An Id search ignores excludeId and ignoreCase.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Name:
                    // When Information.IsDate rejects the expression, the switch breaks out and
                    // null is returned without trying any other kind of match.
                    if (Information.IsDate(expression))
                    {
                        // The expression is converted to DateTime, so a date held in another
                        // type, such as a string, is accepted as well. The dates
                        // must match exactly, time part included.
                        var dt = Convert.ToDateTime(expression);
                        return this.FirstOrDefault(p => p.OnDate == dt && p.Id != excludeId);
                    }
                    break;

                case FindByMethod.Uri:
                    // Skips the date whose Id equals excludeId. ignoreCase decides whether letter
                    // case matters.
                    return this.FirstOrDefault(p => string.Compare(p.Uri,
                        Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:
                    // Any other findBy, Type included, is resolved again as Id when the expression
                    // is numeric, or as Uri otherwise, not as Name. For example, Find("x",
                    // FindByMethod.Type) becomes a Uri search for "x".
                    return this.Find(expression, Information.IsNumeric(expression) ?
                        FindByMethod.Id : FindByMethod.Uri, excludeId, ignoreCase);
            }

            // Reached only from the Name case when the expression is not a date.
            return null;
        }

        public StructureVersion FindVersion(int id)
        {
            return this.FindVersion(id, FindByMethod.Id);
        }

        public StructureVersion FindVersion(string name)
        {
            return this.FindVersion(name, FindByMethod.Name);
        }

        public StructureVersion FindVersion(object expression, FindByMethod findBy,
            int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Returns the first non-null version found across the dates in list order, and stops
            // at that hit.
            return this.Select(cd => cd.FindVersion(expression, findBy, excludeId,
                ignoreCase)).FirstOrDefault(vr => vr != null);
        }

        #endregion

        public override StructureDates Clone()
        {
            // Each date is cloned with children, so the copy has its own versions pointing at the
            // cloned dates.
            return new StructureDates(this.Select(p => p.Clone(true)));
        }

        /// <summary>
        /// Resets the identities value for this Entity.
        /// </summary>
        public virtual void ResetIds()
        {
            this.ForEach(p => p.ResetIds());
        }

        /// <summary>
        /// Enforces all of the relationships within this Entity.
        /// </summary>
        public void EnforceRelations()
        {
            this.ForEach(p => p.EnforceRelations());
        }

        public void EnforceRelations(int structureDateId, string structureDateUri)
        {
            // Every date gets the same id and Uri, so all their versions point at one structure
            // date.
            this.ForEach(p => p.EnforceRelations(structureDateId, structureDateUri));
        }

        public static void EnforceRelations(IEnumerable<StructureDate> structureDates)
        {
            structureDates.ForEach(p => p.EnforceRelations());
        }

        public static void EnforceRelations(IEnumerable<StructureDate> structureDates,
            int structureDateId, string structureDateUri)
        {
            structureDates.ForEach(p => p.EnforceRelations(structureDateId, structureDateUri));
        }

        public void Remove(int id)
        {
            // Removes the first date with that id, as found by the Id search.
            this.Remove(Find(id));
        }

        public bool Contains(int id)
        {
            return (Find(id) != null);
        }

        /// <summary>
        /// Starts with a capacity of 100.
        /// </summary>
        public StructureDates() : base(100) { }

        public StructureDates(int capacity) : base(capacity) { }

        public StructureDates(IEnumerable<StructureDate> structureDates) : base(structureDates) { }
    }
}

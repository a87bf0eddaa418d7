/*
 * Holds an ordered collection of DataLoad entries built on Entities, adding lookups by id or name
 * and an ordering by id or name. The _DataLoads members are explicit interface implementations
 * that forward to the inherited collection methods. Ranges and ids are wrapped in DataLoads and
 * Int32Collection objects so interface callers receive those types. Every id and name helper
 * routes through the overridden Find.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    [Guid("7C08FEB1-DB93-40E0-8FFF-BE45F8B50DB9")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_DataLoads))]
    [Serializable()]
    public class DataLoads : Entities<DataLoads, DataLoad>, _DataLoads
    {
        #region _DatLoads
        System.Collections.IEnumerator _DataLoads.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        /// <summary>
        /// The array arrives by reference to match the interface signature but is passed on by
        /// value, and the reference is never reassigned.
        /// </summary>
        void _DataLoads.FromArray(ref DataLoad[] dataLoads)
        {
            FromArray(dataLoads);
        }

        void _DataLoads.AddRange(DataLoads dataLoads)
        {
            AddRange(dataLoads);
        }

        void _DataLoads.InsertRange(int index, DataLoads dataLoads)
        {
            InsertRange(index, dataLoads);
        }

        /// <summary>
        /// Wraps the inherited range in a new DataLoads instance for interface callers.
        /// </summary>
        DataLoads _DataLoads.GetRange(int index, int count)
        {
            return new DataLoads(GetRange(index, count));
        }

        Int32Collection _DataLoads.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        DataLoad[] _DataLoads.ToArray()
        {
            return ToArray();
        }

        bool _DataLoads.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _DataLoads.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _DataLoads.Reverse()
        {
            Reverse();
        }

        void _DataLoads.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _DataLoads.Remove(DataLoad dataLoad)
        {
            Remove(dataLoad);
        }
        #endregion

        #region Sorted
        /// <summary>
        /// Any SortBy other than Id orders by Name, ordinal and case-insensitive, so "alpha" and
        /// "Alpha" compare equal.
        /// </summary>
        protected override int Compare(DataLoad x, DataLoad y)
        {
            int result;
            if (SortBy == SortByMethod.Id) result = x.Id.CompareTo(y.Id);
            else result = String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            return result;
        }
        #endregion

        #region Find methods
        public DataLoad Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        public DataLoad Find(string name)
        {
            return Find(name, FindByMethod.Name);
        }

        /// <summary>
        /// Id lookups compare with Convert.ToInt32(expression), which can throw FormatException for
        /// a non-numeric string, and ignore excludeId. Name lookups honour ignoreCase and
        /// excludeId, so excludeId 5 skips the entry with Id 5. Any other findBy re-dispatches
        /// once: a numeric "12" becomes an Id lookup for 12, and other text becomes a Name lookup.
        /// Returns null when nothing matches.
        /// </summary>
        public override DataLoad Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return findBy == FindByMethod.Id ? this.FirstOrDefault(x => x.Id == Convert.ToInt32(expression)) :
                findBy == FindByMethod.Name ? this.FirstOrDefault(x => 0 == String.Compare(x.Name, Convert.ToString(expression), ignoreCase) && x.Id != excludeId) :
                Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
        }

        /// <summary>
        /// Returns null, not an exception, when no load has that name.
        /// </summary>
        public DataLoad this[string name]
        {
            get { return Find(name); }
        }

        public void Remove(int id)
        {
            Remove(Find(id));
        }

        public void Remove(string name)
        {
            Remove(Find(name));
        }

        public bool Contains(int id)
        {
            return Find(id) != null;
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The parameterless constructor passes an initial capacity of 30 to the base collection.
        /// </summary>
        public DataLoads() : base(30) { }
        public DataLoads(int capacity) : base(capacity) { }
        public DataLoads(System.Collections.Generic.IEnumerable<DataLoad> dataLoads) : base(dataLoads) { }
        #endregion
    }
}

/*
 * Typed, sortable collection of FinaliserParameter objects with lookups by id, name, value, or by
 * the three-part key of parameter name, finaliser name and finaliser type. The explicit interface
 * members forward to the base collection or to the value helpers so the collection can be driven
 * through its interface. SyncParameters builds a new collection from this one's entries with
 * values taken from a second set, and AsServiceItems regroups the entries into one ServiceItem per
 * finaliser name and type.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{
    [Serializable]
    [Guid("314BEE88-0D39-4B8C-A0A0-BB2E0D955C52")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_FinaliserParameters))]
    public class FinaliserParameters : Entities<FinaliserParameters, FinaliserParameter>, _FinaliserParameters
    {
        #region Methods

        IEnumerator _FinaliserParameters.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _FinaliserParameters.FromArray(ref FinaliserParameter[] parameters)
        {
            base.FromArray(parameters);
        }

        void _FinaliserParameters.AddRange(FinaliserParameters parameters)
        {
            base.AddRange(parameters);
        }

        void _FinaliserParameters.InsertRange(int index, FinaliserParameters parameters)
        {
            base.InsertRange(index, parameters);
        }

        FinaliserParameters _FinaliserParameters.GetRange(int index, int count)
        {
            // Wraps the base range in a new FinaliserParameters so the interface returns the typed
            // collection.
            return new FinaliserParameters(base.GetRange(index, count));
        }

        FinaliserParameter[] _FinaliserParameters.ToArray()
        {
            return base.ToArray();
        }

        bool _FinaliserParameters.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _FinaliserParameters.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _FinaliserParameters.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _FinaliserParameters.Remove(FinaliserParameter parameter)
        {
            base.Remove(parameter);
        }

        /// <summary>
        /// An explicit interface member cannot be reached through `this`, so this calls the
        /// GetValueAsDouble visible on the collection itself rather than recursing; the other
        /// getters and setters below follow the same pattern.
        /// </summary>
        double _FinaliserParameters.GetValueAsDouble(string name)
        {
            return this.GetValueAsDouble(name);
        }

        int _FinaliserParameters.GetValueAsInteger(string name)
        {
            return this.GetValueAsInteger(name);
        }

        DateTime _FinaliserParameters.GetValueAsDateTime(string name)
        {
            return this.GetValueAsDateTime(name);
        }

        bool _FinaliserParameters.GetValueAsBoolean(string name)
        {
            return this.GetValueAsBoolean(name);
        }

        string _FinaliserParameters.GetValue(string name, bool ignoreCase)
        {
            return this.GetValue(name, ignoreCase);
        }

        FinaliserParameter _FinaliserParameters.SetValue(string name, string value)
        {
            return this.SetValue(name, value);
        }

        FinaliserParameter _FinaliserParameters.SetValueAsDateTime(string name, DateTime value)
        {
            return this.SetValueAsDateTime(name, value);
        }

        FinaliserParameter _FinaliserParameters.SetValueAsInteger(string name, int value)
        {
            return this.SetValueAsInteger(name, value);
        }

        FinaliserParameter _FinaliserParameters.SetValueAsDouble(string name, double value)
        {
            return this.SetValueAsDouble(name, value);
        }

        FinaliserParameter _FinaliserParameters.SetValueAsBoolean(string name, bool value)
        {
            return this.SetValueAsBoolean(name, value);
        }

        protected override int Compare(FinaliserParameter x, FinaliserParameter y)
        {
            int toReturn;

            // ByValue orders by Value; every other SortBy setting orders by Name. Both compare
            // ordinally ignoring case, and a null string sorts before any non-null one.
            if (SortBy == SortByMethod.ByValue)
            {
                toReturn = string.Compare(x.Value, y.Value, StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                toReturn = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }

            return toReturn;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the first entry whose Name matches, ignoring case, or null.
        /// </summary>
        public FinaliserParameter this[string role]
        {
            get { return Find(role); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with room for 30 entries.
        /// </summary>
        public FinaliserParameters()
            : base(30)
        {

        }

        public FinaliserParameters(int capacity)
            : base(capacity)
        {

        }

        public FinaliserParameters(IEnumerable<FinaliserParameter> parameters)
            : base(parameters)
        {

        }

        public FinaliserParameters(IEnumerable<IReadOnlyPropertyItem> items)
            : base
            (
                from p in items
                select new FinaliserParameter(p)
            )
        {

        }

        #endregion

        #region Methods

        public FinaliserParameters SyncParameters(FinaliserParameterInfos parameters)
        {
            // Each info is first turned into a FinaliserParameter and the typed overload does the
            // syncing.
            return SyncParameters(
                    new FinaliserParameters(
                        from pm in parameters
                        select new FinaliserParameter(pm)
                    )
                );
        }

        /// <summary>
        /// The result has one clone per entry of this collection, in this order; this collection is
        /// not changed and entries that exist only in the argument are dropped. For an entry with
        /// Name "Host", finaliser "Pdf" and Value "a", a matching argument entry with Value "b"
        /// gives a clone with Value "b" while its Description, Type and other fields stay as in
        /// this collection.
        /// </summary>
        public FinaliserParameters SyncParameters(FinaliserParameters parameters)
        {
            var list = new FinaliserParameters();

            foreach (var item in this)
            {
                var newItem = item.Clone();
                var param = parameters.Find(item.Name, item.FinaliserName, item.FinaliserType);

                if (param != null)
                {
                    // Only Value is taken from the matching entry.
                    newItem.Value = param.Value;
                }

                list.Add(newItem);
            }

            return list;
        }

        public void Reset()
        {
            this.ForEach(p => p.Reset());
        }

        public FinaliserParameter Find(string name)
        {
            // Name lookup with int.MinValue as excludeId, so no entry is excluded by id.
            return Find(name, FindByMethod.Name, int.MinValue);
        }

        public override FinaliserParameter Find(object expression, FindByMethod findBy,
            int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                // Matches on Id alone; excludeId and ignoreCase play no part. The expression is
                // converted on each comparison, so a value that cannot convert to int throws.
                case FindByMethod.Id:

                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Name:

                    // Uses string.Compare with a bool, which compares by the current culture,
                    // unlike the ordinal comparisons in Compare and the three-part Find.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Value:

                    return this.FirstOrDefault(p => string.Compare(p.Value, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                // Any other FindBy value finds nothing.
                default:

                    return null;
            }
        }

        /// <summary>
        /// All three parts must match: the finaliser type exactly, and both names ordinally
        /// ignoring case. The first match wins.
        /// </summary>
        public FinaliserParameter Find(string name, string finaliserName, FinaliserType finaliserType)
        {
            return this.FirstOrDefault(p => p.FinaliserType == finaliserType && string.Compare(p.FinaliserName, finaliserName, StringComparison.OrdinalIgnoreCase) == 0 && string.Compare(p.Name, name, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Groups entries by finaliser name and type in order of first appearance, e.g. A(Pdf),
        /// B(Pdf), C(Csv) give a Pdf item holding A and B, then a Csv item holding C.
        /// </summary>
        public ServiceItems AsServiceItems()
        {
            ServiceItems items = new ServiceItems();

            foreach (var parameter in this)
            {
                var item = items.Find(parameter.FinaliserName, parameter.FinaliserType);

                // A ServiceItem is created the first time a finaliser name and type pair is met,
                // so later entries of that pair join it.
                if (item == null)
                {
                    item = new ServiceItem { Name = parameter.FinaliserName, Type = parameter.FinaliserType };
                    items.Add(item);
                }

                // Each entry is added as a new FinaliserParameterInfo built from it rather than as
                // the entry object itself.
                item.Parameters.Add(new FinaliserParameterInfo(parameter));
            }

            return items;
        }

        #endregion
    }
}

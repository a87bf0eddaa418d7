/*
 * Ordered list of finaliser parameters, built on Entities, with lookups by name, value, Id, or the
 * combination of finaliser type, finaliser name and parameter name. Each explicit
 * _FinaliserParameterInfos member only forwards to the base class or to a same-named member on
 * this instance, so COM callers and .NET callers run the same code. Sorting compares either names
 * or values, depending on SortBy. A lookup by name returns the first match in list order, so a
 * later parameter with the same name is reached only by index or through the three-part Find.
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
    /// <summary>
    /// Ordered, COM-visible list of finaliser parameter values (the parameters a service item carries); the explicit _FinaliserParameterInfos members
    /// forward COM calls to the generic base so both paths share one behaviour.
    /// </summary>
    [Serializable]
    [Guid("8D5A2E71-3C96-4B0F-9E47-A1F6C8B3D259")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_FinaliserParameterInfos))]
    public class FinaliserParameterInfos : Entities<FinaliserParameterInfos, FinaliserParameterInfo>, _FinaliserParameterInfos
    {
        #region Methods

        /// <summary>
        /// Hands COM the non-generic enumerator, which walks the same items in list order.
        /// </summary>
        IEnumerator _FinaliserParameterInfos.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The ref form exists only for COM marshalling; the array is passed on as it is and never
        /// reassigned.
        /// </summary>
        void _FinaliserParameterInfos.FromArray(ref FinaliserParameterInfo[] parameters)
        {
            base.FromArray(parameters);
        }

        void _FinaliserParameterInfos.AddRange(FinaliserParameterInfos parameters)
        {
            base.AddRange(parameters);
        }

        void _FinaliserParameterInfos.InsertRange(int index, FinaliserParameterInfos parameters)
        {
            base.InsertRange(index, parameters);
        }

        FinaliserParameterInfos _FinaliserParameterInfos.GetRange(int index, int count)
        {
            // Wraps the base range in a new FinaliserParameterInfos so the COM caller receives a
            // type that exposes this interface.
            return new FinaliserParameterInfos(base.GetRange(index, count));
        }

        FinaliserParameterInfo[] _FinaliserParameterInfos.ToArray()
        {
            return base.ToArray();
        }

        bool _FinaliserParameterInfos.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _FinaliserParameterInfos.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _FinaliserParameterInfos.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _FinaliserParameterInfos.Remove(FinaliserParameterInfo parameter)
        {
            base.Remove(parameter);
        }

        double _FinaliserParameterInfos.GetValueAsDouble(string name)
        {
            // Explicit interface members cannot be called by name on this, so this call resolves
            // to another member and does not recurse.
            return this.GetValueAsDouble(name);
        }

        int _FinaliserParameterInfos.GetValueAsInteger(string name)
        {
            return this.GetValueAsInteger(name);
        }

        DateTime _FinaliserParameterInfos.GetValueAsDateTime(string name)
        {
            return this.GetValueAsDateTime(name);
        }

        bool _FinaliserParameterInfos.GetValueAsBoolean(string name)
        {
            return this.GetValueAsBoolean(name);
        }

        string _FinaliserParameterInfos.GetValue(string name, bool ignoreCase)
        {
            return this.GetValue(name, ignoreCase);
        }

        FinaliserParameterInfo _FinaliserParameterInfos.SetValue(string name, string value)
        {
            return this.SetValue(name, value);
        }

        FinaliserParameterInfo _FinaliserParameterInfos.SetValueAsDateTime(string name, DateTime value)
        {
            return this.SetValueAsDateTime(name, value);
        }

        FinaliserParameterInfo _FinaliserParameterInfos.SetValueAsInteger(string name, int value)
        {
            return this.SetValueAsInteger(name, value);
        }

        FinaliserParameterInfo _FinaliserParameterInfos.SetValueAsDouble(string name, double value)
        {
            return this.SetValueAsDouble(name, value);
        }

        FinaliserParameterInfo _FinaliserParameterInfos.SetValueAsBoolean(string name, bool value)
        {
            return this.SetValueAsBoolean(name, value);
        }

        protected override int Compare(FinaliserParameterInfo x, FinaliserParameterInfo y)
        {
            int toReturn;

            // Any SortBy other than ByValue sorts by name; ordinal ignore-case makes "rate" and
            // "RATE" equal, and a null string sorts before any non-null one.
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

        public FinaliserParameterInfo this[string role]
        {
            // The role argument is matched against Name through Find(string), so the indexer
            // returns the first case-insensitive match or null; it has no setter.
            get { return Find(role); }
        }

        #endregion

        #region Constructors

        public FinaliserParameterInfos()
            : base(30)
        {

        }

        public FinaliserParameterInfos(int capacity)
            : base(capacity)
        {

        }

        public FinaliserParameterInfos(IEnumerable<FinaliserParameterInfo> parameters)
            : base(parameters)
        {

        }

        #endregion

        #region Methods

        public void Reset()
        {
            // Clears every value but keeps names and finalisers, so the same parameter set can be
            // filled again.
            this.ForEach(p => p.Reset());
        }

        public FinaliserParameterInfo Find(string name)
        {
            // Passing int.MinValue as excludeId leaves no item out unless one has exactly that Id.
            return Find(name, FindByMethod.Name, int.MinValue);
        }

        /// <summary>
        /// ignoreCase applies only to the Name and Value cases; any FindByMethod other than Id,
        /// Name or Value returns null.
        /// </summary>
        public override FinaliserParameterInfo Find(object expression, FindByMethod findBy,
            int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:

                    // The Id case ignores excludeId; Convert.ToInt32 throws a FormatException on
                    // non-numeric text and turns null into 0.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Name:

                    // The bool overload of string.Compare is culture-sensitive, unlike the ordinal
                    // comparisons in Compare and in the three-part Find.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Value:

                    return this.FirstOrDefault(p => string.Compare(p.Value, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:

                    return null;
            }
        }

        public FinaliserParameterInfo Find(string name, string finaliserName, FinaliserType finaliserType)
        {
            // All three parts must match: the type exactly, and the two names ordinal and
            // case-insensitive, so same-named parameters of different finalisers stay distinct.
            return this.FirstOrDefault(p => p.FinaliserType == finaliserType && string.Compare(p.FinaliserName, finaliserName, StringComparison.OrdinalIgnoreCase) == 0 && string.Compare(p.Name, name, StringComparison.OrdinalIgnoreCase) == 0);
        }

        #endregion
    }
}

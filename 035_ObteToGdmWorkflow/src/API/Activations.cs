/*
 * A typed, ordered collection of Activation objects on Entities, with lookup by Id or name and
 * sorting by name. The explicit _Activations members forward to the base collection, wrapping
 * range and Id results in Activations and Int32Collection. Every Find, Remove and Contains
 * overload goes through Find(object, FindByMethod, ...). That method differs from the one in
 * Actions by converting the Id expression with Convert.ToInt32 instead of casting it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
namespace ObteTo.Gdm.Workflow.API
{
    [Guid("85EAA467-F1CF-4EE7-978B-24F29E835102"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_Activations)), XmlType(Namespace = "java:com.lorvidex.workflow")]
    [Serializable]
    public class Activations : Entities<Activations, Activation>, _Activations
    {
        IEnumerator _Activations.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _Activations.FromArray(ref Activation[] activations)
        {
            FromArray(activations);
        }

        void _Activations.AddRange(Activations activations)
        {
            AddRange(activations);
        }

        void _Activations.InsertRange(int index, Activations activations)
        {
            InsertRange(index, activations);
        }

        Activations _Activations.GetRange(int index, int count)
        {
            return new Activations(GetRange(index, count));
        }

        Int32Collection _Activations.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        protected override int Compare(Activation x, Activation y)
        {
            var value = SortBy;
            // Sorting uses Name only, case-insensitive and ordinal; items whose names differ only
            // in case compare as equal.
            return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }

        public Activation Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        public Activation Find(string name)
        {
            return Find(name, FindByMethod.Name);
        }

        public override Activation Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    {
                        // The expression is converted to int, so numeric strings and other
                        // numeric types are accepted for FindByMethod.Id.
                        int id = Convert.ToInt32(expression);
                        // Returns the first Activation with that Id, or null, and ignores
                        // excludeId. For example, the string "7" and the long 7 both find Id 7,
                        // and a null expression converts to 0.
                        return (from p in this
                               where p.Id == id
                               select p).FirstOrDefault<Activation>();
                    }

                case FindByMethod.Name:
                    {
                        // Returns the first Activation whose Name equals the string under the
                        // ignoreCase setting and whose Id is not excludeId. Passing an item's own
                        // Id as excludeId therefore finds only other items with the same name.
                        return (from p in this
                               where string.Compare(p.Name, (string)expression, ignoreCase) == 0 && p.Id != excludeId
                               select p).FirstOrDefault<Activation>();
                    }

                default:
                    {
                        // Other FindByMethod values choose the search from the expression. Values
                        // that Information.IsNumeric accepts recurse as an Id search, where
                        // Convert.ToInt32 handles them; everything else recurses as a name search.
                        return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
                    }
            }
        }

        public void Remove(string className)
        {
            // className is matched against Name through Find(string); if nothing matches, Find
            // yields null and that null is handed to Remove.
            Remove(Find(className));
        }

        public void Remove(int id)
        {
            Remove(Find(id));
        }

        public bool Contains(string className)
        {
            return Find(className) is object;
        }

        public bool Contains(int id)
        {
            return Find(id) is object;
        }

        /// <summary>
        /// Passes 30 through the same base constructor that Activations(int capacity) uses.
        /// </summary>
        public Activations() : base(30)
        {
        }

        public Activations(int capacity) : base(capacity)
        {
        }

        public Activations(IEnumerable<Activation> activations) : base(activations)
        {
        }

        Activation[] _Activations.ToArray()
        {
            return ToArray();
        }

        bool _Activations.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _Activations.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _Activations.Reverse()
        {
            Reverse();
        }

        void _Activations.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _Activations.Remove(Activation activation)
        {
            Remove(activation);
        }

        int _Activations.Capacity
        {
            get
            {
                return base.Capacity;
            }

            set
            {
                base.Capacity = value;
            }
        }
    }
}

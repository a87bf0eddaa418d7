/*
 * Keeps a COM-visible list of Execution objects on the Entities base. Most members are explicit
 * _Executions implementations that only forward to the inherited list operations. Sorting compares
 * by Id. Lookup, removal and membership all go through the Find override, which matches by Id
 * alone.
 */
namespace ObteTo.Gdm.Workflow.API
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;


    [Guid("85EAA467-F1CF-4EE7-978B-24F29E835109"), ComDefaultInterface(typeof(_Executions))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.workflow")]
    [Serializable]
    public class Executions : Entities<Executions, Execution>, _Executions
    {
        System.Collections.IEnumerator _Executions.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _Executions.FromArray(ref Execution[] executions)
        {
            FromArray(executions);
        }

        void _Executions.AddRange(Executions executions)
        {
            AddRange(executions);
        }

        void _Executions.InsertRange(int index, Executions executions)
        {
            InsertRange(index, executions);
        }

        Executions _Executions.GetRange(Int32 index, Int32 count)
        {
            // The returned items are wrapped in a new Executions, so COM callers get this
            // collection type.
            return new Executions(GetRange(index, count));
        }


        protected override Int32 Compare(Execution x, Execution y)
        {
            // Sorts ascending by Id, so 3 comes before 10, and equal Ids compare as a tie.
            return x.Id.CompareTo(y.Id);
        }



        public Execution Find(Int32 id)
        {
            return Find(id, FindByMethod.Id);
        }

        public override Execution Find(Object expression, FindByMethod findBy, Int32 excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // findBy, excludeId and ignoreCase are not used. The expression is unboxed straight to
            // Int32, so it must hold an Int32: a string "5" or a boxed Int64 throws
            // InvalidCastException. The result is the first item with that Id, or null.
            return this.FirstOrDefault(p => p.Id == (Int32)expression);
        }


        public void Remove(Int32 id)
        {
            // Find gives null when no item has the Id, and that null is what is passed to
            // base.Remove.
            base.Remove(Find(id));
        }

        public bool Contains(Int32 id)
        {
            // True only when Find locates an item with this Id.
            return this.Find(id) != null;
        }


        /// <summary>
        /// The default starting capacity is 30.
        /// </summary>
        public Executions() : base (30)
        {
        }

        public Executions(Int32 capacity) : base (capacity)
        {
        }

        public Executions(IEnumerable<Execution> executions) : base(executions)
        {
        }



        Execution[] _Executions.ToArray()
        {
            return ToArray();
        }
        Boolean _Executions.Swap(Int32 fromIndex, Int32 toIndex)
        {
            return Swap(fromIndex, toIndex);
        }
        void _Executions.RemoveRange(Int32 index, Int32 count)
        {
            RemoveRange(index, count);
        }
        void _Executions.Reverse()
        {
            Reverse();
        }
        void _Executions.ReverseRange(Int32 index, Int32 count)
        {
            ReverseRange(index, count);
        }
        void _Executions.Remove(Execution execution)
        {
            Remove(execution);
        }
        Int32 _Executions.Capacity
        {
            get
            {
                return this.Capacity;
            }
            set
            {
                this.Capacity = value;
            }
        }
        
    }
}

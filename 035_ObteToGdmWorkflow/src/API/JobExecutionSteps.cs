/*
 * Keeps a COM-visible list of JobExecutionStep objects on the Entities base, and most members are
 * explicit _JobExecutionSteps implementations that forward to inherited operations. Items sort by
 * Name without regard to case. The Find override looks steps up by Id or by name, and Remove and
 * Contains are built on the Id lookup.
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


    [Guid("2ED3E6AD-A481-43B8-953A-5A4E62395314"), ComDefaultInterface(typeof(_JobExecutionSteps))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.workflow")]
    [Serializable]
    public class JobExecutionSteps : Entities<JobExecutionSteps, JobExecutionStep>, _JobExecutionSteps
    {
        System.Collections.IEnumerator _JobExecutionSteps.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _JobExecutionSteps.FromArray(ref JobExecutionStep[] steps)
        {
            FromArray(steps);
        }

        void _JobExecutionSteps.AddRange(JobExecutionSteps steps)
        {
            AddRange(steps);
        }

        void _JobExecutionSteps.InsertRange(int index, JobExecutionSteps steps)
        {
            InsertRange(index, steps);
        }

        JobExecutionSteps _JobExecutionSteps.GetRange(int index, int count)
        {
            // The returned items are wrapped in a new JobExecutionSteps for COM callers.
            return new JobExecutionSteps(GetRange(index, count));
        }

        Int32Collection _JobExecutionSteps.GetIds()
        {
            // Wraps the inherited id list in an Int32Collection.
            return new Int32Collection(this.GetIds());
        }


        protected override Int32 Compare(JobExecutionStep x, JobExecutionStep y)
        {
            // Ordinal and case-insensitive, so "alpha" and "ALPHA" tie, and a null name sorts
            // before any string.
            return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }


        public JobExecutionStep Find(Int32 id)
        {
            return Find(id, FindByMethod.Id);
        }

        public JobExecutionStep Find(String name)
        {
            return Find(name, FindByMethod.Name);
        }

        public override JobExecutionStep Find(Object expression, FindByMethod findBy, Int32 excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Convert.ToInt32 accepts an Int32 or numeric text such as "42"; non-numeric
                    // text throws FormatException.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Name:
                    // Uses the culture-aware string.Compare overload with ignoreCase and skips the
                    // item whose Id equals excludeId. The default Int32.MinValue excludes only an
                    // item with that exact Id.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:
                    // Any other findBy value, such as Uri, becomes Id when Information.IsNumeric
                    // accepts the expression and Name otherwise, then Find runs once more. For
                    // example, "42" is looked up by Id and "load" by Name.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }

        }



        public void Remove(Int32 id)
        {
            // Removes the step found by Id straight from InnerList; when no step has that Id, Find
            // gives null.
            base.InnerList.Remove(Find(id));
        }

        public bool Contains(Int32 id)
        {
            // True only when a step with this Id exists.
            return this.Find(id) != null;
        }


        /// <summary>
        /// The default starting capacity is 50.
        /// </summary>
        public JobExecutionSteps() : base (50)
        {
        }

        public JobExecutionSteps(Int32 capacity) : base (capacity)
        {
        }

        public JobExecutionSteps(IEnumerable<JobExecutionStep> steps) : base(steps)
        {
        }



        JobExecutionStep[] _JobExecutionSteps.ToArray()
        {
            return ToArray();
        }
        Boolean _JobExecutionSteps.Swap(Int32 fromIndex, Int32 toIndex)
        {
            return Swap(fromIndex, toIndex);
        }
        void _JobExecutionSteps.RemoveRange(Int32 index, Int32 count)
        {
            RemoveRange(index, count);
        }
        void _JobExecutionSteps.Reverse()
        {
            Reverse();
        }
        void _JobExecutionSteps.ReverseRange(Int32 index, Int32 count)
        {
            ReverseRange(index, count);
        }
        void _JobExecutionSteps.Remove(JobExecutionStep step)
        {
            Remove(step);
        }
        Int32 _JobExecutionSteps.Capacity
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

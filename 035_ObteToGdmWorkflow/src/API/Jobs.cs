/*
 * Keeps a COM-visible list of Job objects on the Entities base, and most members are explicit
 * _Jobs implementations that forward to inherited operations. Sorting follows the SortBy setting.
 * Every lookup, removal and membership test goes through the Find override, which can match by Id,
 * name or Uri. GetIds and GetUris return the inherited lists as COM collection types.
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


    [Guid("85EAA467-F1CF-4EE7-978B-24F29E835111"), ComDefaultInterface(typeof(_Jobs))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.workflow")]
    [Serializable]
    public class Jobs : Entities<Jobs, Job>, _Jobs
    {
        System.Collections.IEnumerator _Jobs.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _Jobs.FromArray(ref Job[] jobs)
        {
            FromArray(jobs);
        }

        void _Jobs.AddRange(Jobs jobs)
        {
            AddRange(jobs);
        }

        void _Jobs.InsertRange(int index, Jobs jobs)
        {
            InsertRange(index, jobs);
        }

        Jobs _Jobs.GetRange(int index, int count)
        {
            // The returned items are wrapped in a new Jobs for COM callers.
            return new Jobs(GetRange(index, count));
        }

        Int32Collection _Jobs.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _Jobs.GetUris()
        {
            // Wraps the inherited GetUris result in a StringCollection.
            return new StringCollection(this.GetUris());
        }


        protected override Int32 Compare(Job x, Job y)
        {
            // Only Category changes the sort key; every other SortBy value falls back to Name.
            // Both comparisons are ordinal and case-insensitive.
            switch (this.SortBy)
            {
                case SortByMethod.Category:
                    return string.Compare(x.Category, y.Category, StringComparison.OrdinalIgnoreCase);
                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }


        public Job Find(Int32 id)
        {
            return Find(id, FindByMethod.Id);
        }

        public Job Find(String name)
        {
            return Find(name, FindByMethod.Name);
        }

        public override Job Find(Object expression, FindByMethod findBy, Int32 excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Convert.ToInt32 accepts an Int32 or numeric text like "7"; other text throws
                    // FormatException.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Name:
                    // Name and Uri matches use culture-aware comparison with ignoreCase and skip
                    // the job whose Id equals excludeId. For example, Find("Nightly",
                    // FindByMethod.Name, 4) passes over a job with Id 4 named "nightly" and
                    // returns the next match or null.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:
                    // Any unhandled findBy value becomes Id for an expression that
                    // Information.IsNumeric accepts and Name otherwise, then Find runs once more
                    // with that choice.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }



        public void Remove(Int32 id)
        {
            // When no job has the Id, Find returns null and base.Remove receives null.
            base.Remove(Find(id));
        }

        public void Remove(String name)
        {
            // The name is matched without regard to case, because Find(String) leaves ignoreCase
            // at its default of true.
            base.Remove(Find(name));
        }

        public bool Contains(Int32 id)
        {
            return this.Find(id) != null;
        }

        public bool Contains(String name)
        {
            // True only when a job with this name exists, matched without regard to case.
            return this.Find(name) != null;
        }


        /// <summary>
        /// The default starting capacity is 50.
        /// </summary>
        public Jobs() : base (50)
        {
        }

        public Jobs(Int32 capacity) : base (capacity)
        {
        }

        public Jobs(IEnumerable<Job> jobs) : base(jobs)
        {
        }



        Job[] _Jobs.ToArray()
        {
            return ToArray();
        }
        Boolean _Jobs.Swap(Int32 fromIndex, Int32 toIndex)
        {
            return Swap(fromIndex, toIndex);
        }
        void _Jobs.RemoveRange(Int32 index, Int32 count)
        {
            RemoveRange(index, count);
        }
        void _Jobs.Reverse()
        {
            Reverse();
        }
        void _Jobs.ReverseRange(Int32 index, Int32 count)
        {
            ReverseRange(index, count);
        }
        void _Jobs.Remove(Job job)
        {
            Remove(job);
        }
        Int32 _Jobs.Capacity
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

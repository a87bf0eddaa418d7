using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Workflow.API
{
    #region WorkflowInfos class

    /// <summary>
    /// Provides access to a list of workflow instances.
    /// </summary>
    [XmlType(Namespace = "java:com.lorvidex.workflow")]
    [Serializable, ClassInterface(ClassInterfaceType.None), Guid("9BE02DBD-39F4-429A-B31F-B6BDA5B13F03")]
    [ComDefaultInterface(typeof(_WorkflowInfos))]
    public class WorkflowInfos : Entities<WorkflowInfos, WorkflowInfo>, _WorkflowInfos
    {
        #region ListBase<Workflow> Members

        /// <summary>
        /// The explicit _WorkflowInfos members only forward to the inherited list methods, so COM
        /// clients get the same behaviour as .NET callers through the default interface.
        /// </summary>
        IEnumerator _WorkflowInfos.GetEnumerator() => GetEnumerator();
        /// <summary>
        /// The array is passed by reference only to match the COM interface; it is read here and
        /// never reassigned.
        /// </summary>
        void _WorkflowInfos.FromArray(ref WorkflowInfo[] workflows) => FromArray(workflows);
        void _WorkflowInfos.AddRange(WorkflowInfos workflows) => AddRange(workflows);
        void _WorkflowInfos.InsertRange(int index, WorkflowInfos workflows) => InsertRange(index, workflows);
        /// <summary>
        /// The range is wrapped in a new WorkflowInfos so COM clients receive the collection type
        /// rather than a generic list.
        /// </summary>
        WorkflowInfos _WorkflowInfos.GetRange(int index, int count) => new WorkflowInfos(GetRange(index, count));
        Int32Collection _WorkflowInfos.GetIds() => new Int32Collection(this.GetIds());
        StringCollection _WorkflowInfos.GetUris() => new StringCollection(this.GetUris());
        WorkflowInfo[] _WorkflowInfos.ToArray() => ToArray();
        bool _WorkflowInfos.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);
        void _WorkflowInfos.RemoveRange(int index, int count) => RemoveRange(index, count);
        void _WorkflowInfos.Reverse() => Reverse();
        void _WorkflowInfos.ReverseRange(int index, int count) => ReverseRange(index, count);
        void _WorkflowInfos.Remove(WorkflowInfo workflow) => Remove(workflow);
        int _WorkflowInfos.Capacity
        {
            get => Capacity;
            set => Capacity = value;
        }

        #endregion

        #region IReadOnlyEntities<IReadOnlyEntity> Members

        /// <summary>Compare method used for sorting operation.</summary>
        protected override int Compare(WorkflowInfo x, WorkflowInfo y)
        {
            // Sort order follows SortBy. Any value without its own case, including Name, orders by
            // Name using an ordinal comparison that ignores case.
            switch (SortBy)
            {
                case SortByMethod.Id:
                    return x.Id.CompareTo(y.Id);
                case SortByMethod.Uri:
                    return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.ModifiedDate:
                    return x.ModifiedDate.CompareTo(y.ModifiedDate);
                case SortByMethod.ModifiedBy:
                    return string.Compare(x.ModifiedBy, y.ModifiedBy, StringComparison.OrdinalIgnoreCase);
                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>Searches for the specified workflow ID.</summary>
        /// <param name="id">The ID to locate.</param>
        public WorkflowInfo Find(int id) => Find(id, FindByMethod.Id);

        /// <summary>Searches for the specified workflow name.</summary>
        /// <param name="name">The workflow name to locate.</param>
        public WorkflowInfo Find(string name) => Find(name, FindByMethod.Name);

        /// <summary>Search for a workflow using the specified expression, find by method, exclude id and ignore case flag.</summary>
        public override WorkflowInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Id lookup ignores excludeId. Convert.ToInt32 throws for non-numeric text and
                    // turns a null expression into 0, so null matches an item whose Id is 0.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                case FindByMethod.Name:
                    // Name and Uri lookups skip the item whose Id equals excludeId, so a renamed
                    // item can check for a duplicate other than itself. The default int.MinValue
                    // skips nothing unless an Id has that value. These comparisons are
                    // culture-sensitive, unlike the ordinal comparisons in Compare.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                default:
                    // Any other findBy searches again by Id when Information.IsNumeric accepts the
                    // expression, and by Name otherwise.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        #endregion

        /// <summary>Removes the specified workflow ID from the collection.</summary>
        /// <param name="id">The workflow ID to remove.</param>
        public void Remove(int id) => Remove(Find(id));

        /// <summary>Removes the specified workflow name from the collection.</summary>
        /// <param name="name">The workflow name to remove.</param>
        public void Remove(string name) => Remove(Find(name));

        /// <summary>Determine if the specified workflow ID exists in the collection.</summary>
        /// <param name="id">The ID to locate.</param>
        public bool Contains(int id) => Find(id) != null;

        /// <summary>Determine if the specified workflow name exists in the collection.</summary>
        /// <param name="name">The workflow name to locate.</param>
        public bool Contains(string name) => Find(name) != null;

        #region Constructors

        /// <summary>
        /// New lists start with a capacity of 50.
        /// </summary>
        public WorkflowInfos() : base(50)
        {
        }

        public WorkflowInfos(int capacity) : base(capacity)
        {
        }

        public WorkflowInfos(IEnumerable<WorkflowInfo> workflows) : base(workflows)
        {
        }

        #endregion
    }

    #endregion
}

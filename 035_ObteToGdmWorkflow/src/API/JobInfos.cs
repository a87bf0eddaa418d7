using ObteTo.Gdm.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;


namespace ObteTo.Gdm.Workflow.API
{
	/// <summary>A strongly-typed dynamic colletion of JobInfo objects.</summary>
	[System.SerializableAttribute()]
    [XmlType(Namespace="java:com.lorvidex.workflow")]
	[System.Runtime.InteropServices.Guid("C1B2F37E-CB73-4331-B116-0F06978F86DD")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(ObteTo.Gdm.Workflow.API._JobInfos))]
	public class JobInfos : Entities<JobInfos, JobInfo>, _JobInfos
	{
        // Explicit _JobInfos Methods ======================

        IEnumerator _JobInfos.GetEnumerator()
        {
            // These explicit members are reachable only through _JobInfos, the COM default
            // interface. Each one delegates to the base collection.
            return ((Collection<JobInfo>)this).GetEnumerator();
        }

        void _JobInfos.FromArray(ref JobInfo[] jobs)
        {
            base.FromArray(jobs);
        }

        void _JobInfos.AddRange(JobInfos jobs)
        {
            base.AddRange(jobs);
        }

        void _JobInfos.InsertRange(Int32 index, JobInfos jobs)
        {
            base.InsertRange(index, jobs);
        }

        JobInfos _JobInfos.GetRange(Int32 index, Int32 count)
        {
            return new JobInfos(base.GetRange(index, count));
        }

        Int32Collection _JobInfos.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _JobInfos.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

		/// <summary>Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.</summary>
		/// <param name="x">The source object.</param>
		/// <param name="y">The target object.</param>
		/// <returns>Less than zero if source is less than target, zero if source is equal to target, or greater than zero if source is greater than target.</returns>
		protected override int Compare(JobInfo x, JobInfo y)
		{
			int result;
			if (this.SortBy == SortByMethod.CategoryAndName)
			{
				result = string.Compare(x.Category, y.Category, StringComparison.OrdinalIgnoreCase);
				if (result == 0)
					result = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			}
			else
			{
				// Every SortBy value other than CategoryAndName orders by Name, using ordinal
				// rules and ignoring case. A null name sorts before any text.
				result = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			}
			return result;
		}
		/// <summary>Returns a reference to the first item within this collection that contains a specified identifer.</summary>
		/// <param name="id">The identifier to search for.</param>
		/// <returns>A new JobInfo if found; otherwise, a null reference (<b>Nothingin Visual Basic</b>) if not found.</returns>
		public JobInfo Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}
		/// <summary>Returns a reference to the first item within this collection that contains a specified name.</summary>
		/// <param name="name">The name to search for.</param>
		/// <returns>A new JobInfo if found; otherwise, a null reference (<b>Nothingin Visual Basic</b>) if not found.</returns>
		public JobInfo Find(string name)
		{
			return Find(name, FindByMethod.Name);
		}
		/// <summary>Returns a reference to the first item within this collection that contains a specified value.</summary>
		/// <param name="expression">The search criteria.</param>
		/// <param name="findBy">The search option.</param>
		/// <param name="excludeId">Return value will not have the specified identifier.</param>
		/// <param name="ignoreCase">Compare strings in case insensitive manner</param>
		/// <returns>A new JobInfo if found; otherwise, a null reference (<b>Nothingin Visual Basic</b>) if not found.</returns>
		public override JobInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			JobInfo job = null;
			switch (findBy)
			{
				case FindByMethod.Id:
					// This branch ignores both excludeId and ignoreCase. Convert.ToInt32 runs once
					// per item, so an unconvertible expression throws on a non-empty collection
					// but returns null on an empty one.
					job = this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
					break;
				case FindByMethod.Name:
					// The bool overload of string.Compare uses current-culture rules. excludeId
					// skips one job, so a caller can look for a name clash with any job other than
					// the one being edited. The default int.MinValue only skips a job whose Id is
					// int.MinValue.
					job = this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
					break;
				case FindByMethod.Uri:
					// Each job's Uri is rebuilt from its Name on every comparison.
					job = this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
					break;
				default:
					// Any other FindByMethod picks Id when Core.Information.IsNumeric accepts the
					// expression and Name otherwise. The nested call always lands in one of those
					// cases, so it recurses only once.
					job = this.Find(expression, Core.Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
					break;
			}
			return job;
		}

        /// <summary>Returns a collection of jobs by using the job identifier.</summary>
        /// <param name="jobIds">The job identifier to search for.</param>
        /// <returns>A collection of jobs if found; otherwise, an empty collection.</returns>
        public IEnumerable<JobInfo> GetJobs(IEnumerable<Int32> jobIds)
		{
			// jobIds is enumerated once, here, and a null argument throws ArgumentNullException.
			// The Where is deferred, so the result reflects the collection when it is enumerated.
			// It keeps collection order and lists each job once, however often its id repeats.
			var hs = new HashSet<Int32>(jobIds);
			return this.Where(p => hs.Contains(p.Id));
		}
        /// <summary>Returns a collection of enabled jobs.</summary>
        /// <param name="workflowId">The workflow identifier to search for.</param>
        /// <returns>A collection of jobs if found; otherwise, an empty collection.</returns>
        public IEnumerable<JobInfo> GetEnabledJobs(Int32 workflowId)
        {
            return this.Where(p => p.WorkflowId.Equals(workflowId) && !p.IsDisabled);
        }
        /// <summary>Returns a collection of active jobs.</summary>
        /// <param name="workflowId">The workflow identifier to search for.</param>
        /// <returns>A collection of jobs if found; otherwise, an empty collection.</returns>
        public IEnumerable<JobInfo> GetScheduledJobs(Int32 workflowId)
        {
            // Scheduled means the job has a Timer and is not disabled. Like the other filters,
            // this is evaluated lazily against the live collection.
            return this.Where(p => p.WorkflowId.Equals(workflowId) && p.HasTimer && !p.IsDisabled);
        }
        /// <summary>Returns a collection of enabled jobs.</summary>
        /// <param name="workflow">The workflow name to search for.</param>
        /// <returns>A collection of jobs if found; otherwise, an empty collection.</returns>
        public IEnumerable<JobInfo> GetEnabledJobs(String workflow)
        {
            // Ordinal and case-insensitive. A null workflow matches jobs whose WorkflowName is
            // null, because string.Compare treats two nulls as equal.
            return this.Where(p => string.Compare(p.WorkflowName, workflow, StringComparison.OrdinalIgnoreCase) == 0 && !p.IsDisabled);
        }
        /// <summary>Returns a collection of active jobs.</summary>
        /// <param name="workflow">The workflow name to search for.</param>
        /// <returns>A collection of jobs if found; otherwise, an empty collection.</returns>
        public IEnumerable<JobInfo> GetScheduledJobs(String workflow)
        {
            return this.Where(p => string.Compare(p.WorkflowName, workflow, StringComparison.OrdinalIgnoreCase) == 0 && p.HasTimer && !p.IsDisabled);
        }

        /// <summary>Removes an entity with the specified identifier from this dynamic collection.</summary>
        /// <param name="id">The identifier.</param>
        public new void Remove(int id)
		{
			// Only the first job with this Id is removed. When none matches, Find returns null,
			// and that null is passed on to Remove.
			this.Remove(this.Find(id));
		}
		/// <summary>Removes an entity with the specified name from this dynamic collection.</summary>
		/// <param name="name">The entity name.</param>
		public new void Remove(string name)
		{
			// The name match ignores case under current-culture rules, and only the first matching
			// job is removed.
			this.Remove(this.Find(name));
		}

		/// <summary>Determines whether a job with the specified identifier is in this dynamic collection.</summary>
		/// <param name="id">The identifier.</param>
		/// <returns>true if the item exists in this collection; otherwise, false.</returns>
		public bool Contains(int id)
		{
			return this.Find(id) != null;
		}
		/// <summary>Determines whether a job with the specified name is in this dynamic collection.</summary>
		/// <param name="name">The entity name.</param>
		/// <returns>true if the item exists in this collection; otherwise, false.</returns>
		public bool Contains(string name)
		{
			// Same case-insensitive name match as Find(string), so names differing only in case
			// count as present.
			return this.Find(name) != null;
		}
		/// <summary>Initializes a new instance of this class.</summary>
		public JobInfos()
            : base(50)
		{
		}
		/// <summary>Initializes a new instance of this class that has the specified initial capacity.</summary>
		public JobInfos(int capacity)
            : base(capacity)
		{
		}
        /// <summary>Initializes a new instance of this class that has the specified jobs in the specified order.</summary>
        /// <param name="jobs">The collection of job objects to be inserted in the new collection.</param>
        public JobInfos(IEnumerable<JobInfo> jobs)
            : base(jobs)
        {
        }

        // Explicit _JobInfos Properties =====================

        JobInfo[] _JobInfos.ToArray()
        {
            return base.ToArray();
        }

        Boolean _JobInfos.Swap(Int32 fromIndex, Int32 toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _JobInfos.RemoveRange(Int32 index, Int32 count)
        {
            base.RemoveRange(index, count);
        }

        void _JobInfos.Reverse()
        {
            base.Reverse();
        }

        void _JobInfos.ReverseRange(Int32 index, Int32 count)
        {
            base.ReverseRange(index, count);
        }

        void _JobInfos.Remove(JobInfo job)
        {
            base.Remove(job);
        }

        Int32 _JobInfos.Capacity
        {
            get { return base.Capacity; } set { base.Capacity = value; }
        }
	}
}

/*
 * Holds an ordered list of Workflow objects on top of the Entities base and adds lookups by id,
 * name or uri. The explicit _Workflows members forward each call of that default COM interface to
 * the base list, and they wrap ranges, ids and uris in the library's collection types. Find
 * searches only this level, while FindChild walks SubWorkflows depth first through the private
 * _FindChild. Both fall back to an id search when the expression is numeric and to a name search
 * otherwise. The name and uri searches can skip one id through excludeId.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace ObteTo.Gdm.Workflow.API
{
	[Serializable]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_Workflows))]
	[Guid("85eaa467-f1cf-4ee7-978b-24f29e835126")]
	[XmlType(Namespace = "java:com.lorvidex.workflow")]
	public class Workflows : Entities<Workflows, Workflow>, _Workflows
	{
		#region IList Members

		IEnumerator _Workflows.GetEnumerator() { return base.GetEnumerator(); }
		int _Workflows.Capacity { get { return base.Capacity; } set { base.Capacity = value; } }

		#endregion

		#region ICollection Members

		void _Workflows.FromArray(ref Workflow[] workflows) { this.FromArray(workflows); }
		Workflow[] _Workflows.ToArray() { return base.ToArray(); }
		void _Workflows.AddRange(Workflows workflows) { this.AddRange(workflows); }
		void _Workflows.InsertRange(int index, Workflows workflows) { this.InsertRange(index, workflows); }
		void _Workflows.RemoveRange(int index, int count) { base.RemoveRange(index, count); }
		void _Workflows.Remove(Workflow workflow) { base.Remove(workflow); }
		bool _Workflows.Swap(int fromIndex, int toIndex) { return base.Swap(fromIndex, toIndex); }
		void _Workflows.Reverse() { base.Reverse(); }
		void _Workflows.ReverseRange(int index, int count) { base.ReverseRange(index, count); }
		/// <summary>
		/// The range is wrapped in a new Workflows so the interface returns its own collection
		/// type.
		/// </summary>
		Workflows _Workflows.GetRange(int index, int count) { return new Workflows(this.GetRange(index, count)); }
		Int32Collection _Workflows.GetIds() { return new Int32Collection(this.GetIds()); }
		StringCollection _Workflows.GetUris() { return new StringCollection(this.GetUris()); }

		/// <summary>
		/// SortBy picks the key, and any SortBy value not listed falls to the default
		/// case-insensitive ordinal comparison of names.
		/// </summary>
		protected override int Compare(Workflow x, Workflow y)
		{
			switch (this.SortBy)
			{
				case SortByMethod.Id:
					return x.Id.CompareTo(y.Id);

				case SortByMethod.LastModifiedDate:
					return x.ModifiedDate.CompareTo(y.ModifiedDate);

				case SortByMethod.LastModifiedBy:
					return string.Compare(x.ModifiedBy, y.ModifiedBy, StringComparison.OrdinalIgnoreCase);

				case SortByMethod.Uri:
					return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);

				default:
					return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			}
		}

		#endregion

		#region Public Members

		public Workflow Find(int id) { return this.Find(id, FindByMethod.Id); }
		public Workflow Find(string name) { return this.Find(name, FindByMethod.Name); }

		public override Workflow Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id:
					// Id matches ignore excludeId. The expression is converted once per element,
					// so a non-numeric string throws FormatException at the first workflow, while
					// an empty list returns null.
					return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

				case FindByMethod.Name:
					// Convert.ToString lets any expression be matched against the name, and a
					// workflow whose Id equals excludeId is skipped even when its name matches.
					return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0
						&& p.Id != excludeId);

				case FindByMethod.Uri:
					return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0
						&& p.Id != excludeId);

				default:
					// Re-enters with a concrete method: "42" is numeric, so it becomes an Id
					// search for 42, while "Orders" becomes a name search.
					return this.Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
			}
		}

		public Workflow FindChild(int id) { return this.FindChild(id, FindByMethod.Id); }
		public Workflow FindChild(string name) { return this.FindChild(name, FindByMethod.Name); }

		public Workflow FindChild(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			// Searches this collection and every nested SubWorkflows list, while Find stops at the
			// top level.
			return _FindChild(this, expression, findBy, excludeId, ignoreCase);
		}
        
		public IEnumerable<Workflow> GetWorkflows(string category)
		{
			// Where is deferred, so the filter runs on each enumeration and reflects the list at
			// that time; a null category matches only workflows whose Category is null.
			return this.Where(p => string.Compare(p.Category, category, StringComparison.OrdinalIgnoreCase) == 0);
		}

		public void ResetIds()
		{
			// Delegates to each workflow's own ResetIds, which decides what is reset.
			this.ForEach(p => p.ResetIds());
		}

		public string GetName(int id)
		{
			// An unknown id yields an empty string instead of null.
			return this.Find(id)?.Name ?? string.Empty;
		}

		public string GetDisplayName(int id)
		{
			return this.Find(id)?.DisplayName ?? string.Empty;
		}

		/// <summary>
		/// Both overloads look up only the top level, so a nested workflow with that id or name is
		/// not removed.
		/// </summary>
		public void Remove(int id) { base.Remove(this.Find(id)); }
		public void Remove(string name) { base.Remove(this.Find(name)); }

		/// <summary>
		/// Checks only the top level, as Find does.
		/// </summary>
		public bool Contains(int id) { return this.Find(id) != null; }
		public bool Contains(string name) { return this.Find(name) != null; }

		#endregion

		#region Private Members

		/// <summary>
		/// The loop repeats only after the default case picks a method; every other path returns.
		/// The expression is converted to an int for Id, and cast for Name or Uri, which need a
		/// string.
		/// </summary>
		private Workflow _FindChild(Workflows parent, object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			while (true)
			{
				Workflow child;

				switch (findBy)
				{
					case FindByMethod.Id:
						// Depth first in list order: each workflow is tested before its
						// sub-workflows, and its whole subtree is searched before its next
						// sibling, so the first match in that order wins.
						foreach (var workflow in parent)
						{
							// Unlike the name and uri cases, the id match does not consult
							// excludeId.
							if (Convert.ToInt32(expression) == workflow.Id)
							{
								return workflow;
							}

							if (workflow.HasSubWorkflows)
							{
								child = this._FindChild(workflow.SubWorkflows, expression, findBy, excludeId, ignoreCase);

								if (child != null)
								{
									return child;
								}
							}
						}

						// break leaves the switch, not the while loop, so control reaches the
						// return null below.
						break;

					case FindByMethod.Name:
						foreach (var workflow in parent)
						{
							if (string.Compare(workflow.Name, (string)expression, ignoreCase) == 0
								&& workflow.Id != excludeId)
							{
								return workflow;
							}

							if (workflow.HasSubWorkflows)
							{
								child = this._FindChild(workflow.SubWorkflows, expression, findBy, excludeId, ignoreCase);

								if (child != null)
								{
									return child;
								}
							}
						}

						break;

					case FindByMethod.Uri:
						foreach (var workflow in parent)
						{
							if (string.Compare(workflow.Uri, (string)expression, ignoreCase) == 0
								&& workflow.Id != excludeId)
							{
								return workflow;
							}

							if (workflow.HasSubWorkflows)
							{
								child = this._FindChild(workflow.SubWorkflows, expression, findBy, excludeId, ignoreCase);

								if (child != null)
								{
									return child;
								}
							}
						}

						break;

					default:
						// After this assignment the switch takes the Id or Name case, so the loop
						// runs at most twice.
						findBy = Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name;

						continue;
				}

				return null;
			}
		}
        #endregion

        #region Obsolete

        #endregion

        #region Constructor(s) & Destructor

        /// <summary>
        /// Passes 50 to the base constructor, the same argument the capacity overload forwards.
        /// </summary>
        public Workflows() : base(50)
		{
		}

		public Workflows(int capacity) : base(capacity)
		{
		}

		/// <summary>
		/// Fills the list from the given sequence; the interface's GetRange uses this to wrap its
		/// result.
		/// </summary>
		public Workflows(IEnumerable<Workflow> workflows) : base(workflows)
		{
		}

		#endregion
	}
}

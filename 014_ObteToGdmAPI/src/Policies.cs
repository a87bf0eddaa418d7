/*
 * A typed collection of Policy entries built on the Entities base. The explicitly implemented
 * _Policies COM interface members pass their calls on to the base, and the ones that return ranges
 * wrap the result in a new Policies. Lookup goes through Find, by Id or by Uri, and Contains,
 * Remove and the string indexer all rely on it. Two static helpers add default policies to an
 * existing collection only when their Uri is not already present.
 */
using System;
using System.Linq;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	[Serializable]
	[global::System.Runtime.InteropServices.Guid("761AFD79-6426-4c87-BCDD-59296A866284")]
	[global::System.Runtime.InteropServices.ComDefaultInterface(typeof(_Policies))]
	[global::System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class Policies : Entities<Policies, Policy>, _Policies
	{
		System.Collections.IEnumerator _Policies.GetEnumerator()
		{
			return base.GetEnumerator();
		}

		void _Policies.FromArray(ref Policy[] policies)
		{
			base.FromArray(policies);
		}

		void _Policies.AddRange(Policies policies)
		{
			base.AddRange(policies);
		}

		void _Policies.InsertRange(int index, Policies policies)
		{
			InsertRange(index, policies);
		}

		Policies _Policies.GetRange(int index, int count)
		{
			// Wraps the base range in a new Policies so COM callers get the interface type back.
			return new Policies(GetRange(index, count));
		}

		Int32Collection _Policies.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}

		StringCollection _Policies.GetUris()
		{
			return new StringCollection(this.GetUris());
		}

		/// <summary>
		/// Sorts by Id when SortBy is Id and by Uri in every other case, using ordinal comparison
		/// that ignores case.
		/// </summary>
		protected override int Compare(Policy x, Policy y)
		{
			return (SortBy != SortByMethod.Id) ? string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase) : x.Id.CompareTo(y.Id);
		}

		public Policy Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}

		public Policy Find(string uri)
		{
			return Find(uri, FindByMethod.Uri);
		}

		/// <summary>
		/// Returns the first match, or null. The Id branch ignores excludeId and converts the
		/// expression for each element, so a non-numeric string throws there. The Uri branch skips
		/// the entry whose Id equals excludeId, and the default int.MinValue leaves it with nothing
		/// to skip. Any other findBy value is routed to Id when the expression is numeric and to
		/// Uri otherwise, so "12" searches by Id.
		/// </summary>
		public override Policy Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return findBy switch
			{
				FindByMethod.Id => this.FirstOrDefault((Policy p) => p.Id == Convert.ToInt32(expression)),
				FindByMethod.Uri => this.FirstOrDefault((Policy p) => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId),
				_ => Find(expression, (ObteTo.Gdm.Core.Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Uri), excludeId, ignoreCase),
			};
		}

		/// <summary>
		/// Does nothing when no policy has this Uri.
		/// </summary>
		internal void SetPermission(string uri, Permission permission)
		{
			Policy policy = Find(uri);
			if (policy != null)
			{
				policy.Permission = permission;
			}
		}

		/// <summary>
		/// Existing entries keep their Id and Permission. Each missing default is added with Id 0
		/// and Permission.None, and the Uri test ignores case because it goes through
		/// Contains(string).
		/// </summary>
		internal static void MergeExtendedPolicies(Policies policies)
		{
			Policies policies2 = new Policies();
			policies2.Add(new Policy(UriBase.GetUri("datastatus", "valid")));
			policies2.Add(new Policy(UriBase.GetUri("datastatus", "failed")));
			policies2.Add(new Policy(UriBase.GetUri("datastatus", "locked")));
			policies2.Add(new Policy(UriBase.GetUri("datastatus", "ignored")));
			policies2.Add(new Policy(UriBase.GetUri("datastatus", "unchecked")));
			policies2.Add(new Policy(UriBase.GetUri("datastatus", "plausible")));
			policies2.Add(new Policy(UriBase.GetUri("qualitytask", "approve")));
			policies2.Add(new Policy(UriBase.GetUri("qualitytask", "chase")));
			policies2.Add(new Policy(UriBase.GetUri("qualitytask", "correction")));
			policies2.Add(new Policy(UriBase.GetUri("qualitytask", "nonissue")));
			policies2.Add(new Policy(UriBase.GetUri("qualitytask", "reassign")));
			foreach (Policy item in policies2.Where((Policy pl) => !policies.Contains(pl.Uri)))
			{
				policies.Add(item);
			}
		}

		/// <summary>
		/// Adds only these ten feature URIs. Other feature URIs read by FeatureControl are not
		/// added here.
		/// </summary>
		internal static void MergeFeaturePolicies(Policies policies)
		{
			Policies policies2 = new Policies();
			policies2.Add(new Policy(UriBase.GetUri("feature", "serveradministration")));
			policies2.Add(new Policy(UriBase.GetUri("feature", "auditing")));
			policies2.Add(new Policy(UriBase.GetUri("feature", "importing")));
			policies2.Add(new Policy(UriBase.GetUri("feature", "exporting")));
			policies2.Add(new Policy(UriBase.GetUri("feature", "typesmanager")));
			policies2.Add(new Policy(UriBase.GetUri("feature", "templatesmanager")));
			policies2.Add(new Policy(UriBase.GetUri("feature", "batchupdates")));
			policies2.Add(new Policy(UriBase.GetUri("feature", "resourcemanager")));
			policies2.Add(new Policy(UriBase.GetUri("feature", "audithistory")));
			policies2.Add(new Policy(UriBase.GetUri("feature", "deployments")));
			foreach (Policy item in policies2.Where((Policy pl) => !policies.Contains(pl.Uri)))
			{
				policies.Add(item);
			}
		}

		public NotificationPolicies ToNotificationPolicies()
		{
			// Carries over only Id and Uri, so permissions are dropped.
			return new NotificationPolicies(this.Select((Policy p) => new NotificationPolicy(p.Id, p.Uri)));
		}

		/// <summary>
		/// Returns null when no policy has the Uri.
		/// </summary>
		public Policy this[string uri] => Find(uri);

		public void Remove(int id)
		{
			Remove(Find(id));
		}

		public void Remove(string uri)
		{
			Remove(Find(uri));
		}

		public void Remove(string uri, bool ignoreCase)
		{
			// Passes -1 as excludeId, so a policy whose Id is -1 is never matched by this
			// overload.
			Remove(Find(uri, FindByMethod.Uri, -1, ignoreCase));
		}

		public bool Contains(int id)
		{
			return Find(id) != null;
		}

		public bool Contains(string uri)
		{
			return Find(uri) != null;
		}

		/// <summary>
		/// Starts with capacity 30.
		/// </summary>
		public Policies()
			: base(30)
		{
		}

		public Policies(int capacity)
			: base(capacity)
		{
		}

		public Policies(System.Collections.Generic.IEnumerable<Policy> policies)
			: base(policies)
		{
		}

		/// <summary>
		/// Each Uri becomes a policy with Id 0 and Permission.None.
		/// </summary>
		public Policies(System.Collections.Generic.IEnumerable<string> uris)
			: base(uris.Select((string p) => new Policy(0, p)))
		{
		}

		Policy[] _Policies.ToArray()
		{
			return base.ToArray();
		}

		bool _Policies.Swap(int fromIndex, int toIndex)
		{
			return base.Swap(fromIndex, toIndex);
		}

		void _Policies.RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
		}

		void _Policies.Reverse()
		{
			base.Reverse();
		}

		void _Policies.ReverseRange(int index, int count)
		{
			base.ReverseRange(index, count);
		}

		void _Policies.Remove(Policy policy)
		{
			base.Remove(policy);
		}
	}
}

/*
 * List of SessionInfo entries built on Entities, exposed to COM through _SessionInfos, whose
 * members are declared in two partial parts. The explicit interface methods only forward to the
 * base class; GetRange also wraps its result in a new SessionInfos. Sorting follows the base
 * SortBy value through the Compare override. Lookups, removal, Contains and the indexer all go
 * through the overridden Find.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	public partial interface _SessionInfos
	{
		[_Version("API", "2.1.5318.0")]
		IEnumerator GetEnumerator();

		[_Version("API", "3.10.6183.0")]
		void FromArray(ref SessionInfo[] sessions);

		[_Version("API", "2.1.5318.0")]
		void AddRange(SessionInfos sessions);

		[_Version("API", "2.1.5318.0")]
		void InsertRange(Int32 index, SessionInfos sessions);

		[_Version("API", "2.1.5318.0")]
		SessionInfos GetRange(Int32 index, Int32 count);

		[_Version("API", "2.1.5318.0")]
		[DispId(0)]
		SessionInfo this[String id] { get; }
	}

	[Serializable]
	[Guid("8B2EF93A-4C46-49B1-8ECA-B7295AFE6B42")]
	[ComDefaultInterface(typeof(_SessionInfos))]
	[ClassInterface(ClassInterfaceType.None)]
	public class SessionInfos : Entities<SessionInfos, SessionInfo>, _SessionInfos
	{
		#region ## interface_methods ##
		IEnumerator _SessionInfos.GetEnumerator()
		{
			return (base.GetEnumerator());
		}

		/// <summary>
		/// The array comes in by ref for the COM signature, but it is only read and passed on; it
		/// is never replaced.
		/// </summary>
		void _SessionInfos.FromArray(ref SessionInfo[] sessions)
		{
			base.FromArray(sessions);
		}

		void _SessionInfos.AddRange(SessionInfos sessions)
		{
			base.AddRange(sessions);
		}

		void _SessionInfos.InsertRange(int index, SessionInfos sessions)
		{
			base.InsertRange(index, sessions);
		}

		SessionInfos _SessionInfos.GetRange(int index, int count)
		{
			return (new SessionInfos(base.GetRange(index, count)));
		}

		SessionInfo[] _SessionInfos.ToArray()
		{
			return (base.ToArray());
		}

		bool _SessionInfos.Swap(int fromIndex, int toIndex)
		{
			return (base.Swap(fromIndex, toIndex));
		}

		void _SessionInfos.RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
		}

		void _SessionInfos.Reverse()
		{
			base.Reverse();
		}

		void _SessionInfos.ReverseRange(int index, int count)
		{
			base.ReverseRange(index, count);
		}

		void _SessionInfos.Remove(SessionInfo session)
		{
			base.Remove(session);
		}
		#endregion

		#region ## overriden_methods ##
		protected override int Compare(SessionInfo x, SessionInfo y)
		{
			// Id compares ordinally and ignores case, Create compares StartTime, and every other
			// SortBy value falls back to Username, also ignoring case. For example, ids "ab" and
			// "AB" give 0.
			switch (SortBy)
			{
				case SortByMethod.Id:
					return (String.Compare(x.Id, y.Id, StringComparison.OrdinalIgnoreCase));

				case SortByMethod.Create:
					return (x.StartTime.CompareTo(y.StartTime));

				default:
					return (String.Compare(x.Username, y.Username, StringComparison.OrdinalIgnoreCase));
			}
		}
		#endregion

		#region ## public_methods ##
		/// <summary>
		/// Because of the override below, this lookup compares the session id, so Remove, Contains
		/// and the indexer all act on the session id too.
		/// </summary>
		public SessionInfo Find(string id)
		{
			return (Find(id, FindByMethod.Id));
		}

		/// <summary>
		/// With FindByMethod.Id the match is made on Id; any other method matches
		/// on Username. Only the first match is returned, or null if none; excludeId is not used
		/// here.
		/// </summary>
		public override SessionInfo Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			if (findBy == FindByMethod.Id)
				return (this.FirstOrDefault(p => String.Compare(p.Id, System.Convert.ToString(expression), ignoreCase) == 0));
			else
				return (this.FirstOrDefault(p => String.Compare(p.Username, System.Convert.ToString(expression), ignoreCase) == 0));
		}

		public IEnumerable<string> GetIds()
		{
			// The predicate leaves out sessions with a null Id, and SelectDistinct removes
			// repeated ids.
			return (this.SelectDistinct(p => p.Id, predicate: p => p.Id != null));
		}

		public void Remove(string id)
		{
			// If no session matches, Find returns null and null is passed to base.Remove. If
			// several sessions share the id, only the first one is removed.
			base.Remove(Find(id));
		}

		public bool Contains(string id)
		{
			// The comparison ignores case, so Contains("abc") is true for a session with Id "ABC".
			return (Find(id) != null);
		}
		#endregion

		#region ## indexers ##
		public SessionInfo this[string id]
		{
			// An unknown id returns null instead of throwing.
			get { return (Find(id)); }
		}
		#endregion

		#region ## constructor(s) ##
		public SessionInfos()
			: base(100)
		{
		}

		public SessionInfos(int capacity)
			: base(capacity)
		{
		}

		/// <summary>
		/// GetRange uses this constructor to wrap the range from the base in a SessionInfos.
		/// </summary>
		public SessionInfos(IEnumerable<SessionInfo> sessions)
			: base(sessions)
		{
		}
		#endregion
	}

	public partial interface _SessionInfos
	{
		[_Version("API", "3.10.6183.0")]
		new SessionInfo[] ToArray();

		[_Version("API", "3.10.6183.0")]
		new bool Swap(Int32 fromIndex, Int32 toIndex);

		[_Version("API", "3.14.6239.0")]
		new void RemoveRange(Int32 index, Int32 count);

		[_Version("API", "3.10.6183.0")]
		new void Reverse();

		[_Version("API", "3.10.6183.0")]
		new void ReverseRange(Int32 index, Int32 count);

		[_Version("API", "3.10.6183.0")]
		new void Remove(SessionInfo session);

		/// <summary>
		/// Remove(string) and Contains(string) are met by the public methods of the class, not by
		/// explicit ones, so COM calls use the same Find-based lookup by id.
		/// </summary>
		[_Version("API", "3.14.6232.0")]
		new void Remove(string id);

		[_Version("API", "3.14.6232.0")]
		new bool Contains(string id);
	}
}

/*
 * Holds a list of Workgroup on top of Entities<Workgroups, Workgroup>, with explicit COM interface
 * members that forward to the base list operations. Sorting is by Id, Uri or Name, and Find looks
 * workgroups up by id, name or uri. Cross-workgroup queries flatten users and policy groups over
 * all workgroups and keep only the first occurrence of each Id, tracked in a HashSet.
 * GetUsers(uris, permission) builds a PolicyControl for each user from the policy groups of the
 * workgroups that user belongs to. Most queries are lazy iterators or LINQ, so they see the
 * collection as it is when enumerated, not when called.
 */
using ObteTo.Gdm.Base ;
using ObteTo.Gdm.Core ;
using System ;
using System.Collections ;
using System.Collections.Generic ;
using System.Linq ;
using System.Runtime.InteropServices ;

namespace ObteTo.Gdm.API
{
	[Serializable]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("817FEE7B-7607-4421-B494-A5EE5C4CC848")]
	[ComDefaultInterface(typeof(_Workgroups))]
	public  class Workgroups : Entities<Workgroups, Workgroup>, _Workgroups
	{
		#region COM Interface Functions  ====================================================================================

		IEnumerator _Workgroups.GetEnumerator()
		{
			return GetEnumerator() ;
		}

		void _Workgroups.FromArray(ref Workgroup [] workgroups)
		{
			FromArray(workgroups) ;
		}
		
		void _Workgroups.AddRange(API.Workgroups workgroups)
		{
			AddRange(workgroups) ;
		}
        
		void _Workgroups.InsertRange(int index, API.Workgroups workgroups)
		{
			InsertRange(index, workgroups) ;
		}
        
		API.Workgroups _Workgroups.GetRange(int index, int count)
		{
			// GetRange's result is wrapped in a new Workgroups so COM callers receive the
			// collection type.
			return new Workgroups(GetRange(index, count)) ;
		}
        
		Int32Collection _Workgroups.GetIds()
		{
			return new Int32Collection(this.GetIds()) ;
		}        
        
		StringCollection _Workgroups.GetUris()
		{
			return new StringCollection(this.GetUris()) ;
		}
		#endregion
        
		#region Implementation of Entities  =================================================================================
        
		/// <summary>
		/// Id compares numerically; Uri compares ordinal and case-insensitively. Any other SortBy
		/// value falls back to comparing Name the same way, so "sales" and "Sales" compare equal.
		/// </summary>
		protected override int Compare(Workgroup x, Workgroup y)
		{                              
			switch (SortBy)
			{
			case SortByMethod.Id:
				return x.Id.CompareTo(y.Id) ;
                    
			case SortByMethod.Uri:
				return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase) ;
                    
			default:
				return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase) ;
			}
		}
		#endregion

		#region New Functions  ==============================================================================================

		public Workgroup Find(int id)
		{
			return Find(id, FindByMethod.Id) ;
		}

		public Workgroup Find(string name)
		{
			return Find(name, FindByMethod.Name) ;
		}
		
		/// <summary>
		/// In the Id case excludeId is not applied. Convert.ToInt32 runs inside the lambda, so a
		/// non-numeric string throws FormatException on the first element, while an empty
		/// collection returns null. The Name and Uri cases skip any item whose Id equals excludeId:
		/// Find("Sales", FindByMethod.Name, 7) ignores workgroup 7 even if it is named Sales.
		/// </summary>
		public override Workgroup Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			switch (findBy)
			{
			case FindByMethod.Id:
				return this.FirstOrDefault(p => p.Id  == Convert.ToInt32(expression)) ;
                    
			case FindByMethod.Name:
				return this.FirstOrDefault(p => string.Compare(p.Name,  Convert.ToString(expression), ignoreCase) == 0  &&  p.Id != excludeId) ;
                    
			case FindByMethod.Uri:
				return this.FirstOrDefault(p => string.Compare(p.Uri,   Convert.ToString(expression), ignoreCase) == 0  &&  p.Id != excludeId) ;
                    
			default:
				// Any other findBy picks Id when Information.IsNumeric(expression) is true and
				// Name otherwise, then recurses once with the same excludeId and ignoreCase.
				return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase) ;
        	}
		}

		public PolicyGroup FindPolicyGroup(int id)
		{
			return FindPolicyGroup(id, FindByMethod.Id) ;
		}
        
		public PolicyGroup FindPolicyGroup(string name)
		{
			return FindPolicyGroup(name, FindByMethod.Name) ;
		}
		
		public PolicyGroup FindPolicyGroup(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			// Workgroups are searched in list order. Select is lazy, so searching stops at the
			// first workgroup that returns a non-null match.
			return this.Select(workgroup => workgroup.FindPolicyGroup(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(pg => pg != null) ;
		}

		public User FindUser(int id)
		{
			return FindUser(id, FindByMethod.Id) ;
		}
        
		public User FindUser(string username)
		{
			return FindUser(username, FindByMethod.Name) ;
		}
		
		public User FindUser(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return this.Select(workgroup => workgroup.FindUser(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(user => user != null) ;
		}
		#endregion

		#region New Functions  ==============================================================================================

		/// <summary>
		/// Each workgroup is cloned with children true, so users and policy groups are cloned too,
		/// unlike Workgroup.Clone(), which defaults to false.
		/// </summary>
		public override Workgroups Clone()
		{
			return new Workgroups(this.Select(p => p.Clone(true))) ;
		}

		public virtual void ResetIds()
		{
			this.ForEach(p => p.ResetIds());
		}

		public IEnumerable<User> GetUsers(string uri, Permission permission)
		{
			return GetUsers(new [] {uri}, permission) ;
		}
        
		public IEnumerable<User> GetCompanyUsers(string code)
		{
			return GetUsers().Where(p => string.Compare(p.CompanyCode, code, StringComparison.OrdinalIgnoreCase) == 0) ;
		}

		public IEnumerable<PolicyGroup> GetCompanyPolicyGroups(string code)
		{
			return GetPolicyGroups().Where(p => string.Compare(p.CompanyCode, code, StringComparison.OrdinalIgnoreCase) == 0) ;
		}
        
		public IEnumerable<Workgroup> GetCompanyWorkgroups(string code)
		{
			return this.Where(p => string.Compare(p.CompanyCode, code, StringComparison.OrdinalIgnoreCase) == 0) ;
		}

		/// <summary>
		/// Users come from GetUsers(), already de-duplicated by Id. For each user, PolicyControl
		/// receives the policy groups of every workgroup whose Users contains that username, and
		/// the user is yielded only if HasPermission passes for the given uris.
		/// </summary>
		public IEnumerable<User> GetUsers(IEnumerable<string> uris, Permission permission)
		{
			var lst = uris.AsArray() ;
			
			foreach (var user in GetUsers())
			{
				var pc = new PolicyControl(user, new PolicyGroups(GetPolicyGroups(user))) ;

				if (pc.HasPermission(lst, permission))
				{
					yield return user ;
				}
			}
		}

		/// <summary>
		/// hs.Add returns false for an Id already seen, so a user with Id 5 in workgroups A and
		/// then B is yielded once, as the instance from A. Workgroups without users are skipped.
		/// </summary>
		public IEnumerable<User> GetUsers()
		{
			var hs = new HashSet<int>() ;

			foreach (var user in this.Where(p => p.HasUsers))
			{
				foreach (var user2 in user.Users.Where(p => hs.Add(p.Id)))
				{
					yield return user2 ;
				}
			}
		}

		public IEnumerable<Workgroup> GetWorkgroups(User user)
		{
			return GetWorkgroups(user.Username) ;
		}
        
		public IEnumerable<Workgroup> GetWorkgroups(string username)
		{
			// Membership is decided by Users.Contains(username). Workgroups with a null Users
			// collection are skipped.
			return this.Where(p => p.Users != null  &&  p.Users.Contains(username)) ;
		}
		
		public IEnumerable<PolicyGroup> GetPolicyGroups(User user)
		{
			return GetPolicyGroups(user.Username) ;
		}
        
		/// <summary>
		/// Each distinct policy group is yielded as its Clone(), unlike GetPolicyGroups(), which
		/// yields the stored instances. If two workgroups share policy group Id 3, only the clone
		/// from the first is yielded.
		/// </summary>
		public IEnumerable<PolicyGroup> GetPolicyGroups(string username)
		{
			var hs = new HashSet<int>() ;

			foreach (var workgroup in this.Where(p => p.HasUsers  &&  p.Users.Contains(username)))
			{
				foreach (var policyGroup in workgroup.PolicyGroups.Where(p => hs.Add(p.Id)))
				{
					yield return policyGroup.Clone() ;
				}
			}
		}

		public IEnumerable<PolicyGroup> GetPolicyGroups()
		{
			var hs = new HashSet<int>() ;

			foreach (var workgroup in this.Where(p => p.HasPolicyGroups))
			{
				foreach (var policyGroup in workgroup.PolicyGroups.Where(p => hs.Add(p.Id)))
				{
					yield return policyGroup ;
				}
			}
		}

		public bool IsUserPartOfWorkgroup(int userId, int workgroupId)
		{
			return IsUserPartOfWorkgroups(userId, new [] {workgroupId}) ;
		}
        
		public bool IsUserPartOfWorkgroups(int userId, IEnumerable<int> workgroupIds)
		{
			// True when some workgroup's Id is in workgroupIds and FindUser(userId) finds the user
			// in it. An empty id list gives false.
			return this.Any(workgroup => workgroupIds.Any(id => workgroup.Id == id  &&  workgroup.FindUser(userId) != null)) ;
		}

		public bool IsUserPartOfPolicyGroup(int userId, int policyGroupId)
		{
			return IsUserPartOfPolicyGroups(userId, new [] {policyGroupId}) ;
		}
        
		public bool IsUserPartOfPolicyGroups(int userId, IEnumerable<int> policyGroupIds)
		{
			// Only workgroups containing the user are checked. The result is true if any of them
			// contains a policy group with one of the given ids, and false for an empty id list.
			return this.Where(p => p.FindUser(userId) != null).Any(workgroup => policyGroupIds.Any(id => workgroup.FindPolicyGroup(id) != null)) ;
		}

		public bool IsUserPartOfAdministrators(int userId)
		{
			return IsUserPartOfAdministrators(userId, "Administrators") ;
		}

		public bool IsUserPartOfAdministrators(User user)
		{
			return user != null  &&  IsUserPartOfAdministrators(user.Id) ;
		}
        
		public bool IsUserPartOfAdministrators(int userId, string adminGroup)
		{
			// adminGroup is trimmed and looked up by name with Find(string), which ignores case.
			// If no such workgroup exists, the null-conditional makes the result false.
			return Find(Strings.Trim(adminGroup))?.FindUser(userId) != null ;
		}

		public bool IsUserPartOfAdministrators(User user, string adminGroup)
		{
			return user != null  &&  IsUserPartOfAdministrators(user.Id, adminGroup) ;
		}
		#endregion

		#region Overloads  ==================================================================================================

		public Workgroup this[string name] 
		{
			// Returns null when no workgroup has that name.
			get { return Find(name) ; }
		}

		public void Remove(int id)
		{
			// When nothing matches, Find returns null and that null is what gets passed to Remove.
			Remove(Find(id)) ;
		}

		public void Remove(string name)
		{
			Remove(Find(name)) ;
		}
		#endregion

		#region COM Visible Overloads  ======================================================================================

		public bool Contains(int id)
		{
			return Find(id) != null ;
		}

		public bool Contains(string name)
		{
			return Find(name) != null ;
		}
		#endregion

		#region COM Visible Functions =======================================================================================

		API.Workgroup [] _Workgroups.ToArray()
		{
			return ToArray() ;
		}
		
		bool _Workgroups.Swap(int fromIndex, int toIndex)
		{
			return Swap(fromIndex, toIndex) ;
		}
        
		void _Workgroups.RemoveRange(int index, int count)
		{
			RemoveRange(index, count) ;
		}
        
		void _Workgroups.Reverse()
		{
			Reverse() ;
		}
        
		void _Workgroups.ReverseRange(int index, int count)
		{
			ReverseRange(index, count) ;
		}
        
		void _Workgroups.Remove(Workgroup workgroup)
		{
			Remove(workgroup) ;
		}
		#endregion
        
		#region Constructors  ===============================================================================================
        
		/// <summary>
		/// The parameterless constructor passes an initial capacity of 30 to the base collection.
		/// </summary>
		public Workgroups() : base(30)
		{
		}

		public Workgroups(int capacity) : base(capacity)
		{
		}

		public Workgroups(IEnumerable<Workgroup> workgroups) : base(workgroups)
		{
		}
		#endregion      
        
	} //- End Of Workgroups ----------------------------------------------------------------------------------------
}

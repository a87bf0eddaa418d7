using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Represents a collection of <strong><see cref="Group" /></strong> objects.
	/// </summary>
	[Guid("95A0000E-5426-4ea7-9245-4DFB02565D01")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_Groups))]
	[Serializable()]
	public class Groups : Entities<Groups, Group>, _Groups
	{
		#region Interface Methods
		#region IEnumerable
		IEnumerator _Groups.GetEnumerator() => base.GetEnumerator();
		#endregion

		#region IReadOnlyEntities
		Group[] _Groups.ToArray() => base.ToArray();
		#endregion

		#region IEntities
		void _Groups.FromArray(ref Group[] groups) => FromArray(groups);
		void _Groups.AddRange(Groups groups) => AddRange(groups);
		void _Groups.InsertRange(int index, Groups groups) => InsertRange(index, groups);
		/// <summary>
		/// GetRange is wrapped in a new Groups so COM clients receive the collection type the
		/// interface declares.
		/// </summary>
		Groups _Groups.GetRange(int index, int count) => new(GetRange(index, count));
		bool _Groups.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);
		void _Groups.RemoveRange(int index, int count) => RemoveRange(index, count);
		void _Groups.Remove(Group group) => Remove(group);
		void _Groups.Reverse() => base.Reverse();
		void _Groups.ReverseRange(int index, int count) => ReverseRange(index, count);
		Int32Collection _Groups.GetIds() => new(this.GetIds());
		StringCollection _Groups.GetUris() => new(this.GetUris());
		#endregion
		#endregion
		#region Overrides and (New) Methods
		/// <summary>
		/// Sorts the elements in the entire <see cref="Entities2.0[TEntities, TEntity].Items" />.
		/// </summary>
		/// <param name="sortBy">Enumeration that defines the Method to use when sorting elements.</param>
		public override void Sort(SortByMethod sortBy)
		{
			// Sorting through the base signature always includes child collections.
			Sort(sortBy, true);
		}
		/// <overloads>
		/// Sorts the elements in the entire <see cref="Entities2.0[TEntities, TEntity].Items" />.
		/// </overloads>
		/// <summary>
		/// Sorts the elements in the entire <see cref="Entities2.0[TEntities, TEntity].Items" />.
		/// </summary>
		/// <param name="sortBy">Enumeration that defines the Method to use when sorting elements.</param>
		/// <param name="children">If <see langword="true" /> sort child entities as well.  Default value is <see langword="true" />.</param>
		public void Sort(SortByMethod sortBy, bool children)
		{
			// This level is sorted before any child collection.
			base.Sort(sortBy);

			if (!children)
				return;

			// Each child collection is sorted through Sort(SortByMethod), which passes children
			// true again, so the whole tree is sorted. A null ChildGroups is skipped.
			foreach (var group in this)
				group.ChildGroups?.Sort(sortBy);
		}
		/// <summary>
		/// Uses the SortBy method of the current sort. String keys compare ordinally, ignoring
		/// case, so culture rules never affect order. Any method not listed here, Name included,
		/// falls back to Name.
		/// </summary>
		protected override int Compare(Group x, Group y)
		{
			switch (SortBy)
			{
				case SortByMethod.ID:
					return x.Id.CompareTo(y.Id);

				case SortByMethod.Code:
					return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);

				case SortByMethod.Type:
					return x.TypeId.CompareTo(y.TypeId);

				case SortByMethod.Modified:
					return x.ModifiedDate.CompareTo(y.ModifiedDate);

				case SortByMethod.Creator:
					return string.Compare(x.CreatedBy, y.CreatedBy, StringComparison.OrdinalIgnoreCase);

				case SortByMethod.Uri:
					return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);

				default:
					return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			}
		}
		/// <summary>
		/// Finds a <see cref="Group" /> for the supplied <paramref name="id" />.
		/// </summary>
		/// <param name="id">Group ID to find.</param>
		/// <returns>The <see cref="Group" /> for the given id, if found, otherwise <strong>null</strong>(<strong>Nothing</strong> in Visual Basic) is returned.</returns>
		public Group Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}
		/// <overloads>
		/// Finds a <see cref="Group" /> for the supplied parameter.
		/// </overloads>
		/// <summary>
		/// Finds a <see cref="Group" /> for the supplied <paramref name="code" />.
		/// </summary>
		/// <param name="code">Group code to find.</param>
		/// <returns>The <see cref="Group" /> for the given code, if found, otherwise <strong>null</strong>(<strong>Nothing</strong> in Visual Basic) is returned.</returns>
		public Group Find(string code)
		{
			return Find(code, FindByMethod.Code);
		}
		/// <summary>
		/// Finds a <see cref="Group" /> for the supplied parameter.
		/// </summary>
		/// <param name="typeId">Group Type ID to find.</param>
		/// <param name="code">Group code to find.</param>
		/// <returns>The <see cref="Group" /> for the given code, if found, otherwise <strong>null</strong>(<strong>Nothing</strong> in Visual Basic) is returned.</returns>
		public Group Find(int typeId, string code)
		{
			// Always case-insensitive and top-level only, and excludeId is not applied.
			// FindChild(typeId, code) searches nested groups instead.
			return this.FirstOrDefault(p => p.TypeId == typeId && string.Compare(p.Code, code, StringComparison.OrdinalIgnoreCase) == 0);
		}
		/// <summary>
		/// Finds a <see cref="Group" /> for the supplied parameter.
		/// </summary>
		/// <param name="expression">Value to find.</param>
		/// <param name="findBy">Value indicating what <paramref name="expression" /> is;  i.e. ID, Code, etc.</param>
		/// <param name="excludeId">Group ID of, possibly, identical group to ignore.</param>
		/// <param name="ignoreCase">Value indicating wheter the search is case-sensitive or NOT.  If true, case is ignored.  Otherwise, case must match.</param>
		/// <returns>The <see cref="Group" /> for the given expression, if found, otherwise <strong>null</strong>(<strong>Nothing</strong> in Visual Basic) is returned.</returns>
		public override Group Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			// Searches only this level; use FindChild to include nested groups. The ID branch
			// ignores excludeId, while every other branch skips the group whose Id equals
			// excludeId. The default of int.MinValue leaves every group eligible in practice.
			// Convert.ToInt32 runs once per element, so an expression that cannot convert throws
			// on the first comparison.
			switch (findBy)
			{
				case FindByMethod.Id:
					return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

				case FindByMethod.Type:
					return this.FirstOrDefault(p => p.TypeId == Convert.ToInt32(expression) && p.Id != excludeId);

				case FindByMethod.Code:
					return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

				case FindByMethod.Name:
					return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

				case FindByMethod.Uri:
					return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

				case FindByMethod.DisplayName:
					// When GetEnclosed returns non-empty text, the lookup becomes a Code search on
					// that text alone and DisplayName is never compared. Only when it returns
					// nothing is the whole expression compared with DisplayName.
					string code = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
					if (string.IsNullOrEmpty(code))
						return this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
					else
						return Find(code, FindByMethod.Code, excludeId, ignoreCase);

				default:
					// Any other method is resolved from the value: numeric expressions search by
					// ID and everything else by Code. The same excludeId and ignoreCase are passed
					// on.
					return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
			}
		}
		/// <summary>
		/// Finds a <see cref="Group" /> in either the <see cref="Entities2.0[TEntities, TEntity].Items" /> collection or a <see cref="Group" />'s <see cref="Groups" /> collection.
		/// </summary>
		/// <param name="id">Group ID to find.</param>
		public Group FindChild(int id)
		{
			return FindChild(id, FindByMethod.Id);
		}
		/// <overloads>
		/// Finds a <see cref="Group" /> in either the <see cref="Entities2.0[TEntities, TEntity].Items" /> collection or a <see cref="Group" />'s <see cref="Groups" /> collection.
		/// </overloads>
		/// <summary>
		/// Finds a <see cref="Group" /> in either the <see cref="Entities2.0[TEntities, TEntity].Items" /> collection or a <see cref="Group" />'s <see cref="Groups" /> collection.
		/// </summary>
		/// <param name="code">Group code to find</param>
		public Group FindChild(string code)
		{
			return FindChild(code, FindByMethod.Code);
		}
		/// <summary>
		/// Finds a <see cref="Group" />, by <see cref="Group.TypeId" />/<see cref="Group.Code" />, in either the <see cref="Entities2.0[TEntities, TEntity].Items" /> collection or a <see cref="Group" />'s <see cref="Groups" /> collection.
		/// </summary>
		/// <param name="typeId">Group ID to find.</param>
		/// <param name="code">Group code to find.</param>
		public Group FindChild(int typeId, string code)
		{
			// Takes the first group in the tree whose code matches, whatever its type, and only
			// then checks TypeId. If that first match has another type, null is returned even when
			// a deeper group matches both.
			var child = FindChild(code);

			if (child is null || child.TypeId != typeId)
				return null;

			return child;
		}
		/// <summary>
		/// Finds a <see cref="Group" /> in either the<see cref="Entities2.0[TEntities, TEntity].Items" /> collection or a <see cref="Group" />'s <see cref="Groups" /> collection.
		/// </summary>
		/// <param name="expression">Value to find.</param>
		/// <param name="findBy">Value indicating what <paramref name="expression" /> is;  i.e. ID, Code, etc.</param>
		/// <param name="excludeId">Group ID of possibly identical group to ignore.</param>
		/// <param name="ignoreCase">Value indicating wheter the search is case-sensitive or NOT.  If true, case is ignored.  Otherwise, case must match.</param>
		public Group FindChild(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return FindChild(this, expression, findBy, excludeId, ignoreCase);
		}
		/// <summary>
		/// Depth-first, pre-order search: each group is tested before its own children, and the
		/// first match anywhere in the tree wins. A group rejected only because its Id equals
		/// excludeId still has its children searched. Returns null when nothing matches.
		/// </summary>
		private Group FindChild(Groups parent, object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id:
					foreach (var group in parent)
					{
						if (Convert.ToInt32(expression) == group.Id)
							return group;
						else if (group.HasChildren)
						{
							var child = FindChild(group.ChildGroups, expression, findBy, excludeId, ignoreCase);

							if (child != null)
								return child;
						}
					}
					break;

				case FindByMethod.Type:
					foreach (var group in parent)
					{
						if (Convert.ToInt32(expression) == group.TypeId && group.Id != excludeId)
							return group;
						else if (group.HasChildren)
						{
							var child = FindChild(group.ChildGroups, expression, findBy, excludeId, ignoreCase);

							if (child != null)
								return child;
						}
					}
					break;

				case FindByMethod.Code:
					foreach (var group in parent)
					{
						if (string.Compare(group.Code, Convert.ToString(expression), ignoreCase) == 0 && group.Id != excludeId)
							return group;
						else if (group.HasChildren)
						{
							var child = FindChild(group.ChildGroups, expression, findBy, excludeId, ignoreCase);

							if (child != null)
								return child;
						}

					}
					break;

				case FindByMethod.Name:
					foreach (var group in parent)
					{
						if (string.Compare(group.Name, Convert.ToString(expression), ignoreCase) == 0 && group.Id != excludeId)
							return group;
						else if (group.HasChildren)
						{
							var child = FindChild(group.ChildGroups, expression, findBy, excludeId, ignoreCase);

							if (child != null)
								return child;
						}
					}
					break;

				case FindByMethod.Uri:
					foreach (var group in parent)
					{
						if (string.Compare(group.Uri, Convert.ToString(expression), ignoreCase) == 0 && group.Id != excludeId)
							return group;
						else if (group.HasChildren)
						{
							var child = FindChild(group.ChildGroups, expression, findBy, excludeId, ignoreCase);

							if (child != null)
								return child;
						}
					}
					break;

				case FindByMethod.DisplayName:
					string code = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
					foreach (var group in parent)
					{
						// Unlike Find, each group is tried by the enclosed code first and then by
						// the full expression against DisplayName. A group whose DisplayName
						// equals the whole text still matches even when enclosed code was found.
						if (!string.IsNullOrEmpty(code) && string.Compare(group.Code, code, ignoreCase) == 0 && group.Id != excludeId)
							return group;
						else if (string.Compare(group.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && group.Id != excludeId)
							return group;
						else if (group.HasChildren)
						{
							var child = FindChild(group.ChildGroups, expression, findBy, excludeId, ignoreCase);

							if (child != null)
								return child;
						}
					}
					break;

				default:
					// Re-enters with ID or Code on the same parent, so the resolved search still
					// covers the whole subtree.
					return FindChild(parent, expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
			}
			return null;
		}

		/// <summary>
		/// Finds the parent (root) <see cref="Group" /> beginning with the <paramref name="id" />.
		/// </summary>
		/// <param name="id">Group ID whose root to find.</param>
		/// <returns>The root <see cref="Group" />, if found, otherwise <strong>null</strong>(<strong>Nothing</strong> in Visual Basic) is returned.</returns>
		public Group FindRoot(int id)
		{
			// FindChild is used so the starting group may be nested at any depth. null if no group
			// has this id.
			return FindRoot(FindChild(id));
		}
		/// <summary>
		/// Finds the parent (root) <see cref="Group" /> beginning with the <paramref name="code" />.
		/// </summary>
		/// <param name="code">Group code whose root to find.</param>
		/// <returns>The root <see cref="Group" />, if found, otherwise <strong>null</strong>(<strong>Nothing</strong> in Visual Basic) is returned.</returns>
		public Group FindRoot(string code)
		{
			return FindRoot(FindChild(code));
		}
		/// <summary>
		/// Finds the parent (root) <see cref="Group" /> beginning with the <paramref name="group" />.
		/// </summary>
		/// <param name="group"><see cref="Group" /> whose root to find.</param>
		/// <returns>The root <see cref="Group" />, if found, otherwise <strong>null</strong>(<strong>Nothing</strong> in Visual Basic) is returned.</returns>
		public Group FindRoot(Group group)
		{
			// ParentId 0 marks a top-level group, which is its own root. A null group is returned
			// as is.
			if (group is null || group.ParentId == 0)
				return group;

			// Each parent is looked up with FindChild across this whole tree. If a parent is not
			// present, the loop ends with null rather than a partial root. ParentId links must end
			// at 0, because the walk has no depth limit.
			while (group.ParentId != 0)
			{
				group = FindChild(group.ParentId);

				if (group is null)
					break;
			}

			return group;
		}
		/// <overloads>
		///  Gets the 'full' name of a <see cref="Group" />, starting at the <paramref name="id" /> and all ancestor names are included.
		/// </overloads>
		/// <summary>
		///  Gets the 'full' name of a <see cref="Group" />, starting at the <paramref name="id" /> and all ancestor names are included.
		/// </summary>
		/// <param name="id">Group ID of where the hierarchy starts.</param>
		/// <returns>Hierchical text of the <see cref="Group" /> and all it's ancestor names.</returns>
		/// <remarks>The text begins at the <paramref name="id" /> of the <see cref="Group" /> and executes until it reaches the highest 
		/// "ancestor" Group or when the <see cref="Group.ParentId" /> == 0.  The entire "path" of names is returned
		/// Each level in the hierarchical text is delimited as "\".</remarks>
		public string GetFullPath(int id)
		{
			return GetFullPath(FindChild(id));
		}
		/// <summary>
		///  Gets the 'full' name of a <see cref="Group" />, starting at the <paramref name="code" /> and all ancestor names are included.
		/// </summary>
		/// <param name="code">Group code of where the hierarchy starts.</param>
		/// <returns>Hierchical text of the <see cref="Group" /> and all it's ancestor names.</returns>
		/// <remarks>The text begins at the <paramref name="code" /> of the <see cref="Group" /> and executes until it reaches the highest 
		/// "ancestor" Group or when the <see cref="Group.ParentId" /> == 0.  The entire "path" of names is returned
		/// Each level in the hierarchical text is delimited as "\".</remarks>
		public string GetFullPath(string code)
		{
			return GetFullPath(FindChild(code));
		}
		/// <summary>
		/// Gets the 'full' name of a <see cref="Group" />, starting at the <paramref name="group" /> and all ancestor names are included.
		/// </summary>
		/// <param name="group"><see cref="Group" /> that needs its path specified.</param>
		/// <returns>Hierchical text of the <see cref="Group" /> and all it's ancestor names.</returns>
		/// <remarks>The text begins at the <paramref name="group" /> and executes until it reaches the highest 
		/// "ancestor" Group or when the <see cref="Group.ParentId" /> == 0.  The entire "path" of names is returned
		/// Each level in the hierarchical text is delimited as "\".</remarks>
		public string GetFullPath(Group group)
		{
			return GetFullPath(group, gp => gp.Name);
		}
		/// <summary>
		///  Gets the 'full' name of a <see cref="Group" />, starting at the <paramref name="id" /> and all ancestor names are included.
		/// </summary>
		/// <param name="id">Group ID of where the hierarchy starts.</param>
		/// <param name="predicate">Selects name value of each level in the hierarchy.</param>
		/// <returns>Hierchical text of the <see cref="Group" /> and all it's ancestor names.</returns>
		/// <remarks>The text begins at the <paramref name="id" /> of the <see cref="Group" /> and executes until it reaches the highest 
		/// "ancestor" Group or when the <see cref="Group.ParentId" /> == 0.  The entire "path" of names is returned
		/// Each level in the hierarchical text is delimited as "\".</remarks>
		public string GetFullPath(int id, Func<Group, string> predicate)
		{
			return GetFullPath(FindChild(id), predicate);
		}
		/// <summary>
		///  Gets the 'full' name of a <see cref="Group" />, starting at the <paramref name="code" /> and all ancestor names are included.
		/// </summary>
		/// <param name="code">Group code of where the hierarchy starts.</param>
		/// <param name="predicate">Selects name value of each level in the hierarchy.</param>
		/// <returns>Hierchical text of the <see cref="Group" /> and all it's ancestor names.</returns>
		/// <remarks>The text begins at the <paramref name="code" /> of the <see cref="Group" /> and executes until it reaches the highest 
		/// "ancestor" Group or when the <see cref="Group.ParentId" /> == 0.  The entire "path" of names is returned
		/// Each level in the hierarchical text is delimited as "\".</remarks>
		public string GetFullPath(string code, Func<Group, string> predicate)
		{
			return GetFullPath(FindChild(code), predicate);
		}
		/// <summary>
		///  Gets the 'full' name of a <see cref="Group" />, starting at the <paramref name="group" /> and all ancestor names are included.
		/// </summary>
		/// <param name="group"><see cref="Group" /> that needs its path specified.</param>
		/// <param name="predicate">Selects name value of each level in the hierarchy.</param>
		/// <returns>Hierchical text of the <see cref="Group" /> and all it's ancestor names.</returns>
		/// <remarks>The text begins at the <paramref name="group" /> and executes until it reaches the highest 
		/// "ancestor" Group or when the <see cref="Group.ParentId" /> == 0.  The entire "path" of names is returned
		/// Each level in the hierarchical text is delimited as "\".</remarks>
		public string GetFullPath(Group group, Func<Group, string> predicate)
		{
			// A top-level group yields just its own selected value. If the group was not found,
			// predicate receives null and decides the result.
			if (group is null || group.ParentId == 0)
				return predicate(group);

			var path = predicate(group);

			// Prepends one ancestor per pass. Example: C has parent B, B has parent A, and A has
			// ParentId 0; with the Name selector this gives "A\B\C". If an ancestor is missing,
			// the path built so far is returned without error.
			do
			{
				group = FindChild(group.ParentId);

				if (group is null)
					break;

				path = predicate(group) + @"\" + path;
			} while (group.ParentId != 0);

			return path;
		}
		/// <overloads>
		///  Enumerates a <see cref="Group" /> hierarchy.
		/// </overloads>
		/// <summary>
		///  Enumerates a <see cref="Group" /> hierarchy.
		/// </summary>
		/// <param name="id">Group ID of where to start the enumeration.</param>
		/// <param name="action">Action to perform on every <see cref="Group" />.</param>
		/// <param name="inclusive">If <see langword="true" /> the <paramref name="action" /> is performed on the <paramref name="id" />'s <see cref="Group" /> as well.</param>
		public void EnumHierarchy(int id, Action<Group> action, bool inclusive)
		{
			EnumHierarchy(FindChild(id), action, inclusive);
		}
		/// <summary>
		///  Enumerates a <see cref="Group" /> hierarchy.
		/// </summary>
		/// <param name="code">Group code of where to start the enumeration.</param>
		/// <param name="action">Action to perform on every <see cref="Group" />.</param>
		/// <param name="inclusive">If <see langword="true" /> the <paramref name="action" /> is performed on the <paramref name="code" />'s <see cref="Group" /> as well.</param>
		public void EnumHierarchy(string code, Action<Group> action, bool inclusive)
		{
			EnumHierarchy(FindChild(code), action, inclusive);
		}
		/// <summary>
		///  Enumerates a <see cref="Group" /> hierarchy.
		/// </summary>
		/// <param name="group">Group where to start the enumeration.</param>
		/// <param name="action">Action to perform on every <see cref="Group" />.</param>
		/// <param name="inclusive">If <see langword="true" /> the <paramref name="action" /> is performed on the <see cref="Group" /> parameter as well.</param>
		public void EnumHierarchy(Group group, Action<Group> action, bool inclusive)
		{
			// Walks upward through ancestors, nearest first, up to the root; descendants are never
			// visited. With inclusive set, the start group is acted on before its parent. A
			// missing parent ends the walk silently.
			if (group is null)
				return;

			if (inclusive)
				action(group);

			while (group.ParentId != 0)
			{
				group = FindChild(group.ParentId);

				if (group is null)
					break;
				else
					action(group);
			}
		}
		/// <summary>
		/// Creates a new deep clone of the current instance.
		/// </summary>
		/// <returns>The duplicated <see cref="Groups" /> collection.</returns>
		public override Groups Clone()
		{
			// Deep copy: each group is cloned with children true, and Group.CopyFrom clones
			// ChildGroups through this method again, so the entire subtree is duplicated.
			return new(this.Select(p => p.Clone(true)));
		}
		/// <summary>
		/// Creates a new <see cref="GroupInfos" /> collection object and copies (populates) this instance to it, including all children.
		/// </summary>
		public GroupInfos ToGroupInfos()
		{
			GroupInfos groups = new();

			PopulateGroupInfos(groups);

			return groups;
		}

		/// <summary>
		/// Populates the supplied parameter <paramref name="infos" /> fromthe <strong>this</strong> (<strong>Me</strong> in Visual Basic) instance.
		/// </summary>
		/// <param name="infos">The <see cref="GroupInfos" /> collection object to populate from the <strong>this</strong> (<strong>Me</strong> in Visual Basic) instance.</param>
		internal void PopulateGroupInfos(GroupInfos infos)
		{
			// Flattens the tree in pre-order: each group is added before all of its descendants.
			// Example: A with children B and C, where B has child D, gives A, B, D, C.
			foreach (var group in this)
			{
				infos.Add(((GroupInfo)group).Clone());

				if (group.HasChildren)
					group.ChildGroups.PopulateGroupInfos(infos);
			}
		}
		/// <summary>
		/// Resets the <see cref="Group.TempId" />. <see cref="Group.ParentId" />, <see cref="Group.RowId" />
		/// and <see cref="Group.TemporaryParentId" /> properties to zero.
		/// </summary>
		public virtual void ResetIds()
		{
			// Group.ResetIds also resets its own Identities, Events and ChildGroups, so the whole
			// subtree is reset.
			this.ForEach(p => p.ResetIds());
		}
		/// <summary>
		/// Enforces proper relationships for this <see cref="Group" />'s <see cref="Group.ChildGroups" />.
		/// </summary>
		public void EnforceRelations()
		{
			// Always call this method so that all child group are properly aligned
			// example: group.Child.FromArray(someArray) may not update the newly
			// added child groups' parent id value

			this.ForEach(p => p.EnforceRelations());
		}
		/// <summary>
		/// Enforces proper relationships for all a <see cref="Groups" /> collection.
		/// </summary>
		/// <param name="groups">The <see cref="Groups" /> collection that needs its child group's <see cref="Group.ParentId" /> properties updated.</param>
		/// <remarks>
		/// Call this method anytime a new <see cref="Group" />'s <see cref="Group.ChildGroups" />
		/// is assigned, ensuring all child group are properly aligned <example> For example, 
		/// <c>group.Child.FromArray(someArray)</c> may not update the newly
		/// added child groups' parent id value</example>
		/// </remarks>
		public static void EnforceRelations(IEnumerable<Group> groups)
		{
			// Same subtree alignment as the instance method, but for any sequence of groups, not
			// only a Groups collection.
			groups.ForEach(p => p.EnforceRelations());
		}
		/// <summary>
		/// Gets a <see cref="Group" /> based on it's code.
		/// </summary>
		/// <param name="code">Group Code.</param>
		/// <returns>A <see cref="Group" />;  otherwise the <see langword="null" /> (Nothing in Visual Basic) value is returned.</returns>
		public Group this[string code]
		{
			get
			{
				// Top-level only and case-insensitive; returns null rather than throwing when the
				// code is absent.
				return Find(code);
			}
		}
		/// <summary>
		/// Removes the group for the corresponding id 
		/// </summary>
		/// <param name="id">Group ID of the group to remove.</param>
		public void Remove(int id)
		{
			// Looks only at this level, so a nested group with this id is not found here.
			Remove(Find(id));
		}
		/// <summary>
		/// Removes the group for the corresponding code 
		/// </summary>
		/// <param name="code">Group code of the group to remove.</param>
		public void Remove(string code)
		{
			Remove(Find(code));
		}
		/// <summary>
		/// Determines whether a group for the specified id is in the <see cref="Groups" /> collection.
		/// </summary>
		/// <param name="id">Group ID to find.</param>
		/// <returns><strong>true (<strong>True</strong> in Visual Basic)</strong> if the <see cref="Groups" /> collection contains a <see cref="Group" />
		/// for specified the <paramref name="id" />;  otherwise, <strong>false (<strong>False</strong> in Visual Basic)</strong>.</returns>
		public bool Contains(int id)
		{
			// Top-level only; a group nested under a child reports false here even though
			// FindChild would find it.
			return Find(id) != null;
		}
		/// <summary>
		/// Determines whether a group for the specified code is in the <see cref="Groups" /> collection.
		/// </summary>
		/// <param name="code">Group Code to find.</param>
		/// <returns><strong>true (<strong>True</strong> in Visual Basic)</strong> if the <see cref="Groups" /> collection contains a <see cref="Group" />
		/// for specified the <paramref name="code" />;  otherwise, <strong>false (<strong>False</strong> in Visual Basic)</strong>.</returns>
		public bool Contains(string code)
		{
			return Find(code) != null;
		}
		#endregion
		#region Constructors
		/// <summary>Creates a new instance of this class.</summary>
		public Groups() : base(30)
		{ }
		/// <summary>Creates a new instance of this class.</summary>
		public Groups(int capacity) : base(capacity)
		{ }
		/// <summary>Creates a new instance of this class.</summary>
		public Groups(IEnumerable<Group> groups) : base(groups)
		{ }
		/// <summary>Creates a new instance of this class.</summary>
		public Groups(IEnumerable<GroupInfo> groups) : base(groups.Select(group => new Group(group)))
		{ }
		#endregion
	}
}

using System;
using System.Runtime.InteropServices;
using System.Linq;
using ObteTo.Gdm.Base;
using System.Collections.Generic;
using System.Collections;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Intelligence.API
{
    /// <summary>Strongly typed collection of <see cref="RulePackageInfo"/> instances.</summary>
    [ System.Serializable ]
    [ComDefaultInterface(typeof(_RulePackageInfos)), Guid("1C5ED92C-2EB8-455E-B120-7CA6EE3253F5"), ClassInterface(ClassInterfaceType.None)]
    public class RulePackageInfos : Entities<RulePackageInfos, RulePackageInfo>, _RulePackageInfos
    {
        #region Interfaces

        #region _RulePackageInfos

        /// <summary>
        /// These are explicit implementations of the COM interface; each one hands off to the
        /// same-named member of the Entities base.
        /// </summary>
        IEnumerator _RulePackageInfos.GetEnumerator()
        {
            return this.GetEnumerator(); 
        }

        void _RulePackageInfos.FromArray(ref RulePackageInfo[] packages)
        {
            // The ref parameter is part of the COM signature; this method never replaces the
            // caller's array.
            this.FromArray(packages);
        }

        void _RulePackageInfos.AddRange(RulePackageInfos packages)
        {
            this.AddRange(packages);
        }

        void _RulePackageInfos.InsertRange(int index, RulePackageInfos packages)
        {
            this.InsertRange(index, packages);
        }

        RulePackageInfos _RulePackageInfos.GetRange(int index, int count)
        {
            // Wrapping the result in RulePackageInfos gives COM clients the typed collection
            // rather than the base result.
            return new RulePackageInfos(this.GetRange(index, count));
        }

        Int32Collection _RulePackageInfos.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _RulePackageInfos.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        RulePackageInfo[] _RulePackageInfos.ToArray()
        {
            return base.ToArray();
        }

        bool _RulePackageInfos.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _RulePackageInfos.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _RulePackageInfos.Reverse()
        {
            base.Reverse();
        }

        void _RulePackageInfos.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _RulePackageInfos.Remove(RulePackageInfo package)
        {
            base.Remove(package);
        }

        #endregion

        #endregion

        #region Inherited methods

        /// <summary>Compares two entities.</summary>
        /// <param name="x">The rule package to compare.</param>
        /// <param name="y">The other rule package to compare.</param>
        /// <returns>Returns a 32-bit signed integer that indicates the lexical relationship between the two comparands.Value Condition Less than zero x is less than y. Zero x is equals to y. Greater than zero x is greater than y.</returns>
        protected override int Compare(RulePackageInfo x, RulePackageInfo y)
        {
            // SortBy chooses the key. Name and unlisted values sort by name with an ordinal,
            // case-insensitive comparison, nulls first.
            switch (SortBy)
            {
            // Id and Version are int, so the order is numeric: Version 9 sorts before 10.
            case SortByMethod.Id:           return x.Id.CompareTo(y.Id);
            case SortByMethod.Version:      return x.Version.CompareTo(y.Version);
            case SortByMethod.ModifiedDate: return x.ModifiedDate.CompareTo(y.ModifiedDate);
            case SortByMethod.ModifiedBy:   return String.Compare(x.ModifiedBy, y.ModifiedBy, StringComparison.OrdinalIgnoreCase);
            case SortByMethod.Uri:          return String.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
            default:                        return String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        #region Find

        /// <summary>Finds an entity by identifier.</summary>
        /// <param name="id">The numeric identifier of the entity searched for.</param>
        /// <returns>Returns the matching entity or null.</returns>
        public new RulePackageInfo Find(Int32 id)
        {
            // The new modifier hides rather than overrides; through an Entities reference the base
            // Find(int) is called.
            return Find(id, FindByMethod.Id);
        }

        /// <summary>Finds an entity by name.</summary>
        /// <param name="name">The name of the entity searched for.</param>
        /// <returns>Returns the matching entity or null.</returns>
        public new RulePackageInfo Find(String name)
        {
            return Find(name, FindByMethod.Name);
        }

        /// <summary>Find entity based on the expression given.</summary>
        /// <param name="expression">The expression for which an entity is search.</param>
        /// <param name="findBy">Defines whether the expression represents an entity name, identifier, uri or the expression is defined in <see cref="IEntity{T}.FindByExpression"/>.</param>
        /// <param name="excludeId">The numeric identifier to exclude.</param>
        /// <param name="ignoreCase">Determines whether to ignore case.</param>
        /// <returns>Returns the entity or null.</returns>
        public override RulePackageInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
            // excludeId has no effect here. Every package tested converts the expression again;
            // null yields 0 and non-numeric text throws FormatException.
            case FindByMethod.Id:  return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
            // Skips the package whose Id equals excludeId, so a name check can pass over one given
            // package. With the default int.MinValue, only a package having that Id is skipped.
            case FindByMethod.Name: return this.FirstOrDefault(p => String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0  &&  p.Id != excludeId);
            // Compared against the URI built from Name at each read.
            case FindByMethod.Uri: return this.FirstOrDefault(p => String.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0  &&  p.Id != excludeId);
            // Other findBy values are redirected once: to Id for numeric input such as 7, and to
            // Name otherwise. This cannot recurse further, since both are handled above.
            default: return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        /// <summary>Gets a rule package by its name.</summary>
        /// <param name="name">The name of the rule package.</param>
        /// <returns>Returns the rule or null.</returns>
        public RulePackageInfo this[String name]
        {
            // Returns null on a miss; the lookup uses the name branch with case ignored.
            get { return Find(name); }
        }

        #endregion

        #region Remove

        /// <summary>Removes the rule by a give unique identifier.</summary>
        /// <param name="id">The unique identifier of the rule to remove.</param>
        public new void Remove(Int32 id)
        {
            // Finds the first package with the Id and removes it.
            this.Remove(Find(id));
        }

        #endregion

        #region Contains

        /// <summary>Determines whether an element is in the collection using its numeric identifier..</summary>
        /// <param name="id">The numeric identifier of element to locate in the collection.</param>
        /// <returns>Returns true if item is found in the collection; otherwise, false.</returns>
        public bool	Contains(Int32 id)
        {
            // Lookup is by Id alone.
            return Find(id) != null;
        }

        #endregion
        
        #endregion

        #region Constructors

        /// <summary>Default constructor.</summary>
        public RulePackageInfos() : base(100)
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="capacity">The number of elements that the new list can initially store. </param>
        public RulePackageInfos(int capacity) : base(capacity)
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="packages">The rule packages to add.</param>
        public RulePackageInfos(IEnumerable<RulePackageInfo> packages) : base(packages)
        {
        }
        #endregion
    }
}

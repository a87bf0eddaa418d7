using System;
using System.Runtime.InteropServices;
using System.Linq;
using ObteTo.Gdm.Base;
using System.Collections.Generic;
using System.Collections;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Intelligence.API
{
    /// <summary>Strongly typed collection of <see cref="RulePackage"/> instances.</summary>
    [ System.Serializable ]
    [ComDefaultInterface(typeof(_RulePackages)), Guid("318777DF-7BE1-4E05-9AB2-375A607E26CF"), ClassInterface(ClassInterfaceType.None)]
    public class RulePackages : Entities<RulePackages, RulePackage>, _RulePackages
    {
        #region Interfaces

        #region _RulePackages

        /// <summary>
        /// These are explicit members of the COM interface. Each forwards to the matching member of
        /// the Entities base, so COM and .NET callers share one implementation.
        /// </summary>
        IEnumerator _RulePackages.GetEnumerator()
        {
            return this.GetEnumerator(); 
        }

        void _RulePackages.FromArray(ref RulePackage[] packages)
        {
            // The by-reference parameter belongs to the COM signature; this method never reassigns
            // the caller's array.
            this.FromArray(packages);
        }

        void _RulePackages.AddRange(RulePackages packages)
        {
            this.AddRange(packages);
        }

        void _RulePackages.InsertRange(int index, RulePackages packages)
        {
            this.InsertRange(index, packages);
        }

        RulePackages _RulePackages.GetRange(int index, int count)
        {
            // The result is wrapped in a new RulePackages so COM clients get the typed collection
            // interface back.
            return new RulePackages(this.GetRange(index, count));
        }

        Int32Collection _RulePackages.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _RulePackages.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        RulePackage[] _RulePackages.ToArray()
        {
            return base.ToArray();
        }

        bool _RulePackages.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _RulePackages.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _RulePackages.Reverse()
        {
            base.Reverse();
        }

        void _RulePackages.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _RulePackages.Remove(RulePackage package)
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
        protected override int Compare(RulePackage x, RulePackage y)
        {
            // SortBy picks the key. Name and any value not listed compare by name, ordinal and
            // case-insensitive; String.Compare places a null string before any non-null one.
            switch (SortBy)
            {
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
        public new RulePackage Find(Int32 id)
        {
            // Declared with new, so a call through an Entities reference reaches the base overload
            // instead of this one.
            return Find(id, FindByMethod.Id);
        }

        /// <summary>Finds an entity by name.</summary>
        /// <param name="name">The name of the entity searched for.</param>
        /// <returns>Returns the matching entity or null.</returns>
        public new RulePackage Find(String name)
        {
            return Find(name, FindByMethod.Name);
        }

        /// <summary>Find entity based on the expression given.</summary>
        /// <param name="expression">The expression for which an entity is search.</param>
        /// <param name="findBy">Defines whether the expression represents an entity name, identifier, uri or the expression is defined in <see cref="IEntity{T}.FindByExpression"/>.</param>
        /// <param name="excludeId">The numeric identifier to exclude.</param>
        /// <param name="ignoreCase">Determines whether to ignore case.</param>
        /// <returns>Returns the entity or null.</returns>
        public override RulePackage Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
            // The Id branch ignores excludeId. Convert.ToInt32 runs for every package tested: a
            // null expression becomes 0, and a non-numeric string throws FormatException as soon
            // as one package is checked.
            case FindByMethod.Id:  return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
            // excludeId skips the package with that Id, so a name can be tested for use by any
            // other package. The default int.MinValue skips only a package that has that Id.
            case FindByMethod.Name: return this.FirstOrDefault(p => String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0  &&  p.Id != excludeId);
            // Uri is computed from Name on each read, so this compares against the generated URI,
            // not a stored field.
            case FindByMethod.Uri: return this.FirstOrDefault(p => String.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0  &&  p.Id != excludeId);
            // Any other findBy resolves once to Id or Name: "42" searches by Id 42, "Alpha" by
            // name. The recursion ends here because both targets are handled cases.
            default: return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        /// <summary>Gets a rule package by its name.</summary>
        /// <param name="name">The name of the rule package.</param>
        /// <returns>Returns the rule or null.</returns>
        public RulePackage this[String name]
        {
            // Returns null rather than throwing when no package has the name.
            get { return Find(name); }
        }

        #endregion

        #region Remove

        /// <summary>Removes the rule by a give unique identifier.</summary>
        /// <param name="id">The unique identifier of the rule to remove.</param>
        public new void Remove(Int32 id)
        {
            // Only the first package with that Id is looked up and removed.
            this.Remove(Find(id));
        }

        #endregion

        #region Contains

        /// <summary>Determines whether an element is in the collection using its numeric identifier..</summary>
        /// <param name="id">The numeric identifier of element to locate in the collection.</param>
        /// <returns>Returns true if item is found in the collection; otherwise, false.</returns>
        public bool	Contains(Int32 id)
        {
            return Find(id) != null;
        }

        #endregion
        
        #endregion

        #region Constructors

        /// <summary>Default constructor.</summary>
        public RulePackages() : base(100)
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="capacity">The number of elements that the new list can initially store. </param>
        public RulePackages(int capacity) : base(capacity)
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="packages">The rule packages to add.</param>
        public RulePackages(IEnumerable<RulePackage> packages) : base(packages)
        {
        }
        #endregion
    }
}

using System;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;


namespace ObteTo.Gdm.Intelligence.API
{
    ///<summary>
    /// Contains <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable"/> entities.
    ///</summary>
    [Guid("C7383BEF-C115-43CE-A108-01A522F9B996")]
    [ComDefaultInterface(typeof(_RuleSnippetVariables))]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class RuleSnippetVariables
        : Entities<RuleSnippetVariables, RuleSnippetVariable>, _RuleSnippetVariables
    {
        #region " Interface "

        System.Collections.IEnumerator _RuleSnippetVariables.GetEnumerator()
        {
            // These explicit implementations expose the base members through the
            // _RuleSnippetVariables COM interface. They are invisible to C# callers unless the
            // object is cast to that interface.
            return base.GetEnumerator();
        }

        /// <summary>
        /// The ref parameter is part of the COM interface signature. The array is passed on to the
        /// base unchanged, and the reference is never reassigned.
        /// </summary>
        void _RuleSnippetVariables.FromArray(ref RuleSnippetVariable[] variables)
        {
            base.FromArray(variables);
        }

        void _RuleSnippetVariables.AddRange(RuleSnippetVariables variables)
        {
            base.AddRange(variables);
        }

        void _RuleSnippetVariables.InsertRange(int index, RuleSnippetVariables variables)
        {
            base.InsertRange(index, variables);
        }

        RuleSnippetVariables _RuleSnippetVariables.GetRange(int index, int count)
        {
            // The base range is wrapped in a new RuleSnippetVariables so that COM callers get the
            // collection type their interface declares.
            return new RuleSnippetVariables(base.GetRange(index, count));
        }
        
        Int32Collection _RuleSnippetVariables.GetIds()
        {
            // The ids are wrapped in an Int32Collection because COM clients receive that type
            // rather than whatever GetIds returns.
            return new Int32Collection(this.GetIds());
        }        
        #endregion 
        
        #region " Constructors "

        ///<summary>
        /// Creates an instance.
        ///</summary>
        public RuleSnippetVariables()
            : base(50)
        {
        }
        
        ///<summary>
        /// Creates an instance.
        ///</summary>
        ///<param name="capacity"><inheritdoc cref="Entities{TEntities,TEntity}.Entities(int)"/></param>
        public RuleSnippetVariables(int capacity)
            : base(capacity)
        {
        }
        
        ///<summary>
        /// Creates an instance.
        ///</summary>
        ///<param name="variables"><inheritdoc cref="Entities{TEntities,TEntity}.Entities(System.Collections.Generic.IEnumerable{TEntity})"/></param>
        public RuleSnippetVariables(System.Collections.Generic.IEnumerable<RuleSnippetVariable> variables)
            : base(variables)
        {
        }
        #endregion
        
        #region " Private "

        RuleSnippetVariable[] _RuleSnippetVariables.ToArray()
        {
            return base.ToArray();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "RedundantOverridenMember")]
        bool _RuleSnippetVariables.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "RedundantOverridenMember")]
        void _RuleSnippetVariables.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "RedundantOverridenMember")]
        void _RuleSnippetVariables.Reverse()
        {
            base.Reverse();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "RedundantOverridenMember")]
        void _RuleSnippetVariables.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "RedundantOverridenMember")]
        void _RuleSnippetVariables.Remove(RuleSnippetVariable variable)
        {
            base.Remove(variable);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "RedundantOverridenMember")]
        protected override int Compare(RuleSnippetVariable x, RuleSnippetVariable y)
        {
            // The comparison uses Id when SortBy is Id and a case-insensitive ordinal Name
            // comparison otherwise. Two names that differ only in case therefore sort as equal.
            return this.SortBy == SortByMethod.Id ? x.Id.CompareTo(y.Id) : string.Compare(x.Name, y.Name, System.StringComparison.OrdinalIgnoreCase);
        }

        #endregion 
        
		#region " Find "

        ///<summary>
        /// Returns a <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable"/> instance with the specified id.
        ///</summary>
        ///<param name="id">The id of the <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable"/> instance to find.</param>
        ///<returns>A <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable"/> instance or null.</returns>
        public RuleSnippetVariable Find(int id)
        {
            return this.Find(id, FindByMethod.Id);
        }

        ///<summary>
        /// Returns a <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable"/> instance with the specified <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable.Name"/>.
        ///</summary>
        ///<param name="name">The <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable.Name"/> of the <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable"/> instance to find.</param>
        ///<returns>A <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable"/> instance or null.</returns>
        public RuleSnippetVariable Find(string name)
        {
            return this.Find(name, FindByMethod.Name);
        }

        ///<summary>
        /// Returns a <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable"/> instance.
        ///</summary>
        ///<param name="expression">The search expression. Usually an <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable.Id"/> or <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable.Name"/> of the <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable"/> to find.</param>
        ///<param name="findBy"><inheritdoc cref="IEntities{TEntity}.Find(object,FindByMethod,int,bool)"/></param>
        ///<param name="excludeId"><inheritdoc cref="IEntities{TEntity}.Find(object,FindByMethod,int,bool)"/></param>
        ///<param name="ignoreCase"><inheritdoc cref="IEntities{TEntity}.Find(object,FindByMethod,int,bool)"/></param>
        ///<returns><inheritdoc cref="IEntities{TEntity}.Find(object,FindByMethod,int,bool)"/></returns>
        public override RuleSnippetVariable Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // The id search converts the expression with Convert.ToInt32 for every
                    // element, so a non-numeric expression throws a FormatException instead of
                    // returning null. It also ignores excludeId, which only applies to name
                    // searches.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                case FindByMethod.Name:
                    // A name match is skipped when its Id equals excludeId. The default of
                    // int.MinValue means no real id is excluded, which lets a caller check whether
                    // a name is taken by any variable other than the one being edited.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                default:
                    // Any other findBy value picks the mode from the expression, so "12" searches
                    // by id and "Total" searches by name. The recursive call always passes Id or
                    // Name, so it cannot recurse again.
                    return Find(expression, Core.Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }
        #endregion 


        #region " Remove "
        
        ///<summary>
        /// Removes a <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable"/> instance with the specified id from this instance.
        ///</summary>
        ///<param name="id">The id of the <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable"/> instance to remove.</param>
        public void Remove(int id)
        {
            // When no variable has this id, Find returns null and that null is passed to Remove.
            // Whatever happens next depends on how the base handles null.
            Remove(Find(id));
        }
        
        ///<summary>
        /// Removes a <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable"/> instance with the specified <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable.Name"/> from this instance.
        ///</summary>
        ///<param name="name">The <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable.Name"/> of the <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable"/> instance to remove.</param>
        public void Remove(string name)
        {
            // The name lookup ignores case, because Find(string) uses the default ignoreCase of
            // true. The first match in list order is the one removed.
            Remove(Find(name));
        }
        #endregion 


        #region " Contains "
        
        ///<summary>
        /// Returns whether a <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable"/> instance with the specified id exists.
        ///</summary>
        ///<param name="id">The id of the <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable"/> to find.</param>
        ///<returns>Returns true if exists or false if not.</returns>
        public bool Contains(int id)
        {
            return (Find(id) != null);
        }
        
        ///<summary>
        /// Returns whether a <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable"/> instance with the specified <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable.Name"/> exists.
        ///</summary>
        ///<param name="name">The <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable.Name"/> of the <see cref="ObteTo.Gdm.Intelligence.API.RuleSnippetVariable"/> to find.</param>
        ///<returns>Returns true if exists or false if not.</returns>
        public bool Contains(string name)
        {
            // The check ignores case, so "total" counts as present when only "Total" is stored.
            return (Find(name) != null);
        }
        #endregion
    }
}

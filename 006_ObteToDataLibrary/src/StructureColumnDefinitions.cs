using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary {
    /// <summary>
    /// Represents a collection of <see cref="StructureColumnDefinition"/>.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_StructureColumnDefinitions))]
    [Guid("B22EA6B2-D223-4551-8B68-9991835A1342")]
    [Serializable]
    public class StructureColumnDefinitions : Entities<StructureColumnDefinitions, StructureColumnDefinition>,
        _StructureColumnDefinitions {

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StructureColumnDefinitions"/> class that is empty and has
        /// the default initial capacity of 10.
        /// </summary>
        public StructureColumnDefinitions()
            : base(10) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StructureColumnDefinitions"/> class that is empty and has
        /// the specified initial capacity.
        /// </summary>
        /// <param name="capacity">
        /// The number of elements that the new collection can initially store.
        /// </param>
        public StructureColumnDefinitions(int capacity)
            : base(capacity) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StructureColumnDefinitions"/> class
        /// that contains elements copied from the specified collection and has sufficient
        /// capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="definitions">The column definitions to copy.</param>
        public StructureColumnDefinitions(IEnumerable<StructureColumnDefinition> definitions)
            : base(definitions) { }
        #endregion

        #region collection methods

         System.Collections.IEnumerator _StructureColumnDefinitions.GetEnumerator() {
             return GetEnumerator();
         }

         void _StructureColumnDefinitions.FromArray(ref StructureColumnDefinition[] definitions) {
             FromArray(definitions);
         }

         StructureColumnDefinition[] _StructureColumnDefinitions.ToArray() {
             return ToArray();
         }

        /// <inheritdoc/>
        protected override int Compare(StructureColumnDefinition x, StructureColumnDefinition y) {
            // Orders definitions by Index, not by Id and not by their position in the list.
            return x.Index.CompareTo(y.Index);
        }

        void _StructureColumnDefinitions.AddRange(StructureColumnDefinitions definitions) {
            AddRange(definitions);
        }

        void _StructureColumnDefinitions.InsertRange(int index, StructureColumnDefinitions definitions) {
            InsertRange(index, definitions);
        }

        StructureColumnDefinitions _StructureColumnDefinitions.GetRange(int index, int count) {
            // The range is wrapped in a new collection; the definitions themselves are shared with
            // this one, not cloned.
            return new StructureColumnDefinitions(base.GetRange(index, count));
        }

        bool _StructureColumnDefinitions.Swap(int fromIndex, int toIndex) {
            return Swap(fromIndex, toIndex);
        }

        void _StructureColumnDefinitions.RemoveRange(int index, int count) {
            RemoveRange(index, count);
        }

        void _StructureColumnDefinitions.Reverse() {
            Reverse();
        }

        void _StructureColumnDefinitions.ReverseRange(int index, int count) {
            ReverseRange(index, count);
        }

        void _StructureColumnDefinitions.Remove(StructureColumnDefinition column) {
            Remove(column);
        }

        #region find and remove

        /// <summary>
        /// Performs Find operation by the <paramref name="id"/>.
        /// </summary>
        /// <param name="id">The <see cref="StructureColumnDefinition.Id"/></param>
        /// <returns>
        /// The <see cref="StructureColumnDefinition"/> as a result of the search.
        /// </returns>
        /// <example>
        /// Some properties may be inaccessible before 
        /// casting the returned object to <see cref="StructureMeanColumn"/> or
        /// <see cref="StructureIndicatorColumn{T}"/>.
        /// </example>
        public StructureColumnDefinition Find(int id) {
            return Find(id, FindByMethod.Id);
        }
            
        /// <summary>
        /// Performs Find operation by the name property of the column definition.
        /// </summary>
        /// <param name="name">The <see cref="StructureColumnDefinition.Name"/></param>
        /// <returns>
        /// The <see cref="StructureColumnDefinition"/> as a result of the search.
        /// </returns>
        /// <example>
        /// Some properties may be inaccessible before 
        /// casting the returned object to <see cref="StructureMeanColumn"/> or
        /// <see cref="StructureIndicatorColumn{T}"/>.
        /// </example>
        public StructureColumnDefinition Find(string name) {
            return Find(name, FindByMethod.Name);
        }

        /// <summary>
        /// Performs Find operation by an <paramref name="expression"/> based on the <paramref name="findBy"/> method.
        /// </summary>
        /// <param name="expression">
        /// The <see cref="StructureColumnDefinition.Id"/> || <see cref="StructureColumnDefinition.Name"/>
        /// </param>
        /// <param name="findBy">The method to search by</param>
        /// <param name="excludeId">Column <see cref="StructureColumnDefinition.Id"/> to exclude</param>
        /// <param name="ignoreCase"><c>True</c> to ignore letters casing, or <c>False</c> to match casings</param>
        /// <returns>
        /// The <see cref="StructureColumnDefinition"/> as a result of the search.
        /// </returns>
        /// <remarks>
        /// <para>
        /// If parameter <paramref name="findBy"/> is neither <see cref="FindByMethod.Id"/> nor <see cref="FindByMethod.Name"/>,
        /// a numeric <paramref name="expression"/> is searched by id and any other by name.
        /// </para>
        /// </remarks>
        /// <example>
        /// Some properties may be inaccessible before 
        /// casting the returned object to <see cref="StructureMeanColumn"/> or
        /// <see cref="StructureIndicatorColumn{T}"/>.
        /// </example>
        public override StructureColumnDefinition Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) {
            switch (findBy) {
                case FindByMethod.Id:
                    // Convert.ToInt32 throws on text that is not a number. excludeId is ignored on
                    // this path and only applies to name searches.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Name:
                    // The first match in list order is returned, so with duplicate names the
                    // earlier definition wins. Casing is ignored by default, and excludeId lets a
                    // caller look for a name clash while leaving out a given definition.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                
                default:
                    // Any findBy other than Id or Name routes numeric input, including numeric
                    // strings, to the id search and everything else to the name search.
                    return !Information.IsNumeric(expression) ? Find(expression, FindByMethod.Name, excludeId, ignoreCase) :
                                                     Find(expression, FindByMethod.Id, excludeId, ignoreCase);
            }
        }

        /// <summary>
        /// Gets a <see cref="StructureColumnDefinition"/> instance by the <see cref="StructureColumnDefinition.Name"/>
        /// property from the collection.
        /// </summary>
        /// <param name="name">The <see cref="StructureColumnDefinition.Name"/>.</param>
        /// <returns>
        /// A <see cref="StructureColumnDefinition"/> instance in the collection indexed by
        /// <see cref="StructureColumnDefinition.Name"/>.
        /// </returns>
        public StructureColumnDefinition this[string name] {
            // Name lookup ignores casing and returns null when nothing matches.
            get { return Find(name); }
        }

        /// <summary>
        /// Removes a specific <see cref="StructureColumnDefinition"/> from the collection of column definitions
        /// whose id is <paramref name="id"/>.
        /// </summary>
        /// <param name="id">The <see cref="StructureColumnDefinition.Id"/></param>
        /// <remarks>
        /// This method calls <see cref="Entities{TSelf,T}.Remove(T)"/> method.
        /// </remarks>
        public void Remove(int id) {
            // When no definition has this id, Find returns null and null is passed on to Remove.
            Remove(Find(id));
        }

        /// <summary>
        /// Removes a specific <see cref="StructureColumnDefinition"/> from the collection of column definitions
        /// whose name is <paramref name="name"/>.
        /// </summary>
        /// <param name="name">The <see cref="StructureColumnDefinition.Name"/></param>
        /// <remarks>
        /// This method calls <see cref="Entities{TSelf,T}.Remove(T)"/> method.
        /// </remarks>
        public void Remove(string name) {
            Remove(Find(name));
        }
        #endregion

        #region exists

        /// <summary>
        /// Determines whether a specific <see cref="StructureColumnDefinition"/> with <see cref="StructureColumnDefinition.Id"/>
        /// set to <paramref name="id"/> is present in the list.
        /// </summary>
        /// <param name="id">The id to find.</param>
        /// <returns>
        /// <c>True</c> if <see cref="StructureColumnDefinition"/> having a specific <see cref="StructureColumnDefinition.Id"/>
        /// is found and can be retrieved from the list, otherwise <c>false</c>.
        /// </returns>
        /// <remarks>
        /// This method calls <see cref="Find(int)"/> to find <see cref="StructureColumnDefinition"/>
        /// by <see cref="StructureColumnDefinition.Id"/> property.
        /// </remarks>
        public bool Contains(int id) {
            return Find(id) != null;
        }

        /// <summary>
        /// Determines whether a specific <see cref="StructureColumnDefinition"/> with <see cref="StructureColumnDefinition.Name"/>
        /// set to <paramref name="name"/> is present in the list.
        /// </summary>
        /// <param name="name">The name to find.</param>
        /// <returns>
        /// <c>True</c> if <see cref="StructureColumnDefinition"/> having a specific <see cref="StructureColumnDefinition.Name"/>
        /// is found and can be retrieved from the list, otherwise <c>false</c>.
        /// </returns>
        /// <remarks>
        /// This method calls <see cref="Find(string)"/> to find <see cref="StructureColumnDefinition"/>
        /// by <see cref="StructureColumnDefinition.Name"/> property.
        /// </remarks>
        public bool Contains(string name) {
            return Find(name) != null;
        }

        #endregion

        #endregion
    }
}

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    #region class Scripts

    /// <summary>
    /// Scripts class, inherits Entities<Scripts, Script>
    /// </summary>
    [Serializable()]
    [GuidAttribute("C9DAEEFC-333E-430B-BC84-DC1F2A64F8F5")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_Scripts))]
    public class Scripts : Entities<Scripts, Script>, _Scripts
    {
        #region _Gdm3

        System.Collections.IEnumerator _Scripts.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        void _Scripts.FromArray(ref Script[] definitions)
        {
            FromArray(definitions);
        }

        void _Scripts.AddRange(Scripts definitions)
        {
            AddRange(definitions);
        }

        void _Scripts.InsertRange(int index, Scripts scripts)
        {
            InsertRange(index, scripts);
        }

        Scripts _Scripts.GetRange(int index, int count)
        {
            // The range is wrapped in a new Scripts so COM callers receive the collection type.
            return new Scripts(GetRange(index, count));
        }

        Int32Collection _Scripts.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _Scripts.GetUris()
        {
            return new StringCollection(this.GetUris());
        }
        #endregion

        #region abstract base class members

        /// <summary>
        /// Sorts the items depending on the value of SortBy.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        protected override int Compare(Script  x, Script y)
        {
            // Sorts ordinally and ignores case. Any SortBy other than Category means Name order,
            // and null values sort first.
            return SortBy == SortByMethod.Category ? string.Compare(x.Category, y.Category, StringComparison.OrdinalIgnoreCase) : string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region instance-specific members

        /// <summary>
        /// Finds the first script that has the passed identifier.
        /// </summary>
        /// <param name="id">The script identifier.</param>
        /// <returns></returns>
        public Script Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Finds the first script that has the passed name.
        /// </summary>
        /// <param name="name">The script name.</param>
        /// <returns></returns>
        public Script Find(string name)
        {
            return Find(name, FindByMethod.Name);
        }

        /// <summary>
        /// Finds the first script by the passed expression find-by method.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="findBy">The find by.</param>
        /// <param name="excludeId"></param>
        /// <param name="ignoreCase"></param>
        /// <returns></returns>
        public override Script Find(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // The conversion runs for each item, so a bad expression throws only when the
                    // collection is not empty. A null expression converts to 0. This branch
                    // ignores excludeId.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Name:
                    // This name comparison is culture-sensitive. Passing the Id of the script
                    // being edited as excludeId finds only other scripts with that name.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:
                    // A numeric expression is searched as an Id, anything else as a name. Both are
                    // explicit cases, so the call recurses only once.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        /// <summary>
        /// Gets scripts with matching URIs
        /// </summary>
        /// <param name="uris">A list of case-insensitive URIs.</param>
        /// <returns></returns>
        public IEnumerable<Script> GetScripts(IEnumerable<string> uris)
        {
            // Builds the case-insensitive set once, which removes duplicate URIs. A null list
            // throws. The Where runs lazily, each time the result is enumerated.
            var hs = new HashSet<string>(uris, StringComparer.OrdinalIgnoreCase);
            return this.Where(p => hs.Contains(p.Uri));
        }
        #endregion

        #region Guess & Static methods

        /// <summary>
        /// Gets the script by its name using the indexer.
        /// </summary>
        /// <returns></returns>
        public  Script this[string name] { get { return Find(name); } }

        /// <summary>
        /// Removes the script with the passed identifier.
        /// </summary>
        /// <param name="id">The script identifier.</param>
        public new void Remove(int id)
        {
            // If the id is not found, null goes to the base Remove.
            Remove(Find(id));
        }

        /// <summary>
        /// Removes the script with the passed name
        /// </summary>
        /// <param name="name">The script user-friendly name.</param>
        public new void Remove(string name)
        {
            Remove(Find(name));
        }

        /// <summary>
        /// Checks whether the script with that identifier exists in the collection.
        /// </summary>
        /// <param name="id">The script identifier.</param>
        /// <returns>true if the script exists; false otherwise.</returns>
        public bool Contains(int id)
        {
            return Find(id) != null;
        }

        /// <summary>
        /// Checks whether the script with that name exists in the collection.
        /// </summary>
        /// <param name="name">The script name.</param>
        /// <returns>true if the script exists; false otherwise.</returns>
        public bool Contains(string name)
        {
            // The lookup ignores case, like Find by name.
            return Find(name) != null;
        }

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Scripts">Scripts</see> class.
        /// </summary>
        public Scripts() : base(100) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Scripts">Scripts</see> class.
        /// </summary>
        /// <param name="capacity">The capacity of the collection.</param>
        public Scripts(int capacity) : base(capacity) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Scripts">Scripts</see> class.
        /// </summary>
        /// <param name="scripts">A list of scripts to add to this collection.</param>
        public Scripts(IEnumerable<Script> scripts) : base(scripts) { }
        #endregion

        #region _Gdm4

        Script[] _Scripts.ToArray()
        {
            return ToArray();
        }

        bool _Scripts.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _Scripts.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _Scripts.Reverse()
        {
            Reverse();
        }

        void _Scripts.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _Scripts.Remove(Script script)
        {
            Remove(script);
        }

        #endregion
    }

    #endregion
}

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    #region class ScriptInfos

    /// <summary>
    /// ScriptInfos class, inherits Entities<ScriptInfos, ScriptInfo>
    /// </summary>
    [Serializable()]
    [GuidAttribute("95B083B0-1212-44C9-A37F-82D8C8C6F689")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_ScriptInfos))]
    public class ScriptInfos : Entities<ScriptInfos, ScriptInfo>, _ScriptInfos
    {
        #region _Gdm3

        System.Collections.IEnumerator _ScriptInfos.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        void _ScriptInfos.FromArray(ref ScriptInfo[] definitions)
        {
            FromArray(definitions);
        }

        void _ScriptInfos.AddRange(ScriptInfos definitions)
        {
            AddRange(definitions);
        }

        void _ScriptInfos.InsertRange(int index, ScriptInfos scripts)
        {
            InsertRange(index, scripts);
        }

        ScriptInfos _ScriptInfos.GetRange(int index, int count)
        {
            // The range is wrapped in a new ScriptInfos so COM callers receive the collection
            // type.
            return new ScriptInfos(GetRange(index, count));
        }

        Int32Collection _ScriptInfos.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _ScriptInfos.GetUris()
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
        protected override int Compare(ScriptInfo  x, ScriptInfo y)
        {
            // Uses an ordinal, case-insensitive comparison. Any SortBy other than Category sorts
            // by Name. Null strings sort before non-null ones, so unnamed scripts come first.
            return SortBy == SortByMethod.Category ? string.Compare(x.Category, y.Category, StringComparison.OrdinalIgnoreCase) : string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region instance-specific members

        /// <summary>
        /// Finds the first script that has the passed identifier.
        /// </summary>
        /// <param name="id">The script identifier.</param>
        /// <returns></returns>
        public ScriptInfo Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Finds the first script that has the passed name.
        /// </summary>
        /// <param name="name">The script name.</param>
        /// <returns></returns>
        public ScriptInfo Find(string name)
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
        public override ScriptInfo Find(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Convert.ToInt32 runs for each item inside the lambda. A non-numeric
                    // expression throws on the first item but never on an empty collection, and
                    // null converts to 0. excludeId is not applied in this branch.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Name:
                    // Unlike Compare, this string.Compare overload is culture-sensitive. excludeId
                    // lets a caller look for another script with the same name while skipping the
                    // one being edited.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:
                    // Any other FindByMethod is re-dispatched: to Id when the expression is
                    // numeric, otherwise to name. Both targets are handled above, so the recursion
                    // stops after one step.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        /// <summary>
        /// Gets scripts with matching URIs
        /// </summary>
        /// <param name="uris">A list of case-insensitive URIs.</param>
        /// <returns></returns>
        public IEnumerable<ScriptInfo> GetScripts(IEnumerable<string> uris)
        {
            // The URI list is read once here, with duplicates collapsed and case ignored. A null
            // list throws. Matching is deferred, so scripts added later appear when the result is
            // enumerated.
            var hs = new HashSet<string>(uris, StringComparer.OrdinalIgnoreCase);
            return this.Where(p => hs.Contains(p.Uri));
        }
        #endregion

        #region Guess & Static methods

        /// <summary>
        /// Gets the script by its name using the indexer.
        /// </summary>
        /// <returns></returns>
        public  ScriptInfo this[string name] { get { return Find(name); } }

        /// <summary>
        /// Removes the script with the passed identifier.
        /// </summary>
        /// <param name="id">The script identifier.</param>
        public new void Remove(int id)
        {
            // When no script matches, null is passed on to the base Remove.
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
            // Name matching ignores case, so "abc" and "ABC" count as the same script.
            return Find(name) != null;
        }

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptInfos">ScriptInfos</see> class.
        /// </summary>
        public ScriptInfos() : base(100) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptInfos">ScriptInfos</see> class.
        /// </summary>
        /// <param name="capacity">The capacity of the collection.</param>
        public ScriptInfos(int capacity) : base(capacity) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptInfos">ScriptInfos</see> class.
        /// </summary>
        /// <param name="scripts">A list of scripts to add to this collection.</param>
        public ScriptInfos(IEnumerable<ScriptInfo> scripts) : base(scripts) { }
        #endregion

        #region _Gdm4

        ScriptInfo[] _ScriptInfos.ToArray()
        {
            return ToArray();
        }

        bool _ScriptInfos.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _ScriptInfos.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _ScriptInfos.Reverse()
        {
            Reverse();
        }

        void _ScriptInfos.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _ScriptInfos.Remove(ScriptInfo script)
        {
            Remove(script);
        }

        #endregion
    }

    #endregion
}

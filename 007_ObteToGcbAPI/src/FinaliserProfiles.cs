/*
 * Typed, sortable collection of FinaliserProfile objects ordered by name and looked up by id,
 * name, code or display name. The explicit interface members forward to the base collection so the
 * collection can be driven through its interface. The string lookups, indexer, Remove and Contains
 * all resolve through the Code branch of Find.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{
    [Serializable]
    [Guid("CE44B229-D225-4E30-8571-84068AEC0EBA")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_FinaliserProfiles))]
    public class FinaliserProfiles : Entities<FinaliserProfiles, FinaliserProfile>, _FinaliserProfiles
    {
        #region Methods

        IEnumerator _FinaliserProfiles.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _FinaliserProfiles.FromArray(ref FinaliserProfile[] profiles)
        {
            base.FromArray(profiles);
        }

        void _FinaliserProfiles.AddRange(FinaliserProfiles profiles)
        {
            base.AddRange(profiles);
        }

        void _FinaliserProfiles.InsertRange(int index, FinaliserProfiles profiles)
        {
            base.InsertRange(index, profiles);
        }

        FinaliserProfiles _FinaliserProfiles.GetRange(int index, int count)
        {
            // Wraps the base range in a new FinaliserProfiles so the interface returns the typed
            // collection.
            return new FinaliserProfiles(base.GetRange(index, count));
        }

        FinaliserProfile[] _FinaliserProfiles.ToArray()
        {
            return base.ToArray();
        }

        bool _FinaliserProfiles.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _FinaliserProfiles.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _FinaliserProfiles.Reverse()
        {
            base.Reverse();
        }

        void _FinaliserProfiles.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _FinaliserProfiles.Remove(FinaliserProfile profile)
        {
            base.Remove(profile);
        }

        protected override int Compare(FinaliserProfile x, FinaliserProfile y)
        {
            // Orders by Name, ordinally ignoring case; a null name sorts first.
            return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }

        #endregion
        
        #region Properties

        public FinaliserProfile Find(int id)
        {
            // Matches the Id each profile computes from its Code.
            return Find(id, FindByMethod.Id);
        }

        public FinaliserProfile Find(string code)
        {
            // FindByMethod.Code has no case of its own in the switch below, so it lands in the
            // default branch, which compares Code.
            return Find(code, FindByMethod.Code);
        }
        
        public override FinaliserProfile Find(object expression, FindByMethod findBy,
            int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:

                    // Matches on Id alone; excludeId and ignoreCase play no part.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Name:

                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.DisplayName:

                    // The expression is trimmed and the part that GetEnclosed returns for '(' and
                    // ')' is taken.
                    var displayName = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');

                    if (string.IsNullOrEmpty(displayName))
                    {
                        // With no enclosed part, the untrimmed expression is compared with each
                        // profile's whole DisplayName.
                        return this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                    }

                    // An enclosed part is treated as a code, and the lookup reruns with the same
                    // excludeId and ignoreCase.
                    return Find(displayName, FindByMethod.Code, excludeId, ignoreCase);

                default:

                    // Covers Code and any other FindBy value: compares Code, skipping the profile
                    // whose Id equals excludeId.
                    return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
            }
        }

        /// <summary>
        /// Despite the parameter name, looks up by Code, not Name.
        /// </summary>
        public FinaliserProfile this[string name]
        {
            get { return Find(name); }
        }

        public void Remove(string code)
        {
            Remove(Find(code));
        }

        public bool Contains(string code)
        {
            return Find(code) != null;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with room for 30 entries.
        /// </summary>
        public FinaliserProfiles()
            : base(30)
        {

        }

        public FinaliserProfiles(int capacity)
            : base(capacity)
        {
        }

        public FinaliserProfiles(IEnumerable<FinaliserProfile> profiles)
            : base(profiles)
        {
        }
        #endregion
    }
}

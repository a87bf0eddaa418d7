/*
 * Answers questions about the control's current selection, always starting from GetAllSelProfiles,
 * a sequence of key/value pairs whose Key is matched against profile names and whose Value carries
 * a BaseType, a Uri and a set of Uris. Results are URI strings, profile names or URIs, version
 * names or URIs, curve version names, or URI fragments, each passed through Distinct. Overloads
 * filter profiles either by BaseType equality (EqualsAny) or by attribute flags (HasAttributes),
 * and single-type overloads wrap the type in a one-element array. The private iterator also reads
 * _Models and GetDefaultVersion to resolve the version markers "#" and "$".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

#nullable disable

namespace ObteTo.Gdm.Extensibility {
    public partial class DataSelectionView : UserControl {
        /// <summary>
        /// A single type becomes a one-element array, so matching goes through EqualsAny exactly as
        /// in the array overload.
        /// </summary>
        public IEnumerable<string> GetAllSelUris(string[] profileNames, string versionName, BaseType type) => this.GetAllSelUris(profileNames, versionName, new BaseType[] { type });

        /// <summary>
        /// The type test is passed on as a selector over the profile value, so the private iterator
        /// serves both the type and the attribute overloads.
        /// </summary>
        public IEnumerable<string> GetAllSelUris(string[] profileNames, string versionName, BaseType[] types) => this.GetAllSelUris(p => p.BaseType.EqualsAny(types), profileNames, versionName);

        public IEnumerable<string> GetAllSelUris(string[] profileNames, string versionName, BaseTypeAttribute attributes) => this.GetAllSelUris(p => p.BaseType.HasAttributes(attributes), profileNames, versionName);

        /// <summary>
        /// This is an iterator, so nothing here runs, including the marker parsing, the sort and
        /// any exception from a null array, until enumeration begins. Each profile's URIs are
        /// matched against a version pattern chosen per URI.
        /// </summary>
        private IEnumerable<string> GetAllSelUris(Func<ProfileItemInfo, bool> selector, string[] profileNames, string versionName) {
            // ParseDefaultName changes only this method's copy of versionName. A blank name
            // becomes "*", "$" becomes "*" with Default, and "#" stays "#" with True.
            var dv = DataSelectionView.ParseDefaultName(ref versionName);

            // Sorts the caller's array in place, so the caller sees its order changed.
            // BinarySearch below needs this order, so the sort and the search both use
            // OrdinalIgnoreCase.
            Array.Sort(profileNames, StringComparer.OrdinalIgnoreCase);

            // Duplicates are removed case-insensitively while streaming, so the first spelling met
            // is the one returned.
            var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Array.BinarySearch returns a negative index when the key is absent, so "> -1" keeps
            // only profiles whose key appears in profileNames.
            foreach (var uri in this.GetAllSelProfiles().Where(kv => selector(kv.Value) && Array.BinarySearch(profileNames, kv.Key, StringComparer.OrdinalIgnoreCase) > -1).SelectMany(kv => kv.Value.Uris)) {
                // True uses the default version stored for this URI's profile in its model.
                // Default asks GetDefaultVersion for this URI. False gives null, which leaves the
                // caller's pattern in use.
                var v = dv switch {
                    TriState.True => this._Models[uri.GetModelUri()].Profiles[uri.Profile].DefaultVersion,
                    TriState.Default => this.GetDefaultVersion(uri),
                    _ => null
                };
                // When the resolved version is null, the parsed name is used as the pattern. With
                // "$" this is "*", but with "#" the pattern is "#" itself.
                if (uri.Version.Like(v ?? versionName, true)) {
                    var u = uri.GetUri(false);
                    if (hs.Add(u)) {
                        yield return u;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the single versionName overloads, a version must equal one of versionNames
        /// (ignoring case), with no marker handling. Both arrays are sorted now, but the query is
        /// deferred and captures them, so they must keep this order until enumeration ends.
        /// </summary>
        public IEnumerable<string> GetAllSelUris(string[] profileNames, string[] versionNames) {
            Array.Sort(profileNames, StringComparer.OrdinalIgnoreCase);
            Array.Sort(versionNames, StringComparer.OrdinalIgnoreCase);
            return this.GetAllSelProfiles().Where(kv => Array.BinarySearch(profileNames, kv.Key, StringComparer.OrdinalIgnoreCase) > -1).SelectMany(kv => kv.Value.Uris).Where(uri => Array.BinarySearch(versionNames, uri.Version, StringComparer.OrdinalIgnoreCase) > -1).Select(uri => uri.GetUri(false)).Distinct(true);
        }

        public IEnumerable<string> GetAllSelUris(string[] profileNames, string[] versionNames, BaseType type) => this.GetAllSelUris(profileNames, versionNames, new BaseType[] { type });

        /// <summary>
        /// This is the same query as the untyped array overload, with the EqualsAny type test
        /// checked before the profile-name search.
        /// </summary>
        public IEnumerable<string> GetAllSelUris(string[] profileNames, string[] versionNames, BaseType[] types) {
            Array.Sort(profileNames, StringComparer.OrdinalIgnoreCase);
            Array.Sort(versionNames, StringComparer.OrdinalIgnoreCase);
            return this.GetAllSelProfiles().Where(kv => kv.Value.BaseType.EqualsAny(types) && Array.BinarySearch(profileNames, kv.Key, StringComparer.OrdinalIgnoreCase) > -1).SelectMany(kv => kv.Value.Uris).Where(uri => Array.BinarySearch(versionNames, uri.Version, StringComparer.OrdinalIgnoreCase) > -1).Select(uri => uri.GetUri(false)).Distinct(true);
        }

        /// <summary>
        /// This is the same as the type overload, except that profiles are kept when their BaseType
        /// has the given attribute flags.
        /// </summary>
        public IEnumerable<string> GetAllSelUris(string[] profileNames, string[] versionNames, BaseTypeAttribute attributes) {
            Array.Sort(profileNames, StringComparer.OrdinalIgnoreCase);
            Array.Sort(versionNames, StringComparer.OrdinalIgnoreCase);
            return this.GetAllSelProfiles().Where(kv => kv.Value.BaseType.HasAttributes(attributes) && Array.BinarySearch(profileNames, kv.Key, StringComparer.OrdinalIgnoreCase) > -1).SelectMany(kv => kv.Value.Uris).Where(uri => Array.BinarySearch(versionNames, uri.Version, StringComparer.OrdinalIgnoreCase) > -1).Select(uri => uri.GetUri(false)).Distinct(true);
        }

        /// <summary>
        /// The name is trimmed first. For example, "  $ " becomes "*" and returns Default, " #"
        /// becomes "#" and returns True, and "v1" stays "v1" and returns False.
        /// </summary>
        private static TriState ParseDefaultName(ref string name) {
            name = string.IsNullOrEmpty(Strings.Trim(name)) ? "*" : Strings.Trim(name);
            if (name == "$") {
                name = "*";
                return TriState.Default;
            }
            return name == "#" ? TriState.True : TriState.False;
        }

        /// <summary>
        /// The index picks a part of the selection: 0 is the company fragment and 1 the database
        /// fragment of each profile URI, 2 is profile names, 3 is version names and 4 is curve
        /// version names. Any other index gives an empty sequence.
        /// </summary>
        public IEnumerable<string> GetAllSelFragments(int index) => index switch {
            0 => this.GetAllSelProfileUris().Select(sv => UriBase.GetFragment(sv, FragmentIndex.Company)).Distinct(true),
            1 => this.GetAllSelProfileUris().Select(sv => UriBase.GetFragment(sv, FragmentIndex.Database)).Distinct(true),
            2 => this.GetAllSelProfileNames(),
            3 => this.GetAllSelVersionNames(),
            4 => this.GetAllSelCurveVersionNames(),
            _ => Array.Empty<string>(),
        };

        public IEnumerable<string> GetAllSelFragments(int index, BaseType type) => this.GetAllSelFragments(index, new BaseType[] { type });

        /// <summary>
        /// The index mapping is the same as the untyped overload, applied only to profiles whose
        /// BaseType equals one of types.
        /// </summary>
        public IEnumerable<string> GetAllSelFragments(int index, BaseType[] types) => index switch {
            0 => this.GetAllSelProfileUris(types).Select(sv => UriBase.GetFragment(sv, FragmentIndex.Company)).Distinct(true),
            1 => this.GetAllSelProfileUris(types).Select(sv => UriBase.GetFragment(sv, FragmentIndex.Database)).Distinct(true),
            2 => this.GetAllSelProfileNames(types),
            3 => this.GetAllSelVersionNames(types),
            4 => this.GetAllSelCurveVersionNames(types),
            _ => Array.Empty<string>(),
        };

        /// <summary>
        /// The index mapping is the same again, restricted to profiles whose BaseType has the
        /// attribute flags.
        /// </summary>
        public IEnumerable<string> GetAllSelFragments(int index, BaseTypeAttribute attributes) => index switch {
            0 => this.GetAllSelProfileUris(attributes).Select(sv => UriBase.GetFragment(sv, FragmentIndex.Company)).Distinct(true),
            1 => this.GetAllSelProfileUris(attributes).Select(sv => UriBase.GetFragment(sv, FragmentIndex.Database)).Distinct(true),
            2 => this.GetAllSelProfileNames(attributes),
            3 => this.GetAllSelVersionNames(attributes),
            4 => this.GetAllSelCurveVersionNames(attributes),
            _ => Array.Empty<string>(),
        };

        /// <summary>
        /// The name comes from each profile's own Uri, not from its Uris list, so profiles are
        /// counted once whatever their version count.
        /// </summary>
        public IEnumerable<string> GetAllSelProfileNames() => this.GetAllSelProfiles().Select(kv => kv.Value.Uri.Profile).Distinct(true);

        public IEnumerable<string> GetAllSelProfileUris() => this.GetAllSelProfiles().Select(kv => kv.Value.Uri.GetProfileUri()).Distinct(true);

        public IEnumerable<string> GetAllSelProfileNames(BaseType type) => this.GetAllSelProfileNames(new BaseType[] { type });

        public IEnumerable<string> GetAllSelProfileNames(BaseType[] types) => this.GetAllSelProfiles().Where(kv => kv.Value.BaseType.EqualsAny(types)).Select(kv => kv.Value.Uri.Profile).Distinct(true);

        public IEnumerable<string> GetAllSelProfileUris(BaseType type) => this.GetAllSelProfileUris(new BaseType[] { type });

        public IEnumerable<string> GetAllSelProfileUris(BaseType[] types) => this.GetAllSelProfiles().Where(kv => kv.Value.BaseType.EqualsAny(types)).Select(kv => kv.Value.Uri.GetProfileUri()).Distinct(true);

        public IEnumerable<string> GetAllSelProfileNames(BaseTypeAttribute attributes) => this.GetAllSelProfiles().Where(kv => kv.Value.BaseType.HasAttributes(attributes)).Select(kv => kv.Value.Uri.Profile).Distinct(true);

        public IEnumerable<string> GetAllSelProfileUris(BaseTypeAttribute attributes) => this.GetAllSelProfiles().Where(kv => kv.Value.BaseType.HasAttributes(attributes)).Select(kv => kv.Value.Uri.GetProfileUri()).Distinct(true);

        /// <summary>
        /// Version names are gathered across every URI of every selected profile.
        /// </summary>
        public IEnumerable<string> GetAllSelVersionNames() => this.GetAllSelProfiles().SelectMany(kv => kv.Value.Uris).Select(uri => uri.Version).Distinct(true);

        /// <summary>
        /// This is the parameterless LINQ Distinct, which compares strings with the default,
        /// case-sensitive equality, unlike the Distinct(true) calls around it. Only URIs with
        /// HasCurveVersion contribute.
        /// </summary>
        public IEnumerable<string> GetAllSelCurveVersionNames() => this.GetAllSelProfiles().SelectMany(kv => kv.Value.Uris).Where(uri => uri.HasCurveVersion).Select(uri => uri.CurveVersion).Distinct();

        public IEnumerable<string> GetAllSelVersionUris() => this.GetAllSelProfiles().SelectMany(kv => kv.Value.Uris).Select(uri => uri.GetVersionUri()).Distinct(true);

        public IEnumerable<string> GetAllSelVersionNames(BaseType type) => this.GetAllSelVersionNames(new BaseType[] { type });

        public IEnumerable<string> GetAllSelVersionNames(BaseType[] types) => this.GetAllSelProfiles().Where(kv => kv.Value.BaseType.EqualsAny(types)).SelectMany(kv => kv.Value.Uris).Select(uri => uri.Version).Distinct(true);

        public IEnumerable<string> GetAllSelCurveVersionNames(BaseType type) => this.GetAllSelCurveVersionNames(new BaseType[] { type });

        public IEnumerable<string> GetAllSelCurveVersionNames(BaseType[] types) => this.GetAllSelProfiles().Where(kv => kv.Value.BaseType.EqualsAny(types)).SelectMany(kv => kv.Value.Uris).Where(uri => uri.HasCurveVersion).Select(uri => uri.CurveVersion).Distinct(true);

        public IEnumerable<string> GetAllSelVersionUris(BaseType type) => this.GetAllSelVersionUris(new BaseType[] { type });

        public IEnumerable<string> GetAllSelVersionUris(BaseType[] types) => this.GetAllSelProfiles().Where(kv => kv.Value.BaseType.EqualsAny(types)).SelectMany(kv => kv.Value.Uris).Select(uri => uri.GetVersionUri()).Distinct(true);

        /// <summary>
        /// Version names come from every URI of the profiles whose BaseType has the attribute
        /// flags.
        /// </summary>
        public IEnumerable<string> GetAllSelVersionNames(BaseTypeAttribute attributes) => this.GetAllSelProfiles().Where(kv => kv.Value.BaseType.HasAttributes(attributes)).SelectMany(kv => kv.Value.Uris).Select(uri => uri.Version).Distinct(true);
    }
}

/*
 * Holds the security module's helpers: URI checking and normalising, and extension methods over
 * API user and workgroup lists that look up a company name or test whether users and policy groups
 * are linked through a workgroup. The resource loaders at the end all pass through to
 * GlobalResources with one shared ResourceManager for this assembly. The class keeps no state
 * other than that manager, so its calls can be made in any order.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Resources;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using static ObteTo.Gdm.Core.CoreGlobals;
using static ObteTo.Gdm.Core.Strings;
using GdmApi = ObteTo.Gdm.API;

namespace ObteTo.Gdm.Security
{
    internal static class ResModule
    {
        /// <summary>
        /// Created once when the type loads and shared by every loader below, so a change to the
        /// base name here changes where every lookup in this module searches.
        /// </summary>
        private static readonly System.Resources.ResourceManager _Resources = new System.Resources.ResourceManager("ObteTo.Gdm.Security.Properties.Resources", typeof(ResModule).Assembly);

        public const string NEWPOLICY_HINT = "Click here to add a new Policy";

        // IsUriValid
        public static bool IsUriValid(ref string uri)
        {
            // An input that isn't a URI returns false and leaves the caller's string untouched;
            // only a valid value is rewritten.
            if (!UriBase.IsUri(uri))
                return false;
            // The ref argument is replaced by its wildcard-resolved form in lower case, so callers
            // comparing URIs afterwards see one casing.
            uri = LCase(UriBase.ResolveWildcards(uri));
            return true;
        }

        // Users GetCompanyName
        public static string GetCompanyName(this GdmApi.Users list, string code)
        {
            // A null or empty code gives null, not the code fallback used below.
            if (string.IsNullOrEmpty(code))
                return null;
            // The match is ordinal and ignores case, and the first user carrying the code wins, so
            // duplicate codes resolve to the earliest user in list order.
            GdmApi.User company = list.FirstOrDefault(p => string.Compare(p.CompanyCode, code, StringComparison.OrdinalIgnoreCase) == 0);
            // If no user matches, or the match has a null Company, the code itself is returned:
            // "acme" with no matching user gives back "acme".
            return company?.Company ?? code;
        }

        // Workgroup IsMapped
        public static bool IsMapped(this GdmApi.Workgroup workgroup)
        {
            // A workgroup counts as mapped only when it has both policy groups and users; either
            // side alone gives false.
            return workgroup.HasPolicyGroups && workgroup.HasUsers;
        }

        // Workgroups IsMapped
        public static bool IsMapped(this GdmApi.Workgroups list, GdmApi.User user)
        {
            // True when at least one workgroup lists this user's Id and also has policy groups; a
            // workgroup that holds the user but no policy groups doesn't count.
            return list.Any(wg => wg.Users.Contains(user.Id) && wg.HasPolicyGroups);
        }

        // Workgroups IsMapped
        public static bool IsMapped(this GdmApi.Workgroups list, GdmApi.PolicyGroup policyGroup)
        {
            // Mirror of the user check: some workgroup must list the policy group's Id and also
            // hold users.
            return list.Any(wg => wg.PolicyGroups.Contains(policyGroup.Id) && wg.HasUsers);
        }

        #region " RESOURCE LOADER "

        /// <summary>
        /// Every loader from here on passes the shared manager first and forwards its own arguments
        /// unchanged; overloads differ only in key type, size form, image state or format
        /// arguments.
        /// </summary>
        public static string LoadResData(string key) => GlobalResources.LoadResData(_Resources, key);

        public static string LoadResData(string key, Encoding encoding) => GlobalResources.LoadResData(_Resources, key, encoding);

        public static byte[] LoadResBytes(string key) => GlobalResources.LoadResBytes(_Resources, key);

        public static UnmanagedMemoryStream LoadResStream(string key) => GlobalResources.LoadResStream(_Resources, key);

        public static System.Drawing.Image LoadResImage(string key, ImageState state, ImageSize size = ImageSize.Small) => GlobalResources.LoadResImage(_Resources, key, state, size);

        public static System.Drawing.Bitmap LoadResBitmap(string key, ImageState state, ImageSize size = ImageSize.Small) => GlobalResources.LoadResBitmap(_Resources, key, state, size);

        public static System.Drawing.Image LoadResImage(string key, ImageSize size = ImageSize.Small) => GlobalResources.LoadResImage(_Resources, key, size);

        public static System.Drawing.Bitmap LoadResBitmap(string key, ImageSize size = ImageSize.Small) => GlobalResources.LoadResBitmap(_Resources, key, size);

        public static System.Drawing.Image LoadResImage(string key, System.Drawing.Size size) => GlobalResources.LoadResImage(_Resources, key, size);

        public static System.Drawing.Bitmap LoadResBitmap(string key, System.Drawing.Size size) => GlobalResources.LoadResBitmap(_Resources, key, size);

        public static System.Drawing.Image LoadResIconImage(string key) => GlobalResources.LoadResIconImage(_Resources, key);

        public static System.Drawing.Bitmap LoadResIconBitmap(string key) => GlobalResources.LoadResIconBitmap(_Resources, key);

        public static System.Drawing.Image LoadResIconImage(string key, ImageSize size) => GlobalResources.LoadResIconImage(_Resources, key, size);

        public static System.Drawing.Bitmap LoadResIconBitmap(string key, ImageSize size) => GlobalResources.LoadResIconBitmap(_Resources, key, size);

        public static System.Drawing.Image LoadResIconImage(string key, System.Drawing.Size size) => GlobalResources.LoadResIconImage(_Resources, key, size);

        public static System.Drawing.Bitmap LoadResIconBitmap(string key, System.Drawing.Size size) => GlobalResources.LoadResIconBitmap(_Resources, key, size);

        public static System.Drawing.Icon LoadResIcon(string key) => GlobalResources.LoadResIcon(_Resources, key);

        public static System.Drawing.Icon LoadResIcon(string key, ImageSize size) => GlobalResources.LoadResIcon(_Resources, key, size);

        public static System.Drawing.Icon LoadResIcon(string key, System.Drawing.Size size) => GlobalResources.LoadResIcon(_Resources, key, size);

        public static Cursor LoadResCursor(string key) => GlobalResources.LoadResCursor(_Resources, key);

        public static string LoadResMenuString(int id) => GlobalResources.LoadResMenuString(_Resources, id);

        public static string LoadResMenuString(int id, params object[] args) => GlobalResources.LoadResMenuString(_Resources, id, args);

        public static string LoadResMenuString(string key, int id) => GlobalResources.LoadResMenuString(_Resources, key, id);

        public static string LoadResMenuString(string key, int id, params object[] args) => GlobalResources.LoadResMenuString(_Resources, key, id, args);

        public static string LoadResString(int id) => GlobalResources.LoadResString(_Resources, id);

        public static string LoadResString(int id, params object[] args) => GlobalResources.LoadResString(_Resources, id, args);

        public static string LoadResString(string key) => GlobalResources.LoadResString(_Resources, key);

        public static string LoadResString(string key, params object[] args) => GlobalResources.LoadResString(_Resources, key, args);

        #endregion

    }
}

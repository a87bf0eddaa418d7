/*
 * Exposes this assembly's embedded resources (strings, menu text, images, bitmaps, icons, cursors,
 * raw bytes and streams) through static methods, and holds shared string and integer constants. A
 * single ResourceManager is built once in the static constructor, and every load method passes it,
 * along with the caller's key or id, to the matching GlobalResources overload. Callers therefore
 * need no setup or call order: the first use of GqmGlobals triggers construction. The constant
 * classes at the end give fixed command ids and setting keys.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Resources;
using System.Windows.Forms;
using System.IO;

using ObteTo.Gdm.Data;
using ObteTo.Gdm.API;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Intelligence.API;
using ResourceManager = System.Resources.ResourceManager;

namespace ObteTo.Gdm.QualityManager
{
    internal class GqmGlobals
    {
        #region Static Members

        /// <summary>
        /// Set only in the static constructor and shared by every load method; readonly keeps it
        /// from being replaced after the type is initialized.
        /// </summary>
        private static readonly ResourceManager _Resources;

        /// <summary>
        /// These constants are the key strings themselves, not URLs.
        /// </summary>
        internal const string GWF_SERVER_URL = "GWF_SERVER_URL";
        internal const string GWF_CLIENT_URL = "GWF_CLIENT_URL";

        /// <summary>
        /// Category labels for data suspects, kept as literal text so any comparison against them
        /// must match exactly, including case and spacing.
        /// </summary>
        internal const string SUSPECT_NONISSUE_CATEGORY = "Non-Issue";
        internal const string SUSPECT_AUTOMATIC_CATEGORY = "AutoCorrect Data Suspect";
        internal const string SUSPECT_APPROVE_CATEGORY = "Approve Data Suspect";
        internal const string SUSPECT_ALLOCATE_CATEGORY = "Allocate Data Suspect";
        internal const string SUSPECT_CHASE_CATEGORY = "Chase Supplier Data Suspect";

        /// <summary>
        /// Dotted names for groups of rules: quality rules split by stage (auto, post-auto,
        /// multi-source, approve, property), plus derivation, integration and alert rules.
        /// </summary>
        internal const string AUTO_QUALITY_RULES = "QUALITY.RULES.AUTO";
        internal const string POSTAUTO_QUALITY_RULES = "QUALITY.RULES.AUTOPOST";
        internal const string MULTISOURCE_QUALITY_RULES = "QUALITY.RULES.MULTISOURCE";
        internal const string DERIVED_RULES = "DERIVATION.RULES";
        internal const string INTEGRATION_RULES = "INTEGRATION.RULES";
        internal const string ALERT_RULES = "ALERT.RULES";
        internal const string APPROVE_RULES = "QUALITY.RULES.APPROVE";
        internal const string PROPERTY_RULES = "QUALITY.RULES.PROPERTY";

        /// <summary>
        /// Kept as a literal GUID string; a string comparison against it would also depend on case
        /// and format.
        /// </summary>
        internal const string GCM_PLUGIN_ID = "DAD0D815-B1A7-4D99-8592-A48F7878D723";

        /// <summary>
        /// The runtime runs this before the first access to any static member, so every load method
        /// below sees a ready _Resources.
        /// </summary>
        static GqmGlobals()
        {
            // The base name must equal the embedded resource's full name in this assembly, or
            // lookups through this manager cannot find the resource.
            _Resources = new ResourceManager("ObteTo.Gdm.QualityManager.Properties.Resources", typeof(GqmGlobals).Assembly);
        }

        #endregion

        #region Static Global Resources Methods

        #region LOADRESDATA

        /// <summary>
        /// The result comes from GlobalResources; no checks or fallbacks are added at this level.
        /// </summary>
        public static string LoadResData(string key)
        {
            return GlobalResources.LoadResData(_Resources, key);
        }

        /// <summary>
        /// Same as the overload above, except the encoding is given to GlobalResources so it can
        /// interpret the resource data.
        /// </summary>
        public static string LoadResData(string key, Encoding encoding)
        {
            return GlobalResources.LoadResData(_Resources, key, encoding);
        }

        #endregion

        #region LOADRESBYTES

        /// <summary>
        /// Passes the key and the shared manager to GlobalResources and returns what it gives back.
        /// </summary>
        public static Byte[] LoadResBytes(string key)
        {
            return GlobalResources.LoadResBytes(_Resources, key);
        }

        #endregion

        #region LOADRESSTREAM

        /// <summary>
        /// Returns an UnmanagedMemoryStream, which is a disposable type, so callers should dispose
        /// it when finished.
        /// </summary>
        public static UnmanagedMemoryStream LoadResStream(string key)
        {
            return GlobalResources.LoadResStream(_Resources, key);
        }

        #endregion

        #region LOADRESIMAGE

        /// <summary>
        /// Load an image from the resource library
        /// </summary>
        /// <param name="key">resource identifier</param>
        /// <param name="state">required image state</param>
        /// <param name="size">requested image size</param>
        /// <returns>Image loaded image or null</returns>
        public static Image LoadResImage(string key, ImageState state, ImageSize size = ImageSize.Small)
        {
            return GlobalResources.LoadResImage(_Resources, key, state, size);
        }

        /// <summary>
        /// Load a bitmap from the resource library
        /// </summary>
        /// <param name="key">resource identifier</param>
        /// <param name="state">required image state</param>
        /// <param name="size">requested image size</param>
        /// <returns>bitmap loaded image or null</returns>
        public static Bitmap LoadResBitmap(string key, ImageState state, ImageSize size = ImageSize.Small)
        {
            return GlobalResources.LoadResBitmap(_Resources, key, state, size);
        }

        /// <summary>
        /// This overload takes no ImageState, so only the key and size are forwarded; state
        /// handling is left to GlobalResources.
        /// </summary>
        public static Image LoadResImage(string key, ImageSize size = ImageSize.Small)
        {
            return GlobalResources.LoadResImage(_Resources, key, size);
        }

        public static Bitmap LoadResBitmap(string key, ImageSize size = ImageSize.Small)
        {
            return GlobalResources.LoadResBitmap(_Resources, key, size);
        }

        /// <summary>
        /// Accepts an explicit pixel Size instead of an ImageSize value, for sizes outside that
        /// enumeration.
        /// </summary>
        public static Image LoadResImage(string key, Size size)
        {
            return GlobalResources.LoadResImage(_Resources, key, size);
        }

        public static Bitmap LoadResBitmap(string key, Size size)
        {
            return GlobalResources.LoadResBitmap(_Resources, key, size);
        }

        /// <summary>
        /// The icon-based image and bitmap overloads mirror the ones above and are still routed
        /// through the same shared manager.
        /// </summary>
        public static Image LoadResIconImage(string key)
        {
            return GlobalResources.LoadResIconImage(_Resources, key);
        }

        public static Bitmap LoadResIconBitmap(string key)
        {
            return GlobalResources.LoadResIconBitmap(_Resources, key);
        }

        public static Image LoadResIconImage(string key, ImageSize size)
        {
            return GlobalResources.LoadResIconImage(_Resources, key, size);
        }

        public static Bitmap LoadResIconBitmap(string key, ImageSize size)
        {
            return GlobalResources.LoadResIconBitmap(_Resources, key, size);
        }

        public static Image LoadResIconImage(string key, Size size)
        {
            return GlobalResources.LoadResIconImage(_Resources, key, size);
        }

        public static Bitmap LoadResIconBitmap(string key, Size size)
        {
            return GlobalResources.LoadResIconBitmap(_Resources, key, size);
        }

        /// <summary>
        /// Returns a System.Drawing.Icon, which is disposable, so callers should release it when
        /// done.
        /// </summary>
        public static Icon LoadResIcon(string key)
        {
            return GlobalResources.LoadResIcon(_Resources, key);
        }

        public static Icon LoadResIcon(string key, ImageSize size)
        {
            return GlobalResources.LoadResIcon(_Resources, key, size);
        }

        public static Icon LoadResIcon(string key, Size size)
        {
            return GlobalResources.LoadResIcon(_Resources, key, size);
        }

        #endregion

        #region LOADRESCURSOR

        /// <summary>
        /// Returns a Windows Forms Cursor, which is disposable like the icons above.
        /// </summary>
        public static Cursor LoadResCursor(string key)
        {
            return GlobalResources.LoadResCursor(_Resources, key);
        }

        #endregion

        #region LOADRESMENUSTRING

        /// <summary>
        /// Looks menu text up by a numeric id instead of a key, for example one of the GqmCmdIds
        /// values.
        /// </summary>
        public static string LoadResMenuString(int id)
        {
            return GlobalResources.LoadResMenuString(_Resources, id);
        }

        /// <summary>
        /// The args are handed to GlobalResources along with the id, so the placeholders in the
        /// stored text must match their count and order.
        /// </summary>
        public static string LoadResMenuString(int id, params Object[] args)
        {
            return GlobalResources.LoadResMenuString(_Resources, id, args);
        }

        /// <summary>
        /// Takes a key as well as the id; both are forwarded unchanged.
        /// </summary>
        public static string LoadResMenuString(string key, int id)
        {
            return GlobalResources.LoadResMenuString(_Resources, key, id);
        }

        public static string LoadResMenuString(string key, int id, params Object[] args)
        {
            return GlobalResources.LoadResMenuString(_Resources, key, id, args);
        }

        #endregion

        #region LOADRESSTRING


        /// <summary>
        /// Numeric-id form of the string lookup; the key and args overloads below follow the same
        /// forwarding pattern.
        /// </summary>
        public static string LoadResString(int id)
        {
            return GlobalResources.LoadResString(_Resources, id);
        }

        public static string LoadResString(int id, params Object[] args)
        {
            return GlobalResources.LoadResString(_Resources, id, args);
        }

        public static string LoadResString(string key)
        {
            return GlobalResources.LoadResString(_Resources, key);
        }

        public static string LoadResString(string key, params Object[] args)
        {
            return GlobalResources.LoadResString(_Resources, key, args);
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// Command ids in one block, running in steps of one from 103000 for the quality manager itself
    /// up to 103008; a new id should not reuse a value already in this block.
    /// </summary>
    internal sealed class GqmCmdIds
    {
        internal const int QualityManager = 103000;
        internal const int Approve = 103001;
        internal const int Reject = 103002;
        internal const int Accept = 103003;
        internal const int Ignore = 103004;
        internal const int Reassign = 103005;
        internal const int Chase = 103006;
        internal const int SetDefaults = 103007;
        internal const int RunMissingCheck = 103008;
    }

    /// <summary>
    /// Names for stored settings: QualityManagerSettings names the settings group, and the
    /// Gqm-prefixed names are the individual entries such as the show flags, workflow use and range
    /// checking.
    /// </summary>
    internal sealed class GqmSettingKeys
    {
        internal const string QualityManagerSettings = "Settings.QualityManager";
        internal const string ShowApprove = "GqmShowApprove";
        internal const string ShowNonIssue = "GqmShowNonIssue";
        internal const string ShowChase = "GqmShowChase";
        internal const string UseWorkflow = "GqmUseWorkflow";
        internal const string CheckRange = "GqmCheckRange";
    }
}

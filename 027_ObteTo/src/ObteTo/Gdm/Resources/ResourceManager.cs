/*
 * Builds and hands out the application's shared icon sets: two WinForms ImageLists of 16 and 32
 * pixels, and the icon managers of the Xtreme command-bar and report controls. It also creates,
 * once each on first access, the global-settings COM objects of the other Xtreme controls. Each
 * set is filled by an Initialize* method that first tries to restore a binary cache file and, only
 * when that fails, loads the resource IDs listed in its array through GlobalResources and then
 * saves a fresh cache. Every cache file carries a stamp built from the assembly version and DPI
 * scale, and a restore is accepted only when that stamp matches exactly. Sets are built on first
 * use through the property getters or all together by Initialize; the image lists are tracked by
 * null and empty checks, the two icon managers by bits in _IconFlags.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using AxXtremePropertyGrid;
using AxXtremeReportControl;
using AxXtremeSuiteControls;
using AxXtremeTaskPanel;
using ObteTo.Gdm;
using ObteTo.Gdm.Core;
using Ixbetia.WinACL;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremePropertyGrid;
using XtremeReportControl;
using XtremeTaskPanel;
using XtremeSuiteControls;
using System.ComponentModel;
using TaskDialog = Ixbetia.WinACL.TaskDialog;
using TaskDialogIcon = Ixbetia.WinACL.TaskDialogIcon;
using TaskDialogButton = Ixbetia.WinACL.TaskDialogButton;

namespace ObteTo.Gdm.Resources
{
    public static class ResourceManager
    {
        /// <summary>
        /// Gates only the Save* methods. The Restore* methods run whatever its value, so a cache
        /// file that already exists, for instance in the binaries folder, is still read when saving
        /// is off.
        /// </summary>
        private static readonly bool _EnableCaching;
        /// <summary>
        /// Stamp written into and compared against every cache file; its format is set in the
        /// static constructor.
        /// </summary>
        private static readonly string _StateVersion;
        private static ImageList _SmallImageList;
        private static ImageList _LargeImageList;
        /// <summary>
        /// References to the Images collections of the two lists, captured once when each list is
        /// created and returned by SmallImages and LargeImages.
        /// </summary>
        private static ImageList.ImageCollection _SmallImages;
        private static ImageList.ImageCollection _LargeImages;
        /// <summary>
        /// Global-settings COM objects, each created on first access by its property getter and
        /// then kept in the field for later calls.
        /// </summary>
        private static CommandBarsGlobalSettings _MenuCtlSettings;
        private static DockingPaneGlobalSettings _PaneCtlSettings;
        private static ReportControlGlobalSettings _ReportCtlSettings;
        private static PropertyGridGlobalSettings _PropertyCtlSettings;
        private static TaskPanelGlobalSettings _TaskCtlSettings;
        private static SuiteControlsGlobalSettings _SuiteCtlSettings;
        /// <summary>
        /// Bit set of MENU_ICONS and REPORT_ICONS marking which icon managers are filled; for
        /// example 3 means both are done, and (3 &amp; REPORT_ICONS) == REPORT_ICONS holds.
        /// </summary>
        private static int _IconFlags;

        /// <summary>
        /// Same string the caches are checked against, so any change of assembly version or DPI
        /// scale invalidates all four cache files at once.
        /// </summary>
        internal static string StateVersion { get { return _StateVersion; } }

        /// <summary>
        /// Eagerly builds all four sets in the order small, large, menu, report. A non-null small
        /// list is taken to mean an earlier call already ran, so the method then does nothing. An
        /// exception stops the remaining steps and is logged and shown in a task dialog rather than
        /// thrown; sets not yet built stay unmarked and are built later by their getters.
        /// </summary>
        public static void Initialize()
        {
            if (_SmallImageList != null) return;

            WaitCursor.Show();
            Logger.Add("Initializing Resources...");

            try
            {
                // StopTimer is called with the same label on both the success and the failure
                // path, so the timer is closed either way.
                Logger.StartTimer("Initializing resources complete");
                InitializeSmallImages();
                InitializeLargeImages();
                InitializeMenuIcons();
                InitializeReportIcons();
                Logger.StopTimer("Initializing resources complete");
            }
            catch (Exception e)
            {
                Logger.StopTimer("Initializing resources complete");
                Logger.Add(e);
                TaskDialog.Show("Resource Manager", GlobalResources.LoadGlbResString(104), e, TaskDialogIcon.SecurityWarning, TaskDialogButton.OK, (String)null, (IWin32Window)null);
            }
        }

        /// <summary>
        /// Lazy accessor for the 16 pixel list. Only a null list triggers InitializeSmallImages
        /// here; a list that exists but is empty is returned as it is.
        /// </summary>
        public static ImageList SmallImageList
        {
            get
            {
                if (_SmallImageList == null) InitializeSmallImages();
                return _SmallImageList;
            }
        }

        /// <summary>
        /// Triggers the same null-only build as SmallImageList and returns the collection reference
        /// captured when the list was created.
        /// </summary>
        public static ImageList.ImageCollection SmallImages
        {
            get
            {
                if (_SmallImageList == null) InitializeSmallImages();
                return _SmallImages;
            }
        }

        /// <summary>
        /// 32 pixel counterpart of SmallImageList, with the same null-only build trigger.
        /// </summary>
        public static ImageList LargeImageList
        {
            get
            {
                if (_LargeImageList == null) InitializeLargeImages();
                return _LargeImageList;
            }
        }

        /// <summary>
        /// 32 pixel counterpart of SmallImages, returning the collection captured when the large
        /// list was created.
        /// </summary>
        public static ImageList.ImageCollection LargeImages
        {
            get
            {
                if (_LargeImageList == null) InitializeLargeImages();
                return _LargeImages;
            }
        }

        /// <summary>
        /// Returns the command-bar icon manager, filling it first if the MENU_ICONS bit is clear.
        /// InitializeMenuIcons repeats the bit test, so the early return here only skips that call.
        /// </summary>
        [CLSCompliant(false)]
        public static XtremeCommandBars.ImageManagerIcons MenuIcons
        {
            get
            {
                if ((_IconFlags & MENU_ICONS) == MENU_ICONS) return MenuCtlSettings.Icons;

                InitializeMenuIcons();
                return MenuCtlSettings.Icons;
            }
        }

        /// <summary>
        /// Created on first access through AxCommandBars.CreateComObject with the GUID of the
        /// settings class; the ?? assignment makes every later call return the same instance.
        /// </summary>
        [CLSCompliant(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static CommandBarsGlobalSettings MenuCtlSettings
        {
            get
            {
                return _MenuCtlSettings ?? (_MenuCtlSettings = AxCommandBars.CreateComObject<CommandBarsGlobalSettings>(typeof(CommandBarsGlobalSettingsClass).GUID));
            }
        }

        /// <summary>
        /// Same create-once pattern for the task panel settings; no other member of this class
        /// reads it.
        /// </summary>
        [CLSCompliant(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static TaskPanelGlobalSettings TaskCtlSettings
        {
            get
            {
                return _TaskCtlSettings ?? (_TaskCtlSettings = AxTaskPanel.CreateComObject<TaskPanelGlobalSettings>(typeof(TaskPanelGlobalSettingsClass).GUID));
            }
        }

        /// <summary>
        /// Report-control counterpart of MenuIcons, keyed on the REPORT_ICONS bit and filled by
        /// InitializeReportIcons.
        /// </summary>
        [CLSCompliant(false)]
        public static XtremeReportControl.ImageManagerIcons ReportIcons
        {
            get
            {
                if ((_IconFlags & REPORT_ICONS) == REPORT_ICONS) return ReportCtlSettings.Icons;

                InitializeReportIcons();
                return ReportCtlSettings.Icons;
            }
        }

        /// <summary>
        /// Unlike the other settings getters, this one configures the object right after creating
        /// it: batch allocation is switched on only in a 32-bit process, and the report custom heap
        /// in every case. Both calls run on the first access only, before the instance is first
        /// returned.
        /// </summary>
        [CLSCompliant(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static ReportControlGlobalSettings ReportCtlSettings
        {
            get
            {
                if (_ReportCtlSettings != null) return _ReportCtlSettings;

                _ReportCtlSettings = AxReportControl.CreateComObject<ReportControlGlobalSettings>(typeof(ReportControlGlobalSettingsClass).GUID);
                if (!Environment.Is64BitProcess) _ReportCtlSettings.UseBatchAllocation();
                _ReportCtlSettings.UseReportCustomHeap();

                return _ReportCtlSettings;
            }
        }

        /// <summary>
        /// Create-once settings object for the property grid, built the same way as
        /// MenuCtlSettings.
        /// </summary>
        [CLSCompliant(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static PropertyGridGlobalSettings PropertyCtlSettings
        {
            get
            {
                return _PropertyCtlSettings ?? (_PropertyCtlSettings = AxPropertyGrid.CreateComObject<PropertyGridGlobalSettings>(typeof(PropertyGridGlobalSettingsClass).GUID));
            }
        }

        /// <summary>
        /// Create-once settings object for the docking pane, built the same way as MenuCtlSettings.
        /// </summary>
        [CLSCompliant(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static DockingPaneGlobalSettings PaneCtlSettings
        {
            get
            {
                return _PaneCtlSettings ?? (_PaneCtlSettings = AxDockingPane.CreateComObject<DockingPaneGlobalSettings>(typeof(DockingPaneGlobalSettingsClass).GUID));
            }
        }

        /// <summary>
        /// Create-once settings object for the suite controls, built the same way as
        /// MenuCtlSettings.
        /// </summary>
        [CLSCompliant(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static SuiteControlsGlobalSettings SuiteCtlSettings
        {
            get
            {
                return _SuiteCtlSettings ?? (_SuiteCtlSettings = AxSuiteControls.CreateComObject<SuiteControlsGlobalSettings>(typeof(SuiteControlsGlobalSettingsClass).GUID));
            }
        }

        static ResourceManager()
        {
            _EnableCaching = true;
            _StateVersion = string.Format("{0}@{1}x", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, GdmGlobals.DpiScaleFactor.Width);
            _EnableCaching = _EnableCaching && !GdmGlobals.IsClickOnce;
        }

        #region save/restore cache

        /// <summary>
        /// Serialized form of one image list: the stamp, the image keys in index order, and the
        /// ImageListStreamer holding the bitmaps. The restore code reapplies the keys by index
        /// after assigning the stream, so the two must be saved from the same list at the same
        /// moment.
        /// </summary>
        [Serializable]
        class ImageListCache : IDisposable
        {
            public string Version { get; set; }
            public StringCollection Keys { get; set; }
            public ImageListStreamer ImageStream { get; set; }
            /// <summary>
            /// Releases only the streamer; the keys collection holds plain strings.
            /// </summary>
            public void Dispose() { if (ImageStream != null) ImageStream.Dispose(); }
        }

        /// <summary>
        /// Limits what BinaryFormatter may create while reading a cache. A type resolves only if
        /// its full name is in _AllowedTypes, and the assembly name is ignored. Any other type
        /// throws SerializationException, which the Restore* method catches and logs, so the file
        /// counts as unusable and the list is rebuilt.
        /// </summary>
        sealed class ImageListCacheBinder : SerializationBinder
        {
            /// <summary>
            /// Besides ImageListCache itself, these are the types its fields bring into the graph:
            /// the StringCollection with the ArrayList and object array it contains, the streamer,
            /// strings and byte arrays. Adding a field of another type to ImageListCache means
            /// adding that type here, or every restore will throw.
            /// </summary>
            private static readonly Type[] _AllowedTypes =
            {
                typeof(ImageListCache),
                typeof(StringCollection),
                typeof(System.Collections.ArrayList),
                typeof(ImageListStreamer),
                typeof(string),
                typeof(object[]),
                typeof(byte[])
            };

            /// <summary>
            /// Exact ordinal match against Type.FullName; the first matching entry is returned.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                foreach (var type in _AllowedTypes)
                    if (string.Equals(type.FullName, typeName, StringComparison.Ordinal)) return type;

                throw new SerializationException("Unexpected type in image cache: " + typeName);
            }
        }

        /// <summary>
        /// Writes the small list to SMALL_CACHE in location, or in the user's app-data folder when
        /// location is null. Returns false without writing when caching is disabled, and false
        /// after logging on any exception; a missing or stale file only leads to a rebuild on the
        /// next start.
        /// </summary>
        private static bool SaveSmallImages(String location = null)
        {
            if (!_EnableCaching) return false;

            try
            {
                var filename = System.IO.Path.Combine(location ?? GdmGlobals.GetUsersAppData(), SMALL_CACHE);

                Logger.StartTimer("Saving small image cache " + ResourceManager.StateVersion + "...");

                // A default save marks the file Hidden, and File.WriteAllBytes throws when asked
                // to overwrite a hidden file, so the attribute is reset to Normal first.
                if (System.IO.File.Exists(filename)) System.IO.File.SetAttributes(filename, System.IO.FileAttributes.Normal);

                // Keys and ImageStream are read from the live list here, so this must run after
                // the list has been filled.
                var cache = new ImageListCache
                {
                    Version = ResourceManager.StateVersion,
                    Keys = _SmallImageList.Images.Keys,
                    ImageStream = _SmallImageList.ImageStream
                };

                // Serializing into memory first means a failure inside BinaryFormatter throws
                // before the file is opened, leaving any earlier cache file intact.
                using (var ms = new System.IO.MemoryStream())
                {
                    var bf = new BinaryFormatter();
                    bf.Serialize(ms, cache);
                    System.IO.File.WriteAllBytes(filename, ms.ToArray());
                }

                // Only the default per-user copy is hidden; files written to an explicit location,
                // as BuildCache does, stay visible.
                if (string.IsNullOrEmpty(location)) System.IO.File.SetAttributes(filename, System.IO.FileAttributes.Hidden);

                Logger.StopTimer("Saving small image cache " + ResourceManager.StateVersion + "...");

                return true;
            }
            catch (Exception e) { Logger.Add(e); }
            return false;
        }
        /// <summary>
        /// Looks for the cache in location, or in user app data when location is null, then in the
        /// binaries folder, and returns false if neither file exists. A file whose stamp differs
        /// from StateVersion is read but not applied, and false is returned so the caller rebuilds
        /// and overwrites it. _SmallImageList must already exist, since the restored stream and
        /// keys are written into it.
        /// </summary>
        private static bool RestoreSmallImages(String location = null)
        {
            try
            {
                var filename = System.IO.Path.Combine(location ?? GdmGlobals.GetUsersAppData(), SMALL_CACHE);
                if (!System.IO.File.Exists(filename)) filename = System.IO.Path.Combine(GdmGlobals.BinFolder, SMALL_CACHE);
                if (!System.IO.File.Exists(filename)) return false;

                Logger.StartTimer("Restoring small image cache..." + filename);

                var restored = false;
                using (var ms = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(filename)))
                {
                    var bf = new BinaryFormatter { Binder = new ImageListCacheBinder() };
                    // Deserialization goes through the binder, so an unexpected type in the file
                    // throws and ends in the catch below.
                    var to = bf.Deserialize(ms);

                    // A file that deserializes to some other allowed type, such as a bare string,
                    // gives null here, leaves restored false and is ignored.
                    var cache = to as ImageListCache;
                    if (cache != null)
                    {
                        Logger.Add("small image cache: " + cache.Version + " == " + ResourceManager.StateVersion);
                        if (string.CompareOrdinal(cache.Version, ResourceManager.StateVersion) == 0)
                        {
                            // Assigning ImageStream replaces the list's images with those held in
                            // the cache.
                            _SmallImageList.ImageStream = cache.ImageStream;

                            var images = _SmallImageList.Images;
                            var limit = _SmallImageList.Images.Count;
                            var count = cache.Keys.Count;
                            // Keys are reapplied by index and the loop stops at the shorter of the
                            // two counts; for example 310 stored keys against 308 restored images
                            // names only indices 0 to 307.
                            for (var ii = 0; ii < count && ii < limit; ii++)
                                images.SetKeyName(ii, cache.Keys[ii]);
                            cache.Dispose();

                            restored = true;
                        }
                        cache.Dispose();
                    }
                }

                Logger.StopTimer("Restoring small image cache..." + filename);

                return restored;
            }
            catch (Exception e) { Logger.Add(e); }
            return false;
        }

        /// <summary>
        /// Large-list counterpart of SaveSmallImages, writing LARGE_CACHE with the same attribute
        /// handling, memory-first write and hiding rule.
        /// </summary>
        private static bool SaveLargeImages(String location = null)
        {
            if (!_EnableCaching) return false;

            try
            {
                var filename = System.IO.Path.Combine(location ?? GdmGlobals.GetUsersAppData(), LARGE_CACHE);

                Logger.StartTimer("Saving large image cache " + ResourceManager.StateVersion + "...");

                if (System.IO.File.Exists(filename)) System.IO.File.SetAttributes(filename, System.IO.FileAttributes.Normal);

                var cache = new ImageListCache
                {
                    Version = ResourceManager.StateVersion,
                    Keys = _LargeImageList.Images.Keys,
                    ImageStream = _LargeImageList.ImageStream
                };

                using (var ms = new System.IO.MemoryStream())
                {
                    var bf = new BinaryFormatter();
                    bf.Serialize(ms, cache);
                    System.IO.File.WriteAllBytes(filename, ms.ToArray());
                }

                if (string.IsNullOrEmpty(location)) System.IO.File.SetAttributes(filename, System.IO.FileAttributes.Hidden);

                Logger.StopTimer("Saving large image cache " + ResourceManager.StateVersion + "...");

                return true;
            }
            catch (Exception e) { Logger.Add(e); }
            return false;
        }
        /// <summary>
        /// Large-list counterpart of RestoreSmallImages: same lookup order, binder, stamp check and
        /// key loop, writing into _LargeImageList, which must already exist.
        /// </summary>
        private static bool RestoreLargeImages(String location = null)
        {
            try
            {
                var filename = System.IO.Path.Combine(location ?? GdmGlobals.GetUsersAppData(), LARGE_CACHE);
                if (!System.IO.File.Exists(filename)) filename = System.IO.Path.Combine(GdmGlobals.BinFolder, LARGE_CACHE);

                if (!System.IO.File.Exists(filename)) return false;

                Logger.StartTimer("Restoring large image cache..." + filename);

                var restored = false;
                using (var ms = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(filename)))
                {
                    var bf = new BinaryFormatter { Binder = new ImageListCacheBinder() };
                    var to = bf.Deserialize(ms);

                    var cache = to as ImageListCache;
                    if (cache != null)
                    {
                        Logger.Add("large image cache: " + cache.Version + " == " + ResourceManager.StateVersion);
                        if (string.CompareOrdinal(cache.Version, ResourceManager.StateVersion) == 0)
                        {
                            _LargeImageList.ImageStream = cache.ImageStream;

                            var images = _LargeImageList.Images;
                            var limit = _LargeImageList.Images.Count;
                            var count = cache.Keys.Count;
                            for (var ii = 0; ii < count && ii < limit; ii++)
                                images.SetKeyName(ii, cache.Keys[ii]);
                            cache.Dispose();

                            restored = true;
                        }
                        cache.Dispose();
                    }
                }

                Logger.StopTimer("Restoring large image cache..." + filename);

                return restored;
            }
            catch (Exception e) { Logger.Add(e); }
            return false;
        }

        // - commandbars

        private static bool SaveMenuIcons(String location = null)
        {
            // Menu icons are stored through the command-bar control's own property-exchange file
            // rather than BinaryFormatter. The "version" entry is written before the icons, and
            // RestoreMenuIcons reads in that same order, so the two sequences must change
            // together.
            if (!_EnableCaching) return false;

            try
            {
                var filename = System.IO.Path.Combine(location ?? GdmGlobals.GetUsersAppData(), MENU_CACHE);

                Logger.StartTimer("Saving menu icon cache " + ResourceManager.StateVersion + "...");
                
                // Clears the Hidden attribute a previous default save set, before the exchange
                // file is recreated.
                if (System.IO.File.Exists(filename)) System.IO.File.SetAttributes(filename, System.IO.FileAttributes.Normal);

                // a propexchange object is required for both saving and restoring
                var pp = MenuCtlSettings.CreatePropExchange();
                // false opens the exchange for writing; RestoreMenuIcons passes true to open it
                // for reading.
                pp.CreateAsBinaryFile(false, filename);

                var version = ResourceManager.StateVersion;
                // ExchangeString writes the value when saving and reads into it when loading; the
                // local copy is needed because the argument is passed by ref.
                pp.ExchangeString("version", ref version);

                MenuCtlSettings.Icons.DoPropExchange(pp);
                
                // As with the image caches, only the default per-user file is hidden.
                if (string.IsNullOrEmpty(location)) System.IO.File.SetAttributes(filename, System.IO.FileAttributes.Hidden);

                Logger.StopTimer("Saving menu icon cache " + ResourceManager.StateVersion + "...");

                return true;
            }
            catch (Exception e) { Logger.Add(e); }
            return false;
        }
        /// <summary>
        /// Uses the same lookup order as the image restores. Returns true only when the file opens
        /// for reading and its stored version equals StateVersion; only then are the icons loaded
        /// into MenuCtlSettings.Icons, and on a mismatch nothing is loaded so the caller rebuilds.
        /// </summary>
        private static bool RestoreMenuIcons(String location = null)
        {
            try
            {
                var filename = System.IO.Path.Combine(location ?? GdmGlobals.GetUsersAppData(), MENU_CACHE);
                if (!System.IO.File.Exists(filename)) filename = System.IO.Path.Combine(GdmGlobals.BinFolder, MENU_CACHE);

                if (!System.IO.File.Exists(filename)) return false;

                Logger.StartTimer("Restoring menu icon cache..." + filename);

                var restored = false;
                var pp = MenuCtlSettings.CreatePropExchange();
                if (pp.CreateAsBinaryFile(true, filename))
                {
                    var version = string.Empty;
                    pp.ExchangeString("version", ref version);
                    Logger.Add("menu icon cache: " + version + " == " + ResourceManager.StateVersion);
                    // Ordinal comparison: the stamp must match character for character, including
                    // the culture-formatted DPI part.
                    if (string.CompareOrdinal(version, ResourceManager.StateVersion) == 0)
                    {
                        MenuCtlSettings.Icons.DoPropExchange(pp);
                        restored = true;
                    }
                }

                Logger.StopTimer("Restoring menu icon cache..." + filename);

                return restored;
            }
            catch (Exception e) { Logger.Add(e); }
            return false;
        }

        // - reportctl

        private static bool SaveReportIcons(String location = null)
        {
            // Report-control counterpart of SaveMenuIcons, using ReportCtlSettings and
            // REPORT_CACHE with the same version-first layout.
            if (!_EnableCaching) return false;

            try
            {
                var filename = System.IO.Path.Combine(location ?? GdmGlobals.GetUsersAppData(), REPORT_CACHE);

                Logger.StartTimer("Saving report icon cache " + ResourceManager.StateVersion + "...");

                if (System.IO.File.Exists(filename)) System.IO.File.SetAttributes(filename, System.IO.FileAttributes.Normal);

                // The exchange object comes from the report settings, so the file format is the
                // report control's, not the command bar's.
                var pp = ReportCtlSettings.CreatePropExchange();
                pp.CreateAsBinaryFile(false, filename);

                var version = ResourceManager.StateVersion;
                pp.ExchangeString("version", ref version);

                ReportCtlSettings.Icons.DoPropExchange(pp);

                if (string.IsNullOrEmpty(location)) System.IO.File.SetAttributes(filename, System.IO.FileAttributes.Hidden);

                Logger.StopTimer("Saving report icon cache " + ResourceManager.StateVersion + "...");

                return true;
            }
            catch (Exception e) { Logger.Add(e); }
            return false;
        }
        /// <summary>
        /// Report-control counterpart of RestoreMenuIcons, reading the version entry first and
        /// loading into ReportCtlSettings.Icons only when it matches.
        /// </summary>
        private static bool RestoreReportIcons(String location = null)
        {
            try
            {
                var filename = System.IO.Path.Combine(location ?? GdmGlobals.GetUsersAppData(), REPORT_CACHE);
                if (!System.IO.File.Exists(filename)) filename = System.IO.Path.Combine(GdmGlobals.BinFolder, REPORT_CACHE);

                if (!System.IO.File.Exists(filename)) return false;

                Logger.StartTimer("Restoring report icon cache..." + filename);

                var restored = false;
                var pp = ReportCtlSettings.CreatePropExchange();
                if (pp.CreateAsBinaryFile(true, filename))
                {
                    var version = string.Empty;
                    pp.ExchangeString("version", ref version);
                    Logger.Add("report icon cache: " + version + " == " + ResourceManager.StateVersion);
                    if (string.CompareOrdinal(version, ResourceManager.StateVersion) == 0)
                    {
                        ReportCtlSettings.Icons.DoPropExchange(pp);
                        restored = true;
                    }
                }

                Logger.StopTimer("Restoring report icon cache..." + filename);

                return restored;
            }
            catch (Exception e) { Logger.Add(e); }
            return false;
        }

        #endregion

        /// <summary>
        /// Writes all four cache files into location and returns false if that directory does not
        /// exist. The Restore* methods fall back to GdmGlobals.BinFolder, so a cache built into
        /// that folder is used when no per-user copy is found.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static Boolean BuildCache(String location)
        {
            if (!System.IO.Directory.Exists(location)) return false;

            try
            {
                // Initialize runs first so every set is in memory; if sets were restored from a
                // matching cache, that content is what gets written.
                Initialize();
                // The four save results are not checked, and each save returns false without
                // writing when caching is disabled, so true only means the directory existed and
                // no exception escaped.
                ResourceManager.SaveSmallImages(location);
                ResourceManager.SaveLargeImages(location);
                ResourceManager.SaveMenuIcons(location);
                ResourceManager.SaveReportIcons(location);

                return true;
            }
            catch (Exception e) { Logger.Add(e); }
            return false;
        }

        /// <summary>
        /// Deletes the four per-user cache files. Copies in the binaries folder and icons already
        /// in memory are left alone, so later restores can still pick up a BinFolder cache. The
        /// DeleteCache results are ignored; true means no exception escaped.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static Boolean ResetCache()
        {
            try
            {
                DeleteCache(System.IO.Path.Combine(GdmGlobals.GetUsersAppData(), MENU_CACHE));
                DeleteCache(System.IO.Path.Combine(GdmGlobals.GetUsersAppData(), REPORT_CACHE));
                DeleteCache(System.IO.Path.Combine(GdmGlobals.GetUsersAppData(), ResourceManager.SMALL_CACHE));
                DeleteCache(System.IO.Path.Combine(GdmGlobals.GetUsersAppData(), ResourceManager.LARGE_CACHE));

                return true;
            }
            catch (Exception e) { Logger.Add(e); }
            return false;
        }

        /// <summary>
        /// A missing file counts as success; a failed delete is logged and reported as false rather
        /// than thrown.
        /// </summary>
        private static Boolean DeleteCache(String filename)
        {
            if (!System.IO.File.Exists(filename)) return true;

            try
            {
                System.IO.File.Delete(filename);
                    return true;
            }
            catch (Exception e) { Logger.Add(e); }
            return false;
        }

        #region Initializers

        /// <summary>
        /// Bits of _IconFlags; each icon manager owns one bit so both can be tested independently.
        /// </summary>
        const Int32 MENU_ICONS = 0x00000001;
        const Int32 REPORT_ICONS = 0x00000002;
        /// <summary>
        /// File names shared by the save, restore and reset methods; the same names are used in
        /// user app data, an explicit location and the binaries folder.
        /// </summary>
        const string MENU_CACHE = "menu-icons.cache";
        const string REPORT_CACHE = "report-icons.cache";
        const string SMALL_CACHE = "small-icons.cache";
        const string LARGE_CACHE = "large-icons.cache";

        /// <summary>
        /// Fills the command-bar icon manager once. It returns at once if MENU_ICONS is set,
        /// otherwise tries the cache, and only if that fails loads every ID in the array through
        /// GlobalResources.AddGlbResIcons. The flag is set on the restore path and on the build
        /// path, even when saving fails, so the build runs at most once unless it throws.
        /// </summary>
        private static void InitializeMenuIcons()
        {
            if ((_IconFlags & MENU_ICONS) == MENU_ICONS) return;

            using (new WaitCursor())
            {
                if (RestoreMenuIcons())
                {
                    _IconFlags |= MENU_ICONS;
                    return;
                }

                Logger.StartTimer("Initializing menu icons...");

                // Every ID here is loaded on a cache miss. A changed list takes effect only once
                // the stamp changes or the cache is reset, because a matching cache is restored
                // without reading this array.
                var icons = new Int32[]
                {
                    1102, 1215, 1572, 922, 924, 1626, 1507, 1725, 523, 536, 537, 519, 517, 1223, 2304, 1563,
                    2105, 2104, 2106, 1798, 1420, 1004, 1601, 1625, 715, 2112, 1833, 533, 2100, 770, 1430, 1524,
                    1492, 1525, 2109, 1743, 1405, 1134, 1732, 1005, 1120, 1466, 2124, 1410, 1460, 1459, 1417, 1400,
                    1800, 2138, 2139, 1782, 970, 969, 538, 520, 1770, 1416, 2140, 1522, 2141, 1526, 1434, 1548,
                    902, 1825, 1160, 1051, 1161, 1464, 910, 754, 766, 508, 767, 1444, 1234, 753, 1435, 917,
                    1152, 1155, 2302, 2303, 1104, 1121, 1123, 1122, 1124, 759, 1547, 518, 546, 545, 927, 2308,
                    1824, 2117, 915, 1010, 1012, 1007, 1009, 1011, 1008, 839, 1425, 1713, 1815, 1816, 2143, 1546,
                    978, 756, 2133, 547, 1762, 1805, 836, 1521, 1209, 1112, 513, 1772, 1790, 1437, 832, 510,
                    659, 1421, 1793, 1792, 1780, 950, 954, 701, 1801, 2113, 1527, 1528, 1834, 1412, 905, 918,
                    1727, 0, 711, 1714, 1529, 1411, 1106, 1224, 1050, 1773, 835, 1424, 2120, 1211, 1110, 1744,
                    1802, 511, 2110, 1759, 1706, 1775, 1736, 1737, 2132, 1738, 1739, 1791, 2307, 1457, 2101, 2107,
                    1057, 1438, 960, 1710, 1413, 1429, 1754, 1316, 1530, 1055, 707, 1783, 1827, 1826, 2142, 2130,
                    1214, 1204, 1237, 1203, 1108, 1200, 2001, 509, 2309, 500, 608, 636, 637, 628, 1542, 623,
                    648, 638, 646, 635, 618, 619, 621, 606, 649, 602, 622, 607, 600, 631, 603, 634,
                    644, 611, 604, 601, 2310, 647, 640, 641, 620, 642, 609, 617, 612, 1541, 605, 613,
                    630, 959, 1560, 2108, 1741, 1731, 1259, 1742, 501, 758, 1453, 548, 553, 903, 1776, 1462,
                    1531, 755, 768, 1502, 1419, 1422, 719, 1456, 1604, 1605, 1607, 2306, 2118, 2305, 505, 955,
                    506, 721, 720, 1910, 1054, 833, 1225, 1436, 2300, 2301, 1532, 1533, 1431, 1404, 1799, 1503,
                    752, 804, 1549, 921, 1726, 763, 512, 764, 1712, 2116, 1264, 1512, 1495, 1536, 1500, 1537,
                    1520, 503, 550, 504, 528, 718, 971, 539, 554, 544, 527, 1432, 912, 925, 1545, 834,
                    952, 717, 951, 1600, 1144, 769, 900, 914, 1797, 1814, 904, 1794, 709, 1619, 977, 2150,
                    1795, 1535, 1734, 1735, 1763, 1001, 1452, 953, 1501, 2103, 1433, 1053, 1202, 1217, 1201, 1228,
                    1241, 1539, 1540, 2131, 1461, 1002, 1003, 1458, 1465, 1061, 1455, 831, 1100, 1184, 2102, 751,
                    2111, 1755, 1828, 1711, 551, 1740, 1603, 1777, 1504, 1454, 2119, 1207, 1423, 1418, 837, 2151,
                    838, 1760, 1463, 1059, 1006, 1609, 716, 2121, 2122, 2123, 1439, 1414, 1415, 1847, 1848, 1296,
                    1849, 650, 928, 929, 771, 1490, 507, 930, 931, 932, 1909, 772, 933, 934, 935, 937,
                    936, 938, 773, 939, 1856, 1141, 2149, 521, 757, 774, 1581, 555, 556, 1857, 1858, 1859,
                    940, 941, 557, 942, 775, 776, 1860, 1861, 651, 1629, 1864, 1865, 1862, 1863, 652, 944,
                    946, 945, 1630, 723, 1632, 943, 1869, 1867, 1868, 1631, 840, 841, 558, 1870, 964, 1119,
                    1145, 1148, 1227, 552, 842, 1175, 1633, 502, 549, 760, 762, 761, 514, 1873, 1871, 1872,
                    1806, 1807, 1803, 1176, 653, 654, 1874, 1876, 1875, 1877, 1878, 1879, 2163, 1634, 1635, 1880,
                    1881, 1538, 1262, 1216, 1553, 1882, 559, 655, 1891, 1892, 1473, 1474, 1475, 1476, 1477, 1478,
                    1479, 1893, 1894, 1895, 1062, 1063, 656, 657, 658, 1220, 1219, 515, 1314, 1136, 1896, 947,
                    948, 1489, 1315, 1899, 1900, 1901, 1902, 1903, 1904, 1905, 1906, 660, 1907, 1908, 1177, 724,
                    830, 843, 844, 845, 846, 661, 847, 1182, 1758, 1762, 1523, 2161, 2162, 949, 1788, 2016,
                    708, 710, 712, 1646, 848, 560, 1550, 979, 1511, 659, 1261, 561, 663, 727, 726, 780,
                    781, 980, 981, 1480, 1487, 1488, 1649, 1913, 1914, 1915, 1916, 1917, 1918, 1919, 1920, 1921,
                    1922, 1923, 1924, 1925, 1926, 1927, 1928, 2022, 2165, 2166, 2167, 2168, 2325, 2324, 2023, 2024,
                    2025, 2026, 849, 729, 850, 851, 1318, 1319, 1320, 1321, 1322, 1323, 1324
                };

                // default(ImageSize) is passed for the menu set, whereas the report set and the
                // image lists pass an explicit size.
                GlobalResources.AddGlbResIcons(MenuCtlSettings.Icons, icons, default(ImageSize));

                Logger.StopTimer("Initializing menu icons...");

                // After a successful save the icons are loaded back from the file just written,
                // through the same path a later restore uses.
                if (ResourceManager.SaveMenuIcons())
                    ResourceManager.RestoreMenuIcons();
            }

            _IconFlags |= MENU_ICONS;
        }

        /// <summary>
        /// Same flow as InitializeMenuIcons for the report icon manager and the REPORT_ICONS bit,
        /// except that after building, the cache is saved but not read back.
        /// </summary>
        private static void InitializeReportIcons()
        {
            if ((_IconFlags & REPORT_ICONS) == REPORT_ICONS) return;

            using (new WaitCursor())
            {
                if (RestoreReportIcons())
                {
                    _IconFlags |= REPORT_ICONS;
                    return;
                }

                Logger.StartTimer("Initializing report icons...");

                // Loaded only on a cache miss; edits here need a stamp change or ResetCache before
                // a matching cache stops being restored instead.
                var icons = new Int32[]
                {
                    1102, 1101, 1216, 1215, 1507, 521, 1223, 2304, 1562, 1614, 1613, 1610, 1618, 1601, 1611, 1612,
                    1625, 715, 1811, 1497, 1498, 1743, 1136, 1134, 1133, 1732, 1119, 1120, 1767, 1702, 1704, 1701,
                    1782, 1770, 919, 902, 1825, 1160, 910, 1544, 1235, 1239, 1238, 1234, 1245, 1244, 2018, 1165,
                    1164, 1152, 1151, 1155, 1154, 1163, 1162, 1146, 1145, 2302, 2303, 1104, 1103, 1401, 1236, 1121,
                    1123, 1122, 1124, 1240, 1246, 759, 757, 1717, 2308, 724, 1556, 1567, 1566, 500, 1568, 915,
                    1252, 1255, 1258, 1284, 1281, 1290, 1293, 1287, 1713, 1232, 1718, 1817, 1733, 1818, 1243, 1249,
                    1233, 713, 714, 1722, 1762, 1210, 1209, 1114, 1113, 1112, 1111, 1772, 1719, 1721, 1779, 832,
                    1278, 1277, 1844, 1273, 1780, 1270, 701, 702, 1730, 1756, 1402, 905, 918, 926, 0, 711,
                    712, 1106, 1105, 1224, 1810, 1812, 835, 2120, 1700, 1211, 1212, 1110, 1109, 1744, 1808, 1747,
                    1759, 904, 1814, 2307, 1131, 1710, 1754, 1317, 1316, 1158, 1157, 1222, 707, 708, 1274, 1294,
                    1295, 1809, 1813, 1221, 1231, 1511, 920, 1250, 1251, 1254, 1253, 1257, 1256, 2130, 1214, 1213,
                    1204, 1237, 1203, 1108, 1107, 2309, 1553, 1499, 614, 623, 600, 643, 631, 603, 610, 611,
                    604, 616, 642, 612, 605, 613, 1142, 1141, 1741, 1731, 1260, 1259, 1742, 501, 758, 1283,
                    1282, 1280, 1279, 1289, 1288, 1292, 1291, 1286, 1285, 1149, 1148, 768, 1515, 1514, 719, 1716,
                    1604, 1605, 923, 1607, 1606, 2306, 2323, 1557, 2305, 2322, 721, 720, 1206, 1205, 1506, 1505,
                    1267, 1226, 1225, 2300, 2301, 1749, 1753, 1751, 1404, 1168, 1167, 804, 921, 1726, 763, 1804,
                    512, 1712, 1262, 1265, 1264, 1552, 1261, 1512, 503, 528, 718, 542, 527, 1403, 1509, 834,
                    717, 951, 1144, 974, 900, 901, 709, 710, 1619, 1620, 1220, 1219, 1734, 1735, 1781, 1501,
                    1758, 1569, 1202, 1218, 1217, 1201, 1228, 1230, 1229, 1227, 1242, 1241, 1248, 1247, 1558, 2131,
                    1171, 1170, 916, 1137, 703, 704, 1100, 1768, 1269, 1268, 1703, 1705, 1116, 1115, 1755, 1711,
                    1740, 1765, 1603, 1602, 1843, 1276, 1275, 1777, 1272, 1543, 1208, 2119, 1207, 1760, 1609, 1608,
                    716, 2121, 2122, 2123, 974, 1560, 722, 1600, 903, 1827, 1828, 1174, 1173, 1561, 1299, 1302,
                    1298, 1297, 1301, 1300, 2161, 2162, 925, 1175, 1633, 936, 1582, 1745, 1880, 1876, 1877, 1875,
                    1878, 1879, 1882, 1640, 1641, 1303, 1304, 1305, 1306, 1307, 1308, 1309, 1310, 1311, 1312, 1313,
                    1489, 1783, 1315, 1901, 1538, 1539, 1540, 1536, 1537, 1177, 1178, 1180, 1181, 1182, 1183, 1909,
                    2016, 2021, 1642, 1643, 1644, 1645, 1788, 1646, 1550, 1495, 1516, 1520, 1761, 979, 1912, 663,
                    727, 726, 1487, 1488, 1649, 1922, 1923, 1924, 1926, 2167, 2026
                };

                // Report icons go through AddGlbResImages at 16 pixels, not AddGlbResIcons as the
                // menu set does.
                GlobalResources.AddGlbResImages(ReportCtlSettings.Icons, icons, ImageSize.Image16);

                Logger.StopTimer("Initializing report icons...");

                ResourceManager.SaveReportIcons();
            }

            _IconFlags |= REPORT_ICONS;
        }

        /// <summary>
        /// The guard returns only when the list exists and holds images, so an empty list left by a
        /// failed attempt is filled again. The list object is created once and kept; a restore or
        /// rebuild fills that same object, so references handed out earlier stay valid.
        /// </summary>
        private static void InitializeSmallImages()
        {
            if (_SmallImageList != null && _SmallImageList.Images.Count > 0) return;

            using (new WaitCursor())
            {
                if (_SmallImageList == null)
                {
                    _SmallImageList = GlobalResources.NewImageList(ImageSize.Image16);
                    _SmallImages = _SmallImageList.Images;
                }

                // A successful restore ends the method without writing a new cache.
                if (ResourceManager.RestoreSmallImages()) return;

                Logger.StartTimer("Initializing small images...");

                // Used only on a cache miss; a matching cache file is restored without reading
                // this array, so changes here need a new stamp or a reset cache to show.
                var icons = new Int32[]
                {
                    1102, 1101, 1216, 1215, 500, 1507, 521, 2304, 1614, 1613, 1610, 1618, 1601, 1611, 1612, 715,
                    1134, 1133, 1119, 1120, 1767, 1702, 1704, 1701, 1770, 919, 1160, 910, 1544, 1235, 1239, 1238,
                    1234, 1245, 1244, 2018, 1165, 1164, 1152, 1151, 1155, 1154, 1163, 1162, 1146, 1145, 2302, 2303,
                    1104, 1103, 1121, 1123, 1122, 1124, 1236, 1240, 1246, 759, 757, 2308, 923, 724, 1252, 1255,
                    1258, 1284, 1281, 1290, 1293, 1287, 1713, 1232, 1243, 1249, 1233, 714, 1511, 713, 1210, 1209,
                    1114, 1113, 1112, 1111, 1772, 832, 701, 702, 1730, 1402, 905, 918, 0, 711, 712, 1106,
                    1105, 1224, 835, 2120, 1700, 1211, 1212, 1110, 1109, 904, 1814, 2307, 1131, 1710, 1317, 1316,
                    1158, 1157, 1222, 707, 708, 1221, 1231, 920, 1250, 1251, 1254, 1253, 1257, 1256, 1214, 1213,
                    1204, 1237, 1203, 1108, 1107, 2309, 1553, 1499, 623, 600, 631, 603, 604, 605, 1142, 1141,
                    1260, 1259, 758, 1283, 1282, 1280, 1279, 1289, 1288, 1292, 1291, 1286, 1285, 1149, 1148, 768,
                    1514, 719, 1604, 1605, 1607, 1606, 2306, 2323, 2305, 2322, 721, 720, 1206, 1205, 1506, 1505,
                    1226, 1225, 2300, 2301, 1404, 1168, 1167, 1726, 763, 1712, 1262, 1265, 1264, 1261, 528, 718,
                    527, 1403, 834, 717, 1144, 900, 901, 709, 710, 1619, 1620, 1220, 1219, 1734, 1202, 1218,
                    1217, 1201, 1228, 1230, 1229, 1227, 1242, 1241, 1248, 1247, 2131, 1171, 1170, 916, 1137, 703,
                    704, 1768, 1703, 1705, 1116, 1115, 1711, 1603, 1602, 1543, 1208, 2119, 1207, 1609, 1608, 716,
                    2121, 2122, 2123, 974, 722, 1600, 903, 1174, 1173, 1561, 1562, 1736, 1737, 1738, 1739, 1299,
                    1302, 1298, 1297, 1301, 1300, 2161, 2162, 1278, 1276, 1269, 1277, 1275, 1268, 1273, 1272, 1270,
                    925, 1175, 1633, 936, 1100, 1582, 1539, 1540, 1538, 1882, 1640, 1641, 1304, 1305, 1306, 1307,
                    1308, 1309, 1310, 1311, 1312, 1489, 1783, 1315, 1901, 1536, 1537, 1177, 1178, 1180, 1181, 1182,
                    1183, 1909, 2016, 2021, 1642, 1643, 1644, 1645, 1646, 1550, 1495, 1516, 1520, 1761, 1912, 663,
                    727, 726, 1487, 1488, 1649, 1922, 1923, 1924, 1926, 2167, 2026
                };

                // Images are added in array order, and the save below stores their keys in that
                // same index order.
                GlobalResources.AddGlbResImages(_SmallImageList, icons, ImageSize.Image16);

                Logger.StopTimer("Initializing small images...");

                // Saving runs after every image is added, since the cache records the list as it
                // is at that moment.
                ResourceManager.SaveSmallImages();
            }
        }

        /// <summary>
        /// Same flow as InitializeSmallImages for the 32 pixel list: create once, try the cache,
        /// otherwise build from the array and save.
        /// </summary>
        private static void InitializeLargeImages()
        {
            if (_LargeImageList != null && _LargeImageList.Images.Count > 0) return;

            using (new WaitCursor())
            {
                if (_LargeImageList == null)
                {
                    _LargeImageList = GlobalResources.NewImageList(ImageSize.Image32);
                    _LargeImages = _LargeImageList.Images;
                }
                if (ResourceManager.RestoreLargeImages()) return;

                Logger.StartTimer("Initializing large images...");

                // Used only on a cache miss, like the small-image array; edits need a new stamp or
                // a reset cache to take effect.
                var icons = new Int32[]
                {
                    0, 1215, 1507, 1223, 1601, 1625, 1405, 1732, 1782, 538, 2141, 1526, 902, 1825, 910, 766,
                    508, 767, 1444, 1121, 1122, 759, 915, 510, 1780, 950, 905, 1050, 511, 1204, 1237, 1203,
                    500, 1731, 501, 758, 903, 755, 768, 719, 505, 833, 1404, 804, 921, 512, 1512, 1495,
                    1536, 1537, 503, 550, 504, 539, 834, 952, 717, 951, 1600, 900, 914, 953, 1053, 1539,
                    2119, 1207, 837, 928, 929, 933, 934, 935, 937, 936, 842, 1633, 502, 549, 1538, 1216,
                    1479, 1894, 724, 845, 846, 2016, 708, 710, 712, 1646, 848, 560
                };

                // Loaded at 32 pixels to match the size the large list was created with.
                GlobalResources.AddGlbResImages(_LargeImageList, icons, ImageSize.Image32);

                Logger.StopTimer("Initializing large images...");

                ResourceManager.SaveLargeImages();
            }
        }

        #endregion
    }
}

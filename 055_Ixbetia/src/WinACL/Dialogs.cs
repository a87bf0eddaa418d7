/*
 * Wraps the Windows Forms common dialogs (open, save, folder, color, font, page setup, print) and
 * a few shell tools behind one reusable object that carries settings into each dialog and results
 * back out. Each Show method resets its lazily created dialog, applies a flags value, copies the
 * stored fields in, shows it, and copies the chosen values back into the same fields, so later
 * calls begin from the last result. Setting DialogResult also clears the title, description and
 * images, so callers must set those again before every show. Reset and ResetCommonDialogs bring
 * the object back to the state the constructor leaves.
 */
namespace Ixbetia.WinACL
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Windows.Forms;
    using Ixbetia.WinAGL;
    using Ixbetia.WinAPI;

    /// <summary>
    /// Keeps the debugger from stepping into these members.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    public class Dialogs : IDialogs
    {
        #region - Private Members - 

        // All
        private string _Title;
        /// <summary>
        /// Used only by the folder browser, while _Title is used by the open and save dialogs; both
        /// are cleared whenever a result is stored.
        /// </summary>
        private string _Description;
        /// <summary>
        /// Single pending handler, which AcquireCallback hands over once and then clears.
        /// </summary>
        private DialogActionEventHandler _Callback;
        /// <summary>
        /// Passed to the file dialogs as-is and read back afterwards, so it keeps whatever the
        /// dialog ended with.
        /// </summary>
        private string _Filter;
        private int _FilterIndex;
        private string _InitialDir;
        private string _DefaultExt;
        /// <summary>
        /// Shared by the file dialogs and the folder browser, which writes its selected path here.
        /// </summary>
        private string _Filename;
        /// <summary>
        /// Starts as an empty array and is set back to one on reset, so readers of Filenames get an
        /// array and not null after construction.
        /// </summary>
        private string[] _Filenames = new string[0];
        private DialogResult _DlgResult;
        /// <summary>
        /// Set by Abort and cleared only by Reset; no Show method reads it.
        /// </summary>
        private bool _Abort;

        // Font
        private int _MinSize;
        private int _MaxSize;

        // Color
        private Color _Color;
        private Font _Font;

        // Icon
        private Icon _Icon;

        // Image
        private Image _Image;
        private Image _Banner;

        // Printing 
        private PrintDocument _PrintDocument;
        private PrinterSettings _PrinterSettings;
        private PageSettings _PageSettings;
        private Margins _MinMargins;

        // Common dialog controls
        private OpenFileDialog _OpenDlg;
        private SaveFileDialog _SaveDlg;
        private ColorDialog _ColorDlg;
        private FontDialog _FontDlg;
        private FolderBrowserDialog _BrowseDlg;
        private PageSetupDialog _PageSetupDlg;
        private PrintDialog _PrintDlg;

        #endregion

        public Dialogs()
        {
            // Puts every field in its default state: result Cancel, empty strings, black color,
            // sizes 0, and no dialog instances.
            Reset();
        }

        #region Static 

        /// <summary>
        /// Returns true only when an existing executable path is found and started; any exception,
        /// such as a registry access failure, yields false.
        /// </summary>
        public static bool ShowSystemInfo()
        {
            try
            {
                var systemInfoPath = string.Empty;

                object reg_sys_info = null;

                var key = Microsoft.Win32.Registry.LocalMachine;
                if (key != null)
                {
                    // First lookup: the value read here is treated as the full path to the
                    // executable.
                    key = key.OpenSubKey(@"Software\Microsoft\Shared Tools\MSInfo");
                    if (key != null)
                    {
                        reg_sys_info = key.GetValue("Path");
                    }
                    if (reg_sys_info == null)
                    {
                        // Fallback lookup: this value is treated as a folder, and the executable
                        // name is joined onto it.
                        key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Shared Tools Location");
                        if (key != null)
                        {
                            reg_sys_info = key.GetValue("MSInfo");
                            if (reg_sys_info != null)
                                systemInfoPath = Path.Combine(reg_sys_info.ToString(), "MSInfo32.exe");
                        }
                    }
                    else
                    {
                        systemInfoPath = reg_sys_info.ToString();
                    }
                    key.Close();
                }

                // An empty path fails this check, so nothing is started when neither registry
                // value was found.
                if (File.Exists(systemInfoPath))
                {
                    var pi = new System.Diagnostics.ProcessStartInfo(systemInfoPath) { WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal };
                    System.Diagnostics.Process.Start(pi);
                    return true;
                }
            }
            catch
            {
                // ignored
            }
            return false;
        }

        public bool ShowOpenWith()
        {
            return ShowOpenWith(_Filename);
        }
        /// <summary>
        /// Runs the shell's "Open with" chooser on the file; it returns true whenever no exception
        /// is thrown, including when the file does not exist and nothing is started.
        /// </summary>
        public static bool ShowOpenWith(string filename)
        {
            try
            {
                if (File.Exists(filename))
                {
                    // The file name is placed unquoted after the entry point in the argument
                    // string.
                    var pi = new System.Diagnostics.ProcessStartInfo("rundll32.exe",
                        $@"shell32.dll, OpenAs_RunDLL {filename}") { WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal };
                    System.Diagnostics.Process.Start(pi);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Opens the date and time control panel applet; the number after the double comma selects
        /// the tab, 1 here against 0 in ShowSetDateTime.
        /// </summary>
        public static bool ShowSetTimeZone()
        {
            try
            {
                var si = new System.Diagnostics.ProcessStartInfo("rundll32.exe",
                    @"shell32.dll,Control_RunDLL timedate.cpl,,1") { WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal };
                System.Diagnostics.Process.Start(si);
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static bool ShowSetDateTime()
        {
            try
            {
                var si = new System.Diagnostics.ProcessStartInfo("rundll32.exe",
                    @"shell32.dll,Control_RunDLL timedate.cpl,,0") { WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal };
                System.Diagnostics.Process.Start(si);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Passes null, which ShowSearch(string) replaces with the Windows folder.
        /// </summary>
        public static bool ShowSearch()
        {
            return ShowSearch(null);
        }
        public static bool ShowSearch(string path)
        {
            try
            {
                // Null, empty and whitespace-only paths are all treated as missing; for example "
                // " trims to "" and falls back to the Windows folder.
                if (string.IsNullOrEmpty((path ?? "").Trim()))
                {
                    path = WinGlobals.GetWindowsFolder();
                }
                // Uses the shell "find" verb on the folder with the active window as owner;
                // success here means only that no exception was thrown.
                WinDeclarations.ShellExecute(WinDeclarations.GetActiveWindow(), "find",
                    path, null, null, 1);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region PageSetup Dialog 

        /// <summary>
        /// Created on first access and set to null by ResetCommonDialogs, so the next access after
        /// a reset builds a fresh dialog.
        /// </summary>
        protected internal PageSetupDialog PageSetupDialog => _PageSetupDlg ?? (_PageSetupDlg = new PageSetupDialog());

        public DialogResult ShowPageSetup()
        {
            return ShowPageSetup(PageSetupDialogFlags.Default);
        }

        /// <summary>
        /// When flags is None the dialog keeps the defaults restored by Reset; otherwise every
        /// listed option is set, so an option whose flag is missing is turned off, not left at its
        /// default.
        /// </summary>
        public DialogResult ShowPageSetup(PageSetupDialogFlags flags)
        {
            PageSetupDialog.Reset();
            if (flags != PageSetupDialogFlags.None)
            {
                PageSetupDialog.AllowMargins = flags.HasFlag(PageSetupDialogFlags.AllowMargins);
                PageSetupDialog.AllowOrientation = flags.HasFlag(PageSetupDialogFlags.AllowOrientation);
                PageSetupDialog.AllowPaper = flags.HasFlag(PageSetupDialogFlags.AllowPaper);
                PageSetupDialog.AllowPrinter = flags.HasFlag(PageSetupDialogFlags.AllowPrinter);
                PageSetupDialog.EnableMetric = flags.HasFlag(PageSetupDialogFlags.EnableMetric);
                PageSetupDialog.ShowHelp = flags.HasFlag(PageSetupDialogFlags.ShowHelp);
                PageSetupDialog.ShowNetwork = flags.HasFlag(PageSetupDialogFlags.ShowNetwork);
            }
            // PageSettings creates a default object if none is held, so the dialog always receives
            // one and edits it in place.
            PageSetupDialog.PageSettings = PageSettings;
            DialogResult = PageSetupDialog.ShowDialog();
            // Reads back the document, printer settings and minimum margins so the public print
            // properties reflect what the dialog used, even when the user cancelled.
            _PrintDocument = PageSetupDialog.Document;
            _PrinterSettings = PageSetupDialog.PrinterSettings;
            _MinMargins = PageSetupDialog.MinMargins;
            return DialogResult;
        }

        #endregion

        #region PrintDialog

        protected internal PrintDialog PrintDialog => _PrintDlg ?? (_PrintDlg = new PrintDialog());

        public DialogResult ShowSelectPrinter()
        {
            return ShowSelectPrinter(PrintDialogFlags.Default);
        }

        /// <summary>
        /// Same flag rule as the page setup: None keeps defaults, any other value sets every option
        /// explicitly.
        /// </summary>
        public DialogResult ShowSelectPrinter(PrintDialogFlags flags)
        {
            PrintDialog.Reset();
            if (flags != PrintDialogFlags.None)
            {
                PrintDialog.AllowCurrentPage = flags.HasFlag(PrintDialogFlags.AllowCurrentPage);
                PrintDialog.AllowPrintToFile = flags.HasFlag(PrintDialogFlags.AllowPrintToFile);
                PrintDialog.AllowSelection = flags.HasFlag(PrintDialogFlags.AllowSelection);
                PrintDialog.AllowSomePages = flags.HasFlag(PrintDialogFlags.AllowSomePages);
                PrintDialog.PrintToFile = flags.HasFlag(PrintDialogFlags.PrintToFile);
                PrintDialog.ShowNetwork = flags.HasFlag(PrintDialogFlags.ShowNetwork);
                PrintDialog.ShowHelp = flags.HasFlag(PrintDialogFlags.ShowHelp);
                PrintDialog.UseEXDialog = flags.HasFlag(PrintDialogFlags.UseEXDialog);
            }
            DialogResult = PrintDialog.ShowDialog();
            // Unlike page setup, the print dialog is given no document or settings before showing;
            // the values read back are whatever the freshly reset dialog holds.
            _PrintDocument = PrintDialog.Document;
            _PrinterSettings = PrintDialog.PrinterSettings;
            return DialogResult;
        }

        #endregion

        #region FontDialog 

        protected internal FontDialog FontDialog => _FontDlg ?? (_FontDlg = new FontDialog());

        public DialogResult ShowSelectFont()
        {
            return ShowSelectFont(FontDialogFlags.Default);
        }

        /// <summary>
        /// MinSize and MaxSize are applied after the flags; after a reset both are 0, which leaves
        /// the dialog without a size limit.
        /// </summary>
        public DialogResult ShowSelectFont(FontDialogFlags flags)
        {
            FontDialog.Reset();
            if (flags != FontDialogFlags.None)
            {
                FontDialog.AllowScriptChange = flags.HasFlag(FontDialogFlags.AllowScriptChange);
                FontDialog.AllowSimulations = flags.HasFlag(FontDialogFlags.AllowSimulations);
                FontDialog.AllowVectorFonts = flags.HasFlag(FontDialogFlags.AllowVectorFonts);
                FontDialog.AllowVerticalFonts = flags.HasFlag(FontDialogFlags.AllowVerticalFonts);
                FontDialog.FixedPitchOnly = flags.HasFlag(FontDialogFlags.FixedPitchOnly);
                FontDialog.FontMustExist = flags.HasFlag(FontDialogFlags.FontMustExist);
                FontDialog.ScriptsOnly = flags.HasFlag(FontDialogFlags.ScriptsOnly);
                FontDialog.ShowApply = flags.HasFlag(FontDialogFlags.ShowApply);
                FontDialog.ShowColor = flags.HasFlag(FontDialogFlags.ShowColor);
                FontDialog.ShowEffects = flags.HasFlag(FontDialogFlags.ShowEffects);
                FontDialog.ShowHelp = flags.HasFlag(FontDialogFlags.ShowHelp);
            }
            FontDialog.MinSize = _MinSize;
            FontDialog.MaxSize = _MaxSize;
            DialogResult = FontDialog.ShowDialog();
            // Both font and color are copied back, so Color also changes through this dialog, not
            // only through ShowSelectColor.
            _Font = FontDialog.Font;
            _Color = FontDialog.Color;
            return DialogResult;
        }

        #endregion

        #region ColorDialog 

        protected internal ColorDialog ColorDialog => _ColorDlg ?? (_ColorDlg = new ColorDialog());

        /// <summary>
        /// The default here is AllowFullOpen alone, so the other color options are switched off
        /// rather than left at their defaults.
        /// </summary>
        public DialogResult ShowSelectColor()
        {
            return ShowSelectColor(ColorDialogFlags.AllowFullOpen);
        }

        public DialogResult ShowSelectColor(ColorDialogFlags flags)
        {
            ColorDialog.Reset();
            if (flags != ColorDialogFlags.None)
            {
                ColorDialog.AllowFullOpen = flags.HasFlag(ColorDialogFlags.AllowFullOpen);
                ColorDialog.AnyColor = flags.HasFlag(ColorDialogFlags.AnyColor);
                ColorDialog.FullOpen = flags.HasFlag(ColorDialogFlags.FullOpen);
                ColorDialog.SolidColorOnly = flags.HasFlag(ColorDialogFlags.SolidColorOnly);
                ColorDialog.ShowHelp = flags.HasFlag(ColorDialogFlags.ShowHelp);
            }
            DialogResult = ColorDialog.ShowDialog();
            // The color is copied back whatever the result, so a cancelled dialog still overwrites
            // the stored color with the dialog's value.
            _Color = ColorDialog.Color;
            return DialogResult;
        }

        #endregion

        #region FolderBrowserDialog 

        protected internal FolderBrowserDialog FolderBrowserDialog => _BrowseDlg ?? (_BrowseDlg = new FolderBrowserDialog());

        #endregion

        #region SaveDialog 

        /// <summary>
        /// Despite its name this is the save dialog used by ShowSaveFile.
        /// </summary>
        protected internal SaveFileDialog OpenSaveDialog => _SaveDlg ?? (_SaveDlg = new SaveFileDialog());

        #endregion

        #region OpenDialog 

        protected internal OpenFileDialog OpenFileDialog => _OpenDlg ?? (_OpenDlg = new OpenFileDialog());

        #endregion

        #region Show Dialogs 

        public DialogResult ShowFolderBrowser(Environment.SpecialFolder rootFolder = Environment.SpecialFolder.Desktop)
        {
            return ShowFolderBrowser(rootFolder, FolderBrowserDialogFlags.None);
        }

        public DialogResult ShowFolderBrowser(FolderBrowserDialogFlags flags)
        {
            return ShowFolderBrowser(Environment.SpecialFolder.Desktop, flags);
        }

        /// <summary>
        /// Only the new-folder button is driven by flags, and only when flags is not None.
        /// </summary>
        public DialogResult ShowFolderBrowser(Environment.SpecialFolder rootFolder, FolderBrowserDialogFlags flags)
        {
            FolderBrowserDialog.Reset();
            if (flags != FolderBrowserDialogFlags.None)
            {
                FolderBrowserDialog.ShowNewFolderButton = flags.HasFlag(FolderBrowserDialogFlags.ShowNewFolderButton);
            }
            FolderBrowserDialog.RootFolder = rootFolder;
            // Because storing a result clears _Description, a description must be set again before
            // each call to appear.
            FolderBrowserDialog.Description = _Description;
            DialogResult = FolderBrowserDialog.ShowDialog();
            // The selected folder goes into _Filename, so Filename holds a folder path after this
            // call.
            _Filename = FolderBrowserDialog.SelectedPath;
            return DialogResult;
        }

        public DialogResult ShowSaveFile()
        {
            return ShowSaveFile(null, FileDialogFlags.DefaultSaveFile);
        }
        public DialogResult ShowSaveFile(FileDialogFlags flags)
        {
            return ShowSaveFile(null, flags);
        }
        public DialogResult ShowSaveFile(DialogExt dialogExt)
        {
            return ShowSaveFile(dialogExt, FileDialogFlags.DefaultSaveFile);
        }
        /// <summary>
        /// Settings are pushed into the dialog, the dialog is shown, and filter, index and names
        /// are pulled back, so a second call starts in the state the first one ended in.
        /// </summary>
        public DialogResult ShowSaveFile(DialogExt dialogExt, FileDialogFlags flags)
        {
            OpenSaveDialog.Reset();
            if (flags != FileDialogFlags.None)
            {
                // AutoUpgradeEnabled is forced off whenever a DialogExt is passed, regardless of
                // the flag; for example DefaultSaveFile with a DialogExt yields false.
                OpenSaveDialog.AutoUpgradeEnabled = (dialogExt == null) && flags.HasFlag(FileDialogFlags.AutoUpgradeEnabled);
                OpenSaveDialog.AddExtension = flags.HasFlag(FileDialogFlags.AddExtension);
                OpenSaveDialog.CheckFileExists = flags.HasFlag(FileDialogFlags.CheckFileExists);
                OpenSaveDialog.CheckPathExists = flags.HasFlag(FileDialogFlags.CheckPathExists);
                OpenSaveDialog.DereferenceLinks = flags.HasFlag(FileDialogFlags.DereferenceLinks);
                OpenSaveDialog.RestoreDirectory = flags.HasFlag(FileDialogFlags.RestoreDirectory);
                OpenSaveDialog.ShowHelp = flags.HasFlag(FileDialogFlags.ShowHelp);
                OpenSaveDialog.SupportMultiDottedExtensions = flags.HasFlag(FileDialogFlags.SupportMultiDottedExtensions);
                OpenSaveDialog.OverwritePrompt = flags.HasFlag(FileDialogFlags.OverwritePrompt);
                OpenSaveDialog.CreatePrompt = flags.HasFlag(FileDialogFlags.CreatePrompt);
            }
            // _Title is applied here but cleared when DialogResult is assigned below, so each call
            // needs the title set again.
            OpenSaveDialog.Title = _Title;
            OpenSaveDialog.Filter = _Filter;
            OpenSaveDialog.FilterIndex = _FilterIndex;
            OpenSaveDialog.DefaultExt = _DefaultExt;
            OpenSaveDialog.InitialDirectory = _InitialDir;
            OpenSaveDialog.FileName = _Filename;
            // With a DialogExt the dialog is shown through it, owned by the active form; without
            // one the standard ShowDialog is used.
            DialogResult = dialogExt?.ShowDialog(OpenSaveDialog, Form.ActiveForm) ?? OpenSaveDialog.ShowDialog();
            _FilterIndex = OpenSaveDialog.FilterIndex;
            _Filter = OpenSaveDialog.Filter;
            _Filename = OpenSaveDialog.FileName;
            // FileNames is read back even for a save dialog, so Filenames and Filename stay
            // consistent after either dialog.
            _Filenames = OpenSaveDialog.FileNames;
            return DialogResult;
        }

        public DialogResult ShowOpenFile()
        {
            return ShowOpenFile(null, FileDialogFlags.DefaultOpenFile);
        }
        public DialogResult ShowOpenFile(FileDialogFlags flags)
        {
            return ShowOpenFile(null, flags);
        }
        public DialogResult ShowOpenFile(DialogExt dialogExt)
        {
            return ShowOpenFile(dialogExt, FileDialogFlags.DefaultOpenFile);
        }
        /// <summary>
        /// Mirrors ShowSaveFile but adds the multiselect and read-only options and omits the
        /// overwrite and create prompts.
        /// </summary>
        public DialogResult ShowOpenFile(DialogExt dialogExt, FileDialogFlags flags)
        {
            OpenFileDialog.Reset();
            if (flags != FileDialogFlags.None)
            {
                OpenFileDialog.AutoUpgradeEnabled = (dialogExt == null) && flags.HasFlag(FileDialogFlags.AutoUpgradeEnabled);
                OpenFileDialog.AddExtension = flags.HasFlag(FileDialogFlags.AddExtension);
                OpenFileDialog.CheckFileExists = flags.HasFlag(FileDialogFlags.CheckFileExists);
                OpenFileDialog.CheckPathExists = flags.HasFlag(FileDialogFlags.CheckPathExists);
                OpenFileDialog.DereferenceLinks = flags.HasFlag(FileDialogFlags.DereferenceLinks);
                // Only with MultiSelect set can Filenames end up with more than one entry.
                OpenFileDialog.Multiselect = flags.HasFlag(FileDialogFlags.MultiSelect);
                OpenFileDialog.ReadOnlyChecked = flags.HasFlag(FileDialogFlags.ReadOnlyChecked);
                OpenFileDialog.RestoreDirectory = flags.HasFlag(FileDialogFlags.RestoreDirectory);
                OpenFileDialog.ShowHelp = flags.HasFlag(FileDialogFlags.ShowHelp);
                OpenFileDialog.ShowReadOnly = flags.HasFlag(FileDialogFlags.ShowReadOnly);
            }
            OpenFileDialog.Title = _Title;
            OpenFileDialog.Filter = _Filter;
            OpenFileDialog.FilterIndex = _FilterIndex;
            OpenFileDialog.DefaultExt = _DefaultExt;
            OpenFileDialog.InitialDirectory = _InitialDir;
            OpenFileDialog.FileName = _Filename;
            // As with the save dialog, assigning DialogResult clears title, description and images
            // before the values below are read back.
            DialogResult = dialogExt?.ShowDialog(OpenFileDialog, Form.ActiveForm) ?? OpenFileDialog.ShowDialog();
            _FilterIndex = OpenFileDialog.FilterIndex;
            _Filter = OpenFileDialog.Filter;
            _Filename = OpenFileDialog.FileName;
            _Filenames = OpenFileDialog.FileNames;
            return DialogResult;
        }

        #endregion

        #region Public Properties 

        /// <summary>
        /// Created on first read if nothing is held, so these print properties never return null
        /// but may return an object no dialog has touched.
        /// </summary>
        public Margins MinMargins => _MinMargins ?? (_MinMargins = new Margins());
        public PageSettings PageSettings => _PageSettings ?? (_PageSettings = new PageSettings());
        public PrinterSettings PrinterSettings => _PrinterSettings ?? (_PrinterSettings = new PrinterSettings());
        public PrintDocument PrintDocument => _PrintDocument ?? (_PrintDocument = new PrintDocument());
        /// <summary>
        /// Falls back to an 8-point font when no font has been chosen since the last reset.
        /// </summary>
        public Font Font => _Font ?? (_Font = new Font("Microsoft Sans Serif", 8f));
        public Color Color => _Color;
        public string[] Filenames => _Filenames;
        public int MaxSize { get { return _MaxSize; } set { _MaxSize = value; } }
        public int MinSize { get { return _MinSize; } set { _MinSize = value; } }
        public int FilterIndex { get { return _FilterIndex; } set { _FilterIndex = value; } }
        public string DefaultExt { get { return _DefaultExt; } set { _DefaultExt = value; } }
        public string Filter { get { return _Filter; } set { _Filter = value; } }
        public string InitialDir { get { return _InitialDir; } set { _InitialDir = value; } }
        public string Filename { get { return _Filename; } set { _Filename = value; } }
        public string Title { get { return _Title; } set { _Title = value; } }
        public string Description { get { return _Description; } set { _Description = value; } }
        public Icon Icon { get { return _Icon; } set { _Icon = value; } }
        public Image Image { get { return _Image; } set { _Image = value; } }
        public Image Banner { get { return _Banner; } set { _Banner = value; } }
        /// <summary>
        /// Routes the interface setter through the class property, so setting the result via
        /// IDialogs clears the same fields.
        /// </summary>
        DialogResult IDialogs.DialogResult { get { return DialogResult; } set { DialogResult = value; } }
        /// <summary>
        /// The setter is not a plain store: it also runs ResetInfo, which is why every Show method
        /// clears the title, description and images.
        /// </summary>
        public DialogResult DialogResult { get { return _DlgResult; } protected internal set { _DlgResult = value; ResetInfo(); } }
        public bool HasCallback => _Callback != null;
        public DialogActionEventHandler Callback { get { return _Callback; } set { _Callback = value; } }
        /// <summary>
        /// Returns the handler and clears it in one step, so a callback is handed out once and
        /// HasCallback is false afterwards.
        /// </summary>
        public DialogActionEventHandler AcquireCallback()
        {
            var callback = _Callback;
            _Callback = null;
            return callback;
        }
        /// <summary>
        /// True for every result except OK, including the Cancel set by Reset before any dialog has
        /// been shown.
        /// </summary>
        public bool Canceled => _DlgResult != DialogResult.OK;
        /// <summary>
        /// Sets the flag and then processes pending window messages so queued UI events run before
        /// the caller continues.
        /// </summary>
        public void Abort()
        {
            _Abort = true;
            Application.DoEvents();
        }
        public bool Aborted => _Abort;
        void IDialogs.ResetInfo()
        {
            ResetInfo();
        }
        /// <summary>
        /// Clears only descriptive display fields; file, color, font and print state survive and
        /// carry into the next dialog.
        /// </summary>
        protected internal void ResetInfo()
        {
            _Title = string.Empty;
            _Description = string.Empty;
            _Icon = null;
            _Image = null;
            _Banner = null;
        }
        /// <summary>
        /// Full reset: abort flag, callback, result, display fields, and every dialog and its
        /// stored values.
        /// </summary>
        public void Reset()
        {
            _Abort = false;
            _Callback = null;
            _DlgResult = DialogResult.Cancel;
            ResetInfo();
            ResetCommonDialogs();
        }
        /// <summary>
        /// Drops the dialog references so each is rebuilt on next use, and returns file, filter,
        /// color, font, print and size fields to their defaults; title, description and the
        /// callback are left untouched.
        /// </summary>
        public void ResetCommonDialogs()
        {
            _OpenDlg = null;
            _SaveDlg = null;
            _ColorDlg = null;
            _FontDlg = null;
            _BrowseDlg = null;
            _PageSetupDlg = null;
            _PrintDlg = null;
            _Filename = string.Empty;
            _Filenames = new string[0];
            _FilterIndex = 0;
            _DefaultExt = string.Empty;
            _Filter = string.Empty;
            // Black is the stored color after a reset, so Color reads black until a color or font
            // dialog returns a value.
            _Color = Color.Black;
            _Font = null;
            _PrintDocument = null;
            _PrinterSettings = null;
            _PageSettings = null;
            _MinMargins = null;
            _MinSize = 0;
            _MaxSize = 0;
        }

        #endregion
    }
}

/*
 * Gives scripts named values for logging levels, dialog results, mail options, registry hives and
 * value kinds, special folders, common dialog options and FTP modes. The enums marked [Flags] are
 * bit sets that scripts combine with bitwise OR, and a few members are ready-made combinations of
 * the others.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Vba
{
    // Script-visible counterparts of the internal enums. The Vba classes cast them by value to and
    // from their counterparts, so each keeps the same numbers.

    /// <summary>
    ///  Logging levels (ObteTo.Gdm.Base.LoggingLevel).
    /// </summary>
    [Flags]
    public enum VbaLoggingLevel
    {
        None = 0,
        Critical = 1,
        Error = 2,
        Warning = 4,
        Information = 8,
        Verbose = 16,
        Primary = 32,
        Status = 64,
        /// <summary>
        /// All is 1+2+4+8+16 = 31, so it covers Critical through Verbose but leaves out Primary
        /// (32) and Status (64); a level that needs them must OR them in, for example All | Status
        /// = 95.
        /// </summary>
        All = 31
    }

    /// <summary>
    ///  Dialog results (System.Windows.Forms.DialogResult).
    /// </summary>
    public enum VbaDialogResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Abort = 3,
        Retry = 4,
        Ignore = 5,
        Yes = 6,
        No = 7
    }

    /// <summary>
    ///  Mail priorities (System.Net.Mail.MailPriority).
    /// </summary>
    public enum VbaMailPriority
    {
        Normal = 0,
        Low = 1,
        High = 2
    }

    /// <summary>
    ///  Delivery notifications (System.Net.Mail.DeliveryNotificationOptions).
    /// </summary>
    [Flags]
    public enum VbaDeliveryNotificationOptions
    {
        None = 0,
        OnSuccess = 1,
        OnFailure = 2,
        Delay = 4,
        /// <summary>
        /// Never is a bit of its own rather than zero, so None and Never stay distinct values.
        /// </summary>
        Never = 0x08000000
    }

    /// <summary>
    ///  Registry hives (Microsoft.Win32.RegistryHive).
    /// </summary>
    public enum VbaRegistryHive
    {
        /// <summary>
        /// These numbers exceed int.MaxValue, so unchecked is needed to store them in the enum's
        /// int type, where they become negative.
        /// </summary>
        ClassesRoot = unchecked((int)0x80000000),
        CurrentUser = unchecked((int)0x80000001),
        LocalMachine = unchecked((int)0x80000002),
        Users = unchecked((int)0x80000003),
        PerformanceData = unchecked((int)0x80000004),
        CurrentConfig = unchecked((int)0x80000005)
    }

    /// <summary>
    ///  Registry value kinds (Microsoft.Win32.RegistryValueKind).
    /// </summary>
    public enum VbaRegistryValueKind
    {
        /// <summary>
        /// None is -1 and the numbers 5, 6 and 8 to 10 are unnamed, so casting one of those gaps
        /// yields a value with no name.
        /// </summary>
        None = -1,
        Unknown = 0,
        String = 1,
        ExpandString = 2,
        Binary = 3,
        DWord = 4,
        MultiString = 7,
        QWord = 11
    }

    /// <summary>
    ///  Special folders (System.Environment.SpecialFolder).
    /// </summary>
    public enum VbaSpecialFolder
    {
        Desktop = 0,
        Programs = 2,
        Personal = 5,
        /// <summary>
        /// MyDocuments shares 5 with Personal, so a value of 5 matches both names, and converting
        /// it to text gives just one of them.
        /// </summary>
        MyDocuments = 5,
        Favorites = 6,
        Startup = 7,
        Recent = 8,
        SendTo = 9,
        StartMenu = 11,
        MyMusic = 13,
        MyVideos = 14,
        DesktopDirectory = 16,
        MyComputer = 17,
        Fonts = 20,
        Templates = 21,
        ApplicationData = 26,
        LocalApplicationData = 28,
        InternetCache = 32,
        Cookies = 33,
        History = 34,
        CommonApplicationData = 35,
        Windows = 36,
        System = 37,
        ProgramFiles = 38,
        MyPictures = 39,
        UserProfile = 40,
        CommonProgramFiles = 43,
        CommonDocuments = 46,
        /// <summary>
        /// Members are matched by number, not by position, so this one may stand last although its
        /// value is smaller.
        /// </summary>
        CommonDesktopDirectory = 25
    }

    /// <summary>
    ///  File dialog options (Ixbetia.WinACL.FileDialogFlags).
    /// </summary>
    [Flags]
    public enum VbaFileDialogFlags
    {
        None = 0,
        AddExtension = 0x1,
        AutoUpgradeEnabled = 0x2,
        CheckFileExists = 0x4,
        CheckPathExists = 0x8,
        CreatePrompt = 0x10,
        DereferenceLinks = 0x20,
        MultiSelect = 0x40,
        OverwritePrompt = 0x80,
        ReadOnlyChecked = 0x100,
        RestoreDirectory = 0x200,
        ShowHelp = 0x400,
        ShowReadOnly = 0x800,
        SupportMultiDottedExtensions = 0x1000,
        /// <summary>
        /// DefaultOpenFile is 0x1|0x2|0x4|0x8|0x20 = 0x2F; DefaultSaveFile is 0x1|0x2|0x8|0x20|0x80
        /// = 0xAB. The save set drops CheckFileExists and adds OverwritePrompt.
        /// </summary>
        DefaultOpenFile = AddExtension | AutoUpgradeEnabled | CheckFileExists | CheckPathExists | DereferenceLinks,
        DefaultSaveFile = AddExtension | AutoUpgradeEnabled | CheckPathExists | DereferenceLinks | OverwritePrompt
    }

    /// <summary>
    ///  Folder browser options (Ixbetia.WinACL.FolderBrowserDialogFlags).
    /// </summary>
    [Flags]
    public enum VbaFolderBrowserDialogFlags
    {
        None = 0,
        ShowNewFolderButton = 0x1,
        ReturnOnlyFSDirs = 0x2
    }

    /// <summary>
    ///  Colour dialog options (Ixbetia.WinACL.ColorDialogFlags).
    /// </summary>
    [Flags]
    public enum VbaColorDialogFlags
    {
        None = 0,
        AllowFullOpen = 0x1,
        AnyColor = 0x2,
        FullOpen = 0x4,
        SolidColorOnly = 0x8,
        ShowHelp = 0x10
    }

    /// <summary>
    ///  Font dialog options (Ixbetia.WinACL.FontDialogFlags).
    /// </summary>
    [Flags]
    public enum VbaFontDialogFlags
    {
        None = 0,
        AllowScriptChange = 0x1,
        AllowSimulations = 0x2,
        AllowVectorFonts = 0x4,
        AllowVerticalFonts = 0x8,
        FixedPitchOnly = 0x10,
        FontMustExist = 0x20,
        ScriptsOnly = 0x40,
        ShowApply = 0x80,
        ShowColor = 0x100,
        ShowEffects = 0x200,
        ShowHelp = 0x400,
        /// <summary>
        /// Default is 0x1|0x2|0x4|0x8|0x200 = 0x20F: every Allow option plus ShowEffects.
        /// </summary>
        Default = AllowScriptChange | AllowSimulations | AllowVectorFonts | AllowVerticalFonts | ShowEffects
    }

    /// <summary>
    ///  FTP transfer modes.
    /// </summary>
    public enum VbaFtpTransferMode
    {
        /// <summary>
        /// Stream is the only mode here, so zero is the only value a script can pass by name.
        /// </summary>
        Stream = 0
    }

    /// <summary>
    ///  FTP representation types.
    /// </summary>
    public enum VbaFtpRepresentationType
    {
        /// <summary>
        /// VbaFtpClient casts this value straight to the FTP library's RepresentationType before
        /// each transfer, so the zero here must name the same type in that library.
        /// </summary>
        Ascii = 0
    }
}

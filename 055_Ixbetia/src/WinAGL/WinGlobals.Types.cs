using System;
using System.Runtime.InteropServices;

namespace Ixbetia.WinAGL
{
	// Option and style enumerations taken by the WinGlobals helpers.

	/// <summary>
	/// PlaySound flags (SND_*).
	/// </summary>
	[Flags]
	public enum PlaySoundFlags
	{
		Sync = 0x0000,
		Async = 0x0001,
		NoDefault = 0x0002,
		Memory = 0x0004,
		Loop = 0x0008,
		NoStop = 0x0010,
		Purge = 0x0040,
		NoWait = 0x2000,
		Alias = 0x10000,
		Filename = 0x20000,
		Resource = 0x40004,
	}

	/// <summary>
	/// Name formats of GetUserNameEx (EXTENDED_NAME_FORMAT).
	/// </summary>
	public enum ExtendedNameFormat
	{
		NameUnknown = 0,
		NameFullyQualifiedDN = 1,
		NameSamCompatible = 2,
		NameDisplay = 3,
		NameUniqueId = 6,
		NameCanonical = 7,
		NameUserPrincipal = 8,
		NameCanonicalEx = 9,
		NameServicePrincipal = 10,
		NameDnsDomain = 12,
	}

	/// <summary>
	/// SHFileOperation flags (FOF_*).
	/// </summary>
	[Flags]
	[CLSCompliant(false)]
	public enum FileOperations : ushort
	{
		None = 0,
		MultiDestFiles = 0x0001,
		ConfirmMouse = 0x0002,
		Silent = 0x0004,
		RenameOnCollision = 0x0008,
		NoConfirmation = 0x0010,
		WantMappingHandle = 0x0020,
		AllowUndo = 0x0040,
		FilesOnly = 0x0080,
		SimpleProgress = 0x0100,
		NoConfirmMkDir = 0x0200,
		NoErrorUI = 0x0400,
		NoCopySecurityAttribs = 0x0800,
		NoRecursion = 0x1000,
		NoConnectedElements = 0x2000,
		WantNukeWarning = 0x4000,
	}

	public enum PictureFormat
	{
		BMP,
		GIF,
		JPEG,
		PNG,
		TIFF,
		EMF,
		WMF,
		ICO,
	}

	/// <summary>
	/// Progress bar states (PBST_*).
	/// </summary>
	public enum ProgressBarState
	{
		Normal = 1,
		Error = 2,
		Paused = 3,
	}

	public enum TreeViewStyle
	{
		AutoScroll,
		DimmedCheckbox,
		DoubleBuffer,
		ExclusionCheckbox,
		FadeInOutExpandos,
		GridLines,
		InfoTip,
		MultiSelect,
		NoEvenHeight,
		NoHScroll,
		RichToolTip,
		SingleExpand,
		TrackSelect,
		VistaStyle,
	}

	public enum ListViewStyle
	{
		AutoCheckList,
		AutoResize,
		AutoSizeColumns,
		BorderSelect,
		ColumnOverflow,
		ColumnSnapPoints,
		DoubleBuffer,
		FixColSelRect,
		FlatScrollBar,
		FullRowSelect,
		HeaderInAllViews,
		HideLabels,
		IconSpacing,
		InfoTip,
		JustifyColumns,
		LabelTip,
		OneClickActivate,
		SelectFirst,
		TextShort,
		TrackSelect,
		TwoClickActivate,
		VistaStyle,
		LVSTYLE_FULLROWSELECT = FullRowSelect,
	}

	public enum ListItemsState
	{
		SelectAll,
		DeselectAll,
		InvertSelection,
	}

	public enum TextBoxStyle
	{
		AutoCompleteEdit,
		CaptureTab,
		CueBannerActive,
		DisableAllShortcuts,
		DisableMoveUpDown,
		FilterMode,
		InitialUpperCase,
		LowerCase,
		Margins,
		Mask,
		NativeFont,
		NewLineReject,
		NoDropIcon,
		NoFormaWhenRO,
		NoPasteIcon,
		NoTmpSelect,
		NormalCase,
		Numbers,
		Numeric,
		ReadOnly,
		RichEdit40,
		TabStop,
		UpperCase,
		WantTabs,
		COMPREQD,
		// The two below combine as flags, above the values of the other styles.
		/// <summary>The whole text is selected when the box gets the focus.</summary>
		ES_EX_AUTOSELECT = 0x10000,
		/// <summary>The selection colours are given (see SetExtendedFlags).</summary>
		ES_EX_SELECTBACKCOLOR = 0x20000,
	}

	/// <summary>
	/// Shell auto-complete options (ACO_*).
	/// </summary>
	[Flags]
	public enum AUTOCOMPLETEOPTIONS
	{
		ACO_NONE = 0x0,
		ACO_AUTOSUGGEST = 0x1,
		ACO_AUTOAPPEND = 0x2,
		ACO_SEARCH = 0x4,
		ACO_FILTERPREFIXES = 0x8,
		ACO_USETAB = 0x10,
		ACO_UPDOWNKEYDROPSLIST = 0x20,
		ACO_RTLREADING = 0x40,
		ACO_WORD_FILTER = 0x80,
		ACO_NOPREFIXFILTERING = 0x100,
		ACO_DEFAULT = ACO_AUTOSUGGEST | ACO_AUTOAPPEND,
	}

	/// <summary>
	/// Shell auto-complete object (IAutoComplete2).
	/// </summary>
	[ComImport, Guid("EAC04BC0-3791-11D2-BB95-0060977B464C")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAutoComplete2
	{
		[PreserveSig]
		int Init(IntPtr hwndEdit, System.Runtime.InteropServices.ComTypes.IEnumString punkACL,
			[MarshalAs(UnmanagedType.LPWStr)] string pwszRegKeyPath, [MarshalAs(UnmanagedType.LPWStr)] string pwszQuickComplete);
		[PreserveSig]
		int Enable([MarshalAs(UnmanagedType.Bool)] bool fEnable);
		[PreserveSig]
		int SetOptions(AUTOCOMPLETEOPTIONS dwFlag);
		[PreserveSig]
		int GetOptions(out AUTOCOMPLETEOPTIONS pdwFlag);
	}

	/// <summary>
	/// Edit balloon tip icons (TTI_*).
	/// </summary>
	public enum BalloonTipIcon
	{
		None = 0,
		Info = 1,
		Warning = 2,
		Error = 3,
		InfoLarge = 4,
		WarningLarge = 5,
		ErrorLarge = 6,
	}

	/// <summary>
	/// Where CompactString puts the ellipsis: End and Start bits (both give Middle), Path keeps
	/// root and file name, Word keeps whole words.
	/// </summary>
	[Flags]
	public enum EllipsisFormat
	{
		None = 0,
		End = 1,
		Start = 2,
		Middle = End | Start,
		Path = 4,
		Word = 8,
	}

	[Flags]
	public enum ControlKind
	{
		None = 0,
		Label = 0x1,
		TextBox = 0x2,
		ComboBox = 0x4,
		ListBox = 0x8,
		Button = 0x10,
		CheckBox = 0x20,
		RadioButton = 0x40,
		RichTextBox = 0x80,
		CheckedListBox = 0x100,
		DateTimePicker = 0x200,
		LinkLabel = 0x400,
		ListView = 0x800,
		TreeView = 0x1000,
		MaskedTextBox = 0x2000,
		NumericUpDown = 0x4000,
		MonthCalendar = 0x8000,
		/// <summary>
		/// Every kind that takes the focus, i.e. all but Label.
		/// </summary>
		Focusable = All & ~Label,
		All = 0xFFFF,
	}

	/// <summary>
	/// WMI device classes; each name is the class name without its "Win32_" prefix.
	/// </summary>
	public enum WMIDevice
	{
		BaseBoard,
		BIOS,
		CDROMDrive,
		ComputerSystem,
		DesktopMonitor,
		DiskDrive,
		Keyboard,
		LogicalDisk,
		NetworkAdapter,
		NetworkAdapterConfiguration,
		OperatingSystem,
		PhysicalMemory,
		PointingDevice,
		Printer,
		Processor,
		SoundDevice,
		USBController,
		VideoController,
	}

	/// <summary>
	/// When an XmlRegistry writes its changes: on Flush/Save only, or by a timer.
	/// </summary>
	public enum FlushType
	{
		Manual,
		Automatic,
	}

	public static partial class WinGlobals
	{
		/// <summary>
		/// Combo box edit styles set by SetExtendedStyle; nested so that it does not clash with
		/// System.Windows.Forms.ComboBoxStyle.
		/// </summary>
		public enum ComboBoxStyle
		{
			AutoCompleteEdit,
			LowerCase,
			UpperCase,
			NormalCase,
		}
	}
}

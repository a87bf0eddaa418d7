using System;

namespace Ixbetia.WinACL
{
	/// <summary>
	/// Task dialog buttons: the common buttons (TDCBF_*) and the custom buttons that TaskDialog
	/// adds by id; the combinations are shorthands.
	/// </summary>
	[Flags]
	public enum TaskDialogButton
	{
		None = 0,
		OK = 0x1,
		Yes = 0x2,
		No = 0x4,
		Cancel = 0x8,
		Retry = 0x10,
		Close = 0x20,
		Apply = 0x40,
		Skip = 0x80,
		SkipAll = 0x100,
		SkipAlways = 0x200,
		IgnoreAll = 0x400,
		IgnoreAlways = 0x800,
		Continue = 0x1000,
		Save = 0x2000,
		SaveAll = 0x4000,
		Overwrite = 0x8000,
		Abort = 0x10000,
		Ignore = 0x20000,
		Run = 0x40000,
		RunAll = 0x80000,
		/// <summary>
		/// Two general buttons that the caller captions through TaskDialogInfo.ButtonLabels (e.g.
		/// "Approve" / "Unapprove"); a dialog without labels shows their names.
		/// </summary>
		Button1 = 0x100000,
		Button2 = 0x200000,
		Ok = OK,
		OKCancel = OK | Cancel,
		YesNo = Yes | No,
		YesNoCancel = Yes | No | Cancel,
		RetryCancel = Retry | Cancel,
	}

	/// <summary>
	/// Task dialog icons: the task dialog's own icons (TD_*_ICON), the coloured shield bars, and
	/// system icons (IDI_*). A "Banner" icon with no main instruction shows its name as the
	/// instruction.
	/// </summary>
	public enum TaskDialogIcon
	{
		None = 0,
		Warning = 65535,
		Error = 65534,
		Information = 65533,
		Shield = 65532,
		ShieldBanner = 65531,
		ShieldWarningBar = 65530,
		ShieldErrorRedBar = 65529,
		ShieldSuccessGreenBar = 65528,
		ShellBanner = 65527,
		Application = 32512,
		Stop = 32513,
		Question = 32514,
		Exclamation = 32515,
		Asterisk = 32516,
		WinLogo = 32517,
		ShieldIcon = 32518,
		// Other names for the icons above.
		Default = None,
		Info = Information,
		Critical = Error,
		Errors = Error,
		WarningError = Error,
		WarningQuestion = Question,
		UserQuestion = Question,
		UserGraphical = Application,
		WarningShield = Shield,
		SecurityError = ShieldErrorRedBar,
		SecuritySuccess = ShieldSuccessGreenBar,
		SecurityWarning = ShieldWarningBar,
		ExclamationRed = Stop,
		NoEntry = Stop,
		Confirmation = Question,
	}

	/// <summary>
	/// Task dialog flags (TDF_*) that new dialogs start with.
	/// </summary>
	[Flags]
	public enum TaskDialogOption
	{
		None = 0,
		EnableHyperlinks = 0x0001,
		AllowCancellation = 0x0008,
		UseCommandLinks = 0x0010,
		ExpandFooterArea = 0x0040,
		ExpandedByDefault = 0x0080,
		CallbackTimer = 0x0800,
		PositionRelativeToWindow = 0x1000,
		RtlLayout = 0x2000,
		NoDefaultRadioButton = 0x4000,
		CanBeMinimized = 0x8000,
		SizeToContent = 0x01000000,
		/// <summary>
		/// Hyperlinks on (the copy links need them), cancellable, centred on the owner.
		/// </summary>
		Default = EnableHyperlinks | AllowCancellation | PositionRelativeToWindow,
	}

	/// <summary>
	/// Task dialog notifications (TDN_*).
	/// </summary>
	public enum TaskDialogAction
	{
		Created = 0,
		Navigated = 1,
		ButtonClicked = 2,
		HyperlinkClicked = 3,
		Timer = 4,
		Destroyed = 5,
		RadioButtonClicked = 6,
		DialogConstructed = 7,
		VerificationClicked = 8,
		Help = 9,
		ExpandoButtonClicked = 10,
	}

	public enum TaskDialogElement
	{
		Instruction,
		Content,
		Details,
		Footer,
	}

	/// <summary>
	/// Built-in hyperlinks: which texts a copy link puts on the clipboard.
	/// </summary>
	[Flags]
	public enum TaskDialogHyperlink
	{
		None = 0,
		CopyInstruction = 0x1,
		CopyContent = 0x2,
		CopyDetails = 0x4,
		CopyFooter = 0x8,
		CopyAll = CopyInstruction | CopyContent | CopyDetails | CopyFooter,
		CopyStackTrace = 0x10,
	}
}

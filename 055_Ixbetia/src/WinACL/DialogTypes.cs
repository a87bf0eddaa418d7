using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Ixbetia.WinACL
{
	public delegate void DialogActionEventHandler(object sender, DialogActionEventArgs e);

	/// <summary>
	/// What a dialog reports to its callback.
	/// </summary>
	public enum DialogAction
	{
		None = 0,
		OK,
		Cancel,
		Close,
		Apply,
		Add,
		Added,
		New,
		Create,
		Load,
		Loading,
		Save,
		Select,
		Selected,
		SelectOption,
		SelItem,
		SelChanging,
		SelectionChange,
		OnSelected,
		CanSelect,
		ControlSelect,
		TaskSelected,
		Clicked,
		ButtonClick,
		ItemClick,
		Update,
		UpdatePerformed,
		CalendarUpdate,
		Submit,
		Commit,
		Confirm,
		Approve,
		Acquire,
		Retrieve,
		Execute,
		ExecuteStart,
		Start,
		Process,
		Proceed,
		Forward,
		Initialize,
		Import,
		ScreenImport,
		ScreenExport,
		Set,
		Enable,
		Changed,
		Checking,
		Undo,
		TextRetrieve,
		TextReset,
		TextReplace,
		ResetToDefault,
		ResetSettings,
		DefaultAll,
		DefaultAction,
		ValidateScript,
		ScriptSaving,
		ChartSetting,
		ChartSettingChanged,
		OnCreateUser,
		Ok = OK,
	}

	/// <summary>
	/// The dialog service shared by Dialogs and the IDE managers.
	/// </summary>
	public interface IDialogs
	{
		string Title { get; set; }
		string Description { get; set; }
		Icon Icon { get; set; }
		Image Image { get; set; }
		Image Banner { get; set; }
		DialogResult DialogResult { get; set; }
		DialogActionEventHandler Callback { get; set; }
		bool HasCallback { get; }
		DialogActionEventHandler AcquireCallback();
		bool Canceled { get; }
		void Abort();
		bool Aborted { get; }
		void ResetInfo();
	}

	[Flags]
	public enum FileDialogFlags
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
		EnableSizing = 0x2000,
		Explore = 0x4000,
		// The common dialog (OFN_*) names of the same options.
		AllowMultiSelect = MultiSelect,
		FileMustExist = CheckFileExists,
		PathMustExist = CheckPathExists,
		NoChangeDir = RestoreDirectory,
		/// <summary>
		/// The Windows Forms defaults of an open file dialog.
		/// </summary>
		DefaultOpenFile = AddExtension | AutoUpgradeEnabled | CheckFileExists | CheckPathExists | DereferenceLinks,
		/// <summary>
		/// The Windows Forms defaults of a save file dialog.
		/// </summary>
		DefaultSaveFile = AddExtension | AutoUpgradeEnabled | CheckPathExists | DereferenceLinks | OverwritePrompt,
	}

	[Flags]
	public enum FolderBrowserDialogFlags
	{
		None = 0,
		ShowNewFolderButton = 0x1,
		ReturnOnlyFSDirs = 0x2,
	}

	[Flags]
	public enum ColorDialogFlags
	{
		None = 0,
		AllowFullOpen = 0x1,
		AnyColor = 0x2,
		FullOpen = 0x4,
		SolidColorOnly = 0x8,
		ShowHelp = 0x10,
	}

	[Flags]
	public enum FontDialogFlags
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
		Default = AllowScriptChange | AllowSimulations | AllowVectorFonts | AllowVerticalFonts | ShowEffects,
	}

	[Flags]
	public enum PrintDialogFlags
	{
		None = 0,
		AllowCurrentPage = 0x1,
		AllowPrintToFile = 0x2,
		AllowSelection = 0x4,
		AllowSomePages = 0x8,
		PrintToFile = 0x10,
		ShowNetwork = 0x20,
		ShowHelp = 0x40,
		UseEXDialog = 0x80,
		Default = AllowPrintToFile | ShowNetwork,
	}

	[Flags]
	public enum PageSetupDialogFlags
	{
		None = 0,
		AllowMargins = 0x1,
		AllowOrientation = 0x2,
		AllowPaper = 0x4,
		AllowPrinter = 0x8,
		EnableMetric = 0x10,
		ShowHelp = 0x20,
		ShowNetwork = 0x40,
		Default = AllowMargins | AllowOrientation | AllowPaper | AllowPrinter | ShowNetwork,
	}

	/// <summary>
	/// Extra options shown with a file dialog. The control is loaded before the dialog opens,
	/// so it can read its settings, and OnClosing is raised after the dialog closes, so it can
	/// write them back. It is not placed inside the native dialog window.
	/// </summary>
	[DebuggerStepThrough]
	public class DialogExt : UserControl
	{
		public event EventHandler OnClosing;

		public DialogResult ShowDialog(FileDialog dialog, IWin32Window owner)
		{
			CreateControl();
			OnLoad(EventArgs.Empty);
			var result = owner == null ? dialog.ShowDialog() : dialog.ShowDialog(owner);
			OnClosing?.Invoke(this, EventArgs.Empty);
			return result;
		}
	}

	public enum EditFilterType
	{
		None = 0,
		Alphabets,
		AlphabetsAndSpaces,
		AlphaNumeric,
		AlphaNumericAndSpaces,
		Names,
		Numbers,
		Value,
		Search,
		PhoneNumbers,
		EmailAddress,
		WebUrl,
		Filenames,
		Passwords,
		Custom,
		Decimal,
		NumericAndRange,
		/// <summary>
		/// The characters of a cron rule, given by the caller as the filter, matched in either
		/// case (the rule box upper-cases what is typed).
		/// </summary>
		CronRuleCase = 0x80,
		// Character classes that combine as flags (apart from the values above). With a filter
		// given by the caller, that filter is the set; without one, the union of the classes.
		/// <summary>Letters, upper and lower case.</summary>
		AlphaUpperLower = 0x100,
		/// <summary>Arithmetic and comparison symbols and the decimal point.</summary>
		MathSymbols = 0x200,
		/// <summary>Round, square and curly brackets and the apostrophe.</summary>
		BracketsAndApostrophe = 0x400,
	}

	[Flags]
	public enum EditFilterOption
	{
		None = 0,
		/// <summary>
		/// Detach when the edit is destroyed, loses the focus or closes.
		/// </summary>
		AutoDetach = 0x1,
		/// <summary>
		/// No tooltip, only the beep, on invalid input.
		/// </summary>
		DisableFeedback = 0x2,
	}
}

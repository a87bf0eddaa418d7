using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Dialogs;

#region ReasonDialogInfo

/// <summary>
/// Defines the <see cref="ReasonDialogInfo" />.
/// </summary>
public class ReasonDialogInfo : TaskDialogInfo
{

	#region Local Variables

	/// <summary>
	/// These fields hold the reason text and whether it must be supplied. They are separate from
	/// the task dialog settings inherited from the base class.
	/// </summary>
	private string _Reason;
	private bool _ForceReason;

	#endregion

	#region Properties

	/// <summary>
	/// Gets or sets the reason text.
	/// </summary>
	public string Reason
	{
		get { return _Reason; }
		set { _Reason = value; }
	}

	/// <summary>
	/// Gets or sets a value indicating whether a reason has to be entered before confirm.
	/// </summary>
	/// <value><c>true</c> if force; otherwise, <c>false</c>.</value>
	public bool ForceReason
	{
		get { return _ForceReason; }
		set { _ForceReason = value; }
	}
	#endregion

	#region Constructors
	/// <summary>
	/// Initializes a new instance of the <see cref="ReasonDialogInfo"/> class.
	/// </summary>
	public ReasonDialogInfo()
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="ReasonDialogInfo"/> class.
	/// </summary>
	/// <param name="content">The content<see cref="string"/>.</param>
	public ReasonDialogInfo(string content) : this(null, content, null, default)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="ReasonDialogInfo"/> class.
	/// </summary>
	/// <param name="content">The content<see cref="string"/>.</param>
	/// <param name="buttons">The buttons<see cref="TaskDialogButton"/>.</param>
	public ReasonDialogInfo(string content, TaskDialogButton buttons) : this(null, content, null, buttons)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="ReasonDialogInfo"/> class.
	/// </summary>
	/// <param name="content">The content<see cref="string"/>.</param>
	/// <param name="verifyText">The verifyText<see cref="string"/>.</param>
	/// <param name="buttons">The buttons<see cref="TaskDialogButton"/>.</param>
	public ReasonDialogInfo(string content, string verifyText, TaskDialogButton buttons)
		: this(null, content, verifyText, buttons)
	{

	}

	/// <summary>
	/// Initializes a new instance of the <see cref="ReasonDialogInfo"/> class.
	/// </summary>
	/// <param name="instructionText">The instructionText<see cref="string"/>.</param>
	/// <param name="content">The content<see cref="string"/>.</param>
	/// <param name="verifyText">The verifyText<see cref="string"/>.</param>
	/// <param name="buttons">The buttons<see cref="TaskDialogButton"/>.</param>
	/// <param name="title">The title<see cref="string"/>.</param>
	public ReasonDialogInfo(string instructionText, string content, string verifyText, TaskDialogButton buttons, string title = null)
	{
		InstructionText = instructionText;
		ContentText = content;
		VerifyText = verifyText;
		Buttons = buttons;
		// The title falls back first to AppInfo.Title, then to the product name, so a null title
		// still yields a caption.
		WindowTitle = title ?? (AppInfo.Title ?? Application.ProductName);
	}
	#endregion
}
#endregion

/*
 * Holds the choices made in the new-script dialog. ShowNewScript clears the selection and opens
 * frmNewScript with this manager passed in. On OK the form writes the script type and name back
 * through the internal setters, and the dialog result is stored here. Reset clears the same
 * selection as well as the base state.
 */
namespace ObteTo.Gdm.Run;

using System.Windows.Forms;
using Base;
using Base.API;
using Settings;

internal enum ScriptType
{
	None    = 0,
	CSharp  = 1,
	VB      = 2
}

internal class IdeManager : DialogsBase
{
	private Extensions? _Extensions;
	private ScriptType _SelScriptType;
	private string? _SelFilename;

	public DialogResult ShowNewScript(IWin32Window? owner = null)
	{
		WaitCursor.Show();

		// Cleared before each showing, so a cancelled dialog leaves None and null behind.
		_SelScriptType = ScriptType.None;
		_SelFilename   = null;

		using frmNewScript frm = new(this);
		return DialogResult = frm.ShowDialog(owner ?? Form.ActiveForm);
	}

	public ScriptType SelScriptType
	{
		get => _SelScriptType;
		protected internal set => _SelScriptType = value;
	}

	public string? SelFilename
	{
		get => _SelFilename;
		protected internal set => _SelFilename = value;
	}

	public void ShowAppAbout(IWin32Window? owner = null)
	{
		WaitCursor.Show();

		using frmAbout frm = new();
		DialogResult = frm.ShowDialog(owner ?? Form.ActiveForm);
	}

	/// <summary>
	/// Reading this creates the Extensions collection on first use.
	/// </summary>
	public bool HasExtensions => Extensions.Count > 0;

	public Extensions Extensions => (_Extensions ??= new Extensions());

	/// <summary>
	/// Hides the base property so that dialogs in this assembly can set the result.
	/// </summary>
	public new DialogResult DialogResult
	{
		get => base.DialogResult;
		protected internal set => base.DialogResult = value;
	}

	public new void Reset()
	{
		_SelScriptType = ScriptType.None;
		_SelFilename   = null;
		base.Reset();
	}
}

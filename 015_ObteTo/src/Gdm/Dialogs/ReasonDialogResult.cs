namespace ObteTo.Gdm.Dialogs;

/// <summary>
/// Defines the <see cref="ReasonDialogResult" />.
/// </summary>
#region ReasonDialogResult
public class ReasonDialogResult : Ixbetia.WinACL.TaskDialogResult
{

	#region Local Variables

	private string _Reason;

	#endregion

	#region Properties
	/// <summary>
	/// Gets or sets the Reason.
	/// </summary>

	public string Reason
	{
		get { return _Reason; }
		set { _Reason = value; }
	}
	#endregion

	/// <summary>
	/// The Reset.
	/// </summary>
	public override void Reset()
	{
		// The reason is cleared to an empty string, not null, before the base state is reset.
		Reason = string.Empty;
		base.Reset();
	}
}
#endregion

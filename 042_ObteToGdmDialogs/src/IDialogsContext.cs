/*
 * Declares a readable flag and a settable DialogsManager property for implementers.
 */
namespace ObteTo.Gdm.Dialogs
{
	public interface IDialogsContext
	{
		#region Properties

		bool HasDialogs { get; }
		DialogsManager Dialogs { get; set; }

		#endregion
	}
}

/*
 * Declares the data dialogs a script can open. Each Show method returns a VbaDialogResult and is
 * paired with a Sel property that is read afterwards. Title, Description, Canceled, DialogResult
 * and Reset describe the last dialog.
 */
using System;
using System.ComponentModel;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Vba
{
	/// <summary>
	///  VbaData interface definition.
	/// </summary>
	[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
	public interface _VbaData
	{
		/// <summary>
		/// The event and identity dialogs both take a refId and an origin, and their results are
		/// read from SelEvent and SelIdentity.
		/// </summary>
		VbaDialogResult ShowAddEvent(int refId, OriginKind origin);
		Event SelEvent { get; }
		VbaDialogResult ShowAddIdentity(int refId, OriginKind origin);
		Identity SelIdentity { get; }
		VbaDialogResult ShowAddVersion(Profile profile);
		API.Version SelVersion { get; }
		VbaDialogResult ShowAddCurve(Model model);
		Curve SelCurve { get; }
		VbaDialogResult ShowAddProfile(Model model);
		Profile SelProfile { get; }
		VbaDialogResult ShowNewModelWizard();
		VbaDialogResult ShowAddModel();
		Model SelModel { get; }
		/// <summary>
		/// Both group dialogs share SelGroup and SelGroupKind.
		/// </summary>
		VbaDialogResult ShowSelectGroup();
		VbaDialogResult ShowAddGroup();
		GroupKind SelGroupKind { get; }
		Group SelGroup { get; }
		Groups GlobalGroups { get; }
		Groups SharedGroups { get; }
		Groups LocalGroups { get; }
		string Title { get; set; }
		string Description { get; set; }
		bool Canceled { get; }
		VbaDialogResult DialogResult { get; }
		void Reset();
	}
}

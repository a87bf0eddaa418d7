/*
 * Runs the folder-tree commands for a model's options, option dates, tenors, profiles and
 * versions: properties, create, edit, copy or move, and delete. Most commands start from the node
 * under the pointer (HitNodeInfo). They check that its RefType is the expected kind and that its
 * id resolves in Workspace.Models, then show a dialog through Data. Deletes also check the general
 * update policy, ask for a yes/no confirmation, check write access on the owning model, and then
 * call ManagedAPI. After a change, the affected model's workspace is synced and RaiseOnAfterSelect
 * re-fires the tree selection.
 */
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.Ide
{    
	partial class FolderManager : IdeHandlerExt
	{
		/// <summary>
		/// Runs the general CanUpdateModels check before anything else, so the user is never asked
		/// to confirm a delete they cannot make. The per-model CanUpdate check follows the
		/// confirmation, and if it fails, access denied is reported with the date's Uri. If
		/// ManagedAPI.DeleteOptionDate returns false, nothing is synced or refreshed.
		/// </summary>
		private void DeleteOptionDate()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.HitNodeInfo;

				// The id is looked up before the RefType test, so it is resolved as an option-date
				// id even for another node kind; the combined test rejects both a wrong kind and a
				// missing date.
				API.OptionDate date = Workspace.Models.FindOptionDate(key.Id);
				if (key.RefType != KeyRefType.OptionDate || date == null)
					return;

				// The parent option supplies the Uri for the permission check and is an argument
				// of the delete call; if it cannot be found the command silently stops.
				API.Option option = Workspace.Models.FindOption(date.OptionId);
				if (option == null)
					return;

				if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(437),
					Ixbetia.WinACL.TaskDialogIcon.WarningQuestion,
					Ixbetia.WinACL.TaskDialogButton.Yes | Ixbetia.WinACL.TaskDialogButton.No) == Ixbetia.WinACL.TaskDialogButton.No)
					return;

				// GetModelUri derives the owning model's Uri from the option's Uri, so write
				// access is checked on the model, not the option.
				if (PolicyControl.CanUpdate(ObteTo.Gdm.API.ModelUri.GetModelUri(option.Uri)))
				{
					if (!ManagedAPI.DeleteOptionDate(option, date))
						return;

					// The sync comes before the select event, so whatever the event reloads is
					// read after the model has been synced.
					MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.Find(option.ModelId));

					Folders.RaiseOnAfterSelect();
				}
				else
					ErrorDialog.Show(GenericError.AccessDenied, date.Uri);
			}
			else
				ErrorDialog.Show(GenericError.AccessDenied);
		}

		/// <summary>
		/// Same flow as DeleteOptionDate for a tenor, with resource 501 as the prompt and the
		/// tenor's Uri in the access-denied message.
		/// </summary>
		private void DeleteOptionTenor()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.HitNodeInfo;

				API.OptionTenor tenor = Workspace.Models.FindOptionTenor(key.Id);
				if (key.RefType != KeyRefType.OptionTenor || tenor == null)
					return;

				API.Option option = Workspace.Models.FindOption(tenor.OptionId);
				if (option == null)
					return;

				if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(501),
					Ixbetia.WinACL.TaskDialogIcon.WarningQuestion,
					Ixbetia.WinACL.TaskDialogButton.Yes | Ixbetia.WinACL.TaskDialogButton.No) == Ixbetia.WinACL.TaskDialogButton.No)
					return;

				if (PolicyControl.CanUpdate(ObteTo.Gdm.API.ModelUri.GetModelUri(option.Uri)))
				{
					if (!ManagedAPI.DeleteOptionTenor(option, tenor))
						return;

					MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.Find(option.ModelId));

					Folders.RaiseOnAfterSelect();
				}
				else
					ErrorDialog.Show(GenericError.AccessDenied, tenor.Uri);
			}
			else
				ErrorDialog.Show(GenericError.AccessDenied);
		}
		
		/// <summary>
		/// Versions of an option and of a tenor share ShowVersionProperties. Other RefTypes match
		/// no case, so nothing is shown. Lookup results are passed on without a null check.
		/// </summary>
		private void ShowOptionProperties()
		{
			KeyInfo key = Folders.HitNodeInfo;
			switch (key.RefType)
			{
				case KeyRefType.Option:
					Data.ShowOptionProperties(Workspace.Models.FindOption(key.Id));
					break;
				case KeyRefType.OptionDate:
					Data.ShowOptionDateProperties(Workspace.Models.FindOptionDate(key.Id));
					break;
				case KeyRefType.OptionTenor:
					Data.ShowTenorProperties(Workspace.Models.FindOptionTenor(key.Id));
					break;
				case KeyRefType.OptionVersion:
					Data.ShowVersionProperties(Workspace.Models.FindOptionVersion(key.Id));
					break;
				case KeyRefType.OptionTenorVersion:
					Data.ShowVersionProperties(Workspace.Models.FindOptionTenorVersion(key.Id));
					break;
			}
		}

		/// <summary>
		/// Drag-and-drop form: the source model comes from the dragged option's ModelId and the
		/// target is the drop model. After OK, the tree is refreshed only when the selected node is
		/// the drop model itself.
		/// </summary>
		private void CopyOrMoveOption(bool bMove, 
			API.Option dragOption, API.Model dropModel)
		{
			if (dragOption == null || dropModel == null)
				return;

			if ((bMove ? Data.ShowMoveOption(
				Workspace.Models.Find(dragOption.ModelId),
				dragOption, dropModel) :
				Data.ShowCopyOption(
				Workspace.Models.Find(dragOption.ModelId),
				dragOption, dropModel)) != DialogResult.OK)
				return;

			KeyInfo selModelKey = Folders.SelNodeInfo;
			if (selModelKey.RefType == KeyRefType.Model &&
				selModelKey.Id == dropModel.Id)
				Folders.RaiseOnAfterSelect();
		}

		/// <summary>
		/// A move returns the dialog result directly and leaves newOption unchanged. A copy returns
		/// OK and sets newOption to Data.SelOption only when the selected node is a model and
		/// Data.SelModel has the same id. Every other case returns Cancel, including a copy whose
		/// dialog returned OK while the selection was elsewhere.
		/// </summary>
		public DialogResult CopyOrMoveOption(API.Option option, bool bMove, ref API.Option newOption)
		{
			if (option == null)
				return DialogResult.Cancel;

			if (bMove)
			{
				return Data.ShowMoveOption(
					Workspace.Models,
					Workspace.Models.Find(option.ModelId),
					option);
			}
			else
			{
				if (Data.ShowCopyOption(
					Workspace.Models,
					Workspace.Models.Find(option.ModelId),
					option) != DialogResult.OK)
					return DialogResult.Cancel;
			}

			// The tree's selected key and Data.SelModel must name the same model before
			// Data.SelOption is taken as the copy's result.
			KeyInfo selModelKey = Folders.SelNodeInfo;
			if (selModelKey.RefType != KeyRefType.Model)
				return DialogResult.Cancel;

			API.Model selModel = Data.SelModel;
			if (selModel == null || selModel.Id != selModelKey.Id)
				return DialogResult.Cancel;

			newOption = Data.SelOption;

			return DialogResult.OK;
		}
		
		/// <summary>
		/// Context-menu form: the dialogs get the whole model collection instead of a drop model.
		/// After OK, the refresh happens only if the selected node is a model that Data.SelModel
		/// also reports.
		/// </summary>
		private void CopyOrMoveOption(bool bMove)
		{
			KeyInfo option = Folders.HitNodeInfo;
			if (option.RefType != KeyRefType.Option)
				return;

			API.Option selOption = Workspace.Models.FindOption(option.Id);
			if (selOption == null)
				return;

			if ((bMove ? Data.ShowMoveOption(
				Workspace.Models, Workspace.Models.Find(selOption.ModelId),
				selOption) :
				Data.ShowCopyOption(
				Workspace.Models, Workspace.Models.Find(selOption.ModelId),
				selOption)) != DialogResult.OK)
				return;

			KeyInfo selModelKey = Folders.SelNodeInfo;
			if (selModelKey.RefType != KeyRefType.Model)
				return;

			API.Model selModel = Data.SelModel;
			if (selModel != null && selModel.Id == selModelKey.Id)
				Folders.RaiseOnAfterSelect();
		}
		
		/// <summary>
		/// Resolves the owning model first, because its TemplateId picks the prompt and its Uri is
		/// used directly for the permission check.
		/// </summary>
		private void DeleteOption()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.HitNodeInfo;
				API.Option option = Workspace.Models.FindOption(key.Id);
				if (key.RefType != KeyRefType.Option || option == null)
					return;

				API.Model model = Workspace.Models.Find(option.ModelId);
				if (model == null)
					return;

				// Resource 476 is shown when the model's template defines a distinct property with
				// the option's name and data type, and 467 otherwise.
				if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(Types.Templates.GetDistinctProperties(model.TemplateId).IsDefined(option.Name, option.DataTypeId, false) ?
					476 : 467),
					Ixbetia.WinACL.TaskDialogIcon.WarningQuestion,
					Ixbetia.WinACL.TaskDialogButton.Yes | Ixbetia.WinACL.TaskDialogButton.No) == Ixbetia.WinACL.TaskDialogButton.No)
					return;

				if (PolicyControl.CanUpdate(model.Uri))
				{
					if (!ManagedAPI.DeleteOption(model, option))
						return;

					MyApp.IdeManager.SyncWorkspaces(Parent, model);

					Folders.RaiseOnAfterSelect();
				}
				else
					ErrorDialog.Show(GenericError.AccessDenied, option.Uri);
			}
			else
				ErrorDialog.Show(GenericError.AccessDenied);
		}
		
		/// <summary>
		/// Goes straight to the edit dialog without the policy checks used by delete; only an OK
		/// result leads to the sync and refresh.
		/// </summary>
		private void UpdateOption()
		{
			KeyInfo key = Folders.HitNodeInfo;
			API.Option option = Workspace.Models.FindOption(key.Id);
			if (key.RefType != KeyRefType.Option || option == null)
				return;

			API.Model model = Workspace.Models.Find(option.ModelId);
			if (model == null)
				return;

			if (Data.ShowEditOption(model, option) != DialogResult.OK)
				return;

			MyApp.IdeManager.SyncWorkspaces(Parent, model);

			Folders.RaiseOnAfterSelect();
		}

		/// <summary>
		/// The source profile comes from the version's ProfileId and its model from the profile's
		/// ModelId; a missing profile ends the command. The refresh happens only when the selected
		/// node is the drop profile.
		/// </summary>
		private void CopyVersion(API.Version dragVersion, API.Profile dropProfile)
		{
			if (dragVersion == null || dropProfile == null)
				return;

			API.Profile profile = Workspace.Models.FindProfile(dragVersion.ProfileId);
			if (profile == null || Data.ShowCopyVersion(Workspace.Models.Find(profile.ModelId), profile, dragVersion, dropProfile) != DialogResult.OK)
				return;

			KeyInfo selProfileKey = Folders.SelNodeInfo;
			if (selProfileKey.RefType == KeyRefType.Profile &&
				selProfileKey.Id == dropProfile.Id)
				Folders.RaiseOnAfterSelect();
		}

		/// <summary>
		/// Returns OK and sets newVersion to Data.SelVersion only when the selected node is a
		/// profile and Data.SelProfile has the same id; otherwise it returns Cancel and leaves
		/// newVersion unchanged.
		/// </summary>
		public DialogResult CopyVersion(API.Version version, ref API.Version newVersion)
		{
			if (version == null || Data.ShowCopyVersion(
				Workspace.Models,
				Workspace.Models.FindProfile(version.ProfileId),
				version) != DialogResult.OK)
				return DialogResult.Cancel;

			KeyInfo selProfileKey = Folders.SelNodeInfo;
			if (selProfileKey.RefType != KeyRefType.Profile)
				return DialogResult.Cancel;

			API.Profile selProfile = Data.SelProfile;
			if (selProfile == null || selProfile.Id != selProfileKey.Id)
				return DialogResult.Cancel;

			newVersion = Data.SelVersion;

			return DialogResult.OK;
		}

		/// <summary>
		/// Context-menu copy of the version under the pointer. The refresh follows the same
		/// profile-match rule as the public overload.
		/// </summary>
		private void CopyVersion()
		{
			KeyInfo version = Folders.HitNodeInfo;
			if (version.RefType != KeyRefType.Version)
				return;

			API.Version selVersion = Workspace.Models.FindVersion(version.Id);
			if (selVersion == null || Data.ShowCopyVersion(
				Workspace.Models, Workspace.Models.FindProfile(selVersion.ProfileId),
				selVersion) != DialogResult.OK)
				return;

			KeyInfo selProfileKey = Folders.SelNodeInfo;
			if (selProfileKey.RefType != KeyRefType.Profile)
				return;

			API.Profile selProfile = Data.SelProfile;
			if (selProfile != null && selProfile.Id == selProfileKey.Id)
				Folders.RaiseOnAfterSelect();
		}

		/// <summary>
		/// Same confirm-and-check flow as the option deletes. The model Uri is derived from the
		/// profile's Uri, and the sync uses the profile's ModelId.
		/// </summary>
		private void DeleteVersion()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.HitNodeInfo;
				API.Version version = Workspace.Models.FindVersion(key.Id);
				if (key.RefType != KeyRefType.Version || version == null)
					return;

				API.Profile profile = Workspace.Models.FindProfile(version.ProfileId);
				if (profile == null)
					return;

				if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(227),
					Ixbetia.WinACL.TaskDialogIcon.WarningQuestion,
					Ixbetia.WinACL.TaskDialogButton.Yes | Ixbetia.WinACL.TaskDialogButton.No) == Ixbetia.WinACL.TaskDialogButton.No)
					return;

				if (PolicyControl.CanUpdate(ObteTo.Gdm.API.ModelUri.GetModelUri(profile.Uri)))
				{
					if (!ManagedAPI.DeleteVersion(profile, version))
						return;

					MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.Find(profile.ModelId));

					Folders.RaiseOnAfterSelect();
				}
				else
					ErrorDialog.Show(GenericError.AccessDenied, version.Uri);
			}
			else
				ErrorDialog.Show(GenericError.AccessDenied);
		}

		/// <summary>
		/// Edits the version under the pointer. The model passed to the dialog and to the sync is
		/// found by the profile's ModelId.
		/// </summary>
		private void UpdateVersion()
		{
			KeyInfo key = Folders.HitNodeInfo;
			API.Version version = Workspace.Models.FindVersion(key.Id);
			if (key.RefType != KeyRefType.Version || version == null)
				return;

			API.Profile profile = Workspace.Models.FindProfile(version.ProfileId);
			if (profile == null)
				return;

			if (Data.ShowEditVersion(Workspace.Models.Find(profile.ModelId), profile, version) != DialogResult.OK)
				return;

			MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.Find(profile.ModelId));

			Folders.RaiseOnAfterSelect();
		}
		
		/// <summary>
		/// If the clicked node is also the selected node, the explorer switches to normal view mode
		/// before the add dialog opens. This switch stays in place even if the dialog is cancelled.
		/// </summary>
		private void CreateVersion()
		{
			System.Windows.Forms.TreeNode node = Folders.HitNode;
			KeyInfo key = Folders.HitNodeInfo;
			API.Profile profile = Workspace.Models.FindProfile(key.Id);
			if (key.RefType != KeyRefType.Profile || profile == null)
				return;

			if (node.Equals(Folders.SelNode))
				Explorer.SetViewMode(IdeViewMode.Normal);

			if (Data.ShowAddVersion(Workspace.Models.Find(profile.ModelId), profile) != DialogResult.OK)
				return;

			MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.Find(profile.ModelId));

			Folders.RaiseOnAfterSelect();
		}
		
		/// <summary>
		/// Only Profile and Version nodes open a dialog; other kinds are ignored.
		/// </summary>
		private void ShowProfileProperties()
		{
			KeyInfo key = Folders.HitNodeInfo;
			switch (key.RefType)
			{
				case KeyRefType.Profile:
					Data.ShowProfileProperties(Workspace.Models.FindProfile(key.Id));
					break;
				case KeyRefType.Version:
					Data.ShowVersionProperties(Workspace.Models.FindVersion(key.Id));
					break;
			}
		}

		/// <summary>
		/// Drag-and-drop copy or move of a profile. The refresh happens only when the selected node
		/// is the drop model.
		/// </summary>
		private void CopyOrMoveProfile(bool bMove, 
			API.Profile dragProfile, API.Model dropModel)
		{
			if (dragProfile == null || dropModel == null)
				return;

			if ((bMove ? Data.ShowMoveProfile(
				Workspace.Models.Find(dragProfile.ModelId),
				dragProfile, dropModel) :
				Data.ShowCopyProfile(
				Workspace.Models.Find(dragProfile.ModelId),
				dragProfile, dropModel)) != DialogResult.OK)
				return;

			KeyInfo selModelKey = Folders.SelNodeInfo;
			if (selModelKey.RefType == KeyRefType.Model &&
				selModelKey.Id == dropModel.Id)
				Folders.RaiseOnAfterSelect();
		}

		/// <summary>
		/// Same result rules as the option overload: a move returns the dialog result and leaves
		/// newProfile unchanged. A copy yields Data.SelProfile only when the selected model node
		/// matches Data.SelModel.
		/// </summary>
		public DialogResult CopyOrMoveProfile(API.Profile profile, bool bMove, ref API.Profile newProfile)
		{
			if (profile == null)
				return DialogResult.Cancel;

			if (bMove)
			{
				return Data.ShowMoveProfile(Workspace.Models,
					Workspace.Models.Find(profile.ModelId),
					profile);
			}
			else
			{
				if (Data.ShowCopyProfile(Workspace.Models,
					Workspace.Models.Find(profile.ModelId),
					profile) != DialogResult.OK)
					return DialogResult.Cancel;
			}

			KeyInfo selModelKey = Folders.SelNodeInfo;
			if (selModelKey.RefType != KeyRefType.Model)
				return DialogResult.Cancel;

			API.Model selModel = Data.SelModel;
			if (selModel == null || selModel.Id != selModelKey.Id)
				return DialogResult.Cancel;

			newProfile = Data.SelProfile;

			return DialogResult.OK;
		}
		
		/// <summary>
		/// Context-menu form for profiles. The dialogs receive the full model collection, and the
		/// refresh needs the selected model node to match Data.SelModel.
		/// </summary>
		private void CopyOrMoveProfile(bool bMove)
		{
			KeyInfo profile = Folders.HitNodeInfo;
			if (profile.RefType != KeyRefType.Profile)
				return;

			API.Profile selProfile = Workspace.Models.FindProfile(profile.Id);
			if (selProfile == null)
				return;

			if ((bMove ? Data.ShowMoveProfile(
				Workspace.Models, Workspace.Models.Find(selProfile.ModelId),
				selProfile) :
				Data.ShowCopyProfile(
				Workspace.Models, Workspace.Models.Find(selProfile.ModelId),
				selProfile)) != DialogResult.OK)
				return;

			KeyInfo selModelKey = Folders.SelNodeInfo;
			if (selModelKey.RefType != KeyRefType.Model)
				return;

			API.Model selModel = Data.SelModel;
			if (selModel != null && selModel.Id == selModelKey.Id)
				Folders.RaiseOnAfterSelect();
		}
		
		/// <summary>
		/// Resource 470 is the prompt when the template defines a distinct property with the
		/// profile's name and data type, and 225 otherwise. Write access is checked on the
		/// already-resolved model's Uri.
		/// </summary>
		private void DeleteProfile()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.HitNodeInfo;
				API.Profile profile = Workspace.Models.FindProfile(key.Id);
				if (key.RefType != KeyRefType.Profile || profile == null)
					return;

				API.Model model = Workspace.Models.Find(profile.ModelId);
				if (model == null)
					return;

				if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(Types.Templates.GetDistinctProperties(model.TemplateId).IsDefined(profile.Name, profile.DataTypeId, false) ?
					470 : 225),
					Ixbetia.WinACL.TaskDialogIcon.WarningQuestion,
					Ixbetia.WinACL.TaskDialogButton.Yes | Ixbetia.WinACL.TaskDialogButton.No) == Ixbetia.WinACL.TaskDialogButton.No)
					return;

				if (PolicyControl.CanUpdate(model.Uri))
				{

					if (!ManagedAPI.DeleteProfile(model, profile))
						return;

					MyApp.IdeManager.SyncWorkspaces(Parent, model);

					Folders.RaiseOnAfterSelect();
				}
				else
					ErrorDialog.Show(GenericError.AccessDenied, profile.Uri);
			}
			else
				ErrorDialog.Show(GenericError.AccessDenied);
		}
		
		/// <summary>
		/// Edits the profile under the pointer. The sync and refresh happen only after the dialog
		/// returns OK.
		/// </summary>
		private void UpdateProfile()
		{
			KeyInfo key = Folders.HitNodeInfo;
			API.Profile profile = Workspace.Models.FindProfile(key.Id);
			if (key.RefType != KeyRefType.Profile || profile == null)
				return;

			API.Model model = Workspace.Models.Find(profile.ModelId);
			if (model == null)
				return;

			if (Data.ShowEditProfile(model, profile) != DialogResult.OK)
				return;

			MyApp.IdeManager.SyncWorkspaces(Parent, model);

			Folders.RaiseOnAfterSelect();
		}
		
		/// <summary>
		/// Works only on a Model node. As in CreateVersion, the view switches to normal mode when
		/// the clicked node is also the selected one.
		/// </summary>
		private void CreateProfile()
		{
			System.Windows.Forms.TreeNode node = Folders.HitNode;
			KeyInfo key = Folders.HitNodeInfo;
			API.Model model = Workspace.Models.Find(key.Id);
			if (key.RefType != KeyRefType.Model || model == null)
				return;

			if (node.Equals(Folders.SelNode))
				Explorer.SetViewMode(IdeViewMode.Normal);

			if (Data.ShowAddProfile(model) != DialogResult.OK)
				return;

			MyApp.IdeManager.SyncWorkspaces(Parent, model);

			Folders.RaiseOnAfterSelect();
		}
	}
}

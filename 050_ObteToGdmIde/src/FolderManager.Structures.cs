/*
 * Runs the structure commands of the folder tree: deleting a structure or one of its dates,
 * showing properties, copying or moving, and editing. Most commands start from the tree's hit
 * node, resolve it through Workspace.Models, and return quietly when the node type does not match
 * or a lookup gives null. Deletions check the general model-update right, ask for confirmation,
 * then check the right on the owning model's URI. After a successful change the workspaces are
 * synced through MyApp.IdeManager and the tree's after-select event is raised again.
 */
using System;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;
using Array = System.Array;

namespace ObteTo.Gdm.Ide
{
	internal partial class FolderManager
		: IdeHandlerExt
	{
		private void DeleteStructureDate()
		{
			if(this.PolicyControl.CanUpdateModels())
			{
				KeyInfo vKeyInfo = this.Folders.HitNodeInfo;
				StructureDate vDate = Workspace.Models.FindStructureDate(vKeyInfo.Id);
				// The node must be a structure date and its Id must resolve; otherwise the command
				// does nothing.
				if(vKeyInfo.RefType != KeyRefType.StructureDate || vDate == null) return;

				Structure vStructure = Workspace.Models.FindStructure(vDate.StructureId);
				if(vStructure == null) return;

				// The prompt comes before the per-model check, so a user without rights on this
				// model answers it and then sees the denial.
				if(TaskDialog.Show(ResModule.LoadResString(437), TaskDialogIcon.Warning, TaskDialogButton.YesNo, null, null) == TaskDialogButton.No) return;

				// The structure URI is reduced to its model URI, so the right is checked at model
				// level.
				if(this.PolicyControl.CanUpdate( ModelUri.GetModelUri(vStructure.Uri)) )
				{
					// A failed API deletion skips the sync and the refresh.
					if(!ManagedAPI.DeleteStructureDate(vStructure, vDate)) return;

					MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.Find(vStructure.ModelId));

					Folders.RaiseOnAfterSelect();
				}
				else
					ErrorDialog.Show(GenericError.UpdateDenied, vDate.Uri);
			}
			else
				ErrorDialog.Show(GenericError.UpdateDenied);
		}

        private void ShowStructureProperties()
		{
			KeyInfo vKeyInfo = this.Folders.HitNodeInfo;

			// Any other node type falls through and nothing is shown.
			switch(vKeyInfo.RefType)
			{
			case KeyRefType.Structure:
				{
					Data.ShowStructureProperties(Workspace.Models.FindStructure(vKeyInfo.Id));
					break;
				}
			case KeyRefType.StructureDate:
				{
					Data.ShowStructureDateProperties(Workspace.Models.FindStructureDate(vKeyInfo.Id));
					break;
				}
			case KeyRefType.StructureVersion:
				{
					Data.ShowVersionProperties(Workspace.Models.FindStructureVersion(vKeyInfo.Id));
					break;
				}
			}
		}

		/// <summary>
		/// Drag-and-drop variant: the drop model is passed to the dialog, and the tree is refreshed
		/// only when the selected node is that model.
		/// </summary>
		private void CopyOrMoveStructure(bool bMove, Structure dragStructure, Model dropModel)
		{
			if(dragStructure == null || dropModel == null) return;

			if((bMove ? Data.ShowMoveStructure(Workspace.Models.Find(dragStructure.ModelId), dragStructure, dropModel) :
				Data.ShowCopyStructure(Workspace.Models.Find(dragStructure.ModelId), dragStructure, dropModel))
				!= DialogResult.OK) return;

			KeyInfo vSelNodeInfo = Folders.SelNodeInfo;

			if(vSelNodeInfo.RefType == KeyRefType.Model &&
				vSelNodeInfo.Id == dropModel.Id)
				Folders.RaiseOnAfterSelect();
		}

		/// <summary>
		/// A move returns the dialog's result directly and leaves newStructure unchanged. A copy
		/// returns OK only when the dialog succeeds and the selected node is a model matching
		/// Data.SelModel, and then newStructure is set to Data.SelStructure. Otherwise it returns
		/// Cancel, even if the copy went through.
		/// </summary>
		public DialogResult CopyOrMoveStructure(Structure structure, bool bMove, ref Structure newStructure)
		{
			if(structure == null) return DialogResult.Cancel;

			if (bMove)
			{
				return Data.ShowMoveStructure(Workspace.Models, Workspace.Models.Find(structure.ModelId), 
				    structure);
			}
			else
			{
				if (Data.ShowCopyStructure(Workspace.Models, Workspace.Models.Find(structure.ModelId), 
                        structure) != DialogResult.OK) return  DialogResult.Cancel;

			    KeyInfo vSelNodeInfo = Folders.SelNodeInfo;

			    if(vSelNodeInfo.RefType != KeyRefType.Model)
			        return DialogResult.Cancel;

			    Model vModel = Data.SelModel;

			    if(vModel == null ||
			        vModel.Id != vSelNodeInfo.Id)
			        return DialogResult.Cancel;

				newStructure = Data.SelStructure;

			    return DialogResult.OK;
			  }			

		}

		/// <summary>
		/// Context-menu variant: the dialog gets the whole model collection and no target. The tree
		/// refreshes only when the selected node is a model equal to Data.SelModel.
		/// </summary>
		private void CopyOrMoveStructure(bool bMove)
		{
			KeyInfo vKeyInfo = Folders.HitNodeInfo;

			if(vKeyInfo.RefType != KeyRefType.Structure) return;

			Structure vStructure = Workspace.Models.FindStructure(vKeyInfo.Id);

			if(vStructure == null) return;

			if((bMove ? Data.ShowMoveStructure(Workspace.Models, Workspace.Models.Find(vStructure.ModelId), vStructure) :
				Data.ShowCopyStructure(Workspace.Models, Workspace.Models.Find(vStructure.ModelId), vStructure))
				!= DialogResult.OK) return;

			KeyInfo vSelNodeInfo = Folders.SelNodeInfo;

			if(vSelNodeInfo.RefType != KeyRefType.Model) return;

			Model vModel = Data.SelModel;

			if(vModel != null && vModel.Id == vSelNodeInfo.Id)
				Folders.RaiseOnAfterSelect();
		}

		private void DeleteStructure()
		{
			if(this.PolicyControl.CanUpdateModels())
			{
				KeyInfo vKeyInfo = Folders.HitNodeInfo;

				Structure vStructure = Workspace.Models.FindStructure(vKeyInfo.Id);

				if(vKeyInfo.RefType != KeyRefType.Structure || vStructure == null) return;

				Model vModel = Workspace.Models.Find(vStructure.ModelId);

				if(vModel == null) return;

				// The warning text depends on the template: resource 511 when the structure's name
				// and data type are defined among its distinct properties, otherwise 510.
				if(TaskDialog.Show(ResModule.LoadResString(Types.Templates.GetDistinctProperties(vModel.TemplateId).IsDefined(vStructure.Name, vStructure.DataTypeId, false) ? 
					511 : 510), TaskDialogIcon.Warning, TaskDialogButton.YesNo, null, null) == TaskDialogButton.No) return;

				if(this.PolicyControl.CanUpdate( vModel.Uri) )
				{
					if(!ManagedAPI.DeleteStructure(vModel, vStructure)) return;

					MyApp.IdeManager.SyncWorkspaces(Parent, vModel);

					Folders.RaiseOnAfterSelect();
				}
				else
					ErrorDialog.Show(GenericError.UpdateDenied, vStructure.Uri);
			}
			else
				ErrorDialog.Show(GenericError.UpdateDenied);
		}

		private void UpdateStructure()
		{
			KeyInfo vKeyInfo = Folders.HitNodeInfo;

			Structure vStructure = Workspace.Models.FindStructure(vKeyInfo.Id);

			if(vKeyInfo.RefType != KeyRefType.Structure || vStructure == null) return;

			Model vModel = Workspace.Models.Find(vStructure.ModelId);

			if(vModel == null) return;

			// Cancelling the edit dialog skips the sync and the refresh.
			if(Data.ShowEditStructure(vModel, vStructure) != DialogResult.OK) return;

			MyApp.IdeManager.SyncWorkspaces(Parent, vModel);

			Folders.RaiseOnAfterSelect();
		}

	}


}

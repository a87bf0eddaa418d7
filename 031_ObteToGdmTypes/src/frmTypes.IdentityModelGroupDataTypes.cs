/*
 * Handles deletion and live refresh of identity, model, group and data types in the form's shared
 * rptClient report grid. Each Delete method checks delete rights for the whole category first. It
 * then takes a single-row path that asks for confirmation by name, or a multi-row path that works
 * on the whole selection, and removes grid rows only when the manager reports success. Each Sync
 * handler applies Created, Updated or Deleted events from the manager to the grid, but only while
 * the form is not busy and the grid is showing that event's category (_SelType).
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AxXtremeReportControl;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using XtremeReportControl;

namespace ObteTo.Gdm.Types {
    internal partial class frmTypes : Form {
        #region Private Methods
        /// <summary>
        /// Deletes the selected identity types. The order is: category right, confirmation,
        /// system-type refusal, per-item right, then the manager call. Model, group and data types
        /// follow the same flow with their own types, resource ids and manager calls.
        /// </summary>
        void DeleteIdentityType() {
            // The category-wide check comes before any dialog, so a user without rights never sees
            // a confirmation prompt.
            if (!_MngRef.PolicyControl.CanDelete(MetaType.IdentityTypes)) {
                ErrorDialog.Show(GenericError.AccessDenied);
                return;
            }

            // Only a count of exactly one takes the single-item path. Any other count, including
            // zero, falls to the else branch and its batch confirmation.
            if (rptClient.SelectedRows.Count == 1) {
                var lType = (IdentityType)rptClient.SelectedRows[0].Record.Tag;

                // The confirmation comes before the IsSystem test, so a system type is refused
                // only after the user has answered Yes. Any answer other than Yes leaves
                // everything unchanged.
                if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(114, lType.Name), Ixbetia.WinACL.TaskDialogIcon.Question, Ixbetia.WinACL.TaskDialogButton.Yes | Ixbetia.WinACL.TaskDialogButton.No) != Ixbetia.WinACL.TaskDialogButton.Yes)
                    return;

                if (lType.IsSystem) {
                    Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(383, "identity type"), Ixbetia.WinACL.TaskDialogIcon.Error);
                    return;
                }

                // This is a second permission check, against this item's own Uri. The row is
                // removed only when DeleteIdentityType returns true, so a failed delete leaves the
                // grid as it was.
                if (_MngRef.PolicyControl.CanDelete(lType.Uri)) {
                    if (_MngRef.DeleteIdentityType(lType))
                        rptClient.RemoveSelected();
                }
                else ErrorDialog.Show(GenericError.AccessDenied, lType.Uri);
            }
            else if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(345, "identity types"), Ixbetia.WinACL.TaskDialogIcon.Question, Ixbetia.WinACL.TaskDialogButton.Yes | Ixbetia.WinACL.TaskDialogButton.No) == Ixbetia.WinACL.TaskDialogButton.Yes)
            {
                // The Tags of the selected rows are collected into one IdentityTypes batch. If
                // even one of them is a system type, the batch is refused and nothing is deleted.
                var lTypes = new IdentityTypes(rptClient.GetSelItems<IdentityType>());

                if (lTypes.Any(type => type.IsSystem)) {
                    Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(346, "identity types"), Ixbetia.WinACL.TaskDialogIcon.Error);
                    return;
                }

                // Rights are checked on all Uris at once. The access error here, unlike the
                // single-item one, names no Uri. Deletion goes by ids, and the selected rows are
                // removed only on a true result.
                if (_MngRef.PolicyControl.CanDelete(lTypes.GetUris())) {
                    if (_MngRef.DeleteIdentityTypes(lTypes.GetIds()))
                        rptClient.RemoveSelected();
                }
                else ErrorDialog.Show(GenericError.AccessDenied);
            }
        }

        /// <summary>
        /// Keeps the grid in step with identity type changes reported by the manager, without
        /// reloading the whole list for creates and updates.
        /// </summary>
        void Sync_OnIdentityType(object sender, ExecutionEventArgs e) {
            // Events arriving while _IsBusy is set, or while the grid shows another category, are
            // dropped. This keeps rows of a different type out of the grid.
            if (_IsBusy || _SelType != MetaType.IdentityTypes)
                return;

            switch (e.Method) {
                case ExecutionMethod.Created:
                    var lType = (IdentityType)e.Item;
                    // Identity rows use six cells: 0 kind icon, 1 blank, 2 uniqueness icon, 3 Id,
                    // 4 Code, 5 Name. The Updated branch below writes to cells 2, 4 and 5, so this
                    // order and those indexes must change together.
                    var lRecord = rptClient.Records.Add();

                    lRecord.AddItem("").Icon = 1110;
                    lRecord.AddItem("");
                    var lUniqueItem = lRecord.AddItem("");
                    // Icon 1704 pairs with the tooltip "Unique" and 1705 with "Non-unique". The
                    // Updated branch repeats the same pairing.
                    if (lType.IsUnique) {
                        lUniqueItem.Icon = 1704;
                        lUniqueItem.Tooltip = "Unique";
                    }
                    else {
                        lUniqueItem.Icon = 1705;
                        lUniqueItem.Tooltip = "Non-unique";
                    }
                    lRecord.AddItem(lType.Id);
                    lRecord.AddItem(Strings.Trim(lType.Code));
                    lRecord.AddItem(Strings.Trim(lType.Name));
                    // Tag holds the type object itself. The Delete methods read it back from the
                    // selected rows, and the Updated branch compares against it.
                    lRecord.Tag = lType;

                    // Populate rebuilds the visible rows from Records, so it must run before
                    // SelectRow can find the new record.
                    rptClient.Populate();
                    rptClient.SelectRow(lRecord);
                    break;
                case ExecutionMethod.Updated:
                    // Updates are applied only when exactly one row is selected. With none or
                    // several selected, the grid keeps its old values.
                    if (rptClient.SelectedRows.Count != 1)
                        break;

                    var lNewType = (IdentityType)e.Item;
                    var lSelRecord = rptClient.SelectedRows[0].Record;

                    // The update is written only when the selected record's Tag equals the event's
                    // item. A change to some other, unselected type is not shown until the list
                    // reloads.
                    if (!lSelRecord.Tag.Equals(lNewType))
                        break;

                    if (lNewType.IsUnique) {
                        lSelRecord[2].Icon = 1704;
                        lSelRecord[2].Tooltip = "Unique";
                    }
                    else {
                        lSelRecord[2].Icon = 1705;
                        lSelRecord[2].Tooltip = "Non-unique";
                    }
                    // Cell 4 is Code and cell 5 is Name, matching the layout built in the Created
                    // branch.
                    lSelRecord[4].Value = Strings.Trim(lNewType.Code);
                    lSelRecord[5].Value = Strings.Trim(lNewType.Name);

                    rptClient.Populate();
                    // The form's selection handler is re-run directly with null sender and args,
                    // so that handler must not rely on either argument.
                    rptClient_SelectionChanged(null, null);
                    break;
                case ExecutionMethod.Deleted:
                    // The selected id is saved before LoadTypes rebuilds every record, then
                    // selected again. If that id is gone, SelectId has nothing to match.
                    var lId = rptClient.GetSelId();
                    LoadTypes();
                    rptClient.SelectId(lId);
                    break;
            }
        }

        /// <summary>
        /// Same flow as DeleteIdentityType for model types, with resource 111 in the single-item
        /// prompt and ModelType as the Tag type.
        /// </summary>
        void DeleteModelType() {
            if (!_MngRef.PolicyControl.CanDelete(MetaType.ModelTypes)) {
                ErrorDialog.Show(GenericError.AccessDenied);
                return;
            }

            if (rptClient.SelectedRows.Count == 1) {
                var lType = (ModelType)rptClient.SelectedRows[0].Record.Tag;

                if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(111, lType.Name), Ixbetia.WinACL.TaskDialogIcon.Question, Ixbetia.WinACL.TaskDialogButton.Yes | Ixbetia.WinACL.TaskDialogButton.No) != Ixbetia.WinACL.TaskDialogButton.Yes)
                    return;

                if (lType.IsSystem) {
                    Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(383, "model type"), Ixbetia.WinACL.TaskDialogIcon.Error);
                    return;
                }

                if (_MngRef.PolicyControl.CanDelete(lType.Uri)) {
                    if (_MngRef.DeleteModelType(lType))
                        rptClient.RemoveSelected();
                }
                else ErrorDialog.Show(GenericError.AccessDenied, lType.Uri);
            }
            else if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(345, "model types"), Ixbetia.WinACL.TaskDialogIcon.Question, Ixbetia.WinACL.TaskDialogButton.Yes | Ixbetia.WinACL.TaskDialogButton.No) == Ixbetia.WinACL.TaskDialogButton.Yes)
            {
                var lTypes = new ModelTypes(rptClient.GetSelItems<ModelType>());

                if (lTypes.Any(type => type.IsSystem)) {
                    Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(346, "model types"), Ixbetia.WinACL.TaskDialogIcon.Error);
                    return;
                }

                if (_MngRef.PolicyControl.CanDelete(lTypes.GetUris())) {
                    if (_MngRef.DeleteModelTypes(lTypes.GetIds()))
                        rptClient.RemoveSelected();
                }
                else ErrorDialog.Show(GenericError.AccessDenied);
            }
        }

        /// <summary>
        /// Mirrors Sync_OnIdentityType for model types, with a different cell layout.
        /// </summary>
        void Sync_OnModelType(object sender, ExecutionEventArgs e) {
            if (_IsBusy || _SelType != MetaType.ModelTypes)
                return;

            switch (e.Method) {
                case ExecutionMethod.Created:
                    var lType = (ModelType)e.Item;
                    var lRecord = rptClient.Records.Add();

                    // Model rows have no uniqueness cell: 0 kind icon, 1 blank, 2 Id, 3 Code, 4
                    // Name, 5 DefaultProfile. This is why the Updated branch writes cells 3, 4 and
                    // 5.
                    lRecord.AddItem("").Icon = 1108;
                    lRecord.AddItem("");
                    lRecord.AddItem(lType.Id);
                    lRecord.AddItem(Strings.Trim(lType.Code));
                    lRecord.AddItem(Strings.Trim(lType.Name));
                    lRecord.AddItem(Strings.Trim(lType.DefaultProfile));
                    lRecord.Tag = lType;

                    rptClient.Populate();
                    rptClient.SelectRow(lRecord);
                    break;
                case ExecutionMethod.Updated:
                    if (rptClient.SelectedRows.Count != 1)
                        break;

                    var lNewType = (ModelType)e.Item;
                    var lSelRecord = rptClient.SelectedRows[0].Record;

                    if (!lSelRecord.Tag.Equals(lNewType))
                        break;

                    lSelRecord[3].Value = Strings.Trim(lNewType.Code);
                    lSelRecord[4].Value = Strings.Trim(lNewType.Name);
                    lSelRecord[5].Value = Strings.Trim(lNewType.DefaultProfile);

                    rptClient.Populate();
                    rptClient_SelectionChanged(null, null);
                    break;
                case ExecutionMethod.Deleted:
                    var lId = rptClient.GetSelId();
                    LoadTypes();
                    rptClient.SelectId(lId);
                    break;
            }
        }

        /// <summary>
        /// Same flow as DeleteIdentityType for group types, using resource 108 in the single-item
        /// prompt and GroupType Tags.
        /// </summary>
        void DeleteGroupType() {
            if (!_MngRef.PolicyControl.CanDelete(MetaType.GroupTypes)) {
                ErrorDialog.Show(GenericError.AccessDenied);
                return;
            }

            if (rptClient.SelectedRows.Count == 1) {
                var lType = (GroupType)rptClient.SelectedRows[0].Record.Tag;

                if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(108, lType.Name), Ixbetia.WinACL.TaskDialogIcon.Question, Ixbetia.WinACL.TaskDialogButton.Yes | Ixbetia.WinACL.TaskDialogButton.No) != Ixbetia.WinACL.TaskDialogButton.Yes)
                    return;

                if (lType.IsSystem) {
                    Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(383, "group type"), Ixbetia.WinACL.TaskDialogIcon.Error);
                    return;
                }

                if (_MngRef.PolicyControl.CanDelete(lType.Uri)) {
                    if (_MngRef.DeleteGroupType(lType))
                        rptClient.RemoveSelected();
                }
                else ErrorDialog.Show(GenericError.AccessDenied, lType.Uri);
            }
            else if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(345, "group types"), Ixbetia.WinACL.TaskDialogIcon.Question, Ixbetia.WinACL.TaskDialogButton.Yes | Ixbetia.WinACL.TaskDialogButton.No) == Ixbetia.WinACL.TaskDialogButton.Yes)
            {
                var lTypes = new GroupTypes(rptClient.GetSelItems<GroupType>());

                if (lTypes.Any(type => type.IsSystem)) {
                    Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(346, "group types"), Ixbetia.WinACL.TaskDialogIcon.Error);
                    return;
                }

                if (_MngRef.PolicyControl.CanDelete(lTypes.GetUris())) {
                    if (_MngRef.DeleteGroupTypes(lTypes.GetIds()))
                        rptClient.RemoveSelected();
                }
                else ErrorDialog.Show(GenericError.AccessDenied);
            }
        }

        /// <summary>
        /// Mirrors the other Sync handlers for group types, whose rows stop at the Name cell.
        /// </summary>
        void Sync_OnGroupType(object sender, ExecutionEventArgs e) {
            if (_IsBusy || _SelType != MetaType.GroupTypes)
                return;

            switch (e.Method) {
                case ExecutionMethod.Created:
                    var lType = (GroupType)e.Item;
                    var lRecord = rptClient.Records.Add();

                    // Group rows hold five cells: 0 kind icon, 1 blank, 2 Id, 3 Code, 4 Name. The
                    // Updated branch rewrites only cells 3 and 4.
                    lRecord.AddItem("").Icon = 1106;
                    lRecord.AddItem("");
                    lRecord.AddItem(lType.Id);
                    lRecord.AddItem(Strings.Trim(lType.Code));
                    lRecord.AddItem(Strings.Trim(lType.Name));
                    lRecord.Tag = lType;

                    rptClient.Populate();
                    rptClient.SelectRow(lRecord);
                    break;
                case ExecutionMethod.Updated:
                    if (rptClient.SelectedRows.Count != 1)
                        break;

                    var lNewType = (GroupType)e.Item;
                    var lSelRecord = rptClient.SelectedRows[0].Record;

                    if (!lSelRecord.Tag.Equals(lNewType))
                        break;

                    lSelRecord[3].Value = Strings.Trim(lNewType.Code);
                    lSelRecord[4].Value = Strings.Trim(lNewType.Name);

                    rptClient.Populate();
                    rptClient_SelectionChanged(null, null);
                    break;
                case ExecutionMethod.Deleted:
                    var lId = rptClient.GetSelId();
                    LoadTypes();
                    rptClient.SelectId(lId);
                    break;
            }
        }

        /// <summary>
        /// Same flow as DeleteIdentityType for data types, using resource 105 in the single-item
        /// prompt, DataType Tags and the DataTypes batch.
        /// </summary>
        void DeleteDataType() {
            if (!_MngRef.PolicyControl.CanDelete(MetaType.DataTypes)) {
                ErrorDialog.Show(GenericError.AccessDenied);
                return;
            }

            if (rptClient.SelectedRows.Count == 1) {
                var lType = (DataType)rptClient.SelectedRows[0].Record.Tag;

                if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(105, lType.Name), Ixbetia.WinACL.TaskDialogIcon.Question, Ixbetia.WinACL.TaskDialogButton.Yes | Ixbetia.WinACL.TaskDialogButton.No) != Ixbetia.WinACL.TaskDialogButton.Yes)
                    return;

                if (lType.IsSystem) {
                    Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(383, "data type"), Ixbetia.WinACL.TaskDialogIcon.Error);
                    return;
                }

                if (_MngRef.PolicyControl.CanDelete(lType.Uri)) {
                    if (_MngRef.DeleteDataType(lType))
                        rptClient.RemoveSelected();
                }
                else ErrorDialog.Show(GenericError.AccessDenied, lType.Uri);
            }
            else if (Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(345, "data types"), Ixbetia.WinACL.TaskDialogIcon.Question, Ixbetia.WinACL.TaskDialogButton.Yes | Ixbetia.WinACL.TaskDialogButton.No) == Ixbetia.WinACL.TaskDialogButton.Yes)
            {
                var lTypes = new DataTypes(rptClient.GetSelItems<DataType>());

                if (lTypes.Any(type => type.IsSystem)) {
                    Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(346, "data types"), Ixbetia.WinACL.TaskDialogIcon.Error);
                    return;
                }

                // As in the other batch paths, the selected rows are removed only when
                // DeleteDataTypes returns true.
                if (_MngRef.PolicyControl.CanDelete(lTypes.GetUris())) {
                    if (_MngRef.DeleteDataTypes(lTypes.GetIds()))
                        rptClient.RemoveSelected();
                }
                else ErrorDialog.Show(GenericError.AccessDenied);
            }
        }
        #endregion
    }
}

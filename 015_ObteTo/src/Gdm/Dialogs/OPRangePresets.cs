/*
 * Lets the user list, add, edit and delete named range presets on an options page. The list view
 * and the _Presets list are kept in step: each list item's Tag holds the same RangePreset object
 * that _Presets holds. Add and Edit open the shared range picker through _MngRef with
 * RangeDialog_OnAction as its callback, and _Action tells that callback which command is running.
 * Changes stay in _Presets until Commit saves them, and Undo or DefaultAll reloads them from
 * RangePreset.RangePresets.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Dialogs
{
    internal partial class OPRangePresets : OptionPage
    {
        /// <summary>
        /// Builds only the controls and images; without a manager no presets are loaded, and Add or
        /// Edit would need _MngRef.
        /// </summary>
        public OPRangePresets()
        {
            InitializeComponent();
            InitializeControls();
        }
        public OPRangePresets(CommonDialogs manager) : this()
        {
            _MngRef = manager;
            // The sync runs before InitializePresets, so the list is filled after it.
            CommonDialogs.SyncRangePresets();
            InitializePresets();
        }
        /// <summary>
        /// Working copy of the presets; matches against it compare Code without regard to case.
        /// </summary>
        private readonly List<RangePreset> _Presets = new(50);
        private readonly CommonDialogs _MngRef;
        /// <summary>
        /// Set by each command so the picker callback only checks for duplicates while adding.
        /// </summary>
        private MenuCmdFlag _Action;

        private void AddRange()
        {
            _Action = MenuCmdFlag.Add;
            // The callback is set before the picker opens and cleared after it closes, so it only
            // runs for this command.
            _MngRef.Callback = RangeDialog_OnAction;
            DialogResult r = _MngRef.ShowSelectRange(RangeKind.Series, RangePickerOption.DefineRange, null);
            if (r == DialogResult.OK)
            {
                RangeUri ru = _MngRef.SelRangeUri;
                // The Code is the entered name with spaces removed; for example "My Range" gives
                // Code "MyRange" and Name "My Range".
                RangePreset rp = new(ru.GetParameter("PresetName").Replace(" ", string.Empty), ru.GetParameter("PresetName"), string.Empty);
                // The name parameter is removed so the stored range string keeps only the range
                // itself.
                ru.RemoveParameter("PresetName");
                rp.Range = ru.GetOriginalUri();
                ListViewItem item = lvPresets.Items.Add(null, rp.Name, "1404");
                item.SubItems.Add("User-defined");
                item.Tag = rp;
                item.Selected = true;
                item.EnsureVisible();
                lvPresets.Select();
                _Presets.Add(rp);
                SetChanged();
            }
            _MngRef.Callback = null;
        }

        private void EditRange()
        {
            RangePreset rp = (RangePreset)lvPresets.SelectedItems[0].Tag;
            _Action = MenuCmdFlag.Edit;
            _MngRef.Callback = RangeDialog_OnAction;
            RangeUri ru = new(rp.Range, RangeKind.Series);
            ru.SetParameter("PresetName", rp.Name);
            // The name is passed in but its field is disabled, so the Code used for the match
            // below stays the same.
            DialogResult r = _MngRef.ShowSelectRange(ru, RangePickerOption.Override | RangePickerOption.DefineRange | RangePickerOption.DisableRangeName, null);
            if (r == DialogResult.OK)
            {
                ru = _MngRef.SelRangeUri;
                ru.RemoveParameter("PresetName");
                rp.Range = ru.GetOriginalUri();
                // Replaces the matching entry with the updated object, matching Code without
                // regard to case.
                for (int i = 0; i < _Presets.Count; i++)
                {
                    if (string.Compare(_Presets[i].Code, rp.Code, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        _Presets[i] = rp;
                        break;
                    }
                }
                lvPresets.SelectedItems[0].Tag = rp;
                SetChanged();
            }
            _MngRef.Callback = null;
        }
        private void DeleteRange()
        {
            RangePreset rp = (RangePreset)lvPresets.SelectedItems[0].Tag;
            _Action = MenuCmdFlag.Delete;
            // Any answer but Yes leaves both lists unchanged.
            TaskDialogButton r = TaskDialog.Show(ResModule.LoadResString(372, rp.Name), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null);
            if (r != TaskDialogButton.Yes) return;
            for (int i = 0; i < _Presets.Count; i++)
            {
                if (string.Compare(_Presets[i].Code, rp.Code, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    _Presets.RemoveAt(i);
                    break;
                }
            }
            // The view item is removed after the list entry, while the selection still points at
            // it.
            lvPresets.Items.Remove(lvPresets.SelectedItems[0]);
            SetChanged();
        }
        private void RangeDialog_OnAction(object? sender, DialogActionEventArgs e)
        {
            if (_Action == MenuCmdFlag.Add)
            {
                RangeUri ru = (RangeUri)e.WParam;
                string sv = ru.GetParameter("PresetName").Replace(" ", string.Empty);
                // Returns quietly when no existing Code matches; "my range" against an existing
                // "MyRange" matches and is rejected.
                if (_Presets.All(preset => string.Compare(preset.Code, sv, StringComparison.OrdinalIgnoreCase) != 0)) return;
                TaskDialog.Show(ResModule.LoadResString(371, ru.GetParameter("PresetName")), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
                // Marks the picker action as cancelled after the user is told the name is taken.
                e.Cancel = true;
            }
        }
        protected override void Commit()
        {
            // The working list is saved before the base commit runs.
            CommonDialogs.SaveRangePresets(_Presets);
            base.Commit();
        }

        protected override void Apply()
        {
            SettingsManager.ApplyTheme(this);
            base.Apply();
        }

        protected override void OnDialogAction(DialogActionEventArgs e)
        {
            DialogAction da = e.Action;
            // Both actions reload the list from RangePreset.RangePresets, dropping unsaved adds,
            // edits and deletes.
            if (da == DialogAction.DefaultAll || da == DialogAction.Undo)
            {
                InitializePresets();
                SetChanged();
            }
        }
        #region Events Handling
        private void tsCmds_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Equals(tbNew)) AddRange();
            else if (e.ClickedItem.Equals(tbEdit)) EditRange();
            else if (e.ClickedItem.Equals(tbDelete)) DeleteRange();
        }
        private void lvPresets_DoubleClick(object sender, EventArgs e)
        {
            // Edit is enabled only for one selected user-defined preset, so a double-click on
            // anything else does nothing.
            if (tbEdit.Enabled) EditRange();
        }
        private void lvPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvPresets.SelectedItems.Count == 1)
            {
                RangePreset rp = (RangePreset)lvPresets.SelectedItems[0].Tag;
                // System presets can be neither edited nor deleted.
                tbEdit.Enabled = !rp.IsStock;
                tbDelete.Enabled = tbEdit.Enabled;
            }
            else
            {
                tbEdit.Enabled = false;
                tbDelete.Enabled = false;
            }
        }
        #endregion
        private void InitializeControls()
        {
            SuspendLayout();
            tbNew.Image = GlobalResources.LoadGlbResImage(647, ImageSize.Large);
            tbEdit.Image = GlobalResources.LoadGlbResImage(547, ImageSize.Large);
            tbDelete.Image = GlobalResources.LoadGlbResImage(546, ImageSize.Large);
            lvPresets.SmallImageList = GlobalResources.NewImageList(ImageSize.Large);
            // Adds the "1404" image that each preset item uses by key.
            GlobalResources.AddGlbResImages(lvPresets.SmallImageList, ["1404"], ImageSize.Large);
            SettingsManager.ApplyTheme(this);
            ResumeLayout();
        }
        private void InitializePresets()
        {
            _Presets.Clear();
            // Copies the current presets into the working list so that edits go to _Presets.
            _Presets.AddRange(RangePreset.RangePresets.ToArray());
            lvPresets.BeginUpdate();
            lvPresets.Items.Clear();
            foreach (RangePreset rp in _Presets)
            {
                ListViewItem item = lvPresets.Items.Add(null, rp.Name, "1404");
                item.SubItems.Add(rp.IsStock ? "System" : "User-defined");
                item.Tag = rp;
            }
            lvPresets.EndUpdate();
        }
    }
}

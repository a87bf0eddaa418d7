/*
 * Lets the user edit an ordered list of unique strings, or only view it when opened read-only.
 * Edits go to a private StringCollection and to the ListBox in step, so both must always hold the
 * same items in the same order. A 120 ms timer turns each toolbar button on or off from the text
 * box, the selection and the item count. Keyboard shortcuts check those same Enabled flags, so
 * shortcuts follow the same rules as the buttons. On OK the collection goes to the manager's
 * callback first, and then to the manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using static Ixbetia.WinAPI.WinDeclarations;

namespace ObteTo.Gdm.Dialogs
{
    internal partial class frmEnumerations : Form
    {
        /// <summary>
        /// Win32 list box message that returns the index of the item with the focus rectangle, used
        /// when nothing is selected.
        /// </summary>
        private const int LB_GETCARETINDEX = 0x019F;
        /// <summary>
        /// Each IMG_ value is both the image resource id for a toolbar button and the Tag that
        /// CmdTimer_Tick switches on to decide whether that button is enabled.
        /// </summary>
        private const int IMG_NEW = 500;
        private const int IMG_INSERTABOVE = 1736;
        private const int IMG_INSERTBELOW = 1737;
        private const int IMG_REPLACE = 763;
        private const int IMG_DELETE = 759;
        private const int IMG_MOVEUP = 1711;
        private const int IMG_MOVEDOWN = 1713;
        private const int IMG_SORT = 1734;

        /// <summary>
        /// Created only in editable mode, so it stays null for read-only dialogs; FormClosing
        /// checks for that.
        /// </summary>
        private Timer CmdTimer;
        private readonly CommonDialogs _MngRef;
        private readonly DialogActionEventHandler _Callback;
        /// <summary>
        /// Working copy that every edit changes; the caller's sequence is never modified.
        /// </summary>
        private readonly StringCollection _Enumerations;
        private readonly bool _ReadOnly;
        /// <summary>
        /// Re-entrancy flag for CmdTimer_Tick.
        /// </summary>
        private bool _IsBusy;

        public frmEnumerations(CommonDialogs manager, IEnumerable<string> enumerations, bool readOnly)
        {
            InitializeComponent();
            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            // A null sequence gives an empty list; otherwise the copy is built from Distinct(true)
            // over the input.
            _Enumerations = enumerations is object ? new StringCollection(enumerations.Distinct(true)) : new StringCollection();
            _ReadOnly = readOnly;
        }

        /// <summary>
        /// Returning after Cancel keeps the dialog open. Handled closes it with DialogResult.None
        /// and skips SelEnumerations. Otherwise, or with no callback, the list is stored on the
        /// manager and the dialog ends with OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_Callback is object)
            {
                var eArgs = new DialogActionEventArgs(DialogAction.OK, _Enumerations);
                _Callback(this, eArgs);
                if (eArgs.Cancel)
                {
                    return;
                }

                if (eArgs.Handled)
                {
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }

            _MngRef.SelEnumerations = _Enumerations;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void NewItem()
        {
            txtEnum.Clear();
            txtEnum.Select();
        }

        /// <summary>
        /// The text is not checked for empty or duplicate input here; the timer disables the insert
        /// buttons and the Enter keys in those cases. Example: with [a,b,c] and index 1 selected,
        /// inserting "x" below gives index 2 and [a,b,x,c].
        /// </summary>
        private void InsertItem(bool bAbove)
        {
            var sItem = Strings.Trim(txtEnum.Text);
            int index = lstEnums.SelectedIndex;
            // With no selection, the caret item stands in as the anchor so insertion still lands
            // beside the last focused row.
            if (index == -1 && _Enumerations.Count > 0)
            {
                index = SendMessageByVal(lstEnums.Handle, LB_GETCARETINDEX, 0, 0);
            }

            // add
            if (_Enumerations.Count == 0 || index > _Enumerations.Count - 1)
            {
                _Enumerations.Add(sItem);
                lstEnums.Items.Add(sItem);
                index = lstEnums.Items.Count - 1;
            }

            // insert
            else if (bAbove)
            {
                _Enumerations.Insert(index, sItem);
                lstEnums.Items.Insert(index, sItem);
            }
            else
            {
                index += 1;
                _Enumerations.Insert(index, sItem);
                lstEnums.Items.Insert(index, sItem);
            }

            // select
            lstEnums.SelectedIndices.Clear();
            EnsureVisible(index);
            NewItem();
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Expects exactly one selected item, which the Replace button's Enabled rule and the
        /// Shift+Enter check ensure.
        /// </summary>
        private void ReplaceItem()
        {
            var sItem = Strings.Trim(txtEnum.Text);
            int index = lstEnums.SelectedIndex;
            _Enumerations[index] = sItem;
            // The ListBox row is removed and inserted again so that its shown text changes.
            lstEnums.Items.RemoveAt(index);
            lstEnums.Items.Insert(index, sItem);
            lstEnums.SelectedIndex = index;
            NewItem();
            btnOK.Enabled = true;
        }

        private void DeleteItem()
        {
            // Removing a row also removes its index from SelectedIndices, so the loop always takes
            // entry 0 and ends when the selection is empty.
            while (lstEnums.SelectedIndices.Count > 0)
            {
                _Enumerations.RemoveAt(lstEnums.SelectedIndices[0]);
                lstEnums.Items.RemoveAt(lstEnums.SelectedIndices[0]);
            }

            // select new
            if (lstEnums.Items.Count > 0)
            {
                lstEnums.SelectedIndex = SendMessageByVal(lstEnums.Handle, LB_GETCARETINDEX, 0, 0);
            }

            if (!lstEnums.Focused)
            {
                lstEnums.Select();
            }

            btnOK.Enabled = true;
        }

        /// <summary>
        /// Example: [a,b,c] with index 2 moving up gives newIndex 1. The swap makes the collection
        /// [a,c,b]; RemoveAt(2) leaves the list [a,b]; inserting _Enumerations[1] ("c") at 1 gives
        /// [a,c,b], matching the collection.
        /// </summary>
        private void MoveItem(bool bUp)
        {
            int index = lstEnums.SelectedIndex;
            int newIndex = bUp ? index - 1 : index + 1;
            int maxIndex = lstEnums.Items.Count - 1;
            // Stops at either end, and also when nothing is selected (index -1).
            if (!index.IsBetween(0, maxIndex) || !newIndex.IsBetween(0, maxIndex))
            {
                return;
            }

            _Enumerations.Swap(index, newIndex);
            lstEnums.Items.RemoveAt(index);
            lstEnums.Items.Insert(newIndex, _Enumerations[newIndex]);
            EnsureVisible(newIndex);
            if (!lstEnums.Focused)
            {
                lstEnums.Select();
            }

            btnOK.Enabled = true;
        }

        /// <summary>
        /// Shared Click handler for every toolbar button; it dispatches on which button raised the
        /// event.
        /// </summary>
        private void tsbNew_Click(object sender, EventArgs e)
        {
            if (ReferenceEquals(sender, tsbNew))
            {
                NewItem();
            }
            else if (ReferenceEquals(sender, tsbInsertAbove))
            {
                InsertItem(true);
            }
            else if (ReferenceEquals(sender, tsbInsertBelow))
            {
                InsertItem(false);
            }
            else if (ReferenceEquals(sender, tsbReplace))
            {
                ReplaceItem();
            }
            else if (ReferenceEquals(sender, tsbDelete))
            {
                DeleteItem();
            }
            else if (ReferenceEquals(sender, tsbMoveUp))
            {
                MoveItem(true);
            }
            else if (ReferenceEquals(sender, tsbMoveDown))
            {
                MoveItem(false);
            }
            else if (ReferenceEquals(sender, tsbSortAsc))
            {
                _Enumerations.Sort();
                // Rebuilds the whole list from the sorted collection and selects the last item.
                LoadEnumerations();
                btnOK.Enabled = true;
            }
        }

        /// <summary>
        /// Plain Enter inserts below. This works while typing because the text box clears
        /// AcceptButton when it has focus, and KeyPreview lets the form see the key.
        /// </summary>
        private void frmEnumerations_KeyUp(object sender, KeyEventArgs e)
        {
            // A held modifier is left to KeyDown, so Ctrl+Enter and Shift+Enter do not also insert
            // below.
            if (_ReadOnly || e.Modifiers != Keys.None)
            {
                return;
            }

            if (e.KeyCode == Keys.Enter && tsbInsertBelow.Enabled)
            {
                InsertItem(false);
                e.SuppressKeyPress = true;
            }
        }

        private void frmEnumerations_KeyDown(object sender, KeyEventArgs e)
        {
            if (_ReadOnly)
            {
                return;
            }

            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                        {
                            if (tsbInsertAbove.Enabled)
                            {
                                InsertItem(true);
                                e.SuppressKeyPress = true;
                            }

                            break;
                        }

                    case Keys.Delete:
                        {
                            if (tsbDelete.Enabled)
                            {
                                DeleteItem();
                                e.SuppressKeyPress = true;
                            }

                            break;
                        }

                    case Keys.N:
                        {
                            if (tsbNew.Enabled)
                            {
                                NewItem();
                                e.SuppressKeyPress = true;
                            }

                            break;
                        }
                }
            }
            else if (e.Shift)
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                        {
                            if (tsbReplace.Enabled)
                            {
                                ReplaceItem();
                                e.SuppressKeyPress = true;
                            }

                            break;
                        }

                    case Keys.Up:
                        {
                            if (tsbMoveUp.Enabled)
                            {
                                MoveItem(true);
                                e.SuppressKeyPress = true;
                            }

                            break;
                        }

                    case Keys.Down:
                        {
                            if (tsbMoveDown.Enabled)
                            {
                                MoveItem(false);
                                e.SuppressKeyPress = true;
                            }

                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Separators have a null Tag, which Convert.ToInt32 turns into 0, matching no case. The
        /// New button's tag has no case either, so it is never disabled.
        /// </summary>
        private void CmdTimer_Tick(object sender, EventArgs e)
        {
            if (_IsBusy)
            {
                return;
            }

            _IsBusy = true;
            string sItem = Strings.Trim(txtEnum.Text);
            int selIndex = lstEnums.SelectedIndex;
            int selCount = lstEnums.SelectedIndices.Count;
            int itemCount = lstEnums.Items.Count;
            foreach (ToolStripItem control in tsCmds.Items)
            {
                switch (Convert.ToInt32(control.Tag))
                {
                    case IMG_INSERTABOVE:
                    case IMG_INSERTBELOW:
                        {
                            // FindStringExact ignores case, so "Abc" cannot be inserted when "abc"
                            // is already listed.
                            control.Enabled = !string.IsNullOrEmpty(sItem) && lstEnums.FindStringExact(sItem) == -1;
                            break;
                        }

                    case IMG_REPLACE:
                        {
                            int index = lstEnums.FindStringExact(sItem);
                            // Allowed when the text is new or equals the selected item itself.
                            // Example: with [a,b] and index 0 selected, the text "b" finds index
                            // 1, which is not 0, so Replace is disabled.
                            control.Enabled = !string.IsNullOrEmpty(sItem) && selCount == 1 && selIndex > -1 && (index == -1 || index == selIndex);
                            break;
                        }

                    case IMG_DELETE:
                        {
                            control.Enabled = selCount > 0;
                            break;
                        }

                    case IMG_MOVEUP:
                        {
                            control.Enabled = selCount == 1 && selIndex > 0;
                            break;
                        }

                    case IMG_MOVEDOWN:
                        {
                            control.Enabled = selCount == 1 && selIndex < itemCount - 1;
                            break;
                        }

                    case IMG_SORT:
                        {
                            control.Enabled = itemCount > 1;
                            break;
                        }
                }
            }

            _IsBusy = false;
        }

        /// <summary>
        /// Without a default button, Enter in the text box reaches KeyUp and inserts the item
        /// instead of pressing OK.
        /// </summary>
        private void txtEnu_GotFocus(object sender, EventArgs e)
        {
            AcceptButton = null;
        }

        private void txtEnu_LostFocus(object sender, EventArgs e)
        {
            AcceptButton = btnOK;
        }

        private void LoadEnumerations()
        {
            lstEnums.Items.Clear();
            foreach (var item in _Enumerations)
            {
                // Only the shown text is trimmed; the stored entry keeps any surrounding
                // whitespace.
                lstEnums.Items.Add(Strings.Trim(item));
            }

            if (lstEnums.Items.Count > 0)
            {
                EnsureVisible(lstEnums.Items.Count - 1);
            }
        }

        /// <summary>
        /// Scrolls only when the row is above the top row or more than 15 rows below it. Example:
        /// with TopIndex 10 and index 30, 30 &gt; 25, so row 30 becomes the top row.
        /// </summary>
        private void EnsureVisible(int index)
        {
            lstEnums.SelectedIndex = index;
            if (index < lstEnums.TopIndex || index > lstEnums.TopIndex + 15)
            {
                lstEnums.TopIndex = index;
            }
        }

        private void frmEnumerations_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            SettingsManager.RestoreState(this);
            SettingsManager.ApplyTheme(this);

            // tsbNew
            {
                // Items are found by position in tsCmds.Items, with separators at 1, 4, 7 and 10.
                // Reordering the designer's item list would give images, tooltips and Tags to the
                // wrong buttons.
                ToolStripItem tsb = tsCmds.Items[0];
                tsb.ToolTipText = "New (Ctrl+N)";
                tsb.Image = GlobalResources.LoadGlbResImage(IMG_NEW, ImageSize.Small);
                tsb.Tag = IMG_NEW;
            }

            // tsbInsertAbove
            {
                ToolStripItem tsb = tsCmds.Items[2];
                tsb.ToolTipText = "Insert Above (Ctrl+Enter)";
                tsb.Image = GlobalResources.LoadGlbResImage(IMG_INSERTABOVE, ImageSize.Small);
                tsb.Tag = IMG_INSERTABOVE;
            }

            // tsbInsertBelow
            {
                ToolStripItem tsb = tsCmds.Items[3];
                tsb.ToolTipText = "Insert Below (Enter)";
                tsb.Image = GlobalResources.LoadGlbResImage(IMG_INSERTBELOW, ImageSize.Small);
                tsb.Tag = IMG_INSERTBELOW;
            }

            // tsbReplace
            {
                ToolStripItem tsb = tsCmds.Items[5];
                tsb.ToolTipText = "Replace (Shift+Enter)";
                tsb.Image = GlobalResources.LoadGlbResImage(IMG_REPLACE, ImageSize.Small);
                tsb.Tag = IMG_REPLACE;
            }

            // tsbDelete
            {
                ToolStripItem tsb = tsCmds.Items[6];
                tsb.ToolTipText = "Delete (Ctrl+Del)";
                tsb.Image = GlobalResources.LoadGlbResImage(IMG_DELETE, ImageSize.Small);
                tsb.Tag = IMG_DELETE;
            }

            // tsbMoveUp
            {
                ToolStripItem tsb = tsCmds.Items[8];
                tsb.ToolTipText = "Move Up (Shift+Up Arrow)";
                tsb.Image = GlobalResources.LoadGlbResImage(IMG_MOVEUP, ImageSize.Small);
                tsb.Tag = IMG_MOVEUP;
            }

            // tsbMoveDown
            {
                ToolStripItem tsb = tsCmds.Items[9];
                tsb.ToolTipText = "Move Down (Shift+Down Arrow)";
                tsb.Image = GlobalResources.LoadGlbResImage(IMG_MOVEDOWN, ImageSize.Small);
                tsb.Tag = IMG_MOVEDOWN;
            }

            // tsbSortAsc
            {
                ToolStripItem tsb = tsCmds.Items[11];
                tsb.ToolTipText = "Sort Ascending";
                tsb.Image = GlobalResources.LoadGlbResImage(IMG_SORT, ImageSize.Small);
                tsb.Tag = IMG_SORT;
            }

            if (_ReadOnly)
            {
                // ResModule.LoadResString is given the current caption as its second argument.
                Text = ResModule.LoadResString(123, Text);
                tsCmds.Enabled = false;
                pnlCmds.Enabled = false;
                pnlCmds.Visible = false;
                txtEnum.ReadOnly = true;
                txtEnum.Visible = false;
                lstEnums.IntegralHeight = false;
                // The list grows by the gap between its top and the text box top (56 - 8 = 48 with
                // the designer layout) and moves up into the freed space. IntegralHeight is turned
                // off so that exact height is kept.
                lstEnums.Height += lstEnums.Top - txtEnum.Top;
                lstEnums.Top = txtEnum.Top;
            }

            ResumeLayout();
            if (!_ReadOnly)
            {
                CmdTimer = new Timer() { Interval = 120, Enabled = true };
                CmdTimer.Tick += CmdTimer_Tick;
            }

            LoadEnumerations();
            // Set after LoadEnumerations so that OK stays disabled until the first edit.
            btnOK.Enabled = false;
            txtEnum.Select();
        }

        private void frmEnumerations_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }

        private void frmEnumerations_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CmdTimer is object)
            {
                CmdTimer.Tick -= CmdTimer_Tick;
                CmdTimer.Dispose();
            }

            SettingsManager.SaveState(this);
        }
    }
}

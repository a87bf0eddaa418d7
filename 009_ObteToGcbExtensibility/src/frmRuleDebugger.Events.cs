/*
 * Handles the rule debugger form's UI events. A report list shows the package's rules or formulas,
 * with a right-click Delete menu, an empty-header placeholder and a way to open a rule's
 * properties. Property-grid edits are validated, normalised into typed PropertyItem values and
 * passed to SyncTestCase. Other handlers keep the code editor's line/column status current,
 * forward activation changes to frmRuleDesigner, reveal the error pane, reapply themes, and load
 * the content and test-case tree when the form is first shown. Whether rules or formulas are shown
 * depends on the package type.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremePropertyGrid;
using XtremeReportControl;
using WaitCursor = ObteTo.Gdm.WaitCursor;

namespace ObteTo.Gcb.Extensibility
{
    internal partial class frmRuleDebugger : IdeFormExt
    {
        #region Event Handling and Functions
        /// <summary>
        /// A right-click on rows opens a context menu only while _Acquired is set. A right-click on
        /// the header opens the column chooser. Any other click on a rules-view item at index 10
        /// whose icon is 1719 opens that row's rule properties.
        /// </summary>
        private void rptItems_MouseUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
        {
            ReportHitTestInfo hitTest = rptItems.HitTest(e.x, e.y);

            if (e.GetMouseButtons() == MouseButtons.Right)
            {
                if (hitTest.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestRows && _Acquired)
                {
                    // A click on empty space below the rows clears the selection, so
                    // GetSelRowsSize returns 0 and the Delete entry below is added disabled.
                    if (hitTest.Row == null)
                        rptItems.ExecSelCmd(ListSelectMethod.DeselectAll);

                    // The popup is cleared before it is filled and again after use, so it holds
                    // only this menu's entry.
                    CommandBar popup = Dialogs.CmdPopup;    popup.Clear();
                    switch (_ViewMode)
                    {
                        case PackageContentType.Rules:
                        case PackageContentType.Formulas:
                            // Only the Rules and Formulas views get the Delete entry, with command
                            // id 759. In any other view the popup is shown empty.
                            popup.AddEx(XTPControlType.xtpControlButton, 759, "Delete").Enabled = rptItems.GetSelRowsSize() > 0;
                            break;
                    }

                    // TPM_RETURNCMD makes ShowPopup return the chosen command id instead of
                    // dispatching it. Any return value other than 759 does nothing.
                    switch (popup.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD))
                    {
                        case 759:
                            // The delete routine is chosen by package type, not by _ViewMode.
                            if (_Package.Type == RulePackageType.FormulaCurveConstruction) DeleteFormula();
                            else DeleteRule();
                            break;
                    }

                    popup.Clear();
                }
                else if (hitTest.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
                    Dialogs.ShowSelectColumns(rptItems);
            }
            else if (hitTest.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestRows && hitTest.Column != null && hitTest.Item != null &&
                    _ViewMode == PackageContentType.Rules && hitTest.Item.Index == 10 && hitTest.Item.Icon == 1719)
                ShowRuleProperties(hitTest.Row);
        }

        private void rptItems_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            // Keyboard navigation is handed to SelectRow with the pressed key data.
            rptItems.SelectRow(e.GetKeyData());
        }

        private void rptItems_DrawItem(object sender, AxXtremeReportControl._DReportControlEvents_DrawItemEvent e)
        {
            // Custom drawing applies only to cells of the first header row whose trimmed value is
            // empty. Every other cell returns early and gets the control's default drawing.
            if (!rptItems.ShowHeaderRows || !rptItems.HeaderRows[0].Equals(e.row) || Strings.Trim(e.item.Value.ToString()) != string.Empty)
                return;

            Graphics graphics = Graphics.FromHdc(new IntPtr(e.hDC));
            Rectangle rect = new Rectangle(e.left, e.top + 1, e.right, e.bottom);

            switch (_ViewMode)
            {
                case PackageContentType.Rules:
                    // The placeholder prompt goes in item index 3 for rules and index 2 for
                    // formulas. Setting doDefault to false stops the control from drawing over it.
                    if (e.item.Index == 3)
                    {
                        TextRenderer.DrawText(graphics, "Click here to add new rule", null, rect, SystemColors.GrayText, TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                        e.doDefault = false;
                    }
                    break;
                case PackageContentType.Formulas:
                    if (e.item.Index == 2)
                    {
                        TextRenderer.DrawText(graphics, "Click here to add new formula", null, rect, SystemColors.GrayText, TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                        e.doDefault = false;
                    }
                    break;
            }

            // The Graphics wrapper made from the supplied hDC is disposed here on every path that
            // drew something.
            graphics.Dispose();
        }

        /// <summary>
        /// Only DateTime properties respond to the in-place button. A property named "Date" gets a
        /// date-only picker, and all others get a date-and-time picker. If either dialog returns
        /// OK, SelStartDate is written to both the PropertyItem and the grid cell, and then the
        /// test case is synced.
        /// </summary>
        private void pgSettings_InplaceButtonDown(object sender, AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e)
        {
            PropertyGridItem item = e.button.Item;
            PropertyItem prop = item.Tag as PropertyItem;
            if (prop == null) return;

            switch (prop.Type)
            {
                case BaseType.DateTime:
                    if (prop.Name.Equals("Date"))
                    {
                        if (Dialogs.ShowPickDate(new DateTimeCriteria(e.button.Item.Value)) == DialogResult.OK)
                        {
                            prop.ValueAsDateTime = Dialogs.SelStartDate;
                            item.Value = Dialogs.SelStartDate;
                            SyncTestCase(prop);
                        }
                    }
                    else if (Dialogs.ShowPickDateTime(new DateTimeCriteria(e.button.Item.Value)) == DialogResult.OK)
                    {
                        prop.ValueAsDateTime = Dialogs.SelStartDate;
                        item.Value = Dialogs.SelStartDate;
                        SyncTestCase(prop);
                    }

                    break;
            }
        }

        private void pgSettings_AfterEdit(object sender, AxXtremePropertyGrid._DPropertyGridEvents_AfterEditEvent e)
        {
            PropertyItem prop = e.item.Tag as PropertyItem;
            if (prop == null) return;

            // The trimmed text replaces the edited value. An empty entry is accepted unvalidated,
            // and pgSettings_ValueChanged then resets the property.
            e.newValue = Strings.Trim(Convert.ToString(e.newValue));
            if (e.newValue == string.Empty) return;

            switch (prop.Type)
            {
                case BaseType.DateTime:
                    // Setting cancel rejects the edit. For example, "abc" for a Numeric property
                    // fails IsNumeric, so the edit is cancelled.
                    e.cancel = !Information.IsDate(e.newValue);
                    break;
                case BaseType.Numeric:
                    e.cancel = !Information.IsNumeric(e.newValue);
                    break;
            }
        }

        /// <summary>
        /// Converts the committed grid value into the PropertyItem's typed value and writes a
        /// normalised form back into the cell. Unparsable or empty date and numeric input resets
        /// the property and blanks the cell. SyncTestCase runs on every path, including after a
        /// reset.
        /// </summary>
        private void pgSettings_ValueChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
        {
            PropertyGridItem item = e.item;
            PropertyItem prop = item.Tag as PropertyItem;
            if (prop == null) return;

            switch (prop.Type)
            {
                case BaseType.DateTime:
                    if (Information.IsDate(Convert.ToString(item.Value)))
                    {
                        prop.ValueAsDateTime = Convert.ToDateTime(item.Value);
                        // For the "Date" property the time part is dropped, so a value typed with
                        // a time is stored and shown as midnight of that day.
                        if(prop.Name.Equals("Date")) prop.ValueAsDateTime = prop.ValueAsDateTime.Date;
                        item.Value = prop.ValueAsDateTime;
                    }
                    else { prop.Reset(); item.Value = string.Empty; }
                    break;
                case BaseType.Numeric:
                    if (Information.IsNumeric(Convert.ToString(item.Value)))
                    {
                        prop.ValueAsDouble = CoreGlobals.ParseDouble(Convert.ToString(item.Value));
                        // The cell is rewritten with FormatDouble("") output, so what the user
                        // typed is replaced by the property's own number formatting.
                        item.Value = prop.FormatDouble("");
                    }
                    else { prop.Reset(); item.Value = string.Empty; }
                    break;
                default:
                    prop.Value = Strings.Trim(Convert.ToString(item.Value));
                    break;
            }
            SyncTestCase(prop);
        }

        private void codeEditor1_SelectionChanged(object sender, EventArgs e)
        {
            // The status point carries the column as X and the line as Y. Status is cleared
            // whenever the editor lacks focus.
            if (codeEditor1.ContainsFocus)
                SetLineStatusInfo(new Point(codeEditor1.CurrentColumn, codeEditor1.CurrentLine));
            else
                ClearLineStatusInfo();
        }

        private void codeEditor1_GotFocus(object sender, EventArgs e)
        {
            codeEditor1_SelectionChanged(codeEditor1, EventArgs.Empty);         // so that the current line and column information is correctly set
        }

        private void frmRuleDesigner_IdeOverwriteModeChanged(object sender, EventArgs e)
        {
            // The editor's overwrite mode follows the form's OverwriteMode.
            codeEditor1.OverwriteMode = OverwriteMode;
        }

        private void frmRuleDesigner_IdeStatusPaneDoubleClick(object sender, IdeStatusPaneEventArgs e)
        {
            switch (e.CmdId)
            {
                // Both status-pane ids open the go-to-line prompt, but only while the editor has
                // focus and allows it.
                case 2156:
                case 2157:
                    if (codeEditor1.ContainsFocus && codeEditor1.CanGoToLine)
                        codeEditor1.GoToLine();
                    break;
            }
        }

        private void frmRuleDebugger_Deactivate(object sender, EventArgs e)
        {
            // On deactivation frmRuleDesigner receives the package id and the _PackageChanged
            // flag.
            SendIdeMessage(this, typeof(frmRuleDesigner), new IdeMsgEventArgs(IdeMsg.RuleDebuggerDeactivated, IdeMsgOption.None, _Package.Id, _PackageChanged));
        }

        private void frmRuleDebugger_Activated(object sender, EventArgs e)
        {
            // Activation skips the refresh while _SuppressActivate is set or while the report has
            // no columns yet. Otherwise the content is reloaded on every activation.
            if (_SuppressActivate) return;
            if (rptItems.Columns.Count < 1) return;
            if (_Package.Type == RulePackageType.FormulaCurveConstruction) ShowFormulas();
            else ShowRules();
        }

        private void errorListView1_ListChanged(object sender, EventArgs e)
        {
            // The error pane is opened automatically once errors exist. It is never closed here.
            if (errorListView1.Count > 0 && DkPane1.IsPaneClosed(1910))
                DkPane1.ShowPane(1910);
        }

        private void frmRuleDebugger_IdeSettingsChanged(object sender, SettingEventArgs e)
        {
            // Layout is suspended while the theme is reapplied, so the changes are laid out once
            // at ResumeLayout.
            SuspendLayout();

            switch (e.Key)
            {
                case "Settings.VisualThemes":
                    SettingsManager.ApplyTheme(this);
                    break;
            }

            ResumeLayout();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Changed reports _Changed. The separate _PackageChanged flag is what goes to the designer
        /// on deactivation.
        /// </summary>
        public override bool Changed { get { return _Changed; } }
        #endregion

        #region Internal Methods and Functions
        private void frmRuleDebugger_Shown(object sender, EventArgs e)
        {
            // Pending messages are processed first so the form finishes appearing before the wait
            // cursor and loading begin.
            Application.DoEvents();

            using (new WaitCursor())
            {
                if (_Package.Type == RulePackageType.FormulaCurveConstruction) ShowFormulas();
                else ShowRules();
                tvFolders.BeginUpdate();
                LoadTestCases();
                // LoadTestCases must leave at least one root node, since Nodes[0] is selected
                // unconditionally.
                tvFolders.SelectedNode = tvFolders.Nodes[0];
                tvFolders.ExpandAll();
                tvFolders.EndUpdate();
            }
        }
        #endregion
    }
}

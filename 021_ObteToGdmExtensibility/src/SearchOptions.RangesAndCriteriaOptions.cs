/*
 * Handles the criteria editors of the search panel. An edit in the standard property grid or the
 * expression combo is checked against the property's base type and the search kind. It is then
 * stored in the PropertyItem held in the grid item's Tag and shown again in normalised form.
 * Date-range properties get a popup built by ShowRangePopup, whose returned command id selects a
 * date dialog, a relative-rule dialog, a named RangeMethod or a reset. A range item's two from/to
 * children stay read-only and collapsed unless the range is Custom, and GetCriteriaOptions and
 * SetCriteriaOptions copy these values between PropertyItems and an ISimpleCriteria.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Drawing;
using System.Security.Permissions;


using AxXtremeCommandBars;
using AxXtremeDockingPane;
using AxXtremeTaskPanel;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremePropertyGrid;
using XtremeReportControl;

using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.API;

namespace ObteTo.Gdm.Extensibility
{
    public partial class SearchOptions : UserControl, IAppExt, IGdmAPI
    {
        /// <summary>
        /// Popup ids are positive for the two dialogs and Reset, while RangeMethod entries use the
        /// negated enum value, so these constants must stay positive and distinct for the switches
        /// below to tell them apart. RangeDateTimeCommand is also compared with a grid item's Id to
        /// recognise a range item.
        /// </summary>
        private const int RangeDateTimeCommand = 1404;
        private const int RangeRelativeCommand = 1136;
        private const int RangeResetCommand = 1883;

        /// <summary>
        /// Runs after an in-grid edit. The typed text is checked against the property's type, and
        /// for numbers and booleans against the search kind, then stored in the PropertyItem and
        /// written back in normalised form. Text that fails the check resets the property and
        /// blanks the cell.
        /// </summary>
        private void pgStandard_ValueChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e) {
            XtremePropertyGrid.PropertyGridItem item = (PropertyGridItem)e.item;
            PropertyItem pi = item.Tag as PropertyItem;

            // Grid items without a PropertyItem tag are ignored and raise no change.
            if (pi == null) {
                return;
            }

            switch (pi.Type) {
                case BaseType.DateTime:
                    // Because && binds tighter than ||, a relative rule is kept as text whatever
                    // the item's description, while a preset name is kept only when the
                    // description is not the DateTime type name; anything else must parse as a
                    // date.
                    if ((item.Description != BaseType.DateTime.ToString()) && SeriesIndexer.IsPreset(Convert.ToString(item.Value)) || SeriesIndexer.IsRelative(Convert.ToString(item.Value))) {
                        pi.Value = Convert.ToString(item.Value);
                        item.Value = pi.Value;
                    } else if (Information.IsDate(Convert.ToString(item.Value))) {
                        pi.ValueAsDateTime = Convert.ToDateTime(item.Value);
                        item.Value = pi.ValueAsDateTime;
                    } else {
                        pi.Reset();
                        item.Value = string.Empty;
                    }
                    break;
                case BaseType.Numeric:
                    // Numerical searches keep a double, formatted with FormatDouble; other kinds
                    // go through CoreGlobals.ParseInteger and FormatInteger.
                    if (_Kind == SearchKind.Numerical) {
                        if (Information.IsNumeric(Convert.ToString(item.Value))) {
                            pi.ValueAsDouble = CoreGlobals.ParseDouble(Convert.ToString(item.Value));
                            item.Value = pi.FormatDouble();
                        } else {
                            pi.Reset();
                            item.Value = string.Empty;
                        }
                    } else {
                        if (Information.IsNumeric(Convert.ToString(item.Value))) {
                            pi.ValueAsInteger = CoreGlobals.ParseInteger(Convert.ToString(item.Value));
                            item.Value = pi.FormatInteger();
                        } else {
                            pi.Reset();
                            item.Value = string.Empty;
                        }
                    }

                    break;
                case BaseType.Boolean:
                    int x;

                    switch (_Kind) {
                        case SearchKind.Numerical:
                            // The typed text is looked up in the item's constraints and the
                            // returned item data becomes the stored integer; a result of -1 or
                            // less resets the property and blanks the cell.
                            x = item.Constraints.GetItemData(Convert.ToString(item.Value), true);

                            if (x > -1) {
                                pi.ValueAsInteger = x;
                                item.Value = pi.FormatBoolean();
                            } else {
                                pi.Reset();
                                item.Value = string.Empty;
                            }

                            break;
                        case SearchKind.Logical:
                            // Logical searches take the grid's boolean directly with no
                            // reformatting; other kinds leave a boolean property untouched.
                            pi.ValueAsBoolean = (bool)item.Value;
                            break;
                    }

                    break;
                default:
                    // Range items hold text. Picking a preset or relative rule clears and locks
                    // the from/to children, since their dates are only opened for a custom range.
                    switch (pi.Name) {
                        case "ModifiedRange":
                        case "$EffectiveRange":
                            pi.Value = Strings.Trim(Convert.ToString(item.Value));
                            item.Value = pi.Value;

                            if (SeriesIndexer.IsPreset(pi.Value) || SeriesIndexer.IsRelative(pi.Value)) {
                                ResetRangeChildren(item);
                                item.Value = pi.Value;
                            }

                            break;
                        default:
                            pi.Value = Strings.Trim(Convert.ToString(item.Value));
                            break;
                    }

                    break;
            }

            // Reached after every branch, so a reset or an unhandled kind still marks the search
            // changed.
            _Changed = true;
            RaiseOnChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// Offers the range popup when the mouse is released over the right-hand 20 pixels of the
        /// expression combo while a DateTime column is selected. For example, with a width of 150,
        /// X from 130 to 150 qualifies. The result only replaces the combo text; the PropertyItem
        /// is not updated here.
        /// </summary>
        private void cmbExpression_MouseUp(object sender, MouseEventArgs e) {
            PropertyItem pi = null;

            if (tvColumns.SelectedNode != null) {
                pi = tvColumns.SelectedNode.Tag as PropertyItem;
            }

            if (pi == null) {
                return;
            }

            switch (pi.Type) {
                case BaseType.DateTime:
                    if (e.X >= cmbExpression.Width - 20 && e.X <= cmbExpression.Width) {
                        Point pt = pnlQuery.PointToScreen(new Point(cmbExpression.Left, cmbExpression.Bottom + 1));
                        // Reset is left out of this popup, so only the date, relative and
                        // RangeMethod ids can come back.
                        int iCmd = ShowRangePopup(pt, false);

                        switch (iCmd) {
                            case RangeDateTimeCommand:
                                if (Dialogs.ShowPickDateTime(new DateTimeCriteria(pi.ValueAsDateTime), pt, DateTimePart.Date | DateTimePart.Time) != DialogResult.OK) {
                                    break;
                                }

                                cmbExpression.Text = Dialogs.SelStartDate.ToString();
                                break;
                            case RangeRelativeCommand:
                                if (Dialogs.ShowSelectRelativeRule(SeriesIndexer.IsRelative(pi.Value) ? pi.Value : string.Empty, this.ParentForm) != DialogResult.OK) {
                                    break;
                                }

                                cmbExpression.Text = Dialogs.SelRelativeRule;
                                break;
                            default:
                                // Ids -1 to -24 are negated RangeMethod values. For example, -3
                                // becomes RangeMethod 3 and its enum name. Any other id leaves the
                                // text unchanged.
                                if (iCmd < 0 && iCmd > -25) {
                                    cmbExpression.Text = ((RangeMethod)Math.Abs(iCmd)).ToString();
                                }
                                break;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Handles the grid's inplace buttons. An item whose Id equals RangeDateTimeCommand gets
        /// the full range popup with Reset. Other items open a date picker or, for name, text and
        /// detail searches, a group or template selector. Change is raised only when a dialog was
        /// confirmed or a range command applied.
        /// </summary>
        private void pgStandard_InplaceButtonDown(object sender, AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e) {
            XtremePropertyGrid.PropertyGridItem item = (XtremePropertyGrid.PropertyGridItem)e.button.Item;
            PropertyItem pi = item.Tag as PropertyItem;
            bool bChanged = false;

            if (pi == null) {
                return;
            }

            if (item.Id == RangeDateTimeCommand) {
                int x, y, w, h, iCmd;
                Point pt;

                item.GetRect(out x, out y, out w, out h);
                // The popup is placed from the w and h values returned by GetRect, offset by the
                // grid's top inside pnlStandard, then converted to screen coordinates.
                pt = pnlStandard.PointToScreen(new Point(w - 155, h + pgStandard.Top + 2));
                iCmd = ShowRangePopup(pt, true);

                switch (iCmd) {
                    case RangeDateTimeCommand:
                        // A range item with two children is a from/to range, and the collection
                        // addresses those two children as 1 and 2.
                        if (item.Childs.Count == 2) {
                            XtremePropertyGrid.PropertyGridItem fromItem = item.Childs[1];
                            XtremePropertyGrid.PropertyGridItem toItem = item.Childs[2];
                            PropertyItem fromProperty = (PropertyItem)fromItem.Tag;
                            PropertyItem toProperty = (PropertyItem)toItem.Tag;

                            if (Dialogs.ShowSelectDate(new DateTimeCriteria(fromProperty.ValueAsDateTime, toProperty.ValueAsDateTime)) != DialogResult.OK) {
                                break;
                            }

                            // Resetting first matters: ResetRangeItem makes the children read-only
                            // and non-expandable, so the unlocking and expanding below must come
                            // after it.
                            ResetRangeItem(item);
                            pi.Value = "Custom";
                            item.Value = pi.Value;
                            fromProperty.ValueAsDateTime = Dialogs.SelStartDate;
                            fromItem.Value = Dialogs.SelStartDate;
                            toProperty.ValueAsDateTime = Dialogs.SelEndDate;
                            toItem.Value = Dialogs.SelEndDate;
                            fromItem.ReadOnly = false;
                            toItem.ReadOnly = false;
                            item.Expanded = true;
                            item.Expandable = true;
                            bChanged = true;
                        } else {

                            // Without exactly two children the item holds a single date, seeded
                            // from the current value.
                            if (Dialogs.ShowSelectDate(new DateTimeCriteria(pi.ValueAsDateTime)) != DialogResult.OK) {
                                break;
                            }

                            ResetRangeItem(item);
                            pi.ValueAsDateTime = Dialogs.SelStartDate;
                            item.Value = Dialogs.SelStartDate;
                            bChanged = true;
                        }
                        break;
                    case RangeRelativeCommand:
                        if (Dialogs.ShowSelectRelativeRule(SeriesIndexer.IsRelative(pi.Value) ? pi.Value : string.Empty, this.ParentForm) != DialogResult.OK) {
                            break;
                        }

                        ResetRangeItem(item);
                        pi.Value = Dialogs.SelRelativeRule;
                        item.Value = pi.Value;
                        bChanged = true;
                        break;
                    case RangeResetCommand:
                        ResetRangeItem(item);
                        bChanged = true;
                        break;
                    default:
                        // Ids -1 to -24 are negated RangeMethods chosen from the popup. The stored
                        // value is the plain enum name, not the AsBrokenWords caption some menu
                        // entries show.
                        if (iCmd < 0 && iCmd > -25) {
                            ResetRangeItem(item);
                            pi.Value = ((RangeMethod)Math.Abs(iCmd)).ToString();
                            item.Value = pi.Value;
                            bChanged = true;
                        }

                        break;
                }
            } else {
                switch (pi.Type) {
                    case BaseType.DateTime:
                        int x, y, w, h;
                        Point pt;

                        ((XtremePropertyGrid.PropertyGridItem)e.button.Item).GetRect(out x, out y, out w, out h);
                        pt = pnlStandard.PointToScreen(new Point(w - 230, h + pgStandard.Top + 2));

                        // The picker is seeded with the cell's current value and allows both date
                        // and time.
                        if (Dialogs.ShowPickDateTime(new DateTimeCriteria(((XtremePropertyGrid.PropertyGridItem)e.button.Item).Value), pt, DateTimePart.Date | DateTimePart.Time) == DialogResult.OK) {
                            pi.ValueAsDateTime = Dialogs.SelStartDate;
                            item.Value = Dialogs.SelStartDate;
                            bChanged = true;
                        }

                        break;

                    default:
                        switch (_Kind) {
                            case SearchKind.Name:
                            case SearchKind.Text:
                            case SearchKind.Detail:
                                switch (pi.Name) {
                                    case "GroupCode":
                                        // Only groups offered under WriteRequired can be chosen.
                                        // The stored value is the group type's code from GetCode,
                                        // a slash, then the group code.
                                        if (Data.ShowSelectGroup(GroupKind.All, SelectOption.WriteRequired, null) != System.Windows.Forms.DialogResult.OK) {
                                            break;
                                        }

                                        pi.Value = Types.GroupTypes.GetCode(Data.SelGroup.TypeId, string.Empty) + "/" + Data.SelGroup.Code;
                                        item.Value = pi.Value;
                                        bChanged = true;
                                        break;
                                    case "TemplateCode":
                                        if (Data.ShowSelectTemplate(null) != System.Windows.Forms.DialogResult.OK) {
                                            break;
                                        }

                                        pi.Value = Data.SelTemplate.Code;
                                        item.Value = Data.SelTemplate.Code;
                                        bChanged = true;
                                        break;
                                }

                                break;
                        }

                        break;
                }
            }
            // The change flag and event follow only a confirmed dialog or an applied range
            // command, unlike grid edits, which always raise them.
            if (bChanged) {
                _Changed = true;
                RaiseOnChange(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Builds the range menu in the shared CmdPopup, shows it at pt and returns the chosen
        /// command id instead of firing it (TPM_RETURNCMD). RangeMethod entries carry the negated
        /// enum value, so callers map them back with Math.Abs. When reset is true, a trailing Reset
        /// group is added.
        /// </summary>
        private int ShowRangePopup(Point pt, bool reset) {
            CommandBar popup = this.Dialogs.CmdPopup;

            popup.Clear();
            popup.AddEx(XTPControlType.xtpControlButton, RangeDateTimeCommand, "Date and Time...");
            popup.AddEx(XTPControlType.xtpControlButton, RangeRelativeCommand, "Relative Rule...");
            popup.AddEx(XTPControlType.xtpControlButton, -(int)RangeMethod.Task, ((RangeMethod)RangeMethod.Task).ToString(), ObteTo.Gdm.CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton, -(int)RangeMethod.Stage, ((RangeMethod)RangeMethod.Stage).ToString());
            popup.AddEx(XTPControlType.xtpControlButton, -(int)RangeMethod.Today, ((RangeMethod)RangeMethod.Today).ToString().AsBrokenWords());
            popup.AddEx(XTPControlType.xtpControlButton, -(int)RangeMethod.DayBeforeCounting, ((RangeMethod)RangeMethod.DayBeforeCounting).ToString().AsBrokenWords());
            popup.AddEx(XTPControlType.xtpControlButton, -(int)RangeMethod.WeekBeforeCounting, ((RangeMethod)RangeMethod.WeekBeforeCounting).ToString().AsBrokenWords());
            popup.AddEx(XTPControlType.xtpControlButton, -(int)RangeMethod.MonthBeforeCounting, ((RangeMethod)RangeMethod.MonthBeforeCounting).ToString().AsBrokenWords());
            popup.AddEx(XTPControlType.xtpControlButton, -(int)RangeMethod.AnnualBeforeCounting, ((RangeMethod)RangeMethod.AnnualBeforeCounting).ToString().AsBrokenWords());
            popup.AddEx(XTPControlType.xtpControlButton, -(int)RangeMethod.QuarterBeforeCounting, ((RangeMethod)RangeMethod.QuarterBeforeCounting).ToString().AsBrokenWords());

            if (reset) {
                popup.AddEx(XTPControlType.xtpControlButton, RangeResetCommand, "Reset", ObteTo.Gdm.CommandBarControlOption.BeginGroup);
            }

            int iCmd = popup.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD, pt.X, pt.Y);
            // Clearing before building and again after use means the shared Dialogs.CmdPopup never
            // shows stale entries and is left empty.
            popup.Clear();
            return iCmd;
        }

        /// <summary>
        /// Copies one grid property into the criteria, handling only the three Modified names. From
        /// and To are skipped when the range already stored in criteria is a preset or relative
        /// rule. ModifiedRange must therefore be copied before From and To for this check to see
        /// the current range.
        /// </summary>
        private static void GetCriteriaOptions(ISimpleCriteria criteria, PropertyItem item) {
            switch (item.Name) {
                case "ModifiedRange":
                    criteria.ModifiedRange = item.Value;
                    break;
                case "ModifiedFrom":
                    if (SeriesIndexer.IsPreset(criteria.ModifiedRange) || SeriesIndexer.IsRelative(criteria.ModifiedRange)) {
                        break;
                    }

                    criteria.ModifiedFrom = item.ValueAsDateTime;
                    break;
                case "ModifiedTo":
                    if (SeriesIndexer.IsPreset(criteria.ModifiedRange) || SeriesIndexer.IsRelative(criteria.ModifiedRange)) {
                        break;
                    }

                    criteria.ModifiedTo = item.ValueAsDateTime;
                    break;
            }
        }

        /// <summary>
        /// Fills a grid property from the criteria, and the $Effective names read the same Modified
        /// fields. A range becomes Custom, with both children unlocked and the item expanded, only
        /// when it is neither preset nor relative and both dates are present.
        /// </summary>
        private static void SetCriteriaOptions(ISimpleCriteria criteria, PropertyItem pi, XtremePropertyGrid.PropertyGridItem pg) {
            switch (pi.Name) {
                case "ModifiedRange":
                case "$EffectiveRange":
                    pi.Value = Strings.Trim(criteria.ModifiedRange);
                    pg.Value = pi.Value;

                    if (SeriesIndexer.IsPreset(criteria.ModifiedRange) || SeriesIndexer.IsRelative(criteria.ModifiedRange) || criteria.ModifiedFrom.IsMissing() || criteria.ModifiedTo.IsMissing()) {
                        break;
                    }

                    pi.Value = "Custom";
                    pg.Value = pi.Value;
                    pg.Childs[1].ReadOnly = false;
                    pg.Childs[2].ReadOnly = false;
                    pg.Expanded = true;
                    break;
                case "ModifiedFrom":
                case "$EffectiveFrom":
                    // A missing date leaves the property as it is rather than writing an empty
                    // value.
                    if (criteria.ModifiedFrom.IsMissing()) {
                        break;
                    }

                    pi.Value = criteria.ModifiedFrom.ToString();
                    pg.Value = pi.Value;
                    break;
                case "ModifiedTo":
                case "$EffectiveTo":
                    if (criteria.ModifiedTo.IsMissing()) {
                        break;
                    }

                    pi.Value = criteria.ModifiedTo.ToString();
                    pg.Value = pi.Value;
                    break;
            }
        }

        /// <summary>
        /// Clears the range item's own value first, then its from/to children.
        /// </summary>
        private static void ResetRangeItem(XtremePropertyGrid.PropertyGridItem item) {
            PropertyItem pi = (PropertyItem)item.Tag;

            pi.Reset();
            item.Value = string.Empty;
            ResetRangeChildren(item);
        }

        /// <summary>
        /// Returns the from/to children to an empty, read-only state, then collapses the item and
        /// stops it from expanding. An item without exactly two children is left alone, so
        /// single-date items pass through unchanged.
        /// </summary>
        private static void ResetRangeChildren(XtremePropertyGrid.PropertyGridItem item) {
            XtremePropertyGrid.PropertyGridItem fromItem, toItem;
            PropertyItem fromProperty, toProperty;

            if (item.Childs.Count != 2) {
                return;
            }

            fromItem = item.Childs[1];
            toItem = item.Childs[2];
            fromProperty = (PropertyItem)fromItem.Tag;
            toProperty = (PropertyItem)toItem.Tag;

            fromProperty.Reset();
            fromItem.Value = string.Empty;
            fromItem.ReadOnly = true;
            toProperty.Reset();
            toItem.Value = string.Empty;
            toItem.ReadOnly = true;
            item.Expanded = false;
            item.Expandable = false;
        }
    }
}

/*
 * Runs the explorer form's curve commands. These approve, unapprove, lock or unlock a whole curve
 * group as of a chosen date, or a single selected curve version. Other commands delete or copy
 * selected versions, show a process log, and load curve dates and versions into the form's
 * controls. The browser selection and the DatePkr value together name the curve or shape and the
 * date, and the selected rptVersions rows give the versions, each row's Tag holding its
 * VersionInformation. ShowCurve loads dates on a background worker into DatePkr, ShowCurveVersions
 * lists the versions for the chosen date, and rptVersions_SelectionChanged plots one selected
 * version in the chart. Status changes ask for a reason, call GcbAPI, and show an error only when
 * GcbAPI.HasException is set after a failed call.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gcb;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using XtremeReportControl;

namespace ObteTo.Gcb.Extensibility
{
    internal partial class frmExplorer
        : IdeFormExt
    {
        #region Instance methods

        /// <summary>
        /// Asks for a date, then lets the user approve or unapprove the selected curve group as of
        /// that date, giving a reason. Button1 approves, Button2 unapproves, and any other result
        /// does nothing. A failed call with no recorded exception shows nothing.
        /// </summary>
        private void ToggleApproveCurveGroup()
        {
            if (Dialogs.ShowSelectDate() != DialogResult.OK)
            {
                return;
            }

            // SelStartDate is read only after the date dialog returned OK, so it holds the date
            // picked there.
            DateTime date = Dialogs.SelStartDate;
            CurveGroup item = _IdeBrowser.GetSelItem<CurveGroup>();

            // One dialog offers both directions because the group's current status is not looked
            // up here. The message is resource string 540 formatted with the group name.
            ReasonDialogInfo info =
                new ReasonDialogInfo(
                    ResModule.LoadResString(540, item.Name)
                    , TaskDialogButton.Button1 | TaskDialogButton.Button2 | TaskDialogButton.Cancel)
                {
                    WindowTitle = "Change Status"
                    ,
                    InstructionText = "Confirm Change Status"
                };

            info.ButtonLabels.Add(TaskDialogButton.Button1, "&Approve");
            info.ButtonLabels.Add(TaskDialogButton.Button2, "&Unapprove");

            ReasonDialogResult res = Dialogs.ShowReasonDialog(info, owner: this);
            if (res.Button == TaskDialogButton.Button1)
            {
                if (!GcbAPI.ApproveGroup(item.Uri, date, res.Reason))
                {
                    if (GcbAPI.HasException)
                    {
                        // Resource string 723 is the error text shared by all four group status
                        // calls in this file.
                        TaskDialog.Show("Statuses", ResModule.LoadResString(723), GcbAPI.Exception);
                        return;
                    }
                }
            }
            else if (res.Button == TaskDialogButton.Button2)
            {
                if (!GcbAPI.UnapproveGroup(item.Uri, date, res.Reason))
                {
                    if (GcbAPI.HasException)
                    {
                        TaskDialog.Show("Statuses", ResModule.LoadResString(723), GcbAPI.Exception);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as ToggleApproveCurveGroup: Button1 locks and Button2 unlocks the selected
        /// group as of the chosen date.
        /// </summary>
        private void ToggleLockCurveGroup()
        {
            if (Dialogs.ShowSelectDate() != DialogResult.OK)
            {
                return;
            }

            DateTime date = Dialogs.SelStartDate;
            CurveGroup item = _IdeBrowser.GetSelItem<CurveGroup>();

            ReasonDialogInfo info =
                new ReasonDialogInfo(
                    ResModule.LoadResString(540, item.Name)
                    , TaskDialogButton.Button1 | TaskDialogButton.Button2 | TaskDialogButton.Cancel)
                {
                    WindowTitle = "Change Status"
                    ,
                    InstructionText = "Confirm Change Status"
                };

            info.ButtonLabels.Add(TaskDialogButton.Button1, "&Lock");
            info.ButtonLabels.Add(TaskDialogButton.Button2, "&Unlock");

            ReasonDialogResult res = Dialogs.ShowReasonDialog(info, owner: this);
            if (res.Button == TaskDialogButton.Button1)
            {
                if (!GcbAPI.LockGroup(item.Uri, date, res.Reason))
                {
                    if (GcbAPI.HasException)
                    {
                        TaskDialog.Show("Statuses", ResModule.LoadResString(723), GcbAPI.Exception);
                        return;
                    }
                }
            }
            else if (res.Button == TaskDialogButton.Button2)
            {
                if (!GcbAPI.UnlockGroup(item.Uri, date, res.Reason))
                {
                    if (GcbAPI.HasException)
                    {
                        TaskDialog.Show("Statuses", ResModule.LoadResString(723), GcbAPI.Exception);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Loads dates for whatever curve definition is currently selected in the browser.
        /// </summary>
        private void ShowCurve()
        {
            ShowCurve(_IdeBrowser.GetSelItem<CurveDefinitionInfo>());
        }

        /// <summary>
        /// Loads the dates on which the curve has data without blocking the UI, then fills DatePkr.
        /// The earlier worker is cancelled and profiles are reset first, so a slower earlier load
        /// cannot overwrite the dates of the newly chosen curve.
        /// </summary>
        private void ShowCurve(CurveDefinitionInfo info)
        {
            // dates for the curve

            DateTime[] dates = { };

            // cancel previous curve worker

            CancelCurveWorker();

            // get rid of previously retrieved profiles

            ResetProfiles();

            // create background worker to get curve dates
            
            _CurveWorker = new System.ComponentModel.BackgroundWorker { WorkerSupportsCancellation = true };
            // DoWork runs off the UI thread. It writes the captured dates array and reports
            // failure by putting the exception into e.Result, so a null Result means success.
            _CurveWorker.DoWork += (s, e) =>
            {
                try
                {
                    // If CancelCurveWorker flagged this worker before it started, the server call
                    // is skipped and the completion handler later ignores it.
                    if (_CurveWorker.CancellationPending)
                    {
                        return;
                    }

                    // The request address is the curve Uri with its prefix replaced by "curve",
                    // then "/" and the profile.
                    dates = GcbAPI.GetCurveOnDates(info.Uri.ReplacePrefix("curve") + "/" + info.Profile).ToArray();
                    
                    // The dates are sorted ascending because Array.BinarySearch in the completion
                    // handler only gives correct answers on a sorted array.
                    Array.Sort(dates);
                }
                catch (Exception ex)
                {
                    e.Result = ex;
                }
            };

            // create worker callback to update UI

            _CurveWorker.RunWorkerCompleted += (s, e) =>
            {
                // RunWorkerCompleted runs on the UI thread. Results are dropped if the field was
                // cleared, if s is an older worker replaced by a newer ShowCurve call, or if
                // cancellation was requested, so only the latest request updates the form.
                if ((_CurveWorker == null) || !ReferenceEquals(s, _CurveWorker) || _CurveWorker.CancellationPending)
                {
                    return;
                }

                // save currently selected date if we are on the same curve, it does exist and no error has occurred

                DateTime previousDate = (e.Result == null) && (_ActiveItemId == info.Id) ? DatePkr.SelectedValue : DateTime.MinValue;

                // clear selection

                ClearSelection();
                
                // we have loaded the dates

                if (e.Result == null)
                {
                    // _ActiveItemId is set only after a successful load. The next ShowCurve then
                    // keeps the selected date only when it reloads this same curve.
                    _ActiveItemId = info.Id;

                    cbCurves.Text = "Curves - " + info.Name;

                    // if the saved date is among the loaded dates, keep it selected

                    if (Array.BinarySearch(dates, previousDate) > -1)
                    {
                        // With dates {d1, d2} and previousDate equal to d2, BinarySearch returns 1
                        // and the date is kept. When previousDate is DateTime.MinValue (other
                        // curve or error), it returns a negative value and only the range is set.
                        // _ByCode is raised while the range and value are set from code, so code
                        // checking it can tell these changes did not come from the user.
                        _ByCode = true;
                        
                        DatePkr.SetRange(dates);
                        DatePkr.SelectedValue = previousDate;
                        
                        _ByCode = false;
                        
                        // The handler is called once directly, after _ByCode is cleared, so the
                        // kept date is processed a single time as if chosen.
                        this.DatePkr_SelectionChanged(DatePkr, EventArgs.Empty);
                    }

                    // otherwise, leave at minimum date 

                    else
                    {
                        DatePkr.SetRange(dates);
                    }
                }

                // An exception occurred, handle it

                else if (e.Result is Exception)
                {
                    // Errors from the background load go to ErrorList instead of a modal dialog.
                    ErrorList.Add(e.Result as Exception);
                }
            };

            // run worker

            _CurveWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Deletes the selected versions of the selected curve. A general delete-curves permission
        /// is checked first, then a Yes/No question is asked, then permission on the exact URIs is
        /// checked; either denial shows DeleteDenied. On success the rows are removed from the grid
        /// instead of reloading, and the selection handler is called so the chart matches the new
        /// selection.
        /// </summary>
        private void DeleteCurveVersions()
        {
            if (PolicyControl.CanDeleteCurves())
            {
                // Only a No result stops here; any other dialog result goes on to the deletion.
                if (TaskDialog.Show(ResModule.LoadResString(535), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
                {
                    return;
                }

                StringCollection uris = GetSelCurveUris();

                if (!PolicyControl.CanDelete(uris))
                {
                    ErrorDialog.Show(GenericError.DeleteDenied);
                    return;
                }

                if (GcbAPI.DeleteCurves(uris, string.Empty))
                {
                    rptVersions.RemoveSelected();
                    rptVersions_SelectionChanged(rptVersions, EventArgs.Empty);
                }
                else
                {
                    if (GcbAPI.HasException)
                    {
                        TaskDialog.Show("Curve Versions", ResModule.LoadResString(536), GcbAPI.Exception);
                    }
                }
            }
            else
            {
                ErrorDialog.Show(GenericError.DeleteDenied);
            }
        }

        /// <summary>
        /// Returns URIs for the selected version rows of the selected shape or curve on the DatePkr
        /// date, formatted dd-MM-yyyy. It returns an empty collection when nothing of the current
        /// view's type is selected in the browser. Shape URIs carry the version number and curve
        /// URIs the version name.
        /// </summary>
        private StringCollection CopyVersions()
        {
            StringCollection copied = new StringCollection();

            if (_ViewMode == IdeViewMode.ShapeDefinitions)
            {
                ShapeDefinition shape = _IdeBrowser.GetSelItem<ShapeDefinition>();
                if (shape == null)
                {
                    return copied;
                }

                DateTime date = DatePkr.SelectedValue;
                copied.AddRange(rptVersions.SelectedRows.Cast<ReportRow>().Select(rw => (VersionInformation)rw.Record.Tag).Select(info => UriBase.GetUri("shape", shape.Name, date.ToString("dd-MM-yyyy"), info.Version.ToString())));
            }
            else
            {
                CurveDefinitionInfo curve = _IdeBrowser.GetSelItem<CurveDefinitionInfo>();
                if (curve == null)
                {
                    return copied;
                }

                // One CurveUri is reused and only Version changes per row. GetUri is called inside
                // the loop, so each added string reflects that row's version.
                CurveUri uri = new CurveUri(curve.Category, curve.Code, curve.Profile, DatePkr.SelectedValue.ToString("dd-MM-yyyy"));
                foreach (VersionInformation info in rptVersions.SelectedRows.Cast<ReportRow>().Select(rw => (VersionInformation)rw.Record.Tag))
                {
                    uri.Version = info.Name;
                    copied.Add(uri.GetUri());
                }
            }

            return copied;
        }

        /// <summary>
        /// Approves or unapproves the first selected version, picking the action from its current
        /// Approved flag, so the dialog offers a single button. On success the version list is
        /// reloaded to show the new status icon.
        /// </summary>
        private void ToggleApproveCurve()
        {
            CurveDefinitionInfo curve = _IdeBrowser.GetSelItem<CurveDefinitionInfo>();
            // get_Row(0) takes the first selected row; with several rows selected, only that one
            // is changed.
            VersionInformation version = ((ReportRecord)rptVersions.SelectedRows.get_Row(0).Record).Tag as VersionInformation;
            CurveUri uri = new CurveUri(curve.Category, curve.Code, curve.Profile, DatePkr.SelectedValue.ToString("dd-MM-yyyy"), version.Name);

            // The message is resource string 538 formatted with the version's full URI.
            ReasonDialogInfo info = new ReasonDialogInfo(ResModule.LoadResString(538, uri.GetUri()), TaskDialogButton.Button1 | TaskDialogButton.Cancel)
            {
                WindowTitle = "Change Status"
                ,
                InstructionText = "Confirm Change Status"
            };

            if (version.Approved)
            {
                info.ButtonLabels.Add(TaskDialogButton.Button1, "&Unapprove");
                ReasonDialogResult res = Dialogs.ShowReasonDialog(info, owner: this);
                if (res.Button != TaskDialogButton.Button1)
                {
                    return;
                }

                if (GcbAPI.UnapproveCurve(uri.GetUri(), res.Reason))
                {
                    ShowCurveVersions();
                }
                else
                {
                    if (GcbAPI.HasException)
                    {
                        // Resource string 724 is the error text shared by the per-version status
                        // calls.
                        TaskDialog.Show("Statuses", ResModule.LoadResString(724), GcbAPI.Exception);
                    }
                }
            }
            else
            {
                info.ButtonLabels.Add(TaskDialogButton.Button1, "&Approve");
                ReasonDialogResult res = Dialogs.ShowReasonDialog(info, owner: this);
                if (res.Button != TaskDialogButton.Button1)
                {
                    return;
                }

                if (GcbAPI.ApproveCurve(uri.GetUri(), res.Reason))
                {
                    ShowCurveVersions();
                }
                else
                {
                    if (GcbAPI.HasException)
                    {
                        TaskDialog.Show("Statuses", ResModule.LoadResString(724), GcbAPI.Exception);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as ToggleApproveCurve, driven by the version's Locked flag and the lock and
        /// unlock calls.
        /// </summary>
        private void ToggleLockCurve()
        {
            CurveDefinitionInfo curve = _IdeBrowser.GetSelItem<CurveDefinitionInfo>();
            VersionInformation version = ((ReportRecord)rptVersions.SelectedRows.get_Row(0).Record).Tag as VersionInformation;
            CurveUri uri = new CurveUri(curve.Category, curve.Code, curve.Profile, DatePkr.SelectedValue.ToString("dd-MM-yyyy"), version.Name);

            ReasonDialogInfo info = new ReasonDialogInfo(ResModule.LoadResString(538, uri.GetUri()), TaskDialogButton.Button1 | TaskDialogButton.Cancel)
                {
                    WindowTitle = "Change Status"
                    ,
                    InstructionText = "Confirm Change Status"
                };

            if (version.Locked)
            {
                info.ButtonLabels.Add(TaskDialogButton.Button1, "&Unlock");
                ReasonDialogResult res = Dialogs.ShowReasonDialog(info, owner: this);
                if (res.Button != TaskDialogButton.Button1)
                {
                    return;
                }

                if (GcbAPI.UnlockCurve(uri.GetUri(), res.Reason))
                {
                    ShowCurveVersions();
                }
                else
                {
                    if (GcbAPI.HasException)
                    {
                        TaskDialog.Show("Statuses", ResModule.LoadResString(724), GcbAPI.Exception);
                    }
                }
            }
            else
            {
                info.ButtonLabels.Add(TaskDialogButton.Button1, "&Lock");
                ReasonDialogResult res = Dialogs.ShowReasonDialog(info, owner: this);
                if (res.Button != TaskDialogButton.Button1)
                {
                    return;
                }

                if (GcbAPI.LockCurve(uri.GetUri(), res.Reason))
                {
                    ShowCurveVersions();
                }
                else
                {
                    if (GcbAPI.HasException)
                    {
                        TaskDialog.Show("Statuses", ResModule.LoadResString(724), GcbAPI.Exception);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the process log of the selected shape, or of the selected curve version, in the
        /// error-list dialog under a wait cursor. Dialogs.Title is set only for this dialog and
        /// reset to null afterward, so later dialogs do not inherit the title.
        /// </summary>
        private void ShowProcessLog()
        {
            using (new WaitCursor())
            {
                if (_ViewMode == IdeViewMode.ShapeDefinitions)
                {
                    Dialogs.Title = "Process Log";
                    Dialogs.ShowErrorList(ErrorListView.GetProcessLog(GcbAPI.GetShapeProcessLog(GetSelShapeUri())), null, true);
                    Dialogs.Title = null; 
                }
                else
                {
                    Dialogs.Title = "Process Log";
                    // For curves, the log is derived from the version's audit record through
                    // CurveAudit.GetProcessLog.
                    Dialogs.ShowErrorList(ErrorListView.GetProcessLog(CurveAudit.GetProcessLog(GcbAPI.GetCurveAudit(GetSelCurveUri()))), null, true);
                    Dialogs.Title = null; 
                }
            }
        }

        /// <summary>
        /// Builds one curve URI per selected version row for the browser's curve on the DatePkr
        /// date. It is empty when no curve is selected. DeleteCurveVersions uses the same list for
        /// the permission check and the deletion.
        /// </summary>
        private StringCollection GetSelCurveUris()
        {
            StringCollection uris = new StringCollection();

            CurveDefinitionInfo curve = _IdeBrowser.GetSelItem<CurveDefinitionInfo>();
            if (curve != null)
            {
                uris.AddRange(rptVersions.SelectedRows.Cast<ReportRow>().Select(rw => (VersionInformation)rw.Record.Tag).Select(info => new CurveUri(curve.Category, curve.Code, curve.Profile, DatePkr.SelectedValue.ToString("dd-MM-yyyy"), info.Name).GetUri()));
            }

            return uris;
        }

        /// <summary>
        /// Returns the URI of the single selected version, or null when no curve is selected or the
        /// number of selected rows is not exactly one.
        /// </summary>
        private string GetSelCurveUri()
        {
            CurveDefinitionInfo curve = _IdeBrowser.GetSelItem<CurveDefinitionInfo>();
            if ((curve == null) || (rptVersions.SelectedRows.Count != 1))
            {
                return null;
            }

            VersionInformation version = rptVersions.SelectedRows.get_Row(0).Record.Tag as VersionInformation;
            return new CurveUri(curve.Category, curve.Code, curve.Profile, DatePkr.SelectedValue.ToString("dd-MM-yyyy"), version.Name).GetUri();
        }

        private void ShowCurveVersions()
        {
            using (new WaitCursor())
            {
                // The grid is cleared and populated before the checks, so it shows empty even when
                // the method returns early.
                rptVersions.Records.DeleteAll();
                rptVersions.Populate();
                CurveDefinitionInfo curve = _IdeBrowser.GetSelItem<CurveDefinitionInfo>();
                // A DatePkr value of DateTime.MinValue or MaxValue means no date is chosen, and
                // the list stays empty.
                if ((curve == null) || DatePkr.SelectedValue.IsMinOrMax())
                {
                    return;
                }

                // Versions are requested at "<curve address>/<profile>/<dd-MM-yyyy>".
                foreach (VersionInformation info in GcbAPI.GetCurveVersions(string.Format("{0}/{1}/{2:dd-MM-yyyy}", curve.Uri.ReplacePrefix("curve"), curve.Profile, DatePkr.SelectedValue)))
                {
                    ReportRecord rc = rptVersions.Records.Add();

                    // Items are added in order: status icon, name, modified by, modified date,
                    // reason, status, quality status; the first item has empty text and shows only
                    // an icon.
                    SetVersionStatus(rc.AddItem(string.Empty), info); // status
                    rc.AddItem(Strings.Trim(info.Name));
                    rc.AddItem(Strings.Trim(info.ModifiedBy));
                    rc.AddItem(info.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                    rc.AddItem(Strings.Trim(info.ModifiedReason));
                    rc.AddItem(info.Status.ToString());
                    rc.AddItem(info.QualityStatus.ToString());
                    // The Tag keeps the VersionInformation so selection, copy, delete and status
                    // commands can read the version back from the row.
                    rc.Tag = info;
                }

                // A second Populate is needed after adding records so the grid displays them.
                rptVersions.Populate();
            }
        }

        /// <summary>
        /// Both flags are tested first so the combined icon wins over either single flag; neither
        /// flag gives an empty icon and tooltip.
        /// </summary>
        private static void SetVersionStatus(ReportRecordItem item, VersionInformation version)
        {
            if ((version.Approved && version.Locked))
            {
                item.Icon = IdeIcon.Approve_Lock;
                item.Tooltip = "Approved and Locked";
            }
            else if (version.Approved)
            {
                item.Icon = IdeIcon.Approve;
                item.Tooltip = "Approved";
            }
            else if (version.Locked)
            {
                item.Icon = IdeIcon.Lock;
                item.Tooltip = "Locked";
            }
            else
            {
                item.Icon = IdeIcon.Empty;
                item.Tooltip = String.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Redraws the chart for the selected version. Holding left Shift keeps the existing
        /// series, so another version is plotted on top for comparison. Group rows are deselected
        /// first so they do not count in the selection. Nothing is plotted unless exactly one row
        /// remains selected.
        /// </summary>
        private void rptVersions_SelectionChanged(object sender, EventArgs e)
        {
            if (!Keys.LShiftKey.IsPressed())
            {
                CurveDataChart1.ClearAll();
            }

            rptVersions.DeselectGroupRows();

            // ensure that only one item is displayed

            if (rptVersions.SelectedRows.Count != 1)
            {
                return;
            }

            if (_ViewMode == IdeViewMode.ShapeDefinitions)
            {
                ShapeDefinition shp = _IdeBrowser.GetSelItem<ShapeDefinition>();
                VersionInformation info = rptVersions.GetSelItem<VersionInformation>();

                // A shape version is addressed by its Id, while a curve version below is addressed
                // by its Name.
                CurveDataChart1.AddShape(string.Format("shape://{0}/{1:dd-MM-yyyy}/{2}", shp.Name, DatePkr.SelectedValue, info.Id));
            }
            else
            {
                CurveDefinitionInfo curve = _IdeBrowser.GetSelItem<CurveDefinitionInfo>();
                VersionInformation info = rptVersions.GetSelItem<VersionInformation>();
                CurveDataChart1.AddCurve(String.Format("{0}/{1}/{2:dd-MM-yyyy}/{3}", curve.Uri.ReplacePrefix("curve"), curve.Profile, DatePkr.SelectedValue, info.Name));
            }
        }
    }
}

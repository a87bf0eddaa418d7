using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Ixbetia.WinACL;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

using XtremeReportControl;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // The explorer's selection, worker and documentation members its other parts call (ShowCurve,
    // the folder and filter handlers, Load/FormClosing, the command handler and the manager's
    // events).
    partial class frmExplorer
    {
        #region Workers and timer

        private void CancelCurveWorker()
        {
            // CancelAsync only sets CancellationPending; the completion handlers test it.
            if (_CurveWorker != null && _CurveWorker.IsBusy)
                _CurveWorker.CancelAsync();
        }

        private void CancelDocWorker()
        {
            if (_DocWorker == null)
                return;
            if (_DocWorker.IsBusy)
                _DocWorker.CancelAsync();
            _DocWorker.Dispose();
        }

        private void StopDelayTimer()
        {
            if (_DelayTimer == null)
                return;
            _DelayTimer.Tick -= DelayTimer_Tick;
            _DelayTimer.Stop();
            _DelayTimer = null;
        }

        /// <summary>
        /// Restarted on each selection change, so only the last selection after 300 ms of quiet
        /// fetches its documentation.
        /// </summary>
        private void StartDelayTimer()
        {
            StopDelayTimer();
            if (!Panes.IsDocViewPaneShown)
                return;
            _DelayTimer = new Timer { Interval = 300 };
            _DelayTimer.Tick += DelayTimer_Tick;
            _DelayTimer.Start();
        }

        private void DelayTimer_Tick(object sender, EventArgs e)
        {
            StopDelayTimer();
            ShowDocumentation();
        }

        #endregion

        #region Selection

        /// <summary>
        /// Back to the placeholder band shown until curves are selected.
        /// </summary>
        private void ResetProfiles()
        {
            blProfiles.Clear();
            blProfiles.Add(-1, " Select curves above", BandList.BandState.Selected);
        }

        /// <summary>
        /// Forgets the on-dates, versions and chart of the previous curve.
        /// </summary>
        private void ClearSelection()
        {
            _ByCode = true;
            DatePkr.ClearRange();
            _ByCode = false;
            rptVersions.Records.DeleteAll();
            rptVersions.Populate();
            CurveDataChart1.ClearAll();
        }

        /// <summary>
        /// A new folder: the running curve fetch stops and the previous curve's profiles, dates,
        /// versions and chart go.
        /// </summary>
        private void ClearCurves()
        {
            CancelCurveWorker();
            ResetProfiles();
            ClearSelection();
            cbCurves.Text = "Curves";
        }

        /// <summary>
        /// The list is about to select the active item again: the selection handling starts from
        /// nothing.
        /// </summary>
        private void ResetSelection()
        {
            _SelItemId = 0;
            ClearSelection();
        }

        /// <summary>
        /// A curve or shape picked in the list shows its on-dates (then versions); a product shows
        /// its profiles; the documentation follows the selection.
        /// </summary>
        private void rptCurves_SelectionChanged(object sender, EventArgs e)
        {
            if (_ByCode)
                return;

            switch (_ViewMode)
            {
                case IdeViewMode.CurveDefinitions:
                    var curve = _IdeBrowser.GetSelItem<CurveDefinitionInfo>();
                    if (curve != null && curve.Id != _SelItemId)
                    {
                        _SelItemId = curve.Id;
                        ShowCurve(curve);
                    }
                    break;
                case IdeViewMode.ShapeDefinitions:
                    var shape = _IdeBrowser.GetSelItem<ShapeDefinition>();
                    if (shape != null && shape.Id != _SelItemId)
                    {
                        _SelItemId = shape.Id;
                        ShowShape(shape);
                    }
                    break;
                case IdeViewMode.CurveProducts:
                    var product = _IdeBrowser.GetSelItem<ProductInfo>();
                    if (product != null && product.Id != _SelItemId)
                    {
                        _SelItemId = product.Id;
                        ShowContractDates(true);
                    }
                    break;
            }

            StartDelayTimer();
        }

        /// <summary>
        /// A date picked (not set in code): the versions of the curve or shape on that date.
        /// </summary>
        private void DatePkr_SelectionChanged(object sender, EventArgs e)
        {
            if (_ByCode)
                return;
            if (_ViewMode == IdeViewMode.ShapeDefinitions)
                ShowShapeVersions();
            else if (_ViewMode == IdeViewMode.CurveProducts)
                ShowContractData();
            else
                ShowCurveVersions();
        }

        /// <summary>
        /// The on-dates of the shape, as ShowCurve loads those of a curve.
        /// </summary>
        private void ShowShape(ShapeDefinition shape)
        {
            ClearSelection();
            DateTime[] dates;
            using (new WaitCursor())
                dates = (GcbAPI.GetShapeOnDates(shape.Uri) ?? new DateCollection()).ToArray();
            Array.Sort(dates);
            _ActiveItemId = shape.Id;
            cbCurves.Text = "Shapes - " + shape.Name;
            DatePkr.SetRange(dates);
        }

        private void ShowShapeVersions()
        {
            using (new WaitCursor())
            {
                rptVersions.Records.DeleteAll();
                rptVersions.Populate();
                var shape = _IdeBrowser.GetSelItem<ShapeDefinition>();
                if (shape == null || DatePkr.SelectedValue.IsMinOrMax())
                    return;

                foreach (VersionInformation info in GcbAPI.GetShapeVersions(string.Format("shape://{0}/{1:dd-MM-yyyy}", shape.Name, DatePkr.SelectedValue)))
                {
                    ReportRecord rc = rptVersions.Records.Add();
                    SetVersionStatus(rc.AddItem(string.Empty), info);
                    rc.AddItem(Strings.Trim(info.Name));
                    rc.AddItem(Strings.Trim(info.ModifiedBy));
                    rc.AddItem(info.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                    rc.AddItem(Strings.Trim(info.ModifiedReason));
                    rc.AddItem(info.Status.ToString());
                    rc.AddItem(info.QualityStatus.ToString());
                    rc.Tag = info;
                }
                rptVersions.Populate();
            }
        }

        /// <summary>
        /// The uri of the selected shape's version on the picked date; null unless exactly one
        /// version row is selected.
        /// </summary>
        private string GetSelShapeUri()
        {
            var shape = _IdeBrowser.GetSelItem<ShapeDefinition>();
            if (shape == null || rptVersions.SelectedRows.Count != 1)
                return null;
            var version = rptVersions.SelectedRows.get_Row(0).Record.Tag as VersionInformation;
            return UriBase.GetUri("shape", shape.Name, DatePkr.SelectedValue.ToString("dd-MM-yyyy"), version.Version.ToString());
        }

        /// <summary>
        /// As DeleteCurveVersions, for the selected versions of the selected shape.
        /// </summary>
        private void DeleteShapeVersions()
        {
            if (!PolicyControl.CanDeleteShapeDefinitions())
            {
                ErrorDialog.Show(GenericError.DeleteDenied);
                return;
            }
            if (TaskDialog.Show(ResModule.LoadResString(535), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
                return;

            StringCollection uris = CopyVersions();
            if (!PolicyControl.CanDelete(uris))
            {
                ErrorDialog.Show(GenericError.DeleteDenied);
                return;
            }
            if (GcbAPI.DeleteShapes(uris))
            {
                rptVersions.RemoveSelected();
                rptVersions_SelectionChanged(rptVersions, EventArgs.Empty);
            }
            else if (GcbAPI.HasException)
            {
                TaskDialog.Show("Shape Versions", ResModule.LoadResString(536), GcbAPI.Exception);
            }
        }

        #endregion

        /// <summary>
        /// Whether the node is the curve root or lies under it (permanent folders), rather than
        /// under the search folders' root.
        /// </summary>
        private static bool IsUnderCurveRoot(TreeNode node)
        {
            for (; node != null; node = node.Parent)
                if (new KeyInfo(node.Name).RefType == KeyRefType.CURVE_ROOT)
                    return true;
            return false;
        }

        #region Documentation

        /// <summary>
        /// The documentation of the selected curve definition or rule package in the IDE's
        /// documentation pane, fetched on a worker; the text of the item already shown is kept.
        /// </summary>
        private void ShowDocumentation()
        {
            CancelDocWorker();
            if (!Panes.IsDocViewPaneShown)
                return;

            string uri = _ViewMode == IdeViewMode.CurveDefinitions ? _IdeBrowser.GetSelItem<CurveDefinitionInfo>()?.Uri
                : _ViewMode == IdeViewMode.CurveRules ? _IdeBrowser.GetSelItem<RulePackageInfo>()?.Uri
                : null;
            if (uri == null || string.Compare(uri, _DocViewInfo.Key, StringComparison.OrdinalIgnoreCase) == 0)
            {
                _DocViewInfo.Show();
                return;
            }

            bool package = _ViewMode == IdeViewMode.CurveRules;
            _DocWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            _DocWorker.DoWork += (s, e) =>
            {
                try
                {
                    e.Result = package ? GcbAPI.GetRulePackageDocumentation(uri) : GcbAPI.GetCurveDocumentation(uri);
                }
                catch (Exception ex)
                {
                    e.Result = ex;
                }
            };
            _DocWorker.RunWorkerCompleted += (s, e) =>
            {
                // Only the latest, not cancelled fetch writes to the pane.
                if (_DocWorker != null && s == _DocWorker && !_DocWorker.CancellationPending && e.Result is string text)
                {
                    _DocViewInfo = new DocViewContext(DocView, uri);
                    _DocViewInfo.SetText(text);
                }
                if (s == _DocWorker)
                    CancelDocWorker();
            };
            _DocWorker.RunWorkerAsync();
        }

        #endregion

        #region Manager events

        // A change the manager reports to the kind of item the explorer lists refreshes the list.
        private void Manager_OnCurveDefinition(object sender, ExecutionEventArgs e) => RefreshView(IdeViewMode.CurveDefinitions, e);

        private void Manager_OnShapeDefinition(object sender, ExecutionEventArgs e) => RefreshView(IdeViewMode.ShapeDefinitions, e);

        private void Manager_OnRulePackage(object sender, ExecutionEventArgs e) => RefreshView(IdeViewMode.CurveRules, e);

        private void Manager_OnScript(object sender, ExecutionEventArgs e) => RefreshView(IdeViewMode.CurveScripts, e);

        private void RefreshView(IdeViewMode mode, ExecutionEventArgs e)
        {
            // Reads (the manager loading its lists) change nothing.
            if (_ViewMode != mode || e.Method == ExecutionMethod.Cataloged || !this.IsKeyOwned())
                return;
            Folders.RaiseOnAfterSelect();
        }

        #endregion
    }
}

/*
 * Routes data URIs selected in the browser to the matching typed chart and brings that chart's tab
 * forward, and adds models to the workspace while keeping the browser list in step. The
 * parameterless AddToChart reads the selected folder node's reference type, pulls the matching URI
 * set from _IdeBrowser, and hands it to the AddToChart overloads. ActivateChartTab then selects a
 * pane only when the add succeeded. Skipped URIs and exceptions raised by the charts and the
 * workspace are reported through ErrorList, labelled with the form's Text. RestoreWorkspace
 * applies saved persistence data held by _TabInfo and re-raises folder selection so the browser
 * handles the selection again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ActiproSoftware.SyntaxEditor.WinForms;

using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Dialogs;

// ReSharper disable InconsistentNaming

namespace ObteTo.Gdm.Ide
{
	internal partial class frmWorkspace: IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt, IPersistenceStore, IPersistence, IDataChartCtlExt
	{
        #region Methods
        /// <summary>
        /// Sends the URIs to exactly one chart, chosen by the first flag found in the order Series,
        /// Vector, Curve, AggregatedCurve, Matrix, Structure. For example, attributes carrying both
        /// Matrix and Series go only to SeriesDataChart1. The result is that chart's AddModels
        /// result, or false when no listed flag matches.
        /// </summary>
        public bool AddToChart(IEnumerable<string> uris, BaseTypeAttribute attributes)
		{
			var arr = uris.AsArray();
			// An empty set returns false without touching any chart.
			if (arr.Length == 0)
				return false;

			if (attributes.HasFlag(BaseTypeAttribute.Series))      return SeriesDataChart1.AddModels(arr, false);
			if (attributes.HasFlag(BaseTypeAttribute.Vector))      return VectorDataChart1.AddModels(arr, false);
			if (attributes.HasFlag(BaseTypeAttribute.Curve))	   return CurveDataChart1.AddModels(arr);
            if (attributes.HasFlag(BaseTypeAttribute.AggregatedCurve))   return AggregatedCurveDataChart1.AddModels(arr, false);
            if (attributes.HasFlag(BaseTypeAttribute.Matrix))      return MatrixDataChart1.AddModels(arr, false);
			if (attributes.HasFlag(BaseTypeAttribute.Structure))   return StructureDataChart1.AddModels(arr, false);

			return false;
		}

		/// <summary>
		/// Dispatches on the selected folder node's reference type, and types not listed here do
		/// nothing. Version-level selections also activate a chart tab, but only when the add
		/// returned true, because a false result maps to None, which ActivateChartTab ignores.
		/// </summary>
		private void AddToChart()
		{
			var nodeInfo = Folders.SelNodeInfo;
			switch (nodeInfo.RefType)
			{
				case KeyRefType.Model:
				case KeyRefType.BenchMark:
				case KeyRefType.Derived:
					AddToChart(_IdeBrowser.GetSelModelUris());
					break;

				case KeyRefType.Curve:
				case KeyRefType.CurveIntra:
					AddToChart(_IdeBrowser.GetSelCurveDateUris());
					break;

				case KeyRefType.CurveVersion:
					AddToChart(_IdeBrowser.GetSelCurveVersionUris());
					break;

				case KeyRefType.Series:
					AddToChart(_IdeBrowser.GetSelTenorUris());
					break;

				case KeyRefType.SeriesTenor:
					// Tenor versions are charted as numeric series, so a successful add brings the
					// Series tab forward.
					ActivateChartTab(AddToChart(_IdeBrowser.GetSelTenorVersionUris(), BaseType.NumericSeries)
																? BaseTypeAttribute.Series 
																: BaseTypeAttribute.None);
					break;

				case KeyRefType.Matrix:
				case KeyRefType.MatrixFx:
					AddToChart(_IdeBrowser.GetSelMatrixDateUris());
					break;

				case KeyRefType.MatrixVersion:
					ActivateChartTab(AddToChart(_IdeBrowser.GetSelMatrixVersionUris(), BaseType.Matrix)
																? BaseTypeAttribute.Matrix 
																: BaseTypeAttribute.None);
					break;

				case KeyRefType.MatrixTenor:
					AddToChart(_IdeBrowser.GetSelMatrixTenorUris());
					break;
			
				case KeyRefType.MatrixTenorTenor:
					ActivateChartTab(AddToChart(_IdeBrowser.GetSelMatrixTenorVersionUris(), BaseType.NumericSeries)
																? BaseTypeAttribute.Series
																: BaseTypeAttribute.None);
					break;

				case KeyRefType.Option:
				case KeyRefType.OptionQueue:
					AddToChart(_IdeBrowser.GetSelOptionDateUris());
					break;

				case KeyRefType.OptionVersion:
					ActivateChartTab(AddToChart(_IdeBrowser.GetSelOptionVersionUris(), BaseType.Structure)
																? BaseTypeAttribute.Structure
																: BaseTypeAttribute.None);
					break;

				case KeyRefType.OptionTenor:
					AddToChart(_IdeBrowser.GetSelOptionTenorUris());
					break;

				case KeyRefType.OptionTenorTenor:
					ActivateChartTab(AddToChart(_IdeBrowser.GetSelOptionTenorVersionUris(), BaseType.NumericSeries)
																? BaseTypeAttribute.Series
																: BaseTypeAttribute.None);
					break;

				case KeyRefType.Structure:
				case KeyRefType.StructureFx:
					AddToChart(_IdeBrowser.GetSelStructureDateUris());
					break;

				case KeyRefType.StructureVersion:
					ActivateChartTab(AddToChart(_IdeBrowser.GetSelStructureVersionUris(), BaseType.Structure)
																 ? BaseTypeAttribute.Structure 
																 : BaseTypeAttribute.None);
					break;
			}
		}

		/// <summary>
		/// Checks the flags in the same order as AddToChart, so the tab shown is the chart that
		/// received the data. RecalcLayout runs after its pane is selected. Only the first matching
		/// flag is handled, and None matches nothing.
		/// </summary>
		private void ActivateChartTab(BaseTypeAttribute type)
		{
			if (type.HasFlag(BaseTypeAttribute.Series))
			{
				DkPane2.SelectPane(453);
				SeriesDataChart1.RecalcLayout();
				return;
			}
			if (type.HasFlag(BaseTypeAttribute.Vector))
			{
				DkPane2.SelectPane(454);
				VectorDataChart1.RecalcLayout();
				return;
			}
			if (type.HasFlag(BaseTypeAttribute.Curve))
			{
				DkPane2.SelectPane(455);
				CurveDataChart1.RecalcLayout();
				return;
			}
			if (type.HasFlag(BaseTypeAttribute.AggregatedCurve))
			{
				DkPane2.SelectPane(456);
				AggregatedCurveDataChart1.RecalcLayout();
				return;
			}
			if (type.HasFlag(BaseTypeAttribute.Matrix))
			{
				DkPane2.SelectPane(457);
				MatrixDataChart1.RecalcLayout();
				return;
			}
			if (type.HasFlag(BaseTypeAttribute.Structure))
			{
				DkPane2.SelectPane(458);
				StructureDataChart1.RecalcLayout();
				return;
			}
		}

		/// <summary>
		/// URIs skipped for data reasons are passed to another AddToChart overload, with e.Handled
		/// deciding its last argument, before the skip is reported. The sender must be an
		/// IDataChart, or the cast throws.
		/// </summary>
		private void DataChart_SkippedUris(object sender, SkippedUrisEventArgs e)
		{
			var uris = e.GetUris(SkippedReason.Data);
			AddToChart(new StringCollection(uris), false, !e.Handled);
            ErrorList.ShowSkippedUris(Text, ((IDataChart)sender).DisplayName, e);
        }

        private void DataChart_OnException(object sender, ExceptionEventArgs e)
		{
            ErrorList.ShowExceptions(Text, ((IDataChart)sender).DisplayName, e);
		}
        #endregion

        #region Persistence / Workspace
        public void AddToWorkspace(string uri)
        {
            AddToWorkspace(new string[] { uri });
        }
        /// <summary>
        /// The browser is updated only when models were actually added and the Model folder is
        /// selected. Otherwise it is left as is. The view mode decides whether the new models
        /// appear as versions or as model entries.
        /// </summary>
        public void AddToWorkspace(IEnumerable<string> uris)
        {
            var models = Workspace.AddModels(uris);
            if (models.Count == 0)
                return;

            if (Folders.SelNodeRefType != KeyRefType.Model)
                return;

            if (_ViewMode == IdeViewMode.VersionList)
            {
                _IdeBrowser.AddVersions(models);
            }
            else
            {
                _IdeBrowser.AddModels(models.ToModelInfos());
            }
        }

        /// <summary>
        /// Does nothing without saved tab data. Application.DoEvents lets pending window messages
        /// run before the state is applied. The data is released once applied. Re-raising the Model
        /// node's selection makes the browser handle it again with the restored workspace.
        /// </summary>
        private void RestoreWorkspace()
        {
            if (!_TabInfo.HasData)
                return;

            Application.DoEvents();
            SetPersistenceData(_TabInfo.Data);
            _TabInfo.ReleaseData();

            if (Folders.SelNodeRefType == KeyRefType.Model)
            {
                Folders.RaiseOnAfterSelect();
            }
        }

        /// <summary>
        /// Only rights-related skips are reported, as one Restricted entry per URI. Skips for any
        /// other reason are ignored here.
        /// </summary>
        private void Workspace_OnSkippedUris(object sender, SkippedUrisEventArgs e)
        {
            if (!e.HasUris(SkippedReason.Rights))
                return;

            foreach (var uri in e.GetUris(SkippedReason.Rights))
            {
                ErrorList.Add(string.Concat("Permission denied for ", uri), Text, nameof(Workspace), ErrorKind.Restricted);
            }
        }

        /// <summary>
        /// Workspace exceptions are logged as Exception entries under the Workspace source name.
        /// </summary>
        private void Workspace_OnException(object sender, ExceptionEventArgs e)
		{
            ErrorList.Add(e.Message, Text, nameof(Workspace), ErrorKind.Exception);
		}
        #endregion
    }
}

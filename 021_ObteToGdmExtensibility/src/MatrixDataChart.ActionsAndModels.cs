using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObteTo.DataLibrary;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using static ObteTo.Gdm.Extensibility.DataChartsExt;

using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Types;
using XtremeCommandBars;
using XtremeDockingPane;
using Point = System.Drawing.Point;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>Provides methods that are used to graphically display <see cref="MatrixData">MatrixData</see> objects on a chart.</summary>
	public partial class MatrixDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
	{
		#region Region : Members, Properties, Constructors

		#region Region : Members
		private DataGridView.HitTestInfo _GridHitInfo = DataGridView.HitTestInfo.Nowhere;
		private DataChartOption _Options = DataChartOption.None;
		private DataChartBehavior _Behavior = DataChartBehavior.Standard;
		private DataChartAttribute _Attributes = DataChartAttribute.None;
		private DataGridPlacement _GridPlacement = DataGridPlacement.Bottom;
		private ChartType _SurfaceType = ChartType.Surface;
		private ChartPalette _ChartPalette = ChartPalette.Default;

		private readonly DataGridViewCellStyle _IndexCellStyle = new DataGridViewCellStyle();
		private readonly DataGridViewCellStyle _ValueCellStyle = new DataGridViewCellStyle();
		private readonly DataGridViewCellStyle _LockedCellStyle = new DataGridViewCellStyle();
		private readonly DataGridViewCellStyle _EditedCellStyle = new DataGridViewCellStyle();

		private readonly List<ActionInstance> _Actions = new List<ActionInstance>(10);
		private readonly StringCollection _OriginalUris = new StringCollection();
		private StringCollection _CachedUris = new StringCollection();
		private readonly HashSet<DateTime> _OnDates = new HashSet<DateTime>();
		private readonly HashSet<Int32> _LiveIndexes = new HashSet<Int32>();
		private readonly MatrixDatas _MatrixDatas = new MatrixDatas();
		private MatrixDatas _ViewDatas = new MatrixDatas();
		private readonly List<ReadOnlySubscription> _Subscriptions = new List<ReadOnlySubscription>();
		#endregion

		#region Region : Surface

		private void InitializeControls()
		{
			// Layout is suspended while anchors, sizes and panes are set, and resumed once at the
			// end.
			SuspendLayout();
			pnlBase.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
			pnlBase.Location = new Point(0, 0);
			pnlBase.Size = ClientSize;
			DatePkr.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			DatePkr.SelectionMode = SelectionMode.One;
			blSlices.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			blSlices.SelectionMode = SelectionMode.MultiExtended;
			blSlices.Visible = false;
			blStatuses.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			blStatuses.SelectionMode = SelectionMode.MultiExtended;
			blStatuses.Visible = false;
			blStatuses.Clear();
			// Each status band carries its status flag value in Tag. The "ALL" band is linked and
			// uses a value outside the flags.
			blStatuses.Add("ALL", "All", BandList.BandState.Default).Tag = -2;
			blStatuses.Add("Unchecked", "Unchecked", DataCharts.StatusesInfo.UncheckedColor).Tag = 16;
			blStatuses.Add("Plausible", "Plausible", DataCharts.StatusesInfo.PlausibleColor).Tag = 32;
			blStatuses.Add("Valid", "Valid", DataCharts.StatusesInfo.ValidColor).Tag = 2;
			blStatuses.Add("Ignored", "Ignored", DataCharts.StatusesInfo.IgnoredColor).Tag = 8;
			blStatuses.Add("Failed", "Failed", DataCharts.StatusesInfo.FailedColor).Tag = 4;
			blStatuses.Add("Approved", "Approved", DataCharts.StatusesInfo.DefaultStatuses[0], DataCharts.StatusesInfo.DefaultStatusColor).Tag = 128;
			blStatuses.Add("Corrected", "Corrected", DataCharts.StatusesInfo.DefaultStatuses[5], DataCharts.StatusesInfo.DefaultStatusColor).Tag = 1024;
			blStatuses.Add("Rejected", "Rejected", DataCharts.StatusesInfo.DefaultStatuses[1], DataCharts.StatusesInfo.DefaultStatusColor).Tag = 256;
			blStatuses.Add("Rereleased", "Rereleased", DataCharts.StatusesInfo.DefaultStatuses[9], DataCharts.StatusesInfo.DefaultStatusColor).Tag = 16384;
			blStatuses.Add("Locked", "Locked", DataCharts.StatusesInfo.DefaultStatuses[4], DataCharts.StatusesInfo.DefaultStatusColor).Tag = 64;
			blStatuses.Add("Unavailable", "Unavailable", DataCharts.StatusesInfo.DefaultStatuses[6], DataCharts.StatusesInfo.DefaultStatusColor).Tag = 2048;
			blStatuses.Add("MSValid", "Multi-Source Valid", DataCharts.StatusesInfo.DefaultStatuses[7], DataCharts.StatusesInfo.DefaultStatusColor).Tag = 4096;
			blStatuses.Add("MSFailed", "Multi-Source Failed", DataCharts.StatusesInfo.DefaultStatuses[8], DataCharts.StatusesInfo.DefaultStatusColor).Tag = 8192;
			// All statuses start selected, so no status filter is applied at first.
			blStatuses.SelectAll();
			blActions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			blActions.SelectionMode = SelectionMode.MultiSimple;
			blActions.AutoFill = false;
			blActions.Visible = false;
			blActions.Enabled = false;
			DataCharts.InitializeChart(DataChart);
			DataCharts.SetChartDefaults(DataChart);
			DataChart.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
			DataCharts.SetGridDefaults(DataGrid);
			DataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
			// The docking panes attach to pnlBase's window handle, so that handle is created here.
			DkPane1.AttachToWindow(pnlBase.Handle.ToInt32());
			DkPane1.Options.DefaultPaneOptions = PaneOptions.PaneNoCaption;
			DkPane1.Options.HideClient = true;
			DkPane1.PaintManager.SplitterColor = Convert.ToUInt32(ColorTranslator.ToWin32(SystemColors.Control));
			// Each pane starts at half the control's width and height and is closed right after
			// its content handle is set.
			Pane chartPane = DkPane1.CreatePane(1410, Width / 2, Height / 2, DockingDirection.DockTopOf, null);
			chartPane.Title = "Chart";
			chartPane.MinTrackSize.SetSize(120, 120);
			chartPane.Handle = pnlChart.Handle.ToInt32();
			chartPane.Close();
			Pane gridPane = DkPane1.CreatePane(1411, Width / 2, Height / 2, DockingDirection.DockBottomOf, null);
			gridPane.Title = "Data";
			gridPane.MinTrackSize.SetSize(147, 147);
			gridPane.Handle = pnlGrid.Handle.ToInt32();
			gridPane.Close();
			SetChartTheme();
			ResetStyles();
			ClearRange();
			SyncActions();
			ToggleBehavior();
			InitializeToolTips(true);
			ResumeLayout();
		}

		private void blActions_MouseUp(Object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// A right-click outside a band opens the menu as if on the first band, the "New
				// Action" band. idx then becomes -1, so only New and Refresh can be enabled.
				blActions_BandRightClick(this, new BandList.BandEventArgs(blActions[0], Keys.None));
			}
		}

		private void blActions_BandRightClick(Object sender, BandList.BandEventArgs e)
		{
			if (!Initialized) return;
			// Band 0 is always the "New Action" band added first by SyncActions, so band index
			// minus one is the matching index into _Actions. The New Action band gives -1, which
			// means no action.
			Int32 idx = blActions.IndexOfKey(e.Band.Key) - 1;
			ActionInstance act = idx > -1 ? _Actions[idx] : null;
			var cmd = Dialogs.CmdPopup;
			cmd.Clear();
			cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.ConfigureAction, "&Configure Action...").Enabled = act != null && act.Configurable;
			cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.NewAction, "&New Action...", CommandBarControlOption.BeginGroup).Enabled = ActionScripts.HasAccess;
			cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.EditAction, "&Edit Action...").Enabled = idx > -1;
			cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteAction, "&Delete Action").Enabled = idx > -1;
			cmd.AddEx(XTPControlType.xtpControlButton, CmdIds.RefreshActions, "&Refresh Actions", CommandBarControlOption.BeginGroup).Enabled = !GroupPolicies.DisableActionScripts;
			// With TPM_RETURNCMD the chosen command id is returned instead of being dispatched.
			// Dismissing the menu matches no case and does nothing.
			switch (cmd.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD))
			{
				case CmdIds.NewAction:
					ActionScripts.CreateAction(ParentForm);
					return;
				case CmdIds.ConfigureAction:
					// Configure is enabled only when act is not null, so idx is a valid action
					// index here.
					PerformConfigure(_Actions[idx]);
					return;
				case CmdIds.EditAction:
					ActionScripts.EditAction(e.Band.Text, ParentForm);
					return;
				case CmdIds.DeleteAction:
					ActionScripts.DeleteAction(e.Band.Text);
					return;
				case CmdIds.RefreshActions:
					ActionScripts.RebuildActions();
					return;
			}
		}

		private void blActions_BandClick(Object sender, BandList.BandEventArgs e)
		{
			if (!Initialized) return;
			if (e.Band.CommandLink && e.Band.Key.Equals("608"))
			{
				ActionScripts.CreateAction(ParentForm);
				return;
			}
			// The New Action band has already returned above, so idx is at least zero here.
			Int32 idx = blActions.IndexOfKey(e.Band.Key) - 1;
			ActionInstance act = _Actions[idx];
			if (!act.Executable) return;
			if (act.Clickable)
			{
				PerformClickAction(act);
			}
			else if (act.Toggleable)
			{
				// A toggle action's selection follows its band's selection, and the chart is
				// redrawn so the change shows.
				act.Selected = e.Band.Selected;
				DrawDataChart();
			}
		}

		private void PerformClickAction(ActionInstance action)
		{
			if (action == null || action.Disabled) return;
		}

		private void PerformBeginUpdate()
		{
			// Disabled actions are skipped, so they never see begin or end update calls.
			_Actions.Where(ax => !ax.Disabled).ForEach(ax => ax.InvokeOnBeginUpdate());
		}

		private void PerformEndUpdate()
		{
			_Actions.Where(ax => !ax.Disabled).ForEach(ax => ax.InvokeOnEndUpdate());
		}

		private void PerformConfigure(ActionInstance action)
		{
			// The chart is redrawn only when configuration reports a change and the toggle action
			// is currently applied.
			if (!action.InvokeOnConfigure()) return;
			if (action.Toggleable && action.Selected)
			{
				DrawDataChart();
			}
		}

		private Boolean HasEnforcedActions()
		{
			// True only when at least one enabled action is selected.
			return _Actions.Count > 0 && _Actions.Any(ax => !ax.Disabled && ax.Selected);
		}

		private void ResetActions()
		{
			_Actions.ForEach(ax => ax.Selected = false);
			blActions.DeselectAll();
		}

		private void ActionManager_OnActionScript(Object sender, ActionScriptEventArgs<ActionScript> e)
		{
			switch (e.Method)
			{
				case ExecutionMethod.Created:
				{
					ActionScript script = e.Action;
					ActionInstance inst = script.CreateInstance(IdeApp);
					var band = blActions.Add(script.Name, script.Name);
					_Actions.Add(inst);
					SetActionInfo(band, script, inst);
					break;
				}
				case ExecutionMethod.Updated:
				{
					ActionScript script = e.Action;
					// e.Data carries the band key from before the build. The band is found and its
					// index taken under the old key before it is renamed below.
					var band = blActions.FindByKey((String)e.Data);
					if (script.CodeChanged)
					{
						ActionInstance inst = script.CreateInstance(IdeApp);
						Int32 idx = blActions.IndexOfKey((String)e.Data) - 1;
						// A fresh instance replaces the old one only when the code changed, so
						// unchanged scripts keep their state, such as Selected.
						_Actions[idx] = inst;
						SetActionInfo(band, script, inst);
					}
					band.Key = script.Name;
					band.Text = script.Name;
					band.ToolTipText = script.Description;
					DataGrid.Refresh();
					break;
				}
				case ExecutionMethod.Deleted:
				{
					// The index must be read before the band is removed, because removal shifts
					// later band indexes.
					Int32 idx = blActions.IndexOfKey(e.Action.Name) - 1;
					_Actions.RemoveAt(idx);
					blActions.RemoveByKey(e.Action.Name);
					DataGrid.Refresh();
					break;
				}
				case ExecutionMethod.Cataloged:
					SyncActions(); DataGrid.Refresh();
					break;
			}
		}

		private void SetActionInfo(BandList.BandInfo band, ActionScript script, ActionInstance action)
		{
			band.Selected = false;
			band.ToolTipText = script.Description;
			if (action.Options.HasFlag(ActionOption.Clickable))
			{
				band.State = BandList.BandState.CommandLink;
				band.Image = GlobalResources.LoadGlbResImage(1512, new Size(11, 11));
			}
			else
			{
				band.State = BandList.BandState.Default;
				band.Image = null;
			}
			// The error appearance replaces the normal one only when the action is suppressed and
			// its script holds an exception. Otherwise the band keeps the state set above.
			if (!action.Options.HasFlag(ActionOption.Disabled) || !script.HasException) return;
			band.CommandLink = false;
			band.Special = false;
			band.DisplayLabel = true;
			band.ToolTipText = script.Exception.Message;
			band.Image = GlobalResources.LoadGlbResImage(1762, new Size(11, 11));
		}

		private void SyncActions()
		{
			_Actions.Clear();
			blActions.Clear();
			// The New Action band is always recreated first, even without access, to keep the
			// band-to-action offset of one.
			var create = blActions.Add("608", "New Action", GlobalResources.LoadGlbResImage(500, new Size(11, 11)), BandList.BandState.CommandLink);
			create.ToolTipText = "Click to create new Action";
			create.Tag = 608;
			blActions.Enabled = ActionScripts.HasAccess;
			// Without initialization or access, only the New Action band remains and _Actions
			// stays empty.
			if (!Initialized || !ActionScripts.HasAccess) return;
			foreach (ActionScript script in ActionScripts)
			{
				ActionInstance inst = script.CreateInstance(IdeApp);
				var band = blActions.Add(script.Name, script.Name);
				_Actions.Add(inst);
				SetActionInfo(band, script, inst);
			}
		}

		internal static void RefreshActionScripts()
		{
			if (GroupPolicies.DisableActionScripts || _ActionScripts == null) return;
			// Pending window messages are processed before the rebuild starts.
			Application.DoEvents();
			_ActionScripts.RebuildActions();
		}

		internal static ActionScriptManager ActionScripts
		{
			// The manager is created on first use and shared by every chart through the static
			// field.
			get { return _ActionScripts ?? (_ActionScripts = new ActionScriptManager()); }
		}
		#endregion

		/// <summary> Constructs a new instance of this class </summary>
		public MatrixDataChart()
		{
			InitializeComponent();
			InitializeControls();
			// Column and series lists are cached only after InitializeControls has set up the grid
			// and chart.
			_ColumnList = DataGrid.Columns;
			_SeriesList = DataChart.Series;
			_Statuses = new StatusesInfoExt(this);
		}
		private void ParentForm_Closing(Object sender, FormClosingEventArgs e)
		{
			// The flag is set before subscriptions are released, so work that checks it can see
			// the control is going away.
			_Closing = true;
			UnsubscribeAll();
			ActionScripts.OnActionScript -= ActionManager_OnActionScript;
			// The handler removes itself, so a second close does not run it again.
			if (ParentForm != null) ParentForm.FormClosing -= ParentForm_Closing;
		}
		#endregion
		#region Region : Interface Impl.

		#region Region ::: IMatrixData Members

		/// <summary>Adds a <see cref="ModelUri">matrix uri</see> for displaying with this <em>MatrixDataChart</em>.</summary>
		/// <remarks>The uri is validated before it is added and loaded.</remarks>
		/// <param name="uri">The uri to be added.</param>
		/// <returns>True if successful; otherwise, false.</returns>
		public Boolean AddModel(String uri)
		{
			return AddModel(uri, true);
		}
		/// <summary>Adds a <see cref="ModelUri">matrix uri</see> for displaying with this <em>MatrixDataChart</em>.</summary>
		/// <param name="uri">The uri to be added.</param>
		/// <param name="validate">If true, the uri is validated before it is added.</param>
		/// <returns>True if successful; otherwise, false.</returns>
		public Boolean AddModel(String uri, Boolean validate)
		{
			return AddModels(new[] { uri }, validate);
		}
		/// <summary>Adds a <see cref="ModelUri">matrix uri</see> for displaying with this <em>MatrixDataChart</em>.</summary>
		/// <remarks>The uri is validated before it is added and loaded.</remarks>
		/// <param name="uri">The uri to be added.</param>
		/// <returns>True if successful; otherwise, false.</returns>
		public Boolean AddModel(ModelUri uri)
		{
			return AddModel(uri, true);
		}
		/// <summary>Adds a <see cref="ModelUri">matrix uri</see> for displaying with this <em>MatrixDataChart</em>.</summary>
		/// <param name="uri">The uri to be added.</param>
		/// <param name="validate">If true, the uri is validated before it is added.</param>
		/// <returns>True if successful; otherwise, false.</returns>
		public Boolean AddModel(ModelUri uri, Boolean validate)
		{
			return AddModels(new[] { uri.GetUri() }, validate);
		}
		/// <summary>Adds the specified <see cref="ModelUri">matrix uris</see> for displaying with this <em>MatrixDataChart</em>.</summary>
		/// <remarks>The uris are validated before they are added and loaded.</remarks>
		/// <param name="uris">The uris to be added as a collection.</param>
		/// <returns>True if successful; otherwise, false.</returns>
		public Boolean AddModels(IEnumerable<String> uris)
		{
			return AddModels(uris, true);
		}
		/// <summary>Adds the specified <see cref="ModelUri">matrix uris</see> for displaying with this <em>MatrixDataChart</em>.</summary>
		/// <remarks>
		/// <para>
		/// Any invalid, duplicate, already loaded, non-matrix or unauthorized uris will be dropped.
		/// A list of skipped pairs, reason and matrix uri, can be retrieved using the SkippedUris event.
		/// </para>
		/// <para>
		/// Any duplicated matrix uris are suppressed. The remaining uris are loaded into the control.
		/// </para>
		/// </remarks>
		/// <param name="uris">The uris to be added as a collection.</param>
		/// <param name="validate">If true, the uris are validated before they are added.</param>
		/// <returns>True if successful; otherwise, false.</returns>
		public Boolean AddModels(IEnumerable<String> uris, Boolean validate)
		{
			return AddModels(new StringCollection(uris), validate);
		}

		private Boolean AddModels(StringCollection uris, Boolean validate)
		{
			List<KeyValuePair<SkippedReason, String>> skipped = new List<KeyValuePair<SkippedReason, String>>();
			Boolean retVal = false;
			using (new WaitCursor())
			{
				//Strip away any invalid uris
				uris = new StringCollection(ModelUri.GetValidUris(uris));
				uris.RemoveDuplicates();
				Int32 i;
				//Remove uris from dates that are already loaded first
				if (uris.Count > 0)
				{
					for (i = 0; i < uris.Count; i++)
					{
						if (!UriBase.IsModelUri(uris[i])) continue;
						ModelUri matrixUri = new ModelUri(uris[i]);
						// A uri with a date but no version gets the default version name. The
						// stored uri keeps its parameters because it is rewritten before
						// ClearParameters.
						if (matrixUri.HasOnDate && !matrixUri.HasMatrixVersion)
						{
							matrixUri.MatrixVersion = TypesManager.DefaultMatrixVersionName;
							uris[i] = matrixUri.GetUri();
						}
						matrixUri.ClearParameters();
						// A versioned uri matches a cached uri exactly. A dated uri without a
						// version matches any cached uri under its matrix uri plus "/". Both
						// matches are compared ignoring case.
						if ((matrixUri.HasMatrixVersion && _CachedUris.Contains(matrixUri.GetUri(), true))
							|| (!matrixUri.HasMatrixVersion && matrixUri.HasOnDate && _CachedUris.ContainsStartingWith(p => p, matrixUri.GetMatrixUri() + "/", true)))
						{
							// Uris already loaded are dropped here without being reported as
							// skipped.
							uris.RemoveAt(i);
							i--;
						}
					}
				}
				//Remove uris that we do not have Read Access to.
				if (uris.Count > 0)
				{
					for (i = 0; i < uris.Count; i++)
					{
						// Uris without read permission are reported with the Security reason.
						if (UriBase.IsModelUri(uris[i]) && !PolicyControl.CanRead(ModelUri.GetModelUri(uris[i])))
						{
							skipped.Add(SkippedUrisEventArgs.NewKeyValue(SkippedReason.Security, uris[i]));
							uris.RemoveAt(i);
							i--;
						}
					}
				}
				if (validate && uris.Count > 0)
				{
					// The validation criteria depend on the reported version being at least 4.4.4.
					StringCollection output = new StringCollection(ModelUri.GetValidUris(API.ValidateUris(uris, VersionInfo.IsGreaterThanEqualTo("4.4.4") ? ValidationCriteriaOption.MatrixInputs : ValidationCriteriaOption.None)));

					uris.Clear();
					foreach (String str in output)
					{
						// BaseType is read from the validated uri before ClearParameters removes
						// it. Non-matrix types are reported as Invalid.
						Int32 codeId = UriBase.GetParameterAsInteger(str, "BaseType");
						ModelUri ms = new ModelUri(str);
						ms.ClearParameters();
						if (((BaseType)codeId).IsMatrix())
							uris.Add(ms.Uri);
						else
							skipped.Add(SkippedUrisEventArgs.NewKeyValue(SkippedReason.Invalid, str));
					}
					//Add valid uris
					uris.RemoveDuplicates();
					if (uris.Count > 0)
					{
						//Remove uris from dates that are already loaded first
						for (i = 0; i < uris.Count; i++)
						{
							ModelUri matrixUri = new ModelUri(uris[i]);
							matrixUri.ClearParameters();
							// After validation, already loaded uris are reported as Existing,
							// unlike the silent pass above.
							if ((matrixUri.HasMatrixVersion && _CachedUris.Contains(matrixUri.GetUri(), true)) ||
								(!matrixUri.HasMatrixVersion && matrixUri.HasOnDate && _CachedUris.ContainsStartingWith(p => p, matrixUri.GetMatrixUri() + "/", true)))
							{
								skipped.Add(SkippedUrisEventArgs.NewKeyValue(SkippedReason.Existing, matrixUri.Uri));
								uris.RemoveAt(i);
								i--;
							}
						}
					}
					//Security policy check
					if (uris.Count > 0)
					{
						for (i = 0; i < uris.Count; i++)
						{
							if (!PolicyControl.CanRead(ModelUri.GetModelUri(uris[i])))
							{
								skipped.Add(SkippedUrisEventArgs.NewKeyValue(SkippedReason.Security, uris[i]));
								uris.RemoveAt(i);
								i--;
							}
						}
					}
				}
				//Check Behavior to know if we can add some uris to the matrix.
				if (uris.Count > 0)
				{
					// Only uris[0] decides the outcome. In Overwrite mode, if its matrix is
					// already shown, all uris are kept and any existing entry for the same matrix
					// and date is removed first, so the new version replaces it.
					if (_Behavior == DataChartBehavior.Standard)
					{
						if (_OriginalUris.ContainsStartingWith(p => p, ModelUri.GetMatrixUri(uris[0]) + "/", true))
						{
							//MatrixDate Vers found, swap out Vers for old one if it exists.
							if (_OriginalUris.ContainsStartingWith(p => p, ModelUri.GetMatrixDateUri(uris[0]) + "/", true))
							{
								//There is already a uri listed with the uri that we are adding, remove the version we had before since it may not be there anymore.
								Int32 ix = _OriginalUris.IndexOfLike(p => p, ModelUri.GetMatrixDateUri(uris[0]) + "/*", true);
								if (ix > -1)
									Remove(_OriginalUris[ix], true);
							}
						}
						else
						{
							//Overwrite
							ClearAll();
							// In Overwrite mode a different matrix clears the chart, and only the
							// first uri is kept.
							uris = new StringCollection(new[] { uris[0] });
						}
					}
					else
					{
						// Any other behavior always clears the chart and keeps only the first uri.
						ClearAll();
						uris = new StringCollection(new[] { uris[0] });
					}
				}
				// Models load only if the on-dates load succeeds. The skipped list is raised
				// either way, together with the result.
				if (LoadOnDates(uris))
				{
					retVal = LoadModels();
				}
				RaiseOnSkippedUris(this, new SkippedUrisEventArgs(skipped, true, retVal));
			}
			return retVal;
		}
		/// <summary>
		/// Adds the specified <see cref="MatrixData">matrix data</see> for displaying with this <em>MatrixDataChart</em>.
		/// </summary>
		/// <param name="matrixData">The MatrixData to be added.</param>
		/// <returns>True if successful; otherwise, false.</returns>
		public Boolean AddModel(MatrixData matrixData)
		{
			return AddModels(new[] { matrixData });
		}

		#endregion
		#endregion
	}
}

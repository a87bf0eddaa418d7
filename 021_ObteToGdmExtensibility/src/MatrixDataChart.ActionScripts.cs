/*
 * Turns user-written action scripts into live action objects, and draws a matrix of values as
 * chart series and grid columns inside docking panes with stacked band strips. ActionScript
 * compiles its code once and caches the assembly and the name of the single type derived from
 * Action. CreateInstance builds that type, hands it the IDE host and wraps it in an ActionInstance
 * that holds its option flags. ActionScriptManager opens the IDE script editor to create, edit and
 * delete scripts in a store, and calls ResetAssembly after an edit so the next instance uses the
 * new code. On the view side, SetViewMode moves the bands into a container, then RecalcLayout runs
 * the resize handlers, which use SetBandListView to stack the bands.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using Steema.TeeChart.Styles;

using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
namespace ObteTo.Gdm.Extensibility
{
	public partial class MatrixDataChart : UserControl, IDataChartExt
    {
#region Private methods
		//
		// Action class instance
		//
		internal class ActionInstance
		{
			/// <summary>
			/// Wrapped action; the Invoke methods below pass straight through to it, while the
			/// flags in _Options are kept apart from the action's own options.
			/// </summary>
			Action _Action;
			ActionOption _Options;

			// Invoke action methods
			public void InvokeOnBeginUpdate()
			{
				_Action.InvokeOnBeginUpdate();
			}
			public void InvokeOnEndUpdate()
			{
				_Action.InvokeOnEndUpdate();
			}
			public bool InvokeOnConfigure()
			{
				return _Action.InvokeOnConfigure();
			}

			// Action options
			public bool Selected
			{
				get { return _Options.HasFlag(ActionOption.Selected); }
				// Sets or clears only the Selected bit with OR or AND-NOT and leaves every other
				// flag as it is.
				set { _Options = (value) ? (_Options | ActionOption.Selected) : (_Options & ~ActionOption.Selected); }
			}
			public bool Executable { get { return (Disabled == false); } }
			public bool Configurable { get { return (_Options.HasFlag(ActionOption.Configurable) && (Disabled == false)); } }
			public bool Disabled { get { return _Options.HasFlag(ActionOption.Disabled); } }
			public bool Clickable { get { return (_Options.HasFlag(ActionOption.Clickable) && (Disabled == false)); } }
			/// <summary>
			/// Clickable wins over Toggleable: with Options = Toggleable | Clickable, Clickable is
			/// true and Toggleable is false.
			/// </summary>
			public bool Toggleable { get { return (_Options.HasFlag(ActionOption.Toggleable) && (Disabled == false) && (Clickable == false)); } }

			public Action Action
			{
				get { return _Action; }
				set { _Action = value; }
			}
			public ActionOption Options
			{
				get { return _Options; }
				set { _Options = value; }
			}

			// Constructor
			public ActionInstance(Action action, ActionOption options)
			{
				_Action = action;
				_Options = options;
			}
		}

		//
		// Base action class
		//
		public class Action : ActionBase
		{
			IdeAppExt _IdeApp;
			bool _Initialized;

			internal void InvokeOnBeginUpdate()
			{
				OnBeginUpdate();
			}
			internal void InvokeOnEndUpdate()
			{
				OnEndUpdate();
			}
			internal bool InvokeOnConfigure()
			{
				return OnConfigure();
			}

			/// <summary>
			/// Falls back to the base behavior when Initialize has not been given a host; otherwise
			/// the host's configure dialog decides, and only OK counts as configured.
			/// </summary>
			protected override bool OnConfigure()
			{
				if (_IdeApp == null)
					return base.OnConfigure();

				return (_IdeApp.Dialogs.ShowConfigure(this, null) == DialogResult.OK);
			}

			internal bool Initialized
			{
				get { return _Initialized; }
			}
			internal IdeAppExt IdeApp
			{
				get { return _IdeApp; }
			}
			internal void Initialize(IdeAppExt ideApp)
			{
				_IdeApp = ideApp;
				// Initialized is true only when a non-null host was passed, so Initialize(null)
				// puts the action back in the uninitialized state.
				_Initialized = (_IdeApp != null);
			}
			/// <summary>
			/// A plain Action starts as Toggleable; CreateInstance also uses one as the placeholder
			/// behind a disabled instance.
			/// </summary>
			public Action()
				: base(ActionOption.Toggleable)
			{ }
		}

		//
		// Action script
		//
		public class ActionScript : ScriptBase
		{
			/// <summary>
			/// Compile cache: _Compiled stays true after a failed build as well, so LoadAssembly
			/// does not rebuild until ResetAssembly clears it.
			/// </summary>
			Assembly _Assembly;
			string _TypeName;
			bool _Compiled;

			internal bool LoadAssembly()
			{
				// Cached path gives the same success test as a fresh build, so a failed compile
				// keeps returning false without recompiling.
				if (_Compiled)
					return ((_Assembly != null) && (_TypeName != null));

				ClearException();

				try
				{
					CompilerResults compiled = BuildFromCode(base.Language, new string[] { Code });

					if (compiled.ContainsErrors() == false)
					{
						// Save assembly and type name
						_Assembly = compiled.CompiledAssembly;
						// Takes the first exported type whose direct base is Action, compared by
						// full name; a type that derives from Action only indirectly is not found,
						// and then LoadAssembly returns false even though the build succeeded.
						_TypeName = _Assembly.GetExportedTypes().FirstOrDefault(tp => (tp.BaseType != null && tp.BaseType.FullName.Equals(typeof(Action).FullName)))?.FullName;
					}
					else
					{
						// Capture exception info
						StringBuilder sb = new StringBuilder(1024);
						// Joins the compiler messages, one per line, into a single Exception that
						// callers can show.
						foreach (CompilerError ce in compiled.Errors)
							sb.AppendLine(ce.ErrorText);

						Exception = new Exception(sb.ToString());
					}
				}
				catch (Exception ex) { Exception = ex; }
				// Set in every outcome, including errors and thrown exceptions, which is what
				// makes the cache above hold failures too.
				_Compiled = true;

				return ((_Assembly != null) && (_TypeName != null));
			}
			internal ActionInstance CreateInstance(IdeAppExt ideApp)
			{
				// Callers never get null: a script that fails to load yields a disabled instance
				// around a default Action, and Exception holds the reason.
				if (LoadAssembly() == false)
					return new ActionInstance(new Action(), ActionOption.Disabled);

				ClearException();

				try
				{
					// Any failure while creating or casting the instance lands in the catch below
					// and gives the same disabled fallback.
					Action action = (Action)_Assembly.CreateInstance(_TypeName);
					action.Initialize(ideApp);

					// Clears Disabled and Selected from the action's own options, so a new
					// instance always starts enabled and unselected whatever flags the script
					// sets.
					return new ActionInstance(action, (action.Options & ~(ActionOption.Disabled | ActionOption.Selected)));
				}
				catch (Exception ex)
				{
					Exception = ex;
					return new ActionInstance(new Action(), ActionOption.Disabled);
				}
			}
			/// <summary>
			/// Drops the cached build so the next LoadAssembly compiles the current Code again;
			/// EditAction calls this after saving changes.
			/// </summary>
			internal void ResetAssembly()
			{
				_Compiled = false;
				_TypeName = null;
				_Assembly = null;

				ClearException();
			}

			public override string ToXml()
			{
				return BaseGlobals.ConvertToXml(this, typeof(ActionScript));
			}
			public override void FromXml(string xml)
			{
				CopyFrom((ActionScript)BaseGlobals.ConvertFromXml(xml, typeof(ActionScript)));
			}
			public ActionScript Clone()
			{
				ActionScript script = new ActionScript();
				// Clone copies through CopyTo, which runs the ScriptBase CopyFrom on the new
				// script.
				CopyTo(ref script);

				return script;
			}
			public void CopyFrom(ActionScript script)
			{
				CopyFrom((ScriptBase)script);
			}
			public void CopyTo(ref ActionScript script)
			{
				script.CopyFrom(this);
			}
			public override CompilerResults TestRun(ScriptLanguage language, string code)
			{
				// The build goes to a file rather than memory because the check below loads it
				// reflection-only from PathToAssembly.
				CompilerParameters parms = ScriptBase.GetCompilerParameters(language);
				parms.GenerateExecutable = false;
				parms.GenerateInMemory = false;

				CompilerResults compiled = BuildFromCode(parms, language, new string[] { code });

				if (compiled.ContainsErrors() == false)
				{
					// Test for runtime errors
					AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += new ResolveEventHandler(ResolveEventHandler);

					try
					{
						// Counts exported types derived directly from Action: 0 adds error
						// AS:0001, 2 or more add AS:0002, and exactly 1 passes.
						int _actionCount =
						(
							from tp in Assembly.ReflectionOnlyLoadFrom(compiled.PathToAssembly).GetExportedTypes()
							where tp.BaseType != null && tp.BaseType.FullName.Equals(typeof(Action).FullName)
							select tp
						).Count();

						if (_actionCount == 0)
							compiled.Errors.Add(new CompilerError(String.Empty, 0, 0, "AS:0001", ResModule.LoadResString(241, "MatrixDataChart.Action")));
						else
							if (_actionCount > 1)
								compiled.Errors.Add(new CompilerError(String.Empty, 0, 0, "AS:0002", ResModule.LoadResString(242, "MatrixDataChart.Action")));
					}
					catch (Exception ex) { compiled.Errors.Add(new CompilerError(ex.Source, 0, 0, "AS:0003", ex.Message)); }

					// Unsubscribing with a new delegate works because delegates compare equal on
					// target and method; without it, every test run would leave another handler on
					// the AppDomain.
					AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve -= new ResolveEventHandler(ResolveEventHandler);
				}

				// Delete temporary files
				compiled.TempFiles.Delete();

				// Return results
				return compiled;
			}
			/// <summary>
			/// Unlike TestRun, this only builds and does not check how many Action types the code
			/// exports.
			/// </summary>
			public override CompilerResults Compile(ScriptLanguage language, string code)
			{
				return BuildFromCode(language, new string[] { code });
			}

			// Load dependent assemblies
			private Assembly ResolveEventHandler(Object sender, ResolveEventArgs e)
			{
				// Resolves references of the reflection-only load by name; returning null on
				// failure lets the load throw, and TestRun records that as AS:0003.
				try { return Assembly.ReflectionOnlyLoad(e.Name); }
				catch { return null; }
			}

			/// <summary>
			/// C# and Visual Basic get their templates from resources; any other language uses the
			/// base template.
			/// </summary>
			public override string GetTemplate(ScriptLanguage language)
			{
				// Retrieve appropriate script template
				switch (language)
				{
					case ScriptLanguage.CSharp:
						return ResModule.LoadResData("MATRIXACTIONSCRIPT_CS");
					case ScriptLanguage.VisualBasic:
						return ResModule.LoadResData("MATRIXACTIONSCRIPT_VB");
				}
				return base.GetTemplate(language);
			}

			public override string Uri
			{
				// URI path segments are the fixed "matrix" followed by the script's Name.
				get { return UriBase.GetUri("actionscript", new string[] { "matrix", Name }); }
			}
			public override ScriptOption Options
			{
				get { return (ScriptOption.EnableScript | ScriptOption.HasBrowse | ScriptOption.HasEditor); }
			}
		}

		//
		// Action script manager
		//
		internal partial class ActionScriptManager : ActionScripts<ActionScript>
		{
			/// <summary>
			/// _Name holds the name of the script being edited, or null while creating, and
			/// Script_OnAction reads it to allow a save under the script's own name.
			/// </summary>
			IdeAppExt _IdeApp;
			bool _Initialized;

			readonly StoreBase _Store;

            string _Name;
			bool _IsBusy;

			public void CreateAction(IWin32Window owner)
			{
				// The group policy is checked first and is the only check that shows an error; the
				// initialization and access checks below return silently.
				if (GroupPolicies.DisableActionScripts)
				{
					ErrorDialog.Show(GenericError.FeatureDenied);
					return;
				}

				if (_Initialized == false)
					return;
				if (HasAccess == false)
					return;

				// A null _Name means a new script may not reuse any name that already exists in
				// the store.
				_Name = null;

				_IdeApp.Tools.Title = "ActionScript Editor";
				_IdeApp.Tools.Callback = Script_OnAction;

				if (_IdeApp.Tools.ShowScriptEditor(ScriptEditorContext.CreateNew(), new ActionScript(), owner) != DialogResult.OK)
					return;

				// Lets pending messages run after the editor closes, before the wait cursor is
				// shown.
				Application.DoEvents();

				using (new WaitCursor())
				{
					ActionScript script = new ActionScript();
					// SelScript is copied into a new ActionScript, so the list holds a script the
					// editor does not share; it is added only if the store write succeeds.
					script.CopyFrom(_IdeApp.Tools.SelScript);

					if (_Store.WriteText(script.Name, script.ToXml()))
						Add(script);
				}
			}

			public void EditAction(string name, IWin32Window owner)
			{
				if (_Initialized == false)
					return;
				if (HasAccess == false)
					return;

				_Name = name;

				_IdeApp.Tools.Title = "ActionScript Editor";
				_IdeApp.Tools.Callback = Script_OnAction;

				if (_IdeApp.Tools.ShowScriptEditor(ScriptEditorContext.CreateNew(), Find(name), owner) != DialogResult.OK)
					return;

				Application.DoEvents();

				using (new WaitCursor())
				{
					ActionScript _script = Find(name);
					ScriptBase script = _IdeApp.Tools.SelScript;
					// The old name is taken before CopyFrom, because CopyFrom may overwrite it
					// with a new name.
					string oldName = _script.Name;

					_script.CopyFrom(script);

					// If writing fails, the method returns before the rename delete, so the old
					// stored file remains.
					if (_Store.WriteText(_script.Name, _script.ToXml()) == false)
						return;

					// A rename deletes the old stored file once the new one is written.
					if (String.Compare(oldName, _script.Name, StringComparison.OrdinalIgnoreCase) != 0)
						_Store.DeleteFile(oldName);

					// Clears the compiled assembly so the next instance runs the edited code; the
					// event carries the name from before the edit, so listeners can match the old
					// entry.
					_script.ResetAssembly();
					base.RaiseOnActionScript(new ActionScriptEventArgs<ActionScript>(_script, name, ExecutionMethod.Updated));
				}
			}

			public void DeleteAction(string name)
			{
				if (_Initialized == false)
					return;
				if (HasAccess == false)
					return;

				// Deletes only when the user answers Yes; any other answer leaves the script
				// alone.
				if (TaskDialog.Show(ResModule.LoadResString(244, name), TaskDialogIcon.Question, TaskDialogButton.No | TaskDialogButton.Yes) != TaskDialogButton.Yes)
					return;

				Application.DoEvents();

				using (new WaitCursor())
				{
					// The script leaves the list only if the store removes its file.
					if (_Store.DeleteFile(name))
						Remove(name);
				}
			}

			/// <summary>
			/// Handles only Load requests from the editor and cancels a save under a name that
			/// already exists. For example, while editing "Export", saving as "export" passes the
			/// case-insensitive match, but saving as an existing "Import" shows a message and is
			/// cancelled.
			/// </summary>
			void Script_OnAction(object sender, DialogActionEventArgs e)
			{
				if (e.Action != DialogAction.Load)
					return;

				string name = ((ScriptBase)e.WParam).Name;
				if (string.IsNullOrEmpty(_Name) == false)
					if (String.Compare(_Name, name, StringComparison.OrdinalIgnoreCase) == 0)
						return;

				if (_Store.FileExists(name) == false)
					return;

				TaskDialog.Show(ResModule.LoadResString(243, name), TaskDialogIcon.Information);
				e.Cancel = true;
			}

			ActionScript Find(string name)
			{
				// Case-insensitive match on Name; returns the first match, or null if there is
				// none.
				return this.FirstOrDefault(ax => (String.Compare(ax.Name, name, StringComparison.OrdinalIgnoreCase) == 0));
			}
		}
#endregion

#region Private members
		/// <summary>
		/// Renders chart to reflect data in MatrixData.
		/// </summary>
		void DrawChart()
		{
			// Only the Chart and Both view modes render series; Grid mode skips all chart work.
			if (_ViewMode != DataChartViewMode.Chart && _ViewMode != DataChartViewMode.Both)
				return;

			using (new WaitCursor())
			{
				// Reset ChartTool range
				InitializeSeriesPointTool();

				// Suspend chart repaint
				DataChart.AutoRepaint = false;

				// Perform rules checking
				if (_SuppressRestrictions == false)
				{
					// Enforce Render-to-Grid restrictions
					if (_MatrixData.Size > 2500)
						if (RenderingMode != DataChartRenderingMode.HighSpeed)
							RenderingMode = DataChartRenderingMode.HighSpeed;

					// Enforce Surface content restrictions
					if ((_SurfaceType == ChartType.Surface || _SurfaceType == ChartType.Contour) && (_MatrixData.ColumnCount == 2) && (_MatrixData.RowCount == 2))
					{
						// These checks run only when _SuppressRestrictions is false, after a
						// matrix over 2500 cells has been switched to HighSpeed rendering. A 2 x 2
						// Surface or Contour falls back to Line. Because of the else-if chain, at
						// most one type change happens per draw.
						TaskDialog.Show(String.Format("A {0} chart needs more than {1} x {2} values.", _SurfaceType, 2, 2), (TaskDialogIcon)UInt16.MaxValue, TaskDialogButton.OK);
						SurfaceType = ChartType.Line;
					}
					// Enforce Statistical content restrictions
					else if (_Attributes.HasFlag(DataChartAttribute.Statistics) && (DataCharts.IsSingleColumn(_SurfaceType) == false))
					{
						// With the Statistics attribute, any type that is not single-column
						// becomes ManhattanPlot; the ColumnNames rule below does the same for
						// types that are not single-row.
						TaskDialog.Show(String.Format("A {0} chart needs more than {1} x {2} values.", _SurfaceType, 1, 1), (TaskDialogIcon)UInt16.MaxValue, TaskDialogButton.OK);
						SurfaceType = ChartType.ManhattanPlot;
					}
					else if (_Attributes.HasFlag(DataChartAttribute.ColumnNames) && (DataCharts.IsSingleRow(_SurfaceType) == false))
					{
						TaskDialog.Show(String.Format("A {0} chart needs more than {1} x {2} values.", _SurfaceType, 1, 1), (TaskDialogIcon)UInt16.MaxValue, TaskDialogButton.OK);
						SurfaceType = ChartType.ManhattanPlot;
					}
				}

				// Line gives one series per matrix row, titled with the row name, with x as the
				// 1-based column index. A 3-row, 4-column matrix gives 3 series with x values 1 to
				// 4.
				if (_SurfaceType == ChartType.Line)
				{
					for (int ix = 0; ix < _MatrixData.RowCount; ix++)
					{
						Series series = DataCharts.AddNewChart(_SeriesList, _SurfaceType, _Options);

						series.BeginUpdate();
						series.Title = _MatrixData.RowNames[ix];

						for (int jx = 0; jx < _MatrixData.ColumnCount; jx++)
						{
							// The indexer is [column, row].
							double val = _MatrixData[jx, ix];

							// A missing value is still added, with a null y and a transparent
							// color, so every series keeps one point per column.
							if (val.IsMissing() == false)
								series.Add((double)(jx + 1), val);
							else
								series.Add((double)(jx + 1), null, Color.Transparent);
						}
					}

					// EndUpdate runs for every series in _SeriesList only after all rows have been
					// filled.
					foreach (object obj in _SeriesList)
						((Series)obj).EndUpdate();
				}
				else
				{
					// Add a new chart and set it's parameters
					Series series = DataCharts.AddNewChart(_SeriesList, _SurfaceType, _Options);
					series.BeginUpdate();
					// Every other type uses a single series titled with the model URI.
					series.Title = _MatrixData.ModelUri;

					// Add points individually
					if (series is Custom3D)
					{
						// 3D series take the 1-based row as z: the cell in row 0, column 2 becomes
						// (3, value, 1).
						for (int ix = 0; ix < _MatrixData.RowCount; ix++)
						{
							for (int jx = 0; jx < _MatrixData.ColumnCount; jx++)
							{
								double val = _MatrixData[jx, ix];

								if (val.IsMissing() == false)
									((Custom3D)series).Add((double)(jx + 1), val, (double)(ix + 1));
								else
									((Custom3D)series).Add((double)(jx + 1), null, ((double)ix + 1), Color.Transparent);
							}
						}
					}
					else
					{
						// For 2D types other than Line, all rows go into one series in turn, so
						// the x values 1 to ColumnCount repeat for each row.
						for (int ix = 0; ix < _MatrixData.RowCount; ix++)
						{
							for (int jx = 0; jx < _MatrixData.ColumnCount; jx++)
							{
								double val = _MatrixData[jx, ix];

								if (val.IsMissing() == false)
									series.Add((double)(jx + 1), val);
								else
									series.Add((double)(jx + 1), null, Color.Transparent);
							}
						}
					}
					series.EndUpdate();
				}

				// Resume chart repaint
				DataChart.AutoRepaint = true;
				// AutoRepaint was off while the points were added, so Refresh is needed to show
				// the result.
				DataChart.Refresh();
			}
		}

		/// <summary>
		/// Renders grid to reflect data in MatrixData.
		/// </summary>
		void DrawGrid()
		{
			// Create column for model name
			DataGrid.Columns.Add(new DataGridViewTextBoxColumn()
			{
				Name = _MatrixData.ModelUri,
				HeaderText = Strings.Mid(_MatrixData.ModelUri.ClearParameters(), 9),
				ValueType = typeof(string),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				FillWeight = 1,
				Frozen = true,
				ReadOnly = true,
				DefaultCellStyle = IndexCellStyle,
				Width = 120
			});

			// Create columns for matrix data
			for (int ix = 0; ix < _MatrixData.ColumnCount; ix++)
				DataGrid.Columns.Add(new DataGridViewTextBoxColumn()
				{
					Name = _MatrixData.ColumnNames[ix],
					HeaderText = _MatrixData.ColumnNames[ix],
					ValueType = typeof(double),
					DefaultCellStyle = (ReadOnly) ? LockedCellStyle : ValueCellStyle,
					AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
					ReadOnly = _Attributes.HasFlag(DataChartAttribute.ReadOnly),
					FillWeight = 1,
					Width = 120
				});

			// Add data rows
			DataGrid.RowCount = _MatrixData.RowCount;
		}

		/// <summary>
		/// Adjusts style of visual cells based on the state of the StatusBox.ShowStatus boolean.
		/// </summary>
		void RecalcStatuses()
		{
			// Shown statuses with MiddleCenter or BottomLeft alignment use 30-pixel rows with 7
			// pixels of bottom padding; other alignments keep 22-pixel rows. In both cases value
			// cells get 34 left and 8 right padding. Hidden statuses clear all padding.
			if (_Statuses.ShowStatuses)
			{
				switch (DataCharts.StatusesInfo.Alignment)
				{
					case DataGridViewContentAlignment.MiddleCenter:
					case DataGridViewContentAlignment.BottomLeft:
						DataGrid.RowTemplate.Height = 30;
						IndexCellStyle.Padding = new Padding(0, 0, 0, 7);
						ValueCellStyle.Padding = new Padding(34, 0, 8, 7);
						LockedCellStyle.Padding = new Padding(34, 0, 8, 7);
						EditedCellStyle.Padding = new Padding(34, 0, 8, 7);
						break;
					default:
						DataGrid.RowTemplate.Height = 22;
						IndexCellStyle.Padding = new Padding(0, 0, 0, 0);
						ValueCellStyle.Padding = new Padding(34, 0, 8, 0);
						LockedCellStyle.Padding = new Padding(34, 0, 8, 0);
						EditedCellStyle.Padding = new Padding(34, 0, 8, 0);
						break;
				}
			}
			else
			{
				DataGrid.RowTemplate.Height = 22;
				IndexCellStyle.Padding = new Padding(0, 0, 0, 0);
				ValueCellStyle.Padding = new Padding(0, 0, 0, 0);
				LockedCellStyle.Padding = new Padding(0, 0, 0, 0);
				EditedCellStyle.Padding = new Padding(0, 0, 0, 0);
			}
		}
		/// <summary>
		/// Sets all statuses to their default colors.
		/// </summary>
		void InitializeStatuses()
		{
			// Band colors are matched by the names of the DataCheckState values; a band missing
			// for any state is skipped.
			_Statuses.Initialize(this);

			if(blStatuses.Count > 0)
			{
				BandList.BandInfo bi;

				if ((bi = blStatuses.FindByKey(DataCheckState.Unchecked.ToString())) != null)
					bi.Color = DataCharts.StatusesInfo.UncheckedColor;
				if ((bi = blStatuses.FindByKey(DataCheckState.Plausible.ToString())) != null)
					bi.Color = DataCharts.StatusesInfo.PlausibleColor;
				if ((bi = blStatuses.FindByKey(DataCheckState.Valid.ToString())) != null)
					bi.Color = DataCharts.StatusesInfo.ValidColor;
				if ((bi = blStatuses.FindByKey(DataCheckState.Ignored.ToString())) != null)
					bi.Color = DataCharts.StatusesInfo.IgnoredColor;
				if ((bi = blStatuses.FindByKey(DataCheckState.Failed.ToString())) != null)
					bi.Color = DataCharts.StatusesInfo.FailedColor;
			}
			// Padding and row height are applied again so they match the current status settings.
			RecalcStatuses();
		}
		/// <summary>
		/// Forces the StatusBox to redraw.
		/// </summary>
		void RedrawStatuses()
		{
			DataGrid.Refresh();
		}

		/// <summary>
		/// Shows the Slicer Band.
		/// </summary>	
		void ShowSlices()
		{
			// Returning early when already visible avoids a needless layout pass; HideSlices does
			// the same the other way.
			if (blSlices.Visible)
				return;

			blSlices.Visible = true;
			RecalcLayout();
		}
		/// <summary>
		/// Hides the Slicer Band.
		/// </summary>	
		void HideSlices()
		{
			if (blSlices.Visible == false)
				return;

			blSlices.Visible = false;
			RecalcLayout();
		}
		/// <summary>
		/// Toggles the Actions band.
		/// </summary>	
		void ToggleActions()
		{
			blActions.Visible = ShowActions;
			RecalcLayout();
		}
		/// <summary>
		/// Toggles the date selector.
		/// </summary>
		void ToggleBehavior()
		{
			// The date picker appears only for the Standard and Extended behaviors.
			DatePkr.Visible = ((Behavior == DataChartBehavior.Standard) || (Behavior == DataChartBehavior.Extended));
			RecalcLayout();
		}
		/// <summary>
		/// Toggles the view mode.
		/// </summary>	
		void ToggleViewMode(bool redraw)
		{
			// Layout is suspended while panes and bands move; the chart is redrawn only when the
			// caller asks for it.
			this.SuspendLayout();
			SetViewMode();
			this.ResumeLayout();

			if (redraw)
				RedrawChart();
		}

		void SetViewMode()
		{
			// Pane 1410 is the one kept in Chart mode and 1411 the one kept in Grid mode; Both
			// shows them side by side, half the base panel each.
			if (_ViewMode == DataChartViewMode.Both)
			{
				DkPane1.ShowPane(1410);
				DkPane1.ShowPane(1411);

				switch (_GridPlacement)
				{
					case DataGridPlacement.Top:
						RepositionBands(pnlChart);
						// With the grid on top, the bands go into pnlChart so they sit above the
						// chart in the lower pane.
						DkPane1.DockPane(1410, pnlBase.Width, pnlBase.Height / 2, XtremeDockingPane.DockingDirection.DockBottomOf);
						DkPane1.DockPane(1411, pnlBase.Width, pnlBase.Height / 2, XtremeDockingPane.DockingDirection.DockTopOf);
						break;
					case DataGridPlacement.Right:
						// For side-by-side placements the bands go on the control itself, above
						// both panes.
						RepositionBands(this);
						DkPane1.DockPane(1410, pnlBase.Width / 2, pnlBase.Height, XtremeDockingPane.DockingDirection.DockRightOf);
						DkPane1.DockPane(1411, pnlBase.Width / 2, pnlBase.Height, XtremeDockingPane.DockingDirection.DockLeftOf);
						break;
					case DataGridPlacement.Left:
						RepositionBands(this);
						DkPane1.DockPane(1410, pnlBase.Width / 2, pnlBase.Height, XtremeDockingPane.DockingDirection.DockLeftOf);
						DkPane1.DockPane(1411, pnlBase.Width / 2, pnlBase.Height, XtremeDockingPane.DockingDirection.DockRightOf);
						break;
					case DataGridPlacement.Bottom:
						RepositionBands(pnlGrid);
						DkPane1.DockPane(1410, pnlBase.Width, pnlBase.Height / 2, XtremeDockingPane.DockingDirection.DockTopOf);
						DkPane1.DockPane(1411, pnlBase.Width, pnlBase.Height / 2, XtremeDockingPane.DockingDirection.DockBottomOf);
						break;
				}
			}
			else if (_ViewMode == DataChartViewMode.Chart)
			{
				RepositionBands(pnlChart);
				DkPane1.ShowPane(1410);
				DkPane1.ClosePane(1411);
			}
			else
			{
				RepositionBands(pnlGrid);
				DkPane1.ShowPane(1411);
				DkPane1.ClosePane(1410);
			}
			RecalcLayout();
		}
		/// <summary>
		/// Adding a control to another Controls collection moves it out of its old parent, so all
		/// four bands move together. DatePkr tells whether they are already here. The BringToFront
		/// order leaves blActions on top.
		/// </summary>
		void RepositionBands(Control parent)
		{
			if (parent.Controls.Contains(DatePkr))
				return;

			parent.Controls.Add(DatePkr);
			parent.Controls.Add(blSlices);
			parent.Controls.Add(blStatuses);
			parent.Controls.Add(blActions);

			DatePkr.BringToFront();
			blSlices.BringToFront();
			blStatuses.BringToFront();
			blActions.BringToFront();
		}

		/// <summary>
		/// Recalculates layout of chart panel.
		/// </summary>
		public void RecalcLayout()
		{
			// Runs all three resize handlers; only the one whose container holds DatePkr gets a
			// nonzero band offset.
			this.SuspendLayout();

			MatrixDataChart_Resize(this, EventArgs.Empty);
			pnlChart_Resize(pnlChart, EventArgs.Empty);
			pnlGrid_Resize(pnlGrid, EventArgs.Empty);

			this.ResumeLayout();
		}

		void pnlChart_Resize(object sender, EventArgs e)
		{
			int offset = (pnlChart.Controls.Contains(DatePkr)) ? SetBandListView(pnlChart.Width) : 0;
			// The chart sits below the bands with a 1-pixel margin on each side.
			this.DataChart.SetBounds(1, offset + 1, pnlChart.Width - 2, pnlChart.Height - offset - 2);
		}

		void pnlGrid_Resize(object sender, EventArgs e)
		{
			int offset = (pnlGrid.Controls.Contains(DatePkr)) ? SetBandListView(pnlGrid.Width) : 0;
			// The grid starts one pixel above the offset, so it covers the bottom edge of the last
			// band.
			DataGrid.SetBounds(0, offset - 1, pnlGrid.Width, pnlGrid.Height - offset + 1);
		}

		void MatrixDataChart_Resize(object sender, EventArgs e)
		{
			int offset = (this.Controls.Contains(DatePkr)) ? SetBandListView(this.Width) : 0;
			pnlBase.SetBounds(0, offset, this.Width, this.Height - offset);
		}

		/// <summary>
		/// Stacks the shown bands 15 pixels high and returns the total height. Each band after the
		/// date picker adds 14, so neighbors overlap by a pixel. If DatePkr ends up 15 high with
		/// Slices and Actions shown, the offsets are 14, 28 and 42.
		/// </summary>
		int SetBandListView(int panelWidth)
		{
			int offset = 0;

			if (DatePkr.Shown)
			{
				DatePkr.SetBounds(0, offset, panelWidth, 15);
				offset = DatePkr.Height - 1;
			}
			if (blSlices.Shown)
			{
				blSlices.SetBounds(0, offset, panelWidth, 15);
				offset = offset + 14;
			}
			if (blStatuses.Shown)
			{
				blStatuses.SetBounds(0, offset, panelWidth, 15);
				offset = offset + 14;
			}
			if (blActions.Shown == false)
				return offset;

			blActions.SetBounds(0, offset, panelWidth, 15);
			offset = offset + 14;

			return offset;
		}

		/// <summary>
		/// Adds a dragged Ide node to the grid control.
		/// </summary>	
		void pnlGrid_DragDrop(object sender, DragEventArgs e)
		{
			// Only drags that carry IDE node URIs add models; other drops are ignored.
			IdeDragNodeEventArgs ide = new IdeDragNodeEventArgs(e);

			if (ide.HasDragUris)
				AddModels(ide.DragUris);
		}
		/// <summary>
		/// Resets Drag-and-Drop for PreviewMode.
		/// </summary>
		void pnlGrid_DragOver(object sender, DragEventArgs e)
		{
			// In PreviewMode every drop is refused; otherwise a drag is accepted only if it
			// carries URIs.
			if (PreviewMode == false)
			{
				IdeDragNodeEventArgs ide = new IdeDragNodeEventArgs(e);
				e.Effect = ((ide.HasDragUris) ? e.AllowedEffect : DragDropEffects.None);
			}
			else
				e.Effect = DragDropEffects.None;
		}
#endregion
	}
}

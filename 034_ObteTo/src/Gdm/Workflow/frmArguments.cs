/*
 * Lets the user edit argument values in one of three modes, chosen by the constructor: a plain set
 * of variables and saved arguments, an activation's settings and inputs, or the contexts of a list
 * of jobs. In the first two modes, saved argument values become the defaults shown in the property
 * grid, and OK copies the grid back into a cloned argument set that is handed to the manager. In
 * job mode, selecting rows in the report loads the missing workflows and job contexts into a
 * cache. The grid is then rebuilt so that each input shows a value only when all selected jobs
 * agree, and each edit is pushed to the argument object of every selected job. OK then sends every
 * cached job to the manager. Paste Special spreads clipboard rows across the selected jobs, and an
 * in-place button on data file rows opens an editor whose result is written into the
 * DataFileProperties argument.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxXtremeDockingPane;
using AxXtremePropertyGrid;
using AxXtremeReportControl;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Workflow.API;
using ObteTo.Gdm.Workflow.Steps;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremePropertyGrid;
using XtremeReportControl;
using Timer = ObteTo.Gdm.Workflow.API.Timer;

namespace ObteTo.Gdm.Workflow
{
	/// <summary>
	/// The IListNavigator members step through the rows of the selected grid category; the form
	/// passes itself as the navigator to AbstractStep.ExecButtonCmd.
	/// </summary>
	internal class frmArguments : Form, IListNavigator<Variable>
	{
		private readonly WorkflowManager _Manager;
		/// <summary>
		/// Selected jobs keyed by job id as a string, kept in selection order so that PasteSpecial
		/// can pair clipboard row i with the i-th selected job by index.
		/// </summary>
		private readonly System.Collections.Specialized.OrderedDictionary _SelJobs = new System.Collections.Specialized.OrderedDictionary();
		private readonly Arguments _Arguments;
		private readonly Variables _Variables;
		private readonly Activation _Activation;
		private readonly JobInfos _Jobs;
		/// <summary>
		/// Data content files keyed by code, ignoring case; filled by GetDataFile and
		/// Dialog_OnAction and read by SetDataFileArguments.
		/// </summary>
		private readonly Dictionary<string, DataContentFile> _InputFiles = new Dictionary<string, DataContentFile>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// Keyed by workflow name when the manager's V590 is set, otherwise by workflow id as a
		/// string; each entry pairs the workflow with its loaded jobs by job id. Lookups try the
		/// name first and then the id string, so either key style resolves.
		/// </summary>
		private readonly Dictionary<string, KeyValuePair<Workflow.API.Workflow, Dictionary<int, Job>>> _Workflows = new Dictionary<string, KeyValuePair<Workflow.API.Workflow, Dictionary<int, Job>>>();
		/// <summary>
		/// For each input name shown in the job grid, the argument objects of all selected jobs
		/// that carry it; UpdateContexts writes an edited value to each one, and InitializeContexts
		/// rebuilds the map.
		/// </summary>
		private readonly Dictionary<string, HashSet<Argument>> _SelArguments = new Dictionary<string, HashSet<Argument>>(StringComparer.OrdinalIgnoreCase);
		private readonly ArgumentContext _Context;
		/// <summary>
		/// Name of the argument that receives the map of data file properties and subscriptions
		/// built by SetDataFileArguments.
		/// </summary>
		private const string DATA_FILE_PROPERTIES = "DataFileProperties";
		private System.ComponentModel.IContainer components;
		private AxXtremePropertyGrid.AxPropertyGrid pgCtl;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		internal AxXtremeReportControl.AxReportControl rptJobs;
		private System.Windows.Forms.Panel pnlBase;
		internal AxXtremeDockingPane.AxDockingPane DkPane1;
		private System.Windows.Forms.Panel pnlContext;
		private System.Windows.Forms.Panel pnlJobs;

		/// <summary>
		/// Without jobs, copies the grid values into _Arguments and publishes them as SelArguments;
		/// with jobs, gathers every cached job into SelJobContexts. The dialog result is set to OK
		/// only here.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (_Jobs == null)
			{
				if (_Activation != null)
				{
					_Arguments.CopyForm(_Activation.Settings);
					_Arguments.CopyForm(_Activation.Inputs);
				}
				else
				{
					_Arguments.CopyForm(_Variables);
				}

				_Manager.SelArguments = _Arguments;
			}
			else
			{
				var jobs = new Dictionary<int, Job>();

				// In RunWith, a job keeps its timer only if it is tagged 1745, the tag
				// UpdateContexts and PasteSpecial put on timers set from this dialog. Any other
				// timer is dropped on a clone, so the cached job keeps its own timer.
				if (_Context == ArgumentContext.RunWith)
				{
					foreach (var job in _Workflows.SelectMany(kv => kv.Value.Value.Values))
					{
						if (!job.HasTimer || job.Timer.Tag is int && (int) job.Timer.Tag == 1745)
						{
							jobs.Add(job.Id, job);
						}
						else
						{
							var copy = job.Clone();
							copy.Timer = null;
							jobs.Add(job.Id, copy);
						}
					}

					// Jobs whose contexts were never loaded, because they were never selected, are
					// still sent as bare entries carrying only their id, so the result has an
					// entry for every job id passed in.
					if (jobs.Count != _Jobs.Count)
					{
						foreach (var jb in _Jobs.Where(jb => !jobs.ContainsKey(jb.Id)))
						{
							jobs.Add(jb.Id, new Job { Id = jb.Id });
						}
					}
				}
				else
				{
					// Outside RunWith, cached jobs are sent as they are, timers included, and jobs
					// that were never selected are not sent.
					foreach (var job in _Workflows.SelectMany(kv => kv.Value.Value.Values))
					{
						jobs.Add(job.Id, job);
					}
				}

				_Manager.SelJobContexts = new Workflow.API.Jobs(jobs.Values);
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// A variable with no saved argument gets a new argument built from it; a variable with one
		/// takes the argument's value as its default, so the grid opens on the saved value. The
		/// merged variables fill the Inputs category (id 1775).
		/// </summary>
		private void InitializeVariables()
		{
			foreach (Variable variable in _Variables)
			{
				var argument = _Arguments.Find(variable.Name);

				if (argument == null)
				{
					_Arguments.Add(new Argument(variable));
				}
				else
				{
					variable.DefaultValue = argument.Value;
				}
			}

			AbstractStep.Populate(pgCtl, 1775, "Inputs", _Variables);

			// Here the data file buttons are added only for the ops version.
			if (ResModule.IsOpsVersion)
			{
				InitializeExtendedActions();
			}
		}

		/// <summary>
		/// Uses the same merge as InitializeVariables but never adds arguments. Settings fill
		/// category 904 before inputs fill category 1775, and either part is skipped when the
		/// activation has none.
		/// </summary>
		private void InitializeActivation()
		{
			if (_Activation.HasSettings)
			{
				foreach (Variable variable in _Activation.Settings)
				{
					var argument = _Arguments.Find(variable.Name);

					if (argument != null)
					{
						variable.DefaultValue = argument.Value;
					}
				}

				AbstractStep.Populate(pgCtl, 904, "Settings", _Activation.Settings);
			}

			if (!_Activation.HasInputs)
			{
				return;
			}

			foreach (Variable variable in _Activation.Inputs)
			{
				var argument = _Arguments.Find(variable.Name);

				if (argument != null)
				{
					variable.DefaultValue = argument.Value;
				}
			}

			AbstractStep.Populate(pgCtl, 1775, "Inputs", _Activation.Inputs);
		}

		/// <summary>
		/// Rebuilds the grid for the current job selection. It must run after SyncWorkflows,
		/// because each lookup of kv.Value[info.Id] expects the job's context to be cached already.
		/// </summary>
		private void InitializeContexts()
		{
			_SelArguments.Clear();
			pgCtl.Categories.Clear();

			// The Scheduler row is shown in the ops version once at least one job is selected.
			if (ResModule.IsOpsVersion && _SelJobs.Count > 0)
			{
				var set = new HashSet<string>();
				var scheduler = new Variable("CronExpression", string.Empty);
				Value value = null;

				foreach (JobInfo info in _SelJobs.Values)
				{
					// The name key is tried first and the id string second, matching how
					// SyncWorkflows keys the cache.
					var kv = _Workflows.ContainsKey(info.WorkflowName) ? _Workflows[info.WorkflowName] : _Workflows[info.WorkflowId.ToString()];
					Job job = kv.Value[info.Id];

					// A job without a timer adds the hash of an empty value, so a mix of jobs with
					// and without timers gives two hashes.
					value = job.HasTimer ? new Value(job.Timer.CronExpression) : new Value();
					// Timers are compared by a hash of their XML form; a job without a timer
					// adds the hash of an empty value.
					set.Add(WinGlobals.ComputeHashToStr(value.ToXml()));
				}

				// The timer is shown only when every selected job has the same one.
				if (set.Count == 1)
				{
					// value holds the last job's timer here, which equals every other job's
					// because the set has a single entry.
					scheduler.DefaultValue = value;
				}

				// Category id 1745 and variable tag 1745 mark this row, and UpdateContexts
				// recognises the Scheduler value by that tag.
				var category = pgCtl.AddCategory("Scheduler");

				category.Id = 1745;
				category.Expanded = true;
				scheduler.Tag = 1745;
				AbstractStep.AddVariable(category, scheduler);
			}

			var variables = new Variables();
			var set2 = new HashSet<int>();

			foreach (JobInfo info in _SelJobs.Values)
			{
				var kv = _Workflows.ContainsKey(info.WorkflowName) ? _Workflows[info.WorkflowName] : _Workflows[info.WorkflowId.ToString()];
				Workflow.API.Workflow workflow = kv.Key;

				// set2.Add lets each workflow's inputs be processed once, even when several
				// selected jobs share the workflow. The filter on _SelArguments skips names
				// already added by an earlier workflow, so a shared name becomes a single row.
				if (set2.Add(workflow.Id) && workflow.HasInputs)
				{
					foreach (Variable input in workflow.Inputs.Where(vr => !_SelArguments.ContainsKey(vr.Name)))
					{
						var clonedIn = input.Clone();
						var value = input.HasDefaultValue ? input.DefaultValue.Clone() : new Value();
						var hashes = new HashSet<string>();

						variables.Add(clonedIn);
						_SelArguments.Add(input.Name, new HashSet<Argument>());

						foreach (JobInfo info1 in _SelJobs.Values)
						{
							var kv1 = _Workflows.ContainsKey(info1.WorkflowName) ? _Workflows[info1.WorkflowName] : _Workflows[info1.WorkflowId.ToString()];
							Job job = kv1.Value[info1.Id];
							var argument = job.Context.Find(input.Name);

							// A job of this workflow that lacks the argument gets an empty one
							// added to its context, so an edit has somewhere to land; jobs of
							// other workflows without the name are left out of the row.
							if (argument == null && info1.WorkflowId == workflow.Id)
							{
								argument = new Argument(input.Name);
								job.Context.Add(argument);
							}

							if (argument != null)
							{
								value = argument.HasValue ? argument.Value : new Value();
								hashes.Add(WinGlobals.ComputeHashToStr(value.ToXml()));
								_SelArguments[input.Name].Add(argument);
							}
						}

						// For example, three jobs holding "a", "a" and "a" give one hash and the
						// row shows "a"; "a" and "b" give two hashes and the row keeps the input's
						// own default from the clone.
						if (hashes.Count == 1)
						{
							clonedIn.DefaultValue = value;
						}
					}
				}

			}

			if (variables.Count > 0)
			{
				AbstractStep.Populate(pgCtl, 1775, "Inputs", variables);
			}

			// Unlike InitializeVariables, this is called whether or not the ops version is
			// running.
			InitializeExtendedActions();
		}

		/// <summary>
		/// For the Scheduler row, a parseable cron value becomes one Timer instance assigned to
		/// every selected job, and an empty value clears their timers. An unparseable value shows
		/// an error and changes nothing. In RunWith, only one-time rules are accepted.
		/// </summary>
		private void UpdateContexts(Variable variable)
		{
			if (variable.Tag is int && (int) variable.Tag == 1745)
			{
				if (variable.HasDefaultValue && variable.DefaultValue.HasValue)
				{
					if (CronRule.CanParse(variable.DefaultValue.StringValue))
					{
						var timer = new Timer(variable.DefaultValue.StringValue) { Tag = 1745 };

						if (_Context == ArgumentContext.RunWith && !new CronRule(timer.CronExpression).IsOneTime())
						{
							TaskDialog.Show(ResModule.LoadResString(137), TaskDialogIcon.Warning, TaskDialogButton.OK, null, null);
							return;
						}

						foreach (JobInfo info in _SelJobs.Values)
						{
							var kv = _Workflows.ContainsKey(info.WorkflowName) ? _Workflows[info.WorkflowName] : _Workflows[info.WorkflowId.ToString()];

							kv.Value[info.Id].Timer = timer;
						}
					}
					else
					{
						TaskDialog.Show(ResModule.LoadResString(138), TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
						return;
					}
				}
				else
				{
					foreach (JobInfo info in _SelJobs.Values)
					{
						var kv = _Workflows.ContainsKey(info.WorkflowName) ? _Workflows[info.WorkflowName] : _Workflows[info.WorkflowId.ToString()];

						kv.Value[info.Id].Timer = null;
					}
				}
			}
			else if (_SelArguments.ContainsKey(variable.Name))
			{
				// Any other row gives each selected job's argument a clone of the new value.
				foreach (Argument argument in _SelArguments[variable.Name])
				{
					argument.Value = variable.DefaultValue.Clone();
				}
			}
		}

		/// <summary>
		/// Writes clipboard text into the selected grid row's argument for each selected job, by
		/// the row's value kind. Each loop skips every job unless _Context is 0 or RunWith, and
		/// existing map values are merged entry by entry through SetMap rather than replaced. The
		/// refresh through rptJobs_SelectionChanged rebuilds the grid, so the pasted values show
		/// up.
		/// </summary>
		private void PasteSpecial()
		{
			if (!Clipboard.ContainsText())
			{
				return;
			}

			var name = pgCtl.Selected.Caption;
			var variable = pgCtl.Selected.Tag as Variable;
			var clipboardText = Clipboard.GetText();
			bool success = false;

			switch (variable.Kind)
			{
				// A list value takes the whole clipboard text for every job.
				case ValueKind.List:
					for (int i = 0; i < _SelJobs.Count; i++)
					{
						if (_Context != 0 && _Context != ArgumentContext.RunWith)
						{
							continue;
						}

						var si = (JobInfo)_SelJobs[i];
						var kv = _Workflows.ContainsKey(si.WorkflowName) ? _Workflows[si.WorkflowName] : _Workflows[si.WorkflowId.ToString()];
						var argument = kv.Value[si.Id].Context.Find(name);

						if (argument != null)
						{
							argument.Value = new Value(variable.Kind, clipboardText);
							success = true;
						}
					}

					if (success)
					{
						rptJobs_SelectionChanged(rptJobs, EventArgs.Empty);
					}
					break;
				case ValueKind.Map:
					{
						// For example, the two lines "Region\tNorth" and "Region\tSouth" share the
						// key "Region", so the first selected job gets the first line and the
						// second job gets the second line. Any other text goes whole to every job.
						var rows = clipboardText.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
						var keys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

						foreach (var row in rows)
						{
							keys.Add(row.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries)[0]);
						}

						// Pairing stops at whichever is shorter, the selection or the rows.
						if (rows.Length > 1 && keys.Count == 1)
						{
							for (int i = 0; i < _SelJobs.Count && i < rows.Length; i++)
							{
								if (_Context != 0 && _Context != ArgumentContext.RunWith)
								{
									continue;
								}

								var si = (JobInfo)_SelJobs[i];
								var kv = _Workflows.ContainsKey(si.WorkflowName) ? _Workflows[si.WorkflowName] : _Workflows[si.WorkflowId.ToString()];
								var argument = kv.Value[si.Id].Context.Find(name);

								if (argument != null)
								{
									if (argument.HasValue && argument.Value.MapEntries != null)
									{
										foreach (Value tuple in new Value(variable.Kind, rows[i]).MapEntries)
										{
											argument.Value.SetMap(tuple);
										}
									}
									else
									{
										argument.Value = new Value(variable.Kind, rows[i]);
									}

									success = true;
								}
							}
						}
						else
						{
							for (int i = 0; i < _SelJobs.Count; i++)
							{
								if (_Context != 0 && _Context != ArgumentContext.RunWith)
								{
									continue;
								}

								var si = (JobInfo)_SelJobs[i];
								var kv = _Workflows.ContainsKey(si.WorkflowName) ? _Workflows[si.WorkflowName] : _Workflows[si.WorkflowId.ToString()];
								var argument = kv.Value[si.Id].Context.Find(name);

								if (argument != null)
								{
									if (argument.HasValue && argument.Value.MapEntries != null)
									{
										foreach (Value tuple in new Value(variable.Kind, clipboardText).MapEntries)
										{
											argument.Value.SetMap(tuple);
										}
									}
									else
									{
										argument.Value = new Value(variable.Kind, clipboardText);
									}

									success = true;
								}
							}
						}

						if (success)
						{
							rptJobs_SelectionChanged(rptJobs, EventArgs.Empty);
						}
						break;
					}
				default:
					{
						// Splits on line breaks, semicolons and commas. For example, "5;6" with
						// three jobs sets jobs 1 and 2 and leaves job 3 alone, while "5" with
						// three jobs is widened to "5", "5", "5".
						var rows = clipboardText.Split(new[] { "\r\n", "\r", "\n", ";", "," }, StringSplitOptions.RemoveEmptyEntries);
						var values = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

						if (rows.Length == 1 && _SelJobs.Count > 1)
						{
							Array.Resize(ref rows, _SelJobs.Count);

							for (int i = 1; i < rows.Length; i++)
							{
								rows[i] = rows[0];
							}
						}

						// Cron rows set job timers instead of arguments, and rows that fail to
						// parse are skipped. The test reads as _Context == 0 or (RunWith and
						// one-time).
						if (variable.Category == ValueCategory.CronRule)
						{
							for (int i = 0; i < _SelJobs.Count && i < rows.Length; i++)
							{
								if (CronRule.CanParse(rows[i]))
								{
									var parser = new CronRule(rows[i]);

									if (_Context == 0 || _Context == ArgumentContext.RunWith && parser.IsOneTime())
									{
										var si = (JobInfo)_SelJobs[i];
										var kv = _Workflows.ContainsKey(si.WorkflowName) ? _Workflows[si.WorkflowName] : _Workflows[si.WorkflowId.ToString()];

										kv.Value[si.Id].Timer = new Timer(rows[i]) { Tag = 1745 };
										values.Add(rows[i]);
									}
								}
							}
						}
						else
						{
							for (int i = 0; i < _SelJobs.Count && i < rows.Length; i++)
							{
								if (_Context != 0 && _Context != ArgumentContext.RunWith)
								{
									continue;
								}

								var si = (JobInfo)_SelJobs[i];
								var kv = _Workflows.ContainsKey(si.WorkflowName) ? _Workflows[si.WorkflowName] : _Workflows[si.WorkflowId.ToString()];
								var argument = kv.Value[si.Id].Context.Find(name);

								if (argument != null)
								{
									argument.Value = new Value(variable.Kind, rows[i]);
									values.Add(rows[i]);
								}
							}
						}

						// Here the grid is refreshed only when every written value was the same,
						// compared without case; list and map pastes refresh on any success.
						if (values.Count == 1)
						{
							rptJobs_SelectionChanged(rptJobs, EventArgs.Empty);
						}
						break;
					}
			}
		}

		/// <summary>
		/// Loads what the cache lacks for the selection: first workflows (by name through
		/// GetBestWorkflows with workflow URIs when V590 is set, otherwise by id), then the
		/// contexts of selected jobs whose workflow is cached but whose job is not.
		/// </summary>
		private void SyncWorkflows()
		{
			if (_Manager.V590)
			{
				var names = new HashSet<string>(_SelJobs.Values.Cast<JobInfo>().Where(info => !_Workflows.ContainsKey(info.WorkflowName)).Select(info => info.WorkflowName));

				if (names.Count > 0)
				{
					var workflows = _Manager.WorkflowAPI.GetBestWorkflows(names.Select(name => UriBase.GetUri("workflow", name)));

					foreach (Workflow.API.Workflow workflow in workflows)
					{
						_Workflows.Add(workflow.Name, new KeyValuePair<Workflow.API.Workflow, Dictionary<int, Job>>(workflow, new Dictionary<int, Job>()));
					}
				}
			}
			else
			{
				var ids = new HashSet<int>(_SelJobs.Values.Cast<JobInfo>().Where(info => !_Workflows.ContainsKey(info.WorkflowId.ToString())).Select(info => info.WorkflowId));

				if (ids.Count > 0)
				{
					var workflows = _Manager.WorkflowAPI.GetWorkflows(ids.ToArray());

					foreach (Workflow.API.Workflow workflow in workflows)
					{
						_Workflows.Add(workflow.Id.ToString(), new KeyValuePair<Workflow.API.Workflow, Dictionary<int, Job>>(workflow, new Dictionary<int, Job>()));
					}
				}
			}

			// A job counts as missing if its workflow is cached under either key and the job is
			// absent from that entry.
			var set = new HashSet<int>(
				_SelJobs.Values.Cast<JobInfo>().Where(info =>
					_Workflows.ContainsKey(info.WorkflowName) && !_Workflows[info.WorkflowName].Value.ContainsKey(info.Id) ||
					_Workflows.ContainsKey(info.WorkflowId.ToString()) && !_Workflows[info.WorkflowId.ToString()].Value.ContainsKey(info.Id)
				).Select(info => info.Id));

			if (set.Count < 1)
			{
				return;
			}

			foreach (Job job in _Manager.WorkflowAPI.GetJobContexts(set))
			{
				// _SelJobs is keyed by the id string, so each returned job finds its JobInfo; jobs
				// not in the selection are skipped.
				var info = _SelJobs[job.Id.ToString()] as JobInfo;

				if (info == null)
				{
					continue;
				}

				// On storing, the id key is tried before the name, the reverse of the lookups
				// elsewhere.
				if (_Workflows.ContainsKey(info.WorkflowId.ToString()))
				{
					_Workflows[info.WorkflowId.ToString()].Value.Add(job.Id, job);
				}
				else if (_Workflows.ContainsKey(info.WorkflowName))
				{
					_Workflows[info.WorkflowName].Value.Add(job.Id, job);
				}
			}
		}

		/// <summary>
		/// After a data file edit in job mode, rewrites DataFileProperties in each selected job
		/// whose context holds the edited variable. Variables of any other category are ignored.
		/// </summary>
		private void UpdateDataContexts(Variable variable)
		{
			if (variable.Category != ValueCategory.DataFile)
			{
				return;
			}

			foreach (JobInfo info in _SelJobs.Values)
			{
				var kv = _Workflows.ContainsKey(info.WorkflowName) ? _Workflows[info.WorkflowName] : _Workflows[info.WorkflowId.ToString()];
				Job job = kv.Value[info.Id];

				if (job.Context.Contains(variable.Name))
				{
					SetDataFileArguments(job.Context);
				}
			}
		}

		/// <summary>
		/// Replaces the value of the DataFileProperties argument with a map, and does nothing if
		/// that argument is absent. A file's properties other than Document type become
		/// name-to-value entries.
		/// </summary>
		private void SetDataFileArguments(Arguments arguments)
		{
			var argument = arguments.Find(DATA_FILE_PROPERTIES);

			if (argument == null)
			{
				return;
			}

			var values = new Values();

			// First convert DataFile properties to arguments
			foreach (var kv in _InputFiles.Where(kv => kv.Value != null))
			{
				DataContentFile inputFile = kv.Value;
				var items = inputFile.Tag as StringCollection;

				foreach (PropertyItem item in inputFile.Properties)
				{
					if (item.Type != BaseType.Document)
					{
						values.Add(new Value(ValueKind.Map) { MapEntryKey = new Value(item.Name), MapEntryValue = new Value(item.Value) });
					}
				}

				// then convert data subscriptions to arguments
				if (items != null && items.Count > 0)
				{
					var dict = new Dictionary<string, HashSet<string>>(items.Count);

					// Only subscriptions whose map parameter is true are kept; they are grouped by
					// path, with names de-duplicated ignoring case.
					foreach (string substr in items.Where(sv => UriBase.GetParameterAsBoolean(sv, "map")))
					{
						string path = UriBase.GetFragment(substr, 0);
						string dssub = UriBase.GetParameter(substr, "datasubscription");

						if (!dict.ContainsKey(path))
						{
							dict.Add(path, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
						}

						dict[path].Add(dssub);
					}

					if (dict.Count > 0)
					{
						foreach (var kvp in dict)
						{
							values.Add(new Value(ValueKind.Map) { MapEntryKey = new Value("datafile://" + kvp.Key), MapEntryValue = new Value(string.Join(",", kvp.Value.ToArray())) });
						}
					}
				}

				// The loop ends after the first file with a non-null entry, so only that file's
				// data is written.
				break;
			}

			argument.Value.SetValue(ValueKind.Map, values);
		}

		/// <summary>
		/// Adds in-place button 1850 to every data file row in all categories. Nothing is added
		/// when _Context equals Schedule or when the plugin is absent or its IsGcmRunning reports
		/// false.
		/// </summary>
		private void InitializeExtendedActions()
		{
			if (_Context == ArgumentContext.Schedule || ResModule.Plugin == null || !ResModule.Plugin.IsGcmRunning())
			{
				return;
			}

			foreach (PropertyGridItem ctl in pgCtl.Categories.Cast<PropertyGridItem>().SelectMany(pc => pc.Childs.Cast<PropertyGridItem>()))
			{
				var variable = ctl.Tag as Variable;

				if (variable != null && variable.Category == ValueCategory.DataFile)
				{
					var inplace = ctl.InplaceButtons.Add(1850);

					inplace.IconIndex = 1850;
					inplace.Tooltip = "Edit DataFile Properties";
				}
			}
		}

		/// <summary>
		/// Returns the cached file for a code, or loads it: the code is looked up among the data
		/// suppliers, then the file is fetched by id. Servers at 4.4.4 or later return info that is
		/// copied into a new DataContentFile, while older ones return the file itself. Failures
		/// return null and are not cached, so the next call tries again.
		/// </summary>
		private DataContentFile GetDataFile(string code)
		{
			if (string.IsNullOrEmpty(code))
			{
				return null;
			}

			if (_InputFiles.ContainsKey(code))
			{
				return _InputFiles[code];
			}

			WaitCursor.Show();

			var finfo = _Manager.Types.DataSuppliers.FindFile(code);

			if (finfo == null)
			{
				return null;
			}

			if (_Manager.VersionInfo.IsGreaterThanEqualTo("4.4.4"))
			{
				var info = _Manager.API.GetDataContentFileInfo(finfo.Id);

				if (info == null)
				{
					return null;
				}

				var file = new DataContentFile();

				file.CopyFrom(info);
				// The file is cached under its own Code, not under the code argument, so a lookup
				// by a differently cased code still hits because the dictionary ignores case.
				_InputFiles.Add(file.Code, file);

				return file;
			}
			else
			{
				var file = _Manager.API.GetDataContentFile(finfo.Id);

				if (file == null)
				{
					return null;
				}

				_InputFiles.Add(file.Code, file);

				return file;
			}
		}

		/// <summary>
		/// Button 1850 opens the data file editor. Any other button goes to
		/// AbstractStep.ExecButtonCmd, and when that returns true, the change is pushed to the
		/// selected jobs.
		/// </summary>
		private void pgCtl_InplaceButtonDown(object sender, _DPropertyGridEvents_InplaceButtonDownEvent e)
		{
			if (e.button.Id == 1850)
			{
				if (!(e.button.Item.Tag is Variable variable) || variable.Category != ValueCategory.DataFile)
				{
					return;
				}

				var code = e.button.Item.Value?.ToString() ?? string.Empty;

				if (_Context == ArgumentContext.RunWith)
				{
					var file = GetDataFile(code);

					if (file != null)
					{
						// The callback is set only for the duration of the editor call and cleared
						// right after, so later uses of the shared Types object do not call into
						// this form.
						_Manager.Types.Callback = Dialog_OnAction;
						_Manager.Types.ShowEditDataContentFile(null, file, null);
						_Manager.Types.Callback = null;
					}
					else
					{
						TaskDialog.Show(ResModule.LoadResString(135), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
					}
				}
				else
				{
					var info = _Manager.Types.DataSuppliers.FindFile(code);

					if (info != null)
					{
						// Outside RunWith, the editor works on the supplier's file info, and no
						// callback updates the arguments; a result of OK only enables the OK
						// button.
						if (_Manager.Types.ShowEditDataContentFile(null, info, null) == DialogResult.OK)
						{
							btnOK.Enabled = true;
						}
					}
					else
					{
						TaskDialog.Show(ResModule.LoadResString(135), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
					}
				}
			}
			else
			{
				if (!AbstractStep.ExecButtonCmd(pgCtl, e, this, false, true))
				{
					return;
				}

				UpdateContexts(e.button.Item.Tag as Variable);
				btnOK.Enabled = true;
			}
		}

		/// <summary>
		/// A double click runs the row's button 500, if it has one, as if it had been pressed; the
		/// result is not passed to UpdateContexts here.
		/// </summary>
		private void pgCtl_DblClick(object sender, _DPropertyGridEvents_DblClickEvent e)
		{
			PropertyGridInplaceButton inplaceButton = e.item.InplaceButtons.FindButton(500);

			if (inplaceButton != null)
			{
				AbstractStep.ExecButtonCmd(pgCtl, new _DPropertyGridEvents_InplaceButtonDownEvent(inplaceButton, false), this, false, true);
			}
		}

		private void pgCtl_ValueChanged(object sender, _DPropertyGridEvents_ValueChangedEvent e)
		{
			var item = e.item;
			var variable = item.Tag as Variable;

			// variable is expected to be the row's Tag; every row filled by AbstractStep is
			// assumed to carry one.
			variable.SetValue(item.Value);

			// A variable tagged with a list of PropertyItem copies its string to those properties
			// instead of going to the job contexts; the Scheduler variable has an int tag, so it
			// reaches UpdateContexts.
			if (variable.Tag is List<PropertyItem> list)
			{
				foreach (var property in list)
				{
					property.Value = variable.DefaultValue.StringValue;
				}
			}
			else
			{
				UpdateContexts(variable);
			}

			btnOK.Enabled = true;
		}

		/// <summary>
		/// WParam carries the edited file and LParam its subscription list, which is kept in Tag
		/// for SetDataFileArguments; the edited file replaces any cached one with the same code.
		/// </summary>
		private void Dialog_OnAction(object sender, DialogActionEventArgs e)
		{
			var variable = pgCtl.Selected.Tag as Variable;
			var file = e.WParam as DataContentFile;

			file.Tag = e.LParam as StringCollection;
			_InputFiles[file.Code] = file;

			if (_Jobs != null)
			{
				UpdateDataContexts(variable);
			}
			else if (_Context == ArgumentContext.RunWith)
			{
				// In RunWith without jobs, the DataFileProperties argument is first created from
				// the matching variable if it is missing, since SetDataFileArguments does nothing
				// without it.
				if (!_Arguments.Contains(DATA_FILE_PROPERTIES))
				{
					_Arguments.CopyForm(_Variables.Find(DATA_FILE_PROPERTIES));
				}
				SetDataFileArguments(_Arguments);
			}

			// The DataFileProperties grid row, if shown, is resynced so that it displays the new
			// map.
			var item = pgCtl.FindItem(DATA_FILE_PROPERTIES);
			if (item != null)
				AbstractStep.SyncPropertyValue(item, false);
			e.Handled = true;
			btnOK.Enabled = true;
		}

		/// <summary>
		/// Rebuilds _SelJobs from the selected rows, where a group row contributes all its child
		/// jobs. The Contains checks drop a job selected both directly and through its group.
		/// SyncWorkflows must run before InitializeContexts, which expects every selected job to be
		/// cached.
		/// </summary>
		private void rptJobs_SelectionChanged(object sender, EventArgs e)
		{
			using (new WaitCursor())
			{
				_SelJobs.Clear();

				foreach (ReportRow row in rptJobs.SelectedRows)
				{
					if (row.GroupRow)
					{
						foreach (JobInfo info in row.Childs.Cast<ReportRow>().Select(rx => rx.Record.Tag as JobInfo).Where(info => !_SelJobs.Contains(info.Id.ToString())))
						{
							_SelJobs.Add(info.Id.ToString(), info);
						}
					}
					else
					{
						var info = row.Record.Tag as JobInfo;

						if (!_SelJobs.Contains(info.Id.ToString()))
						{
							_SelJobs.Add(info.Id.ToString(), info);
						}
					}
				}

				SyncWorkflows();
				InitializeContexts();
			}
		}

		private void rptJobs_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
		{
			// Paste Special is offered only in the ops version, on a right click inside the report
			// area.
			if (!ResModule.IsOpsVersion || e.GetMouseButtons() != MouseButtons.Right) {
				return;
			}
			if (rptJobs.HitTest(e.x, e.y).GetLocation() != XTPReportHitTestInfoCode.xtpHitTestReportArea)
			{
				return;
			}

			// The popup is shared through the manager's dialogs, so it is cleared before it is
			// filled and again after use. Command 755 is enabled only when rows are selected, a
			// grid row is selected and the clipboard holds text.
			var popup = _Manager.Dialogs.CmdPopup;
			popup.Clear();
			popup.AddEx(XTPControlType.xtpControlButton, 755, "Paste Special").Enabled = rptJobs.SelectedRows.Count > 0 && pgCtl.Selected != null && Clipboard.ContainsText();

			if (popup.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD) == 755)
			{
				PasteSpecial();
			}

			popup.Clear();
		}

		private void rptJobs_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
		{
			// SimulateMenuEvent routes a key press to the mouse-up handler, so the context menu
			// can be opened from the keyboard.
			rptJobs.SimulateMenuEvent(e, new Action<object, _DReportControlEvents_MouseUpEvent>(rptJobs_MouseUpEvent));
		}

		private void pgCtl_RClick(object sender, _DPropertyGridEvents_RClickEvent e)
		{
			// In the grid, the menu needs more than one selected job.
			if (!ResModule.IsOpsVersion || _SelJobs.Count <= 1 || e.item == null)
			{
				return;
			}

			// The right-clicked item is selected first, because PasteSpecial reads pgCtl.Selected.
			e.item.Selected = true;

			var popup = _Manager.Dialogs.CmdPopup;
			popup.Clear();
			popup.AddEx(XTPControlType.xtpControlButton, 755, "Paste Special").Enabled = rptJobs.SelectedRows.Count > 0 && pgCtl.Selected != null && Clipboard.ContainsText();
			
			if (popup.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD) == 755)
			{
				PasteSpecial();
			}

			popup.Clear();
		}

		private void pgCtl_KeyUpEvent(object sender, _DPropertyGridEvents_KeyUpEvent e)
		{
			pgCtl.SimulateMenuEvent(e, new Action<object, _DPropertyGridEvents_RClickEvent>(pgCtl_RClick));
		}

		private void rptJobs_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
		{
			rptJobs.SelectRow(e.GetKeyData());
		}

		Variable IListNavigator<Variable>.GetCurrent()
		{
			return pgCtl.Selected.Tag as Variable;
		}

		/// <summary>
		/// Childs is 1-based, as the loop from 1 and HasPrevious's use of Childs[1] show. The
		/// selected item is found among its siblings and the next one is selected; HasNext
		/// guarantees that it exists.
		/// </summary>
		Variable IListNavigator<Variable>.GetNext()
		{
			if (!((IListNavigator<Variable>)this).HasNext)
			{
				return null;
			}

			var item = pgCtl.Selected;
			var parent = item.Parent;

			for (int i = 1; i <= parent.Childs.Count; i++)
			{
				if (parent.Childs[i].Equals(item))
				{
					item = parent.Childs[i + 1];
					break;
				}
			}

			item.Selected = true;

			return item.Tag as Variable;
		}

		/// <summary>
		/// The mirror of GetNext, which moves to the previous sibling; HasPrevious guarantees that
		/// it exists.
		/// </summary>
		Variable IListNavigator<Variable>.GetPrevious()
		{
			if (!((IListNavigator<Variable>)this).HasPrevious)
			{
				return null;
			}

			var item = pgCtl.Selected;
			var parent = item.Parent;

			for (int i = 1; i <= parent.Childs.Count; i++)
			{
				if (parent.Childs[i].Equals(item))
				{
					item = parent.Childs[i - 1];
					break;
				}
			}

			item.Selected = true;

			return item.Tag as Variable;
		}

		/// <summary>
		/// This is false when nothing is selected or the selection is a top-level category with no
		/// parent, and true unless the item is the last child.
		/// </summary>
		bool IListNavigator<Variable>.HasNext
		{
			get
			{
				if (pgCtl.Selected?.Parent == null)
				{
					return false;
				}

				var item = pgCtl.Selected;
				var parent = item.Parent;

				return !parent.Childs[parent.Childs.Count].Equals(item);
			}
		}

		bool IListNavigator<Variable>.HasPrevious
		{
			get
			{
				if (pgCtl.Selected?.Parent == null)
				{
					return false;
				}

				var item = pgCtl.Selected;

				return !item.Parent.Childs[1].Equals(item);
			}
		}

		/// <summary>
		/// Writes the variable back into the selected grid row.
		/// </summary>
		void IListNavigator<Variable>.Update(Variable item)
		{
			AbstractStep.SetPropertyValue(pgCtl.Selected, item);
		}

		/// <summary>
		/// Creates two docking panes: the jobs list as pane 1 on the left and the context grid as
		/// pane 2 docked to its right. With no jobs or a single job, the jobs pane is closed and
		/// the form shrinks to a single grid.
		/// </summary>
		private void frmArguments_Load(object sender, EventArgs e)
		{
			SuspendLayout();

			MinimumSize = new Size(250, 300);

			SettingsManager.ApplyTheme(this);

			pgCtl.Icons.AddGlbResImages(new[] { 1778, 1779, 1850 });
			DkPane1.VisualTheme = XtremeDockingPane.VisualTheme.Office2010;
			DkPane1.Options.DefaultPaneOptions = XtremeDockingPane.PaneOptions.PaneNoCaption;
			DkPane1.Options.HideClient = true;

			// workflow jobs panel
			var pane = DkPane1.CreatePane(1, 170, 100, XtremeDockingPane.DockingDirection.DockLeftOf, null);

			pane.Title = "Workflow Jobs";
			pane.Handle = pnlJobs.Handle.ToInt32();
			pane.MinTrackSize.Width = 150;

			// job context panel
			pane = DkPane1.CreatePane(2, 100, 100, XtremeDockingPane.DockingDirection.DockRightOf, DkPane1.get_Panes(1));
			pane.Title = "Job Context";
			pane.Handle = pnlContext.Handle.ToInt32();
			pane.MinTrackSize.Width = 150;

			if (_Jobs == null || _Jobs.Count == 1)
			{
				DkPane1.get_Panes(1).Close();
				Size = new Size(312, 435);
				MinimumSize = new Size(250, 300);
			}
			else
			{
				MinimumSize = new Size(450, 300);
			}

			pgCtl.NavigateItems = true;
			pgCtl.SplitterPos = 0.4;
			ResumeLayout();

			if(_Jobs == null)
			{
				if (_Activation != null)
				{
					InitializeActivation();
				}
				else if (_Variables != null)
				{
					InitializeVariables();
				}

				// Without jobs, the first row of the first category is selected (the grid
				// collections are 1-based).
				if (pgCtl.Categories.Count > 0 && pgCtl.Categories[1].Childs.Count > 0)
				{
					pgCtl.Categories[1].Childs[1].Selected = true;
				}
			}
			else
			{
				ResourceManager.ReportIcons.AddIcon(ResModule.LoadResIcon("Workflow"), 101002);
				ResourceManager.ReportIcons.AddIcon(ResModule.LoadResIcon("Job"), 101026);
				rptJobs.AllowColumnRemove = false;
				rptJobs.Icons = ResourceManager.ReportIcons;
				rptJobs.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.None);
				rptJobs.Columns.Add(1, "Name", 100, ReportColumnOption.Groupable | ReportColumnOption.AllowSort);
				rptJobs.Columns.Add(2, "Category", 100, ReportColumnOption.Sortable | ReportColumnOption.AllowSort);
				rptJobs.Columns.Add(3, "Workflow", 100, ReportColumnOption.ShowInFieldChooser);
				rptJobs.Columns.Add(4, "Description", 100, ReportColumnOption.Groupable | ReportColumnOption.AllowSort);
				// Rows are grouped by the Workflow column. Each record's Tag holds its JobInfo,
				// which rptJobs_SelectionChanged reads back.
				rptJobs.GroupsOrder.Add(rptJobs.Columns.get_Column(3));

				foreach (JobInfo info in _Jobs)
				{
					var row = rptJobs.Records.Add();
					row.AddItem(string.Empty).Icon = 101026;
					row.AddItem(Strings.Trim(info.Name));
					row.AddItem(Strings.Trim(info.Category));
					// The workflow is found by id when the job has no workflow name, and by name
					// otherwise.
					row.AddItem(Strings.Trim((string.IsNullOrEmpty(info.WorkflowName) ? _Manager.Workflows.Find(info.WorkflowId) : _Manager.Workflows.Find(info.WorkflowName))?.DisplayName));
					row.AddItem(Strings.Trim(info.Description));
					row.Tag = info;
				}

				rptJobs.Populate();
				// Called once by hand so that the grid is built for the initial selection.
				rptJobs_SelectionChanged(rptJobs, EventArgs.Empty);
			}

			// With the ReadOnly flag set, the title is formatted through resource 145, the grid is
			// disabled and OK stays off.
			if (!_Context.HasFlag(ArgumentContext.ReadOnly))
			{
				return;
			}

			Text = ResModule.LoadResString(145, Text);
			pgCtl.DisableAll();
			btnOK.Enabled = false;
		}

		private void frmArguments_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Hands focus back to the owner form, if there is one, after closing.
			Owner?.Activate();
		}

		/// <summary>
		/// Variables and arguments are cloned so that edits stay inside the dialog until OK, and
		/// null inputs become empty collections.
		/// </summary>
		public frmArguments(WorkflowManager manager, Variables variables, Arguments arguments, ArgumentContext context)
		{
			InitializeComponent();

			_Manager = manager;
			_Variables = variables != null ? variables.Clone() : new Variables();
			_Arguments = arguments != null ? arguments.Clone() : new Arguments();
			_Context = context;
		}

		/// <summary>
		/// Passes null variables, which become an empty set, and adds the Schedule flag to the
		/// context; the activation is cloned as well.
		/// </summary>
		public frmArguments(WorkflowManager manager, Activation activation, Arguments arguments, ArgumentContext context) : this(manager, (Variables)null, arguments, context | ArgumentContext.Schedule)
		{
			_Activation = activation != null ? activation.Clone() : new Activation();
		}

		/// <summary>
		/// The RunWith flag is removed from the context, and the job list is kept without cloning;
		/// job contexts are fetched separately by SyncWorkflows.
		/// </summary>
		public frmArguments(WorkflowManager manager, JobInfos jobs, ArgumentContext context) : this(manager, (Variables)null, null, context & ~ArgumentContext.RunWith)
		{
			_Jobs = jobs;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// Designer method, do not modify.
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArguments));
			this.pgCtl = new AxXtremePropertyGrid.AxPropertyGrid();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.rptJobs = new AxXtremeReportControl.AxReportControl();
			this.pnlBase = new System.Windows.Forms.Panel();
			this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
			this.pnlContext = new System.Windows.Forms.Panel();
			this.pnlJobs = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.pgCtl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rptJobs)).BeginInit();
			this.pnlBase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
			this.pnlContext.SuspendLayout();
			this.pnlJobs.SuspendLayout();
			this.SuspendLayout();
			// 
			// pgCtl
			// 
			this.pgCtl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgCtl.Location = new System.Drawing.Point(0, 0);
			this.pgCtl.Name = "pgCtl";
			this.pgCtl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pgCtl.OcxState")));
			this.pgCtl.Size = new System.Drawing.Size(275, 345);
			this.pgCtl.TabIndex = 0;
			this.pgCtl.ValueChanged += new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEventHandler(this.pgCtl_ValueChanged);
			this.pgCtl.DblClick += new AxXtremePropertyGrid._DPropertyGridEvents_DblClickEventHandler(this.pgCtl_DblClick);
			this.pgCtl.InplaceButtonDown += new AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEventHandler(this.pgCtl_InplaceButtonDown);
			this.pgCtl.RClick += new AxXtremePropertyGrid._DPropertyGridEvents_RClickEventHandler(this.pgCtl_RClick);
			this.pgCtl.KeyUpEvent += new AxXtremePropertyGrid._DPropertyGridEvents_KeyUpEventHandler(this.pgCtl_KeyUpEvent);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(460, 366);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(546, 366);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// rptJobs
			// 
			this.rptJobs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rptJobs.Location = new System.Drawing.Point(0, 0);
			this.rptJobs.Name = "rptJobs";
			this.rptJobs.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptJobs.OcxState")));
			this.rptJobs.Size = new System.Drawing.Size(300, 345);
			this.rptJobs.TabIndex = 0;
			this.rptJobs.SelectionChanged += new System.EventHandler(this.rptJobs_SelectionChanged);
			this.rptJobs.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptJobs_KeyDownEvent);
			this.rptJobs.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptJobs_KeyUpEvent);
			this.rptJobs.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptJobs_MouseUpEvent);
			// 
			// pnlBase
			// 
			this.pnlBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlBase.Controls.Add(this.DkPane1);
			this.pnlBase.Controls.Add(this.pnlContext);
			this.pnlBase.Controls.Add(this.pnlJobs);
			this.pnlBase.Location = new System.Drawing.Point(8, 8);
			this.pnlBase.Name = "pnlBase";
			this.pnlBase.Size = new System.Drawing.Size(617, 352);
			this.pnlBase.TabIndex = 0;
			// 
			// DkPane1
			// 
			this.DkPane1.Enabled = true;
			this.DkPane1.Location = new System.Drawing.Point(4, 4);
			this.DkPane1.Name = "DkPane1";
			this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
			this.DkPane1.Size = new System.Drawing.Size(24, 24);
			this.DkPane1.TabIndex = 0;
			// 
			// pnlContext
			// 
			this.pnlContext.Controls.Add(this.pgCtl);
			this.pnlContext.Location = new System.Drawing.Point(338, 4);
			this.pnlContext.Name = "pnlContext";
			this.pnlContext.Size = new System.Drawing.Size(275, 345);
			this.pnlContext.TabIndex = 2;
			// 
			// pnlJobs
			// 
			this.pnlJobs.Controls.Add(this.rptJobs);
			this.pnlJobs.Location = new System.Drawing.Point(34, 4);
			this.pnlJobs.Name = "pnlJobs";
			this.pnlJobs.Size = new System.Drawing.Size(300, 345);
			this.pnlJobs.TabIndex = 1;
			// 
			// frmArguments
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(634, 397);
			this.Controls.Add(this.pnlBase);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmArguments";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Configure Properties";
			this.Load += new System.EventHandler(this.frmArguments_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmArguments_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.pgCtl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rptJobs)).EndInit();
			this.pnlBase.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
			this.pnlContext.ResumeLayout(false);
			this.pnlJobs.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Intelligence.API;
using ObteTo.Gdm.Workflow.API;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.QualityManager
{
	/// <summary>
	/// Represents the data quality manager.
	/// </summary>
	public partial class QualityManager : ObteTo.Gdm.Extensibility.IdeAppManager
	{
		#region Protected Members

		IntelligenceActions _IntelligenceAPI;
		WorkflowActions _WorkflowAPI;

		#endregion

		#region Private Fields

		private GdmPlugin _Plugin;
		private QualityCheckType _SelCheckType = QualityCheckType.Unspecified;
		private DataQualityInfos _DataQualities;
		private DataQualityInfo _SelDataQuality;
		private StandardChecks _StandardChecks;
		private Dictionary<QualityCheckType, RulePackage> _CustomRules;
		private NodeItem _SelRuleCalibration;
		private Rule _SelRule;

		#endregion

		#region Internal Properties

		internal GdmPlugin Plugin
		{
			get { return _Plugin; }
			set { _Plugin = value; }
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the <see cref="ObteTo.Gdm.Intelligence.API.Rule"/> that is currently selected 
		/// for a quality check with or without Rule Calibration.
		/// </summary>
		public Rule SelRule
		{
			get { return _SelRule; }
			internal set { _SelRule = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="ObteTo.Gdm.Base.NodeItem"/> that is currently selected 
		/// for a quality check with or without Rule Calibration.
		/// </summary>
		internal NodeItem SelRuleCalibration
		{
			get { return _SelRuleCalibration; }
			set { _SelRuleCalibration = value; }
		}

		/// <summary>
		/// Gets the data quality information that is currently selected for a quality check.
		/// </summary>
		public DataQualityInfo SelDataQuality
		{
			get { return _SelDataQuality; }
			internal set { _SelDataQuality = value; }
		}

		/// <summary>
		/// Gets the data quality check type that is currently selected for a quality check.
		/// </summary>
		public QualityCheckType SelCheckType
		{
			get { return _SelCheckType; }
			internal set { _SelCheckType = value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Shows the quality check in the QualityViewer.
		/// </summary>
		/// <param name="check">The quality check to show.</param>
        /// <param name="owner">An implementation of IWin32Window defining the window that the dialog box is opened in.</param>
        /// <param name="modeless">if set to <c>true</c> show the check in a modeless window.</param>
        /// <returns>DialogResult indicating success or otherwise.</returns>
		public DialogResult ShowQualityCheck(QualityCheck check, IWin32Window owner = null, bool modeless = false)
		{
			// Forms opened below write their outcome into DialogResult, which is returned at the
			// end; it is reset here so a modeless show reports None instead of the previous
			// dialog's result.
			WaitCursor.Show();

			DialogResult = DialogResult.None;
			if (owner == null)
				owner = modeless ? null : Form.ActiveForm;

			// A modeless viewer is left open and owned by the MDI host, so it is not disposed
			// here; the modal viewer is disposed as soon as it closes.
			if (modeless)
			{
				var form = new frmQualityViewer(this, check);
				form.SetShowOptions(FormShowOption.MdiBringToFront | FormShowOption.MdiMaximise | FormShowOption.MdiShowFullPath);

				if (owner != null)
					 form.Show(owner);
				else
					form.Show();
			}
			else
			{
				using (var form = new frmQualityViewer(this, check))
				{
					form.ShowDialog(owner);
				}
			}
			
			return DialogResult;
		}

		/// <summary>
		/// Shows the suspect action form.
		/// </summary>
		/// <param name="suspects">The data suspects to act on.</param>
		/// <param name="action">The action that should be taken.</param>
        /// <param name="owner">A <see cref="IWin32Window"/> that the form should be parented to.</param>
		/// <returns>Returns a <see cref="DialogResult"/></returns>
		public DialogResult ShowSuspectAction(DataSuspects suspects, SuspectActionStatus action, IWin32Window owner = null)
		{
			WaitCursor.Show();

			// When the settings hide the form for Approve, Chase or NonIssue, the action runs at
			// once with a fixed note and DialogResult keeps whatever it held before.
			if (ShowSuspectActionUI(action))
			{
				if (owner == null)
					owner = Form.ActiveForm;

				using (var form = new frmSuspectAction(this, suspects, action))
				{
					DialogResult = form.ShowDialog(owner);
				}
			}
			else
			{
				// No form collected input, so the variables are empty; only the Allocated,
				// OverRide and AutoCorrected branches read variables, and none of them are reached
				// from here.
				var variables = new Variables();

				string message = null;
				switch (action)
				{
					case SuspectActionStatus.Approve:
						message = "Approved";
						break;

					case SuspectActionStatus.ChaseVendor:
						message = "Chasing Data Supplier";
						break;

					case SuspectActionStatus.StatusChange:
						message = "Non-Issue";
						break;
				}

				// No workflow is chosen here, so the action is applied to the suspects directly.
				ExecSuspectAction(action, null, suspects, message, variables);
			}

			return DialogResult;
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// Each action maps to one workflow category, compared case-insensitively. Actions with no
		/// category (OverRide, PendingApproval) and a disabled workflow setting both give an empty
		/// list.
		/// </summary>
		internal IEnumerable<WorkflowInfo> GetActionWorkflows(SuspectActionStatus action)
		{
			if (!UseWorkflow)
				return new WorkflowInfo[0];

			using (new WaitCursor())
			{
				switch (action)
				{
					case SuspectActionStatus.Approve:
						return WorkflowAPI.GetAllWorkflowInfos().Where(p => String.Compare(p.Category, "Approve Data Suspect", StringComparison.OrdinalIgnoreCase) == 0);

					case SuspectActionStatus.ChaseVendor:
						return WorkflowAPI.GetAllWorkflowInfos().Where(p => String.Compare(p.Category, "Chase Supplier Data Suspect", StringComparison.OrdinalIgnoreCase) == 0);

					case SuspectActionStatus.Allocate:
						return WorkflowAPI.GetAllWorkflowInfos().Where(p => String.Compare(p.Category, "Allocate Data Suspect", StringComparison.OrdinalIgnoreCase) == 0);

					case SuspectActionStatus.AutoCorrection:
						return WorkflowAPI.GetAllWorkflowInfos().Where(p => String.Compare(p.Category, "AutoCorrect Data Suspect", StringComparison.OrdinalIgnoreCase) == 0);

					case SuspectActionStatus.StatusChange:
						return WorkflowAPI.GetAllWorkflowInfos().Where(p => String.Compare(p.Category, "Non-Issue", StringComparison.OrdinalIgnoreCase) == 0);
				}
			}

			return new WorkflowInfo[0];
		}

		internal JobExecution ExecSuspectAction(SuspectActionStatus action, WorkflowInfo workflow, DataSuspects suspects, string message, Variables variables)
		{
			// A workflow runs only when the setting is on and a workflow was chosen; otherwise the
			// suspects are updated directly and null is returned in place of a job.
			if (UseWorkflow && workflow != null)
			{
				Application.DoEvents();
				WaitCursor.Show();

				var job = new Job();
				// The workflow gets the suspect IDs as a list variable named "suspects", plus
				// "message" and "userId"; the workflow definition reads these exact names.
				var suspectList = new Variable() { Name = "suspects", Type = "list", DefaultValue = new Value("list") };
				var suspectIds = new Values();
				foreach (DataSuspect suspect in suspects)
					suspectIds.Add(new Value(suspect.Id));

				suspectList.DefaultValue.ListValues = suspectIds;
				job.Context.Add(new Argument(suspectList));

				job.Context.Add(new Argument(new Variable("message", message)));
				job.Context.Add(new Argument(new Variable("userId", ServerUri.LoginId)));

				switch (action)
				{
					case SuspectActionStatus.Allocate:
						// Add extra variable for allocated
						var allocateTo = variables["allocateTo"];
						job.Context.Add(new Argument(allocateTo));
						break;

					case SuspectActionStatus.Approve:
						break;

					case SuspectActionStatus.AutoCorrection:
						break;

					case SuspectActionStatus.ChaseVendor:
						break;

					case SuspectActionStatus.StatusChange:
						break;

					case SuspectActionStatus.ManualCorrection:
						break;

				}

				return WorkflowAPI.ExecuteJob(workflow.Uri, job);
			}
 
			ExecSuspectAction(action, suspects, message, variables);

			return null;
		}

		/// <summary>
		/// Applies the action to every suspect, records one SuspectAction per suspect, and saves
		/// all suspects in a single update at the end. Series values are saved only when a value
		/// was actually changed.
		/// </summary>
		internal void ExecSuspectAction(SuspectActionStatus action, DataSuspects suspects, string message, Variables variables)
		{
			Application.DoEvents();

			using (new WaitCursor())
			{
				var userId = ServerUri.LoginId;
				var actions = new DataSuspects();
				NormeZas normezas = null;
				bool updateData = false;

				switch (action)
				{
					case SuspectActionStatus.Allocate:
						// Throws if the caller passed no "allocateTo" variable.
						var to = variables["allocateTo"].DefaultValue.StringValue;
						foreach (DataSuspect suspect in suspects)
						{
							var action2 = new SuspectAction() { ActionTime = DateTime.Now, DataSuspectId = suspect.Id, Notes = message, TakenBy = userId, Action = SuspectActionStatus.Allocate };
							suspect.AllocatedTo = to;
							suspect.Status = SuspectStatus.Seen;
							suspect.Actions.Add(action2);
							actions.Add(suspect);
						}
						break;

					case SuspectActionStatus.Approve:
						foreach (DataSuspect suspect in suspects)
						{
							var action2 = new SuspectAction() { ActionTime = DateTime.Now, DataSuspectId = suspect.Id, Notes = message, TakenBy = userId, Action = SuspectActionStatus.Approve };
							suspect.Status = SuspectStatus.Approved;
							suspect.Actions.Add(action2);
							actions.Add(suspect);
						}
						break;

					case SuspectActionStatus.ChaseVendor:
						foreach (DataSuspect suspect in suspects)
						{
							var action2 = new SuspectAction() { ActionTime = DateTime.Now, DataSuspectId = suspect.Id, Notes = message, TakenBy = userId, Action = SuspectActionStatus.ChaseVendor };
							suspect.Status = SuspectStatus.Vendor;
							suspect.Actions.Add(action2);
							actions.Add(suspect);
						}
						break;

					case SuspectActionStatus.StatusChange:
						foreach (DataSuspect suspect in suspects)
						{
							var action2 = new SuspectAction() { ActionTime = DateTime.Now, DataSuspectId = suspect.Id, Notes = message, TakenBy = userId, Action = SuspectActionStatus.StatusChange };
							suspect.Status = SuspectStatus.NonIssue;
							suspect.Actions.Add(action2);
							actions.Add(suspect);
						}
						break;

					case SuspectActionStatus.ManualCorrection:
						// If parsing fails, value stays at 0 and that 0 is written into the
						// series.
						normezas = GetValidNormeZas(new StringCollection(suspects.GetUris()));
						double value;
						Double.TryParse(variables["newValue"].DefaultValue.StringValue, out value);

						foreach (DataSuspect suspect in suspects)
						{
							var action2 = new SuspectAction() { ActionTime = DateTime.Now, DataSuspectId = suspect.Id, Notes = message, TakenBy = userId, Action = SuspectActionStatus.ManualCorrection };

							if (normezas != null && normezas.Count > 0)
							{
								// Series are matched on FullUri; a suspect whose series is missing
								// or not Data/Indicator is still marked OverRidden, but no value
								// is changed.
								NormeZa gd = normezas.Find(suspect.FullUri);

								if (gd != null)
								{
									gd.NumericSeries.SetValue(suspect.ObsIndex, value);
									updateData = true;
								}
							}

							suspect.Status = SuspectStatus.Corrected;
							suspect.Actions.Add(action2);
							actions.Add(suspect);
						}
						break;

					case SuspectActionStatus.AutoCorrection:
						// Maps each range URI to the timestamps of its observations, compared
						// case-insensitively; these timestamps are used to locate each suspect
						// inside its series.
						var index = new Dictionary<string, DateTime[]>(StringComparer.OrdinalIgnoreCase);
						var algorithm = variables["algorithm"].DefaultValue.StringValue;
						// Linear Interpolation is the only algorithm that loads series; for any
						// other name the suspects are marked OverRidden and no data changes.
						if (String.Compare(algorithm, "Linear Interpolation", StringComparison.OrdinalIgnoreCase) == 0)
						{
							normezas = GetValidNormeZas(new StringCollection(suspects.SelectDistinct(p => p.FullUri)));

							foreach (NormeZa gd in normezas)
							{
								var range = gd.Range;
								if (!index.ContainsKey(gd.RangeUri))
									index.Add(range.GetUri(), range.HasIndexes ? range.GetSeriesIndexes() : API.GetIndexes(range).ToArray());
							}
						}

						foreach (DataSuspect suspect in suspects)
						{
							var action2 = new SuspectAction() { ActionTime = DateTime.Now, DataSuspectId = suspect.Id, Notes = message, TakenBy = userId, Action = SuspectActionStatus.AutoCorrection };

							if (normezas != null && normezas.Count > 0)
							{
								NormeZa gd = normezas.Find(suspect.FullUri);

								if (gd != null && index.ContainsKey(gd.RangeUri))
								{
									var datetime = index[gd.RangeUri];
									var values = gd.NumericSeries.Data;
									// Searches backward from the suspect's time for the last
									// present value (index j) and forward for the next present
									// value (index k). Example: values 10 at j=2 and 16 at k=5
									// give a rate of 2, so indexes 3 and 4 become 12 and 14.
									double value1 = values[0], value2 = Double.NaN;
									int i = 0, j = 0, k = 0;

									// Find value1
									for (; i < datetime.Length; i++)
									{
										if (datetime[i] >= suspect.ObsIndex)
											break;
										else if (!values[i].IsMissing())
										{
											value1 = values[i];
											j = i;
										}
									}

									// Skips the index where the first loop stopped, which is the
									// suspect's own slot, so the suspect value itself is never
									// used as value2.
									i++;
									// Find value2
									for (; i < datetime.Length; i++)
									{
										if (!values[i].IsMissing())
										{
											value2 = values[i];
											k = i;
											break;
										}
									}

									// If no later value exists, value2 stays NaN and k stays 0, so
									// the fill loop below runs zero times.
									double periodRate = (value2 - value1) / (k - j);
									double correction = value1;

									for (i = j + 1; i < k; i++)
									{
										correction += periodRate;
										gd.NumericSeries[i] = correction;
									}

									updateData = true;
								}
							}

							suspect.Status = SuspectStatus.Corrected;
							suspect.Actions.Add(action2);
							actions.Add(suspect);
						}
						break;
				}

				// A non-short-circuit & is used here, but both operands are plain bools, so the
				// result is the same.
				if (normezas != null & updateData)
				{
					// Writes back every loaded series, including ones that were not changed.
					API.SetNormeZas(normezas.GetUris(), normezas);
				}

				// Runs for every action, so status and action history are saved even when no
				// series value was changed.
				API.UpdateDataSuspects(ref actions);
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Attempts to get NormeZas and filter the NormeZas 
		/// to those that are Data or Indicator NormeZas.
		/// </summary>
		/// <param name="uris">The URIs of the NormeZas.</param>
		/// <returns>The filtered valid NormeZas.</returns>
		private NormeZas GetValidNormeZas(StringCollection uris)
		{
			var result = new NormeZas();

			int index = 0;
			// The index follows the position in the request, so the results must come back in the
			// same order as uris; "ModelUri" records the URI that was asked for.
			foreach (NormeZa g in API.GetNormeZas(uris))
			{
				if (!g.HasException)
				{
					// The Indicator and Data kinds this switch took stand on no server (dropped cases):
					// no result is added.
					switch (g.BaseType)
					{
					}
				}

				index++;
			}

			return result;
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Gets a value indicating whether suspect actions are executed through workflows.
		/// </summary>
		protected internal bool UseWorkflow
		{
			get { return SettingsManager.GetValueAsBoolean("GqmUseWorkflow", false); }
		}

		/// <summary>
		/// Determines whether the suspect action form should be shown for the specified action.
		/// </summary>
		/// <param name="action">The action that should be taken.</param>
		/// <returns><c>true</c> if the form should be shown; otherwise, <c>false</c>.</returns>
		protected internal bool ShowSuspectActionUI(SuspectActionStatus action)
		{
			// Only Approve, Chase and NonIssue can skip the form, and each is off unless its
			// setting enables it; every other action always shows the form.
			switch (action)
			{
				case SuspectActionStatus.Approve:
					return SettingsManager.GetValueAsBoolean("GqmShowApprove", false);

				case SuspectActionStatus.ChaseVendor:
					return SettingsManager.GetValueAsBoolean("GqmShowChase", false);

				case SuspectActionStatus.StatusChange:
					return SettingsManager.GetValueAsBoolean("GqmShowNonIssue", false);

				default:
					return true;
			}
		}

		#endregion
	}
}

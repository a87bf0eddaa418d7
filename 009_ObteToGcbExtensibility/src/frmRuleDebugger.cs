/*
 * Debugs a rule package against stored test cases. Test cases are listed under the first root node
 * of tvFolders and edited through pgSettings, and every edit is flagged by SetChanged for
 * SaveTestCases. RunTest and RunAllTests send one or all test cases to the server on a
 * BackgroundWorker, and AddDebugSession hangs each returned debug session under its test case
 * node, newest first. The fields _TestWorker, _Aborted and _Running are shared by the run methods
 * and CancelTestWorker. CancelTestWorker is called before a new worker is built and again when a
 * run completes, which resets the status bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using AxXtremeReportControl;
using XtremeReportControl;
using AxXtremeDockingPane;
using XtremeDockingPane;
using AxXtremePropertyGrid;
using XtremePropertyGrid;
using AxXtremeCommandBars;
using XtremeCommandBars;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
	internal partial class frmRuleDebugger : IdeFormExt
	{
		private readonly RulePackage _Package;
		private StatusBarPane _StatusPane;
		private StatusBarPane _ProgressPane;
		private StatusBarPane _MarqueePane;
		private CommandBar _CmdPopup;
		private PackageContentType _ViewMode = PackageContentType.None;
		private bool _Changed = false;
		private bool _PackageChanged = false;
		private ReportRow _DelayRow = null;
		/// <summary>
		/// True while ShowTestCase writes values into the grid, so that SetChanged ignores those
		/// writes.
		/// </summary>
		private bool _ByCode = false;
		/// <summary>
		/// RunTest, ShowTestCase, SyncTestCase, ShowUserProperties and SetChanged all read this
		/// test case, so it must be set before any of them is called.
		/// </summary>
		private TestCase _SelTestCase = null;
		private bool _HasTestCases = false;
		private BackgroundWorker _TestWorker = null;
		private KeyValuePair<string, KeyValuePair<string, Type>> _SelVar;
		private readonly bool _Acquired = false;
		private bool _Running = false;
		/// <summary>
		/// Checked by the workers after each server call; once it is true, results are dropped and
		/// the completion handlers show nothing.
		/// </summary>
		private bool _Aborted = false;
		private bool _SuppressActivate = false;
		private IContainer components;
		private AxCommandBars CmdBar1;
		private ErrorListView errorListView1;
		private AxDockingPane DkPane1;
		private ProgressBar pbStatus;
		private Panel pnlStatuses;
		private CodeEditorExt codeEditor1;
		internal AxReportControl rptItems;
		private Panel pnlResults;
		private Panel pnlClient;
		private AxDockingPane DkPane2;
		private DataGridView dgvResults;
		private Panel pnlVariables;
		internal AxReportControl rptVariables;
		private TextEditor txtResults;
		internal AxReportControl rptStatuses;
		private Panel pnlTasks;
		internal TreeView tvFolders;
		private AxDockingPane DkPane3;
		private DataGridView dgvInputs;
		private ThemedPanel pnlFolders;
		private Panel pnlSettings;
		private AxPropertyGrid pgSettings;
		private DataGridView dgvExpected;
		private CurveDataChart cvDataChart;

		/// <summary>
		/// Posts a UIItemSelect message with the package id to the rule designer form;
		/// _PackageChanged is cleared and this form reactivated only when the message was handled
		/// and LParam came back true.
		/// </summary>
		private void SaveRules()
		{
			var msgArgs = new IdeMsgEventArgs(IdeMsg.UIItemSelect, IdeMsgOption.Post, _Package.Id);
			SendIdeMessage(this, typeof(frmRuleDesigner), msgArgs);
			if (msgArgs.Handled && (bool)msgArgs.LParam)
			{
				_PackageChanged = false;
				Activate();
			}
		}

		/// <summary>
		/// A test case with a missing curve date or empty expiry is refused with a message before
		/// any worker is created.
		/// </summary>
		private void RunTest()
		{
			if (_SelTestCase.OnDate.IsMissing() || string.IsNullOrEmpty(_SelTestCase.Expiry))
			{
				TaskDialog.Show(ResModule.LoadResString(248), TaskDialogIcon.Error, buttons: TaskDialogButton.OK, owner: null);
				return;
			}
			// Any earlier worker is cancelled and disposed first, so only this run's completion
			// handler can pass the checks on _TestWorker and _Aborted.
			CancelTestWorker();
			var ca = GcbAPI.CurveActions.NewInstance(ServerUri.GetTimeout(GlobalSettings.LongProcessTimeout));
			_TestWorker = new BackgroundWorker() { WorkerSupportsCancellation = true };
			_TestWorker.DoWork += (s, e) => {
				try
				{
					// Runs on a worker thread; the result is either the debug session or the API's
					// exception, and neither is stored when the run was aborted meanwhile.
					var debug = ca.DebugRulePackage(_Package, _SelTestCase);
					if (_Aborted)
						return;
					if (debug != null)
						e.Result = debug;
					else if (ca.HasException)
						e.Result = ca.Exception;
				}
				catch (Exception ex) { e.Result = ex; }
			};
			_TestWorker.RunWorkerCompleted += (s, e) => {
				// Results are shown only for a live, uncancelled, unaborted run with a non-null
				// result; CancelTestWorker then resets the status panes in every case.
				if (_TestWorker != null && !_TestWorker.CancellationPending && !_Aborted && e.Result != null)
				{
					ClearDebugInfo();
					if (e.Result is DebugRuleExecution debug)
					{
						// The session's Tag keeps the Clone() of the test case that was run.
						debug.Tag = _SelTestCase.Clone();
						AddDebugSession(_SelTestCase, debug, select: true);
					}
					else if (e.Result is ExceptionEventArgs error)
						errorListView1.Add(error, ErrorKind.Error);
				}
				CancelTestWorker();
			};
			_Aborted = false;
			_Running = true;
			_ProgressPane.Text = "Running...";
			DisableUI();
			_TestWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Collects the test cases from the first level under the root; one test case without a
		/// date or expiry stops the whole run with a message, and an empty list does nothing.
		/// </summary>
		private void RunAllTests()
		{
			var tcs = new TestCases();
			foreach (TestCase tc in from TreeNode tn in tvFolders.Nodes[0].Nodes where tn.Tag is TestCase select (TestCase)tn.Tag)
			{
				if (tc.OnDate.IsMissing() || string.IsNullOrEmpty(tc.Expiry))
				{
					TaskDialog.Show(ResModule.LoadResString(507), TaskDialogIcon.Error, buttons: TaskDialogButton.OK, owner: null);
					return;
				}
				tcs.Add(tc);
			}
			if (tcs.Count == 0)
				return;
			CancelTestWorker();
			var ca = GcbAPI.CurveActions.NewInstance(ServerUri.GetTimeout(GlobalSettings.LongProcessTimeout));
			var results = new List<object>(tcs.Count);
			_TestWorker = new BackgroundWorker() { WorkerSupportsCancellation = true };
			_TestWorker.DoWork += (s, e) => {
				try
				{
					foreach (TestCase tc in tcs)
					{
						// Called from the worker thread; SetProgressText marshals to the UI
						// thread.
						SetProgressText($"Running: {tc.Name}");
						var debug = ca.DebugRulePackage(_Package, tc);
						// Each test case adds one entry to results: a test case/session pair, or
						// the API exception when no session came back.
						if(!_Aborted)
						{
							if (debug != null)
								results.Add(new KeyValuePair<TestCase, DebugRuleExecution>(tc, debug));
							else if (ca.HasException)
								results.Add(ca.Exception);
						}
						if (_Aborted)
							break;
					}
					e.Result = results;
				}
				catch (Exception ex) { e.Result = ex; }
			};
			_TestWorker.RunWorkerCompleted += (s, e) => {
				if (_TestWorker != null && !_TestWorker.CancellationPending && !_Aborted && e.Result != null)
				{
					// The captured results list is read, not e.Result, and the node of the first
					// successful session becomes the selection.
					if (e.Result is List<object>)
					{
						TreeNode selNode = null;
						foreach (object result in results)
						{
							if (result is KeyValuePair<TestCase, DebugRuleExecution> entry)
							{
								TreeNode nd = AddDebugSession(entry.Key, entry.Value, select: false);
								if (selNode == null)
									selNode = nd;
							}
							else if (result is ExceptionEventArgs error)
								errorListView1.Add(error, ErrorKind.Error);
						}
						if (selNode != null)
						{
							tvFolders.SelectedNode = selNode;
							selNode.EnsureVisible();
						}
					}
					else if (e.Result is ExceptionEventArgs error)
						errorListView1.Add(error, ErrorKind.Error);
				}
				CancelTestWorker();
			};
			_Aborted = false;
			_Running = true;
			_ProgressPane.Text = $"Running: {_SelTestCase.Name}";
			DisableUI();
			_TestWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Finds the node of the test case by its key, falling back to the root, and inserts the
		/// new session at index 0 so the newest comes first.
		/// </summary>
		private TreeNode AddDebugSession(TestCase testCase, DebugRuleExecution info, bool select)
		{
			tvFolders.BeginUpdate();
			var nDate = tvFolders.Nodes[0].FindNode(KeyInfo.GetKey(KeyRefType.TestCase, testCase.Id), true) ?? tvFolders.Nodes[0];
			string nodeText = $"Session {info.StartTime:dd-MM-yyyy HH:mm:ss}";
			TreeNode nd = nDate.Nodes.Insert(0, KeyInfo.GetKey(KeyRefType.Session), nodeText, "1882", "1882");
			nd.Tag = info;
			// Trims to _MaxSessions by dropping the last, oldest child; for example, with a limit
			// of 10 and 10 sessions present, the 11th insert removes the oldest one.
			if(nDate.Nodes.Count > _MaxSessions)
				nDate.LastNode.Remove();
			// Only sessions whose log has fired rules get a partial child node.
			if (info.HasLog && info.Log.HasFiredRules)
				nd.AddPartialNode(false);
			// A single run selects the new node; batch runs only expand the parent and leave
			// selection to RunAllTests.
			if (select)
			{
				tvFolders.SelectedNode = nd;
				nd.EnsureVisible();
			}
			else
				nDate.Expand();
			tvFolders.EndUpdate();
			return nd;
		}

		/// <summary>
		/// Cancels a busy worker and disposes it, but leaves the field set; the handlers'
		/// _TestWorker != null check therefore still passes afterwards.
		/// </summary>
		private void CancelTestWorker()
		{
			if (_TestWorker != null)
			{
				if (_TestWorker.IsBusy)
					_TestWorker.CancelAsync();
				_TestWorker.Dispose();
			}
			// Puts the progress bar back to Blocks style and hides the marquee pane; any error
			// while doing so is swallowed so that _Running is still cleared.
			try
			{
				_ProgressPane.Text = string.Empty;
				pbStatus.Style = ProgressBarStyle.Blocks;
				_MarqueePane.Handle = pbStatus.Handle.ToInt32();
				_MarqueePane.RedrawPane();
				_MarqueePane.Visible = false;
			}
			catch { }
			_Running = false;
		}

		/// <summary>
		/// Invoke blocks the calling worker until the UI thread has set the text.
		/// </summary>
		private void SetProgressText(string text)
		{
			if (InvokeRequired)
			{
				Invoke(new Action<string>(SetProgressText), new object[] { text });
				return;
			}
			_ProgressPane.Text = text;
		}

		/// <summary>
		/// Only switches the progress bar to marquee style and shows its pane; controls are not
		/// disabled here.
		/// </summary>
		private void DisableUI()
		{
			pbStatus.Style = ProgressBarStyle.Marquee;
			_MarqueePane.Handle = pbStatus.Handle.ToInt32();
			_MarqueePane.RedrawPane();
			_MarqueePane.Visible = true;
		}

		/// <summary>
		/// Copies one grid edit back into _SelTestCase by the item's name, keeping only the date
		/// part of OnDate and turning the expiry's display value into a calendar code; names that
		/// are not matched change nothing but still reach SetChanged.
		/// </summary>
		private void SyncTestCase(PropertyItem item)
		{
			switch (item.Name)
			{
				case "OnDate":
					_SelTestCase.OnDate = item.ValueAsDateTime.Date;
					break;
				case "Expiry":
					_SelTestCase.Expiry = Manager.CalendarTypes.GetCode(item.Value);
					break;
				case "CurveDefinition":
					_SelTestCase.CurveUri = item.Value;
					break;
			}
			SetChanged();
		}

		private void ShowTestCase()
		{
			// Guards the grid writes below from being taken as user edits.
			_ByCode = true;
			var gItem = pgSettings.FindItem("Curve date");
			PropertyItem item = gItem.Tag as PropertyItem;
			// A missing date clears the grid cell and resets its item rather than showing an empty
			// date.
			if (!_SelTestCase.OnDate.IsMissing())
			{
				item.ValueAsDateTime = _SelTestCase.OnDate;
				gItem.Value = item.ValueAsDateTime;
			}
			else
			{
				gItem.Value = null;
				item.Reset();
			}
			gItem = pgSettings.FindItem("Tenor expiry");
			item = gItem.Tag as PropertyItem;
			item.Value = _SelTestCase.Expiry;
			gItem.SelectItemByText(Manager.CalendarTypes.GetDisplayName(item.Value), true);
			gItem = pgSettings.FindItem("Curve definition");
			item = gItem.Tag as PropertyItem;
			item.Value = _SelTestCase.CurveUri;
			gItem.SelectItemByText(item.Value, true);
			// Item 1225 shows only a count of the user properties, such as "3 Item(s)"; the
			// properties themselves are edited through ShowUserProperties.
			gItem = pgSettings.FindItem(1225);
			gItem.Value = $"{_SelTestCase.Properties.Count} Item(s)";
			dgvInputs.DataSource = BaseGlobals.ConvertToTable(_SelTestCase.Inputs, "Role", "Period", "Value");
			dgvExpected.DataSource = BaseGlobals.ConvertToTable(_SelTestCase.Expectations, "Period", "Value");
			_ByCode = false;
		}

		private void ShowUserProperties()
		{
			var gItem = pgSettings.FindItem(1225);
			// Each property is wrapped with Id 1 for the edit dialog; when the dialog is cancelled
			// the test case stays unchanged.
			var uProps = new PropertyItems(_SelTestCase.Properties.Select(cp => new PropertyItem(cp) { Id = 1 }));
			if (Manager.ShowEditProperties(uProps) != DialogResult.OK)
				return;
			_SelTestCase.Properties = new CurveProperties(Manager.SelProperties);
			gItem.Value = $"{_SelTestCase.Properties.Count} Item(s)";
			SetChanged();
		}

		/// <summary>
		/// Replaces every child of the root with the test cases stored for this package and records
		/// whether any exist.
		/// </summary>
		private void LoadTestCases()
		{
			tvFolders.BeginUpdate();
			tvFolders.Nodes[0].Nodes.Clear();
			foreach (var tc in GcbAPI.GetTestCasesForRulePackage(_Package.Uri))
				tvFolders.Nodes[0].Nodes.Add(KeyInfo.GetKey(KeyRefType.TestCase, tc.Id), tc.Name, "1540", "1540").Tag = tc;
			_HasTestCases = tvFolders.Nodes[0].Nodes.Count > 0;
			tvFolders.EndUpdate();
		}

		private void SaveTestCases()
		{
			var sortedSel = new TestCases();
			foreach (TreeNode nd in tvFolders.Nodes[0].Nodes)
			{
				// Only test cases flagged by SetChanged (Tag true) are sent, in tree order.
				if (nd.Tag is TestCase tc && tc.Tag is bool tag && tag)
					sortedSel.Add(tc);
			}
			// _Changed stays true when the update fails; when nothing is flagged, it is left as it
			// was.
			if (sortedSel.Count > 0)
				_Changed = !GcbAPI.UpdateTestCases(ref sortedSel);
		}

		private void NewTestCase(bool clone = false)
		{
			// The dialog calls this check before accepting: a name equal to an existing node's
			// text, ignoring case, cancels it.
			Manager.Callback = (s, e) => {
				TestCase tc = e.WParam as TestCase;
				if (tvFolders.Nodes[0].FindNodes(KeyRefType.TestCase).FirstOrDefault(p => String.Compare(tc.Name, p.Text, StringComparison.OrdinalIgnoreCase) == 0) != null)
				{
					TaskDialog.Show(ResModule.LoadResString(246, tc.Name), TaskDialogIcon.Information, buttons: TaskDialogButton.OK, owner: null);
					e.Cancel = true;
				}
			};
			if ((clone ? Manager.ShowAddTestCase(_SelTestCase.Clone(), null) : Manager.ShowAddTestCase()) == DialogResult.OK)
			{
				TestCase tc = Manager.SelTestCase.Clone();
				tc.RulePackageUri = _Package.Uri;
				// A node is added only after the server has created the test case and returned its
				// id, which forms the node key.
				if (ManagedAPI.CreateTestCase(ref tc))
				{
					TreeNode node = tvFolders.Nodes[0].Nodes.Add(KeyInfo.GetKey(KeyRefType.TestCase, tc.Id), tc.Name, "1540", "1540");
					node.Tag = tc;
					tvFolders.SelectedNode = node;
					node.EnsureVisible();
					_HasTestCases = tvFolders.Nodes[0].Nodes.Count > 0;
				}
			}
			// The callback is cleared on every path so later dialogs do not inherit the name
			// check.
			Manager.Callback = null;
		}

		private void EditTestCase()
		{
			Manager.Callback = (s, e) => {
				TestCase edited = e.WParam as TestCase;
				// Same duplicate-name check as NewTestCase, except the selected node itself is
				// skipped so a test case can keep its own name.
				if (tvFolders.Nodes[0].FindNodes(KeyRefType.TestCase).FirstOrDefault(p => String.Compare(edited.Name, p.Text, StringComparison.OrdinalIgnoreCase) == 0 && !p.Equals(tvFolders.SelectedNode)) != null)
				{
					TaskDialog.Show(ResModule.LoadResString(246, edited.Name), TaskDialogIcon.Information, buttons: TaskDialogButton.OK, owner: null);
					e.Cancel = true;
				}
			};
			TreeNode node = tvFolders.SelectedNode;
			TestCase tc = node.Tag as TestCase;
			if (Manager.ShowEditTestCase(tc) == DialogResult.OK)
			{
				TestCase tmpTc = Manager.SelTestCase;
				if (ManagedAPI.UpdateTestCase(ref tmpTc))
				{
					// The object held by the node takes the saved values, and the node's key and
					// text are rebuilt from them.
					tc.CopyFrom(tmpTc);
					node.Name = KeyInfo.GetKey(KeyRefType.TestCase, tc.Id);
					node.Text = tc.Name;
					// Refreshes the date, expiry and curve definition in the grid from
					// _SelTestCase, the same way ShowTestCase does.
					var gItem = pgSettings.FindItem("Curve date");
					PropertyItem item = gItem.Tag as PropertyItem;
					if (!_SelTestCase.OnDate.IsMissing())
					{
						item.ValueAsDateTime = _SelTestCase.OnDate;
						gItem.Value = item.ValueAsDateTime;
					}
					else
					{
						gItem.Value = null;
						item.Reset();
					}
					gItem = pgSettings.FindItem("Tenor expiry");
					item = gItem.Tag as PropertyItem;
					item.Value = _SelTestCase.Expiry;
					gItem.SelectItemByText(Manager.CalendarTypes.GetDisplayName(item.Value), true);
					gItem = pgSettings.FindItem("Curve definition");
					item = gItem.Tag as PropertyItem;
					item.Value = _SelTestCase.CurveUri;
					gItem.SelectItemByText(item.Value, true);
				}
			}
			Manager.Callback = null;
		}

		/// <summary>
		/// The node is removed only after the user confirms and the server delete succeeds.
		/// </summary>
		private void DeleteTestCase()
		{
			TreeNode node = tvFolders.SelectedNode;
			TestCase tc = node.Tag as TestCase;
			if (TaskDialog.Show(ResModule.LoadResString(247, tc.Name), TaskDialogIcon.Question, buttons: TaskDialogButton.Yes | TaskDialogButton.No, owner: null) != TaskDialogButton.Yes)
				return;
			if (!ManagedAPI.DeleteTestCase(tc))
				return;
			node.Remove();
			_HasTestCases = tvFolders.Nodes[0].Nodes.Count > 0;
		}

		private void SetChanged()
		{
			// Writes made by ShowTestCase are ignored, and so are edits to a test case with Id 0.
			if (_ByCode || _SelTestCase.Id == 0)
				return;
			_Changed = true;
			_SelTestCase.Tag = true;
		}
	}
}

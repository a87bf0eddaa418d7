using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using XtremeReportControl;

namespace ObteTo.Gcb.Extensibility
{
	internal partial class frmRuleDebugger : IdeFormExt
	{
		#region Private methods

		private void ShowVariables(DebugRuleExecution info)
		{
			ClearResults();

			// clear all records in the variables list
			rptVariables.Records.DeleteAll();

			// add global variables from the debug log
			if (info.HasLog && info.Log.HasGlobalVariables)
			{
				foreach (var globalVar in info.Log.GlobalVariables)
				{
					// The global variable name from the log is used as the row name, not one
					// derived from the parsed value.
					AddObject(DebugRuleExecution.ParseVariable(globalVar.Value), globalVar.Name, "Global Variables");
				}
			}

			// add associated test case (if any) to variables list
			AddObject(info.Tag, "TESTCASE", "Input Variables");

			// add variables used as output variables in the rules
			foreach (var variable in DebugRuleExecution.ParseVariables(info.OutputVariables))
			{
				AddObject(variable, null, "Output Variables");
			}

			// add errors as they occurred in the execution
			if (info.HasRuleErrors)
			{
				ShowErrors(info.RuleErrors);
			}

			// add individual executed rules and all its output as written to log
			if (info.HasLog && info.Log.HasFiredRules)
			{
				var sb = new StringBuilder(1024);
				foreach (var firedRule in info.Log.FiredRules)
				{
					foreach (var variable in DebugRuleExecution.ParseVariables(firedRule.OutputVariables))
					{
						var s = variable as string;
						// Only JSON strings are read from fired-rule output. Their String parts
						// are joined into one process-log text.
						if (s == null || !BaseGlobals.CanParseJson(s)) { continue; }

						dynamic json = BaseGlobals.ParseJson(s);
						if (json.String != null)
						{
							sb.Append(json.String);
						}
					}
				}

				// The joined text is parsed once into error list items, after any rule errors were
				// added above.
				var items = ErrorListView.GetProcessLog(sb.ToString());
				errorListView1.AddRange(items);
			}

			// populate variables list
			rptVariables.Populate();

			// make sure variables displays any selections remembered from the last time.
			SelectVariable();
		}

		private void ShowVariables(DebugRuleExecution info, FiredRule rule)
		{
			ClearResults();

			// clear all records in the variables list
			rptVariables.Records.DeleteAll();

			// add global variables from the debug log
			if (info.HasLog && info.Log.HasGlobalVariables)
			{
				foreach (var globalVar in info.Log.GlobalVariables)
				{
					AddObject(DebugRuleExecution.ParseVariable(globalVar.Value), globalVar.Name, "Global Variables");
				}
			}

			// add session variables
			if (rule.HasSessionVariables)
			{
				// Session, input and output lists go through the grouping overload, so same-class
				// JSON objects merge into arrays.
				ShowVariables(DebugRuleExecution.ParseVariables(rule.SessionVariables), "Session Variables");
			}

			// add input variables as written to log
			if (rule.HasInputVariables)
			{
				ShowVariables(DebugRuleExecution.ParseVariables(rule.InputVariables), "Input Variables");
			}

			// add output variables as written to log
			if (rule.HasOutputVariables)
			{
				ShowVariables(DebugRuleExecution.ParseVariables(rule.OutputVariables), "Output Variables");
			}

			// populate variables list
			rptVariables.Populate();

			// make sure variables displays any selections remembered from the last time.
			SelectVariable();
		}

		private void ShowVariables(IEnumerable<object> variables, string group)
		{
			// group arrays of JSON objects of the same type
			var map = new SortedDictionary<string, List<string>>();

			// create groups and resolve JSON objects
			foreach (var variable in variables)
			{
				// Only string variables can carry a JSON class name. Non-strings, and strings
				// whose class name has no entry in _JItems, are added individually below.
				var name = variable is string str ? BaseGlobals.ParseJsonClassName(str) : null;
				if (!string.IsNullOrWhiteSpace(name) && _JItems.ContainsKey(name))
				{
					if (!map.ContainsKey(name))
					{
						map.Add(name, new List<string>());
					}

					map[name].Add(variable.ToString());
				}
				else
				{
					AddObject(variable, null, group);
				}
			}

			// add groupped arrays
			foreach (var kvp in map)
			{
				// The SortedDictionary orders grouped arrays by class name. Each group becomes one
				// JSON array record named after the class, so same-typed objects show as one
				// table.
				AddObject(BaseGlobals.NewJsonArray(kvp.Value), kvp.Key, group);
			}
		}

		/// <summary>
		/// Actually selects the variable remembered from last time a debug result was selected.
		/// </summary>
		private void SelectVariable()
		{
			if (_SelVar.Value.Value != null)
			{
				// Matches the remembered selection by group caption (column 4), name (column 1)
				// and the runtime type of the record's Tag. Group rows are skipped because they
				// carry no record values.
				if (rptVariables.SelectedRows.Count == 0) { rptVariables.SelectRow(rw => !rw.GroupRow && string.Compare(rw.Record[4].Value.ToString(), _SelVar.Key, StringComparison.OrdinalIgnoreCase) == 0 && string.Compare(rw.Record[1].Value.ToString(), _SelVar.Value.Key, StringComparison.OrdinalIgnoreCase) == 0 && _SelVar.Value.Value == rw.Record.Tag?.GetType()); }
				// Fallback when the group changed between runs, for example the same variable now
				// shows under Output instead of Input. It matches by name and type only.
				if (rptVariables.SelectedRows.Count == 0) { rptVariables.SelectRow(rw => !rw.GroupRow && string.Compare(rw.Record[1].Value.ToString(), _SelVar.Value.Key, StringComparison.OrdinalIgnoreCase) == 0 && _SelVar.Value.Value == rw.Record.Tag?.GetType()); }
			}
			// Row 0 is a group header once records are grouped, so row 1 is the first variable
			// row. This only runs when more than one row exists.
			if (rptVariables.SelectedRows.Count == 0 && rptVariables.Rows.Count > 1) { rptVariables.SelectRow(1); }
			// Nothing could be selected, so the results panel is reset here, since no selection
			// event will do it.
			if (rptVariables.SelectedRows.Count == 0) { ShowResults(); }
		}

		private void ShowStatistics(DebugRuleExecution info)
		{
			rptStatuses.Records.DeleteAll();

			// add basic execution status
			var record = rptStatuses.Records.Add();
			record.AddItem(string.Empty).Icon = info.Status == ExecutionStatus.Success ? 1758 : 1762;
			record.AddItem("Status");
			record.AddItem(info.Status.ToString());

			// add message (if any)
			var item = rptStatuses.Records.Add();
			item.AddItem(string.Empty).Icon = 1759;
			item.AddItem("Message");
			item.AddItem(Strings.Trim(info.Message));

			// add time stamps
			var startRecord = rptStatuses.Records.Add();
			startRecord.AddItem(string.Empty).Icon = 1880;
			startRecord.AddItem("Start time");
			startRecord.AddItem(info.StartTime, GlobalSettings.ShortDateTimeFormat);
			// Populate runs after each record here, and once more at the end.
			rptStatuses.Populate();

			var endRecord = rptStatuses.Records.Add();
			endRecord.AddItem(string.Empty).Icon = 1880;
			endRecord.AddItem("End time");
			endRecord.AddItem(info.EndTime, GlobalSettings.ShortDateTimeFormat);
			rptStatuses.Populate();

			var durationRecord = rptStatuses.Records.Add();
			durationRecord.AddItem(string.Empty).Icon = 1745;
			durationRecord.AddItem("Duration");
			durationRecord.AddItem($"{info.ExecutionTime} milliseconds");
			rptStatuses.Populate();
		}

		private void ShowStatistics(FiredRule rule)
		{
			rptStatuses.Records.DeleteAll();

			var record = rptStatuses.Records.Add();
			record.AddItem(string.Empty).Icon = 1745;
			record.AddItem("Duration");
			record.AddItem($"{rule.ExecutionTime} milliseconds");
			rptStatuses.Populate();
		}

		private void ShowResults()
		{
			// Layout is suspended across the clear-and-show, so only the final visible control is
			// laid out.
			pnlResults.SuspendLayout();
			ClearResults();

			// If there is any variable selected, lookup the one selected and show newly selected variable. 
			var vsel = rptVariables.GetSelRecord();
			// The parent record's Tag is the TestCase when the selected row sits under the test
			// case record.
			var tcas = vsel?.ParentRecord?.Tag; // get variable group parent
			var item = rptVariables.GetSelItem<object>(); // get variable object
			var name = vsel?[1].Value?.ToString() ?? string.Empty;

			// Show the object result in a chart, a list or a textbox.
			if (item is ForwardCurve fwdcrv)
			{
				// Displays the right chart with the curves.
				cvDataChart.AddCurve(new Curve { ForwardCurve = fwdcrv, Uri = _Package.Uri });
				cvDataChart.Visible = true;
			}
			else if (item is CurveBuild cvbld && cvbld.HasCurveData)
			{
				// Displays the right chart with the curves.
				cvDataChart.AddCurve(new Curve { ForwardCurve = cvbld.CurveData, Uri = _Package.Uri });
				cvDataChart.Visible = true;
			}
			else if (item is IDataView view)
			{
				// Creates a DataTable from the variable if its a data view.
				var table = tcas is TestCase tcse
					? tcse.Expectations == item
						? BaseGlobals.ConvertToTable((ForwardContracts)item, nameof(ForwardContract.Period), nameof(ForwardContract.Value))
						: tcse.Inputs == item
							? BaseGlobals.ConvertToTable((ForwardContracts)item, nameof(ForwardContract.Role), nameof(ForwardContract.Period), nameof(ForwardContract.Value))
							: null
					: null;

				dgvResults.DataSource = table ?? view.ToDataTable();
				dgvResults.Visible = true;
			}
			else if (BaseGlobals.IsJsonArray(item))
			{
				// Arrays whose name is a known class key use that _JItems entry for the column
				// layout. Other arrays fall back to generic conversion.
				var table = _JItems.ContainsKey(name) ? item.ToString().ConvertJsonToTable(_JItems[name]) : item.ToString().ConvertJsonToTable();
				dgvResults.DataSource = table;
				dgvResults.Visible = true;
			}
			else if (item is IReplicable rep)
			{
				// Displays a formatted JSON string in the textbox
				txtResults.Text = rep.ToJson().FormatJson();
				txtResults.Visible = true;
			}
			else if (item != null && !item.GetType().IsPrimitive)
			{
				// If it is not a primitive (int, double etc.) it must be some type of object and should be visualized as JSON.
				txtResults.Text = item.ToString().FormatJson();
				txtResults.Visible = true;
			}

			// .................................................
			// set variables selected last time if possible...
			// .................................................
			{
				// Only remembers a selection that resolved to an object. Otherwise the previous
				// choice is kept, so an empty list does not erase what will be restored next time.
				_SelVar = (vsel != null && item != null) ? new KeyValuePair<string, KeyValuePair<string, Type>>(vsel[4].Value.ToString(), new KeyValuePair<string, Type>(vsel[1].Value.ToString(), item.GetType())) : _SelVar;
			}

			pnlResults.ResumeLayout();
		}

		private void ShowErrors(RuleErrors errors)
		{
			errorListView1.AddRange(errors.Select(error => new ErrorListView.ErrorItem("RuleError", error.Message, error.Line.ParseInteger(), 0, error.RuleName, _Package.Name, ErrorKind.Error)));
		}

		private void AddObject(object obj, string name, string group)
		{
			// Null variables get no row at all, so absent values are simply missing from the list.
			if (obj == null) { return; }

			var item = rptVariables.Records.Add();
			item.AddItem(string.Empty).Icon = 1226;
			// When no name is given, the row is named by GetObjectName, so forward contracts
			// appear by their Period.
			item.AddItem(name ?? GetObjectName(obj));
			item.AddItem(obj.GetType().Name);
			item.AddItem(FormatValue(obj));
			// The group column (index 4) drives grouping. SelectVariable reads this column back to
			// restore the selection.
			SetGroupInfo(item.AddItem(group), group);
			// The Tag holds the live object. ShowResults and the selection matching read it back.
			item.Tag = obj;
			AddProperties(obj, item);
		}

		private static string GetObjectName(object obj)
		{
			string name = null;
			if (obj is ForwardContract forwardContract)
			{
				name = forwardContract.Period;
			}

			return name ?? obj.GetType().Name;
		}

		private void AddProperties(object obj, ReportRecord parent)
		{
			if (obj == null) { return; }
			// Only public instance properties marked with DataMember are listed, so the tree
			// mirrors the serialized shape.
			IEnumerable<PropertyInfo> props = obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);

			// Only workd with properties with attribute DataMember
			props = props.Where(info => info.IsDefined(typeof(DataMemberAttribute)));

			foreach (var property in props)
			{
				var p = property.GetValue(obj);
				// Null properties are skipped, matching AddObject, which skips null objects.
				if (p == null) { continue; }
				var item = parent.Childs.Add();
				item.AddItem(string.Empty).Icon = 1226;
				item.AddItem(property.Name);
				item.AddItem(property.PropertyType.Name);
				item.AddItem(FormatValue(p));
				// Child rows leave the group column empty, so only top-level variables take part
				// in grouping.
				item.AddItem(string.Empty);
				item.Tag = p;
				// This recurses into each non-null property value. Depth follows the object graph,
				// with no cycle guard.
				AddProperties(p, item);
			}
		}

		private static string FormatValue(object value)
		{
			// Collections are checked first. Arrays and lists are classes and would otherwise show
			// as "[Object]".
			if (value is System.Collections.ICollection)
			{
				return "[Collection]";
			}

			// Strings are classes too, but show their text. Value types fall through to ToString.
			if (value.GetType().IsClass && !(value is string))
			{
				return "[Object]";
			}

			return value.ToString();
		}

		private static void SetGroupInfo(ReportRecordItem item, string group)
		{
			// Fixes the display order Global, Session, Input, Output. Unknown group names keep
			// their existing priority.
			item.GroupPriority = group == "Global Variables" ? 0 :
				group == "Session Variables" ? 1 :
				group == "Input Variables" ? 2 :
				group == "Output Variables" ? 3 : item.GroupPriority;

			item.GroupCaption = group;
		}

		/// <summary>
		/// Clears all debug information for all tabs
		/// </summary>
		private void ClearDebugInfo()
		{
			ClearResults();

			errorListView1.Clear();
			rptVariables.Records.DeleteAll();
			rptVariables.Populate();
			rptStatuses.Records.DeleteAll();
			rptStatuses.Populate();
		}

		/// <summary>
		/// Clears any result information
		/// </summary>
		private void ClearResults()
		{
			pnlResults.SuspendLayout();
			txtResults.Text = null;
			dgvResults.DataSource = null;
			txtResults.Visible = false;
			dgvResults.Visible = false;
			cvDataChart.ClearAll();
			cvDataChart.Visible = false;
			pnlResults.ResumeLayout();
		}
		#endregion

	}
}

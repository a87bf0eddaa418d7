/*
 * Manages the rule and formula lists of the debugger form's cached package, which share one report
 * grid whose columns depend on the view mode. ShowRules and ShowFormulas set _ViewMode and rebuild
 * the grid from _Package. The add, update, delete and validate methods keep grid records and the
 * package's Rules collection in step, and each record's Tag holds its Rule. New entries are typed
 * into the grid's header record and must have a non-empty name not already in the package. Each
 * add, update, delete and accepted property change sets _PackageChanged, and _Acquired decides
 * whether records are grayed and the code editor is read-only.
 */
using AxXtremeReportControl;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using XtremeReportControl;

namespace ObteTo.Gcb.Extensibility
{
	internal partial class frmRuleDebugger :
		IdeFormExt
	{
		void ShowRules()
		{
			_ViewMode = PackageContentType.Rules;
			rptItems.Records.DeleteAll();
			// use cached package
			foreach (Rule rule in _Package.Rules)
			{
				// Salience is clamped to [-100, 100] on the cached rule itself, so 250 becomes
				// 100, but this does not set _PackageChanged.
				if (rule.Salience < -100)
				{
					rule.Salience = -100;
				}
				if (rule.Salience > 100)
				{
					rule.Salience = 100;
				}
				// Item order fixes the column indexes used elsewhere: 1 enabled icon, 2 Id, 3
				// Name, 4 Description, 5 dialect, 6 salience, 7 agenda group, 8 effective date, 9
				// expiry.
				ReportRecord rcd = rptItems.Records.Add(); // icon
				rcd.AddItem(string.Empty).Icon = 1262;
				// UpdateRule and SetRuleHeaderCheckState read 1702 as enabled and 1703 as
				// disabled; a form without _Acquired uses the separate 1704/1705 pair.
				rcd.AddItem(string.Empty).Icon = (_Acquired ?
					(rule.IsEnabled ? 1702 : 1703) :
					(rule.IsEnabled ? 1704 : 1705));
				rcd.AddItem(rule.Id);
				rcd.AddItem(Strings.Trim(rule.Name));
				rcd.AddItem(Strings.Trim(rule.Description));
				// The dialect cell stores 0 for "mvel" and 1 for anything else; AddRule and
				// UpdateRule map 1 back to "java".
				rcd.AddItem(Strings.Trim(rule.Dialect) == "mvel" ? 0 : 1);
				rcd.AddItem(rule.Salience);
				rcd.AddItem(Strings.Trim(rule.AgendaGroup));
				rcd.AddItem(rule.DateEffective, GlobalSettings.ShortDateTimeFormat, "Not Set", "Effective Date");
				if (rule.DateExpires.IsMissing())
				{
					rcd.AddItem(rule.DateExpires, GlobalSettings.ShortDateTimeFormat, "Never", "Expires");
				}
				else
				{
					// A past expiry is replaced by DateTime.MinValue and labelled "Expired"; a
					// future one is shown as is.
					rcd.AddItem(rule.DateExpires > DateTime.Now ? rule.DateExpires : DateTime.MinValue, GlobalSettings.ShortDateTimeFormat, "Expired", "Expires");
				}
				rcd.AddItem(string.Empty).Icon = 1719;
				rcd.Tag = rule;
				if (!_Acquired)
				{
					rcd.SetGrayed(true);
				}
			}
			rptItems.Populate();
			// Must follow Populate and the record loop, because the header check state is computed
			// from the records just added.
			SetRuleHeaderCheckState();
			rptItems_SelectionChanged(rptItems, new EventArgs());
		}
		void AddRule()
		{
			rptItems.Focus();
			ReportRecord rcd = rptItems.HeaderRecords[0];
			// The header record is the input row for a new rule, using the same column indexes as
			// data records.
			string name = Strings.Trim(rcd[3].Value.ToString());
			if (name != string.Empty)
			{
				// The name check covers every entry in _Package.Rules, formulas included.
				if (!_Package.Rules.Contains(name))
				{
					// create rule
					Rule rule = new Rule(name)
					{
						Name = name,
						Description = Strings.Trim(rcd[4].Value.ToString()),
						IsEnabled = true,
						Dialect = (int)rcd[5].Value == 0 ? "mvel" : "java",
						Salience = (int)rcd[6].Value,
						AgendaGroup = Strings.Trim(rcd[7].Value.ToString()),
						DateEffective = DateTime.TryParse(rcd[8].Value.ToString(), out DateTime result) ? result : DateTime.MinValue,
						DateExpires = DateTime.TryParse(rcd[9].Value.ToString(), out result) ? result : DateTime.MinValue
					};
					ReportRecord newRcd = AddRule(rule);
					// repopulate view
					rptItems.Populate();
					rptItems.SelectRow(newRcd);
					// reset header record
					rcd[3].Value = string.Empty;
					rcd[4].Value = string.Empty;
					rcd[6].Value = 0;
					rcd[7].Value = string.Empty;
					_PackageChanged = true;
				}
				else
				{
					TaskDialog.Show(ResModule.LoadResString(116), TaskDialogIcon.Information, TaskDialogButton.OK);
				}
			}
			else
			{
				TaskDialog.Show(ResModule.LoadResString(117), TaskDialogIcon.Information, TaskDialogButton.OK);
			}
			rptItems.Select();
			// Puts the header's name cell back into edit mode so the user can type another rule at
			// once.
			rptItems.EditItem(rptItems.HeaderRows[0], rptItems.Columns.Find(3));
		}
		/// <summary>
		/// Builds a grid record for the rule and appends it to the package; the caller must call
		/// Populate for the row to appear.
		/// </summary>
		XtremeReportControl.ReportRecord AddRule(Rule rule)
		{
			if (rule.Salience < -100)
			{
				rule.Salience = -100;
			}
			if (rule.Salience > 100)
			{
				rule.Salience = 100;
			}
			ReportRecord rcd = rptItems.Records.Add(); // icon
			rcd.AddItem(string.Empty).Icon = 1262;
			// The icon depends only on IsEnabled here, whatever _Acquired is.
			rcd.AddItem(string.Empty).Icon = (rule.IsEnabled ? 1702 : 1703);
			rcd.AddItem(rule.Id);
			rcd.AddItem(rule.Name);
			rcd.AddItem(Strings.Trim(rule.Description));
			rcd.AddItem(rule.Dialect == "mvel" ? 0 : 1);
			rcd.AddItem(rule.Salience);
			rcd.AddItem(Strings.Trim(rule.AgendaGroup));
			rcd.AddItem(rule.DateEffective, GlobalSettings.ShortDateTimeFormat, "Not Set");
			rcd.AddItem(rule.DateExpires, GlobalSettings.ShortDateTimeFormat, "Never");
			rcd.AddItem(string.Empty).Icon = 1719;
			rcd.Tag = rule;
			// add new rule to a package
			_Package.Rules.Add(rule);
			return rcd;
		}
		void UpdateRule(_DReportControlEvents_ValueChangedEvent e)
		{
			// Runs after a cell edit, copying every editable cell back into the Rule held in the
			// record's Tag.
			ReportRecord rcd = e.row.Record;
			Rule rule = rcd.Tag as Rule;
			if (rule.Salience < -100)
			{
				rule.Salience = -100;
			}
			if (rule.Salience > 100)
			{
				rule.Salience = 100;
			}
			// The enabled flag is read back from the icon, so the icon state is the source of
			// truth for IsEnabled.
			rule.IsEnabled = (rcd[1].Icon == 1702);
			rule.Name = rcd[3].Value.ToString();
			rule.Description = rcd[4].Value.ToString();
			rule.Dialect = (int)rcd[5].Value == 0 ? "mvel" : "java";
			// The cell value was already clamped by ValidateRule, so this overwrites the clamp
			// applied above.
			rule.Salience = (int)rcd[6].Value;
			rule.AgendaGroup = rcd[7].Value.ToString();
			// repopulate view
			rptItems.Populate();
			_PackageChanged = true;
		}
		void DeleteRule()
		{
			// Set while the confirmation dialog is open and cleared after it, in both the Yes and
			// No cases.
			_SuppressActivate = true;
			if (TaskDialog.Show(ResModule.LoadResString(114), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.Yes)
			{
				// The rules are removed from the package before the rows, because ExecSelCmd
				// empties the selection this query reads.
				_Package.Rules.Remove(from rw in rptItems.SelectedRows.Cast<ReportRow>() select (Rule)rw.Record.Tag);
				rptItems.ExecSelCmd(ListSelectMethod.Remove);
				rptItems_SelectionChanged(rptItems, new EventArgs());
				_PackageChanged = true;
			}
			_SuppressActivate = false;
		}
		/// <summary>
		/// Selects the grid rows for a rule that fired.
		/// </summary>
		void SelectRow(FiredRule rule)
		{
			// A fired rule is matched by name (ignoring case). Every matching row is selected, so
			// there may be none or several.
			var rws =
				from rw in rptItems.Rows.Cast<ReportRow>()
				let r = rw.Record.Tag as Rule
				// A fired rule carries only the name of the rule that fired (007 FiredRule.RuleName).
				where r.Name.Equals(rule.RuleName, StringComparison.OrdinalIgnoreCase)
				select rw;
			foreach (var r in rws)
			{
				rptItems.SelectRow(r);
			}
		}
		/// <summary>
		/// Runs before a cell edit is committed; false rejects the new value.
		/// </summary>
		bool ValidateRule(_DReportControlEvents_ValueChangingEvent e)
		{
			Rule rl = e.row.Record.Tag as Rule;
			if (e.column.ItemIndex == 3)
			{
				if (Strings.Trim(e.newValue.ToString()) == string.Empty)
				{
					TaskDialog.Show(ResModule.LoadResString(115), TaskDialogIcon.Information, TaskDialogButton.OK);
					return false;
				}
				else
				{
					// The rule being edited is excluded, so changing "Alpha" to "ALPHA" on the
					// same rule passes while matching another rule's name fails.
					if (_Package.Rules.FirstOrDefault(p => !p.Equals(rl) && string.Compare(p.Name, e.newValue.ToString(), StringComparison.OrdinalIgnoreCase) == 0) != null)
					{
						TaskDialog.Show(ResModule.LoadResString(116), TaskDialogIcon.Information, TaskDialogButton.OK);
						return false;
					}
					else  // return true if and only if a rule with the given "name" does not exist
					{
						return true;
					}
				}
			}
			else if (e.column.ItemIndex == 6)
			{
				int s;
				// A failed parse leaves s at 0, so "abc" becomes 0 and "150" becomes 100.
				int.TryParse(e.newValue.ToString(), out s);
				if (s < -100)
				{
					s = -100;
				}
				if (s > 100)
				{
					s = 100;
				}
				// The clamped number replaces the typed value, so the cell stores an int for
				// UpdateRule's cast.
				e.newValue = s;
				return true;
			}
			else
			{
				return true;
			}
		}
		void ShowRuleProperties(ReportRow row)
		{
			Rule rule = row.Record.Tag as Rule;
			// The dialog is read-only when the form has not acquired the package; only an OK
			// result copies the rule back into the cells.
			if (Manager.ShowEditRuleProperties(_Package.Rules, rule, !_Acquired) == System.Windows.Forms.DialogResult.OK)
			{
				ReportRecord rcd = row.Record;
				rcd[1].Icon = (rule.IsEnabled ? 1702 : 1703);
				rcd[3].Value = rule.Name;
				rcd[4].Value = rule.Description;
				rcd[5].Value = rule.Dialect == "mvel" ? 0 : 1;
				rcd[6].Value = rule.Salience;
				rcd[7].Value = rule.AgendaGroup;
				rcd[8].SetValue(rule.DateEffective, GlobalSettings.ShortDateFormat, "Not Set");
				if (rule.DateExpires.IsMissing())
				{
					rcd[9].SetValue(rule.DateExpires, GlobalSettings.ShortDateFormat, "Never");
				}
				else
				{
					rcd[9].SetValue(rule.DateExpires > DateTime.Now ? rule.DateExpires : DateTime.MinValue, GlobalSettings.ShortDateFormat, "Expired");
				}
				rptItems.Populate();
				_PackageChanged = true;
			}
		}
		void ShowRule(Rule rule)
		{
			codeEditor1.BeginUpdate();
			codeEditor1.Text = GetRuleBody(rule);
			// The pattern marks the "when[{", "}] then[{" and closing "}]" markers from
			// GetRuleBody as read-only, so only the condition and consequence bodies can be
			// edited.
			codeEditor1.EnableReadOnlyRegions("[\\r\\n\\s]*when[\\r\\n\\s]*\\[\\{|\\}\\][\\r\\n\\s]*then[\\r\\n\\s]*\\[\\{|\\}\\]");
			// rule.Tag acts as the rule's dirty flag: null is normalised to false, and true keeps
			// the editor marked as changed when the rule is shown again.
			if (rule.Tag == null || ((bool)rule.Tag) == false)
			{
				codeEditor1.Changed = false;
				rule.Tag = false;
			}
			else
			{
				codeEditor1.Changed = true;
			}
			codeEditor1.ReadOnly = !_Acquired;
			codeEditor1.EndUpdate();
		}
		string GetRuleBody(Rule rule)
		{
			StringBuilder buffer = new StringBuilder(1024);
			buffer.AppendLine("when[{");
			if (!string.IsNullOrEmpty(rule.Conditions))
			{
				// "\r\n" is listed first so a CRLF pair splits as one break rather than leaving an
				// empty line.
				foreach (string s in rule.Conditions.TrimWhitespaces().Split(new string[] { "\r\n", "\n", "\r" }, StringSplitOptions.None))
				{
					// Lines without a three-space indent get one, so "a == 1" becomes "   a == 1",
					// while already indented lines are kept as they are.
					if (!s.StartsWith("   ", StringComparison.Ordinal))
					{
						buffer.AppendLine("   " + s);
					}
					else
					{
						buffer.AppendLine(s);
					}
				}
			}
			else
			{
				// An empty section gets a placeholder comment, so the editable region between the
				// markers is never empty.
				buffer.AppendLine("\t//Condition");
			}
			buffer.AppendLine("}]\r\nthen[{");
			if (!string.IsNullOrEmpty(rule.Consequences))
			{
				foreach (string s in rule.Consequences.TrimWhitespaces().Split(new string[] { "\r\n", "\n", "\r" }, StringSplitOptions.None))
				{
					if (!s.StartsWith("   ", StringComparison.Ordinal))
					{
						buffer.AppendLine("   " + s);
					}
					else
					{
						buffer.AppendLine(s);
					}
				}
			}
			else
			{
				buffer.AppendLine("\t//Consequence");
			}
			buffer.AppendLine("}]");
			return buffer.ToString();
		}
		/// <summary>
		/// The header is checked only when the grid has records and none of them shows 1703; an
		/// empty grid leaves it unchecked.
		/// </summary>
		bool SetRuleHeaderCheckState()
		{
			bool chk = true;
			if (rptItems.Records.Count > 0)
			{
				// Grayed records use 1704/1705, so none of them matches 1703, and a non-empty list
				// shows the header as checked.
				if (rptItems.Records.Cast<ReportRecord>().Any(rc => rc[1].Icon == 1703))
				{
					chk = false;
				}
			}
			else
			{
				chk = false;
			}
			// toggle header check state
			rptItems.Columns.Find(1).Icon = (chk ? 1702 : 1703);
			return chk;
		}
		void ShowFormulas()
		{
			_ViewMode = PackageContentType.Formulas;
			rptItems.Records.DeleteAll();
			// use cached package
			foreach (Rule rule in _Package.Rules.GetFormulas())
			{
				ReportRecord rcd = rptItems.Records.Add(); // icon
				rcd.AddItem(string.Empty).Icon = 1511;
				rcd.AddItem(rule.Id);
				rcd.AddItem(Strings.Trim(rule.Name));
				rcd.AddItem(Strings.Trim(rule.Description));
				rcd.AddItem(string.Empty);
				rcd.Tag = rule;
				if (!_Acquired)
				{
					rcd.SetGrayed(true);
				}
			}
			rptItems.Populate();
			rptItems_SelectionChanged(rptItems, new EventArgs());
		}
		void AddFormula()
		{
			rptItems.Focus();
			ReportRecord rcd = rptItems.HeaderRecords[0];
			string name = Strings.Trim(rcd[2].Value.ToString());
			if (name != string.Empty)
			{
				// Formulas and rules share one name space, so a formula cannot reuse a rule's
				// name.
				if (!_Package.Rules.Contains(name))
				{
					// create rule
					Rule rule = new Rule(name)
					{
						Name = name,
						Description = Strings.Trim(rcd[3].Value.ToString()),
						IsEnabled = true,
						Dialect = "formula"
					};
					ReportRecord newRcd = AddFormula(rule);
					// repopulate view
					rptItems.Populate();
					rptItems.SelectRow(newRcd);
					// reset header record
					rcd[2].Value = string.Empty;
					rcd[3].Value = string.Empty;
					_PackageChanged = true;
				}
				else
				{
					TaskDialog.Show(ResModule.LoadResString(291), TaskDialogIcon.Information, TaskDialogButton.OK);
				}
			}
			else
			{
				TaskDialog.Show(ResModule.LoadResString(292), TaskDialogIcon.Information, TaskDialogButton.OK);
			}
			rptItems.Select();
			rptItems.EditItem(rptItems.HeaderRows[0], rptItems.Columns.Find(2));
		}
		XtremeReportControl.ReportRecord AddFormula(Rule rule)
		{
			ReportRecord rcd = rptItems.Records.Add(); // icon
			rcd.AddItem(string.Empty).Icon = 1511;
			rcd.AddItem(rule.Id);
			rcd.AddItem(rule.Name);
			rcd.AddItem(Strings.Trim(rule.Description));
			rcd.AddItem(string.Empty);
			rcd.Tag = rule;
			// add new rule to a package
			_Package.Rules.Add(rule);
			return rcd;
		}
		void UpdateFormula(_DReportControlEvents_ValueChangedEvent e)
		{
			ReportRecord rcd = e.row.Record;
			Rule rule = rcd.Tag as Rule;
			// Only name and description can be edited in the formula grid.
			rule.Name = rcd[2].Value.ToString();
			rule.Description = rcd[3].Value.ToString();
			// repopulate view
			rptItems.Populate();
			_PackageChanged = true;
		}
		void DeleteFormula()
		{
			_SuppressActivate = true;
			if (TaskDialog.Show(ResModule.LoadResString(289), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.Yes)
			{
				_Package.Rules.Remove(from rw in rptItems.SelectedRows.Cast<ReportRow>() select (Rule)rw.Record.Tag);
				rptItems.ExecSelCmd(ListSelectMethod.Remove);
				rptItems_SelectionChanged(rptItems, new EventArgs());
				_PackageChanged = true;
			}
			_SuppressActivate = false;
		}
		bool ValidateFormula(_DReportControlEvents_ValueChangingEvent e)
		{
			if (e.column.ItemIndex == 2)
			{
				Rule rl = e.row.Record.Tag as Rule;
				if (Strings.Trim(e.newValue.ToString()) == string.Empty)
				{
					TaskDialog.Show(ResModule.LoadResString(290), TaskDialogIcon.Information, TaskDialogButton.OK);
					return false;
				}
				else
				{
					// This is the same self-excluding, case-insensitive duplicate check as
					// ValidateRule.
					if (_Package.Rules.FirstOrDefault(p => !p.Equals(rl) && string.Compare(p.Name, e.newValue.ToString(), StringComparison.OrdinalIgnoreCase) == 0) != null)
					{
						TaskDialog.Show(ResModule.LoadResString(291), TaskDialogIcon.Information, TaskDialogButton.OK);
						return false;
					}
					else  // return true if and only if a rule with the given "name" does not exist
					{
						return true;
					}
				}
			}
			else
			{
				return true;
			}
		}
		void ShowFormula(Rule rule)
		{
			codeEditor1.BeginUpdate();
			// A formula is shown as its raw Consequences text, without the when/then frame or
			// read-only regions, but it uses the same Tag dirty flag.
			codeEditor1.Text = rule.Consequences;
			if (rule.Tag == null || ((bool)rule.Tag) == false)
			{
				codeEditor1.Changed = false;
				rule.Tag = false;
			}
			else
			{
				codeEditor1.Changed = true;
			}
			codeEditor1.ReadOnly = !_Acquired;
			codeEditor1.EndUpdate();
		}
	}
}

/*
 * Shows a modal picker in which the user chooses rule packages, rules, formulas, functions or
 * imports from a tree built from the manager's package list. The content type passed in picks both
 * the loader that fills the tree and the branch the OK handler takes. The CheckBoxes flag switches
 * between single selection, where the selected node's tag is the result, and multi-selection,
 * where checked leaf tags are gathered into a collection. On OK the result is first offered to a
 * callback taken from the manager, which can keep the dialog open or claim the result. Otherwise
 * the result is written to the manager's selection properties and the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.Extensibility
{
	/// <summary>
	/// The caller reads the outcome from the manager's Sel* properties after the dialog closes, not
	/// from the form itself.
	/// </summary>
	class frmRulePkr : Form
	{
		private readonly GcbManager _Manager;
		/// <summary>
		/// Fetched once from the manager in the constructor and may be null; when it is null, OK
		/// stores the selection on the manager directly.
		/// </summary>
		private readonly Ixbetia.WinACL.DialogActionEventHandler _Callback;
		private readonly ObteTo.Gcb.API.PackageContentType _ContentType;
		private readonly ObteTo.Gdm.SelectOption _Options;
		/// <summary>
		/// Re-entrancy guard for tvSelect_AfterCheck: the check-state changes that handler makes
		/// raise AfterCheck again, and this flag makes those nested calls return at once.
		/// </summary>
		private bool _Checking;
		private System.ComponentModel.IContainer components;
		internal TreeView tvSelect;
		internal Label lblDesc;
		internal Button btnCancel;
		internal Button btnOK;
		/// <summary>
		/// The callback is acquired here, before the form loads, so every OK click in this dialog's
		/// life uses the same handler.
		/// </summary>
		public frmRulePkr(GcbManager manager, ObteTo.Gcb.API.PackageContentType contentType, ObteTo.Gdm.SelectOption options)
		{
			InitializeComponent();

			_Manager = manager;
			_Callback = manager.AcquireCallback();
			_ContentType = contentType;
			_Options = options;
		}
		/// <summary>
		/// Each branch follows one protocol: build the result, pass it to the callback, then act on
		/// the flags. Cancel returns with the dialog open and nothing stored. Handled closes with
		/// DialogResult.None and leaves the manager untouched. If neither flag is set, or there is
		/// no callback, the result goes to the manager and the dialog closes with OK.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (_Options.HasFlag(ObteTo.Gdm.SelectOption.CheckBoxes))
			{
				switch (_ContentType)
				{
					case API.PackageContentType.Rules:
					case API.PackageContentType.Formulas:
						// Walks the checked nodes below the root and keeps only those whose tag is
						// a Rule, so package nodes, which are tagged with collections, drop out.
						// Formulas use this same branch, so formula nodes count only if their tags
						// are Rule objects.
						var rules = new ObteTo.Gcb.API.Rules(tvSelect.Nodes[0].Nodes.GetCheckedNodes().Where(tn => tn.Checked && tn.Tag is ObteTo.Gcb.API.Rule).Select(tn => (ObteTo.Gcb.API.Rule)tn.Tag));
						if (_Callback != null)
						{
							// The first item is passed as the primary value and the full
							// collection goes along with it.
							var args = new Ixbetia.WinACL.DialogActionEventArgs(Ixbetia.WinACL.DialogAction.SelectOption, rules[0], rules);
							_Callback(this, args);
							if (args.Cancel)
								return;
							if (args.Handled)
							{
								DialogResult = DialogResult.None;
								Close();
								return;
							}
						}
						// SelRule receives the first checked item and SelRules the whole set,
						// matching what the callback was shown.
						_Manager.SelRule = rules[0];
						_Manager.SelRules = rules;
						break;
					case API.PackageContentType.Functions:
						var functions = new ObteTo.Gcb.API.RuleFunctions(tvSelect.Nodes[0].Nodes.GetCheckedNodes().Where(tn => tn.Checked && tn.Tag is ObteTo.Gcb.API.RuleFunction).Select(tn => (ObteTo.Gcb.API.RuleFunction)tn.Tag));
						if (_Callback != null)
						{
							var args = new Ixbetia.WinACL.DialogActionEventArgs(Ixbetia.WinACL.DialogAction.SelectOption, functions[0], functions);
							_Callback(this, args);
							if (args.Cancel)
								return;
							if (args.Handled)
							{
								DialogResult = DialogResult.None;
								Close();
								return;
							}
						}
						_Manager.SelFunction = functions[0];
						_Manager.SelFunctions = functions;
						break;
					case API.PackageContentType.Imports:
						var imports = new ObteTo.Gcb.API.RuleImports(tvSelect.Nodes[0].Nodes.GetCheckedNodes().Where(tn => tn.Checked && tn.Tag is ObteTo.Gcb.API.RuleImport).Select(tn => (ObteTo.Gcb.API.RuleImport)tn.Tag));
						if (_Callback != null)
						{
							var args = new Ixbetia.WinACL.DialogActionEventArgs(Ixbetia.WinACL.DialogAction.SelectOption, imports[0], imports);
							_Callback(this, args);
							if (args.Cancel)
								return;
							if (args.Handled)
							{
								DialogResult = DialogResult.None;
								Close();
								return;
							}
						}
						_Manager.SelImport = imports[0];
						_Manager.SelImports = imports;
						break;
				}
			}
			else
			{
				switch (_ContentType)
				{
					case API.PackageContentType.Rules:
					case API.PackageContentType.Formulas:
						// With `as`, a node whose tag is some other type yields null. AfterSelect
						// normally leaves OK disabled for such nodes.
						var rule = tvSelect.SelectedNode.Tag as ObteTo.Gcb.API.Rule;
						if (_Callback != null)
						{
							var args = new Ixbetia.WinACL.DialogActionEventArgs(Ixbetia.WinACL.DialogAction.SelectOption, rule);
							_Callback(this, args);
							if (args.Cancel)
								return;
							if (args.Handled)
							{
								DialogResult = DialogResult.None;
								Close();
								return;
							}
						}
						_Manager.SelRule = rule;
						break;
					case API.PackageContentType.Functions:
						var function = tvSelect.SelectedNode.Tag as ObteTo.Gcb.API.RuleFunction;
						if (_Callback != null)
						{
							var args = new Ixbetia.WinACL.DialogActionEventArgs(Ixbetia.WinACL.DialogAction.SelectOption, function);
							_Callback(this, args);
							if (args.Cancel)
								return;
							if (args.Handled)
							{
								DialogResult = DialogResult.None;
								Close();
								return;
							}
						}
						_Manager.SelFunction = function;
						break;
					case API.PackageContentType.Imports:
						var import = tvSelect.SelectedNode.Tag as ObteTo.Gcb.API.RuleImport;
						if (_Callback != null)
						{
							var args = new Ixbetia.WinACL.DialogActionEventArgs(Ixbetia.WinACL.DialogAction.SelectOption, import);
							_Callback(this, args);
							if (args.Cancel)
								return;
							if (args.Handled)
							{
								DialogResult = DialogResult.None;
								Close();
								return;
							}
						}
						_Manager.SelImport = import;
						break;
					// Any content type other than the four listed falls through to package
					// selection, matching the default branch in the loader.
					default:
						var rulePkr = tvSelect.SelectedNode.Tag as ObteTo.Gcb.API.RulePackageInfo;
						if (_Callback != null)
						{
							var args = new Ixbetia.WinACL.DialogActionEventArgs(Ixbetia.WinACL.DialogAction.SelectOption, rulePkr);
							_Callback(this, args);
							if (args.Cancel)
								return;
							if (args.Handled)
							{
								DialogResult = DialogResult.None;
								Close();
								return;
							}
						}
						_Manager.SelRulePackage = rulePkr;
						break;
				}
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Single-selection mode only. OK is enabled only when the selected node's tag matches the
		/// content type. For example, in Functions mode, selecting a package node, which is tagged
		/// with pkr.Functions rather than a RuleFunction, disables OK.
		/// </summary>
		private void tvSelect_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (_Options.HasFlag(ObteTo.Gdm.SelectOption.CheckBoxes))
				return;
			switch (_ContentType)
			{
				case API.PackageContentType.Rules:
				case API.PackageContentType.Formulas:
					btnOK.Enabled = e.Node.Tag is ObteTo.Gcb.API.Rule;
					break;
				case API.PackageContentType.Functions:
					btnOK.Enabled = e.Node.Tag is ObteTo.Gcb.API.RuleFunction;
					break;
				case API.PackageContentType.Imports:
					btnOK.Enabled = e.Node.Tag is ObteTo.Gcb.API.RuleImport;
					break;
				default:
					btnOK.Enabled = e.Node.Tag is ObteTo.Gcb.API.RulePackageInfo;
					break;
			}
		}

		/// <summary>
		/// A check first spreads down to every descendant with the node's own state. It then
		/// spreads up, using whether GetCheckedNodesCount(true) is above zero. OK then follows the
		/// root's checked state.
		/// </summary>
		private void tvSelect_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (!_Options.HasFlag(ObteTo.Gdm.SelectOption.CheckBoxes) || _Checking)
				return;
			// The flag must be set before any state changes so that the nested AfterCheck events
			// stop at the guard above.
			_Checking = true;
			tvSelect.BeginUpdate();
			e.Node.SetNodesCheckedState(e.Node.Checked, ObteTo.Gdm.DirectionMethod.Down);
			e.Node.SetNodesCheckedState(e.Node.GetCheckedNodesCount(true) > 0, ObteTo.Gdm.DirectionMethod.Up);
			tvSelect.EndUpdate();
			_Checking = false;
			btnOK.Enabled = tvSelect.Nodes[0].Checked;
		}

		/// <summary>
		/// Double-clicking accepts only in single-selection mode, and only when IsTreeNodeClicked
		/// reports a hit. In checkbox mode a double-click does nothing here.
		/// </summary>
		private void tvSelect_DoubleClick(object sender, EventArgs e)
		{
			if (!_Options.HasFlag(ObteTo.Gdm.SelectOption.CheckBoxes) && tvSelect.IsTreeNodeClicked())
				btnOK.PerformClick();
		}

		/// <summary>
		/// Adds one node per package that has imports, tagged with its import collection, and under
		/// it one child per import, tagged with the import itself.
		/// </summary>
		void LoadImports()
		{
			var root = tvSelect.Nodes.Add("1264", "Rule Packages", "1264", "1264");
			var pkrs = _Manager.GcbAPI.GetAllRulePackages();
			foreach (var pkr in pkrs.Where(p => p.HasImports))
			{
				var node = root.Nodes.Add(ObteTo.Gdm.KeyInfo.GetKey("1265", pkr.Id), pkr.Name, "1265", "1265");
				node.Tag = pkr.Imports;
				foreach (var import in pkr.Imports)
				{
					var node2 = node.Nodes.Add(ObteTo.Gdm.KeyInfo.GetKey("1553", 0), import.Path, "1553", "1553");
					node2.Tag = import;
				}
			}
			// The root is tagged with the full package list, including packages skipped by the
			// filter.
			root.Tag = pkrs;
			root.Expand();
		}

		/// <summary>
		/// Same layout as LoadImports, but keyed by each function's Id and tagged with RuleFunction
		/// objects.
		/// </summary>
		void LoadFunctions()
		{
			var root = tvSelect.Nodes.Add("1264", "Rule Packages", "1264", "1264");
			var pkrs = _Manager.GcbAPI.GetAllRulePackages();
			foreach (var pkr in pkrs.Where(p => p.HasFunctions))
			{
				var node = root.Nodes.Add(ObteTo.Gdm.KeyInfo.GetKey("1265", pkr.Id), pkr.Name, "1265", "1265");
				node.Tag = pkr.Functions;
				foreach (var function in pkr.Functions)
				{
					var node2 = node.Nodes.Add(ObteTo.Gdm.KeyInfo.GetKey("1216", function.Id), function.Name, "1216", "1216");
					node2.Tag = function;
				}
			}
			root.Tag = pkrs;
			root.Expand();
		}

		/// <summary>
		/// Package nodes are tagged with pkr.Rules, and leaves come from GetRules(), so only the
		/// leaf tags pass the Rule test in the OK and select handlers.
		/// </summary>
		void LoadRules()
		{
			var root = tvSelect.Nodes.Add("1264", "Rule Packages", "1264", "1264");
			var pkrs = _Manager.GcbAPI.GetAllRulePackages();
			foreach (var pkr in pkrs.Where(p => p.HasRules))
			{
				var node = root.Nodes.Add(ObteTo.Gdm.KeyInfo.GetKey("1265", pkr.Id), pkr.Name, "1265", "1265");
				node.Tag = pkr.Rules;
				foreach (var rule in pkr.Rules.GetRules())
				{
					var node2 = node.Nodes.Add(ObteTo.Gdm.KeyInfo.GetKey("1262", rule.Id), rule.Name, "1262", "1262");
					node2.Tag = rule;
				}
			}
			root.Tag = pkrs;
			root.Expand();
		}

		void LoadFormulas()
		{
			var root = tvSelect.Nodes.Add("1264", "Formula Packages", "1264", "1264");
			var pkrs = _Manager.GcbAPI.GetAllRulePackages();
			// A package is listed only if it has rules and GetFormulas yields at least one item,
			// so packages with no formulas produce no empty branches.
			foreach (var pkr in pkrs.Where(p => p.HasRules && p.Rules.GetFormulas().Any()))
			{
				var node = root.Nodes.Add(ObteTo.Gdm.KeyInfo.GetKey("1265", pkr.Id), pkr.Name, "1265", "1265");
				node.Tag = pkr.Rules;
				foreach (var rule in pkr.Rules.GetFormulas())
				{
					var node2 = node.Nodes.Add(ObteTo.Gdm.KeyInfo.GetKey("1511", rule.Id), rule.Name, "1511", "1511");
					node2.Tag = rule;
				}
			}
			root.Tag = pkrs;
			root.Expand();
		}

		/// <summary>
		/// Builds up to three top-level groups: all packages, then by category and by commodity.
		/// Keys go into case-insensitive sets, so "Steel" and "steel" form a single group.
		/// Commodity values are split on ',', ';' and '|' with empty parts dropped, so
		/// "Steel;Copper||Zinc" gives Steel, Copper and Zinc.
		/// </summary>
		void LoadPackages()
		{
			var keys = new Dictionary<string, System.Collections.Generic.HashSet<string>>()
			{
				["Categories"] = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase),
				["Commodities"] = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase)
			};
			var root = tvSelect.Nodes.Add("1264", "All Rule Packages", "1264", "1264");
			foreach (var pkr in _Manager.RulePackages)
			{
				var node = root.Nodes.Add("1265", pkr.Name, "1265", "1265");
				node.Tag = pkr;
				if (!string.IsNullOrWhiteSpace(pkr.Category))
					keys["Categories"].Add(pkr.Category);
				if (pkr.MetaInformation.Find("Commodities") != null)
					keys["Commodities"].AddRange(pkr.MetaInformation.GetValue("Commodities", true)?.Split(new char[] { ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries));
			}
			// The category and commodity groups are added only when at least one value was
			// collected, so no empty grouping root appears.
			if (keys["Categories"].Count > 0)
			{
				root = tvSelect.Nodes.Add("1119", "By Category", "1119", "1119");
				foreach (var key in keys["Categories"])
				{
					var node = root.Nodes.Add("1120", key, "1120", "1120");
					foreach (var pkr in _Manager.RulePackages)
					{

						// Comparison ignores case, matching the key set, so a package with
						// category "tools" is listed under a "Tools" group.
						if (string.Compare(pkr.Category, key, StringComparison.OrdinalIgnoreCase) == 0)
						{
							var node2 = node.Nodes.Add("1265", pkr.Name, "1265", "1265");
							node2.Tag = pkr;
						}
					}
				}
			}
			if (keys["Commodities"].Count > 0)
			{
				root = tvSelect.Nodes.Add("919", "By Commodity", "919", "919");
				foreach (var key in keys["Commodities"])
				{
					var node = root.Nodes.Add("919", key, "919", "919");
					foreach (var pkr in _Manager.RulePackages)
					{
						if (pkr.MetaInformation.Find("Commodities") != null)
						{
							// Each package's value is split again and compared without regard to
							// case. `== true` treats a null value as no match.
							if (pkr.MetaInformation.GetValue("Commodities", true)?.Split(new char[] { ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries).Contains(key, StringComparer.OrdinalIgnoreCase) == true)
							{
								var node2 = node.Nodes.Add("1265", pkr.Name, "1265", "1265");
								node2.Tag = pkr;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Restores saved window state and theme, then sets the title, the prompt and checkbox mode
		/// by content type. The singular or plural noun passed to the resource string follows the
		/// CheckBoxes flag.
		/// </summary>
		private void frmSelectPkr_Load(object sender, EventArgs e)
		{
			SuspendLayout();
			ObteTo.Gdm.Settings.SettingsManager.RestoreState(this);
			ObteTo.Gdm.Settings.SettingsManager.ApplyTheme(this);
			switch (_ContentType)
			{
				case API.PackageContentType.Rules:
					Text = "Rules";
					lblDesc.Text = _Options.HasFlag(ObteTo.Gdm.SelectOption.CheckBoxes) ? ResModule.LoadResString(136, "rules") : ResModule.LoadResString(135, "rule");
					tvSelect.CheckBoxes = _Options.HasFlag(ObteTo.Gdm.SelectOption.CheckBoxes);
					break;
				case API.PackageContentType.Formulas:
					Text = "Formulas";
					lblDesc.Text = _Options.HasFlag(ObteTo.Gdm.SelectOption.CheckBoxes) ? ResModule.LoadResString(136, "formulas") : ResModule.LoadResString(135, "formula");
					tvSelect.CheckBoxes = _Options.HasFlag(ObteTo.Gdm.SelectOption.CheckBoxes);
					break;
				case API.PackageContentType.Functions:
					Text = "Functions";
					lblDesc.Text = _Options.HasFlag(ObteTo.Gdm.SelectOption.CheckBoxes) ? ResModule.LoadResString(136, "functions") : ResModule.LoadResString(135, "function");
					tvSelect.CheckBoxes = _Options.HasFlag(ObteTo.Gdm.SelectOption.CheckBoxes);
					break;
				case API.PackageContentType.Imports:
					Text = "Import Packages";
					lblDesc.Text = _Options.HasFlag(ObteTo.Gdm.SelectOption.CheckBoxes) ? ResModule.LoadResString(136, "import packages") : ResModule.LoadResString(135, "import package");
					tvSelect.CheckBoxes = _Options.HasFlag(ObteTo.Gdm.SelectOption.CheckBoxes);
					break;
				default:
					Text = "Rule Packages";
					// Only package mode shows root lines, since it has several top-level groups.
					// It never turns on checkboxes.
					tvSelect.ShowRootLines = true;
					lblDesc.Text = ResModule.LoadResString(135, "rule package");
					break;
			}
			// A non-empty description from the manager replaces the prompt chosen above.
			if (!string.IsNullOrEmpty(_Manager.Description))
				lblDesc.Text = _Manager.Description;
			ResumeLayout();
			// Layout is resumed and pending messages are processed so the form paints before the
			// tree loads under the wait cursor.
			Application.DoEvents();
			using (new ObteTo.Gdm.WaitCursor())
			{
				tvSelect.ImageList = ObteTo.Gdm.Resources.ResourceManager.SmallImageList;
				// BeginUpdate and EndUpdate wrap the load so the tree redraws once rather than
				// once per added node.
				tvSelect.BeginUpdate();
				tvSelect.Sort();
				switch (_ContentType)
				{
					case API.PackageContentType.Rules:
						LoadRules();
						break;
					case API.PackageContentType.Formulas:
						LoadFormulas();
						break;
					case API.PackageContentType.Functions:
						LoadFunctions();
						break;
					case API.PackageContentType.Imports:
						LoadImports();
						break;
					default:
						LoadPackages();
						break;
				}
				tvSelect.EndUpdate();
			}
		}

		/// <summary>
		/// Saves window state, the counterpart of RestoreState in the Load handler.
		/// </summary>
		private void frmSelectPkr_FormClosing(object sender, FormClosingEventArgs e)
		{
			ObteTo.Gdm.Settings.SettingsManager.SaveState(this);
		}
		private void frmRulePkr_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Returns focus to the owning form, if there is one, once the dialog is gone.
			Owner?.Activate();
		}

		/// <summary>
		/// Releases the designer component container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// OK starts disabled and is enabled only by the select or check handlers. AcceptButton and
		/// CancelButton bind Enter and Esc. The Cancel button's DialogResult closes the dialog with
		/// Cancel without running any handler code.
		/// </summary>
		private void InitializeComponent()
		{
			tvSelect = new TreeView();
			lblDesc = new Label();
			btnCancel = new Button();
			btnOK = new Button();
			SuspendLayout();

			tvSelect.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			tvSelect.Indent = 16;
			tvSelect.Location = new Point(11, 55);
			tvSelect.Name = "tvSelect";
			tvSelect.ShowLines = false;
			tvSelect.ShowNodeToolTips = true;
			tvSelect.ShowRootLines = false;
			tvSelect.Size = new Size(300, 221);
			tvSelect.TabIndex = 1;
			tvSelect.AfterCheck += tvSelect_AfterCheck;
			tvSelect.AfterSelect += tvSelect_AfterSelect;
			tvSelect.DoubleClick += tvSelect_DoubleClick;

			lblDesc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblDesc.Location = new Point(8, 9);
			lblDesc.Name = "lblDesc";
			lblDesc.Size = new Size(303, 39);
			lblDesc.TabIndex = 0;
			lblDesc.Text = "desc...";

			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(231, 283);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(80, 24);
			btnCancel.TabIndex = 3;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;

			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.Enabled = false;
			btnOK.Location = new Point(147, 283);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(80, 24);
			btnOK.TabIndex = 2;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += btnOK_Click;

			AcceptButton = btnOK;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new Size(322, 316);
			Controls.Add(tvSelect);
			Controls.Add(lblDesc);
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			MaximizeBox = false;
			MinimizeBox = false;
			MinimumSize = new Size(338, 355);
			Name = "frmRulePkr";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Select";
			FormClosing += frmSelectPkr_FormClosing;
			FormClosed += frmRulePkr_FormClosed;
			Load += frmSelectPkr_Load;
			ResumeLayout(false);
		}
	}
}

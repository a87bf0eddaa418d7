/*
 * Keeps a report grid of data rows, each holding either a model URI or a source formula, and lets
 * the user add, check, expand and edit them. Items, URIs, clipboard URIs and search results all go
 * through ExecPopulateItems or ExecPopulateUris. PopulateItems then builds one record per new item
 * and stores a PropertyItem in the record's Tag. Check state lives only in the icon of column 1 of
 * each record and of the column header. Each check operation sets the icon on visible descendants,
 * recomputes every ancestor and then the header, and only then calls Populate and raises
 * SelectionChanged. Most entry points return early when the control is not initialized or is busy.
 */
namespace ObteTo.Gdm.Extensibility
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Core;
	using Ixbetia.WinACL;

	using Base;
	using API;
	using Dialogs;

	using XtremeReportControl;
	using AxXtremeReportControl;

	using ObteTo.Gdm;

	public partial class DataSelectionView : UserControl
	{
		private IdeAppExt _IdeApp;
		private bool _Initialized;
		private readonly Dictionary<string, ModelItemInfo> _Models;
		private readonly BaseTypeAttribute _Attributes;
		/// <summary>
		/// Starting formula type for AddFormula; when it is BaseType.None, the first selected
		/// item's type is used instead.
		/// </summary>
		private BaseType _FormulaType;
		private ToolStripControlHost _TemplatesHost;
		/// <summary>
		/// Passed to the selection rules dialog and replaced by its result, so each opening starts
		/// from the rules last applied.
		/// </summary>
		private SelectionRules _SelRules;
		private bool _IsDlgShown;

		private const int SHOW_TOOLBAR = 1;
		private const int ALLOW_SEARCH = 2;
		private const int ALLOW_PASTE = 4;
		private const int ALLOW_REMOVE = 8;
		private const int ALLOW_EXPAND = 16;
		private const int ALLOW_SELRULES = 32;
		private const int ALLOW_SELDATA = 64;
		private const int ALLOW_LABELS = 128;
		private const int ALLOW_FORMULAS = 256;
		private const int ALLOW_CONVERSIONS = 512;
		private const int ALLOW_TEMPLATES = 1024;
		private const int ALLOW_REORDER = 2048;
		private const int SHOW_URIPICKER = 4096;
		private const int SHOW_DATEDVERSIONS = 8192;

		private BackgroundWorker ExecThread;
		private CancellationTokenSource _CancelSource;
		/// <summary>
		/// Checked by the entry points to refuse new work while a load is running.
		/// </summary>
		private bool _IsBusy;
		private bool _Aborted;

		private const int MAX_VALIDATE_SIZE = 30;
		private const int MAX_LOAD_SIZE = 20;
		private const int VALIDATE_BATCH_SIZE = 50;
		private const int PROFILES_BATCH_SIZE = 30;
		private const int ONDATES_BATCH_SIZE = 10;

		private List<EventHandler> e_TemplateChanged;
		private List<EventHandler> e_SelectionChanged;
		private List<EventHandler> e_ItemsChanged;
		private List<EventHandler> e_UriPickerGotFocus;
		private List<EventHandler> e_UriPickerLostFocus;
		private List<EventHandler> e_LoadStart;
		private List<EventHandler> e_LoadEnd;

		private IContainer components;
		internal Label Label1;
		internal Panel pnlTemplate;
		internal Panel pnlUriBase;
		internal AxReportControl rptItems;
		internal ComboBox cmbTemplate;
		internal UriTextBox UriTextBox1;
		internal ToolStripButton tbSearch;
		internal ToolStripSeparator tbSep1;
		internal ToolStripButton tbFormulas;
		internal ToolStripButton tbConversions;
		internal ToolStripSeparator tbSep2;
		internal ToolStripButton tbPaste;
		internal ToolStripButton tbRemove;
		internal ToolStripSeparator tbSep3;
		internal ToolStripButton tbExpand;
		internal ToolStripButton tbCollapse;
		internal ToolStripSeparator tbSep4;
		internal ToolStripButton tbSelRules;
		internal ToolStripSeparator tbSep5;
		internal ToolStripButton tbCheck;
		internal ToolStripButton tbUncheck;
		internal ToolStripSeparator tbSep6;
		private ToolStripButton tbStop;
		private ToolStripLabel tbStatus;
		internal ToolStrip tsDataCmds;

		public void AddItem(PropertyItem item)
		{
			// A null item is ignored rather than wrapped.
			if (item == null) return;

			AddItems(new PropertyItems(new[] { item }));
		}

		public void AddItems(PropertyItems items)
		{
			if (!Initialized) return;
			if (items == null || items.Count == 0) return;

			// Holds one entry per model or alias item, in item order, and PopulateItems pairs them
			// by position. Model values are reduced to their model URI, alias values are kept as
			// they are, and formulas add nothing, so this list can be shorter than items.
			var uris = new StringCollection();
			foreach (var item in items)
			{
				if (UriBase.IsModelUri(item.Value))
					uris.Add(ModelUri.GetModelUri(item.Value));
				else if (UriBase.IsAliasUri(item.Value))
					uris.Add(item.Value);
			}

			ExecPopulateItems(items, uris);
		}

		public void AddUri(string uri)
		{
			if (UriBase.IsModelUri(uri)) AddUris(new[] { uri });
		}

		public void AddUri(ModelUri uri)
		{
			if (uri != null && uri.IsValid) AddUris(new[] { uri.GetUri() });
		}

		public void AddUris(IEnumerable<string> uris)
		{
			if (!Initialized) return;

			// An empty sequence starts no population.
			var col = new StringCollection(uris);
			if (col.Count > 0) ExecPopulateUris(col);
		}

		/// <summary>
		/// Adds each formula as a formula row (beside AddUris, which takes the data addresses).
		/// </summary>
		public void AddFormulas(IEnumerable<string> formulas)
		{
			if (!Initialized || formulas == null) return;

			foreach (var formula in formulas) AddFormula(formula);
		}

		private void AddFormula()
		{
			// Both the field and the IsBusy property are checked; the property stays true while
			// the formula viewer is open.
			if (!Initialized || _IsBusy || IsBusy) return;

			IsBusy = true;

			var direct = string.Empty;
			var traces  = string.Empty;
			BaseType formulaType = _FormulaType;
			// Builds a starter formula from the selected rows that are not themselves formulas.
			// For selected items A=u1 and B=u2, direct becomes A = "u1"; and B = "u2"; on separate
			// lines, and traces becomes "A + B + ".
			foreach (var item in GetSelItems().Where(item => !VersionBase.IsSourceFormula(item.Value)))
			{
				if (formulaType == BaseType.None) formulaType = item.Type;

				direct = direct + item.Name + " = \"" + item.Value + "\";\n";
				traces = traces + item.Name + " + ";
			}

			if (!string.IsNullOrEmpty(direct) && !string.IsNullOrEmpty(traces))
			{
				// Substring drops the trailing " + ", so the example ends with return Abs(A + B);.
				// When nothing qualifies, the viewer opens with empty text.
				direct = direct + "return Abs(" + traces.Substring(0, traces.Length-3).Trim() + ");";
			}

			// Precedence is _FormulaType, then the first selected item's type, then Numeric.
			if (formulaType == BaseType.None) formulaType = BaseType.Numeric;
			if (_IdeApp.Tools.ShowFormulaViewer(direct, formulaType, this.ParentForm) == DialogResult.OK) AddFormula(_IdeApp.Tools.SelFormula);

			IsBusy = false;
		}

		private void AddConversion()
		{
			// Acts on the focused row only.
			if (!Initialized || _IsBusy || rptItems.FocusedRow == null) return;

			var record = rptItems.FocusedRow.Record;
			var item = (PropertyItem)record.Tag;
			var uri = new ModelUri(item.Value);

			// A conversion is offered only for URIs with a profile whose type is series, curve or
			// formula; anything else falls through to the warning.
			if (uri.HasProfile && (item.Type.IsSeries() || item.Type.IsCurve() || item.Type == BaseType.Formula))
			{
				if (_IdeApp.Tools.ShowConversions(uri) != DialogResult.OK) return;

				item.Value = _IdeApp.Tools.SelConversionUri.GetUri();
				// Icon 1719 in column 6 is what EditItem requires before it will reopen the item.
				record[6].Icon = 1719;
				record[6].Tooltip = "Edit Conversion";
				rptItems.FocusedRow.Selected = true;
				RaiseSelectionChanged(this, EventArgs.Empty);
				return;
			}

			TaskDialog.Show(ResModule.LoadResString(227), TaskDialogIcon.Warning, TaskDialogButton.OK);
		}

		private void EditItem(ReportRecord record)
		{
			// Rows without the 1719 icon in column 6 have nothing to edit.
			if (record[6].Icon != 1719) return;

			var p = (PropertyItem)record.Tag;
			if (VersionBase.IsSourceFormula(p.Value))
			{
				var f = p.Value;
				if (_IdeApp.Tools.ShowFormulaViewer(f, BaseType.Numeric, this.ParentForm) != DialogResult.OK) return;

				f = _IdeApp.Tools.SelFormula;
				// Column 3 shows only the expression after "return". For "x = u; return Abs(x);"
				// it shows Abs(x). When "return" is at index 0 or absent (rt <= 0), the whole text
				// is shown.
				var rt = f.IndexOf("return", StringComparison.OrdinalIgnoreCase);

				// Removes the first "return " and every semicolon from the tail, then refreshes
				// the grid before the tagged value is replaced.
				record[3].Value = rt > 0 ? Strings.Replace(Strings.Trim(f.Substring(rt)), "return ", string.Empty, 1, 1, true).Replace(";", string.Empty) : f;
				rptItems.Populate();
				p.Value = f;

				RaiseSelectionChanged(this, EventArgs.Empty);
			}
			else
			{
				// Non-formula rows reopen the conversions dialog on their current value.
				if (_IdeApp.Tools.ShowConversions(p.Value) != DialogResult.OK) return;

				p.Value = _IdeApp.Tools.SelConversionUri.GetUri();
				RaiseSelectionChanged(this, EventArgs.Empty);
			}
		}

		private void Search()
		{
			// Both search paths need a live connection.
			if (!Initialized || !_IdeApp.Connected || _IsBusy) return;

			if (AllowSelectTemplates)
			{
				var criteria = new SearchCriteria(SearchKind.Models)
				{
					ModelCriteria =
					{
						TemplateCode = _IdeApp.Types.Templates.GetCode(_SelTemplateId)
					}
				};

				// Falls back to the template view code when the selected id has no template code.
				if (string.IsNullOrEmpty(criteria.ModelCriteria.TemplateCode))
					criteria.ModelCriteria.TemplateCode = _IdeApp.Types.TemplateViews.GetCode(_SelTemplateId);

				if (_IdeApp.Tools.ShowSearch(criteria, SearchOption.Simple) == DialogResult.OK)
					ExecPopulateUris(_IdeApp.Tools.SelUris);
			}
			else if (_IdeApp.Tools.ShowSearchModels(_SearchBy, _SearchOptions) == DialogResult.OK)
			{
				ExecPopulateUris(_IdeApp.Tools.SelUris);
			}
		}

		private void PasteUris()
		{
			if (!Initialized || !_IdeApp.Connected || _IsBusy) return;

			// Only model or alias URIs are taken from the clipboard.
			var col = new StringCollection(ClipboardManager.GetUris(UriBase.IsModelOrAliasUri));
			if (col.Count > 0) ExecPopulateUris(col);
		}

		public void ApplySelectionRules()
		{
			if (!_Initialized || _IsBusy) return;

			if (((CommonDialogs)_IdeApp.Dialogs).ShowSelectionRules(_SelRules, SelectionRuleOption.None) != DialogResult.OK) return;

			// Processes pending window messages before the wait-cursor update begins.
			Application.DoEvents();
			using (new WaitCursor())
			{
				_SelRules = ((CommonDialogs)_IdeApp.Dialogs).SelSelectionRules;

				// Rules only check matching rows; rows that fail the rules keep their current
				// state.
				foreach (var rec in GetSelRecords(_SelRules))
				{
					SetCheckIcon(rec, 1702);
					UpdateCheckParent(rec);
				}

				UpdateCheckHeader();
				rptItems.Populate();
			}

			RaiseSelectionChanged(this, EventArgs.Empty);
		}

		private void ToggleCheck(ReportRecord record)
		{
			// An unchecked or partial row becomes checked, and a checked row becomes unchecked.
			// The order children, ancestors, header is needed because each level is computed from
			// the one below.
			SetCheckIcon(record, record[1].Icon != 1702 ? 1702 : 1703);
			UpdateCheckParent(record);
			UpdateCheckHeader();
			rptItems.Populate();

			RaiseSelectionChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Walks from the child up to the root. Each parent gets 1702 if all its visible children
		/// are checked, 1703 if all are unchecked, and 1747 otherwise; for example, one checked and
		/// one unchecked child give 1747.
		/// </summary>
		private static void UpdateCheckParent(ReportRecord child)
		{
			for (var parent = child.ParentRecord; parent != null; parent = parent.ParentRecord)
				parent[1].Icon = GetCheckState(parent) == TriState.True ? 1702 :
														   GetCheckState(parent) == TriState.False ? 1703 :
																								1747;
		}

		private void SetCheckIcon(string uri, int icon) { SetCheckIcon(new[] { uri }, icon); }
		private void SetCheckIcon(string uri, int icon, bool children) { SetCheckIcon(new[] { uri }, icon, children); }
		private void SetCheckIcon(IEnumerable<string> uris, int icon) { SetCheckIcon(rptItems.Records, uris, icon, true); }
		private void SetCheckIcon(IEnumerable<string> uris, int icon, bool children) { SetCheckIcon(rptItems.Records, uris, icon, children); }
		/// <summary>
		/// Matches column 3 against the URIs at every depth when children is true. A matching row
		/// cascades the icon to its descendants and updates its ancestors. The URIs are
		/// materialized once so the recursion does not re-enumerate them.
		/// </summary>
		private void SetCheckIcon(ReportRecords records, IEnumerable<string> uris, int icon, bool children)
		{
			var urs = uris.AsArray();
			foreach (ReportRecord rec in records)
			{
				if (urs.Contains(Convert.ToString(rec[3].Value)))
				{
					SetCheckIcon(rec, icon);
					UpdateCheckParent(rec);
				}

				if (children && rec.Childs.Count > 0) SetCheckIcon(rec.Childs, urs, icon, true);
			}
		}

		/// <summary>
		/// The record itself is set even when hidden; only visible descendants are changed.
		/// </summary>
		private void SetCheckIcon(ReportRecord record, int icon)
		{
			record[1].Icon = icon;
			if (record.Childs.Count > 0) SetCheckIcon(record.Childs, icon);
		}

		private void SetCheckIcon(ReportRecords records, int icon)
		{
			// Hidden records and their whole subtrees keep their icon.
			foreach (var rec in records.Cast<ReportRecord>().Where(p => p.Visible))
			{
				rec[1].Icon = icon;
				if (rec.Childs.Count > 0) SetCheckIcon(rec.Childs, icon);
			}
		}

		private void SetCheckHeaderIcon(int icon)
		{
			rptItems.Columns[1].Icon = icon;
		}

		private void UpdateCheckHeader()
		{
			SetCheckHeaderIcon(GetCheckState(rptItems.Records) == TriState.True ? 1702 :
															  GetCheckState(rptItems.Records) == TriState.False ? 1703 :
																					  1747);
		}

		private static TriState GetCheckState(ReportRecord record) { return GetCheckState(record.Childs); }
		private static TriState GetCheckState(ReportRecords records)
		{
			var hasChecked = false;
			var hasUnchecked = false;
			var hasPartial = false;

			// An empty collection counts as unchecked, so a record with no children reports False.
			if (records.Count == 0) return TriState.False;

			// Only visible rows count. If every row is hidden, no flag is set and the result is
			// Default.
			foreach (var rec in records.Cast<ReportRecord>().Where(p => p.Visible))
			{
				var icon = rec[1].Icon;
				if (icon == 1702) hasChecked = true;
				if (icon == 1703) hasUnchecked = true;
				if (icon == 1747) hasPartial = true;

				// Once all three icons are seen, the result is fixed as Default, so scanning can
				// stop.
				if (hasChecked && hasUnchecked && hasPartial) break;
			}

			// Examples: {1702,1702} gives True, {1703} gives False, and {1702,1703} or any 1747
			// gives Default.
			if (hasChecked && !hasUnchecked && !hasPartial) return TriState.True;
			if (hasUnchecked && !hasChecked && !hasPartial) return TriState.False;

			return TriState.Default;
		}

		public void Expand()
		{
			// Only the selected rows change; their children are not expanded.
			rptItems.SelectedRows.Cast<ReportRow>().ForEach(rw => rw.Expanded = true);
			rptItems.Populate();
		}

		public void Collapse()
		{
			rptItems.SelectedRows.Cast<ReportRow>().ForEach(rw => rw.Expanded = false);
			rptItems.Populate();
		}

		public void CheckAll()
		{
			SetCheckIcon(rptItems.Records, 1702);
			// The header is set directly instead of being recomputed, because every visible row
			// now has the same icon.
			SetCheckHeaderIcon(1702);
			rptItems.Populate();

			RaiseSelectionChanged(this, EventArgs.Empty);
		}

		public void CheckSelected()
		{
			// Selected rows whose record is hidden are skipped.
			foreach (var rec in rptItems.SelectedRows.Cast<ReportRow>().Where(p => p.Record.Visible).Select(rw => rw.Record))
			{
				SetCheckIcon(rec, 1702);
				UpdateCheckParent(rec);
			}
			UpdateCheckHeader();
			rptItems.Populate();

			RaiseSelectionChanged(this, EventArgs.Empty);
		}

		public void UncheckAll()
		{
			SetCheckIcon(rptItems.Records, 1703);
			SetCheckHeaderIcon(1703);
			rptItems.Populate();

			RaiseSelectionChanged(this, EventArgs.Empty);
		}

		public void UncheckSelected()
		{
			foreach (var rec in rptItems.SelectedRows.Cast<ReportRow>().Where(p => p.Record.Visible).Select(rw => rw.Record))
			{
				SetCheckIcon(rec, 1703);
				UpdateCheckParent(rec);
			}
			UpdateCheckHeader();
			rptItems.Populate();

			RaiseSelectionChanged(this, EventArgs.Empty);
		}

		private IEnumerable<ReportRecord> GetSelRecords(SelectionRules rules)
		{
			var selRecords = new List<ReportRecord>();
			GetSelRecords(rules, rptItems.Records, selRecords);
			return selRecords;
		}

		/// <summary>
		/// Depth-first, with each parent placed before its children. Children of a hidden record
		/// are never visited.
		/// </summary>
		private void GetSelRecords(SelectionRules rules, ReportRecords records, List<ReportRecord> selRecords)
		{
			foreach (var record in records.Cast<ReportRecord>().Where(p => p.Visible))
			{
				if (rules.Test(record)) selRecords.Add(record);
				if (record.Childs.Count > 0) GetSelRecords(rules, record.Childs, selRecords);
			}
		}

		private void PopulateItems(PropertyItems items, StringCollection uris)
		{
			// Processes pending window messages before the wait cursor and the long update.
			Application.DoEvents();

			using (new WaitCursor())
			{
				Logger.StartTimer("DataSelectionView.PopulateItems");

				// Labels are generated only in flat mode (AllowExpand false), where the label
				// column is also editable.
				var expand = !AllowExpand;
				var anyAdded = false;
				var uriIndex = 0;

				foreach (var pi in items)
				{
					if (!VersionBase.IsSourceFormula(pi.Value) && (UriBase.IsModelUri(pi.Value) || UriBase.IsAliasUri(pi.Value)))
					{
						// Alias values are replaced by the resolved entry at the same position.
						// Model values keep their own text but still consume an entry, which keeps
						// the pairing with AddItems' list aligned.
						if (uriIndex < uris.Count)
						{
							if (UriBase.IsAliasUri(pi.Value)) pi.Value = uris[uriIndex];
							uriIndex++;
						}

						var uri = new ModelUri(pi.Value);
						// A row is created only when _Uris.Add reports the model URI as new, so a
						// repeated model URI adds no second row.
						if (uri.IsValid && _Uris.Add(uri.GetModelUri()))
						{
							var label = expand ? GetNewLabel("M", Strings.Trim(pi.Name)) : string.Empty;

							// Create New Record
							var record = rptItems.Records.Add();

							// Columns are 0 type icon, 1 check icon, 2 label, 3 model URI, 4
							// profiles, 5 versions, and 6 edit icon.
							record.AddItem(string.Empty).Icon = 1204;
							record.AddItem(string.Empty).Icon = 1702;
							record.AddItem(label).Editable = !AllowExpand;

							record.AddItem(uri.GetModelUri());

							SelectProfiles(record.AddItem(string.Empty), uri);
							SelectVersions(record.AddItem(string.Empty), uri);

							var type = GetBaseType(uri);
							record.AddItem(string.Empty).Icon = !AllowExpand && AllowConversions && uri.HasConversionParameters ? 1719 : -1;
							// The Tag carries the full URI, including any conversion, while column
							// 3 shows only the model URI.
							record.Tag = new PropertyItem(record[2].Value.ToString(), type, uri.GetUri());
							SetTypeIcon(record, type);

							if (AllowExpand)
							{
								PopulateChildren(record, uri);
								SetCheckIcon(record, 1703);
							}

							anyAdded = true;
						}

						// In flat mode the new record is already checked through icon 1702 in
						// column 1.
						if (!AllowExpand) continue;

						// Also runs for duplicates, so adding an existing model again re-checks
						// its matching rows.
						UpdateItem(pi, uri);
						SetCheckIcon(uri.GetUri(false), 1702);
						continue;
					}

					// Formula rows are added only when formulas are allowed; items matching
					// neither branch are ignored.
					if (AllowFormulas && pi.Type == BaseType.Formula && VersionBase.IsSourceFormula(pi.Value))
					{
						var label = GetNewLabel("F", Strings.Trim(pi.Name));

						var record = rptItems.Records.Add();

						var fml = pi.Value;
						var rt = fml.IndexOf("return", StringComparison.OrdinalIgnoreCase);

						record.AddItem(string.Empty).Icon = 905;
						record.AddItem(string.Empty).Icon = 1702;
						record.AddItem(label);
						record.AddItem(rt > 0 ? Strings.Replace(Strings.Trim(fml.Substring(rt)), "return ", string.Empty, 1, 1, true).Replace(";", string.Empty) : fml);
						record.AddItem(string.Empty).Editable = false;
						record.AddItem(string.Empty).Editable = false;
						record.AddItem(string.Empty).Icon = 1719;
						record[6].Tooltip = "Edit Formula";

						record.Tag = new PropertyItem(record[2].Value.ToString(), BaseType.Formula, fml);

						anyAdded = true;
					}
				}

				// When nothing is added, the grid is not repopulated and no events are raised.
				if (!anyAdded) return;

				UpdateCheckHeader();
				rptItems.Populate();
				Logger.StopTimer("DataSelectionView.PopulateItems", items.Count);
				// Runs the grid's selection handler as if the user had changed the selection,
				// before the items and selection events are raised.
				rptItems_SelectionChanged(rptItems, EventArgs.Empty);
				RaiseItemsChanged(this, EventArgs.Empty);
				RaiseSelectionChanged(this, EventArgs.Empty);
			}
		}
	}
}

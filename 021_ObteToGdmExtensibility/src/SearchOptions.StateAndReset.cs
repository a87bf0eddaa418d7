/*
 * Backs a search-options control: it checks property-grid edits per search kind, drives the
 * template browse combo, and routes toolbar and menu commands to the expression list. It also
 * resets the grid, column tree and query list, and collects the non-empty property items from
 * them. Grid edits accept a leading not-operator, which StripNotFilter removes before a code is
 * looked up in a type catalog. Stored query fragments are split by a regular expression loaded
 * from resources, with fixed defaults when parts are missing. The delegated members at the end
 * forward each interface property to the hosting application object or its API.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AxXtremePropertyGrid;
using Ixbetia;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using Ixbetia.WinAPI;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Core;
using Version = System.Version;

namespace ObteTo.Gdm.Extensibility
{
	public partial class SearchOptions : UserControl, IAppExt
	{
		#region Event Handlers
		/// <summary>
		/// Runs after each in-place grid edit and vetoes it by setting e.cancel. Only items whose
		/// Tag holds a PropertyItem are checked, and a value that is blank after trimming is always
		/// accepted.
		/// </summary>
		private void pgStandard_AfterEdit(object sender, _DPropertyGridEvents_AfterEditEvent e)
		{
			XtremePropertyGrid.PropertyGridItem item = e.item;
			PropertyItem prop = item.Tag as PropertyItem;
			if (prop == null)
				return;

			// The trimmed text is written back, so the grid stores the value without surrounding
			// spaces even when the edit is accepted.
			e.newValue = Strings.Trim(Convert.ToString(e.newValue));
			if (e.newValue == string.Empty)
				return;

			switch (prop.Type)
			{
				case BaseType.DateTime:
					// When the item's description differs from the type name, preset or relative
					// expressions are accepted as they are. Any other value must parse as a date,
					// or the edit is cancelled.
					if (item.Description != BaseType.DateTime.ToString() && (SeriesIndexer.IsPreset(e.newValue) || SeriesIndexer.IsRelative(e.newValue)))
						return;
					e.cancel = !Information.IsDate(e.newValue);
					return;

				case BaseType.Numeric:
					// Which code fields are checked depends on the active search kind, because the
					// same property name, such as TypeCode, maps to a different catalog in each
					// kind.
					switch (_Kind)
					{
						case SearchKind.Series:
						case SearchKind.ManagedFeatures:
						case SearchKind.ManagedProcesses:
							switch (prop.Name)
							{
								case "SupplierCode":
									// The not-prefix is removed before the lookup, so "!12" and
									// "<> 12" are both checked as id 12. The edit is cancelled
									// only when no entry with that id exists.
									e.cancel = Types.DataSuppliers.Find(StripNotFilter(e.newValue), FindByMethod.Id) == null;
									break;
								case "ContentCode":
									e.cancel = Types.DataSuppliers.FindContent(StripNotFilter(e.newValue), FindByMethod.Id) == null;
									break;
								case "DataPackageCode":
									e.cancel = Types.DataPackages.Find(StripNotFilter(e.newValue), FindByMethod.Id) == null;
									break;
								case "DatasetPackageCode":
									e.cancel = Types.DataPackages.FindDatasetPackage(StripNotFilter(e.newValue), FindByMethod.Id) == null;
									break;
								case "LinkTypeCode":
									e.cancel = Types.LinkTypes.Find(StripNotFilter(e.newValue), FindByMethod.Id) == null;
									break;
								case "Category":
									e.cancel = Types.Categories.Find(StripNotFilter(e.newValue), FindByMethod.Id) == null;
									break;
								case "TypeCode":
									e.cancel = Types.ModelTypes.Find(StripNotFilter(e.newValue), FindByMethod.Id) == null;
									break;
								case "ProfileTypeCode":
									e.cancel = Types.DataTypes.Find(StripNotFilter(e.newValue), FindByMethod.Id) == null;
									break;
								case "QuotingCalendarCode":
									e.cancel = Types.CalendarTypes.Find(StripNotFilter(e.newValue), FindByMethod.Id) == null;
									break;
								case "RolloverCalendarCode":
									e.cancel = Types.CalendarTypes.Find(StripNotFilter(e.newValue), FindByMethod.Id) == null;
									break;
								case "IdentityTypeCode":
									e.cancel = Types.IdentityTypes.Find(StripNotFilter(e.newValue), FindByMethod.Id) == null;
									break;
								default:
									e.cancel = e.cancel;
									break;
							}
							return;

						case SearchKind.AuditProcesses:
							switch (prop.Name)
							{
								case "TypeCode":
									e.cancel = Types.GroupTypes.Find(StripNotFilter(e.newValue), FindByMethod.Id) == null;
									break;
								case "IdentityTypeCode":
									e.cancel = Types.IdentityTypes.Find(StripNotFilter(e.newValue), FindByMethod.Id) == null;
									break;
								default:
									e.cancel = e.cancel;
									break;
							}
							return;

						case SearchKind.Services:
							switch (prop.Name)
							{
								case "ModelTypeCode":
									e.cancel = Types.ModelTypes.Find(StripNotFilter(e.newValue), FindByMethod.Id) == null;
									break;
								default:
									e.cancel = e.cancel;
									break;
							}
							return;

						case SearchKind.Devices:
							switch (prop.Name)
							{
								case "TypeCode":
									e.cancel = Types.EventStatusTypes.Find(StripNotFilter(e.newValue), FindByMethod.Id) == null;
									break;
								default:
									e.cancel = e.cancel;
									break;
							}
							return;

						// One numeric type stands for the integer and fractional ones: only
						// configuration searches require a numeric value; other kinds leave the
						// cancel flag as the grid set it.
						default:
							e.cancel = (_Kind == SearchKind.Configurations ? !Information.IsNumeric(e.newValue) : e.cancel);
							return;
					}

				default:
					return;
			}
		}

		private void cmbBrowse_SelectedIndexChanged(object sender, EventArgs e)
		{
			// _IsDlgShown makes this handler return at once for selection changes made while the
			// browse dialog is open or while the combo is being restored below.
			if (_IsDlgShown || cmbBrowse.SelectedItem == null)
				return;

			if (_Kind == SearchKind.Configurations)
			{
				int id;
				string code;

				if (_IsView)
				{
					id = cmbBrowse.GetSelData<int>(0);
					// Reset adds a "<Browse...>" item with data -3. Choosing it opens a picker
					// instead of selecting a template view.
					if (id == -3)
					{
						_IsDlgShown = true;
						if (Data.ShowSelectTemplateView() == DialogResult.OK && Data.SelTemplateView != null)
						{
							// A pick that is not yet listed is inserted one position before the
							// end, so the Browse item stays last.
							if (cmbBrowse.IndexOfData(Data.SelTemplateView.Id) == -1)
							{
								code = Data.SelTemplateView.Name;
								cmbBrowse.Items.Insert(cmbBrowse.Items.Count - 1, new ItemData(code, Data.SelTemplateView.Id, Data.SelTemplateView.Code));
							}
							_SelItemId = Data.SelTemplateView.Id;
							cmbBrowse.SelectByData(_SelItemId);
						}
						else
							cmbBrowse.SelectByData(_SelItemId);
						_IsDlgShown = false;
					}
					else
						_SelItemId = id;
					_IsView = true;
					ShowTemplateViewOptions();
				}
				else
				{
					id = cmbBrowse.GetSelData<int>(0);
					if (id == -3)
					{
						_IsDlgShown = true;
						if (Data.ShowSelectTemplate() == DialogResult.OK && Data.SelTemplate != null)
						{
							if (cmbBrowse.IndexOfData(Data.SelTemplate.Id) == -1)
							{
								code = Data.Templates.GetFullPath(Data.SelTemplate);
								// The full template path is shortened with a path ellipsis to fit
								// the combo width. The item's data still carries the template id
								// and code.
								cmbBrowse.Items.Insert(cmbBrowse.Items.Count - 1, new ItemData(WinGlobals.GetTextToFit(cmbBrowse, code, TextFormatFlags.PathEllipsis), Data.SelTemplate.Id, Data.SelTemplate.Code));
							}
							_SelItemId = Data.SelTemplate.Id;
							cmbBrowse.SelectByData(_SelItemId);
						}
						else
							cmbBrowse.SelectByData(_SelItemId);
						_IsDlgShown = false;
					}
					else
						_SelItemId = id;
					_IsView = false;
					ShowTemplatePropertyOptions();
				}
			}
		}

		private void tsbAppend_Click(object sender, EventArgs e)
		{
			if (tvColumns.SelectedNode == null)
				return;

			// A single handler serves the toolbar split buttons and the context menu. A split
			// button acts only when its main part was clicked, not its drop-down arrow. Replace
			// and Delete All reuse the append and remove paths with their flag set to true.
			if (sender.Equals(mnuAppend) || sender.Equals(mnuReplace) || (sender.Equals(tsbAppend) && !tsbAppend.DropDownButtonPressed))
				AppendExp(tvColumns.SelectedNode, tvColumns.SelectedNode.Tag as PropertyItem, sender.Equals(mnuReplace));
			else if (sender.Equals(mnuDelete) || sender.Equals(mnuDeleteAll) || (sender.Equals(tsbDelete) && !tsbDelete.DropDownButtonPressed))
				RemoveExp(tvColumns.SelectedNode, tvColumns.SelectedNode.Tag as PropertyItem, sender.Equals(mnuDeleteAll));
		}

		private void lvQuery_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Replace needs exactly one selected query row, while Delete and Delete All need at
			// least one.
			mnuReplace.Enabled = (lvQuery.SelectedItems.Count == 1);
			tsbDelete.Enabled = (lvQuery.SelectedItems.Count > 0);
			mnuDelete.Enabled = tsbDelete.Enabled;
			mnuDeleteAll.Enabled = tsbDelete.Enabled;
		}

		private void tvColumns_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			// Check-box changes made by the user are cancelled, and the click selects the node
			// instead. Changes made from code, such as ResetNodes clearing checks, come with
			// action Unknown and go through.
			if (e.Action != TreeViewAction.Unknown)
			{
				e.Cancel = true;
				if (tvColumns.SelectedNode == null || !tvColumns.SelectedNode.Equals(e.Node))
					tvColumns.SelectedNode = e.Node;
			}
		}

		private void cmbOperator_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The expression combo is enabled only for operator indices 0 through 6.
			cmbExpression.Enabled = (cmbOperator.SelectedIndex < 7);
		}
		#endregion

		[Browsable(false)]
		public IntPtr EditHandle { get { return new IntPtr(pgStandard.EditHwnd); } }

		[Browsable(false)]
		public SearchOption Options { get { return _Options; } set { _Options = value; } }

		/// <summary>
		/// A configuration search is valid only once a template or view with a positive id is
		/// chosen. Reset sets the id to -1, and the empty combo item carries 0.
		/// </summary>
		[Browsable(false)]
		public bool IsCriteriaValid { get { return _Kind == SearchKind.Configurations ? _SelItemId > 0 : true; } }

		[Browsable(false)]
		public bool Changed { get { return _Changed; } }

		[Browsable(false)]
		public bool Advanced { get { return _Advanced; } }

		[Browsable(false)]
		public SearchKind Kind { get { return _Kind; } }

		public void Commit()
		{
			if (pgStandard.CanFocus)
				pgStandard.Focus();
		}

		/// <summary>
		/// The command is acted on only while the grid's in-place edit window has focus, so edit
		/// commands never reach other windows.
		/// </summary>
		public void ProcessEditCmd(long cmdId)
		{
			if (!pgStandard.EditHwnd.Equals(WinDeclarations.GetFocus()))
				return;

			IntPtr hEdit = new IntPtr(pgStandard.EditHwnd);
			switch (cmdId)
			{
				case 753:	// Cut
					WinDeclarations.SendMessageByVal(hEdit, WindowsMessageConst.WM_CUT, 0, 0);
					break;

				case 754:	// Copy
					WinDeclarations.SendMessageByVal(hEdit, WindowsMessageConst.WM_COPY, 0, 0);
					break;

				case 755:	// Paste
					WinDeclarations.SendMessageByVal(hEdit, WindowsMessageConst.WM_PASTE, 0, 0);
					break;

				case 751:	// Undo
					// Undo is sent only when the edit control reports that it can undo. Redo below
					// follows the same check-then-send pattern.
					if (Convert.ToBoolean(WinDeclarations.SendMessageByVal(hEdit, (int)(EditMessages.EM_CANUNDO), 0, 0)))
						WinDeclarations.SendMessageByVal(hEdit, WindowsMessageConst.WM_UNDO, 0, 0);
					break;

				case 752:	// Redo
					if (Convert.ToBoolean(WinDeclarations.SendMessageByVal(hEdit, WindowsMessageConst.WM_USER + 85, 0, 0)))	// EM_CANREDO
						WinDeclarations.SendMessageByVal(hEdit, WindowsMessageConst.WM_USER + 84, 0, 0);					// EM_REDO
					break;
			}
		}

		/// <summary>
		/// Switches back to the standard panel and moves focus to the grid before clearing it.
		/// Reset then empties the combos and lists, and finally all grid categories are removed.
		/// </summary>
		public void ResetAll()
		{
			pnlAdvanced.Visible = false;
			pnlStandard.Visible = true;
			Commit();
			Reset();

			pgStandard.Tag = 0;
			pgStandard.Categories.Clear();
		}

		public void Reset()
		{
			cmbBrowse.Items.Clear();
			// The combo always starts with an empty entry (data 0) and the Browse entry (data -3)
			// last, which the insert position in cmbBrowse_SelectedIndexChanged relies on.
			cmbBrowse.Items.AddRange(new object[] { new ItemData(string.Empty, 0), new ItemData("<Browse...>", -3) });
			lvQuery.Items.Clear();
			cmbExpression.Items.Clear();
			cmbExpression.Text = string.Empty;
			cmbExpression.Tag = 0;
			tsbAppend.Enabled = false;
			tsbDelete.Enabled = false;
			mnuAppend.Enabled = false;
			mnuReplace.Enabled = false;
			cmbBrowse.SelectedIndex = 0;
			cmbCondition.SelectedIndex = 0;
			cmbOperator.SelectedIndex = 0;

			// -1 marks "no selection", which IsCriteriaValid rejects for configuration searches.
			_SelItemId = -1;
			cmbBrowse.Tag = -1;
		}

		/// <summary>
		/// Clears values in place but keeps the grid categories and tree nodes, unlike ResetAll,
		/// which removes the categories.
		/// </summary>
		public void ResetSelection()
		{
			Commit();

			if (pgStandard.Categories.Count > 0)
			{
				foreach (XtremePropertyGrid.PropertyGridItem category in pgStandard.Categories)
					ResetProps(category.Childs);
				// After clearing, the category at index 1 is selected and scrolled into view.
				XtremePropertyGrid.PropertyGridItem miscItem = pgStandard.Categories[1];
				miscItem.Selected = true;
				miscItem.EnsureVisible();
			}

			if (tvColumns.Nodes.Count == 0)
				return;
			ResetNodes(tvColumns.Nodes);
			tvColumns.SelectedNode = tvColumns.Nodes[0];
			tvColumns.Nodes[0].EnsureVisible();
		}

		public void ResetOptions()
		{
			_Kind = SearchKind.Series;
			_Origin = OriginKind.Data;
			_IsView = false;
			_Advanced = false;
			_Changed = false;

			_SelItemId = -1;
		}

		/// <summary>
		/// Clears each PropertyItem value and check mark depth-first, and expands every node that
		/// has children.
		/// </summary>
		private void ResetNodes(TreeNodeCollection nodes)
		{
			PropertyItem prop;

			foreach (TreeNode node in nodes)
			{
				prop = node.Tag as PropertyItem;
				if (prop != null)
					prop.Value = string.Empty;

				node.Checked = false;

				if (node.Nodes.Count > 0)
				{
					ResetNodes(node.Nodes);
					node.Expand();
				}
			}
		}

		private void ResetProps(XtremePropertyGrid.PropertyGridItems items)
		{
			PropertyItem prop;

			foreach (XtremePropertyGrid.PropertyGridItem item in items)
			{
				prop = item.Tag as PropertyItem;
				if (prop != null)
					prop.Value = string.Empty;

				// The grid item returns to its default value, while its PropertyItem value is set
				// to the empty string.
				item.Value = item.DefaultValue;
				if (item.Childs.Count != 0)
				{
					ResetProps(item.Childs);
					if (item.Expandable && item.Childs.Count > 0)
						item.Expanded = true;
				}
			}
		}

		/// <summary>
		/// Walks the column tree depth-first, parents before children, and returns clones of the
		/// items with a value. Later edits to the tree do not change the returned list.
		/// </summary>
		private PropertyItems GetSelNodes()
		{
			PropertyItems items = new PropertyItems();

			foreach (TreeNode node in tvColumns.Nodes)
			{
				PropertyItem prop = node.Tag as PropertyItem;
				if (prop != null && !prop.IsEmpty())
					items.Add(prop.Clone());

				if (node.Nodes.Count > 0)
					GetSelNodes(node.Nodes, items);
			}

			return items;
		}

		private void GetSelNodes(TreeNodeCollection nodes, PropertyItems items)
		{
			foreach (TreeNode node in nodes)
			{
				PropertyItem prop = node.Tag as PropertyItem;
				if (prop != null && !prop.IsEmpty())
					items.Add(prop.Clone());

				if (node.Nodes.Count > 0)
					GetSelNodes(node.Nodes, items);
			}
		}

		/// <summary>
		/// Does the same as GetSelNodes for the property grid, starting at the category items
		/// themselves.
		/// </summary>
		private PropertyItems GetSelProps()
		{
			PropertyItems items = new PropertyItems();

			foreach (XtremePropertyGrid.PropertyGridItem category in pgStandard.Categories)
			{
				PropertyItem prop = category.Tag as PropertyItem;
				if (prop != null && !prop.IsEmpty())
					items.Add(prop.Clone());

				if (category.Childs.Count > 0)
					GetSelProps(category.Childs, items);
			}

			return items;
		}

		private void GetSelProps(XtremePropertyGrid.PropertyGridItems props, PropertyItems items)
		{
			foreach (XtremePropertyGrid.PropertyGridItem item in props)
			{
				PropertyItem prop = item.Tag as PropertyItem;
				if (prop != null && !prop.IsEmpty())
					items.Add(prop.Clone());

				if (item.Childs.Count > 0)
					GetSelProps(item.Childs, items);
			}
		}

		/// <summary>
		/// Flattens the grid into one list in pre-order: each category, then its descendants.
		/// Initial capacity 30 only presizes the list, and the result is returned as an array.
		/// </summary>
		private IEnumerable<XtremePropertyGrid.PropertyGridItem> GetPropItems()
		{
			List<XtremePropertyGrid.PropertyGridItem> items = new List<XtremePropertyGrid.PropertyGridItem>(30);

			foreach (XtremePropertyGrid.PropertyGridItem category in pgStandard.Categories)
			{
				items.Add(category);
				if (category.Childs.Count > 0)
					GetPropItems(category.Childs, items);
			}

			return items.ToArray();
		}

		private void GetPropItems(XtremePropertyGrid.PropertyGridItems props, List<XtremePropertyGrid.PropertyGridItem> items)
		{
			foreach (XtremePropertyGrid.PropertyGridItem item in props)
			{
				items.Add(item);
				if (item.Childs.Count > 0)
					GetPropItems(item.Childs, items);
			}
		}

		private static Regex FragmentParser
		{
			get
			{
				// The pattern comes from the SEARCH_FRAGMENT resource string. It is compiled on
				// first use and cached in the static field, and matching ignores case and spans
				// line breaks.
				return _FragmentParser ?? (_FragmentParser = new Regex(ResModule.LoadResString("SEARCH_FRAGMENT"), RegexOptions.IgnoreCase | RegexOptions.Singleline));
			}
		}

		private static bool ParseFragment(string value, out string exp)
		{
			string log, opt;
			return ParseFragment(value, out log, out opt, out exp);
		}

		/// <summary>
		/// Reads the named groups log, opt and exp from a match. Defaults are filled in whether or
		/// not it matched: for a null value the outputs are "AND", "=" and an empty exp, and the
		/// result is false. The return value only reports whether the pattern matched.
		/// </summary>
		private static bool ParseFragment(string value, out string log, out string opt, out string exp)
		{
			log = null;
			opt = null;
			exp = null;
			bool success = false;

			if (!string.IsNullOrEmpty(value))
			{
				Match match = FragmentParser.Match(value);
				if (match.Success)
				{
					log = match.Groups["log"].Value;
					opt = match.Groups["opt"].Value;
					exp = match.Groups["exp"].Value;
					success = true;
				}
			}

			if (string.IsNullOrEmpty(exp))
				exp = string.Empty;
			if (string.IsNullOrEmpty(log))
				log = "AND";
			if (string.IsNullOrEmpty(opt))
				opt = "=";

			return success;
		}

		private static bool HasNotFilter(string text)
		{
			// Strings.Mid is one-based, so this tests the first one or two characters for "<>",
			// "!=" or "!".
			return Strings.Mid(text, 1, 2) == "<>" || Strings.Mid(text, 1, 2) == "!=" || Strings.Mid(text, 1, 1) == "!";
		}

		private static string StripNotFilter(string text)
		{
			if (HasNotFilter(text) == false)
				return text;

			// The two-character forms are tested first, so "!=7" gives "7" rather than "=7". "!5"
			// gives "5", text without a prefix comes back unchanged, and stripped text is trimmed.
			if (Strings.Mid(text, 1, 2) == "<>" || Strings.Mid(text, 1, 2) == "!=")
				return Strings.Trim(Strings.Mid(text, 3));
			else
				return Strings.Trim(Strings.Mid(text, 1, 1) == "!" ? Strings.Mid(text, 2) : text);
		}

        #region Delegated Implementation
        /// <summary>
        /// Each interface member delegates to a protected property that reads from _IdeApp, or from
        /// its API for server, license, feature and policy data.
        /// </summary>
        ServerUri IGdmBaseAPI.ServerUri { get { return ServerUri; } }
        protected ServerUri ServerUri { get { return _IdeApp.ServerUri; } }

        Version IGdmBaseAPI.VersionInfo { get { return VersionInfo; } }
        protected Version VersionInfo { get { return _IdeApp.VersionInfo; } }

        GdmActions IGdmAPI.API { get { return API; } }
        GdmBaseActions IGdmBaseAPI.API { get { return API; } }
        protected GdmActions API { get { return _IdeApp.API; } }

        ToolsManager IAppExt.Tools { get { return Tools; } }
        protected ToolsManager Tools { get { return _IdeApp.Tools; } }

        TransformManager IAppExt.Transforms { get { return Transforms; } }
        protected TransformManager Transforms { get { return _IdeApp.Transforms; } }

        SecurityManager IAppExt.Security { get { return Security; } }
        protected SecurityManager Security { get { return _IdeApp.Security; } }

        ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo { get { return ServerInfo; } }
        protected ReadOnlyPropertyItems ServerInfo { get { return API.ServerInfo; } }

        LicenseControl IGdmBaseAPI.LicenseControl { get { return LicenseControl; } }
        protected LicenseControl LicenseControl { get { return API.LicenseControl; } }

        FeatureControl IGdmBaseAPI.FeatureControl { get { return FeatureControl; } }
        protected FeatureControl FeatureControl { get { return API.FeatureControl; } }

        PolicyControl IGdmBaseAPI.PolicyControl { get { return PolicyControl; } }
        protected PolicyControl PolicyControl { get { return API.PolicyControl; } }

        bool IAppExt.Connected { get { return Connected; } }
        /// <summary>
        /// Connected reports the control's own initialized flag rather than asking the host.
        /// </summary>
        protected bool Connected { get { return _Initialized; } }

        IManagedDataActions IAppExt.ManagedAPI { get { return ManagedAPI; } }
        protected IManagedDataActions ManagedAPI { get { return _IdeApp.ManagedAPI; } }

        DataManager IAppExt.Data { get { return Data; } }
        protected DataManager Data { get { return _IdeApp.Data; } }
        #endregion
    }
}

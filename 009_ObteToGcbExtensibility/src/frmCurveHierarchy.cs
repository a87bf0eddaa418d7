/*
 * Shows, in a report control, the tree of curve definitions taken from an XML curve tree, centred
 * either on one product or on one curve. LoadCurveHierarchy picks the start nodes and climbs each
 * one to its topmost curve ancestor. AddCurves then walks back down recursively, adding a row for
 * each known curve, and AddProducts adds a child row for each forward-contract input. Rows that
 * match the focus are collected so their branches can be expanded. Load builds the bars, filter
 * box, popup and columns, and Shown does the first load. The context menu reuses CmdBar1_Execute,
 * and the handlers depend on Load having set _CmdFilterExp and _CmdPopup.
 */
using System.Windows.Forms;

using AxXtremeCommandBars;
using AxXtremeReportControl;

using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Settings;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;

using XtremeCommandBars;
using XtremeReportControl;

namespace ObteTo.Gcb.Extensibility
{
	internal partial class frmCurveHierarchy : Form
	{
		/// <summary>
		/// Command ids shared by actions, bar and ribbon controls, shortcuts and the popup menu.
		/// CmdBar1_Execute and the popup switch match on these same values, so an id must be
		/// changed everywhere at once.
		/// </summary>
		private static class Menus
		{
			public const int Copy = 754;
			public const int Paste = 755;
			public const int SelectAll = 760;
			public const int Refresh = 804;
			public const int Filter = 961;
			public const int CollapseAll = 1770;
			public const int ExpandAll = 1772;
			public const int ClearFilterText = 1782;
		}

		/// <summary>
		/// Notification codes compared with e.code in CmdBar1_ControlNotify. EditChangeCode is also
		/// used to build the follow-up event after the clear button is clicked.
		/// </summary>
		private const int EditChangeCode = 768;
		private const int BuddyButtonClickCode = 4106;

		private readonly GcbManager _Manager;
		/// <summary>
		/// Keyed by the value UriBase.GetUri returns for a node's uri attribute. A node whose key
		/// is not found is skipped together with its whole subtree.
		/// </summary>
		private readonly Dictionary<string, CurveDefinitionInfo> _Infos;
		/// <summary>
		/// Used when _Product is null: it chooses the start nodes and prunes branches, so in that
		/// mode it must not be null. In product mode it may be null, since every use of it there is
		/// guarded or short-circuited.
		/// </summary>
		private readonly CurveDefinitionInfo _Curve;
		private readonly ProductInfo _Product;
		private readonly XmlNode _CurveTree;
		CommandBarEdit _CmdFilterExp;
		CommandBar _CmdPopup;

		/// <summary>
		/// Only stores the inputs; the tree is first built in the Shown handler.
		/// </summary>
		public frmCurveHierarchy(GcbManager manager, Dictionary<string, CurveDefinitionInfo> infos, XmlNode curveTree, CurveDefinitionInfo curve, ProductInfo product)
		{
			InitializeComponent();
			_Manager = manager;
			_Infos = infos;
			_Curve = curve;
			_Product = product;
			_CurveTree = curveTree;
		}

		//--------------------------------------------------------------------------------

		private void LoadCurveHierarchy()
		{
			using (new WaitCursor())
			{
				// Clearing first makes Refresh rebuild the tree rather than append a second copy
				// of it.
				rptCurves.Records.DeleteAll();
				var change = new List<ReportRecord>();

				// In product mode it starts from every product element whose code matches;
				// otherwise it starts from every curve element whose uri matches.
				foreach (XmlNode xn in _Product != null ? _CurveTree.SelectNodes("descendant::product[@code ='" + _Product.Code + "']") : _CurveTree.SelectNodes("descendant::curve[@uri ='" + _Curve.Uri + "']"))
				{
					var node = xn;
					// Climbs while the parent is a curve element. For a chain curve A > curve B >
					// product P, starting at P it moves to B and then to A, so the tree is shown
					// from its root.
					while (node.ParentNode != null && node.ParentNode.Name.Equals("curve"))
					{
						node = node.ParentNode;
					}
					AddCurves(new XmlNode[] { node }, rptCurves.Records, change);
				}

				// Runs after every row exists. A focus row with a parent has all its ancestors
				// expanded so it is visible. A root-level focus row is expanded only if it has
				// children.
				foreach (ReportRecord context in change)
				{
					if (context.ParentRecord != null)
					{
						for (ReportRecord parent = context.ParentRecord; parent != null; parent = parent.ParentRecord)
						{
							parent.Expanded = true;
						}
					}
					else if (context.Childs.Count > 0)
					{
						context.Expanded = true;
					}
				}

				// The rows and expansion set above appear only once Populate is called.
				rptCurves.Populate();
			}
		}

		private void AddCurves(IEnumerable<XmlNode> nodes, ReportRecords parent, List<ReportRecord> contexts)
		{
			// Keeps only curve elements. In curve mode it also keeps only nodes that are ancestors
			// of the focus curve or contain it, so sibling branches that do not lead to it are
			// dropped. In product mode every curve child is kept.
			foreach (XmlNode xn in nodes.Where(xn => xn.Name.Equals("curve")).Where(xn => _Product != null || xn.SelectSingleNode("ancestor::curve[@uri ='" + _Curve.Uri + "']") != null || xn.SelectSingleNode("descendant-or-self::curve[@uri ='" + _Curve.Uri + "']") != null))
			{
				CurveDefinitionInfo info;
				if (_Infos.TryGetValue(UriBase.GetUri(xn.GetAttributeValue("uri")), out info))
				{
					// Items are added in column order 0 to 13, matching the columns defined in
					// Load. Index 2 is the Name tree column, and the empty items fill Profile and
					// Supplier.
					ReportRecord record = parent.Add();
					record.AddItem(string.Empty).Icon = 112003;
					// Shows the state of BestVersion when one exists, otherwise that of Version.
					ResModule.SetVersionState(record.AddItem(string.Empty), (info.BestVersion ?? info.Version).VersionState);
					record.AddItem(Strings.Trim(info.Name));
					record.AddItem(Strings.Trim(info.Category));
					record.AddItem(Strings.Trim(xn.GetAttributeValue("role")));
					record.AddItem(string.Empty);
					record.AddItem(_Manager.GetBuildType(info));
					record.AddItem(info.RunType.ToString());
					record.AddItem(string.Empty);
					record.AddItem(Strings.Trim(info.Commodity));
					record.AddItem(Strings.Trim(info.Product));
					record.AddItem(Strings.Trim(info.MarketBasis));
					record.AddItem(Strings.Trim(info.Description));
					record.AddItem(Strings.Trim(info.Uri));
					// Tag keeps the definition object behind the row.
					record.Tag = info;

					// Product rows are added before child curves, so under a curve its products
					// come first.
					AddProducts(info, record, contexts);
					// Uri match ignores case. The matching row is shown in bold and recorded so
					// LoadCurveHierarchy expands its path.
					if (_Curve != null && string.Compare(info.Uri, _Curve.Uri, StringComparison.OrdinalIgnoreCase) == 0)
					{
						record.SetBold(true);
						contexts.Add(record);
					}

					// A cyclic node has its name cell marked and is recorded for expansion. Then
					// continue stops the recursion, so the cyclic subtree is never walked.
					if (xn.GetAttributeValueAsBoolean("cyclic"))
					{
						record[2].Icon = 1762;
						record[2].Value = info.Name + " (Cyclic Error)";
						contexts.Add(record);
						continue;
					}

					// Recurses into every child node. Non-curve children are dropped by the filter
					// at the top of AddCurves.
					AddCurves(xn.ChildNodes.Cast<XmlNode>(), record.Childs, contexts);
				}
			}
		}

		private void AddProducts(CurveDefinitionInfo info, ReportRecord parent, List<ReportRecord> contexts)
		{
			// Only ForwardContract inputs become rows; any other input type is ignored.
			foreach (CurveInput input in info.Inputs.Where(input => input.Type == CurveInputType.ForwardContract))
			{
				ProductInfo product = input.GetProduct<ProductInfo>();
				ReportRecord record = parent.Childs.Add();

				// Same 14-item layout as curve rows. The product name goes in the tree column;
				// Version Status, Build Type, Run Type and Description stay empty.
				record.AddItem(string.Empty).Icon = 1124;
				record.AddItem(string.Empty);
				record.AddItem(Strings.Trim(input.Product)).Icon = 1730;
				record.AddItem(Strings.Trim(input.Source));
				record.AddItem(Strings.Trim(input.Role));
				record.AddItem(Strings.Trim(input.Profile));
				record.AddItem(string.Empty);
				record.AddItem(string.Empty);
				record.AddItem(Strings.Trim(product.Supplier));
				record.AddItem(Strings.Trim(product.Commodity));
				record.AddItem(Strings.Trim(product.Product));
				record.AddItem(Strings.Trim(product.MarketBasis));
				record.AddItem(string.Empty);
				record.AddItem(product.Uri);

				// Codes are compared without regard to case. Outside product mode no row can
				// match, so every product row is shown greyed.
				if (_Product != null && string.Compare(_Product.Code, product.Code, StringComparison.OrdinalIgnoreCase) == 0)
				{
					record.SetBold(true);
					contexts.Add(record);
				}
				else
				{
					record.SetGrayed(true);
				}

				record.Tag = product;
			}
		}

		//--------------------------------------------------------------------------------

		private void CmdBar1_Execute(object sender, _DCommandBarsEvents_ExecuteEvent e)
		{
			// Dispatches by control id. It is also called directly by the popup menu with a built
			// event. The Filter id is not handled here but in CmdBar1_ControlNotify.
			switch (e.control.Id)
			{
				case Menus.Copy:
					{
						ClipboardManager.SetUris(rptCurves.GetSelUris());    // Copy to external clipboard
						rptCurves.CopySelUris();                             // Copy to internal clipboard
                        break;
					}
				case Menus.Paste:
					rptCurves.SelectUris();
					break;
				case Menus.SelectAll:
					rptCurves.ExecSelCmd(ListSelectMethod.SelectAll);
					break;
				case Menus.ExpandAll:
					rptCurves.ExpandAll(true);
					break;
				case Menus.CollapseAll:
					rptCurves.CollapseAll();
					break;
				case Menus.Refresh:
					// Rebuilds the whole tree, so expansion is reset to the focus paths only.
					LoadCurveHierarchy();
					break;
			}
		}

		private void CmdBar1_UpdateEvent(object sender, _DCommandBarsEvents_UpdateEvent e)
		{
			// Copy is enabled only while at least one row is selected; every other control keeps
			// its current Enabled value.
			e.control.Enabled = e.control.Id == Menus.Copy ? rptCurves.GetSelRowsSize() > 0 : e.control.Enabled;
		}

		private void CmdBar1_ControlNotify(object sender, _DCommandBarsEvents_ControlNotifyEvent e)
		{
			// The loop exists only for the clear button. That branch empties the text and replaces
			// e with an edit-change event. The next pass then applies the empty filter and breaks.
			// Any other code breaks at once.
			while (e.control.Id == Menus.Filter)
			{
				if (e.code == EditChangeCode)
				{
					// The clear button is shown only while the filter text is not empty.
					_CmdFilterExp.BuddyButtonId = !string.IsNullOrEmpty(_CmdFilterExp.Text) ? Menus.ClearFilterText : 0;
					rptCurves.FilterText = _CmdFilterExp.Text;
					rptCurves.Populate();
					break;
				}
				else if (e.code == BuddyButtonClickCode)
				{
					_CmdFilterExp.Text = string.Empty;
					_CmdFilterExp.BuddyButtonId = 0;

					e = new _DCommandBarsEvents_ControlNotifyEvent(e.control, EditChangeCode, null, null);
				}
				else
				{
					break;
				}
			}
		}

		//--------------------------------------------------------------------------------

		private void rptCurves_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
		{
			// Passes the key event together with the mouse-up handler to SimulateMenuEvent, so the
			// context menu logic lives only in rptCurves_MouseUpEvent.
			rptCurves.SimulateMenuEvent(e, rptCurves_MouseUpEvent);

			Keys keys = e.GetKeyCode();
			if (keys == Keys.Multiply)
			{
				rptCurves.ExpandSelected();
			}
		}

		private void rptCurves_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
		{
			// Only right-clicks open a menu.
			if (e.GetMouseButtons() != MouseButtons.Right)
			{
				return;
			}

			// A click in the report area opens the command popup; a click in the group box opens
			// the column chooser.
			ReportHitTestInfo hti = rptCurves.HitTest(e.x, e.y);
			if (hti.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea)
			{
				// Populate context menu
				_CmdPopup.Clear();
				// The popup is rebuilt on each right-click from the shared Menus ids.
				_CmdPopup.AddEx(XTPControlType.xtpControlButton, Menus.Copy);
				_CmdPopup.AddEx(XTPControlType.xtpControlButton, Menus.Paste);
				_CmdPopup.AddEx(XTPControlType.xtpControlButton, Menus.ExpandAll, CommandBarControlOption.BeginGroup);
				_CmdPopup.AddEx(XTPControlType.xtpControlButton, Menus.CollapseAll);

				// Show popup menu
				int result = _CmdPopup.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD, Type.Missing, Type.Missing);
				// With TPM_RETURNCMD, ShowPopup returns the chosen id instead of firing Execute; 0
				// means the menu was dismissed.
				if (result == 0)
				{
					return;
				}

				// Expand and collapse from the popup act on the selected rows only, while the bar
				// buttons act on the whole tree. Any other id is looked up on CmdBar1 and run
				// through CmdBar1_Execute.
				switch (result)
				{
					case Menus.CollapseAll:
						rptCurves.CollapseSelected();
						break;
					case Menus.ExpandAll:
						rptCurves.ExpandSelected();
						break;
					default:
                        CommandBarControl cbc = CmdBar1.FindControl(XTPControlType.xtpControlButton, result, System.Reflection.Missing.Value, true);
						// If no bar control has that id, the choice is ignored.
						if (cbc != null)
						{
                            CmdBar1_Execute(CmdBar1, new _DCommandBarsEvents_ExecuteEvent(cbc));
						}
						break;
				}

				// Make sure popup menu is clear
				_CmdPopup.Clear();
			}
			else if (hti.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestGroupBox)
			{
				((CommonDialogs)_Manager.Dialogs).ShowSelectColumns(this.rptCurves, ColumnMenuOption.ItemBase);
			}
		}

		/// <summary>
		/// Wired to rptCurves.KeyDownEvent in InitializeComponent; the key data goes to SelectRow.
		/// </summary>
		private void rptProducts_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
		{
			this.rptCurves.SelectRow(e.GetKeyData());
		}

		private void rptCurves_DrawItem(object sender, _DReportControlEvents_DrawItemEvent e)
		{
			// Runs for each drawn item because Load turns on item custom draw.
			rptCurves.HighlightFilter(e);
		}

		//--------------------------------------------------------------------------------

		private void frmCurveHierarchy_Shown(object sender, EventArgs e)
		{
			// Processes pending messages so the form finishes painting before the load blocks the
			// UI thread.
			Application.DoEvents();
			LoadCurveHierarchy();
		}

		private void frmCurveHierarchy_Load(object sender, EventArgs e)
		{
			SuspendLayout();
			SettingsManager.RestoreState(this, 55, 65);
			SettingsManager.ApplyTheme(this);
			Icon = global::ObteTo.Gdm.Resources.GlobalResources.LoadGlbResIcon(1902);

			// Create command bar
			CmdBar1.Icons = global::ObteTo.Gdm.Resources.ResourceManager.MenuIcons;
			// Every id later put on a bar, the ribbon, a shortcut or the popup is registered here
			// as an action first.
			this.CmdBar1.EnableActions();
			this.CmdBar1.AddAction(Menus.ExpandAll, "Expand All", string.Empty, ResModule.LoadResMenuString(Menus.ExpandAll));
			this.CmdBar1.AddAction(Menus.CollapseAll, "Collapse All", string.Empty, ResModule.LoadResMenuString(Menus.CollapseAll));
			this.CmdBar1.AddAction(Menus.Copy, "&Copy", string.Empty, ResModule.LoadResMenuString(Menus.Copy));
			this.CmdBar1.AddAction(Menus.Paste, "&Paste", string.Empty, ResModule.LoadResMenuString(Menus.Paste));
			this.CmdBar1.AddAction(Menus.SelectAll, "Select &All", string.Empty, ResModule.LoadResMenuString(Menus.SelectAll));
			this.CmdBar1.AddAction(Menus.Refresh, "Refresh", string.Empty, ResModule.LoadResMenuString(Menus.Refresh));
			this.CmdBar1.AddAction(Menus.Filter, "Filter", "Results Filter", ResModule.LoadResMenuString(Menus.Filter));
			// Both branches must set _CmdFilterExp, because the lines after the branch use it.
			if (GlobalSettings.RibbonUI)
			{
				RibbonBar ribbonBar = this.CmdBar1.AddRibbonBar("Ribbon");

				// Apply theme after the ribbon bar has been created
				SettingsManager.ApplyTheme(this.CmdBar1);

				// The Home tab holds a View group with the tree and clipboard buttons and a
				// Results group with the filter box.
				RibbonTab tab = ribbonBar.AddTab(309, "&Home");
				RibbonGroup group = tab.AddGroup("View", Menus.Refresh, RibbonGroupOption.BreakAfter);
				group.AddEx(XTPControlType.xtpControlButton, Menus.Copy, CommandBarControlOption.Icon);
				group.AddEx(XTPControlType.xtpControlButton, Menus.Paste, CommandBarControlOption.Icon);
				group.AddEx(XTPControlType.xtpControlButton, Menus.ExpandAll);
				group.AddEx(XTPControlType.xtpControlButton, Menus.CollapseAll);
				group.AddEx(XTPControlType.xtpControlButton, Menus.Refresh, CommandBarControlOption.BeginGroup);
				group = tab.AddGroup("Results", 313, RibbonGroupOption.Managed);
				this._CmdFilterExp = group.AddEx(XTPControlType.xtpControlEdit, Menus.Filter, CommandBarControlOption.BeginGroup).AsType<CommandBarEdit>();
			}
			else
			{
				// Without the ribbon, one standard bar holds the same buttons and the filter box.
				CommandBar standardBar = CmdBar1.Add("Standard", CommandBarOption.HideFloating);
				standardBar.AddEx(XTPControlType.xtpControlButton, Menus.Copy, CommandBarControlOption.Icon);
				standardBar.AddEx(XTPControlType.xtpControlButton, Menus.Paste, CommandBarControlOption.Icon);
				standardBar.AddEx(XTPControlType.xtpControlButton, Menus.ExpandAll, CommandBarControlOption.Caption | CommandBarControlOption.Managed);
				standardBar.AddEx(XTPControlType.xtpControlButton, Menus.CollapseAll, CommandBarControlOption.Caption | CommandBarControlOption.Managed);
				standardBar.AddEx(XTPControlType.xtpControlButton, Menus.Refresh, CommandBarControlOption.Caption | CommandBarControlOption.Managed | CommandBarControlOption.BeginGroup);
				this._CmdFilterExp = standardBar.AddEx(XTPControlType.xtpControlEdit, Menus.Filter, CommandBarControlOption.Managed | CommandBarControlOption.BeginGroup).AsType<CommandBarEdit>();
			}
			// Shortcuts send their ids to CmdBar1_Execute, the same as the buttons.
			this.CmdBar1.AddShortcut(Keys.Control, Keys.C, Menus.Copy);
			this.CmdBar1.AddShortcut(Keys.Control, Keys.V, Menus.Paste);
			this.CmdBar1.AddShortcut(Keys.Control, Keys.A, Menus.SelectAll);
			this.CmdBar1.AddShortcut(Keys.F5, Menus.Refresh);

			this._CmdFilterExp.EditIconId = 1780;
			this._CmdFilterExp.EditHint = "Type expression to filter results";
			this._CmdFilterExp.TooltipText = "Filter";
			this._CmdFilterExp.Width = 300;

			this.CmdBar1.StatusBar.AddPane(0, StatusPaneOption.Visible);
			this.CmdBar1.StatusBar.AddPane(1, 300, StatusPaneOption.Spring | StatusPaneOption.NoBorders);
			this.CmdBar1.StatusBar.AddPane(2, 100, StatusPaneOption.Border | StatusPaneOption.NoIcons);
			this.CmdBar1.StatusBar.Visible = true;

			// Created once and reused; the mouse-up handler clears and refills it on each use.
			this._CmdPopup = CmdBar1.Add("Shortcut", XTPBarPosition.xtpBarPopup);

			// Create report headers
			rptCurves.Icons = global::ObteTo.Gdm.Resources.ResourceManager.ReportIcons;
			// Column indexes must match the order of AddItem calls in AddCurves and AddProducts.
			// Column 2 is the tree column, which is indented by TreeIndent per level.
			rptCurves.PaintManager.TreeIndent = 10;
			rptCurves.SetCustomDraw(XTPReportCustomDraw.xtpCustomDrawItem);
			rptCurves.Columns.Add(0, "Icon", 1700, "Icon", ReportColumnOption.FixedSize);
			rptCurves.Columns.Add(1, "Version Status", 1781, string.Empty, ReportColumnOption.FixedSize | ReportColumnOption.DrawHighlight);
			rptCurves.Columns.Add(2, "Name", 150, ReportColumnOption.FixedSize | ReportColumnOption.TreeColumn | ReportColumnOption.Bold | ReportColumnOption.Selectable);
			rptCurves.Columns.Add(3, "Category", 100, ReportColumnOption.FixedSize | ReportColumnOption.Filterable | ReportColumnOption.Selectable | ReportColumnOption.Groupable);
			rptCurves.Columns.Add(4, "Role", 75, ReportColumnOption.FixedSize | ReportColumnOption.Filterable | ReportColumnOption.Selectable);
			rptCurves.Columns.Add(5, "Profile", 75, ReportColumnOption.FixedSize | ReportColumnOption.Filterable | ReportColumnOption.Selectable);
			rptCurves.Columns.Add(6, "Build Type", 100, ReportColumnOption.FixedSize | ReportColumnOption.Filterable | ReportColumnOption.Selectable | ReportColumnOption.Groupable);
			rptCurves.Columns.Add(7, "Run Type", 75, ReportColumnOption.FixedSize | ReportColumnOption.Filterable | ReportColumnOption.Selectable | ReportColumnOption.Groupable);
			rptCurves.Columns.Add(8, "Supplier", 100, ReportColumnOption.Filterable | ReportColumnOption.Selectable | ReportColumnOption.Groupable);
			rptCurves.Columns.Add(9, "Commodity", 100, ReportColumnOption.Filterable | ReportColumnOption.Selectable | ReportColumnOption.Groupable);
			rptCurves.Columns.Add(10, "Product", 100, ReportColumnOption.Filterable | ReportColumnOption.Selectable | ReportColumnOption.Groupable);
			rptCurves.Columns.Add(11, "Market Basis", 100, ReportColumnOption.Filterable | ReportColumnOption.Selectable | ReportColumnOption.Groupable);
			rptCurves.Columns.Add(12, "Description", 100, ReportColumnOption.FixedSize | ReportColumnOption.Filterable | ReportColumnOption.Selectable);
			rptCurves.Columns.Add(13, "Uri", 100, ReportColumnOption.Filterable | ReportColumnOption.Selectable);
			// Restored after all columns are defined, so saved column state has columns to apply
			// to.
			SettingsManager.RestoreState(rptCurves);

			// Unsubscribed in FormClosing. Otherwise the static SettingsManager event would keep a
			// reference to the closed form and keep calling it.
			SettingsManager.OnChange += SettingsManager_OnChange;

			ResumeLayout();
		}

		/// <summary>
		/// Reacts only to the visual theme key; other keys are ignored.
		/// </summary>
		private void SettingsManager_OnChange(object sender, SettingEventArgs e)
		{
			SuspendLayout();
			switch (e.Key)
			{
				case "Settings.VisualThemes":
					SettingsManager.ApplyTheme(this);
					break;
			}
			ResumeLayout();
		}

		private void CmdBar1_ResizeEvent(object sender, EventArgs e)
		{
			// Fits pnlBase, and with it the docked report, to the client rectangle the command
			// bars report.
			Rectangle r = this.CmdBar1.GetClientRect();
			this.pnlBase.SetBounds(r.X, r.Y, r.Width - r.X, r.Height - r.Y);
		}

		private void frmCurveHierarchy_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The form is hidden first so the user does not see the state being saved. The handler
			// is then unsubscribed, and report and window state are saved for RestoreState on the
			// next Load.
			Hide();

			SettingsManager.OnChange -= SettingsManager_OnChange;
			SettingsManager.SaveState(rptCurves);
			SettingsManager.SaveState(this);
		}

		private void frmCurveHierarchy_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Gives focus back to the owner form if there is one.
			this.Owner?.Activate();
		}
	}
}

/*
 * Sets up the report grid's columns for the current browser view mode, then refills the grid.
 * ShowColumns switches on _ViewMode. In each case it reads the number stored in the control's Tag
 * and compares it with a value for that mode. Only when they differ does it clear the grouping
 * order and columns, set the Tag to the new mode, add that mode's columns in index order and call
 * RestoreState. When the Tag already matches, the current columns stay, and some modes only hide
 * their Shield column again. Every path, including an unknown mode, ends with Populate on the
 * control and then RaiseOnPopulate.
 */
using System;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using XtremeReportControl;

namespace ObteTo.Gdm.Extensibility;

public partial class IdeBrowserExt : IdeBrowser, IAppExt, IApp, IGdmAPI, IGdmBaseAPI
{
	/// <summary>
	/// The control's Tag is the only state that tells this method which layout is already on the
	/// grid. Any code that clears the columns elsewhere but leaves the Tag alone will make a later
	/// call see a match and skip the rebuild, leaving the grid with no columns. Call this after
	/// _ViewMode changes or whenever the grid has to match it again.
	/// </summary>
	public void ShowColumns()
	{
		// ResetControl runs on every call, before the switch, whether or not the columns end up
		// rebuilt below.
		base.ResetControl();
		// Every case reads the Tag back through Conversion.Val and Convert.ToInt32. A Tag whose
		// text doesn't start with a number reads as 0, which matches none of the nonzero literals
		// compared below, so that control is rebuilt.
		switch (_ViewMode)
		{
		case IdeViewMode.Folders:
			// Folders skips its rebuild only if the stored Tag reads back as 1. The rebuild stores
			// IdeViewMode.Folders, so the skip on the next call depends on that member reading as
			// 1.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != 1)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = IdeViewMode.Folders;
				((IReportColumns)base.Columns).DeleteAll();
				// Icon is the only column in this layout added through the overload that takes an
				// extra empty-string argument. The other columns use the shorter overload with a
				// title, a width and options.
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Name", 100, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 2, "Description", 100, (ReportColumnOption)125);
				// RestoreState runs only after the full column set exists, so whatever it restores
				// has this mode's columns to act on. It isn't called when the layout is reused.
				RestoreState();
			}
			// Unlike the Models branch, Folders has no else branch, so reusing its layout changes
			// nothing about the columns.
			break;
		case IdeViewMode.Models:
		// Models and GroupModels share one layout. Both compare against 2 and both store
		// IdeViewMode.Models in the Tag. So going from one mode to the other keeps the grid as it
		// is, as long as Models reads back as 2.
		case IdeViewMode.GroupModels:
			// If the check matches, the else branch runs on every reuse and hides the column that
			// Find(1) returns. In this layout that is Shield, added at index 1. After a fresh
			// rebuild the else branch doesn't run, so Shield's visibility then comes from its Add
			// options and from RestoreState.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != 2)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = IdeViewMode.Models;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				// Shield, Importance and Status use the same longer overload as Icon. They sit at
				// indexes 1 to 3, ahead of the data columns.
				GdmExtensions.Add(base.Columns, 1, "Shield", 1620, string.Empty, (ReportColumnOption)12);
				GdmExtensions.Add(base.Columns, 2, "Importance", 1808, string.Empty, (ReportColumnOption)42);
				GdmExtensions.Add(base.Columns, 3, "Status", 1781, string.Empty, (ReportColumnOption)42);
				// Id goes in at index 4 here, while most of the simpler layouts below put it at
				// index 1. Code that looks up a column by index has to follow this per-mode order.
				GdmExtensions.Add(base.Columns, 4, "Id", 30, (ReportColumnOption)8253);
				GdmExtensions.Add(base.Columns, 5, "Name", 100, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 6, "Type", 100, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 7, "Category", 85, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 8, "Code", 75, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 9, "Uri", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 10, "Description", 100, (ReportColumnOption)125);
				GdmExtensions.Add(base.Columns, 11, "Template", 100, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 12, "Dataset Package", 100, (ReportColumnOption)63);
				// At this point the layout holds thirteen columns, indexes 0 through 12.
				RestoreState();
			}
			else
			{
				((IReportColumn)((IReportColumns)base.Columns).Find(1)).Visible = false;
			}
			break;
		// FormulaModels builds the same thirteen columns as Models and adds one more, Formula. It
		// compares against its own literal 524290 and stores its own mode, so moving between
		// Models and FormulaModels always rebuilds.
		case IdeViewMode.FormulaModels:
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != 524290)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = IdeViewMode.FormulaModels;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Shield", 1620, string.Empty, (ReportColumnOption)12);
				GdmExtensions.Add(base.Columns, 2, "Importance", 1808, string.Empty, (ReportColumnOption)42);
				GdmExtensions.Add(base.Columns, 3, "Status", 1781, string.Empty, (ReportColumnOption)42);
				GdmExtensions.Add(base.Columns, 4, "Id", 30, (ReportColumnOption)8253);
				GdmExtensions.Add(base.Columns, 5, "Name", 100, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 6, "Type", 100, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 7, "Category", 85, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 8, "Code", 75, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 9, "Uri", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 10, "Description", 100, (ReportColumnOption)125);
				GdmExtensions.Add(base.Columns, 11, "Template", 100, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 12, "Dataset Package", 100, (ReportColumnOption)63);
				// Formula takes the index held in STOCK_TEMPLATEMODELCOLS, after index 12. That
				// constant is also the Status index in ModelVersions and the column-count limit in
				// TemplateModels, so changing it affects all three.
				GdmExtensions.Add(base.Columns, STOCK_TEMPLATEMODELCOLS, "Formula", 100, (ReportColumnOption)63);
				RestoreState();
			}
			else
			{
				((IReportColumn)((IReportColumns)base.Columns).Find(1)).Visible = false;
			}
			// As in Models, a reused FormulaModels layout has the column Find(1) returns, Shield,
			// hidden again.
			break;
		case IdeViewMode.Profiles:
			// Profiles checks against 4 and has no Shield column. The Id column moves to index 1,
			// right after Icon.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != 4)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = IdeViewMode.Profiles;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Id", 30, (ReportColumnOption)8253);
				GdmExtensions.Add(base.Columns, 2, "Name", 75, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 3, "Display Name", 100, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 4, "Type", 100, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 5, "Provider", 75, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 6, "Currency", 75, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 7, "Unit", 75, (ReportColumnOption)63);
				// Time Zone appears only in the Profiles layout. Uri follows it at index 9.
				GdmExtensions.Add(base.Columns, 8, "Time Zone", 50, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 9, "Uri", 100, (ReportColumnOption)61);
				RestoreState();
			}
			break;
		case IdeViewMode.Curves:
		case IdeViewMode.Matrices:
		case IdeViewMode.Options:
		case IdeViewMode.Structures:
			// These four modes build the same nine columns, but each compares against and stores
			// its own _ViewMode. For example, going from Curves to Matrices finds a different Tag
			// and rebuilds an identical column set, calling RestoreState again.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != (int)_ViewMode)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = _ViewMode;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Id", 30, (ReportColumnOption)8253);
				GdmExtensions.Add(base.Columns, 2, "Name", 75, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 3, "Display Name", 100, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 4, "Type", 100, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 5, "Provider", 75, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 6, "Currency", 75, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 7, "Unit", 75, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 8, "Uri", 100, (ReportColumnOption)61);
				RestoreState();
			}
			break;
		case IdeViewMode.ModelData:
			// ModelData builds the same nine columns as the Curves group, but it compares against
			// its fixed literal 233476 instead of the current mode.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != 233476)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = IdeViewMode.ModelData;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Id", 30, (ReportColumnOption)8253);
				GdmExtensions.Add(base.Columns, 2, "Name", 75, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 3, "Display Name", 100, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 4, "Type", 100, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 5, "Provider", 75, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 6, "Currency", 75, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 7, "Unit", 75, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 8, "Uri", 100, (ReportColumnOption)61);
				RestoreState();
			}
			break;
		case IdeViewMode.CurveDates:
		case IdeViewMode.MatrixDates:
		case IdeViewMode.OptionDates:
		case IdeViewMode.StructureDates:
			// The four date modes share a five-column layout keyed on the current _ViewMode.
			// Moving between any two of them rebuilds the grid.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != (int)_ViewMode)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = _ViewMode;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Id", 30, (ReportColumnOption)8253);
				// On Date has the Name column's slot at index 2, with an option value not used by
				// the Name columns above.
				GdmExtensions.Add(base.Columns, 2, "On Date", 100, (ReportColumnOption)119);
				GdmExtensions.Add(base.Columns, 3, "Uri", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 4, "Default Version", 100, (ReportColumnOption)61);
				RestoreState();
			}
			break;
		case IdeViewMode.Tenors:
		case IdeViewMode.MatrixTenors:
			// Tenors and MatrixTenors share one layout. Name comes straight after Id, and there is
			// no separate Display Name column.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != (int)_ViewMode)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = _ViewMode;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Id", 30, (ReportColumnOption)8253);
				GdmExtensions.Add(base.Columns, 2, "Name", 100, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 3, "Type", 100, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 4, "Provider", 75, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 5, "Currency", 75, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 6, "Unit", 75, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 7, "Uri", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 8, "Default Version", 100, (ReportColumnOption)61);
				RestoreState();
			}
			break;
		case IdeViewMode.OptionTenors:
			// OptionTenors uses the Tenors columns plus Description at index 9. It compares
			// against its own literal 81920, so switching from Tenors always rebuilds.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != 81920)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = IdeViewMode.OptionTenors;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Id", 30, (ReportColumnOption)8253);
				GdmExtensions.Add(base.Columns, 2, "Name", 100, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 3, "Type", 100, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 4, "Provider", 75, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 5, "Currency", 75, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 6, "Unit", 75, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 7, "Uri", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 8, "Default Version", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 9, "Description", 100, (ReportColumnOption)125);
				RestoreState();
			}
			break;
		case IdeViewMode.Versions:
		case IdeViewMode.CurveVersions:
		case IdeViewMode.TenorVersions:
		case IdeViewMode.MatrixTenorVersions:
		case IdeViewMode.OptionTenorVersions:
		case IdeViewMode.StructureVersions:
			// These six version modes share an eleven-column layout keyed on the current
			// _ViewMode. Each switch between them rebuilds the grid even though the columns are
			// the same.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != (int)_ViewMode)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = _ViewMode;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Id", 30, (ReportColumnOption)8253);
				GdmExtensions.Add(base.Columns, 2, "Name", 50, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 3, "Source", 130, (ReportColumnOption)125);
				GdmExtensions.Add(base.Columns, 4, "Resource", 50, (ReportColumnOption)127);
				// Range is at index 5 here. The MatrixVersions layout below leaves Range out, so
				// its later columns sit one index lower.
				GdmExtensions.Add(base.Columns, 5, "Range", 130, (ReportColumnOption)125);
				GdmExtensions.Add(base.Columns, 6, "Modified Reason", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 7, "Modified Date", 85, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 8, "Modified By", 100, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 9, "Uri", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 10, "Status", 100, (ReportColumnOption)63);
				RestoreState();
			}
			break;
		case IdeViewMode.MatrixVersions:
		case IdeViewMode.OptionVersions:
			// MatrixVersions and OptionVersions drop Range. Modified Reason moves from index 6 to
			// 5, and Status from 10 to 9.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != (int)_ViewMode)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = _ViewMode;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Id", 30, (ReportColumnOption)8253);
				GdmExtensions.Add(base.Columns, 2, "Name", 50, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 3, "Source", 130, (ReportColumnOption)125);
				GdmExtensions.Add(base.Columns, 4, "Resource", 50, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 5, "Modified Reason", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 6, "Modified Date", 85, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 7, "Modified By", 100, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 8, "Uri", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 9, "Status", 100, (ReportColumnOption)63);
				RestoreState();
			}
			break;
		case IdeViewMode.ModelVersions:
			// ModelVersions checks against 10. Uri replaces Name at index 2, and the row also
			// carries the model fields Type to Unit before the version fields.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != 10)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = IdeViewMode.ModelVersions;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Id", 30, (ReportColumnOption)8253);
				GdmExtensions.Add(base.Columns, 2, "Uri", 150, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 3, "Type", 75, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 4, "Provider", 75, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 5, "Currency", 75, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 6, "Unit", 75, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 7, "Source", 100, (ReportColumnOption)125);
				GdmExtensions.Add(base.Columns, 8, "Resource", 50, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 9, "Range", 100, (ReportColumnOption)125);
				GdmExtensions.Add(base.Columns, 10, "Modified Reason", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 11, "Modified Date", 85, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 12, "Modified By", 100, (ReportColumnOption)63);
				// Status is the fourteenth column. It uses the STOCK_TEMPLATEMODELCOLS index, as
				// Formula does in FormulaModels.
				GdmExtensions.Add(base.Columns, STOCK_TEMPLATEMODELCOLS, "Status", 100, (ReportColumnOption)63);
				RestoreState();
			}
			break;
		case IdeViewMode.ModelProperties:
			// ModelProperties checks against 1026. Display Name and Value use option values that
			// no other column in this method uses.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != 1026)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = IdeViewMode.ModelProperties;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Name", 75, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 2, "Display Name", 100, (ReportColumnOption)629);
				GdmExtensions.Add(base.Columns, 3, "Value", 150, (ReportColumnOption)245);
				// Effective Until and the three Modified columns all use the same option value,
				// 125.
				GdmExtensions.Add(base.Columns, 4, "Effective Until", 75, (ReportColumnOption)125);
				GdmExtensions.Add(base.Columns, 5, "Modified Reason", 120, (ReportColumnOption)125);
				GdmExtensions.Add(base.Columns, 6, "Modified By", 75, (ReportColumnOption)125);
				GdmExtensions.Add(base.Columns, 7, "Modified Date", 75, (ReportColumnOption)125);
				RestoreState();
			}
			break;
		case IdeViewMode.ModelLinks:
			// ModelLinks follows the Models column order through index 10 and adds two link
			// columns. Type and Description use different option values than in Models.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != 130)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = IdeViewMode.ModelLinks;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Shield", 1620, string.Empty, (ReportColumnOption)12);
				GdmExtensions.Add(base.Columns, 2, "Importance", 1808, string.Empty, (ReportColumnOption)42);
				GdmExtensions.Add(base.Columns, 3, "Status", 1781, string.Empty, (ReportColumnOption)42);
				GdmExtensions.Add(base.Columns, 4, "Id", 30, (ReportColumnOption)8253);
				GdmExtensions.Add(base.Columns, 5, "Name", 100, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 6, "Type", 100, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 7, "Category", 85, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 8, "Code", 75, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 9, "Uri", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 10, "Description", 100, (ReportColumnOption)61);
				// Link Type and Link Description take indexes 11 and 12, where Models has Template
				// and Dataset Package.
				GdmExtensions.Add(base.Columns, 11, "Link Type", 100, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 12, "Link Description", 100, (ReportColumnOption)125);
				RestoreState();
			}
			else
			{
				((IReportColumn)((IReportColumns)base.Columns).Find(1)).Visible = false;
			}
			// A reused ModelLinks layout has the column Find(1) returns, Shield, hidden again, as
			// in Models.
			break;
		case IdeViewMode.Events:
			// Events checks against 16 and builds eight columns. It has no Shield column and no
			// else branch.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != 16)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = IdeViewMode.Events;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Id", 30, (ReportColumnOption)8253);
				GdmExtensions.Add(base.Columns, 2, "Type", 100, (ReportColumnOption)119);
				GdmExtensions.Add(base.Columns, 3, "Status", 100, (ReportColumnOption)125);
				GdmExtensions.Add(base.Columns, 4, "Start Time", 75, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 5, "End Time", 100, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 6, "Created Date", 85, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 7, "Created By", 100, (ReportColumnOption)63);
				RestoreState();
			}
			break;
		case IdeViewMode.Identities:
			// Identities has the smallest data layout: Icon, Id, Code and Type.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != 32)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = IdeViewMode.Identities;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Id", 30, (ReportColumnOption)8253);
				GdmExtensions.Add(base.Columns, 2, "Code", 100, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 3, "Type", 100, (ReportColumnOption)127);
				RestoreState();
			}
			break;
		case IdeViewMode.TemplateModels:
			// TemplateModels also rebuilds when the grid holds more columns than
			// STOCK_TEMPLATEMODELCOLS, even if the Tag already reads 66. For example, a grid left
			// with FormulaModels' fourteen columns under a matching Tag is rebuilt by the count
			// test alone. It is not left with the extra Formula column.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != 66 || ((IReportColumns)base.Columns).Count > STOCK_TEMPLATEMODELCOLS)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = IdeViewMode.TemplateModels;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Shield", 1620, string.Empty, (ReportColumnOption)12);
				GdmExtensions.Add(base.Columns, 2, "Importance", 1808, string.Empty, (ReportColumnOption)42);
				GdmExtensions.Add(base.Columns, 3, "Status", 1781, string.Empty, (ReportColumnOption)42);
				GdmExtensions.Add(base.Columns, 4, "Id", 30, (ReportColumnOption)8253);
				GdmExtensions.Add(base.Columns, 5, "Name", 100, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 6, "Type", 100, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 7, "Category", 85, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 8, "Code", 75, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 9, "Uri", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 10, "Description", 100, (ReportColumnOption)125);
				// Template uses option 127 here, where Models and FormulaModels use 63 for the
				// same column.
				GdmExtensions.Add(base.Columns, 11, "Template", 100, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 12, "Dataset Package", 100, (ReportColumnOption)63);
				RestoreState();
			}
			else
			{
				((IReportColumn)((IReportColumns)base.Columns).Find(1)).Visible = false;
			}
			break;
		case IdeViewMode.Groups:
			// Groups, Templates and TemplateViews build the same ten columns but check against
			// different literals (256, 64 and 2112). Moving between any two of them rebuilds the
			// grid.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != 256)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = IdeViewMode.Groups;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Shield", 1620, string.Empty, (ReportColumnOption)12);
				GdmExtensions.Add(base.Columns, 2, "Id", 30, (ReportColumnOption)8253);
				GdmExtensions.Add(base.Columns, 3, "Code", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 4, "Name", 100, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 5, "Type", 100, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 6, "Uri", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 7, "Description", 100, (ReportColumnOption)125);
				GdmExtensions.Add(base.Columns, 8, "Modified Date", 85, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 9, "Created By", 100, (ReportColumnOption)63);
				RestoreState();
			}
			else
			{
				((IReportColumn)((IReportColumns)base.Columns).Find(1)).Visible = false;
			}
			// As with the other layouts that hold a Shield column at index 1, reuse hides it
			// again.
			break;
		case IdeViewMode.Templates:
			// Templates matches Groups column for column, index for index. Only the compared
			// literal and the stored mode differ.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != 64)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = IdeViewMode.Templates;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Shield", 1620, string.Empty, (ReportColumnOption)12);
				GdmExtensions.Add(base.Columns, 2, "Id", 30, (ReportColumnOption)8253);
				GdmExtensions.Add(base.Columns, 3, "Code", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 4, "Name", 100, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 5, "Type", 100, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 6, "Uri", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 7, "Description", 100, (ReportColumnOption)125);
				GdmExtensions.Add(base.Columns, 8, "Modified Date", 85, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 9, "Created By", 100, (ReportColumnOption)63);
				RestoreState();
			}
			else
			{
				((IReportColumn)((IReportColumns)base.Columns).Find(1)).Visible = false;
			}
			break;
		case IdeViewMode.TemplateViews:
			// TemplateViews repeats the Groups and Templates layout under its own literal, 2112.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != 2112)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = IdeViewMode.TemplateViews;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Shield", 1620, string.Empty, (ReportColumnOption)12);
				GdmExtensions.Add(base.Columns, 2, "Id", 30, (ReportColumnOption)8253);
				GdmExtensions.Add(base.Columns, 3, "Code", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 4, "Name", 100, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 5, "Type", 100, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 6, "Uri", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 7, "Description", 100, (ReportColumnOption)125);
				GdmExtensions.Add(base.Columns, 8, "Modified Date", 85, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 9, "Created By", 100, (ReportColumnOption)63);
				RestoreState();
			}
			else
			{
				((IReportColumn)((IReportColumns)base.Columns).Find(1)).Visible = false;
			}
			break;
		// History sets the tooltip style to value 6 on every call, before its Tag check. So the
		// style is applied even when the columns are reused.
		case IdeViewMode.History:
			((IToolTipContext)base.Control.ToolTipContext).Style = (XTPToolTipStyle)6;
			// History checks against 512. Its columns describe each row by Uri, Action, User,
			// Host, Logged On and Client.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != 512)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = IdeViewMode.History;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Uri", 100, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 2, "Action", 75, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 3, "User", 100, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 4, "Host", 50, (ReportColumnOption)63);
				GdmExtensions.Add(base.Columns, 5, "Logged On", 75, (ReportColumnOption)125);
				GdmExtensions.Add(base.Columns, 6, "Client", 75, (ReportColumnOption)63);
				RestoreState();
			}
			break;
		case IdeViewMode.Notifications:
			// Notifications checks against 262144 and puts Uri at index 3, after Action and
			// Entity.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != 262144)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = IdeViewMode.Notifications;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Action", 75, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 2, "Entity", 75, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 3, "Uri", 100, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 4, "User", 100, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 5, "Time", 75, (ReportColumnOption)125);
				GdmExtensions.Add(base.Columns, 6, "Details", 75, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 7, "Status", 75, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 8, "Client", 75, (ReportColumnOption)63);
				RestoreState();
			}
			break;
		case IdeViewMode.Formulas:
			// Formulas checks against 524288 and builds seven columns. Moving from here to
			// FormulaModels, with its separate literal 524290, rebuilds the grid.
			if (Convert.ToInt32(Conversion.Val(((Control)base.Control).Tag)) != 524288)
			{
				((IReportColumnOrder)base.GroupsOrder).DeleteAll();
				((Control)base.Control).Tag = IdeViewMode.Formulas;
				((IReportColumns)base.Columns).DeleteAll();
				GdmExtensions.Add(base.Columns, 0, "Icon", 1700, string.Empty, (ReportColumnOption)64);
				GdmExtensions.Add(base.Columns, 1, "Shield", 1620, string.Empty, (ReportColumnOption)12);
				GdmExtensions.Add(base.Columns, 2, "Id", 30, (ReportColumnOption)8253);
				GdmExtensions.Add(base.Columns, 3, "Name", 100, (ReportColumnOption)117);
				GdmExtensions.Add(base.Columns, 4, "Category", 100, (ReportColumnOption)127);
				GdmExtensions.Add(base.Columns, 5, "Uri", 100, (ReportColumnOption)61);
				GdmExtensions.Add(base.Columns, 6, "Description", 100, (ReportColumnOption)125);
				RestoreState();
			}
			else
			{
				((IReportColumn)((IReportColumns)base.Columns).Find(1)).Visible = false;
			}
			// A reused Formulas layout has the column Find(1) returns, Shield, hidden again.
			break;
		default:
			((Control)base.Control).Tag = -1;
			((IReportColumnOrder)base.GroupsOrder).DeleteAll();
			((IReportColumns)base.Columns).DeleteAll();
			break;
		}
		// Populate runs after every branch, whether the columns were rebuilt, reused or removed by
		// the default case. Rows are therefore laid out against the columns set up just above.
		base.Control.Populate();
		// RaiseOnPopulate comes after Populate, so listeners run once the grid has been refilled.
		// It fires on every call, including the unknown-mode path.
		RaiseOnPopulate();
	}
}

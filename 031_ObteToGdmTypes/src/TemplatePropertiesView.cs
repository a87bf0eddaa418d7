/*
 * Edits the property list of a template or a template view in a two-tab control: one tab groups
 * the properties of the template's attached views, the other is an editable tree of properties and
 * their child properties. Initialize must run first, because it sets the manager reference and
 * builds the grid columns and header fields that every later call reads. After that,
 * InitializeTemplate or InitializeView loads a model, and grid events change that model in place
 * through each record's Tag. The grid events also recompute the filter and browse icons from the
 * model and raise OnChange. CanSave runs the recursive validation before the caller saves. A timer
 * keeps the toolbar buttons' enabled states in step with the current selection.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Security;
using Ixbetia.WinACL;
using Ixbetia.WinAPI;
using AxXtremeReportControl;
using XtremeReportControl;

namespace ObteTo.Gdm.Types
{
	/// <summary>
	/// Also implements IListNavigator&lt;TemplateProperty&gt; with explicit members, so a property
	/// dialog handed this control can step through the grid rows and write an edited item back.
	/// </summary>
	internal class TemplatePropertiesView : UserControl, IListNavigator<TemplateProperty>
	{
		/// <summary>
		/// Created in Initialize, not in the designer code, and released in the Disposed handler.
		/// </summary>
		private Timer CmdTimer;
		private TypesManager _MngRef;
		private readonly TabPage _ViewsTab;
		private readonly TabPage _PropsTab;
		private ReportColumn _DataTypeCol;
		private ReportColumn _FilterCol;
		private ReportColumn _ShowCol;
		private Template _Template;
		private TemplateView _View;
		private TemplateViews _Views;
		private TemplateProperties _Props;
		private TemplateProperty _SelProp;
		private TemplateView _SelView;
		/// <summary>
		/// Maps a property Id to the name it had when the list was loaded. DeleteProp uses it to
		/// restore that name on properties it marks as dropped. It is refilled on every
		/// ListProperties call.
		/// </summary>
		private readonly Dictionary<int, string> _OriginalNames = new Dictionary<int, string>();
		private ReportRow _SelPropRow;
		/// <summary>
		/// Source of temporary negative Ids for properties added in this session. ResetIds later
		/// turns them back into 0.
		/// </summary>
		private int _PrvPropId = -1;
		/// <summary>
		/// Last data type chosen in the type column. It is used to restore the cell text when the
		/// add-data-type dialog is cancelled.
		/// </summary>
		private int _SelDataTypeId = -1;
		/// <summary>
		/// Numeric suffix for the next "Untitled" property name.
		/// </summary>
		private int _NewIndex = 1;
		private bool _IsView;
		private bool _IsNew;
		private bool _ReadOnly;
		/// <summary>
		/// Upper bound for newCode plus a collection property's name, checked in ValidateProp.
		/// </summary>
		private const int MAX_TABLENAME_LEN = 60;

		private IContainer components;
		internal TabPage tpViews;
		internal TabPage tpProps;
		internal Panel pnlViewCmds;
		internal Panel pnlPropCmds;
		internal ToolStrip tsViews;
		internal ToolStrip tsProps;
		internal ToolStripSeparator tsSep1;
		internal TabControl TabCtl;
		internal AxReportControl rptViews;
		internal AxReportControl rptProps;
		internal ToolStripButton tsbAddView;
		internal ToolStripButton tsbDelView;
		internal ToolStripButton tsbAddProp;
		internal ToolStripButton tsbDelProp;
		internal ToolStripButton tsbMovePropUp;
		internal ToolStripButton tsbMovePropDown;

		public TemplatePropertiesView()
		{
			InitializeComponent();

			_ViewsTab = tpViews;
			_PropsTab = tpProps;
		}

		/// <summary>
		/// Releases designer components. The timer and the manager subscription are released
		/// separately in TemplatePropertiesView_Disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Focuses the properties grid, then validates the top-level records, recursing into
		/// children. On the first failure it shows a message, moves to the offending cell and
		/// returns false.
		/// </summary>
		public bool CanSave(string newCode)
		{
			rptProps.Focus();
			return ValidateProp(rptProps.Records, newCode);
		}

		#region Initialization and Synchronization Methods

		/// <summary>
		/// Loads a template in template mode, with the Views tab shown. A null template becomes an
		/// empty one, and null view or property collections are created so that later loops never
		/// see null. _Views and _Props alias the template's own collections, so every grid edit
		/// writes straight into the template.
		/// </summary>
		public void InitializeTemplate(Template template, bool readOnly)
		{
			_Template = template ?? new Template();
			_ReadOnly = readOnly;
			_IsView = false;
			_IsNew = _Template.Id < 1;
			_NewIndex = 1;

			_Template.Views ??= new TemplateViews();
			_Template.Properties ??= new TemplateProperties();

			// Only a saved template (Id > 0) asks the manager for its distinct property names to
			// seed the Untitled counter.
			if (_Template.Id > 0)
			{
				InitializeNewIndex(_MngRef.Templates.GetDistinctProperties(_Template).QuickList(p => p.Name));
			}

			_Views = _Template.Views;
			_Props = _Template.Properties;

			ViewTab = true;
			ListViews();
			ListProperties();
		}

		/// <summary>
		/// Loads a single view in view mode. The Views tab is hidden, and ListViews then shows
		/// nothing unless _Views was left over from an earlier template load.
		/// </summary>
		public void InitializeView(TemplateView view, bool readOnly)
		{
			_View = view ?? new TemplateView();
			_ReadOnly = readOnly;
			_IsView = true;
			_IsNew = _View.Id < 1;
			_NewIndex = 1;

			_View.Properties ??= new TemplateProperties();

			if (_View.Id > 0)
			{
				InitializeNewIndex(_View.Properties.QuickList(p => p.Name));
			}

			_Props = _View.Properties;

			ViewTab = false;
			ListViews();
			ListProperties();
		}

		/// <summary>
		/// Keeps the largest trailing number among names that start with "Untitled",
		/// case-insensitively, and never lets it fall below 1. For example, "Untitled2" and
		/// "untitled7" leave _NewIndex at 7.
		/// </summary>
		private void InitializeNewIndex(IEnumerable<string> names)
		{
			_NewIndex = 1;

			foreach (var sv in names.Where(sv => sv.StartsWith("Untitled", StringComparison.OrdinalIgnoreCase)))
			{
				int iv = sv.GetEndingDigits().ToInteger();
				if (iv > _NewIndex)
				{
					_NewIndex = iv;
				}
			}

		}

		#endregion


		#region Template Properties Layout

		/// <summary>
		/// Rebuilds the properties grid from _Props. Each record holds, in order, the filter icon,
		/// the browse icon, name, data type id, size, description and the options button. The
		/// record's Tag is the property itself, and every handler reads it back from there.
		/// </summary>
		private void ListProperties()
		{
			// Text colour for the type column, taken from a Windows system colour.
			uint clr = Convert.ToUInt32(WinDeclarations.GetSysColor(17));
			_PrvPropId = -1;
			_SelPropRow = null;
			_SelProp = null;

			// Header icons start at 1703 so that an empty list keeps that value, because the
			// method returns early when there are no properties.
			_FilterCol.Icon = 1703;
			_ShowCol.Icon = 1703;

			rptProps.Records.DeleteAll();
			rptProps.Populate();

			//sync original names when multiple templates are in context
			_OriginalNames.Clear();
			SetPropertyDefaults(_Props);

			if (_Props.Count == 0)
			{
				return;
			}

			// When the check is true, the icon is 1702 if editable and 1704 if read-only. When it
			// is false, the icon is 1703 if editable and 1705 if read-only. The same pattern is
			// used for every check cell below.
			_FilterCol.Icon = QueryCheckState(null, 0) ? _ReadOnly ? 1704 : 1702 : _ReadOnly ? 1705 : 1703;

			// A header whose filter check is true puts 1704 on the browse header, in the same way
			// that a filter-enabled row puts 1704 in its browse cell.
			if (_FilterCol.Icon == 1702 || _FilterCol.Icon == 1704)
			{
				_ShowCol.Icon = 1704;
			}
			else
			{
				_ShowCol.Icon = QueryCheckState(null, 1) ? _ReadOnly ? 1704 : 1702 : _ReadOnly ? 1705 : 1703;
			}

			foreach (TemplateProperty prop in _Props)
			{
				ReportRecord rec = rptProps.Records.Add();

				// Parent rows take their check icons from their children through QueryCheckState.
				// Leaf rows use their own flags.
				if (prop.ChildProperties.Count > 0)
				{
					if (!prop.BaseType.IsAccessor() && !prop.BaseType.IsReference() && !prop.BaseType.IsStatic())
					{
						rec.AddItem().Icon = QueryCheckState(prop, 0) ? _ReadOnly ? 1704 : 1702 : _ReadOnly ? 1705 : 1703;
						if (rec[0].Icon == 1702 || rec[0].Icon == 1704)
						{
							rec.AddItem().Icon = 1704;
						}
						else
						{
							rec.AddItem().Icon = QueryCheckState(prop, 1) ? _ReadOnly ? 1704 : 1702 : _ReadOnly ? 1705 : 1703;
						}
					}
					else
					{
						prop.IncludeInFilter = false;
						prop.ShowInList = false;

						rec.AddItem().Icon = 1705;
						rec.AddItem().Icon = 1705;
					}
				}
				else
				{
					if (!prop.BaseType.IsAccessor() && !prop.BaseType.IsReference() && !prop.BaseType.IsStatic())
					{
						rec.AddItem().Icon = prop.IncludeInFilter ? _ReadOnly ? 1704 : 1702 : _ReadOnly ? 1705 : 1703;
						if (prop.IncludeInFilter)
						{
							rec.AddItem().Icon = 1704;
						}
						else
						{
							rec.AddItem().Icon = prop.ShowInList ? _ReadOnly ? 1704 : 1702 : _ReadOnly ? 1705 : 1703;
						}
					}
					else
					{
						prop.IncludeInFilter = false;
						prop.ShowInList = false;

						rec.AddItem().Icon = 1705;
						rec.AddItem().Icon = 1705;
					}
				}

				rec.AddItem(prop.Name.Trim());
				rec.AddItem(prop.DataTypeId).ForeColor = clr;
				rec.AddItem(prop.Size);
				rec.AddItem(prop.Description.Trim());
				rec.AddItem().Icon = 1719;
				rec.Tag = prop;

				// Adds the child records under this record and sets the parent's flags from its
				// children.
				ListChildProperties(prop, rec);
			}

			// Populate must run after all records are added for the rows to appear. The selection
			// sync then clears _SelPropRow and _SelProp, because no row is selected yet.
			rptProps.AllowEdit = !_ReadOnly;
			rptProps.Populate();
			rptProps_SelectionChanged(null, null); //sync all menu commands								        
		}

		/// <summary>
		/// Fills the Views grid with one record per property of each attached view. Each record's
		/// Tag is the view, not the property, and rows are grouped by the View column set up in
		/// InitViewTab. Only the icons here follow the accessor, reference and static rule; the
		/// property flags are left as they are.
		/// </summary>
		private void ListViews()
		{
			uint clr = Convert.ToUInt32(WinDeclarations.GetSysColor(17));
			_SelView = null;

			rptViews.Records.DeleteAll();

			if (_Views != null)
			{
				foreach (TemplateView view in _Views)
				{
					foreach (TemplateProperty prop in view.Properties)
					{
						ReportRecord rec = rptViews.Records.Add();
						if (prop.ChildProperties.Count > 0)
						{
							if (!prop.BaseType.IsAccessor() && !prop.BaseType.IsReference() && !prop.BaseType.IsStatic())
							{
								rec.AddItem().Icon = QueryCheckState(prop, 0) ? _ReadOnly ? 1704 : 1702 : _ReadOnly ? 1705 : 1703;
								if (rec[0].Icon == 1702 || rec[0].Icon == 1704)
								{
									rec.AddItem().Icon = 1704;
								}
								else
								{
									rec.AddItem().Icon = QueryCheckState(prop, 1) ? _ReadOnly ? 1704 : 1702 : _ReadOnly ? 1705 : 1703;
								}
							}
							else
							{
								rec.AddItem().Icon = 1705;
								rec.AddItem().Icon = 1705;
							}
						}
						else
						{
							if (!prop.BaseType.IsAccessor() && !prop.BaseType.IsReference() && !prop.BaseType.IsStatic())
							{
								rec.AddItem().Icon = prop.IncludeInFilter ? _ReadOnly ? 1704 : 1702 : _ReadOnly ? 1705 : 1703;
								if (prop.IncludeInFilter)
								{
									rec.AddItem().Icon = 1704;
								}
								else
								{
									rec.AddItem().Icon = prop.ShowInList ? _ReadOnly ? 1704 : 1702 : _ReadOnly ? 1705 : 1703;
								}
							}
							else
							{
								rec.AddItem().Icon = 1705;
								rec.AddItem().Icon = 1705;
							}
						}
						

						rec.AddItem(prop.Name.Trim());
						// Unlike the properties grid, this column shows the type's display name as
						// text, because the Views grid has no type combo.
						rec.AddItem(_MngRef.DataTypes.GetDisplayName(prop.DataTypeId).Trim()).ForeColor = clr;
						rec.AddItem(prop.Size);
						rec.AddItem(prop.Description.Trim());
						rec.AddItem(view.Name);
						rec.Tag = view;

						ListChildProperties(prop, rec);
					}
				}
			}

			rptViews.AllowEdit = !_ReadOnly;
			rptViews.Populate();
			rptViews_SelectionChanged(null, null); //sync all menu commands	
		}

		/// <summary>
		/// Replaces the child records of a parent record and expands it. Before listing, it sets
		/// the parent's IncludeInFilter and ShowInList from its children. For example, children
		/// with filter true and false leave the parent's filter false.
		/// </summary>
		private void ListChildProperties(TemplateProperty parentProp, ReportRecord parentRec)
		{
			if (parentProp.ChildProperties.Count == 0)
			{
				return;
			}

			uint clr = Convert.ToUInt32(WinDeclarations.GetSysColor(17));
			parentRec.Childs.DeleteAll();
			parentRec.Expanded = true;

			parentProp.IncludeInFilter = QueryCheckState(parentProp, 0);
			parentProp.ShowInList = QueryCheckState(parentProp, 1);

			foreach (TemplateProperty prop in parentProp.ChildProperties)
			{
				ReportRecord rec = parentRec.Childs.Add();

				if (!prop.BaseType.IsAccessor() && !prop.BaseType.IsReference() && !prop.BaseType.IsStatic())
				{
					rec.AddItem().Icon = prop.IncludeInFilter ? _ReadOnly ? 1704 : 1702 : _ReadOnly ? 1705 : 1703;
					if (prop.IncludeInFilter)
					{
						rec.AddItem().Icon = 1704;
					}
					else
					{
						rec.AddItem().Icon = prop.ShowInList ? _ReadOnly ? 1704 : 1702 : _ReadOnly ? 1705 : 1703;
					}
				}
				else
				{
					prop.IncludeInFilter = false;
					prop.ShowInList = false;

					rec.AddItem().Icon = 1705;
					rec.AddItem().Icon = 1705;
				}

				rec.AddItem(prop.Name.Trim());
				rec.AddItem(prop.DataTypeId).ForeColor = clr;
				rec.AddItem(prop.Size);
				rec.AddItem(prop.Description.Trim());
				rec.AddItem().Icon = 1719;
				rec.Tag = prop;
			}
		}

		/// <summary>
		/// Clears the temporary negative Ids and ParentIds in the loaded properties.
		/// </summary>
		public void ResetIds()
		{
			ResetIds(_Props);
		}

		/// <summary>
		/// Sets every negative Id and ParentId to 0, recursing through child properties, so the new
		/// items carry no session-only Ids.
		/// </summary>
		public void ResetIds(TemplateProperties templateProperties)
		{
			foreach (TemplateProperty prop in templateProperties)
			{
				if (prop.Id < 0)
				{
					prop.Id = 0;
				}
				if (prop.ParentId < 0)
				{
					prop.ParentId = 0;
				}
				if (prop.ChildProperties.Count > 0)
				{
					ResetIds(prop.ChildProperties);
				}
			}
		}

		/// <summary>
		/// Reloads an empty template or view in the current mode and keeps the current read-only
		/// setting.
		/// </summary>
		public void Clear()
		{
			if (_IsView)
			{
				InitializeView(new TemplateView(), _ReadOnly);
				return;
			}
			InitializeTemplate(new Template(), _ReadOnly);
		}

		/// <summary>
		/// Validates one level of records and recurses into children only in template mode.
		/// parentType is the base type of the owning property, and the default 0 is used for the
		/// top level. Each passing record gets its 0-based sequence within its level as Position,
		/// so the grid order becomes the model order. Checks run in this order: name present, name
		/// unique, type chosen for new items, not a reserved SQL word, collection name length,
		/// formula default, size rules, children present for collections, year column for
		/// year-partitioned structures, and the option children for enumerations.
		/// </summary>
		private bool ValidateProp(ReportRecords records, string newCode, BaseType parentType = 0)
		{
			DataType dt;
			int childCount = 0;
			TemplateProperty prop;

			foreach (ReportRecord rec in records)
			{
				prop = rec.Tag as TemplateProperty;

				// ReSharper disable once PossibleNullReferenceException
				prop.Position = childCount;
				if (string.IsNullOrEmpty(prop.Name))
				{
					TaskDialog.Show(ResModule.LoadResString(135), TaskDialogIcon.Error);
					EditPropRecItem(rec, 2);
					return false;
				}

				// Top-level names are checked against _Props. Child names are checked only against
				// their siblings. Find receives the property's own Id, and any non-null result is
				// reported as a clash.
				if (rec.ParentRecord == null)
				{
					if (_Props.Find(prop.Name, FindByMethod.Name, prop.Id) != null)
					{
						// ReSharper disable once RedundantTernaryExpression
						TaskDialog.Show(ResModule.LoadResString(_IsView ? 179 : 136, prop.Name),TaskDialogIcon.Error);
						EditPropRecItem(rec, 2);
						return false;
					}
				}
				else
				{
					var parentProp = rec.ParentRecord.Tag as TemplateProperty;
					// ReSharper disable once PossibleNullReferenceException
					if (parentProp.ChildProperties.Find(prop.Name, FindByMethod.Name, prop.Id) != null)
					{
						TaskDialog.Show(ResModule.LoadResString(296, prop.Name, parentProp.Name), TaskDialogIcon.Error);
						EditPropRecItem(rec, 2);
						return false;
					}
				}

				if ((prop.Id < 0) && (prop.DataTypeId == 0))
				{
					TaskDialog.Show(ResModule.LoadResString(138),TaskDialogIcon.Error);
					EditPropRecItem(rec, 3);
					return false;
				}

				// An unknown type id falls back to a new DataType, so BaseType is still taken from
				// an object. The resolved BaseType is stored on the property for the checks that
				// follow.
				dt = _MngRef.DataTypes.Find(prop.DataTypeId) ?? new DataType();
				prop.BaseType = dt.BaseType;

				// Children of a structure, and accessor properties, may use reserved SQL words.
				if (!prop.BaseType.IsAccessor() && !parentType.IsStructure() && BaseGlobals.IsReservedSqlKeyword(prop.Name))
				{
					TaskDialog.Show(ResModule.LoadResString(224, prop.Name),TaskDialogIcon.Error);
					EditPropRecItem(rec, 2);
					return false;
				}

				// For example, newCode "ABC" and a 58-character collection name give 61, which
				// exceeds the limit of 60 and is rejected.
				if (prop.BaseType.IsCollection() && (newCode + prop.Name).Len() > MAX_TABLENAME_LEN)
				{
					TaskDialog.Show(ResModule.LoadResString(141, prop.BaseType.ToString(), dt.Name),TaskDialogIcon.Error);
					EditPropRecItem(rec, 2);
					return false;
				}

				if (prop.BaseType == BaseType.Formula && !prop.DefaultValue.IsFormulaUri() && !API.Version.IsSourceFormula(prop.DefaultValue))
				{
					TaskDialog.Show(ResModule.LoadResString(317, dt.Name),TaskDialogIcon.Error);
					SelectPropRecItem(rec);
					return false;
				}

				// New properties (negative Id) of String, Base64 or Enumeration type need a size
				// from 1 to 4000, which is the same range as the size column's spin button.
				if (prop.Id < 0)
				{
					if (prop.BaseType == BaseType.String || prop.BaseType == BaseType.Base64 || prop.BaseType == BaseType.Enumeration)
					{
						if (prop.Size == 0)
						{
							TaskDialog.Show(ResModule.LoadResString(139, dt.Name),TaskDialogIcon.Error);
							EditPropRecItem(rec, 4);
							return false;
						}

						if (!prop.Size.IsBetween(1,4000))
						{
							TaskDialog.Show(ResModule.LoadResString(152),TaskDialogIcon.Error);
							EditPropRecItem(rec, 4); 
							return false;
						}

						if (!string.IsNullOrEmpty(prop.DefaultValue))
						{
							if (prop.BaseType == BaseType.String || prop.BaseType == BaseType.Base64)
							{
								if (prop.DefaultValue.Length > prop.Size)
								{
									// Mid is 1-based, so a Size of 5 cuts the default "abcdefgh"
									// to "abcde".
									prop.DefaultValue = prop.DefaultValue.Mid(1, prop.Size);
								}
							}
							else if (prop.BaseType == BaseType.Enumeration)
							{
								// For enumerations the size is recalculated from the default value
								// and the current size.
								prop.Size = Globals.GetAutoListEnumSize(prop.DefaultValue, prop.Size);
							}
						}
					}
					else if (prop.BaseType.IsCollection())
					{
						prop.Size = 0;
						if (rec.Childs.Count == 0)
						{
							if (prop.BaseType == BaseType.Enumeration)
							{
								if (TaskDialog.Show(ResModule.LoadResString(303, prop.Name),TaskDialogIcon.Information,TaskDialogButton.YesNo) == TaskDialogButton.Yes)
								{
									InsertOptionProperties(prop);
									ListChildProperties(prop, rec);
									rptProps.Populate();
								}
							}
							else
							{
								TaskDialog.Show(ResModule.LoadResString(140, prop.BaseType.ToString(), dt.Name), TaskDialogIcon.Error);
							}

							SelectPropRecItem(rec);
							return false;
						}
					}
					else
					{
						prop.Size = 0;
					}
				}
				else if (prop.BaseType == BaseType.String || prop.BaseType == BaseType.Base64)
				{
					if (!string.IsNullOrEmpty(prop.DefaultValue) && prop.DefaultValue.Length > prop.Size)
					{
						prop.DefaultValue = prop.DefaultValue.Mid(1, prop.Size);
					}
				}
				else if (prop.BaseType.IsCollection())
				{
					// A saved collection whose children are all dropped is treated the same as one
					// with no children.
					if (prop.ChildProperties.Count == prop.ChildProperties.GetDroppedProperties(false).Count())
					{
						if (prop.BaseType == BaseType.Enumeration)
						{
							if (TaskDialog.Show(ResModule.LoadResString(303, prop.Name), TaskDialogIcon.Information, TaskDialogButton.YesNo) == TaskDialogButton.Yes)
							{
								InsertOptionProperties(prop);
								ListChildProperties(prop, rec);
								rptProps.Populate();
							}
						}
						else
						{
							TaskDialog.Show(ResModule.LoadResString(140, prop.BaseType.ToString(), dt.Name), TaskDialogIcon.Error);
						}

						SelectPropRecItem(rec);
						return false;
					}
				}
				else if (prop.BaseType != BaseType.Enumeration)
				{
					prop.Size = 0;
				}

				if (prop.BaseType == BaseType.Structure && prop.StructurePartitionType == StructurePartitionType.Year)
				{
					if (!prop.ChildProperties.Any(cp => !cp.DropProperty && cp.StructureColumnType == StructureColumnType.Year))
					{
						TaskDialog.Show(ResModule.LoadResString(318, prop.Name), TaskDialogIcon.Error);
						SelectPropRecItem(rec);
						return false;
					}
				}

				// An enumeration is accepted only when three of the recognised option names are
				// found among its non-dropped children with the required types: CALLPUT as String,
				// and STRIKE, DELTA, PREMIUM or IMPVOL as Numeric. The scan stops as soon as three
				// are counted.
				if (prop.BaseType == BaseType.Enumeration)
				{
					var dic = new Dictionary<string, bool>();

					foreach (var cp in prop.ChildProperties.Where(cp => !cp.DropProperty))
					{
						switch (cp.Name.ToUpper())
						{
							case "CALLPUT":
								if (cp.BaseType == BaseType.String)
								{
									dic.Add(cp.Name.ToUpper(), true);
								}
								break;

							case "STRIKE":
							case "DELTA":
								if (cp.BaseType == BaseType.Numeric)
								{
									dic.Add(cp.Name.ToUpper(), true);
								}
								break;

							case "PREMIUM":
							case "IMPVOL":
								if (cp.BaseType == BaseType.Numeric)
								{
									dic.Add(cp.Name.ToUpper(), true);
								}
								break;
						}

						if (dic.Count == 3) break;
					}

					if (dic.Count != 3)
					{
						TaskDialogButton tdb = TaskDialog.Show(ResModule.LoadResString(303, prop.Name), TaskDialogIcon.Information, TaskDialogButton.YesNo);
						
						SelectPropRecItem(rec);
						if (tdb == TaskDialogButton.Yes)
						{
							InsertOptionProperties(prop);
							ListChildProperties(prop, rec);
							rptProps.Populate();
						}
						return false;
					}
				}

				// Children are validated with this property's base type as their parent type.
				// childCount is local, so Position restarts at 0 on each level.
				if (!_IsView && rec.Childs.Count > 0 && !ValidateProp(rec.Childs, newCode, prop.BaseType)) return false;
				childCount++;
			}

			return true;
		}

		/// <summary>
		/// Switches to the Properties tab and opens the in-place editor on the given column of the
		/// record's row.
		/// </summary>
		private void EditPropRecItem(ReportRecord selRec, int colIndex)
		{
			SelectPropertiesTab();
			rptProps.Focus();
			rptProps.EditItem(rptProps.Rows.FindRowInTree(selRec), rptProps.Columns[colIndex]);
		}

		/// <summary>
		/// Switches to the Properties tab and selects the record's row without opening an editor.
		/// </summary>
		private void SelectPropRecItem(ReportRecord selRec)
		{
			SelectPropertiesTab();
			rptProps.Focus();
			rptProps.Rows.FindRowInTree(selRec).Selected=true;
		}

		/// <summary>
		/// Opens the manager's property dialog for the current row. The dialog gets _Props and this
		/// control, which implements IListNavigator&lt;TemplateProperty&gt;. In read-only mode the
		/// ReadOnly page flag is added. On OK, the manager's SelTemplateProperty is written back to
		/// the row through UpdateItem.
		/// </summary>
		private void ShowProperty()
		{
			var currProp = GetCurrent();
			
			//edit prop shortcut happens when selected prop row is null
			if (currProp == null) return;

			tpProps.Select();
			rptProps.Select();
			if (_MngRef.ShowTemplateProperty(_Props, this, currProp, _IsView, _ReadOnly ? TemplatePropertyPage.All | TemplatePropertyPage.ReadOnly : TemplatePropertyPage.All) == DialogResult.OK)
			{
				UpdateItem(_MngRef.SelTemplateProperty);
			}

			rptProps.Select();
		}

		// TemplatePropertyDialog public methods implementations 
		void IListNavigator<TemplateProperty>.Update(TemplateProperty item)
		{
			UpdateItem(item);
		}

		/// <summary>
		/// Redraws the selected row from item. It does nothing when the control is read-only, item
		/// is null, no row is selected, or the row's Tag is not equal to item. Because of the
		/// read-only exit, only the editable icon values are used here.
		/// </summary>
		private void UpdateItem(TemplateProperty item)
		{
			if (_ReadOnly || item == null || _SelPropRow == null || !((TemplateProperty)_SelPropRow.Record.Tag).Equals(item)) return;

			ReportRecord rec = _SelPropRow.Record;
			if (!item.BaseType.IsAccessor() && !item.BaseType.IsReference() && !item.BaseType.IsStatic())
			{
				rec[0].Icon = item.IncludeInFilter ? 1702 : 1703;
				if (item.IncludeInFilter)
				{
					rec[1].Icon = 1704;
				}
				else
				{
					rec[1].Icon = item.ShowInList ? 1702 : 1703;
				}
			}
			else
			{
				item.IncludeInFilter = false;
				item.ShowInList = false;

				rec[0].Icon = 1705;
				rec[1].Icon = 1705;
			}

			rec[2].Value = item.Name.Trim();

			if (item.Id < 0) //do not change the data type of existing properties - must add new property for that
			{
				// Only new properties get their type column refreshed. Saved ones keep the type
				// they were loaded with.
				rec[3].Value = item.DataTypeId;
			}

			if (item.BaseType == BaseType.String || item.BaseType == BaseType.Base64 || item.BaseType == BaseType.Enumeration)
			{
				rec[4].Value = item.Size;
			}
			else
			{
				item.Size = 0;
				rec[4].Value = 0;
			}

			rec[5].Value = item.Description.Trim();
			rec[6].Icon = 1719;

			// _SelPropRow is re-read from the focused row, so that the parent recalculation below
			// uses the row the grid now shows as focused.
			_SelPropRow = rptProps.FocusedRow;

			// A child edit can change whether all of its siblings are checked, so the parent's two
			// icons are recalculated from its children.
			if (_SelPropRow.ParentRow != null)
			{
				rec = _SelPropRow.ParentRow.Record;
				item = rec.Tag as TemplateProperty;
				// ReSharper disable once PossibleNullReferenceException
				rec[1].Icon = QueryCheckState(item, 1) ? 1702 : 1703;
				rec[0].Icon = QueryCheckState(item, 0) ? 1702 : 1703;
			}

			_FilterCol.Icon = QueryCheckState(null, 0) ? 1702 : 1703;

			if (_FilterCol.Icon == 1702)
			{
				_ShowCol.Icon = 1704;
			}
			else
			{
				_ShowCol.Icon = QueryCheckState(null, 1) ? 1702 : 1703;
			}

			rptProps.Populate();
			rptProps_SelectionChanged(null, null); //sync all menu commands

			RaiseOnChange(this, EventArgs.Empty);
		}

		TemplateProperty IListNavigator<TemplateProperty>.GetNext()
		{
			return GetNext();
		}

		/// <summary>
		/// Expands the current row first so that MoveDown can enter its children, then returns the
		/// property of the row reached.
		/// </summary>
		private TemplateProperty GetNext()
		{
			// previous selected item
			if (_SelPropRow != null)
			{
				_SelPropRow.Expanded = true; //must have in case user collapsed the node by clicking the (-) before editing the prop!
			}

			if (!HasNext) return null;

			rptProps.Navigator.MoveDown();

			return GetCurrent();
		}

		TemplateProperty IListNavigator<TemplateProperty>.GetPrevious()
		{
			return GetPrevious();
		}

		/// <summary>
		/// After moving up, a collapsed row that has children is expanded and focus goes to its
		/// last child. This way backward steps visit rows in the reverse of the order GetNext uses.
		/// </summary>
		private TemplateProperty GetPrevious()
		{
			if (!HasPrevious) return null;

			rptProps.Navigator.MoveUp();

			if (_SelPropRow.Childs.Count == 0 || _SelPropRow.Expanded)
			{
				return GetCurrent();
			}

			_SelPropRow.Expanded = true;
			var row = _SelPropRow.Childs[_SelPropRow.Childs.Count - 1];
			if (row != null)
			{
				rptProps.Navigator.MoveToRow(row.Index);
			}

			return GetCurrent();
		}

		TemplateProperty IListNavigator<TemplateProperty>.GetCurrent()
		{
			return GetCurrent();
		}

		/// <summary>
		/// Returns null when no row is selected. The ShowProperty shortcut depends on this.
		/// </summary>
		private TemplateProperty GetCurrent()
		{
			return _SelPropRow?.Record.Tag as TemplateProperty;
		}

		bool IListNavigator<TemplateProperty>.HasNext => HasNext;

		/// <summary>
		/// Refreshes _SelPropRow from the focused row. A next row exists if this row has children,
		/// if a top-level row has a next sibling, or if a child is not last or its parent has a
		/// next sibling.
		/// </summary>
		private bool HasNext
		{
			get
			{
				if (_SelPropRow == null) return false;
				_SelPropRow = rptProps.FocusedRow;

				if (_SelPropRow.Childs.Count > 0) return true;

				if (_SelPropRow.ParentRow == null)
				{
					return (_SelPropRow.NextSiblingRow != null);
				}

				return (_SelPropRow.Record.Index < _SelPropRow.ParentRow.Childs.Count - 1) || (_SelPropRow.ParentRow.NextSiblingRow != null);
			}
		}

		bool IListNavigator<TemplateProperty>.HasPrevious => HasPrevious;

		/// <summary>
		/// A previous row exists for any child row, or for a top-level row after the first.
		/// _SelPropRow is refreshed from the focused row first.
		/// </summary>
		private bool HasPrevious
		{
			get
			{
				if (_SelPropRow == null) return false;
				_SelPropRow = rptProps.FocusedRow;

				return (_SelPropRow.ParentRow != null) || (_SelPropRow.Index > 0);
			}
		}

		/// <summary>
		/// Makes sure an enumeration has one child from each of three groups: CALLPUT as String
		/// with size at least 4, STRIKE or DELTA as Numeric, and PREMIUM or IMPVOL as Numeric. An
		/// existing match is reused: its dropped flag is cleared and its type is reset. A missing
		/// one is added with the next temporary negative Id and the parent's Id as ParentId.
		/// </summary>
		private void InsertOptionProperties(TemplateProperty parentProp)
		{
			// string call/put
			var chProp = parentProp.ChildProperties.Find("CALLPUT");
			if (chProp == null)
			{
				_PrvPropId--;
				chProp = new TemplateProperty("CALLPUT", _MngRef.DataTypes.GetId(BaseType.String), 4)
				{
					Id = _PrvPropId,
					ParentId = parentProp.Id,
					BaseType = BaseType.String
				};				
				parentProp.ChildProperties.Add(chProp);
			}
			else
			{
				// qualified, make sure it wasn't dropped
				chProp.DropProperty = false;
				chProp.DataTypeId = _MngRef.DataTypes.GetId(BaseType.String);
				chProp.BaseType = BaseType.String;
				if (chProp.Size < 4) chProp.Size = 4;
			}

			// decimal strike/delta
			chProp = parentProp.ChildProperties.Find("STRIKE") ?? parentProp.ChildProperties.Find("DELTA");
			if (chProp == null)
			{
				_PrvPropId--;
				chProp = new TemplateProperty("STRIKE", _MngRef.DataTypes.GetId(BaseType.Numeric))
				{
					Id = _PrvPropId,
					ParentId = parentProp.Id,
					BaseType = BaseType.Numeric
				};
				parentProp.ChildProperties.Add(chProp);
			}
			else
			{
				// qualified, make sure it wasn't dropped and data type is decimal
				chProp.DropProperty = false;
				chProp.DataTypeId = _MngRef.DataTypes.GetId(BaseType.Numeric);
				chProp.BaseType = BaseType.Numeric;
			}

			// decimal premium/impvol
			chProp = parentProp.ChildProperties.Find("PREMIUM") ?? parentProp.ChildProperties.Find("IMPVOL");
			if (chProp == null)
			{
				_PrvPropId--;
				chProp = new TemplateProperty("PREMIUM", _MngRef.DataTypes.GetId(BaseType.Numeric))
				{
					Id = _PrvPropId,
					ParentId = parentProp.Id,
					BaseType = BaseType.Numeric
				};
				parentProp.ChildProperties.Add(chProp);
			}
			else
			{
				// qualified, make sure it wasn't dropped and data type is decimal
				chProp.DropProperty = false;
				chProp.DataTypeId = _MngRef.DataTypes.GetId(BaseType.Numeric);
				chProp.BaseType = BaseType.Numeric;
			}
		}

		/// <summary>
		/// Adds a property named Untitled plus _NewIndex with the current temporary Id, and
		/// advances both counters before any placement choice is made. The model collection is
		/// always appended to, while the grid row may be inserted after the selection. ValidateProp
		/// later brings Position in line with the grid order.
		/// </summary>
		private void InsertProp()
		{
			var newProp = new TemplateProperty() { Id = _PrvPropId, Name = $"Untitled{_NewIndex}" };
			ReportRecord rec = null;
			_PrvPropId--;
			_NewIndex++;

			tpProps.Select();
			rptProps.Select();
			// With nothing selected, the new property goes at the end of the top level.
			if (_SelPropRow == null)
			{
				_Props.Add(newProp);
				rec = rptProps.Records.Add();
			}
			else if (rptProps.FocusedRow != null)
			{
				_SelPropRow = rptProps.FocusedRow;
				// A selected top-level collection prompts for placement. Yes adds the new property
				// as its child, No inserts it as the next sibling, and Cancel leaves without
				// adding anything.
				if (_SelProp.BaseType.IsCollection() && _SelPropRow.ParentRow == null)
				{
					switch (TaskDialog.Show(ResModule.LoadResString(130), TaskDialogIcon.Information, TaskDialogButton.YesNoCancel))
					{
						case TaskDialogButton.Yes:
							_SelPropRow.Record[0].Icon = 1703;
							_SelPropRow.Record[1].Icon = 1703;
							rec = _SelPropRow.Record.Childs.Add();
							_SelPropRow.Record.Expanded = true;
							newProp.ParentId = _SelProp.Id;
							_SelProp.ChildProperties.Add(newProp);
							break;
						case TaskDialogButton.No:
							rec = rptProps.Records.Insert(_SelPropRow.Record.Index + 1);
							_Props.Add(newProp);
							break;
						case TaskDialogButton.Cancel:
							return;
					}
				}
				else if (_SelPropRow.ParentRow != null)
				{
					// The new row starts with 1703 in both check cells, so the parent's and the
					// header's cells are set to 1703 to match.
					_SelPropRow.ParentRow.Record[0].Icon = 1703;
					_SelPropRow.ParentRow.Record[1].Icon = 1703;
					rec = _SelPropRow.ParentRow.Record;
					newProp.ParentId = ((TemplateProperty)rec.Tag).Id;
					((TemplateProperty)rec.Tag).ChildProperties.Add(newProp);
					rec = rec.Childs.Insert(_SelPropRow.Record.Index + 1);
				}
				else
				{
					rec = rptProps.Records.Insert(_SelPropRow.Record.Index + 1);
					_Props.Add(newProp);
				}
			}

			// rec stays null when the selection exists but the grid has no focused row, so nothing
			// is added in that case.
			if (rec == null) return;
			_FilterCol.Icon = 1703;
			_ShowCol.Icon = 1703;
			rec.AddItem().Icon = 1703;
			rec.AddItem().Icon = 1703;
			rec.AddItem(newProp.Name.Trim());
			rec.AddItem(0);
			rec.AddItem(newProp.Size);
			rec.AddItem(string.Empty); //newProp.Description
			rec.AddItem().Icon = 1719;
			rec.Tag = newProp;

			rptProps.Populate();
			// Focuses the Name column of the new row and opens its editor, so the user can type
			// the name straight away.
			rptProps.FocusedRow = rptProps.Rows.FindRowInTree(rec);
			rptProps.FocusedColumn = rptProps.Columns.Find(2);
			rptProps.FocusedRow.Selected = true;
			rptProps_SelectionChanged(null, null); //sync all menu commands

			RaiseOnChange(this, EventArgs.Empty);

			rptProps.Focus();
			rptProps.EditItem(rptProps.FocusedRow, rptProps.FocusedColumn);
		}

		/// <summary>
		/// With several rows selected, one confirmation covers them all. With one row, a prompt
		/// appears only for saved properties in a saved template or view. Unsaved items (Id &lt; 1)
		/// are removed from their parent collection. Saved items stay in the model with
		/// DropProperty set and the name they had when loaded.
		/// </summary>
		private void DeleteProp()
		{
			TemplateProperties parentObj;
			rptProps.Focus();
			rptProps.Select();
			if (rptProps.GetSelRowsSize() > 1)
			{
				if (TaskDialog.Show(ResModule.LoadResString(146), TaskDialogIcon.Information, TaskDialogButton.YesNo) == TaskDialogButton.No) return;
				foreach (ReportRow row in rptProps.SelectedRows)
				{
					var selProp = (TemplateProperty)row.Record.Tag;
					parentObj = row.ParentRow == null ? _Props : ((TemplateProperty)row.ParentRow.Record.Tag).ChildProperties;
					if (selProp.Id < 1)
					{
						parentObj.Remove(selProp.Id);
					}
					else
					{
						selProp.Name = _OriginalNames[selProp.Id];
						selProp.DropProperty = true;
						if (selProp.HasChildren)
						{
							// Removing a child shifts the later children down by one, so i is
							// stepped back to avoid skipping the next one.
							for (int i = 0; i < selProp.ChildProperties.Count; i++)
							{
								TemplateProperty chProp = selProp.ChildProperties[i];
								if (chProp.Id < 1)
								{
									selProp.ChildProperties.Remove(chProp.Id);
									i--;
								}
								else
								{
									chProp.Name = _OriginalNames[chProp.Id];
									chProp.DropProperty = true;
								}
							}
						}
					}
				}
				rptProps.RemoveSelected();
				rptProps.Populate();
			}
			else
			{
				if (rptProps.FocusedRow == null) return;
				_SelPropRow = rptProps.FocusedRow;
				var selProp = (TemplateProperty)_SelPropRow.Record.Tag;
				parentObj = _SelPropRow.ParentRow == null ? _Props : ((TemplateProperty)_SelPropRow.ParentRow.Record.Tag).ChildProperties;
				// In a new template or view nothing is stored yet, so the property is removed
				// outright without a prompt.
				if (_IsNew || selProp.Id < 1)
				{
					parentObj.Remove(selProp);
				}
				else
				{
					if (TaskDialog.Show(ResModule.LoadResString(selProp.ChildProperties.Count == 0 ? 132 : 133, selProp.Name), TaskDialogIcon.Information, TaskDialogButton.YesNo) == TaskDialogButton.No) return;
					selProp.Name = _OriginalNames[selProp.Id];
					selProp.DropProperty = true;
				}

				rptProps.RemoveRowEx(_SelPropRow);
				rptProps.Populate();
			}

			rptProps_SelectionChanged(null, null); //sync all menu commands
			RaiseOnChange(this, EventArgs.Empty);
		}

		/// <summary>
		/// Moves the focused row one place among its siblings and does nothing at either end. Only
		/// the grid records move. Position in the model is written from this order when
		/// ValidateProp runs.
		/// </summary>
		private void MoveProp(bool bUp)
		{
			rptProps.Focus();
			rptProps.Select();
			_SelPropRow = rptProps.FocusedRow;
			if (_SelPropRow.ParentRow != null)
			{
				// ReSharper disable once PossibleNullReferenceException
				ReportRow parentRow = _SelPropRow.ParentRow ;
				if (bUp)
				{
					if (parentRow.Childs[0].Equals(_SelPropRow)) return;
				}
				else
				{
					if (parentRow.Childs[parentRow.Childs.Count - 1].Equals(_SelPropRow)) return;
				}
			}
			else
			{
				if (bUp)
				{
					if (rptProps.Rows[0].Equals(_SelPropRow)) return;
				}
				else
				{
					if (rptProps.Rows[rptProps.Rows.Count - 1].Equals(_SelPropRow)) return;
				}
			}

			// The record is first held in a scratch collection created by the grid, then taken out
			// of its parent list and inserted at the neighbour's index. For example, moving the
			// record at index 2 up removes it from 2 and inserts it at 1.
			ReportRecords recs = rptProps.CreateRecords();
			int cIndex = _SelPropRow.Record.Index;
			int nIndex = bUp ? cIndex - 1 : cIndex + 1;

			recs.InsertAt(0, _SelPropRow.Record);
			ReportRecords parRecs = _SelPropRow.ParentRow == null ? rptProps.Records : _SelPropRow.ParentRow.Record.Childs;
			parRecs.RemoveAt(cIndex);
			parRecs.InsertAt(nIndex, recs[0]);

			rptProps.FocusedRow = rptProps.Rows.FindRow(recs[0]);
			rptProps.FocusedRow.Selected = true;

			rptProps.Populate();
			rptProps_SelectionChanged(null, null); //sync all menu commands

			RaiseOnChange(this, EventArgs.Empty);
		}
		#endregion


		#region Template Views Layout		

		/// <summary>
		/// Attaches a view chosen in the manager's dialog. Views without properties, and views
		/// already attached (matched by Id), are rejected with a message. _Views is the same
		/// collection as _Template.Views.
		/// </summary>
		private void InsertView()
		{
			if (_MngRef.ShowSelectTemplateView(null) == DialogResult.OK)
			{
				TemplateView selView = _MngRef.SelTemplateView;
				if (selView.Properties.Count > 0)
				{
					if (_Template.Views.Find(selView.Id) == null)
					{
						_Views.Add(selView);
						ListViews();
						RaiseOnChange(this, EventArgs.Empty);
					}
					else
					{
						TaskDialog.Show(ResModule.LoadResString(159, selView.Name), TaskDialogIcon.Error);
					}
				}
				else
				{
					TaskDialog.Show(ResModule.LoadResString(169),TaskDialogIcon.Error);
				}
			}
		}

		/// <summary>
		/// Works only when exactly one group row is selected. The view comes from the Tag of the
		/// group's first child. A confirmation is asked only for a saved template.
		/// </summary>
		private void DeleteView()
		{
			if (rptViews.SelectedRows.Count == 1 && rptViews.SelectedRows[0].GroupRow)
			{
				if (rptViews.SelectedRows[0].Childs.Count == 0) return;
				var selView = (TemplateView)rptViews.SelectedRows[0].Childs[0].Record.Tag;
				if (_Template.Id > 0)
				{
					//if templateProps get dropped, they may contain view props that needs to be dropped as well!
					if (TaskDialog.Show(ResModule.LoadResString(161, selView.Name), TaskDialogIcon.Information, TaskDialogButton.YesNo) == TaskDialogButton.No) return;
				}

				_Views.Remove(selView.Id);
				rptViews.RemoveRowEx(rptViews.SelectedRows[0]);

				rptViews_SelectionChanged(null, null); //sync all menu commands
				RaiseOnChange(this, EventArgs.Empty);
			}
		}

		#endregion

		#region Template Properties Events
		/// <summary>
		/// In editable mode, Space on column 0 or 1 toggles that check, and on column 6 opens the
		/// property dialog.
		/// </summary>
		private void rptProps_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
		{
			if (_ReadOnly || rptProps.FocusedColumn == null || e.GetKeyCode() != Keys.Space) return;
			switch (rptProps.FocusedColumn.ItemIndex)
			{
				case 0:
					SetIncludeFilterState(rptProps.FocusedRow);
					break;
				case 1:
					SetShowInListState(rptProps.FocusedRow);
					break;
				case 6:
					ShowProperty();
					break;
			}
			rptProps.Populate();
			RaiseOnChange(this, EventArgs.Empty);
		}

		private void rptProps_BeginEdit(object sender, _DReportControlEvents_BeginEditEvent e)
		{
			if (e.column.ItemIndex == 2)
			{
				// Restricts what can be typed in the Name column to the listed letter, digit and
				// underscore ranges.
				GdmGlobals.EditFilter.Attach(rptProps.InplaceEditHwnd, EditFilterType.Custom, "[A-Z][a-z][0-9]_", CharacterCasing.Normal, null, EditFilterOption.None);
			}
		}

		private void rptProps_InplaceEditChanging(object sender, _DReportControlEvents_InplaceEditChangingEvent e)
		{
			// this will prevent params to start with numerals
			if (e.column.ItemIndex != 2 || string.IsNullOrWhiteSpace(e.newValue)) return;
			// InStr is 1-based and returns less than 1 when the first character is not a digit or
			// underscore, so the edit is allowed. For "9abc" the edit is cancelled and the caret
			// is moved to the start.
			if ("0123456789_".InStr(e.newValue.Mid(1, 1)) < 1) return;
			WinDeclarations.SendMessageByVal(new IntPtr(rptProps.InplaceEditHwnd),
				WinDeclarations.WindowMessages.EM_SETSEL, 0, 0);
			e.cancel = true;
		}

		private void rptProps_RowDblClick(object sender, _DReportControlEvents_RowDblClickEvent e)
		{
			ShowProperty();
		}

		/// <summary>
		/// A left click on column 0 or 1 toggles that check for the clicked row and marks the list
		/// as changed. Nothing happens in read-only mode.
		/// </summary>
		private void rptProps_MouseDownEvent(object sender, _DReportControlEvents_MouseDownEvent e)
		{
			if (_ReadOnly || e.GetMouseButtons() != MouseButtons.Left) return;
			ReportHitTestInfo hti = rptProps.HitTest(e.x, e.y);

			if ((hti.GetLocation() != XTPReportHitTestInfoCode.xtpHitTestReportArea && hti.GetLocation() != XTPReportHitTestInfoCode.xtpHitTestGroupBox) ||
				hti.Column == null || rptProps.Records.Count == 0) return;

			switch (hti.Column.ItemIndex)
			{
				case 0:
					SetIncludeFilterState(hti.Row);
					rptProps.Populate();
					RaiseOnChange(this,EventArgs.Empty);
					break;
				case 1:
					SetShowInListState(hti.Row);
					rptProps.Populate();
					RaiseOnChange(this, EventArgs.Empty);
					break;
			}
		}

		/// <summary>
		/// Column 6 opens the property dialog even in read-only mode, and the dialog is then given
		/// the ReadOnly flag.
		/// </summary>
		private void rptProps_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
		{
			if (e.GetMouseButtons() != MouseButtons.Left) return;
			ReportHitTestInfo hti = rptProps.HitTest(e.x, e.y);

			if ((hti.GetLocation() != XTPReportHitTestInfoCode.xtpHitTestReportArea && hti.GetLocation() != XTPReportHitTestInfoCode.xtpHitTestGroupBox) ||
				hti.Column == null || rptProps.Records.Count == 0) return;

			if (hti.Column.ItemIndex == 6)
			{
				ShowProperty();
			}
		}

		/// <summary>
		/// The type column can be edited only while Id is 0 or less. The size column can be edited
		/// only for String, Base64 or Enumeration.
		/// </summary>
		private void rptProps_RequestEdit(object sender, _DReportControlEvents_RequestEditEvent e)
		{
			if (_ReadOnly)
			{
				e.cancel = true;
				return;
			}
			
			var prop = (TemplateProperty)e.row.Record.Tag;
			switch (e.column.ItemIndex)
			{
				case 3:
					e.cancel = prop.Id > 0;
					break;
				case 4:
					e.cancel = !(prop.BaseType == BaseType.String || prop.BaseType == BaseType.Base64 || prop.BaseType == BaseType.Enumeration);
					break;
			}
		}

		/// <summary>
		/// Writes a committed cell edit back to the record's property, then raises OnChange.
		/// </summary>
		private void rptProps_ValueChanged(object sender, _DReportControlEvents_ValueChangedEvent e)
		{
			if (_ReadOnly) return;

			var prop = (TemplateProperty)e.row.Record.Tag;
			switch (e.column.ItemIndex)
			{
				case 2:
					prop.Name = Convert.ToString(e.item.Value).Trim();
					break;
				case 3:
					int dtId = Convert.ToInt32(e.item.Value);
					// Choosing -2 in the type combo opens the add-data-type dialog. On OK the
					// combo list is rebuilt and the new type is used. On cancel the cell text goes
					// back to the last chosen type's name, or to empty if that type is not found.
					if (dtId == -2)
					{
						if (_MngRef.ShowAddDataType(null) == DialogResult.OK)
						{
							_MngRef.PopulateTypeList(_DataTypeCol, MetaType.DataTypes, PopulateOption.SortItemsByName);
							DataType dt = _MngRef.SelDataType;
							e.item.Value = dt.Name.Trim();
							_SelDataTypeId = dt.Id;
							prop.DataTypeId = dt.Id;
							prop.BaseType = dt.BaseType;
						}
						else
						{
							DataType dt = _MngRef.DataTypes.Find(_SelDataTypeId);
							e.item.Value = dt != null ? dt.Name.Trim() : string.Empty;
						}
					}
					else
					{
						_SelDataTypeId = dtId;
						prop.DataTypeId = dtId;
						prop.BaseType = _MngRef.DataTypes.GetBaseType(dtId);
					}

					if (prop.BaseType == BaseType.String || prop.BaseType == BaseType.Base64 || prop.BaseType == BaseType.Enumeration)
					{
						if (prop.BaseType == BaseType.Enumeration)
						{
							prop.Size = Globals.GetAutoListEnumSize(prop.DefaultValue, prop.Size);
						}

						// A sized type with no size gets 10. For example, switching a size-0
						// property to String sets its Size to 10.
						if (prop.Size < 1)
						{
							prop.Size = 10;
						}

						e.row.Record[4].Value = prop.Size;
					}
					else
					{
						prop.Size = 0;
						e.row.Record[4].Value = 0;
					}

					// Accessor types get at least the Freeform version type. All other types are
					// reset to None.
					if (prop.BaseType.IsAccessor())
					{
						if (prop.VersionType < VersionType.Freeform)
						{
							prop.VersionType = VersionType.Freeform;
						}
					}
					else
					{
						prop.VersionType = VersionType.None;
					}

					if (prop.BaseType.IsAccessor() || prop.BaseType.IsReference() || prop.BaseType.IsStatic())
					{
						prop.IncludeInFilter = false;
						prop.ShowInList = false;

						e.row.Record[0].Icon = 1705;
						e.row.Record[1].Icon = 1705;
						_FilterCol.Icon = 1703;
						_ShowCol.Icon = 1703;
					}
					else
					{
						// A row moving from an accessor, reference or static type to another type
						// leaves 1705 behind and returns both check cells to 1703.
						if (e.row.Record[0].Icon == 1705)
						{
							e.row.Record[0].Icon = 1703;
							e.row.Record[1].Icon = 1703;
						}
					}
					break;
				case 4:
					prop.Size = Convert.ToInt32(e.item.Value);

					if (prop.BaseType == BaseType.Enumeration)
					{
						prop.Size = Globals.GetAutoListEnumSize(prop.DefaultValue, prop.Size);
						e.row.Record[4].Value = prop.Size;
					}

					break;
				case 5:
					prop.Description = Convert.ToString(e.item.Value).Trim();
					break;
			}
			RaiseOnChange(this, EventArgs.Empty);

		}

		/// <summary>
		/// Checks a type change before it is committed and cancels it with a message when the new
		/// type breaks a rule. Views cannot hold collections or structures. A row with children
		/// must stay a collection. Enumeration children cannot be enumerations, accessors or
		/// static. Structure children must be primitive and cannot be enumerations or static.
		/// </summary>
		private void rptProps_ValueChanging(object sender, _DReportControlEvents_ValueChangingEvent e)
		{
			if (_ReadOnly) return;
			if (e.column.ItemIndex == 3)
			{
				var dataType = _MngRef.DataTypes.GetBaseType(Convert.ToInt32(e.newValue));
				if (_IsView && (dataType.IsCollection() || dataType.IsStructure()))
				{
					TaskDialog.Show(ResModule.LoadResString(170, dataType.ToString()), TaskDialogIcon.Error);
					e.cancel = true;
				}
				else if (e.row.Childs.Count > 0 && !dataType.IsCollection())
				{
					TaskDialog.Show(ResModule.LoadResString(128), TaskDialogIcon.Error);
					e.cancel = true;
				}
				else if (e.row.ParentRow != null)
				{
					var parentBaseType = ((TemplateProperty)e.row.ParentRow.Record.Tag).BaseType;
					if (parentBaseType == BaseType.Enumeration)
					{
						if (dataType == BaseType.Enumeration || dataType.IsAccessor() || dataType.IsStatic())
						{
							TaskDialog.Show(ResModule.LoadResString(129, dataType.ToString()), TaskDialogIcon.Error);
							e.cancel = true;
						}
					}
					else if (parentBaseType.IsStructure()) //Structure...
					{
						if (dataType == BaseType.Enumeration || dataType.IsStatic() || dataType.IsPrimitive() == false)
						{
							TaskDialog.Show(ResModule.LoadResString(305, parentBaseType.ToString().ToLower(), dataType.ToString(), parentBaseType.ToString().ToLower()), TaskDialogIcon.Error);
							e.cancel = true;
						}
					}
				}
				rptProps.Focus();
			}
		}

		/// <summary>
		/// Keeps _SelPropRow and _SelProp only for a single selection. Any other count clears both,
		/// which disables the commands that need one row.
		/// </summary>
		private void rptProps_SelectionChanged(object sender, EventArgs e)
		{
			_SelPropRow = null;
			_SelProp = null;
			if (rptProps.SelectedRows.Count != 1) return;
			_SelPropRow = rptProps.SelectedRows[0];
			_SelProp = (TemplateProperty)_SelPropRow.Record.Tag;
		}

		/// <summary>
		/// Only a single selected group row sets _SelView, which is read from its first child's
		/// Tag.
		/// </summary>
		private void rptViews_SelectionChanged(object sender, EventArgs e)
		{
			_SelView = null;
			if (rptViews.SelectedRows.Count != 1 || !rptViews.SelectedRows[0].GroupRow) return;
			if (rptViews.SelectedRows[0].Childs.Count > 0)
			{
				_SelView = (TemplateView)rptViews.SelectedRows[0].Childs[0].Record.Tag;
			}
		}

		/// <summary>
		/// A null row means the header was clicked: the header's new state is the opposite of its
		/// current icon and is applied to every row, with children of collapsed rows visited
		/// through Childs. A parent row toggles its own flag and passes it to its children. A child
		/// toggles itself and then recomputes its parent from all siblings. The header icons are
		/// recomputed in every case.
		/// </summary>
		private void SetIncludeFilterState(ReportRow row)
		{
			if (row == null)
			{
				bool state = _FilterCol.Icon != 1702;
				_FilterCol.Icon = state ? 1702 : 1703;

				foreach (ReportRow rx in rptProps.Rows)
				{
					TemplateProperty item = (TemplateProperty)rx.Record.Tag;
					ReportRecord rec = rx.Record;
					SetIncludeFilterIcon(rec, item, state, item.BaseType);
					if (rx.Childs.Count > 0 && !rx.Expanded)
					{
						foreach (ReportRow rw in rx.Childs)
						{
							item = (TemplateProperty)rw.Record.Tag;
							rec = rw.Record;
							SetIncludeFilterIcon(rec, item, state, item.BaseType);
						}
					}
				}
			}
			else if (row.Childs.Count > 0)
			{
				// ReSharper disable once PossibleNullReferenceException
				var prop = (TemplateProperty)row.Record.Tag;
				// ReSharper disable once PossibleNullReferenceException
				ReportRecord rec = row.Record;
				// Turning filtering on forces ShowInList on as well, with 1704 in the browse cell.
				// Turning it off leaves ShowInList on and changes 1704 back to 1702.
				prop.IncludeInFilter = !prop.IncludeInFilter;
				bool state = prop.IncludeInFilter;
				rec[0].Icon = state ? 1702 : 1703;
				if (state)
				{
					prop.ShowInList = true;
					rec[1].Icon = 1704;
				}
				else if (rec[1].Icon == 1704)
				{
					rec[1].Icon = 1702;
				}

				foreach (ReportRow rw in row.Childs)
				{
					prop = (TemplateProperty)rw.Record.Tag;
					rec = rw.Record;
					SetIncludeFilterIcon(rec, prop, state, prop.BaseType);
				}
			}
			else
			{
				// ReSharper disable once PossibleNullReferenceException
				var prop = (TemplateProperty)row.Record.Tag;
				// ReSharper disable once PossibleNullReferenceException
				ReportRecord rec = row.Record;
				SetIncludeFilterIcon(rec, prop, !prop.IncludeInFilter, prop.BaseType);
				row = row.ParentRow;
				// ReSharper disable once PossibleNullReferenceException
				if (row != null)
				{
					prop = (TemplateProperty)row.Record.Tag;
					if (!prop.BaseType.IsAccessor() && !prop.BaseType.IsReference() && !prop.BaseType.IsStatic())
					{
						rec = row.Record;
						prop.IncludeInFilter = QueryCheckState(prop, 0);
						rec[0].Icon = prop.IncludeInFilter ? 1702 : 1703;
						if (prop.IncludeInFilter)
						{
							prop.ShowInList = true;
							rec[1].Icon = 1704;
						}
						else if (rec[1].Icon == 1704)
						{
							rec[1].Icon = 1702;
						}
					}
				}
			}

			_FilterCol.Icon = QueryCheckState(null, 0) ? 1702 : 1703;

			if (_FilterCol.Icon == 1702)
			{
				_ShowCol.Icon = 1704;
			}
			else
			{
				_ShowCol.Icon = QueryCheckState(null, 1) ? 1702 : 1703;
			}
		}
		
		/// <summary>
		/// Applies a filter state to one row. Accessor, reference and static properties are forced
		/// to false with 1705 in both cells, whatever state is passed in.
		/// </summary>
		private static void SetIncludeFilterIcon(ReportRecord record, TemplateProperty item, bool state, BaseType baseType)
		{
			if (!baseType.IsAccessor() && !baseType.IsReference() && !baseType.IsStatic())
			{
				item.IncludeInFilter = state;
				record[0].Icon = state ? 1702 : 1703;
				if (state)
				{
					item.ShowInList = true;
					record[1].Icon = 1704;
				}
				else if (record[1].Icon == 1704)
				{
					record[1].Icon = 1702;
				}
			}
			else
			{
				item.IncludeInFilter = false;
				item.ShowInList = false;

				record[0].Icon = 1705;
				record[1].Icon = 1705;
			}
		}

		/// <summary>
		/// The header toggle works only while the filter header is 1703, and a row toggle only
		/// while that row's filter cell is 1703. Rows included in the filter are skipped, because
		/// their browse setting is tied to the filter.
		/// </summary>
		private void SetShowInListState(ReportRow row)
		{
			if (row == null && _FilterCol.Icon == 1703)
			{
				bool state = _ShowCol.Icon != 1702;
				_ShowCol.Icon = state ? 1702 : 1703;

				foreach (ReportRow rx in rptProps.Rows.Cast<ReportRow>().Where(rx => ((TemplateProperty)rx.Record.Tag).IncludeInFilter == false))
				{
					TemplateProperty item = (TemplateProperty)rx.Record.Tag;
					SetShowInListIcon(rx.Record, item, state, item.BaseType);
					if (rx.Childs.Count > 0 && !rx.Expanded)
					{
						foreach (ReportRow rw in rx.Childs.Cast<ReportRow>().Where(rw => ((TemplateProperty)rw.Record.Tag).IncludeInFilter == false))
						{
							item = (TemplateProperty)rw.Record.Tag;
							SetShowInListIcon(rw.Record, item, state, item.BaseType);
						}
					}
				}
			}
			else if (row.Record[0].Icon == 1703)
			{
				// ReSharper disable once PossibleNullReferenceException
				ReportRecord rec = row.Record;
				// ReSharper disable once PossibleNullReferenceException
				var prop = (TemplateProperty)row.Record.Tag;

				// ReSharper disable once PossibleNullReferenceException
				if (row.Childs.Count > 0 && prop.IncludeInFilter == false)
				{
					prop.ShowInList = !prop.ShowInList;
					bool state = prop.ShowInList;
					rec[1].Icon = state ? 1702 : 1703;
					foreach (ReportRow rw in row.Childs.Cast<ReportRow>().Where(rw => ((TemplateProperty)rw.Record.Tag).IncludeInFilter == false))
					{
						prop = (TemplateProperty)rw.Record.Tag;
						SetShowInListIcon(rw.Record, prop, state, prop.BaseType);
					}
				}
				else if (prop.IncludeInFilter == false)
				{
					prop.ShowInList = !prop.ShowInList;
					rec[1].Icon = prop.ShowInList ? 1702 : 1703;
					row = row.ParentRow;
					// ReSharper disable once PossibleNullReferenceException
					if (row != null)
					{
						prop = (TemplateProperty)row.Record.Tag;
						if (!prop.BaseType.IsAccessor() && !prop.BaseType.IsReference() && !prop.BaseType.IsStatic())
						{
							rec = row.Record;
							prop.ShowInList = QueryCheckState(prop, 1);
							rec[1].Icon = prop.ShowInList ? 1702 : 1703;
						}
					}
				}
			}

			if (_FilterCol.Icon == 1702)
			{
				_ShowCol.Icon = 1704;
			}
			else
			{
				_ShowCol.Icon = QueryCheckState(null, 1) ? 1702 : 1703;
			}
		}
		
		/// <summary>
		/// Sets only the browse flag and its icon. Accessor, reference and static properties always
		/// get false and 1705.
		/// </summary>
		private static void SetShowInListIcon(ReportRecord record, TemplateProperty item, bool state, BaseType baseType)
		{
			if (!baseType.IsAccessor() && !baseType.IsReference() && !baseType.IsStatic())
			{
				item.ShowInList = state;
				record[1].Icon = state ? 1702 : 1703;
			}
			else
			{
				item.ShowInList = false; 
				record[1].Icon = 1705;
			}
		}

		/// <summary>
		/// Index 0 reads IncludeInFilter and any other index reads ShowInList, through reflection.
		/// For a given prop, the result is true unless an eligible child is false, so a parent with
		/// no eligible children gives true. With prop null, the top-level list is scanned: parents
		/// are judged by their children and leaves by themselves. The scan stops at the first
		/// false, and an empty list gives false. Accessor, reference and static properties are not
		/// eligible.
		/// </summary>
		private bool QueryCheckState(TemplateProperty prop, int index)
		{
			PropertyInfo info = typeof(TemplateProperty).GetProperty(index == 0 ? "IncludeInFilter" : "ShowInList");
			bool state = true;
			if (prop == null)
			{
				if (_Props.Count > 0)
				{
					foreach (TemplateProperty item in _Props)
					{
						if (item.ChildProperties.Count > 0)
						{
							if (item.ChildProperties.Any(cp => !cp.BaseType.IsAccessor() && !cp.BaseType.IsReference() && !cp.BaseType.IsStatic() && Convert.ToBoolean(info.GetValue(cp)) == false))
							{
								state = false;
							}
						}
						else if (!item.BaseType.IsAccessor() && !item.BaseType.IsReference() && !item.BaseType.IsStatic() && Convert.ToBoolean(info.GetValue(item)) == false)
						{
							state = false;
						}

						if (state == false) break;
					}
				}
				else
				{
					state = false;
				}
			}
			else if (prop.ChildProperties.Any(cp => !cp.BaseType.IsAccessor() && !cp.BaseType.IsReference() && !cp.BaseType.IsStatic() && Convert.ToBoolean(info.GetValue(cp)) == false))
			{
				state = false;
			}
			return state;
		}

		/// <summary>
		/// Records each property's loaded name once per Id, so the first name seen for an Id is
		/// kept. It recurses through children and enforces the filter-implies-browse rule on load.
		/// </summary>
		private void SetPropertyDefaults(TemplateProperties templateProperties)
		{
			foreach (TemplateProperty prop in templateProperties)
			{
				if (!_OriginalNames.ContainsKey(prop.Id))
				{
					_OriginalNames.Add(prop.Id, prop.Name);
				}

				//items added to the filter must show in the browse list, regardless of template/grid settings
				if (prop.IncludeInFilter) 
				{
					prop.ShowInList = true;
				}

				if (prop.ChildProperties.Count > 0)
				{
					SetPropertyDefaults(prop.ChildProperties);
				}
			}
		}

		#endregion

		#region Template Properties Events

		
		/// <summary>
		/// Moves focus to the grid of the tab that was just selected.
		/// </summary>
		private void TabCtl_Selected(object sender, TabControlEventArgs e)
		{
			if (e.TabPage.Equals(_ViewsTab))
			{
				rptViews.Select();
			}
			else if (e.TabPage.Equals(_PropsTab))
			{
				rptProps.Select();
			}
		}

		/// <summary>
		/// One handler serves all four property toolbar buttons and picks the action by sender.
		/// </summary>
		private void tsbAddProp_Click(object sender, EventArgs e)
		{
			if (sender.Equals(tsbAddProp))
			{
				InsertProp();
			}
			else if (sender.Equals(tsbDelProp))
			{
				DeleteProp();
			}
			else if (sender.Equals(tsbMovePropUp))
			{
				MoveProp(true);
			}
			else if (sender.Equals(tsbMovePropDown))
			{
				MoveProp(false);
			}
		}

		/// <summary>
		/// Shift with Insert, Delete, Up or Down runs the matching command only when the timer has
		/// enabled its button. The key is consumed either way.
		/// </summary>
		private void rptProps_PreviewKeyDownEvent(object sender, _DReportControlEvents_PreviewKeyDownEvent e)
		{
			if (_ReadOnly || !e.IsShiftPressed()) return;
			switch (e.GetKeyCode())
			{
				case Keys.Insert:
					if (tsbAddProp.Enabled) InsertProp();
					e.cancel = true;
					break;

				case Keys.Delete:
					if (tsbDelProp.Enabled) DeleteProp();
					e.cancel = true;
					break;

				case Keys.Up:
					if (tsbMovePropUp.Enabled) MoveProp(true);
					e.cancel = true;
					break;

				case Keys.Down:
					if (tsbMovePropDown.Enabled) MoveProp(false);
					e.cancel = true;
					break;
			}
		}

		/// <summary>
		/// One handler serves both view toolbar buttons.
		/// </summary>
		private void tsbAddView_Click(object sender, EventArgs e)
		{
			if (sender.Equals(tsbAddView))
			{
				InsertView();
			}
			else if (sender.Equals(tsbDelView))
			{
				DeleteView();
			}
		}

		private void rptViews_PreviewKeyDownEvent(object sender, _DReportControlEvents_PreviewKeyDownEvent e)
		{
			if (_ReadOnly || !e.IsShiftPressed()) return;
			switch (e.GetKeyCode())
			{
				case Keys.Insert:
					if (tsbAddView.Enabled) InsertView();
					e.cancel = true;
					break;
				case Keys.Delete:
					if (tsbDelView.Enabled) DeleteView();
					e.cancel = true;
					break;
			}
		}

		/// <summary>
		/// Every 210 ms it sets the enabled state of the visible tab's buttons from their Tag
		/// values, which match the image ids set in InitPropsTab and InitViewTab. Convert.ToInt32
		/// reads a tag whether it is stored as a number or as text. Move up needs a record index
		/// above 0, and move down needs a next sibling row. Unknown tags keep their current state.
		/// </summary>
		private void CmdTimer_Tick(object sender, EventArgs e)
		{
			if (TabCtl.SelectedTab.Equals(_ViewsTab))
			{
				foreach (ToolStripItem item in tsViews.Items)
				{
					item.Enabled = Convert.ToInt32(item.Tag) switch
					{
						521 => !_ReadOnly && _Views != null,
						757 => !_ReadOnly && _SelView != null,
						_ => item.Enabled,
					};
				}
			}
			else if (TabCtl.SelectedTab.Equals(_PropsTab))
			{
				foreach (ToolStripItem item in tsProps.Items)
				{
					item.Enabled = Convert.ToInt32(item.Tag) switch
					{
						600 => !_ReadOnly,
						757 => (!_ReadOnly && _SelProp != null) || rptProps.GetSelRowsSize() > 0,
						1711 => !_ReadOnly && _SelPropRow != null && _SelPropRow.Record.Index > 0,
						1713 => !_ReadOnly && _SelPropRow?.NextSiblingRow != null,
						_ => item.Enabled,
					};
				}
			}
		}

		#endregion

		#region OnDataType - Event Sync

		/// <summary>
		/// Rebuilds the type combo when a data type is created or deleted. This rebuild also adds
		/// the add-new entry, which the first population in Initialize leaves out.
		/// </summary>
		private void Sync_OnDataType(object sender, ExecutionEventArgs e)
		{
			if (e.Method == ExecutionMethod.Created || e.Method == ExecutionMethod.Deleted)
			{
				_MngRef.PopulateTypeList(_DataTypeCol, MetaType.DataTypes, PopulateOption.SortItemsByName | PopulateOption.AddNewItem);
			}
		}

		#endregion

		#region OnChange - Event Pattern

		/// <summary>
		/// Handlers are kept in a list that is created on first subscription. RaiseOnChange calls
		/// them in order and skips null entries.
		/// </summary>
		private List<EventHandler> e_OnChange;
		public event EventHandler OnChange
		{
			add { (e_OnChange ??= new List<EventHandler>()).Add(value); }
			remove { e_OnChange?.Remove(value); }
		}
		protected internal void RaiseOnChange(object sender, EventArgs e)
		{
			e_OnChange?.ForEach(h => h?.Invoke(sender, e));
		}

		#endregion

		#region UserControl Events

		/// <summary>
		/// Must run before InitializeTemplate or InitializeView. It sets _MngRef, creates the grid
		/// columns and the _FilterCol, _ShowCol and _DataTypeCol fields that ListProperties uses,
		/// fills the type combo, subscribes to data type changes and starts the command timer.
		/// </summary>
		public void Initialize(TypesManager manager)
		{
			_MngRef = manager;

			InitViewTab();
			InitPropsTab();

			_MngRef.PopulateTypeList(_DataTypeCol, MetaType.DataTypes, PopulateOption.SortItemsByName );
			_MngRef.OnDataType += Sync_OnDataType;

			CmdTimer = new Timer {Interval = 210, Enabled = true};
			CmdTimer.Tick += CmdTimer_Tick;
		}

		/// <summary>
		/// Undoes what Initialize set up. Both checks allow for a control that was disposed without
		/// Initialize having run.
		/// </summary>
		private void TemplatePropertiesView_Disposed(object sender, EventArgs e)
		{
			if (CmdTimer != null)
			{
				CmdTimer.Tick -= CmdTimer_Tick;
				CmdTimer.Dispose();
			}

			if (_MngRef != null)
			{
				_MngRef.OnDataType -= Sync_OnDataType;
			}
		}
		#endregion

		#region Implementation Methods

		/// <summary>
		/// Switches to the Properties tab only when that tab is currently present.
		/// </summary>
		public void SelectPropertiesTab()
		{
			if (PropertiesTab && !TabCtl.SelectedTab.Equals(_PropsTab))
			{
				TabCtl.SelectedTab = _PropsTab;
			}
		}

		public void SelectViewTab()
		{
			if (ViewTab && !TabCtl.SelectedTab.Equals(_ViewsTab))
			{
				TabCtl.SelectedTab = _ViewsTab;
			}
		}

		#endregion

		#region Properties
		/// <summary>
		/// Adding or removing the page changes which tabs are shown. The Properties tab is always
		/// inserted at index 1 and the Views tab at index 0, so Views stays first whenever both are
		/// present.
		/// </summary>
		public bool PropertiesTab
		{
			get => TabCtl.TabPages.Contains(_PropsTab);
			set
			{
				if (value)
				{
					if (!TabCtl.TabPages.Contains(_PropsTab))
					{
						TabCtl.TabPages.Insert(1, _PropsTab);
					}
				}
				else if (TabCtl.TabPages.Contains(_PropsTab))
				{
					TabCtl.TabPages.Remove(_PropsTab);
				}
			}
		}

		public bool ViewTab
		{
			get => TabCtl.TabPages.Contains(_ViewsTab);
			set
			{
				if (value)
				{
					if (!TabCtl.TabPages.Contains(_ViewsTab))
					{
						TabCtl.TabPages.Insert(0, _ViewsTab);
					}
				}
				else if (TabCtl.TabPages.Contains(_ViewsTab))
				{
					TabCtl.TabPages.Remove(_ViewsTab);
				}
			}
		}
		#endregion

		#region Initialization
		
		/// <summary>
		/// Item 2 of the toolbar is the separator, so the buttons are at indices 0, 1, 3 and 4. The
		/// name limit of 35, the size spin range of 1 to 4000 and the constrained type combo set
		/// the editing bounds that ValidateProp and the edit events also check.
		/// </summary>
		private void InitPropsTab()
		{
			ToolStripItem item = tsProps.Items[0];
			item.ToolTipText = "Add Property (Shift+Ins)";
			item.Image = GlobalResources.LoadGlbResImage(600);
			item.Tag = 600;

			item = tsProps.Items[1];
			item.ToolTipText = "Delete Property (Shift+Del)";
			item.Image = GlobalResources.LoadGlbResImage(757);
			item.Tag = 757;

			item = tsProps.Items[3];
			item.ToolTipText = "Move Property Up (Shift+Up Arrow)";
			item.Image = GlobalResources.LoadGlbResImage(1711);
			item.Tag = 1711;

			item = tsProps.Items[4];
			item.ToolTipText = "Move Property Down (Shift+Down Arrow)";
			item.Image = GlobalResources.LoadGlbResImage(1713);
			item.Tag = "1713";

			rptProps.AllowColumnRemove = false;
			rptProps.AllowColumnReorder = false;
			rptProps.AllowColumnSort = false;
			rptProps.AllowEdit = true;
			rptProps.EditOnClick = true;
			rptProps.FocusSubItems = true;
			rptProps.MultipleSelection = true;

			rptProps.ShowRowFocus = false;
			rptProps.Icons = ResourceManager.ReportIcons;
			rptProps.PaintManager.TreeIndent = 20;
			rptProps.PaintManager.HorizontalGridStyle = XTPReportGridStyle.xtpReportGridSmallDots;

			if (rptProps.Columns.Count > 0)
			{
				rptProps.Columns.DeleteAll();
			}

			_FilterCol = rptProps.Columns.Add(0, "Enable for filtering", 1703, string.Empty, ReportColumnOption.None);
			_ShowCol = rptProps.Columns.Add(1, "Enable for browsing", 1703, string.Empty, ReportColumnOption.None);
			ReportColumn col = rptProps.Columns.Add(2, "Name", 120, ReportColumnOption.None);
			col.EditOptions.MaxLength = 35;
			col.EditOptions.SelectTextOnEdit = true;
			_DataTypeCol = rptProps.Columns.Add(3, "Type", 120, ReportColumnOption.Editable);
			_DataTypeCol.EditOptions.AllowEdit = true;
			_DataTypeCol.EditOptions.ConstraintEdit = true;
			_DataTypeCol.EditOptions.AddComboButton(false);
			_DataTypeCol.EditOptions.GetInplaceButton(0).InsideCellButton = true;
			col = rptProps.Columns.Add(4, "Size", 65, ReportColumnOption.Editable);
			col.EditOptions.EditControlStyle = XTPReportEditStyle.xtpEditStyleNumber;
			col.EditOptions.MaxLength = 5;
			col.EditOptions.SelectTextOnEdit = true;
			col.EditOptions.AddSpinButton(false);
			ReportInplaceButton btn = col.EditOptions.GetInplaceButton(0);
			btn.InsideCellButton = true;
			btn.SpinButtonMin = 1;
			btn.SpinButtonMax = 4000;
			col = rptProps.Columns.Add(5, "Description", 105, ReportColumnOption.Editable);
			col.EditOptions.MaxLength = 200;
			rptProps.Columns.Add(6, "More options...", 1721, string.Empty, ReportColumnOption.None);

			WinDeclarations.ShowWindow(rptProps.Handle, 1); //prevent 'jerky' Reporter...
		}
		
		/// <summary>
		/// Builds a read-only Views grid grouped by the View column, which is why its selection and
		/// delete code work on group rows.
		/// </summary>
		private void InitViewTab()
		{
			ToolStripItem item = tsViews.Items[0];
			item.ToolTipText = "Add Template View (Shift+Ins)";
			item.Image = GlobalResources.LoadGlbResImage(521);
			item.Tag = 521;

			item = tsViews.Items[1];
			item.ToolTipText = "Delete Template View (Shift+Del)";
			item.Image = GlobalResources.LoadGlbResImage(757);
			item.Tag = 757;

			rptViews.AllowColumnRemove = false;
			rptViews.AllowColumnReorder = false;
			rptViews.AllowColumnSort = false;
			rptViews.AllowEdit = false;

			rptViews.ShowRowFocus = false;
			rptViews.Icons = ResourceManager.ReportIcons;
			rptViews.PaintManager.TreeIndent = 20;
			rptViews.PaintManager.HorizontalGridStyle = XTPReportGridStyle.xtpReportGridSmallDots;

			if (rptViews.Columns.Count > 0)
			{
				rptViews.Columns.DeleteAll();
				rptViews.GroupsOrder.DeleteAll();
			}

			rptViews.Columns.Add(0, "Enabled for filtering", 1701, string.Empty, ReportColumnOption.None);
			rptViews.Columns.Add(1, "Enabled for browsing", 1701, string.Empty, ReportColumnOption.None);
			rptViews.Columns.Add(2, "Name", 120, ReportColumnOption.Sortable | ReportColumnOption.Groupable).TreeColumn = true;
			rptViews.Columns.Add(3, "Type", 120, ReportColumnOption.Visible);
			rptViews.Columns.Add(4, "Size", 50, ReportColumnOption.Visible);
			rptViews.Columns.Add(5, "Description", 120, ReportColumnOption.Visible);
			rptViews.Columns.Add(6, "View", 100, ReportColumnOption.Visible | ReportColumnOption.Groupable);
			rptViews.GroupsOrder.Add(rptViews.Columns[6]);
			WinDeclarations.ShowWindow(rptViews.Handle, 1);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Designer layout. Both view buttons share tsbAddView_Click and all four property buttons
		/// share tsbAddProp_Click, and the grid events are wired to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TemplatePropertiesView));
			this.TabCtl = new TabControl();
			this.tpViews = new TabPage();
			this.rptViews = new AxReportControl();
			this.pnlViewCmds = new Panel();
			this.tsViews = new ToolStrip();
			this.tsbAddView = new ToolStripButton();
			this.tsbDelView = new ToolStripButton();
			this.tpProps = new TabPage();
			this.rptProps = new AxReportControl();
			this.pnlPropCmds = new Panel();
			this.tsProps = new ToolStrip();
			this.tsbAddProp = new ToolStripButton();
			this.tsbDelProp = new ToolStripButton();
			this.tsSep1 = new ToolStripSeparator();
			this.tsbMovePropUp = new ToolStripButton();
			this.tsbMovePropDown = new ToolStripButton();
			this.TabCtl.SuspendLayout();
			this.tpViews.SuspendLayout();
			((ISupportInitialize)this.rptViews).BeginInit();
			this.pnlViewCmds.SuspendLayout();
			this.tsViews.SuspendLayout();
			this.tpProps.SuspendLayout();
			((ISupportInitialize)this.rptProps).BeginInit();
			this.pnlPropCmds.SuspendLayout();
			this.tsProps.SuspendLayout();
			this.SuspendLayout();
			// 
			// TabCtl
			// 
			this.TabCtl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.TabCtl.Controls.Add(this.tpViews);
			this.TabCtl.Controls.Add(this.tpProps);
			this.TabCtl.Location = new Point(0, 0);
			this.TabCtl.Name = "TabCtl";
			this.TabCtl.SelectedIndex = 0;
			this.TabCtl.Size = new Size(447, 311);
			this.TabCtl.TabIndex = 0;
			this.TabCtl.Selected += new TabControlEventHandler(this.TabCtl_Selected);
			// 
			// tpViews
			// 
			this.tpViews.Controls.Add(this.rptViews);
			this.tpViews.Controls.Add(this.pnlViewCmds);
			this.tpViews.Location = new Point(4, 22);
			this.tpViews.Name = "tpViews";
			this.tpViews.Padding = new Padding(3);
			this.tpViews.Size = new Size(439, 285);
			this.tpViews.TabIndex = 0;
			this.tpViews.Text = "Views";
			this.tpViews.UseVisualStyleBackColor = true;
			// 
			// rptViews
			// 
			this.rptViews.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.rptViews.Location = new Point(3, 32);
			this.rptViews.Name = "rptViews";
			this.rptViews.OcxState = (AxHost.State)resources.GetObject("rptViews.OcxState");
			this.rptViews.Size = new Size(431, 248);
			this.rptViews.TabIndex = 0;
			this.rptViews.SelectionChanged += new EventHandler(this.rptViews_SelectionChanged);
			this.rptViews.PreviewKeyDownEvent += new _DReportControlEvents_PreviewKeyDownEventHandler(this.rptViews_PreviewKeyDownEvent);
			// 
			// pnlViewCmds
			// 
			this.pnlViewCmds.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.pnlViewCmds.Controls.Add(this.tsViews);
			this.pnlViewCmds.Location = new Point(387, 5);
			this.pnlViewCmds.Name = "pnlViewCmds";
			this.pnlViewCmds.Size = new Size(47, 24);
			this.pnlViewCmds.TabIndex = 2;
			// 
			// tsViews
			// 
			this.tsViews.BackColor = Color.Transparent;
			this.tsViews.Dock = DockStyle.None;
			this.tsViews.GripStyle = ToolStripGripStyle.Hidden;
			this.tsViews.Items.AddRange(new ToolStripItem[] { this.tsbAddView, this.tsbDelView });
			this.tsViews.Location = new Point(0, 0);
			this.tsViews.Name = "tsViews";
			this.tsViews.RenderMode = ToolStripRenderMode.Professional;
			this.tsViews.Size = new Size(49, 25);
			this.tsViews.TabIndex = 0;
			this.tsViews.Text = "ToolStrip1";
			// 
			// tsbAddView
			// 
			this.tsbAddView.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsbAddView.Image = (Image)resources.GetObject("tsbAddView.Image");
			this.tsbAddView.ImageTransparentColor = Color.Magenta;
			this.tsbAddView.Name = "tsbAddView";
			this.tsbAddView.Size = new Size(23, 22);
			this.tsbAddView.Text = "ToolStripButton1";
			this.tsbAddView.Click += new EventHandler(this.tsbAddView_Click);
			// 
			// tsbDelView
			// 
			this.tsbDelView.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsbDelView.Image = (Image)resources.GetObject("tsbDelView.Image");
			this.tsbDelView.ImageTransparentColor = Color.Magenta;
			this.tsbDelView.Name = "tsbDelView";
			this.tsbDelView.Size = new Size(23, 22);
			this.tsbDelView.Text = "ToolStripButton2";
			this.tsbDelView.Click += new EventHandler(this.tsbAddView_Click);
			// 
			// tpProps
			// 
			this.tpProps.Controls.Add(this.rptProps);
			this.tpProps.Controls.Add(this.pnlPropCmds);
			this.tpProps.Location = new Point(4, 22);
			this.tpProps.Name = "tpProps";
			this.tpProps.Padding = new Padding(3);
			this.tpProps.Size = new Size(439, 285);
			this.tpProps.TabIndex = 1;
			this.tpProps.Text = "Properties";
			this.tpProps.UseVisualStyleBackColor = true;
			// 
			// rptProps
			// 
			this.rptProps.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.rptProps.Location = new Point(3, 32);
			this.rptProps.Name = "rptProps";
			this.rptProps.OcxState = (AxHost.State)resources.GetObject("rptProps.OcxState");
			this.rptProps.Size = new Size(431, 248);
			this.rptProps.TabIndex = 1;
			this.rptProps.RowDblClick += new _DReportControlEvents_RowDblClickEventHandler(this.rptProps_RowDblClick);
			this.rptProps.SelectionChanged += new EventHandler(this.rptProps_SelectionChanged);
			this.rptProps.KeyUpEvent += new _DReportControlEvents_KeyUpEventHandler(this.rptProps_KeyUpEvent);
			this.rptProps.ValueChanged += new _DReportControlEvents_ValueChangedEventHandler(this.rptProps_ValueChanged);
			this.rptProps.MouseDownEvent += new _DReportControlEvents_MouseDownEventHandler(this.rptProps_MouseDownEvent);
			this.rptProps.MouseUpEvent += new _DReportControlEvents_MouseUpEventHandler(this.rptProps_MouseUpEvent);
			this.rptProps.RequestEdit += new _DReportControlEvents_RequestEditEventHandler(this.rptProps_RequestEdit);
			this.rptProps.ValueChanging += new _DReportControlEvents_ValueChangingEventHandler(this.rptProps_ValueChanging);
			this.rptProps.PreviewKeyDownEvent += new _DReportControlEvents_PreviewKeyDownEventHandler(this.rptProps_PreviewKeyDownEvent);
			this.rptProps.BeginEdit += new _DReportControlEvents_BeginEditEventHandler(this.rptProps_BeginEdit);
			this.rptProps.InplaceEditChanging += new _DReportControlEvents_InplaceEditChangingEventHandler(this.rptProps_InplaceEditChanging);
			// 
			// pnlPropCmds
			// 
			this.pnlPropCmds.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.pnlPropCmds.Controls.Add(this.tsProps);
			this.pnlPropCmds.Location = new Point(335, 5);
			this.pnlPropCmds.Name = "pnlPropCmds";
			this.pnlPropCmds.Size = new Size(99, 24);
			this.pnlPropCmds.TabIndex = 3;
			// 
			// tsProps
			// 
			this.tsProps.BackColor = Color.Transparent;
			this.tsProps.Dock = DockStyle.None;
			this.tsProps.GripStyle = ToolStripGripStyle.Hidden;
			this.tsProps.Items.AddRange(new ToolStripItem[] { this.tsbAddProp, this.tsbDelProp, this.tsSep1, this.tsbMovePropUp, this.tsbMovePropDown });
			this.tsProps.Location = new Point(0, 0);
			this.tsProps.Name = "tsProps";
			this.tsProps.RenderMode = ToolStripRenderMode.Professional;
			this.tsProps.Size = new Size(101, 25);
			this.tsProps.TabIndex = 0;
			this.tsProps.Text = "ToolStrip1";
			// 
			// tsbAddProp
			// 
			this.tsbAddProp.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsbAddProp.Image = (Image)resources.GetObject("tsbAddProp.Image");
			this.tsbAddProp.ImageTransparentColor = Color.Magenta;
			this.tsbAddProp.Name = "tsbAddProp";
			this.tsbAddProp.Size = new Size(23, 22);
			this.tsbAddProp.Text = "ToolStripButton1";
			this.tsbAddProp.Click += new EventHandler(this.tsbAddProp_Click);
			// 
			// tsbDelProp
			// 
			this.tsbDelProp.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsbDelProp.Image = (Image)resources.GetObject("tsbDelProp.Image");
			this.tsbDelProp.ImageTransparentColor = Color.Magenta;
			this.tsbDelProp.Name = "tsbDelProp";
			this.tsbDelProp.Size = new Size(23, 22);
			this.tsbDelProp.Text = "ToolStripButton2";
			this.tsbDelProp.Click += new EventHandler(this.tsbAddProp_Click);
			// 
			// tsSep1
			// 
			this.tsSep1.Name = "tsSep1";
			this.tsSep1.Size = new Size(6, 25);
			// 
			// tsbMovePropUp
			// 
			this.tsbMovePropUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsbMovePropUp.Image = (Image)resources.GetObject("tsbMovePropUp.Image");
			this.tsbMovePropUp.ImageTransparentColor = Color.Magenta;
			this.tsbMovePropUp.Name = "tsbMovePropUp";
			this.tsbMovePropUp.Size = new Size(23, 22);
			this.tsbMovePropUp.Text = "ToolStripButton3";
			this.tsbMovePropUp.Click += new EventHandler(this.tsbAddProp_Click);
			// 
			// tsbMovePropDown
			// 
			this.tsbMovePropDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsbMovePropDown.Image = (Image)resources.GetObject("tsbMovePropDown.Image");
			this.tsbMovePropDown.ImageTransparentColor = Color.Magenta;
			this.tsbMovePropDown.Name = "tsbMovePropDown";
			this.tsbMovePropDown.Size = new Size(23, 22);
			this.tsbMovePropDown.Text = "ToolStripButton4";
			this.tsbMovePropDown.Click += new EventHandler(this.tsbAddProp_Click);
			// 
			// TemplatePropertiesView
			// 
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.TabCtl);
			this.MinimumSize = new Size(250, 100);
			this.Name = "TemplatePropertiesView";
			this.Size = new Size(447, 311);
			this.Disposed += new EventHandler(this.TemplatePropertiesView_Disposed);
			this.TabCtl.ResumeLayout(false);
			this.tpViews.ResumeLayout(false);
			((ISupportInitialize)this.rptViews).EndInit();
			this.pnlViewCmds.ResumeLayout(false);
			this.pnlViewCmds.PerformLayout();
			this.tsViews.ResumeLayout(false);
			this.tsViews.PerformLayout();
			this.tpProps.ResumeLayout(false);
			((ISupportInitialize)this.rptProps).EndInit();
			this.pnlPropCmds.ResumeLayout(false);
			this.pnlPropCmds.PerformLayout();
			this.tsProps.ResumeLayout(false);
			this.tsProps.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

	}
}

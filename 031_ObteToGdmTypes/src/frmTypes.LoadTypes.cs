/*
 * Rebuilds the report grid for the metadata category selected in the type tree. The column layout
 * of the category shown until now is saved first, then all records and columns are cleared. A
 * switch then sets the menu command flags, adds that category's columns, restores its saved layout
 * and adds one record per item read from _MngRef, keeping the item in the record's Tag. The shield
 * column is shown only if some row reported a shield, and the grid is populated before ShowDetails
 * is called.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XtremeReportControl;
using XtremeCommandBars;
using XtremeDockingPane;


using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Tools;

namespace ObteTo.Gdm.Types
{
	internal partial class frmTypes : System.Windows.Forms.Form
	{
		/// <summary>
		/// Called whenever the selected tree node must be reflected in rptClient; relies on
		/// _SelType still holding the previously displayed category on entry so its layout can be
		/// saved before it is replaced.
		/// </summary>
		private void LoadTypes()
		{
			
			// The WaitCursor object is disposed when the using block exits, whether it completes
			// normally or throws.
			using (new WaitCursor())
			{
				// Layout is saved under the key of the old category while its columns still exist;
				// it is skipped when _SelType is not above zero or when there are no columns yet,
				// such as on the first load.
				if (_SelType > 0 && rptClient.Columns.Count > 0)
				{
					SettingsManager.SaveState(rptClient.GetStateKey((int) _SelType), rptClient);
				}
	
				// Reset before the grid is cleared, so if a later step throws, the next call will
				// not try to save the state of an emptied grid under the old category's key.
				_SelType = MetaType.None;
				
				rptClient.Records.DeleteAll();
				rptClient.Columns.DeleteAll();
	
				bool bShield = false;
				// Precondition: a node is selected and its Tag holds a MetaType value, otherwise
				// this cast fails.
				_SelType = (MetaType) tvTypes.SelectedNode.Tag;
				
				// Columns 0 and 1 are common to every category; column index 1 is the shield
				// column whose visibility is decided after the switch.
				rptClient.Columns.Add(0, "Icon", 1700, "Icon", (ReportColumnOption)64);
				// Removing the shield column is disallowed only in the root view.
				rptClient.Columns.Add(1, "Shield", 1620, "Shield", (ReportColumnOption)12).AllowRemove = (_SelType != MetaType.None);
				switch (_SelType)
				{
					// Root view: lists the child nodes of the first tree node as summary rows,
					// with no RestoreState call, so this layout is neither restored here nor saved
					// by the check above.
					case MetaType.None:
						// No menu commands apply to the summary rows.
						_CmdFlags = 0;
						
						rptClient.Columns.Add(2, "Name", 100, (ReportColumnOption) 117);
						rptClient.Columns.Add(3, "Description", 100, (ReportColumnOption) 125);
	
						// Each record gets exactly four items, matching columns 0 to 3 added for
						// this case.
						foreach (TreeNode tn in tvTypes.Nodes[0].Nodes)
						{
							XtremeReportControl.ReportRecord rec = rptClient.Records.Add();
							// The icon index comes from parsing the node's ImageKey as an integer.
							rec.AddItem("").Icon = (int) tn.ImageKey.ParseInteger();
							rec.AddItem("");
							rec.AddItem(tn.Text);
							// For a node whose text is "Unit Types", the description reads
							// "Contains " followed by that text passed through LCase.
							rec.AddItem("Contains " + tn.Text.LCase());
							// Unlike the other cases, the Tag holds the node's Name string rather
							// than an API object.
							rec.Tag = tn.Name;
						}
						break;
					case MetaType.AccessTypes:
						// Access types expose only the View command, so they cannot be added or
						// assigned from here.
						_CmdFlags = MenuCmdFlag.View;
	
						rptClient.Columns.Add(2, "Id", 30, (ReportColumnOption)8253);
						rptClient.Columns.Add(3, "Name", 100, (ReportColumnOption) 117);
						rptClient.Columns.Add(4, "Accessor", 100, (ReportColumnOption) 127);
						rptClient.Columns.Add(5, "Description", 100, (ReportColumnOption) 125);
	
						// Restore must come after the columns are added so the saved widths, order
						// and visibility apply to the columns just created; every case below
						// follows the same order.
						SettingsManager.RestoreState(rptClient.GetStateKey((int) _SelType), rptClient);
						foreach (ObteTo.Gdm.API.AccessType info in _MngRef.AccessTypes)
						{
							ReportRecord rec = rptClient.Records.Add();
							rec.AddItem("").Icon = 1102;
							// SetColumnShield is given the item's Permission; if it returns true
							// for any row, bShield turns on the shield column for the whole grid.
							if (rec.AddItem("").SetColumnShield(info.Permission)) bShield = true;
							rec.AddItem(info.Id);
							rec.AddItem(Strings.Trim(info.Name));
							rec.AddItem(Strings.Trim(info.Accessor));
							rec.AddItem(Strings.Trim(info.Description));
							// System-defined items are drawn grayed; they remain in the list and
							// keep their Tag.
							if (info.IsSystem) rec.SetGrayed(true);
							// Storing the API object lets command handlers act on the selected row
							// without looking the item up again.
							rec.Tag = info;
						}
						break;
					case MetaType.DataTypes:
						_CmdFlags = MenuCmdFlag.Add | MenuCmdFlag.Assign;
						
						rptClient.Columns.Add(2, "Id", 30, (ReportColumnOption)8253);
						rptClient.Columns.Add(3, "Code", 100, (ReportColumnOption) 125);
						rptClient.Columns.Add(4, "Name", 100, (ReportColumnOption) 117);
						rptClient.Columns.Add(5, "Base Type", 100, (ReportColumnOption) 127);
						rptClient.Columns.Add(6, "Access Type", 100, (ReportColumnOption) 127);
	
						SettingsManager.RestoreState(rptClient.GetStateKey((int) _SelType), rptClient);
						XtremeReportControl.ReportRecord record;
						// The access type collection is read once before the loop and used to turn
						// each data type's AccessTypeId into a display name, passing an empty
						// string as the second argument.
						ObteTo.Gdm.API.AccessTypes accessTypes = _MngRef.AccessTypes;
						foreach (ObteTo.Gdm.API.DataType info in _MngRef.DataTypes)
						{
							record = rptClient.Records.Add();
							record.AddItem("").Icon = 1104;
							if (record.AddItem("").SetColumnShield(info.Permission)) bShield = true;
							record.AddItem(info.Id);
							record.AddItem(Strings.Trim(info.Code));
							record.AddItem(Strings.Trim(info.Name));
							// BaseType is shown through ToString rather than trimmed, since it is
							// not a string property.
							record.AddItem(info.BaseType.ToString());
							record.AddItem(Strings.Trim(accessTypes.GetName(info.AccessTypeId, "")));
							if (info.IsSystem) record.SetGrayed(true);
							record.Tag = info;
						}
						break;
					case MetaType.GroupTypes:
						_CmdFlags = MenuCmdFlag.Add | MenuCmdFlag.Assign;
						
						rptClient.Columns.Add(2, "Id", 30, (ReportColumnOption)8253);
						rptClient.Columns.Add(3, "Code", 100, (ReportColumnOption) 125);
						rptClient.Columns.Add(4, "Name", 100, (ReportColumnOption) 117);
	
						SettingsManager.RestoreState(rptClient.GetStateKey((int) _SelType), rptClient);
						foreach (ObteTo.Gdm.API.GroupType info in _MngRef.GroupTypes)
						{
							ReportRecord rec = rptClient.Records.Add();
							rec.AddItem("").Icon = 1106;
							if (rec.AddItem("").SetColumnShield(info.Permission)) bShield = true;
							rec.AddItem(info.Id);
							rec.AddItem(Strings.Trim(info.Code));
							rec.AddItem(Strings.Trim(info.Name));
							if (info.IsSystem) rec.SetGrayed(true);
							rec.Tag = info;
						}
						break;
					case MetaType.ModelTypes:
						_CmdFlags = MenuCmdFlag.Add | MenuCmdFlag.Assign;
						
						rptClient.Columns.Add(2, "Id", 30, (ReportColumnOption)8253);
						rptClient.Columns.Add(3, "Code", 100, (ReportColumnOption) 125);
						rptClient.Columns.Add(4, "Name", 100, (ReportColumnOption) 117);
						rptClient.Columns.Add(5, "Default Profile", 100, (ReportColumnOption) 61);
	
						SettingsManager.RestoreState(rptClient.GetStateKey((int) _SelType), rptClient);
						foreach (ObteTo.Gdm.API.ModelType info in _MngRef.ModelTypes)
						{
							ReportRecord rec = rptClient.Records.Add();
							rec.AddItem("").Icon = 1108;
							if (rec.AddItem("").SetColumnShield(info.Permission)) bShield = true;
							rec.AddItem(info.Id);
							rec.AddItem(Strings.Trim(info.Code));
							rec.AddItem(Strings.Trim(info.Name));
							rec.AddItem(Strings.Trim(info.DefaultProfile));
							if (info.IsSystem) rec.SetGrayed(true);
							rec.Tag = info;
						}
						break;
					case MetaType.IdentityTypes:
						_CmdFlags = MenuCmdFlag.Add | MenuCmdFlag.Assign;
						
						// Identity types insert an icon-only "Is Unique" column at index 2,
						// shifting Id, Code and Name to 3 to 5; the AddItem order in the loop must
						// follow the same layout.
						rptClient.Columns.Add(2, "Is Unique", 1701, "Is Unique", (ReportColumnOption)76);
						rptClient.Columns.Add(3, "Id", 30, (ReportColumnOption)8253);
						rptClient.Columns.Add(4, "Code", 100, (ReportColumnOption) 125);
						rptClient.Columns.Add(5, "Name", 100, (ReportColumnOption) 117);
	
						SettingsManager.RestoreState(rptClient.GetStateKey((int) _SelType), rptClient);
						foreach (ObteTo.Gdm.API.IdentityType info in _MngRef.IdentityTypes)
						{
							ReportRecord rec = rptClient.Records.Add();
							rec.AddItem("").Icon = 1110;
							if (rec.AddItem("").SetColumnShield(info.Permission)) bShield = true;
							// Exactly one item is added either way, so the column positions stay
							// aligned; only the icon and tooltip differ.
							if (info.IsUnique)
							{
								ReportRecordItem recordItem = rec.AddItem("");
								recordItem.Icon = 1704;
								recordItem.Tooltip = "Unique";
							}
							else
							{
								ReportRecordItem recordItem = rec.AddItem("");
								recordItem.Icon = 1705;
								recordItem.Tooltip = "Non-unique";
							}
							rec.AddItem(info.Id);
							rec.AddItem(Strings.Trim(info.Code));
							rec.AddItem(Strings.Trim(info.Name));
							if (info.IsSystem) rec.SetGrayed(true);
							rec.Tag = info;
						}
						break;
					case MetaType.LinkTypes:
						_CmdFlags = MenuCmdFlag.Add | MenuCmdFlag.Assign;
						
						rptClient.Columns.Add(2, "Id", 30, (ReportColumnOption)8253);
						rptClient.Columns.Add(3, "Code", 100, (ReportColumnOption) 125);
						rptClient.Columns.Add(4, "Name", 100, (ReportColumnOption) 117);
						rptClient.Columns.Add(5, "Description", 100, (ReportColumnOption) 125);
	
						SettingsManager.RestoreState(rptClient.GetStateKey((int) _SelType), rptClient);
						foreach (ObteTo.Gdm.API.LinkType info in _MngRef.LinkTypes)
						{
							ReportRecord rec = rptClient.Records.Add();
							rec.AddItem("").Icon = 1158;
							if (rec.AddItem("").SetColumnShield(info.Permission)) bShield = true;
							rec.AddItem(info.Id);
							rec.AddItem(Strings.Trim(info.Code));
							rec.AddItem(Strings.Trim(info.Name));
							rec.AddItem(Strings.Trim(info.Description));
							if (info.IsSystem) rec.SetGrayed(true);
							rec.Tag = info;
						}
						break;
					case MetaType.ReasonTypes:
						_CmdFlags = MenuCmdFlag.Add | MenuCmdFlag.Assign;
						
						rptClient.Columns.Add(2, "Id", 30, (ReportColumnOption)8253);
						rptClient.Columns.Add(3, "Code", 100, (ReportColumnOption) 125);
						rptClient.Columns.Add(4, "Category", 100, (ReportColumnOption) 127);
						rptClient.Columns.Add(5, "Reason", 100, (ReportColumnOption) 125);
	
						SettingsManager.RestoreState(rptClient.GetStateKey((int) _SelType), rptClient);
						foreach (ObteTo.Gdm.API.ReasonType info in _MngRef.ReasonTypes)
						{
							ReportRecord rec = rptClient.Records.Add();
							rec.AddItem("").Icon = 1168;
							if (rec.AddItem("").SetColumnShield(info.Permission)) bShield = true;
							rec.AddItem(info.Id);
							rec.AddItem(Strings.Trim(info.Code));
							rec.AddItem(info.Category.ToString());
							rec.AddItem(Strings.Trim(info.Reason));
							if (info.IsSystem) rec.SetGrayed(true);
							rec.Tag = info;
						}
						break;
					case MetaType.EventTypes:
						_CmdFlags = MenuCmdFlag.Add | MenuCmdFlag.Assign;
						
						rptClient.Columns.Add(2, "Id", 30, (ReportColumnOption)8253);
						rptClient.Columns.Add(3, "Code", 100, (ReportColumnOption) 125);
						rptClient.Columns.Add(4, "Name", 100, (ReportColumnOption) 117);
	
						SettingsManager.RestoreState(rptClient.GetStateKey((int) _SelType), rptClient);
						foreach (ObteTo.Gdm.API.EventType info in _MngRef.EventTypes)
						{
							ReportRecord rec = rptClient.Records.Add();
							rec.AddItem("").Icon = 1112;
							if (rec.AddItem("").SetColumnShield(info.Permission)) bShield = true;
							rec.AddItem(info.Id);
							rec.AddItem(Strings.Trim(info.Code));
							rec.AddItem(Strings.Trim(info.Name));
							if (info.IsSystem) rec.SetGrayed(true);
							rec.Tag = info;
						}
						break;
					case MetaType.CalendarTypes:
						// When _ReadOnlyCalendars is set, only Add is offered; otherwise both Add
						// and Assign are.
						_CmdFlags = _ReadOnlyCalendars ? MenuCmdFlag.Add : MenuCmdFlag.Add | MenuCmdFlag.Assign;
	
						rptClient.Columns.Add(2, "Id", 30, (ReportColumnOption)8253);
						rptClient.Columns.Add(3, "Code", 100, (ReportColumnOption) 125);
						rptClient.Columns.Add(4, "Name", 100, (ReportColumnOption) 117);
						rptClient.Columns.Add(5, "Base Type", 100, (ReportColumnOption) 127);
						rptClient.Columns.Add(6, "Description", 100, (ReportColumnOption) 125);
	
						SettingsManager.RestoreState(rptClient.GetStateKey((int) _SelType), rptClient);
						foreach (ObteTo.Gdm.API.CalendarType info in _MngRef.CalendarTypes)
						{
							ReportRecord rec = rptClient.Records.Add();
							rec.AddItem("").Icon = 1134;
							if (rec.AddItem("").SetColumnShield(info.Permission)) bShield = true;
							rec.AddItem(info.Id);
							rec.AddItem(Strings.Trim(info.Code));
							rec.AddItem(Strings.Trim(info.Name));
							rec.AddItem(info.BaseType.ToString());
							rec.AddItem(info.Description);
							if (info.IsSystem) rec.SetGrayed(true);
							rec.Tag = info;
						}
						break;
					case MetaType.Units:
						_CmdFlags = MenuCmdFlag.Add | MenuCmdFlag.Assign;
						
						rptClient.Columns.Add(2, "Id", 30, (ReportColumnOption)8253);
						rptClient.Columns.Add(3, "Code", 100, (ReportColumnOption) 125);
						rptClient.Columns.Add(4, "Name", 100, (ReportColumnOption) 117);
						rptClient.Columns.Add(5, "Dimension", 100, (ReportColumnOption) 127);
						rptClient.Columns.Add(6, "Attributes", 100, (ReportColumnOption) 61);
						rptClient.Columns.Add(7, "Factor", 100, (ReportColumnOption)8253);
						rptClient.Columns.Add(8, "Time Factor", 100, (ReportColumnOption)8253);
	
						SettingsManager.RestoreState(rptClient.GetStateKey((int) _SelType), rptClient);
						// Rows come from SystemUnits, not from a general unit collection.
						foreach (ObteTo.Gdm.API.Unit info in _MngRef.SystemUnits)
						{
							ReportRecord rec = rptClient.Records.Add();
							rec.AddItem("").Icon = 1116;
							if (rec.AddItem("").SetColumnShield(info.Permission)) bShield = true;
							rec.AddItem(info.Id);
							rec.AddItem(Strings.Trim(info.Code));
							rec.AddItem(Strings.Trim(info.Name));
							rec.AddItem(info.Dimension.ToString());
							rec.AddItem(Strings.Trim(info.AttributesText));
							// Factor and TimeFactor are added as values rather than strings,
							// unlike the text columns around them.
							rec.AddItem(info.Factor);
							rec.AddItem(info.TimeFactor);
							if (info.IsSystem) rec.SetGrayed(true);
							rec.Tag = info;
						}
						break;
					case MetaType.Transforms:
						_CmdFlags = MenuCmdFlag.Add | MenuCmdFlag.Assign;
						
						rptClient.Columns.Add(2, "Id", 30, (ReportColumnOption)8253);
						rptClient.Columns.Add(3, "Code", 100, (ReportColumnOption) 125);
						rptClient.Columns.Add(4, "Name", 100, (ReportColumnOption) 117);
						rptClient.Columns.Add(5, "Category", 100, (ReportColumnOption) 127);
						rptClient.Columns.Add(6, "Description", 100, (ReportColumnOption) 125);
						rptClient.Columns.Add(7, "Modified Reason", 100, (ReportColumnOption) 61);
						rptClient.Columns.Add(8, "Modified Date", 85, (ReportColumnOption) 63);
						rptClient.Columns.Add(9, "Modified By", 100, (ReportColumnOption) 63);
	
						SettingsManager.RestoreState(rptClient.GetStateKey((int) _SelType), rptClient);
						// Without security, an empty Users collection stands in so GetFullName can
						// still be called for every row. The filter below drops only items that
						// are both system items and in category "GdmReport" (compared ignoring
						// case): a system item in "gdmreport" is hidden, while a non-system item
						// in "GdmReport" is still listed.
						Users users = (_MngRef.HasSecurity ? _MngRef.Security.Users : new Users());
						// Hiding these system GDM Reports in the Manage | Types view
						foreach (TransformInfo info in 
							_MngRef.TransformTypes.Where(info => !info.IsSystem || 
								string.Compare(info.Category, "GdmReport", StringComparison.OrdinalIgnoreCase) != 0))
						{
							ReportRecord rec = rptClient.Records.Add();
							rec.AddItem("").Icon = 916;
							if (rec.AddItem("").SetColumnShield(info.Permission)) bShield = true;
							rec.AddItem(info.Id);
							rec.AddItem(Strings.Trim(info.Code));
							rec.AddItem(Strings.Trim(info.Name));
							rec.AddItem(Strings.Trim(info.Category));
							rec.AddItem(info.Description);
							rec.AddItem(Strings.Trim(info.ModifiedReason));
							// The modified date is added with GlobalSettings.ShortDateTimeFormat
							// and the caption "Modified Date", in column 8.
							rec.AddItem(info.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
							// ModifiedBy is resolved to a full name through the users collection
							// chosen above, then trimmed.
							rec.AddItem(Strings.Trim(users.GetFullName(info.ModifiedBy)));
							if (info.IsSystem) rec.SetGrayed(true);
							rec.Tag = info;
						}
						break;
					// Time zone rows carry seven text or value columns after the icon and shield,
					// ending with Java Id and Windows Id at indices 7 and 8.
					case MetaType.TimeZoneTypes:
						_CmdFlags = MenuCmdFlag.Add | MenuCmdFlag.Assign;
						
						rptClient.Columns.Add(2, "Id", 30, (ReportColumnOption)8253);
						rptClient.Columns.Add(3, "Code", 60, (ReportColumnOption) 125);
						rptClient.Columns.Add(4, "Dst", 60, (ReportColumnOption) 61);
						rptClient.Columns.Add(5, "Name", 100, (ReportColumnOption) 125);
						rptClient.Columns.Add(6, "Display Name", 150, (ReportColumnOption) 125);
						rptClient.Columns.Add(7, "Java Id", 100, (ReportColumnOption) 61);
						rptClient.Columns.Add(8, "Windows Id", 100, (ReportColumnOption) 61);
	
						SettingsManager.RestoreState(rptClient.GetStateKey((int) _SelType), rptClient);
						foreach (ObteTo.Gdm.API.TimeZoneType info in _MngRef.TimeZoneTypes)
						{
							ReportRecord rec = rptClient.Records.Add();
							rec.AddItem("").Icon = 1171;
							if (rec.AddItem("").SetColumnShield(info.Permission)) bShield = true;
							rec.AddItem(info.Id);
							rec.AddItem(Strings.Trim(info.Code));
							rec.AddItem(Strings.Trim(info.DstCode));
							rec.AddItem(Strings.Trim(info.Name));
							// SystemName fills the "Display Name" column.
							rec.AddItem(Strings.Trim(info.SystemName));
							rec.AddItem(Strings.Trim(info.JavaId));
							rec.AddItem(Strings.Trim(info.WindowsId));
							if (info.IsSystem) rec.SetGrayed(true);
							rec.Tag = info;
						}
						break;
				}
	
				// The shield column is shown only if at least one row set bShield; in the root
				// view nothing sets it, so it stays hidden there.
				rptClient.Columns.Find(1).Visible = bShield;
	
				// Records and columns added above are not shown until Populate is called, so this
				// must follow the switch.
				rptClient.Populate();
				
				// Passes true only when calendar types are displayed and false for every other
				// category, including the root view.
				ShowDetails(_SelType == MetaType.CalendarTypes);
			}
		}
	}
}

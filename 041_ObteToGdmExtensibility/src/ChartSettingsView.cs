/*
 * Lists a chart, the parts named for its type in DataCharts.Settings, and its series in an
 * owner-drawn combo box, and edits the selected entry in an XtremePropertyGrid. ShowSettings
 * snapshots each listed part and series into _Cache so that Reset can replay the snapshots later.
 * Choosing a combo entry rebuilds the grid from DataCharts.EnumProperties. Each item is tagged
 * with an ItemInfo that holds its PropertyInfo, its XML node and its owning object. A grid edit is
 * written back through DataCharts.SetPropertyValue, then the chart repaints, the other items are
 * re-read through ItemInfo.HasChanged, and OnChange handlers are told. Save, SaveAs, Delete, Reset
 * and the sync helpers read Categories[1], so a grid must have been loaded first.
 */
using AxXtremePropertyGrid;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Ixbetia.WinACL;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using XtremePropertyGrid;

using PropertyGridItems = XtremePropertyGrid.PropertyGridItems;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Side panel that lists a chart, its configured parts and its series in a combo box and edits
	/// the selected one in the property grid. The grid's collections are indexed from 1, so
	/// Categories[1].Childs[1] is the first child of the single category; for a chart or series
	/// that child is always the Template item.
	/// </summary>
	internal class ChartSettingsView : UserControl
	{
		/// <summary>
		/// Snapshot of each listed object's properties, taken when ShowSettings runs and replayed
		/// by ResetProperties. Keys must be unique because Dictionary.Add throws on a duplicate, so
		/// an object reached through two paths cannot be cached twice.
		/// </summary>
		private readonly Dictionary<object, NodeItems> _Cache = new Dictionary<object, NodeItems>();
		/// <summary>
		/// Object whose properties the grid shows. It is set when a combo entry is selected and
		/// cleared by ClearProperties. Template commands, ValueChanged and RepaintChart all act on
		/// it.
		/// </summary>
		private object _SelObj;
		/// <summary>
		/// When false, items whose node has a true "advanced" attribute are hidden. It is read from
		/// the registry at startup and rewritten by ToggleAdvanced.
		/// </summary>
		private bool _Advanced;
		/// <summary>
		/// ShowSettings sets it to false when it finishes. It is exposed read-only through Changed.
		/// </summary>
		private bool _Changed;

		/// <summary>
		/// Combo captions are drawn on one line and cut with an ellipsis when they are wider than
		/// the item bounds.
		/// </summary>
		private const TextFormatFlags TEXT_FORMAT =
			(TextFormatFlags.WordEllipsis | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
		//
		#region Controls

		private System.ComponentModel.IContainer components;
		internal AxPropertyGrid pgSettings;
		private ComboBox cmbItems;
		private ToolStrip tsCmds;
		private ToolStripButton tbPrevious;
		private ToolStripButton tbNext;
		private ToolStripButton tbRefresh;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton tbSave;
		private ToolStripButton tbSaveAs;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton tbDelete;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton tbAdvanced;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripButton tbRevert;
		//
		#endregion
		//
		#region Constructor

		public ChartSettingsView()
		{
			// InitializeControls repositions and sizes the controls that InitializeComponent
			// creates, so it must run second.
			InitializeComponent();
			InitializeControls();
		}
		//
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		//
		#endregion
		//
		#region Public Properties

		[System.ComponentModel.DefaultValue(false)]
		public bool Advanced
		{
			get { return _Advanced; }
			// The setter goes through ToggleAdvanced, so it also updates the toolbar check, writes
			// the registry value and re-applies visibility to loaded items.
			set { ToggleAdvanced(value); }
		}
		//
		[System.ComponentModel.Browsable(false)]
		public bool Changed
		{
			get { return _Changed; }
		}
		//
		#endregion
		//
		#region Events

		private List<OnChartSettingEventHandler> e_OnChange;
		//
		public event OnChartSettingEventHandler OnChange
		{
			// Handlers are kept in a list that is created on the first add, which preserves the
			// order of subscription.
			add
			{
				if (e_OnChange == null) e_OnChange = new List<OnChartSettingEventHandler>();
				e_OnChange.Add(value);
			}
			remove
			{
				// List.Remove drops only the first matching entry, so a handler added twice stays
				// subscribed once after one removal.
				if (e_OnChange != null) e_OnChange.Remove(value);
			}
		}
		//
		protected internal void RaiseOnChange(object sender, ChartSettingEventArgs e)
		{
			// Handlers run in subscription order. If one throws, the ones after it do not run.
			// With no handler ever added, the list is null and nothing happens.
			e_OnChange?.ForEach(h => { h?.Invoke(sender, e); });
		}
		//
		#endregion
		//
		#region Public Methods

		public void ShowSettings(Steema.TeeChart.TChart control, object target)
		{
			using (new WaitCursor())
			{
				// Clearing first drops the snapshots of a previously shown chart, so
				// CacheProperties can Add an object again without a duplicate-key exception.
				_Cache.Clear();

				ClearAll();
				//
				object obj = control ?? target;
				//
				if (obj is Steema.TeeChart.TChart o)
				{
					// The chart itself is never cached, so Reset restores only its listed parts
					// and its series.
					cmbItems.Items.Add(new ItemData("DataChart", o));
					//
					if (DataCharts.Settings.ContainsKey(o.GetType()))
					{
						// Key is the type's attribute node, which GetAttributes also returns.
						// Value pairs each property name with its XML node.
						var setting = DataCharts.Settings[o.GetType()];
						//
						foreach (KeyValuePair<string, XmlNode> item in setting.Value)
						{
							// Each key in the type's settings names a public instance property
							// whose value becomes a separate combo entry. The three leading spaces
							// indent it under the chart entry.
							obj = o.GetType().InvokeMember(item.Key, BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, o, new object[] { });
							//
							CacheProperties(obj);
							//
							cmbItems.Items.Add(new ItemData($@"   {item.Key}", obj));
						}
					}
					//
					foreach (Series item in o.Series)
					{
						// Series are cached and listed after the chart's parts, so the combo order
						// is the chart, its indented parts, then its series.
						CacheProperties(item);
						//
						cmbItems.Items.Add(new ItemData(item.Title ?? item.GetType().Name, item));
					}
				}
				else if (obj is Steema.TeeChart.Drawing.TeeBase)
				{
					// A series given without its chart becomes the only combo entry.
					if (obj is Series o1)
					{
						CacheProperties(o1);
						//
						cmbItems.Items.Add(new ItemData(o1.Title ?? o1.GetType().Name, o1));
					}
					else
					{
						// Walks base types, so an unregistered subclass takes its caption from the
						// nearest registered ancestor.
						var attribs= GetAttributes(obj.GetType());
						// For a part that is neither a chart nor a series, the caption comes from
						// the "display" attribute when a registered ancestor has one, otherwise
						// from the type name.
						CacheProperties(obj);
						//
						cmbItems.Items.Add(new ItemData((attribs != null ? attribs.GetAttributeValue("display", obj.GetType().Name) : null) ?? obj.GetType().Name, obj));
					}
				}
				//
				if (cmbItems.Items.Count > 0)
				{
					// Set only on an exact match. For marks or a pointer, the owning series is
					// selected instead, and SelectItem below then highlights the nested node
					// inside that series' grid.
					bool found = false;
					// Zero stays selected when nothing matches, which is the chart entry or the
					// only entry.
					int selectedIndex = 0;
					//
					if (control != null && target != null && control != target)
					{
						// Counts combo entries in step with the loop. It is incremented only when
						// an entry does not match, so after a break it holds the matching
						// position.
						int index = 0;
						//
						foreach (ItemData item in cmbItems.Items)
						{
							if (item.Data == target)
							{
								// An exact match means the target itself is shown, so no nested
								// grid item needs selecting afterwards.
								selectedIndex = index; found = true; break;
							}
							//
							if (item.Data is Series)
							{
								if (target is SeriesMarks)
								{
									// Marks are matched to the series entry through their Series
									// property.
									if (item.Data == ((SeriesMarks)target).Series)
									{
										selectedIndex = index; break;
									}
								}
								else if (target is SeriesPointer)
								{
									// Pointer is read by reflection, so series types without that
									// property are passed over.
									var pointer = item.Data.GetType().GetProperty("Pointer");
									//
									if (pointer != null)
									{
										if (pointer.GetValue(item.Data) == target)
										{
											selectedIndex = index; break;
										}
									}
								}
							}
							//
							++index;
						}
					}
					//
					cmbItems.SelectedIndex = selectedIndex;

					// Setting SelectedIndex after ClearAll raises cmbItems_SelectedIndexChanged,
					// which builds the grid this search walks. When control and target are the
					// same chart, found stays false, and the first grid item bound directly to the
					// chart gets selected, since the Template item has no tag.
					if (control != null && target != null && !found)
					{
						SelectItem(target);
					}
				}
				//
				_Changed = false;
				//
				pgSettings.Select();
			}
		}
		//
		public void ClearProperties()
		{
			// Toolbar enabled states are left as they were.
			pgSettings.Categories.Clear();
			_SelObj = null;
		}
		//
		public void ClearAll()
		{
			ClearProperties();
			cmbItems.Items.Clear();
		}
		//
		private void Save()
		{
			// Template item of the selected chart or series; Save is enabled only for those two
			// kinds.
			string value = pgSettings.Categories[1].Childs[1].Value.ToString();
			//
			if (!string.IsNullOrEmpty(value))
			{
				// Templates are kept per type, in a store directory named after the runtime type
				// name of _SelObj. A system template cannot be overwritten, so a message is shown
				// and nothing is saved.
				if (DataCharts.IsSystemTemplate(_SelObj.GetType(), value))
				{
					TaskDialog.Show(ResModule.LoadResString(106), TaskDialogIcon.Information);
					//
					return;
				}
				//
				string dirName = _SelObj.GetType().Name;
				//
				StoreData store = DataCharts.Store.GetDirectory(dirName).ReadData(value);
				// Save only overwrites a template that already exists in the store. Its nodes are
				// replaced wholesale by the current property values.
				if (store == null) return;
				//
				store.Nodes.Clear();
				//
				DataCharts.GetProperties(_SelObj, store.Nodes, ChartSettingOption.None);
				//
				DataCharts.Store.GetDirectory(dirName).WriteData(value, store);
			}
			else
			{
				// With no template chosen, Save behaves like Save As.
				SaveAs();
			}
		}
		//
		private void SaveAs()
		{
			// The callback runs with this control as owner. Only a Selected action is handled. A
			// name that is not new sets e.Cancel after the error message.
			DataCharts.ShowSaveTemplate((s, e) =>
			{
				if (e.Action != DialogAction.Selected) return;
				string name = (string)e.WParam;
				// Looked up when the callback runs, so it is the Template item of the grid current
				// at that moment.
				PropertyGridItem item = pgSettings.Categories[1].Childs[1];
				//
				if (DataCharts.IsNewTemplate(_SelObj.GetType(), name))
				{
					// If saving fails, the template list and the selection in the grid stay
					// unchanged.
					if (!DataCharts.SaveTemplate(_SelObj, name)) return;
					//
					item.Constraints.Add(name, name);
					item.SelectItemByText(name, true);
					item.ValueMetrics.ForeColor = (uint)ColorTranslator.ToWin32(SystemColors.WindowText);
				}
				else
				{
					TaskDialog.Show(ResModule.LoadResString(104, name), TaskDialogIcon.Error);
					//
					e.Cancel = true;
				}
			}, this);
		}
		//
		private void Delete()
		{
			// The Template item; Delete is enabled only when one exists.
			PropertyGridItem item = pgSettings.Categories[1].Childs[1];
			string template = item.Value.ToString();
			//
			if (string.IsNullOrEmpty(template)) return;
			//
			if (DataCharts.IsSystemTemplate(_SelObj.GetType(), template))
			{
				TaskDialog.Show(ResModule.LoadResString(107), TaskDialogIcon.Information);
				//
				return;
			}
			//
			if (TaskDialog.Show(ResModule.LoadResString(103, (object)item.Value), TaskDialogIcon.Question, TaskDialogButton.Ok | TaskDialogButton.Cancel) == TaskDialogButton.Ok)
			{
				// The grid list changes only when the store reports the deletion succeeded.
				if (DataCharts.DeleteTemplate(_SelObj.GetType(), template))
				{
					item.Constraints.RemoveItemByText(template, true);
					// Falls back to the empty entry; ValueChanged ignores an empty value, so no
					// template is applied.
					item.SelectItemByText(string.Empty, true);
					item.ValueMetrics.ForeColor = (uint)ColorTranslator.ToWin32(SystemColors.WindowText);
				}
			}
		}
		//
		#endregion
		//
		#region Private Methods

		private void LoadTemplates(PropertyGridItem item)
		{
			// 1202 is how pgSettings_ValueChanged tells the template item apart from property
			// items. This item carries no ItemInfo tag.
			item.Id = 1202;
			// Only the combo-button flag is set, whereas the font list also sets
			// PropertyItemHasEdit.
			item.Flags = PropertyItemFlags.PropertyItemHasComboButton;
			// Leading empty entry means "no template"; Save, Delete and ValueChanged all treat an
			// empty value as that case.
			item.Constraints.Add(string.Empty, string.Empty);
			//
			var templates = DataCharts.GetTemplateNames(_SelObj.GetType());
			//
			foreach (string template in templates)
			{
				// Names are added in the order GetTemplateNames returns them, after the empty
				// entry.
				item.Constraints.Add(template, template);
			}
		}
		//
		private void LoadProperties(object obj)
		{
			using (new WaitCursor())
			{
				// The context from BeginUpdate is handed back to EndUpdate once all items are
				// added, so the grid is rebuilt as one update.
				var lUpdateContext = pgSettings.BeginUpdate();
				//
				pgSettings.Categories.Clear();
				//
				Type tType = obj.GetType();
				//
				var tChartSetting = GetAttributes(tType);
				//
				var item = pgSettings.AddCategory((tChartSetting != null ? tChartSetting.GetAttributeValue("display", tType.Name) : null) ?? tType.Name);
				// The category tag has no PropertyInfo, so SyncProperty and the ValueChanged path
				// skip the category itself.
				item.Tag = new ItemInfo(default, tChartSetting, obj);
				//
				if (obj is Steema.TeeChart.TChart || obj is Series)
				{
					// Only a chart or a series gets a Template item, and Save, SaveAs and Delete
					// all read Categories[1].Childs[1] as that item.
					tbSave.Enabled = tbSaveAs.Enabled = tbDelete.Enabled = true;
					//
					LoadTemplates(item.AddChildItem(PropertyItemType.PropertyItemString, "Template"));
				}
				else
				{
					// Other parts have no Template item, so those commands are disabled to keep
					// them off a property item.
					tbSave.Enabled = tbSaveAs.Enabled = tbDelete.Enabled = false;
				}
				//
				LoadProperties(obj, item);
				//
				pgSettings.EndUpdate(lUpdateContext);
				//
				if (pgSettings.Categories.Count > 0 && pgSettings.Categories[1].Childs.Count > 0)
				{
					// Selects the first child, which is the Template item whenever one was added.
					pgSettings.Categories[1].Childs[1].Selected = true;
				}
			}
		}
		//
		private void LoadProperties(object obj, PropertyGridItem parent)
		{
			// The callback runs once for each property the type's settings describe. A true level
			// flag marks a nested object, which recurses with its own type.
			DataCharts.EnumProperties(obj.GetType(), (info, node, level) =>
			{
				PropertyGridItem item;
				//
				if (level)
				{
					// A nested object becomes a caption-only branch. Its children are bound to the
					// property's current value, not to obj.
					item = parent.AddChildItem(PropertyItemType.PropertyItemString, node.GetAttributeValue("display", info.Name));
					// The nested value is read once, here. Its children edit that instance until
					// the grid is rebuilt.
					item.Tag = new ItemInfo(info, node, info.GetValue(obj));
					item.Flags = 0;
					//
					LoadProperties(((ItemInfo)item.Tag).Obj, item);
				}
				else
				{
					// A leaf is bound to obj itself, the object that owns the property.
					item = AddProperty(obj, info, parent, node);
					item.Tag = new ItemInfo(info, node, obj);
				}
				//
				item.Description = node.InnerText;
				//
				item.Hidden = !_Advanced && node.GetAttributeValueAsBoolean("advanced");
				//
				if (!string.IsNullOrEmpty(node.GetAttributeValue("advanced", null)))
				{
					// Any non-empty "advanced" attribute, even "false", gives a dark red caption,
					// while hiding uses the attribute's boolean value.
					item.CaptionMetrics.ForeColor = (uint)ColorTranslator.ToWin32(Color.DarkRed);
				}
			}, ChartSettingOption.None);
		}
		//
		private static PropertyGridItem AddProperty(object obj, PropertyInfo info, PropertyGridItem parent, XmlNode node)
		{
			PropertyGridItem item;
			//
			string caption = node.GetAttributeValue("display", info.Name);
			//
			if (info.PropertyType == typeof(Color))
			{
				// The colour item receives an int from ToWin32, not a Color.
				item = parent.AddChildItem(PropertyItemType.PropertyItemColor, caption);
				// Both the edit value and the stored value use Win32 COLORREF form, matching
				// SyncProperty.
				item.AsType<PropertyGridItemColor>().EditorStyle = default(PropertyGridItemColorEditor);
				item.Value = ColorTranslator.ToWin32((Color)info.GetValue(obj));
			}
			else if (info.PropertyType == typeof(bool))
			{
				// "Yes" is listed before "No" regardless of the current value.
				item = parent.AddChildItem(PropertyItemType.PropertyItemEnum, caption);
				item.Constraints.Add("Yes", 1);
				item.Constraints.Add("No", 0);
				// Booleans are shown as a Yes/No enum with values 1 and 0.
				item.Value = (bool)info.GetValue(obj) ? 1 : 0;
			}
			else if (info.PropertyType == typeof(short))
			{
				// A short is widened to int, so the grid holds an int for both short and int
				// properties.
				item = parent.AddChildItem(PropertyItemType.PropertyItemNumber, caption);
				item.EditStyle = PropertyItemEditStyle.EditStyleNumber;
				//
				SetRangeCtl(item, node);
				//
				item.Value = (int)(short)info.GetValue(obj);
			}
			else if (info.PropertyType == typeof(int))
			{
				item = parent.AddChildItem(PropertyItemType.PropertyItemNumber, caption);
				item.EditStyle = PropertyItemEditStyle.EditStyleNumber;
				//
				SetRangeCtl(item, node);
				//
				item.Value = (int)info.GetValue(obj);
			}
			else if (info.PropertyType == typeof(float))
			{
				// Float and double both use the double item type; SyncProperty later writes a
				// double for either.
				item = parent.AddChildItem(PropertyItemType.PropertyItemDouble, caption);
				//
				SetRangeCtl(item, node);
				//
				item.Value = (float)info.GetValue(obj);
			}
			else if (info.PropertyType == typeof(double))
			{
				item = parent.AddChildItem(PropertyItemType.PropertyItemDouble, caption);
				//
				SetRangeCtl(item, node);
				//
				item.Value = (double)info.GetValue(obj);
			}
			else if (info.PropertyType.IsEnum)
			{
				// Names listed in "skip" (separated by ';', ',' or '|') are left out of the
				// choices. They are matched against the enum member names.
				string[] keys = node.GetAttributeValue("skip", string.Empty)
						.Split(new[] { ';', ',', '|' }, StringSplitOptions.RemoveEmptyEntries);
				//
				HashSet<int> lKeyUsed = new HashSet<int>();
				//
				if (info.PropertyType.IsDefined(typeof(FlagsAttribute), true))
				{
					// Example: a flags enum with None=0, A=1, B=2, AB=3 offers checkboxes A, B and
					// AB. AB is non-zero and unique, so it gets its own box.
					item = parent.AddChildItem(PropertyItemType.PropertyItemOption, caption, 0);
					item.AsType<PropertyGridItemOption>().CheckBoxStyle = true;
					//
					foreach (object value in Enum.GetValues(info.PropertyType))
					{
						// A zero flag has no checkbox of its own; it is the state with every box
						// cleared.
						if (Convert.ToInt32(value) != 0)
						{
							if (Array.IndexOf(keys, value.ToString()) == -1)
							{
								// Aliased members share a numeric value, so only the first name
								// Enum.GetValues returns for that value is offered.
								if (lKeyUsed.Add(Convert.ToInt32(value)))
								{
									item.Constraints.Add(value.ToString(), Convert.ToInt32(value));
								}
							}
						}
					}
				}
				else
				{
					// Unlike the flags case, a zero member is listed here as an ordinary choice.
					// Example: skip="Auto;None" removes exactly those two member names.
					item = parent.AddChildItem(PropertyItemType.PropertyItemEnum, caption, 0);
					//
					foreach (object value in Enum.GetValues(info.PropertyType))
					{
						if (Array.IndexOf(keys, value.ToString()) == -1)
						{
							if (lKeyUsed.Add(Convert.ToInt32(value)))
							{
								item.Constraints.Add(value.ToString(), Convert.ToInt32(value));
							}
						}
					}
				}
				//
				item.Value = (int)info.GetValue(obj);
			}
			else
			{
				// Any other type falls to this branch. The node's "type" attribute picks between a
				// font list and a plain string.
				string type = node.GetAttributeValue("type", string.Empty);
				//
				if (type != null && type.Equals("font-list"))
				{
					// Free editing and autocomplete let a name outside the list be typed. The list
					// starts with an empty entry, then the installed font family names.
					item = parent.AddChildItem(PropertyItemType.PropertyItemString, caption);
					item.ConstraintEdit = true;
					item.AutoComplete = true;
					item.Flags = PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton;
					//
					item.Constraints.Add(string.Empty);
					//
					foreach (FontFamily family in FontFamily.Families)
					{
						item.Constraints.Add(family.Name);
					}
				}
				else
				{
					// The raw property value is assigned, whatever its type.
					item = parent.AddChildItem(PropertyItemType.PropertyItemString, caption);
				}
				//
				item.Value = info.GetValue(obj);
			}
			//
			return item;
		}
		//
		private static void SetRangeCtl(PropertyGridItem item, XmlNode node)
		{
			// Example: min=0 and max=100 give a 0–100 slider. Equal or reversed bounds, such as
			// min=5 and max=5, give a spin button over the whole int range.
			int min = node.GetAttributeValueAsInteger("min");
			int max = node.GetAttributeValueAsInteger("max");
			//
			if (max > min)
			{
				var ctrl = item.AddSliderControl();
				//
				ctrl.Min = min;
				ctrl.Max = max;
			}
			else
			{
				var ctrl = item.AddSpinButton();
				//
				ctrl.Min = int.MinValue;
				ctrl.Max = int.MaxValue;
			}
		}
		//
		private void SyncProperties(PropertyGridItem exclude = null)
		{
			// Starts at the first category's children, so a grid must be loaded. Exclude is the
			// item the user just edited, whose value is already current.
			SyncProperties(pgSettings.Categories[1].Childs, exclude);
		}
		//
		private void SyncProperties(PropertyGridItems items, PropertyGridItem exclude = null)
		{
			foreach (PropertyGridItem item in items)
			{
				// Branch items are never synced themselves; only their leaves are.
				if (item.Childs.Count > 0)
				{
					// Exclude is passed down so it is skipped at any depth.
					SyncProperties(item.Childs, exclude);
				}
				else if (item != exclude)
				{
					SyncProperty(item);
				}
			}
		}
		//
		private static void SyncProperty(PropertyGridItem item)
		{
			// The Template item has no ItemInfo, and the category has no Property, so both end
			// here.
			ItemInfo info = item.Tag as ItemInfo;
			//
			if (info?.Obj == null || info.Property == null) return;
			// HasChanged also stores the new value, so a second call without a further change
			// returns false.
			if (!info.HasChanged()) return;
			//
			if (info.Property.PropertyType == typeof(Color))
			{
				// Values are written back in the same forms AddProperty uses: Win32 colour ints, 1
				// or 0 for bool, ints for short, int and enum, doubles for float and double.
				item.Value = ColorTranslator.ToWin32(DataCharts.GetPropertyValue(info.Property, info.Obj, Color.Empty));
			}
			else if (info.Property.PropertyType == typeof(bool))
			{
				item.Value = (DataCharts.GetPropertyValue(info.Property, info.Obj, false) ? 1 : 0);
			}
			else if (info.Property.PropertyType == typeof(short) || info.Property.PropertyType == typeof(int) || info.Property.PropertyType.IsEnum)
			{
				item.Value = DataCharts.GetPropertyValue(info.Property, info.Obj, 0);
			}
			else if (info.Property.PropertyType == typeof(float) || info.Property.PropertyType == typeof(double))
			{
				item.Value = DataCharts.GetPropertyValue(info.Property, info.Obj, 0.0);
			}
			else
			{
				item.Value = DataCharts.GetPropertyValue(info.Property, info.Obj, string.Empty);
			}
		}
		//
		private bool SelectItem(object obj)
		{
			// Searched depth-first from the first category. The first match wins, and a branch is
			// tested before its children.
			return SelectItem(pgSettings.Categories[1].Childs, obj);
		}
		//
		private bool SelectItem(PropertyGridItems items, object obj)
		{
			foreach (PropertyGridItem item in items)
			{
				ItemInfo info = item.Tag as ItemInfo;
				//
				if (info?.Obj != null && info.Obj.Equals(obj))
				{
					// The match is selected, expanded and scrolled into view. Matching uses
					// Equals, so a type overriding Equals matches by its own rule.
					item.Selected = true;
					item.Expanded = true;
					item.EnsureVisible();
					//
					return true;
				}
				//
				if (item.Childs.Count > 0 && SelectItem(item.Childs, obj))
				{
					return true;
				}
			}
			//
			return false;
		}
		//
		private void CacheProperties(object obj)
		{
			// Taken with ChartSettingOption.None, the same option ResetProperties replays with.
			NodeItems properties = new NodeItems();
			DataCharts.GetProperties(obj, properties, ChartSettingOption.None);
			//
			_Cache.Add(obj, properties);
		}
		//
		private void ResetProperties()
		{
			// Replays every cached snapshot, then pulls the restored values back into the grid.
			// Redraw stays locked so the items update in one paint.
			pgSettings.LockRedraw = true;
			//
			foreach (KeyValuePair<object, NodeItems> pair in _Cache)
			{
				// Snapshots are kept after the replay, so Reset can be used again until
				// ShowSettings rebuilds the cache.
				DataCharts.SetProperties(pair.Key, pair.Value, ChartSettingOption.None);
			}
			//
			SyncProperties();
			//
			pgSettings.LockRedraw = false;
		}
		//
		private static XmlNode GetAttributes(Type type)
		{
			// Example: with C derived from B derived from A, and only A registered, C gets A's
			// node. With none registered, the loop ends after object's null BaseType and returns
			// null.
			do
			{
				if (DataCharts.Settings.ContainsKey(type))
				{
					return DataCharts.Settings[type].Key;
				}
				//
				type = type.BaseType;
			} while (type != null);
			//
			return null;
		}
		//
		private void RepaintChart()
		{
			// With an empty grid, nothing is shown and nothing is repainted.
			if (pgSettings.Categories.Count == 0) return;
			//
			if (_SelObj is Steema.TeeChart.TChart chart)
			{
				// A chart entry invalidates the chart control directly.
				chart.Invalidate();
			}
			else if (_SelObj is TeeBase o)
			{
				// A part not attached to a chart repaints itself.
				if (o.Chart != null)
				{
					o.Chart.Invalidate();
				}
				else
				{
					o.Invalidate();
				}
			}
		}
		//
		private void ToggleAdvanced(bool value)
		{
			// The field and the registry value change even when no grid is loaded.
			_Advanced = value;
			tbAdvanced.Checked = value;
			//
			Settings.SettingsManager.SetRegValue("Settings\\ChartViewer", "AdvancedChartSettingView", value ? 1 : 0, false);
			//
			if (pgSettings.Categories.Count == 0) return;
			//
			pgSettings.LockRedraw = true;
			//
			ToggleAdvanced(pgSettings.Categories[1].Childs);
			//
			pgSettings.LockRedraw = false;
		}
		//
		private void ToggleAdvanced(PropertyGridItems items)
		{
			// Recurses into every branch, so nested items are re-evaluated too.
			foreach (PropertyGridItem item in items)
			{
				ItemInfo info = item.Tag as ItemInfo;
				//
				if (info?.Node != null)
				{
					// Items without a node, such as the Template item, keep their current
					// visibility.
					item.Hidden = !_Advanced && info.Node.GetAttributeValueAsBoolean("advanced");
				}
				//
				if (item.Childs.Count > 0)
				{
					ToggleAdvanced(item.Childs);
				}
			}
		}
		//
		#endregion
		//
		#region Events
		//
		#region Form Events

		private void tsCmds_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// The clicked item is compared against each button in turn, and only one command runs
			// per click.
			if (e.ClickedItem.Equals(tbPrevious))
			{
				// Previous and Next are enabled only while a neighbour exists (see
				// cmbItems_SelectedIndexChanged), so the index stays in range.
				cmbItems.SelectedIndex--;
			}
			else if (e.ClickedItem.Equals(tbNext))
			{
				cmbItems.SelectedIndex++;
			}
			else if (e.ClickedItem.Equals(tbSave))
			{
				Save();
			}
			else if (e.ClickedItem.Equals(tbSaveAs))
			{
				SaveAs();
			}
			else if (e.ClickedItem.Equals(tbDelete))
			{
				Delete();
			}
			else if (e.ClickedItem.Equals(tbRevert))
			{
				ResetProperties();
			}
			else if (e.ClickedItem.Equals(tbRefresh))
			{
				// Refresh reloads the grid from the object's current values and rebuilds the
				// template list.
				cmbItems_SelectedIndexChanged(cmbItems, EventArgs.Empty);
			}
			else if (e.ClickedItem.Equals(tbAdvanced))
			{
				// Flips the current state through the same path as the Advanced property.
				ToggleAdvanced(!_Advanced);
			}
		}
		//
		#endregion

		#region Control Events

		private void cmbItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Example: with three entries, index 0 disables Previous and enables Next, and index 2
			// disables Next. An empty combo, at index -1, disables both.
			tbPrevious.Enabled = cmbItems.SelectedIndex > 0;
			tbNext.Enabled = cmbItems.SelectedIndex < (cmbItems.Items.Count - 1);
			//
			var selItem = (ItemData)cmbItems.SelectedItem;
			//
			if ((selItem != null))
			{
				// The grid is always rebuilt, so reselecting an entry also reloads the template
				// list.
				_SelObj = selItem.Data;
				//
				LoadProperties(_SelObj);
			}
			else
			{
				// No selection leaves the grid empty and _SelObj null.
				ClearProperties();
			}
		}
		//
		private void pgSettings_ValueChanged(object sender, _DPropertyGridEvents_ValueChangedEvent e)
		{
			// 1202 is the id LoadTemplates gives the Template item.
			if (e.item.Id == 1202)
			{
				//
				string value = e.item.Value.ToString();
				// The empty "no template" entry applies nothing.
				if (string.IsNullOrEmpty(value)) return;
				//
				using (new WaitCursor())
				{
					// System templates show in grey text.
					e.item.ValueMetrics.ForeColor = (uint)ColorTranslator.ToWin32
						(DataCharts.IsSystemTemplate(_SelObj.GetType(), value) ? SystemColors.GrayText : SystemColors.WindowText);
					//
					DataCharts.ApplyTemplate(_SelObj, value);
					//
					SyncProperties();
					// Applying a template can change series colours, which the combo draws as
					// swatches.
					cmbItems.Invalidate();
					//
					RaiseOnChange(this, new ChartSettingEventArgs(_SelObj.GetType(), null, null));
				}
			}
			else if (e.item.Tag is ItemInfo)
			{
				// When SetPropertyValue returns false, nothing is repainted, synced or raised.
				// Otherwise the event carries the owner's type, the property and the value read
				// back after the write.
				ItemInfo info = (ItemInfo)e.item.Tag;
				//
				if (!DataCharts.SetPropertyValue(info.Property, info.Obj, e.item.Value)) return;
				//
				RepaintChart();
				//
				SyncProperties(e.item);
				//
				if (e.item.Type == PropertyItemType.PropertyItemColor && e.item.Caption == "Color")
				{
					// The test is on the caption text, which comes from the node's "display"
					// attribute or the property name.
					cmbItems.Invalidate();
				}
				//
				RaiseOnChange(this, new ChartSettingEventArgs(info.Obj.GetType(), info.Property, info.Property.GetValue(info.Obj)));
			}
		}
		//
		private void cmbItems_DrawItem(object sender, DrawItemEventArgs e)
		{
			// The background is drawn before the early return, so an index of -1 still gets a
			// cleared background.
			e.DrawBackground();
			//
			if (e.Index <= -1) return;
			//
			ItemData itemData = (ItemData)cmbItems.Items[e.Index];
			//
			Font font = SystemFonts.MessageBoxFont;
			// Chart captions and the "Series" label use the bold font; every other caption uses
			// the regular one.
			Font boldFont = new Font(SystemFonts.MessageBoxFont, FontStyle.Bold);
			//
			Color back = SystemColors.Window;
			Color fore = SystemColors.WindowText;
			//
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				// Selection swaps both colours so the text stays readable on the highlight.
				back = SystemColors.Highlight;
				fore = SystemColors.HighlightText;
			}
			//
			if (itemData.Data is Steema.TeeChart.TChart)
			{
				// The chart entry shows its caption in bold with no swatch.
				TextRenderer.DrawText(e.Graphics, itemData.ToString(), boldFont, e.Bounds, fore, back, TEXT_FORMAT);
			}
			else if (itemData.Data is Series)
			{
				// Example: if bold "Series" measures 40 px at x=0, the swatch spans x 40–44 and
				// the name starts at x 47.
				Rectangle rect = e.Bounds;
				//
				int textWidth = TextRenderer.MeasureText("Series", new Font(SystemFonts.MessageBoxFont, FontStyle.Bold)).Width;
				//
				TextRenderer.DrawText(e.Graphics, "Series", boldFont, rect, fore, back, TEXT_FORMAT);
				//
				rect.X += textWidth;
				// Text after the bold "Series" label starts at textWidth. The swatch is 5 px wide
				// and 3 px below the top, and the name is moved 7 px right, leaving a 2 px gap.
				rect.Width -= textWidth;
				//
				Rectangle rect1 = new Rectangle(rect.X, (rect.Y + 3), 5, 10);
				//
				e.Graphics.FillRectangle(new SolidBrush(((Series)itemData.Data).Color), rect1);
				// The swatch outline is a very light version of the current text colour, selected
				// or not.
				e.Graphics.DrawRectangle(new Pen(ControlPaint.LightLight((e.State & DrawItemState.Selected) == DrawItemState.Selected ? SystemColors.HighlightText : SystemColors.WindowText)), rect1);
				//
				rect.X += 7;
				rect.Width -= 7;
				//
				TextRenderer.DrawText(e.Graphics, itemData.ToString(), font, rect, fore, back, TEXT_FORMAT);
			}
			else
			{
				// Parts use the regular font, and their three leading spaces show as indentation
				// under the chart.
				TextRenderer.DrawText(e.Graphics, itemData.ToString(), font, e.Bounds, fore, back, TEXT_FORMAT);
			}
		}
		//
		#endregion
		//
		#endregion
		//
		#region InitializeControls

		private void InitializeControls()
		{
			// Layout is suspended while controls are moved. The advanced flag is read into the
			// field directly, not through the property, so startup does not write the registry
			// back.
			SuspendLayout();
			//
			cmbItems.Location = new Point(0, tsCmds.Height);
			// Stacks toolbar, combo and grid, overriding the designer positions. With the designer
			// sizes (toolbar 25, combo 21, control 411) the grid starts at y=46 and is 365 px
			// high.
			cmbItems.Size = new Size(ClientSize.Width, cmbItems.Height);
			// With left and right anchors, the combo widens with the control while keeping its
			// height.
			cmbItems.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
			//
			pgSettings.Location = new Point(0, tsCmds.Height + cmbItems.Height);
			// The grid takes the remaining height, and its four anchors make it follow every
			// resize.
			pgSettings.Size = new Size(ClientSize.Width, (ClientSize.Height - pgSettings.Top));
			pgSettings.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);

			// A blank 16 px image with a 14 px glyph at (1,1) gives 1 px of padding on each side.
			tbPrevious.Image = GlobalResources.LoadGlbResImage(0, ImageSize.Size16).Overlay(
				GlobalResources.LoadGlbResImage(1710, new Size(14, 14)), new Point(1, 1));

			// Built the same way as the Previous image, a 14 px glyph over a blank 16 px image.
			tbNext.Image = GlobalResources.LoadGlbResImage(0, ImageSize.Size16).Overlay(
			   GlobalResources.LoadGlbResImage(1712, new Size(14, 14)), new Point(1, 1));

			tbSave.Image = GlobalResources.LoadGlbResImage(503, ImageSize.Size16);
			tbSaveAs.Image = GlobalResources.LoadGlbResImage(504, ImageSize.Size16);
			tbDelete.Image = GlobalResources.LoadGlbResImage(759, ImageSize.Size16);
			tbRevert.Image = GlobalResources.LoadGlbResImage(764, ImageSize.Size16);
			tbRefresh.Image = GlobalResources.LoadGlbResImage(804, ImageSize.Size16);

			tbAdvanced.Image = GlobalResources.LoadGlbResImage(1219, ImageSize.Size16);

			pgSettings.VariableItemsHeight = true;
			pgSettings.NavigateItems = true;
			// Together with the layout set above, these grid options are applied once, before any
			// content is loaded.
			pgSettings.HighlightChangedItems = true;
			//
			_Advanced = Settings.SettingsManager.GetRegValueAsBoolean("Settings\\ChartViewer", "AdvancedChartSettingView");
			//
			tbAdvanced.Checked = _Advanced;
			//
			ResumeLayout();
		}
		//
		#endregion
		//
		#region InitializeComponent

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartSettingsView));
			pgSettings = new AxPropertyGrid();
			cmbItems = new ComboBox();
			tsCmds = new ToolStrip();
			tbPrevious = new ToolStripButton();
			tbNext = new ToolStripButton();
			toolStripSeparator1 = new ToolStripSeparator();
			tbSave = new ToolStripButton();
			tbSaveAs = new ToolStripButton();
			toolStripSeparator2 = new ToolStripSeparator();
			tbDelete = new ToolStripButton();
			toolStripSeparator3 = new ToolStripSeparator();
			tbRefresh = new ToolStripButton();
			tbAdvanced = new ToolStripButton();
			toolStripSeparator4 = new ToolStripSeparator();
			tbRevert = new ToolStripButton();
			((System.ComponentModel.ISupportInitialize)pgSettings).BeginInit();
			tsCmds.SuspendLayout();
			SuspendLayout();
			//
			// pgSettings
			//
			pgSettings.Location = new Point(3, 55);
			pgSettings.Name = "pgSettings";
			pgSettings.OcxState = (AxHost.State)resources.GetObject("pgSettings.OcxState");
			pgSettings.Size = new Size(314, 353);
			pgSettings.TabIndex = 2;
			pgSettings.ValueChanged += new _DPropertyGridEvents_ValueChangedEventHandler(pgSettings_ValueChanged);
			//
			// cmbItems
			//
			cmbItems.BackColor = SystemColors.Window;
			cmbItems.DrawMode = DrawMode.OwnerDrawFixed;
			cmbItems.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbItems.FormattingEnabled = true;
			cmbItems.Location = new Point(3, 28);
			cmbItems.Name = "cmbItems";
			cmbItems.Size = new Size(314, 21);
			cmbItems.TabIndex = 1;
			cmbItems.DrawItem += new DrawItemEventHandler(cmbItems_DrawItem);
			cmbItems.SelectedIndexChanged += new EventHandler(cmbItems_SelectedIndexChanged);
			//
			// tsCmds
			//
			tsCmds.BackColor = SystemColors.Window;
			tsCmds.GripStyle = ToolStripGripStyle.Hidden;
			tsCmds.Items.AddRange(new ToolStripItem[] {
				tbPrevious,
				tbNext,
				toolStripSeparator1,
				tbSave,
				tbSaveAs,
				toolStripSeparator2,
				tbDelete,
				toolStripSeparator3,
				tbRevert,
				tbRefresh,
				tbAdvanced,
				toolStripSeparator4});
			tsCmds.Location = new Point(0, 0);
			tsCmds.Name = "tsCmds";
			tsCmds.RenderMode = ToolStripRenderMode.System;
			tsCmds.Size = new Size(320, 25);
			tsCmds.Stretch = true;
			tsCmds.TabIndex = 0;
			tsCmds.ItemClicked += new ToolStripItemClickedEventHandler(tsCmds_ItemClicked);
			//
			// tbPrevious
			//
			tbPrevious.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tbPrevious.Enabled = false;
			tbPrevious.ImageTransparentColor = Color.Magenta;
			tbPrevious.Name = "tbPrevious";
			tbPrevious.Size = new Size(23, 22);
			tbPrevious.Text = "Previous";
			//
			// tbNext
			//
			tbNext.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tbNext.Enabled = false;
			tbNext.ImageTransparentColor = Color.Magenta;
			tbNext.Name = "tbNext";
			tbNext.Size = new Size(23, 22);
			tbNext.Text = "Next";
			//
			// toolStripSeparator1
			//
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new Size(6, 25);
			//
			// tbSave
			//
			tbSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tbSave.Enabled = false;
			tbSave.ImageTransparentColor = Color.Magenta;
			tbSave.Name = "tbSave";
			tbSave.Size = new Size(23, 22);
			tbSave.Text = "Save";
			//
			// tbSaveAs
			//
			tbSaveAs.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tbSaveAs.Enabled = false;
			tbSaveAs.ImageTransparentColor = Color.Magenta;
			tbSaveAs.Name = "tbSaveAs";
			tbSaveAs.Size = new Size(23, 22);
			tbSaveAs.Text = "Save As...";
			//
			// toolStripSeparator2
			//
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new Size(6, 25);
			//
			// tbDelete
			//
			tbDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tbDelete.Enabled = false;
			tbDelete.ImageTransparentColor = Color.Magenta;
			tbDelete.Name = "tbDelete";
			tbDelete.Size = new Size(23, 22);
			tbDelete.Text = "Delete";
			//
			// toolStripSeparator3
			//
			toolStripSeparator3.Name = "toolStripSeparator3";
			toolStripSeparator3.Size = new Size(6, 25);
			//
			// tbRefresh
			//
			tbRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tbRefresh.ImageTransparentColor = Color.Magenta;
			tbRefresh.Name = "tbRefresh";
			tbRefresh.Size = new Size(23, 22);
			tbRefresh.Text = "Refresh";
			//
			// tbAdvanced
			//
			tbAdvanced.Alignment = ToolStripItemAlignment.Right;
			tbAdvanced.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tbAdvanced.ImageTransparentColor = Color.Magenta;
			tbAdvanced.Name = "tbAdvanced";
			tbAdvanced.Size = new Size(23, 22);
			tbAdvanced.Text = "Advanced Settings";
			//
			// toolStripSeparator4
			//
			toolStripSeparator4.Alignment = ToolStripItemAlignment.Right;
			toolStripSeparator4.Name = "toolStripSeparator4";
			toolStripSeparator4.Size = new Size(6, 25);
			//
			// tbRevert
			//
			tbRevert.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tbRevert.ImageTransparentColor = Color.Magenta;
			tbRevert.Name = "tbRevert";
			tbRevert.Size = new Size(23, 22);
			tbRevert.Text = "Reset";
			//
			// ChartSettingsView
			//
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = SystemColors.Window;
			Controls.Add(cmbItems);
			Controls.Add(tsCmds);
			Controls.Add(pgSettings);
			Name = "ChartSettingsView";
			Size = new Size(320, 411);
			((System.ComponentModel.ISupportInitialize)pgSettings).EndInit();
			tsCmds.ResumeLayout(false);
			tsCmds.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
		//
		#endregion
		//
		#region ItemInfo

		internal class ItemInfo
		{
			/// <summary>
			/// Null for the category's tag, so the category is never synced or written to.
			/// </summary>
			public PropertyInfo Property { get; }
			public XmlNode Node { get; }
			/// <summary>
			/// The object that owns Property. For a branch, it is the nested value itself.
			/// </summary>
			public object Obj { get; }
			//
			public object Value { get; private set; }
			//
			public bool HasChanged()
			{
				// The category and the branches (a nested object, which Obj then is, as in
				// DataCharts.EnumProperties) have no value of their own and never report a change.
				if (Property == null || Obj == null || (Property.PropertyType.IsClass && Property.PropertyType != typeof(string)))
				{
					return false;
				}
				//
				object current = DataCharts.GetPropertyValue<object>(Property, Obj);
				//
				if (current != null && Value != null)
				{
					// Example for an int property: stored 5 and current 5 returns false. Stored 5
					// and current 7 passes the typed checks, "5" and "7" differ, and the objects
					// differ, so Value becomes 7 and true is returned.
					if (Property.PropertyType == typeof(Color))
					{
						// Each typed comparison returns early on equality. Values that differ fall
						// through to a string or reference comparison before being reported as
						// changed.
						if (DataCharts.GetSettingValue(Value, Color.Empty) == DataCharts.GetSettingValue(current, Color.Empty)) return false;
					}
					//
					if (Property.PropertyType == typeof(bool))
					{
						if (DataCharts.GetSettingValue(Value, false) == DataCharts.GetSettingValue(current, false)) return false;
					}
					//
					if (Property.PropertyType == typeof(short))
					{
						if (DataCharts.GetSettingValue(Value, default(short)) == DataCharts.GetSettingValue(current, default(short))) return false;
					}
					//
					if (Property.PropertyType == typeof(int))
					{
						if (DataCharts.GetSettingValue(Value, default(int)) == DataCharts.GetSettingValue(current, default(int))) return false;
					}
					//
					if (Property.PropertyType == typeof(float))
					{
						if (DataCharts.GetSettingValue(Value, default(float)) == DataCharts.GetSettingValue(current, default(float))) return false;
					}
					//
					if (Property.PropertyType == typeof(double))
					{
						if (DataCharts.GetSettingValue(Value, default(double)) == DataCharts.GetSettingValue(current, default(double))) return false;
					}
					//
					if ( Property.PropertyType.IsEnum)
					{
						// Enums are compared by their int value, as in AddProperty.
						if (DataCharts.GetSettingValue(Value, default(int)) == DataCharts.GetSettingValue(current, default(int))) return false;
					}
					//
					if((Value.ToString() == current.ToString()) || Value == current) return false;
				}
				//
				Value = current;
				//
				return true;
			}
			//
			public ItemInfo(PropertyInfo property, XmlNode node, object obj)
			{
				// When Value or the current value is null, HasChanged skips every comparison,
				// stores the current value and reports a change.
				Property = property;
				Node = node;
				Obj = obj;
				//
				if (obj != null && property != null && (!property.PropertyType.IsClass || property.PropertyType == typeof(string)))
				{
					// Captured only for value types and strings, the same cases HasChanged
					// compares, so the first sync is measured against the value seen at load time.
					Value = DataCharts.GetPropertyValue<object>(property, obj);
				}
			}
		}
		//
		#endregion
	}
}

/*
 * Shows a modal picker that lists one kind of catalog entry held by a types manager, then writes
 * the chosen entry back into the matching selection property on that manager. The form runs in one
 * of two modes fixed at construction: a meta mode driven by a MetaType and a quick mode driven by
 * a QuickType, with MetaType.None marking quick mode. The handlers that branch on mode test the
 * meta value first. Load sets the title, prompt and window state; Shown fills the list and
 * restores the list's own state; F5 refills after resetting the manager's cached lists; OK writes
 * the selection. An optional callback from the manager can veto or take over a selection, and an
 * optional filter object narrows the list in ways that depend on the kind being listed.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ObteTo.Gdm.Types
{
    /// <summary>
    /// Holds no catalog data of its own beyond what the constructor receives. Each list item
    /// carries its entry in Tag, and OK casts that Tag back to the type the current mode expects.
    /// </summary>
    internal class frmTypePkr : Form
    {
        /// <summary>
        /// Supplies the lists and the reset methods, and receives the accepted entry through its
        /// Sel properties. It also supplies the optional description text that replaces the prompt.
        /// </summary>
        private readonly TypesManager _MngRef;
        /// <summary>
        /// Fetched once from the manager in the constructor and may be null; every use is guarded.
        /// When present it is asked CanSelect on each single selection and Select when OK is
        /// pressed.
        /// </summary>
        private readonly DialogActionEventHandler _Callback;
        /// <summary>
        /// Meta mode selector; MetaType.None means the form is not in meta mode, and the
        /// mode-branching handlers check this field before _QuickType.
        /// </summary>
        private readonly MetaType _MetaType;
        /// <summary>
        /// Assigned only by the quick-mode constructor; the meta-mode constructor leaves it at the
        /// enum's default value.
        /// </summary>
        private readonly QuickType _QuickType;
        /// <summary>
        /// Mode-dependent narrowing value that may be null, an enum, a number, a numeric string or
        /// plain text. Each list branch below decides which of these forms it accepts; some
        /// branches ignore it entirely.
        /// </summary>
        private readonly object _Filter;
        private IContainer components;
        internal ColumnHeader ColumnHeader1;
        internal Label lblDesc;
        internal Button btnCancel;
        internal Button btnOK;
        /// <summary>
        /// Single-column list with MultiSelect off, so SelectedItems holds at most one entry. Each
        /// item's Tag is the catalog object, or for base types the enum's integer, that OK hands
        /// back.
        /// </summary>
        internal ListView lvSelect;
        /// <summary>
        /// Reads the entry from the first selected item, so it must run only while an item is
        /// selected; OK starts disabled and is enabled only by the fill and selection handlers when
        /// an item is selected. In either mode the callback runs first. Cancel leaves the dialog
        /// open with nothing written. Handled closes it, skipping both the write to the manager and
        /// the saved list state.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_MetaType != MetaType.None)
            {
                if (_Callback is object)
                {
                    // The Select action carries the selected Tag together with the meta value, so
                    // the callback can tell which list the entry came from.
                    var arg0 = new DialogActionEventArgs(DialogAction.Select, lvSelect.SelectedItems[0].Tag, _MetaType);
                    _Callback.Invoke(this, arg0);
                    if (arg0.Cancel)
                        return;
                    if (arg0.Handled)
                    {
                        // Resetting the result to None before closing keeps the OK result for the
                        // path that actually writes the selection into the manager.
                        DialogResult = DialogResult.None;
                        Close();
                        return;
                    }
                }

                // Each case casts the Tag back to the type the matching fill branch stored, so a
                // new MetaType needs a case here, in PopulateTypes and in the Load titles. An
                // unmatched value writes nothing but still saves list state and closes with OK.
                switch (_MetaType)
                {
                    case MetaType.BaseTypes:
                        {
                            // The fill branch stores (int)bt in the Tag, so this unbox relies on
                            // BaseType having int as its underlying type.
                            _MngRef.SelBaseType = (BaseType)lvSelect.SelectedItems[0].Tag;
                            break;
                        }
                    case MetaType.AccessTypes:
                        {
                            _MngRef.SelAccessType = (AccessType)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case MetaType.DataTypes:
                        {
                            _MngRef.SelDataType = (DataType)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case MetaType.GroupTypes:
                        {
                            _MngRef.SelGroupType = (GroupType)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case MetaType.ModelTypes:
                        {
                            _MngRef.SelModelType = (ModelType)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case MetaType.IdentityTypes:
                        {
                            _MngRef.SelIdentityType = (IdentityType)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case MetaType.LinkTypes:
                        {
                            _MngRef.SelLinkType = (LinkType)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case MetaType.ReasonTypes:
                        {
                            _MngRef.SelReasonType = (ReasonType)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case MetaType.EventTypes:
                        {
                            _MngRef.SelEventType = (EventType)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case MetaType.EventStatusTypes:
                        {
                            _MngRef.SelEventStatusType = (EventStatusType)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case MetaType.CalendarTypes:
                        {
                            _MngRef.SelCalendarType = (CalendarType)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case MetaType.TimeZoneTypes:
                        {
                            _MngRef.SelTimeZoneType = (TimeZoneType)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case MetaType.Units:
                        {
                            _MngRef.SelUnit = (Unit)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case MetaType.Transforms:
                        {
                            _MngRef.SelTransform = (TransformInfo)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case MetaType.DataSuppliers:
                        {
                            _MngRef.SelDataSupplier = (DataSupplier)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case MetaType.DataPackages:
                        {
                            _MngRef.SelDataPackage = (DataPackage)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case MetaType.DataSubscriptions:
                        {
                            _MngRef.SelDataSubscription = (DataSubscription)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case MetaType.DataOutputFiles:
                        {
                            _MngRef.SelDataOutputFile = (DataOutputFileInfo)lvSelect.SelectedItems[0].Tag;
                            break;
                        }
                }

                // List state is saved per list kind, and only when a selection is accepted. The
                // key is built from "M" plus the enum's integer; for example, a meta value of 5
                // gives "M5". Shown restores with the same key, so each kind keeps separate list
                // state.
                SettingsManager.SaveState(lvSelect.GetStateKey("M" + (int)_MetaType), lvSelect);
            }
            else if (_QuickType != QuickType.None)
            {
                // Mirrors the meta branch, but the callback receives the QuickType value so it can
                // tell quick lists from meta lists.
                if (_Callback is object)
                {
                    var arg1 = new DialogActionEventArgs(DialogAction.Select, lvSelect.SelectedItems[0].Tag, _QuickType);
                    _Callback.Invoke(this, arg1);
                    if (arg1.Cancel)
                        return;
                    if (arg1.Handled)
                    {
                        DialogResult = DialogResult.None;
                        Close();
                        return;
                    }
                }

                // As in the meta switch, each case casts the Tag to the type its quick fill
                // stored, and an unmatched value writes nothing but still saves state and closes
                // with OK.
                switch (_QuickType)
                {
                    case QuickType.Categories:
                        {
                            _MngRef.SelCategory = (CategoryInfo)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case QuickType.DataContents:
                        {
                            _MngRef.SelDataContent = (DataContent)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case QuickType.DataContentSets:
                        {
                            _MngRef.SelDataContentSet = (DataContentSet)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case QuickType.DataContentFiles:
                        {
                            _MngRef.SelDataContentFile = (DataContentFile)lvSelect.SelectedItems[0].Tag;
                            break;
                        }

                    case QuickType.DatasetPackages:
                        {
                            _MngRef.SelDatasetPackage = (DatasetPackage)lvSelect.SelectedItems[0].Tag;
                            break;
                        }
                }

                // Quick lists save under "Q" plus the integer, so a quick kind and a meta kind
                // with the same integer never share a key.
                SettingsManager.SaveState(lvSelect.GetStateKey("Q" + (int)_QuickType), lvSelect);
            }

            // Reached when no callback cancelled or handled the selection, including when both
            // modes are None; in that case nothing is written and OK is still returned.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Rebuilds the list for the current quick kind and keeps the previous selection where an
        /// item with matching leading text still exists. With reload true, the manager's quick
        /// lists for this kind are reset first so the fill reads fresh data. Shown passes false and
        /// F5 passes true.
        /// </summary>
        private void PopulateQuickTypes(bool reload)
        {
            // Handles pending window messages, such as paint and input, before the wait cursor
            // appears and the list is cleared.
            Application.DoEvents();
            using (new WaitCursor())
            {
                // Items are collected here and added to the control in one call at the end. 200 is
                // only an initial capacity; the list grows past it.
                var items = new List<ListViewItem>(200);
                string selectedText = null;
                if (reload)
                    _MngRef.ResetQuickLists(_QuickType);
                // The selected text must be read before Items.Clear, which drops the selection; it
                // is used after the fill to re-select.
                if (lvSelect.SelectedItems.Count > 0)
                    selectedText = lvSelect.SelectedItems[0].Text;
                lvSelect.Items.Clear();
                switch (_QuickType)
                {
                    case QuickType.Categories:
                        {
                            // A numeric filter is an id whose sign picks the lookup. Positive
                            // means a data supplier; zero or negative means data content looked up
                            // by the absolute value. For example, 12 lists categories whose Code
                            // names a set in supplier 12, and -7 lists those whose Code names a
                            // set in content 7. A null or non-numeric filter lists every category.
                            if (_Filter is object && Information.IsNumeric(_Filter))
                            {
                                int id = Convert.ToInt32(_Filter);
                                if (id > 0)
                                {
                                    // If no supplier has this id, the list stays empty rather than
                                    // falling back to all categories.
                                    DataSupplier supplier = _MngRef.DataSuppliers.Find(id);
                                    if (supplier is object)
                                    {
                                        items.AddRange(_MngRef.Categories.Where(info => supplier.FindSet(info.Code) is object).Select(info => lvSelect.CreateItem(null, info.DisplayName, "1120", info)));
                                    }
                                }
                                else
                                {
                                    // Math.Abs turns a negative id back into a content id; an id
                                    // of 0 also lands here and is looked up as 0.
                                    DataContent content = _MngRef.DataSuppliers.FindContent(Math.Abs(id));
                                    if (content is object)
                                    {
                                        items.AddRange(_MngRef.Categories.Where(info => content.FindSet(info.Code) is object).Select(info => lvSelect.CreateItem(null, info.DisplayName, "1120", info)));
                                    }
                                }
                            }
                            else
                            {
                                items.AddRange(_MngRef.Categories.Select(info => lvSelect.CreateItem(null, info.DisplayName, "1120", info)));
                            }

                            break;
                        }

                    case QuickType.DataContents:
                        {
                            // With no filter, every supplier's contents are listed in supplier
                            // order; a filter restricts the list to one supplier.
                            if (_Filter is null)
                            {
                                foreach (DataSupplier supplier in _MngRef.DataSuppliers)
                                    items.AddRange(supplier.Contents.Select(dc => lvSelect.CreateItem(null, dc.DisplayName, "1123", dc)));
                            }
                            else
                            {
                                // A numeric filter, including a numeric string, is looked up as an
                                // id; anything else is converted to text and looked up by that
                                // string. A missing supplier, or one with no contents, gives an
                                // empty list.
                                DataSupplier supplier = Information.IsNumeric(_Filter) ? _MngRef.DataSuppliers.Find(Convert.ToInt32(_Filter)) : _MngRef.DataSuppliers.Find(Convert.ToString(_Filter));
                                if (supplier is object && supplier.HasContents)
                                    items.AddRange(supplier.Contents.Select(dc => lvSelect.CreateItem(null, dc.DisplayName, "1123", dc)));
                            }

                            break;
                        }

                    case QuickType.DataContentSets:
                        {
                            if (_Filter is null)
                            {
                                foreach (DataSupplier supplier in _MngRef.DataSuppliers)
                                {
                                    foreach (DataContent content in supplier.Contents)
                                        items.AddRange(content.Sets.Select(ds => lvSelect.CreateItem(null, ds.DisplayName, "1120", ds)));
                                }
                            }
                            else
                            {
                                // Same id-or-text lookup as above, but against data content across
                                // all suppliers; sets come only from the one content found.
                                DataContent content = Information.IsNumeric(_Filter) ? _MngRef.DataSuppliers.FindContent(Convert.ToInt32(_Filter)) : _MngRef.DataSuppliers.FindContent(Convert.ToString(_Filter));
                                if (content is object && content.HasSets)
                                    items.AddRange(content.Sets.Select(ds => lvSelect.CreateItem(null, ds.DisplayName, "1120", ds)));
                            }

                            break;
                        }

                    case QuickType.DataContentFiles:
                        {
                            if (_Filter is null)
                            {
                                foreach (DataSupplier supplier in _MngRef.DataSuppliers)
                                {
                                    foreach (DataContent content in supplier.Contents)
                                        items.AddRange(content.Files.Select(df => lvSelect.CreateItem(null, df.DisplayName, "1174", df)));
                                }
                            }
                            else
                            {
                                // Files are listed only from the content found, so a missing
                                // content or one without files leaves the list empty.
                                DataContent content = Information.IsNumeric(_Filter) ? _MngRef.DataSuppliers.FindContent(Convert.ToInt32(_Filter)) : _MngRef.DataSuppliers.FindContent(Convert.ToString(_Filter));
                                if (content is object && content.HasFiles)
                                    items.AddRange(content.Files.Select(df => lvSelect.CreateItem(null, df.DisplayName, "1174", df)));
                            }

                            break;
                        }

                    case QuickType.DatasetPackages:
                        {
                            if (_Filter is null)
                            {
                                // Unfiltered, the dataset packages of every data package are
                                // concatenated in package order.
                                foreach (DataPackage package in _MngRef.DataPackages)
                                    items.AddRange(package.DatasetPackages.Select(sp => lvSelect.CreateItem(null, sp.DisplayName, "1155", sp)));
                            }
                            else
                            {
                                // Id-or-text lookup against the manager's data packages, mirroring
                                // the content lookups above.
                                DataPackage package = Information.IsNumeric(_Filter) ? _MngRef.DataPackages.Find(Convert.ToInt32(_Filter)) : _MngRef.DataPackages.Find(Convert.ToString(_Filter));
                                if (package is object && package.HasDatasetPackages)
                                    items.AddRange(package.DatasetPackages.Select(sp => lvSelect.CreateItem(null, sp.DisplayName, "1155", sp)));
                            }

                            break;
                        }
                }

                // The Where and Select queries already ran when List.AddRange enumerated them,
                // inside the wait cursor; this call only moves the collected items into the
                // control.
                lvSelect.Items.AddRange(items.ToArray());
                if (selectedText is object)
                {
                    // FindItemWithText matches items whose text begins with the given string and
                    // returns the first such item. So the re-selected item is the first one
                    // starting with the old text, if any remains.
                    var item = lvSelect.FindItemWithText(selectedText);
                    if (item is object)
                    {
                        item.Selected = true;
                        item.EnsureVisible();
                    }
                }

                // Recomputed here because Clear and the fill may have dropped the selection; an
                // empty list or a failed re-select leaves OK disabled until the user picks an
                // item.
                btnOK.Enabled = lvSelect.SelectedItems.Count > 0;
                WinGlobals.SetExtendedFlags(lvSelect, ListViewStyle.TextShort);
            }
        }

        /// <summary>
        /// Rebuilds the list for the current meta kind with the same capture, clear, fill and
        /// re-select steps as PopulateQuickTypes. With reload true, the manager first resets its
        /// cached lists for this kind.
        /// </summary>
        private void PopulateTypes(bool reload)
        {
            Application.DoEvents();
            using (new WaitCursor())
            {
                var items = new List<ListViewItem>(200);
                string selectedText = null;
                if (reload)
                    _MngRef.ResetTypes(_MetaType);
                if (lvSelect.SelectedItems.Count > 0)
                    selectedText = lvSelect.SelectedItems[0].Text;
                lvSelect.Items.Clear();
                switch (_MetaType)
                {
                    case MetaType.BaseTypes:
                        {
                            // A BaseTypeAttribute or numeric filter above zero acts as a flag
                            // mask. A base type is listed only when the manager's version supports
                            // it and its attributes contain every bit of the mask. For example, a
                            // mask of 6 keeps a type whose attributes are 7 but drops one whose
                            // attributes are 2.
                            if (_Filter is object && (_Filter is BaseTypeAttribute || Information.IsNumeric(_Filter)))
                            {
                                // The break inside this block leaves the whole case, so a positive
                                // mask never reaches the unfiltered fill below. A mask of zero or
                                // less falls through to it.
                                if (Convert.ToInt32(_Filter) > 0)
                                {
                                    System.Version ver = _MngRef.VersionInfo;
                                    var attrFilter = (BaseTypeAttribute)Convert.ToInt32(_Filter);
                                    // The Tag holds the enum's integer rather than a catalog
                                    // object, and the item text is the enum name.
                                    items.AddRange(Enum.GetValues(typeof(BaseType)).Cast<BaseType>().Where(bt => bt.IsSupported(ver) && (bt.GetAttributes() & attrFilter) == attrFilter).Select(bt => lvSelect.CreateItem(null, bt.ToString(), "1700", (int)bt)));

                                    break;
                                }
                            }

                            System.Version version = _MngRef.VersionInfo;
                            // Without a positive mask, every base type the manager's version
                            // supports is listed; a non-numeric filter is ignored here.
                            items.AddRange(Enum.GetValues(typeof(BaseType)).Cast<BaseType>().Where(bt => bt.IsSupported(version)).Select(bt => lvSelect.CreateItem(null, bt.ToString(), "1700", (int)bt)));
                            break;
                        }

                    case MetaType.AccessTypes:
                        {
                            // Filters are tried in order. An AccessorType enum must equal the
                            // type's AccessorType. Next, a positive flag mask requires all of its
                            // bits in the type's Attributes. Then any other non-blank text is
                            // trimmed and matched against the Accessor string, ignoring case.
                            // Anything else lists every access type.
                            if (_Filter is AccessorType)
                            {
                                var accessor = (AccessorType)_Filter;
                                items.AddRange(_MngRef.AccessTypes.Where(type => type.AccessorType == accessor).Select(type => lvSelect.CreateItem(null, type.Name, "1102", type)));
                            }
                            else if (_Filter is object && (_Filter is BaseTypeAttribute || Information.IsNumeric(_Filter)) && Convert.ToInt32(_Filter) > 0)
                            {
                                var attrFilter = (BaseTypeAttribute)Convert.ToInt32(_Filter);
                                items.AddRange(_MngRef.AccessTypes.Where(type => (type.Attributes & attrFilter) == attrFilter).Select(type => lvSelect.CreateItem(null, type.Name, "1102", type)));
                            }
                            else if (_Filter is object && !Information.IsNumeric(_Filter) && !string.IsNullOrEmpty(ObteTo.Gdm.Core.Strings.Trim(Convert.ToString(_Filter))))
                            {
                                // Because of the trim and case-insensitive compare, a filter of "
                                // Read " matches an Accessor of "read".
                                string accessor = Strings.Trim(Convert.ToString(_Filter));
                                items.AddRange(_MngRef.AccessTypes.Where(type => string.Compare(type.Accessor, accessor, StringComparison.OrdinalIgnoreCase) == 0).Select(type => lvSelect.CreateItem(null, type.Name, "1102", type)));
                            }
                            else
                            {
                                items.AddRange(_MngRef.AccessTypes.Select(acc => lvSelect.CreateItem(null, acc.Name, "1102", acc)));
                            }

                            break;
                        }

                    case MetaType.DataTypes:
                        {
                            // Same mask rule as for base types, applied to each data type's own
                            // Attributes, while the version check goes through the data type's
                            // BaseType.
                            if (_Filter is object && (_Filter is BaseTypeAttribute || Information.IsNumeric(_Filter)))
                            {
                                if (Convert.ToInt32(_Filter) > 0)
                                {
                                    System.Version ver = _MngRef.VersionInfo;
                                    var attrFilter = (BaseTypeAttribute)Convert.ToInt32(_Filter);
                                    items.AddRange(_MngRef.DataTypes.Where(dt => dt.BaseType.IsSupported(ver) && (dt.Attributes & attrFilter) == attrFilter).Select(dt => lvSelect.CreateItem(null, dt.DisplayName, "1104", dt)));

                                    break;
                                }
                            }

                            System.Version version = _MngRef.VersionInfo;
                            // With no filter, or a non-positive one, every data type whose base
                            // type the current version supports is listed.
                            items.AddRange(_MngRef.DataTypes.Where(dt => dt.BaseType.IsSupported(version)).Select(dt => lvSelect.CreateItem(null, dt.DisplayName, "1104", dt)));
                            break;
                        }

                    case MetaType.GroupTypes:
                        {
                            // Group, model, identity and link types take no filter and list the
                            // manager's collections as they are.
                            items.AddRange(_MngRef.GroupTypes.Select(gt => lvSelect.CreateItem(null, gt.DisplayName, "1106", gt)));
                            break;
                        }

                    case MetaType.ModelTypes:
                        {
                            items.AddRange(_MngRef.ModelTypes.Select(mt => lvSelect.CreateItem(null, mt.DisplayName, "1108", mt)));
                            break;
                        }

                    case MetaType.IdentityTypes:
                        {
                            items.AddRange(_MngRef.IdentityTypes.Select(identity => lvSelect.CreateItem(null, identity.DisplayName, "1110", identity)));
                            break;
                        }

                    case MetaType.LinkTypes:
                        {
                            items.AddRange(_MngRef.LinkTypes.Select(lt => lvSelect.CreateItem(null, lt.DisplayName, "1158", lt)));
                            break;
                        }

                    case MetaType.ReasonTypes:
                        {
                            // The filter narrows this lazy query only when it is a ReasonCategory,
                            // or a number compared with the category's integer value. Any other
                            // filter leaves every reason type listed. Items show the Reason text
                            // rather than a display name.
                            IEnumerable<ReasonType> source = _MngRef.ReasonTypes;
                            if (_Filter is object)
                            {
                                if (_Filter is ReasonCategory)
                                {
                                    source = source.Where(p => p.Category == (ReasonCategory)_Filter);
                                }
                                else if (Information.IsNumeric(_Filter))
                                {
                                    source = source.Where(p => (int)p.Category == Convert.ToInt32(_Filter));
                                }
                            }

                            items.AddRange(source.Select(rt => lvSelect.CreateItem(null, rt.Reason, "1168", rt)));
                            break;
                        }

                    case MetaType.EventTypes:
                        {
                            items.AddRange(_MngRef.EventTypes.Select(et => lvSelect.CreateItem(null, et.DisplayName, "1112", et)));
                            break;
                        }

                    case MetaType.EventStatusTypes:
                        {
                            // An EventType filter keeps statuses whose Type has the same Id, and a
                            // numeric filter is used as that Id directly. Passing an EventType or
                            // its Id therefore gives the same list.
                            IEnumerable<EventStatusType> source = _MngRef.EventStatusTypes;
                            if (_Filter is object)
                            {
                                if (_Filter is EventType)
                                {
                                    source = source.Where(p => p.Type.Id == ((EventType)_Filter).Id);
                                }
                                else if (Information.IsNumeric(_Filter))
                                {
                                    source = source.Where(p => p.Type.Id == Convert.ToInt32(_Filter));
                                }
                            }

                            items.AddRange(source.Select(es => lvSelect.CreateItem(null, es.DisplayName, "1114", es)));
                            break;
                        }

                    case // ---- Calendar Type ----
                        MetaType.CalendarTypes:
                        {
                            // An enum or numeric filter is converted to a CalendarBaseType, and
                            // only calendar types with that base type are listed; the break skips
                            // the unfiltered fill below.
                            if (_Filter is object && (_Filter is CalendarBaseType || Information.IsNumeric(_Filter)))
                            {
                                var calType = (CalendarBaseType)Convert.ToInt32(_Filter);

                                items.AddRange(_MngRef.CalendarTypes.Where(ct => ct.BaseType == calType).Select(ct => lvSelect.CreateItem(null, ct.DisplayName, "1134", ct)));
                                break;
                            }

                            items.AddRange(_MngRef.CalendarTypes.Select(ct => lvSelect.CreateItem(null, ct.DisplayName, "1134", ct)));
                            break;
                        }

                    case MetaType.TimeZoneTypes:
                        {
                            // Time zone types, suppliers, packages, subscriptions and output files
                            // ignore the filter and list whole collections.
                            items.AddRange(_MngRef.TimeZoneTypes.Select(tz => lvSelect.CreateItem(null, tz.DisplayName, "1171", tz)));
                            break;
                        }

                    case MetaType.DataSuppliers:
                        {
                            items.AddRange(_MngRef.DataSuppliers.Select(supplier => lvSelect.CreateItem(null, supplier.DisplayName, "1146", supplier)));
                            break;
                        }

                    case MetaType.DataPackages:
                        {
                            items.AddRange(_MngRef.DataPackages.Select(package => lvSelect.CreateItem(null, package.DisplayName, "1149", package)));
                            break;
                        }

                    case MetaType.DataSubscriptions:
                        {
                            items.AddRange(_MngRef.DataSubscriptions.Select(subscription => lvSelect.CreateItem(null, subscription.DisplayName, "1163", subscription)));
                            break;
                        }

                    case MetaType.DataOutputFiles:
                        {
                            items.AddRange(_MngRef.DataOutputFiles.Select(info => lvSelect.CreateItem(null, info.DisplayName, "1165", info)));
                            break;
                        }

                    case MetaType.Units:
                        {
                            // A UnitDimension filter keeps units of that dimension. A number is
                            // used only when it is a defined UnitDimension value; a number such as
                            // 999, if undefined, lists every unit instead of none.
                            IEnumerable<Unit> source = _MngRef.Units;
                            if (_Filter is object)
                            {
                                if (_Filter is UnitDimension)
                                {
                                    source = source.Where(p => p.Dimension == (UnitDimension)_Filter);
                                }
                                else if (Information.IsNumeric(_Filter) && Enum.IsDefined(typeof(UnitDimension), Convert.ToInt32(_Filter)))
                                {
                                    source = source.Where(p => (int)p.Dimension == Convert.ToInt32(_Filter));
                                }
                            }

                            items.AddRange(source.Select(unit => lvSelect.CreateItem(null, unit.DisplayName, "1116", unit)));
                            break;
                        }

                    case MetaType.Transforms:
                        {
                            // Names already listed are tracked case-insensitively, so only the
                            // first transform with a given display name appears. Because the
                            // IsSystem test runs first, system transforms never claim a name. For
                            // example, "Scale" followed by "scale" yields one item, the first.
                            var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                            IEnumerable<TransformInfo> source = _MngRef.TransformTypes;
                            // Only a string filter narrows the list, by Category ignoring case;
                            // any other filter is ignored.
                            if (_Filter is string)
                                source = source.Where(p => string.Compare(p.Category, (string)_Filter, StringComparison.OrdinalIgnoreCase) == 0);
                            items.AddRange(source.Where(info => !info.IsSystem && hs.Add(info.DisplayName)).Select(info => lvSelect.CreateItem(null, info.DisplayName, "916", info)));
                            break;
                        }
                }

                lvSelect.Items.AddRange(items.ToArray());
                if (selectedText is object)
                {
                    ListViewItem item = lvSelect.FindItemWithText(selectedText);
                    if (item is object)
                    {
                        item.Selected = true;
                        item.EnsureVisible();
                    }
                }

                // As in the quick fill, whether OK is enabled follows whether re-selection found
                // an item.
                btnOK.Enabled = lvSelect.SelectedItems.Count > 0;
                WinGlobals.SetExtendedFlags(lvSelect, ListViewStyle.TextShort);
            }
        }

        /// <summary>
        /// Double-click accepts only when OK is enabled, so an empty or vetoed selection cannot be
        /// accepted this way. PerformClick routes through btnOK_Click and its callback checks.
        /// </summary>
        private void lvSelect_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (btnOK.Enabled)
                btnOK.PerformClick();
        }

        /// <summary>
        /// With a callback present and exactly one item selected, the callback is asked with
        /// CanSelect, and its Cancel flag disables OK. Otherwise OK tracks whether exactly one item
        /// is selected, so clearing the selection disables it.
        /// </summary>
        private void lvSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Callback is object && lvSelect.SelectedItems.Count == 1)
            {
                var args = new DialogActionEventArgs(DialogAction.CanSelect, lvSelect.SelectedItems[0].Tag, _MetaType);
                _Callback.Invoke(this, args);
                btnOK.Enabled = !args.Cancel;
            }
            else
            {
                btnOK.Enabled = lvSelect.SelectedItems.Count == 1;
            }
        }

        /// <summary>
        /// KeyPreview is on, so F5 reaches this handler even while the list has focus. It refills
        /// the active mode with reload true, resetting the manager's cached lists first and keeping
        /// the current selection where its text still matches.
        /// </summary>
        private void frmTypePkr_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F5:
                    {
                        if (_MetaType != MetaType.None)
                        {
                            PopulateTypes(true);
                        }
                        else if (_QuickType != QuickType.None)
                        {
                            PopulateQuickTypes(true);
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Reapplies the list style after each resize; the same call also ends each fill.
        /// </summary>
        private void frmTypePkr_Resize(object sender, EventArgs e)
        {
            WinGlobals.SetExtendedFlags(lvSelect, ListViewStyle.TextShort);
        }

        /// <summary>
        /// Shown runs after Load, so the title and window state are already set when the list
        /// fills. List state is restored after the fill, using the same "M" or "Q" plus integer key
        /// that OK saves under.
        /// </summary>
        private void frmTypePkr_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            if (_MetaType != MetaType.None)
            {
                PopulateTypes(false);
                SettingsManager.RestoreState(lvSelect.GetStateKey("M" + (int)_MetaType), lvSelect);
            }
            else if (_QuickType != QuickType.None)
            {
                PopulateQuickTypes(false);
                SettingsManager.RestoreState(lvSelect.GetStateKey("Q" + (int)_QuickType), lvSelect);
            }
        }

        /// <summary>
        /// Configures the window without filling the list: it applies the theme, attaches the
        /// shared small image list and picks the title and prompt by kind. It then restores window
        /// state under a key shared by all meta kinds ("M") or by all quick kinds ("Q").
        /// </summary>
        private void frmTypePkr_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            SettingsManager.ApplyTheme(this);
            lvSelect.SmallImageList = ResourceManager.SmallImageList;
            if (_MetaType != MetaType.None)
            {
                switch (_MetaType)
                {
                    case MetaType.BaseTypes:
                        {
                            Text = "Base Types";
                            // Each prompt comes from resource string 131 with the kind's noun
                            // passed in; a non-empty manager Description replaces it after the
                            // switch.
                            lblDesc.Text = ResModule.LoadResString(131, "base type");
                            break;
                        }

                    case MetaType.AccessTypes:
                        {
                            Text = "Access Types";
                            lblDesc.Text = ResModule.LoadResString(131, "access type");
                            break;
                        }

                    case MetaType.DataTypes:
                        {
                            Text = "Data Types";
                            lblDesc.Text = ResModule.LoadResString(131, "data type");
                            break;
                        }

                    case MetaType.GroupTypes:
                        {
                            Text = "Group Types";
                            lblDesc.Text = ResModule.LoadResString(131, "group type");
                            break;
                        }

                    case MetaType.ModelTypes:
                        {
                            Text = "Model Types";
                            lblDesc.Text = ResModule.LoadResString(131, "model type");
                            break;
                        }

                    case MetaType.IdentityTypes:
                        {
                            Text = "Identity Types";
                            lblDesc.Text = ResModule.LoadResString(131, "identity type");
                            break;
                        }

                    case MetaType.LinkTypes:
                        {
                            Text = "Link Types";
                            lblDesc.Text = ResModule.LoadResString(131, "link type");
                            break;
                        }

                    case MetaType.ReasonTypes:
                        {
                            Text = "Reason Types";
                            lblDesc.Text = ResModule.LoadResString(131, "reason type");
                            break;
                        }

                    case MetaType.EventTypes:
                        {
                            Text = "Event Types";
                            lblDesc.Text = ResModule.LoadResString(131, "event type");
                            break;
                        }

                    case MetaType.EventStatusTypes:
                        {
                            Text = "Event Status Types";
                            lblDesc.Text = ResModule.LoadResString(131, "event stautus type");
                            break;
                        }

                    case MetaType.CalendarTypes:
                        {
                            Text = "Calendar Types";
                            lblDesc.Text = ResModule.LoadResString(131, "calendar type");
                            break;
                        }

                    case MetaType.TimeZoneTypes:
                        {
                            Text = "TimeZone Types";
                            lblDesc.Text = ResModule.LoadResString(131, "timezone type");
                            break;
                        }

                    case MetaType.DataSuppliers:
                        {
                            Text = "Data Suppliers";
                            lblDesc.Text = ResModule.LoadResString(131, "data supplier");
                            break;
                        }

                    case MetaType.DataPackages:
                        {
                            Text = "Data Packages";
                            lblDesc.Text = ResModule.LoadResString(131, "data package");
                            break;
                        }

                    case MetaType.DataSubscriptions:
                        {
                            Text = "Data Subscriptions";
                            lblDesc.Text = ResModule.LoadResString(131, "data subscription");
                            break;
                        }

                    case MetaType.DataOutputFiles:
                        {
                            Text = "Data Output Files";
                            lblDesc.Text = ResModule.LoadResString(131, "data output file");
                            break;
                        }

                    case MetaType.Units:
                        {
                            Text = "Unit Types";
                            lblDesc.Text = ResModule.LoadResString(131, "unit type");
                            break;
                        }

                    case MetaType.Transforms:
                        {
                            Text = "Transform Types";
                            lblDesc.Text = ResModule.LoadResString(131, "transform type");
                            break;
                        }
                }

                // Window state is keyed only by "M", so it is shared by every meta kind, unlike
                // the list state, which is keyed per kind.
                SettingsManager.RestoreState(this.GetStateKey("M"), this);
            }
            else if (_QuickType != QuickType.None)
            {
                switch (_QuickType)
                {
                    case QuickType.Categories:
                        {
                            Text = "Categories";
                            lblDesc.Text = ResModule.LoadResString(131, "category");
                            break;
                        }

                    case QuickType.DataContents:
                        {
                            Text = "Data Contents";
                            lblDesc.Text = ResModule.LoadResString(131, "data content");
                            break;
                        }

                    case QuickType.DataContentSets:
                        {
                            Text = "Data Content Sets";
                            lblDesc.Text = ResModule.LoadResString(131, "data content set");
                            break;
                        }

                    case QuickType.DataContentFiles:
                        {
                            Text = "Data Content Files";
                            lblDesc.Text = ResModule.LoadResString(131, "data content file");
                            break;
                        }

                    case QuickType.DatasetPackages:
                        {
                            Text = "Dataset Packages";
                            lblDesc.Text = ResModule.LoadResString(131, "dataset package");
                            break;
                        }
                }

                SettingsManager.RestoreState(this.GetStateKey("Q"), this);
            }

            // A manager-supplied description takes precedence over the resource prompt in either
            // mode.
            if (!string.IsNullOrEmpty(_MngRef.Description))
            {
                lblDesc.Text = _MngRef.Description;
            }

            ResumeLayout();
        }

        /// <summary>
        /// Saves window state on every close, including Cancel and callback-handled closes, whereas
        /// list state is saved only on the OK path.
        /// </summary>
        private void frmTypePkr_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_MetaType != MetaType.None)
            {
                SettingsManager.SaveState(this.GetStateKey("M"), this);
            }
            else if (_QuickType != QuickType.None)
            {
                SettingsManager.SaveState(this.GetStateKey("Q"), this);
            }
        }

        /// <summary>
        /// Returns activation to the owner after the dialog closes; a dialog shown without an owner
        /// skips this.
        /// </summary>
        private void frmTypePkr_FormClosed(object sender, FormClosedEventArgs e)
        {
            var owner = Owner;
            if (owner is object)
                owner.Activate();
        }

        /// <summary>
        /// Meta-mode constructor: the callback is fetched once here and kept in a readonly field,
        /// and _QuickType stays at its default so the meta branches run.
        /// </summary>
        public frmTypePkr(TypesManager manager, MetaType type, object filter)
        {
            InitializeComponent();
            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _MetaType = type;
            _Filter = filter;
        }

        /// <summary>
        /// Chains with MetaType.None so the meta checks fail and the quick branches run.
        /// _QuickType is assigned afterwards, which readonly fields allow inside a constructor.
        /// </summary>
        public frmTypePkr(TypesManager manager, QuickType type, object filter) : this(manager, MetaType.None, filter)
        {
            _QuickType = type;
        }

        /// <summary>
        /// Disposes the component container when disposing and one exists. The base call sits in
        /// finally, so it runs even if that disposal throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is object)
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
        /// Builds the controls. OK starts disabled, Enter and Escape map to OK and Cancel through
        /// AcceptButton and CancelButton, and Cancel closes with DialogResult.Cancel without a
        /// handler. The selection, double-click, key, resize and lifecycle handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lvSelect = new System.Windows.Forms.ListView();
            this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.lblDesc = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(231, 269);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(145, 269);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lvSelect
            // 
            this.lvSelect.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lvSelect.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader1});
            this.lvSelect.FullRowSelect = true;
            this.lvSelect.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvSelect.HideSelection = false;
            this.lvSelect.Location = new System.Drawing.Point(11, 55);
            this.lvSelect.MultiSelect = false;
            this.lvSelect.Name = "lvSelect";
            this.lvSelect.Size = new System.Drawing.Size(300, 208);
            this.lvSelect.TabIndex = 0;
            this.lvSelect.UseCompatibleStateImageBehavior = false;
            this.lvSelect.View = System.Windows.Forms.View.Details;
            this.lvSelect.SelectedIndexChanged += new System.EventHandler(this.lvSelect_SelectedIndexChanged);
            this.lvSelect.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvSelect_MouseDoubleClick);
            // 
            // ColumnHeader1
            // 
            this.ColumnHeader1.Text = "";
            this.ColumnHeader1.Width = 295;
            // 
            // lblDesc
            // 
            this.lblDesc.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblDesc.Location = new System.Drawing.Point(8, 8);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(303, 39);
            this.lblDesc.TabIndex = 3;
            this.lblDesc.Text = "desc...";
            // 
            // frmTypePkr
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(322, 303);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lvSelect);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(338, 341);
            this.Name = "frmTypePkr";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Type";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTypePkr_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmTypePkr_FormClosed);
            this.Load += new System.EventHandler(this.frmTypePkr_Load);
            this.Shown += new System.EventHandler(this.frmTypePkr_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmTypePkr_KeyUp);
            this.Resize += new System.EventHandler(this.frmTypePkr_Resize);
            this.ResumeLayout(false);
        }
    }
}

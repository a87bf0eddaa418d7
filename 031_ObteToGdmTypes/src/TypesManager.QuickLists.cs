/*
 * Fills list controls (combo boxes, list boxes, autocomplete collections and grid or report cells)
 * with name and id pairs for a chosen quick-list kind, and opens property editors. Each populate
 * overload that takes options first strips AllowAdd when the policy control denies creating that
 * kind, then passes EnumQuickList's pairs to the control's Populate. EnumQuickList is a lazy
 * iterator that switches on the kind and may narrow the list by a filter, which is a numeric id or
 * a name. The overloads without a filter pass null, which for most kinds means every entry is
 * listed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using Ixbetia.WinACL;
using ApiExtensions = ObteTo.Gdm.API.Extensions;
using GdmTimeZone = ObteTo.Gdm.Base.TimeZone;

namespace ObteTo.Gdm.Types
{
	public partial class TypesManager : DialogsManager, IGdmAPI, IGdmBaseAPI, ITransformContext, ISecurityContext, IToolsContext, ITypeLists, IQuickLists, IManagedTypeActions, IPopulateLists<QuickType>, IPopulateLists<MetaType>
	{
		/// <summary>
		/// Opens the editor with no origin, so the stock properties are the ones Globals gives for
		/// OriginKind.None.
		/// </summary>
		public DialogResult ShowEditProperties(PropertyItems properties, bool readOnly, IWin32Window owner = null)
		{
			return this.ShowEditProperties(properties, OriginKind.None, readOnly, owner);
		}

		/// <summary>
		/// Opens an editable editor whose stock properties come from the given origin.
		/// </summary>
		public DialogResult ShowEditProperties(PropertyItems properties, OriginKind origin, IWin32Window owner = null)
		{
			return this.ShowEditProperties(properties, origin, false, owner);
		}

		/// <summary>
		/// The overloads above end here. The origin selects the stock property set, and readOnly
		/// becomes the ReadOnly view option, or None when false.
		/// </summary>
		public DialogResult ShowEditProperties(PropertyItems properties, OriginKind origin, bool readOnly, IWin32Window owner = null)
		{
			return base.ShowEditProperties(properties, Globals.GetStockProperties(origin), DefaultPropertyTypes, readOnly ? PropertyViewOption.ReadOnly : PropertyViewOption.None, owner);
		}

		/// <summary>
		/// Hides the base member only to change its access: reading is public, while writing stays
		/// protected internal and still goes to the base value.
		/// </summary>
		public new PropertyItems SelProperties
		{
			get
			{
				return base.SelProperties;
			}
			protected internal set
			{
				base.SelProperties = value;
			}
		}

		/// <summary>
		/// Passes a null filter, so the kind's unfiltered list is used.
		/// </summary>
		public void PopulateQuickList(ComboBox control, QuickType type, PopulateOption options = PopulateOption.None)
		{
			this.PopulateQuickList(control, type, null, options);
		}

		/// <summary>
		/// The AllowAdd bit is cleared without touching other option bits, so a caller who asked
		/// for additions still gets a list when creation is denied. Each pair becomes an ItemData
		/// that holds the display text and the id.
		/// </summary>
		public void PopulateQuickList(ComboBox control, QuickType type, object filter, PopulateOption options = PopulateOption.None)
		{
			if (!ApiExtensions.CanCreate(this.PolicyControl, type))
			{
				options &= ~PopulateOption.AllowAdd;
			}
			control.Populate(this.EnumQuickList(type, filter), (KeyValuePair<string, int> p) => new ItemData(p.Key, p.Value), options);
		}

		/// <summary>
		/// Passes a null filter, so the kind's unfiltered list is used.
		/// </summary>
		public void PopulateQuickList(ListBox control, QuickType type, PopulateOption options = PopulateOption.None)
		{
			this.PopulateQuickList(control, type, null, options);
		}

		/// <summary>
		/// Works like the ComboBox overload: AllowAdd is dropped when policy forbids creating the
		/// kind, and each pair becomes an ItemData.
		/// </summary>
		public void PopulateQuickList(ListBox control, QuickType type, object filter, PopulateOption options = PopulateOption.None)
		{
			if (!ApiExtensions.CanCreate(this.PolicyControl, type))
			{
				options &= ~PopulateOption.AllowAdd;
			}
			control.Populate(this.EnumQuickList(type, filter), (KeyValuePair<string, int> p) => new ItemData(p.Key, p.Value), options);
		}

		/// <summary>
		/// Takes no options, because an autocomplete collection holds only text.
		/// </summary>
		public void PopulateQuickList(AutoCompleteStringCollection control, QuickType type)
		{
			this.PopulateQuickList(control, type, null);
		}

		/// <summary>
		/// Only the display text of each pair is added, and the ids are dropped. With no options,
		/// the policy check is not needed here.
		/// </summary>
		public void PopulateQuickList(AutoCompleteStringCollection control, QuickType type, object filter)
		{
			control.Populate(this.EnumQuickList(type, filter), (KeyValuePair<string, int> p) => p.Key);
		}

		/// <summary>
		/// Passes a null filter, so the kind's unfiltered list is used.
		/// </summary>
		[CLSCompliant(false)]
		public void PopulateQuickList(XtremePropertyGrid.PropertyGridItem control, QuickType type, PopulateOption options = PopulateOption.None)
		{
			this.PopulateQuickList(control, type, null, options);
		}

		/// <summary>
		/// The pairs go straight to the property grid item's Populate, with AllowAdd removed first
		/// when policy denies creation.
		/// </summary>
		[CLSCompliant(false)]
		public void PopulateQuickList(XtremePropertyGrid.PropertyGridItem control, QuickType type, object filter, PopulateOption options = PopulateOption.None)
		{
			if (!ApiExtensions.CanCreate(this.PolicyControl, type))
			{
				options &= ~PopulateOption.AllowAdd;
			}
			control.Populate(this.EnumQuickList(type, filter), options);
		}

		/// <summary>
		/// Passes a null filter, so the kind's unfiltered list is used.
		/// </summary>
		[CLSCompliant(false)]
		public void PopulateQuickList(XtremeReportControl.ReportColumn control, QuickType type, PopulateOption options = PopulateOption.None)
		{
			this.PopulateQuickList(control, type, null, options);
		}

		/// <summary>
		/// A column is filled through its EditOptions overload, so the policy check happens there
		/// and not here.
		/// </summary>
		[CLSCompliant(false)]
		public void PopulateQuickList(XtremeReportControl.ReportColumn control, QuickType type, object filter, PopulateOption options = PopulateOption.None)
		{
			this.PopulateQuickList(control.EditOptions, type, filter, options);
		}

		/// <summary>
		/// Passes a null filter, so the kind's unfiltered list is used.
		/// </summary>
		[CLSCompliant(false)]
		public void PopulateQuickList(XtremeReportControl.ReportRecordItem control, QuickType type, PopulateOption options = PopulateOption.None)
		{
			this.PopulateQuickList(control, type, null, options);
		}

		/// <summary>
		/// Fills one record item's own choices, with AllowAdd removed first when policy denies
		/// creation.
		/// </summary>
		[CLSCompliant(false)]
		public void PopulateQuickList(XtremeReportControl.ReportRecordItem control, QuickType type, object filter, PopulateOption options = PopulateOption.None)
		{
			if (!ApiExtensions.CanCreate(this.PolicyControl, type))
			{
				options &= ~PopulateOption.AllowAdd;
			}
			control.Populate(this.EnumQuickList(type, filter), options);
		}

		/// <summary>
		/// Passes a null filter, so the kind's unfiltered list is used.
		/// </summary>
		[CLSCompliant(false)]
		public void PopulateQuickList(XtremeReportControl.ReportRecordItemEditOptions control, QuickType type, PopulateOption options = PopulateOption.None)
		{
			this.PopulateQuickList(control, type, null, options);
		}

		/// <summary>
		/// Also used by the ReportColumn overload. This is where the AllowAdd bit is removed for
		/// columns.
		/// </summary>
		[CLSCompliant(false)]
		public void PopulateQuickList(XtremeReportControl.ReportRecordItemEditOptions control, QuickType type, object filter, PopulateOption options = PopulateOption.None)
		{
			if (!ApiExtensions.CanCreate(this.PolicyControl, type))
			{
				options &= ~PopulateOption.AllowAdd;
			}
			control.Populate(this.EnumQuickList(type, filter), options);
		}

		/// <summary>
		/// Lazy iterator: none of the lookups run until the caller's Populate enumerates the
		/// result, so the lookups see the collections as they are at that moment. A type with no
		/// matching case, including flag combinations other than the one handled below, gives an
		/// empty sequence.
		/// </summary>
		private IEnumerable<KeyValuePair<string, int>> EnumQuickList(QuickType type, object filter)
        {
            switch (type)
            {
                case QuickType.Sources:
                    {
                        // A non-numeric filter is ignored here and every category is listed.
                        if (filter != null && Information.IsNumeric(filter))
                        {
                            int id = Convert.ToInt32(filter);
                            // The sign of the id chooses what it names. A positive id is a data
                            // supplier, and zero or a negative id is a data content found by its
                            // absolute value. For example, a filter of -7 looks up content 7.
                            if (id > 0)
                            {
                                DataSupplier ds = DataSuppliers.Find(id);
                                if (ds != null)
                                {
                                    // A category is kept when the supplier has a set whose code
                                    // matches the category's code. Its own category id is yielded,
                                    // not the set's.
                                    foreach (var i in Categories.Where(info => ds.FindSet(info.Code) != null))
                                    {
                                        yield return new KeyValuePair<string, int>(i.DisplayName ?? string.Empty, i.Id);
                                    }
                                }
                            }
                            else
                            {
                                // Zero also reaches this branch and looks up content 0.
                                DataContent dc = DataSuppliers.FindContent(Math.Abs(id));
                                if (dc != null)
                                {
                                    foreach (var i in Categories.Where(info => dc.FindSet(info.Code) != null))
                                    {
                                        yield return new KeyValuePair<string, int>(i.DisplayName ?? string.Empty, i.Id);
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (CategoryInfo i in Categories)
                            {
                                yield return new KeyValuePair<string, int>(i.DisplayName ?? string.Empty, i.Id);
                            }
                        }
                        break;
                    }
                case QuickType.Resources:
                    {
                        if (filter == null)
                        {
                            // With no filter, the children of every access type's resource node
                            // are merged, sorted and de-duplicated by name. The ids are positions
                            // in that list, not node ids. For example, the names B, A, A give (A,
                            // 1) and (B, 2).
                            foreach (var i in AccessTypes.Select(tp => Resources.Find(tp.Id)).Where(node => node != null).SelectMany(node => node.ChildItems).OrderBy(node => node.Name).Select(node => node.Name).Distinct().Select((s, i) => new KeyValuePair<string, int>(s ?? string.Empty, i + 1)))
                            {
                                yield return i;
                            }
                        }
                        else
                        {
                            // A numeric filter is looked up as a node id, and any other value as a
                            // node name.
                            NodeItem node = Information.IsNumeric(filter) ? Resources.Find(Convert.ToInt32(filter)) : Resources.Find(Convert.ToString(filter));
                            if (node != null)
                            {
                                // Here the child's real node id is yielded, unlike the unfiltered
                                // branch.
                                foreach (NodeItem i in node.ChildItems.OrderBy(item => item.Name))
                                {
                                    yield return new KeyValuePair<string, int>(i.Name ?? string.Empty, i.Id);
                                }
                            }
                        }
                        break;
                    }
                case QuickType.CurrencyProviders:
                    {
                        // Leaves out providers for which InStr finds the "FWD_" prefix at position
                        // 1. The last argument is passed as true.
                        foreach (var node in CurrencyProviders.Where(item => Strings.InStr(item.Name, "FWD_", true) != 1))
                        {
                            yield return new KeyValuePair<string, int>(node.Name ?? string.Empty, node.Id);
                        }
                        break;
                    }
                case QuickType.ForwardCurrencyProviders:
                    {
                        // The reverse of the case above: only providers for which InStr finds
                        // "FWD_" at position 1.
                        foreach (var node in CurrencyProviders.Where(item => Strings.InStr(item.Name, "FWD_", true) == 1))
                        {
                            yield return new KeyValuePair<string, int>(node.Name ?? string.Empty, node.Id);
                        }
                        break;
                    }
                // Only this exact combined value lists both plain and forward providers together.
                case QuickType.CurrencyProviders | QuickType.ForwardCurrencyProviders:
                    {
                        foreach (var node in CurrencyProviders)
                        {
                            yield return new KeyValuePair<string, int>(node.Name ?? string.Empty, node.Id);
                        }
                        break;
                    }
                case QuickType.Currencies:
                    {
                        NodeItem node;

                        // The filter names one provider, by id when numeric and otherwise by name,
                        // and that provider's children are listed.
                        if (filter != null)
                            node = Information.IsNumeric(filter) ? CurrencyProviders.Find(Convert.ToInt32(filter)) : CurrencyProviders.Find(Convert.ToString(filter));
                        else
                        {
                            // With no filter, a temporary NodeItem collects, from all providers in
                            // order, only the child items whose Id is above 10000, so they can be
                            // listed the same way as one provider's children.
                            node = new NodeItem();
                            foreach (var parent in CurrencyProviders)
                            {
                                foreach (var item in parent.ChildItems.Where(item => item.Id > 10000))
                                {
                                    node.ChildItems.Add(item);
                                }
                            }
                        }

                        // An unknown provider name or id gives null, and an empty node gives no
                        // entries.
                        if (node != null && node.ChildItems.Count > 0)
                        {
                            foreach (var child in node.ChildItems)
                            {
                                yield return new KeyValuePair<string, int>(child.Name ?? string.Empty, child.Id);
                            }
                        }

                        break;
                    }
                case QuickType.TimeZones:
                    {
                        foreach (var zone in GdmTimeZone.TimeZones)
                        {
                            // The id is the zone's HashId, so a caller maps a selection back
                            // through that value rather than a list position.
                            yield return new KeyValuePair<string, int>(zone.DisplayName, zone.HashId);
                        }
                        break;
                    }
                case QuickType.UnitDimensions:
                    {
                        // A numeric filter that names a defined unit dimension narrows the list to
                        // the dimensions convertible with it. Any other filter lists every
                        // dimension. The value is converted to an int, so any numeric filter
                        // works for this path.
                        if (filter != null && Information.IsNumeric(filter) && Enum.IsDefined(typeof(UnitDimension), Convert.ToInt32(filter)))
                        {
                            foreach (int value in Globals.GetConvertibleDimensions((UnitDimension)Convert.ToInt32(filter)))
                            {
                                yield return new KeyValuePair<string, int>(((UnitDimension)value).ToString(), value);
                            }
                        }
                        else
                        {
                            // The ids are the enum's underlying values, so they can be cast back
                            // to UnitDimension.
                            foreach (UnitDimension dimension in Enum.GetValues(typeof(UnitDimension)))
                            {
                                yield return new KeyValuePair<string, int>(dimension.ToString(), (int)dimension);
                            }
                        }
                        break;
                    }
                case QuickType.VersionTypes:
                    {
                        // Every VersionType value except None is listed, with its description as
                        // the text and the underlying value as the id.
                        foreach (VersionType value in Enum.GetValues(typeof(VersionType)).Cast<VersionType>().Where(vt => vt.EqualsNone(VersionType.None)))
                        {
                            yield return new KeyValuePair<string, int>(value.GetDescription(), (int)value);
                        }
                        break;
                    }
                case QuickType.PeriodCodes:
                    {
                        // The numeric filter is read as a QuickType that chooses the period codes
                        // for that provider kind. Any other numeric value yields nothing, because
                        // the inner switch has no default case.
                        if (filter != null && Information.IsNumeric(filter))
                        {
                            // The ids are positions in the filtered list, starting at 1, so the
                            // same code can get different ids under different filters.
                            int id = 1;
                            switch ((QuickType)Convert.ToInt32(filter))
                            {
                                case QuickType.CurrencyProviders:
                                    // Keeps codes whose text from the second character on is not
                                    // numeric. From M1, SPOT and MTD, this keeps SPOT (1) and MTD
                                    // (2).
                                    foreach (string i in PeriodCodes.Where(code => !Information.IsNumeric(Strings.Mid(code, 2))))
                                    {
                                        yield return new KeyValuePair<string, int>(i, id++);
                                    }
                                    break;
                                case QuickType.ForwardCurrencyProviders:
                                    // Keeps codes whose text from the second character on is
                                    // numeric, plus SPOT in any case. From M1, SPOT and MTD, this
                                    // gives M1 (1) and SPOT (2), so SPOT appears in both lists.
                                    foreach (string i in PeriodCodes.Where(code => Information.IsNumeric(Strings.Mid(code, 2)) || String.Compare(code, "SPOT", StringComparison.OrdinalIgnoreCase) == 0))
                                    {
                                        yield return new KeyValuePair<string, int>(i, id++);
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            // A null or non-numeric filter lists every code, numbered from 1 in
                            // stored order.
                            int id = 1;
                            foreach (string i in PeriodCodes)
                            {
                                yield return new KeyValuePair<string, int>(i, id++);
                            }
                        }
                        break;
                    }
                case QuickType.DataContents:
                    {
                        if (filter == null)
                        {
                            // With no filter, the contents of every supplier are listed together,
                            // sorted by Name but shown by DisplayName.
                            foreach (var item in DataSuppliers.SelectMany(ds => ds.Contents).OrderBy(dc => dc.Name))
                            {
                                yield return new KeyValuePair<string, int>(item.DisplayName, item.Id);
                            }
                        }
                        else
                        {
                            // A numeric filter is a supplier id, and any other value is a supplier
                            // name. The HasContents guard skips suppliers without contents.
                            var ds = Information.IsNumeric(filter) ? DataSuppliers.Find(Convert.ToInt32(filter)) : DataSuppliers.Find(Convert.ToString(filter));
                            if (ds != null && ds.HasContents)
                            {
                                foreach (var item in ds.Contents.OrderBy(dc => dc.Name))
                                {
                                    yield return new KeyValuePair<string, int>(item.DisplayName, item.Id);
                                }
                            }
                        }
                        break;
                    }
                case QuickType.DataContentSets:
                    {
                        if (filter == null)
                        {
                            // With no filter, the sets of every content of every supplier are
                            // listed together, sorted by name.
                            foreach (var item in DataSuppliers.SelectMany(ds => ds.Contents).SelectMany(dc => dc.Sets).OrderBy(dx => dx.Name))
                            {
                                yield return new KeyValuePair<string, int>(item.DisplayName, item.Id);
                            }
                        }
                        else
                        {
                            // A numeric filter finds the content by id, and any other value by
                            // name. A content without sets yields nothing.
                            DataContent content = Information.IsNumeric(filter) ? DataSuppliers.FindContent(Convert.ToInt32(filter)) : DataSuppliers.FindContent(Convert.ToString(filter));
                            if (content != null && content.HasSets)
                            {
                                foreach (var item in content.Sets.OrderBy(dx => dx.Name))
                                {
                                    yield return new KeyValuePair<string, int>(item.DisplayName, item.Id);
                                }
                            }
                        }
                        break;
                    }
                case QuickType.DataContentFiles:
                    {
                        if (filter == null)
                        {
                            // With no filter, the files of every content of every supplier are
                            // listed together, sorted by name.
                            foreach (var item in DataSuppliers.SelectMany(ds => ds.Contents).SelectMany(dc => dc.Files).OrderBy(df => df.Name))
                            {
                                yield return new KeyValuePair<string, int>(item.DisplayName, item.Id);
                            }
                        }
                        else
                        {
                            // The guard tests for files before the content's files are listed.
                            DataContent content = Information.IsNumeric(filter) ? DataSuppliers.FindContent(Convert.ToInt32(filter)) : DataSuppliers.FindContent(Convert.ToString(filter));
                            if (content != null && content.HasFiles)
                            {
                                foreach (var item in content.Files.OrderBy(df => df.Name))
                                {
                                    yield return new KeyValuePair<string, int>(item.DisplayName, item.Id);
                                }
                            }
                        }
                        break;
                    }
                case QuickType.DatasetPackages:
                    {
                        if (filter == null)
                        {
                            // With no filter, the dataset packages of all data packages are listed
                            // together, sorted by name.
                            foreach (var item in DataPackages.SelectMany(dp => dp.DatasetPackages).OrderBy(sp => sp.Name))
                            {
                                yield return new KeyValuePair<string, int>(item.DisplayName, item.Id);
                            }
                        }
                        else
                        {
                            // A numeric filter is a data package id, and any other value is its
                            // name. A package with no dataset packages yields nothing.
                            DataPackage parent = Information.IsNumeric(filter) ? DataPackages.Find(Convert.ToInt32(filter)) : DataPackages.Find(Convert.ToString(filter));
                            if (parent != null && parent.HasDatasetPackages)
                            {
                                foreach (var item in parent.DatasetPackages.OrderBy(sp => sp.Name))
                                {
                                    yield return new KeyValuePair<string, int>(item.DisplayName, item.Id);
                                }
                            }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// These explicit interface members forward to the public overloads, so callers holding
        /// only IPopulateLists get the same policy check.
        /// </summary>
        void IPopulateLists<QuickType>.PopulateList(ComboBox control, QuickType type, PopulateOption options)
		{
			this.PopulateQuickList(control, type, options);
		}

		/// <summary>
		/// Forwards with the caller's filter, which reaches EnumQuickList unchanged.
		/// </summary>
		void IPopulateLists<QuickType>.PopulateList(ComboBox control, QuickType type, object filter, PopulateOption options)
		{
			this.PopulateQuickList(control, type, filter, options);
		}

		/// <summary>
		/// Forwards with no filter, so the kind's unfiltered list is used.
		/// </summary>
		void IPopulateLists<QuickType>.PopulateList(ListBox control, QuickType type, PopulateOption options)
		{
			this.PopulateQuickList(control, type, options);
		}

		/// <summary>
		/// Forwards with the caller's filter to the ListBox overload.
		/// </summary>
		void IPopulateLists<QuickType>.PopulateList(ListBox control, QuickType type, object filter, PopulateOption options)
		{
			this.PopulateQuickList(control, type, filter, options);
		}
	}
}

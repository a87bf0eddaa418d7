/*
 * Turns the manager's type collections into name and id pairs for list controls, and opens a type
 * picker dialog. EnumTypeList is a lazy iterator that picks a source by MetaType: the BaseType
 * enum itself for DataTypes, and a manager collection for the other types. It narrows that source
 * with an optional filter whose meaning depends on the type, then yields each entry's display name
 * with its id. EnumList hands that iterator out, and the PopulateList members route each control
 * kind to a PopulateTypeList overload, while GetList returns the matching collection itself.
 * ShowSelectType strips the template kinds from the requested type before deciding whether to show
 * frmTypePkr, and keeps the outcome in DialogResult.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Data;

using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;
using System.ComponentModel;
namespace ObteTo.Gdm.Types
{
    public partial class TypesManager
        : Dialogs.DialogsManager
        , IGdmAPI
        , ITypeLists
        , IQuickLists
    {
        #region Implement Interfaces

        #region IPopulateLists<MetaType>

        /// <summary>
        /// Because this is an iterator, nothing runs until the caller enumerates, so filter
        /// conversions, VersionInfo reads and any exception from Convert happen on the first
        /// MoveNext, and each new enumeration reads the collections again. The type is compared
        /// with ==, so a MetaType that combines several flags, or one with no branch here, yields
        /// an empty sequence.
        /// </summary>
        private IEnumerable<KeyValuePair<string, int>> EnumTypeList(MetaType type, object filter)
        {
            MetaType fn = type;
            // DataTypes yields members of the BaseType enum, each named by ToString and keyed by
            // its int value, rather than entries of a collection.
            if (fn == MetaType.DataTypes)
            {
                // A positive filter either names one BaseType or is an attribute mask; a null,
                // zero or negative filter leaves only the version support check.
                if (filter != null && Convert.ToInt32(filter) > 0)
                {
                    if (filter is BaseType bx)
                    {
                        // An explicit BaseType yields just that one member, with no IsSupported
                        // check against the current VersionInfo.
                        foreach (BaseType bt in Enum.GetValues(typeof(BaseType)).Cast<BaseType>().Where(bt => bt == bx))
                        {
                            yield return new KeyValuePair<string, int>(bt.ToString(), (int)bt);
                        }
                    }

                    else
                    {
                        // VersionInfo is read once into vr so that every member tested in this
                        // enumeration is checked against the same value.
                        var vr = VersionInfo;
                        var fa = (BaseTypeAttribute)Convert.ToInt32(filter);
                        // A member passes only when it is supported and carries every bit of the
                        // mask. With mask 5 (binary 101), attributes 7 (111) give 7 & 5 = 5 and
                        // pass, while attributes 4 (100) give 4 and fail.
                        foreach (BaseType bt in Enum.GetValues(typeof(BaseType)).Cast<BaseType>().Where(bt => bt.IsSupported(vr) && (bt.GetAttributes() & fa) == fa))
                        {
                            yield return new KeyValuePair<string, int>(bt.ToString(), (int)bt);
                        }
                    }
                }

                else
                {
                    var vr = VersionInfo;
                    foreach (BaseType bt  in Enum.GetValues(typeof(BaseType)).Cast<BaseType>().Where(bt => ((BaseType)bt).IsSupported(vr)))
                    {
                        yield return new KeyValuePair<string, int>(bt.ToString(), (int)bt);
                    }
                }
            }

            else if (fn == MetaType.AccessTypes)
            {
                // An AccessorType filter keeps the access types of that accessor kind. In every
                // access branch a null Name is yielded as an empty string.
                if (filter is AccessorType at)
                {
                    foreach (var acc in AccessTypes.Where(acc => acc.AccessorType == at))
                    {
                        yield return new KeyValuePair<string, int>(acc.Name ?? string.Empty, acc.Id);
                    }
                }
                else
                {
                    if (filter != null)
                    {
                        // A BaseTypeAttribute or numeric filter is a required-attribute mask.
                        if (filter is BaseTypeAttribute || Information.IsNumeric(filter))
                        {
                            // Only a positive mask filters, and the yield break keeps the string
                            // and full-list branches below from adding more pairs. A zero or
                            // negative numeric filter falls through and, being numeric, reaches
                            // the full list.
                            if (Convert.ToInt32(filter) > 0)
                            {
                                var ba = (BaseTypeAttribute)Convert.ToInt32(filter);
                                foreach (var acc in AccessTypes.Where(acc => (acc.Attributes & ba) == ba))
                                {
                                    yield return new KeyValuePair<string, int>(acc.Name ?? string.Empty, acc.Id);
                                }
                                yield break;
                            }
                        }
                    }

                    // Any other non-empty, non-numeric filter is trimmed and compared with
                    // Accessor without regard to case, so " Read " matches an accessor "read".
                    if (filter != null && !Information.IsNumeric(filter) && !string.IsNullOrEmpty(Convert.ToString(filter).Trim()))
                    { 
                        string tf = Convert.ToString(filter).Trim();
                        foreach (var kv in AccessTypes.Where(acc => string.Compare(acc.Accessor, tf, StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            yield return new KeyValuePair<string, int>(kv.Name ?? string.Empty, kv.Id);
                        }
                    }

                    else
                    {
                        // Null or blank filters, and numeric filters that are not positive, list
                        // every access type.
                        foreach (var acc in AccessTypes)
                        {
                            yield return new KeyValuePair<string, int>(acc.Name ?? string.Empty, acc.Id);
                        }
                    }
                }
            }

            else if (fn == MetaType.DataTypes)
            {
                if (filter != null && Convert.ToInt32(filter) > 0)
                {
                    if (filter is BaseType bt)
                    {
                        foreach (DataType mt in DataTypes.Where(dt => dt.BaseType == bt))
                        {
                            yield return new KeyValuePair<string, int>(mt.DisplayName, mt.Id);
                        }
                    }

                    else
                    {
                        var vr = VersionInfo;
                        var ba = (BaseTypeAttribute)Convert.ToInt32(filter);
                        foreach (DataType dt in DataTypes.Where(dt => dt.BaseType.IsSupported(vr) && (dt.Attributes & ba) == ba))
                        {
                            yield return new KeyValuePair<string, int>(dt.DisplayName, dt.Id);
                        }
                    }
                }

                else
                {
                    var vr = VersionInfo;
                    foreach (DataType dt in DataTypes.Where(dt => dt.BaseType.IsSupported(vr)))
                    {
                        yield return new KeyValuePair<string, int>(dt.DisplayName, dt.Id);
                    }
                }
            }

            else if (fn == MetaType.GroupTypes)
            {
                // Group, model, identity and link lists ignore the filter and yield every entry in
                // collection order.
                foreach (GroupType agt in GroupTypes)
                {
                    yield return new KeyValuePair<string, int>(agt.DisplayName, agt.Id);
                }
            }

            else if (fn == MetaType.ModelTypes)
            {
                foreach (ModelType amt in ModelTypes)
                {
                    yield return new KeyValuePair<string, int>(amt.DisplayName, amt.Id);
                }
            }

            else if (fn == MetaType.IdentityTypes)
            {
                foreach (IdentityType ait in IdentityTypes)
                {
                    yield return new KeyValuePair<string, int>(ait.DisplayName, ait.Id);
                }
            }

            else if (fn == MetaType.LinkTypes)
            {
                foreach (LinkType alt in LinkTypes)
                {
                    yield return new KeyValuePair<string, int>(alt.DisplayName, alt.Id);
                }
            }

            else if (fn == MetaType.ReasonTypes)
            {
                // The filter narrows the query lazily. A ReasonCategory or a number is compared
                // with Category, and a filter of any other type leaves the list unfiltered.
                IEnumerable<ReasonType> ars = ReasonTypes;
                if (filter != null)
                {
                    if (filter is ReasonCategory)
                    {
                        ars = ars.Where(p => p.Category == (ReasonCategory)filter);
                    }
                    else if (Information.IsNumeric(filter))
                    {
                        // Convert.ToInt32 runs again for each reason type tested, and the number
                        // is matched against the category's underlying int, so 2 selects the
                        // category whose value is 2.
                        ars = ars.Where(p => (int)p.Category == Convert.ToInt32(filter));
                    }
                }
                foreach (ReasonType art in ars)
                {
                    yield return new KeyValuePair<string, int>(art.DisplayName, art.Id);
                }
            }

            else if (fn == MetaType.TimeZoneTypes)
            {
                foreach (TimeZoneType atz in TimeZoneTypes)
                {
                    yield return new KeyValuePair<string, int>(atz.DisplayName, atz.Id);
                }
            }

            else if (fn == MetaType.EventTypes)
            {
                foreach (EventType aet in EventTypes)
                {
                    yield return new KeyValuePair<string, int>(aet.DisplayName, aet.Id);
                }
            }

            else if (fn == MetaType.EventStatusTypes)
            {
                // The same pattern applies to event status types: an EventType or a number selects
                // them, and any other filter type is ignored.
                IEnumerable<EventStatusType> arc = EventStatusTypes;
                if (filter != null)
                {
                    if (filter is EventType)
                    {
                        // Status types are matched by the Id of their Type, not by reference, so a
                        // different EventType instance with the same Id still selects them.
                        arc = arc.Where(p => p.Type.Id == ((EventType)filter).Id);
                    }
                    else if (Information.IsNumeric(filter))
                    {
                        // The filter is converted to an int, so any numeric form that IsNumeric
                        // accepts can be used.
                        arc = arc.Where(p => p.Type.Id == Convert.ToInt32(filter));
                    }
                }
                foreach (EventStatusType aet in arc)
                {
                    yield return new KeyValuePair<string, int>(aet.DisplayName, aet.Id);
                }
            }

            else if (fn == MetaType.CalendarTypes)
            {
                if (filter != null)
                {
                    if (filter is CalendarBaseType || Information.IsNumeric(filter))
                    {
                        // Quoting and Rollover act as group selectors: each matches every calendar
                        // whose base type reports IsQuoting or IsRollover, as well as exact
                        // matches. Any other value matches only calendars with exactly that base
                        // type.
                        var bt = (CalendarBaseType)Convert.ToInt32(filter);
                        foreach (CalendarType act in CalendarTypes.Where(cal => (bt == CalendarBaseType.Quoting && cal.BaseType.IsQuoting()) || (bt == CalendarBaseType.Rollover && cal.BaseType.IsRollover()) || (cal.BaseType == bt)))
                        {
                            yield return new KeyValuePair<string, int>(act.DisplayName, act.Id);
                        }
                    }

                    else
                    {
                        // A filter that is neither a CalendarBaseType nor numeric is ignored,
                        // giving the same full list as no filter.
                        foreach (CalendarType ac in CalendarTypes)
                        {
                            yield return new KeyValuePair<string, int>(ac.DisplayName, ac.Id);
                        }
                    }
                }

                else
                {
                    foreach (CalendarType ac in CalendarTypes)
                    {
                        yield return new KeyValuePair<string, int>(ac.DisplayName, ac.Id);
                    }
                }
            }

            else if (fn == MetaType.DataSuppliers)
            {
                // Supplier, package, subscription and output file lists take no filter.
                foreach (DataSupplier ads in DataSuppliers)
                {
                    yield return new KeyValuePair<string, int>(ads.DisplayName, ads.Id);
                }
            }

            else if (fn == MetaType.DataPackages)
            {
                foreach (DataPackage adp in DataPackages)
                {
                    yield return new KeyValuePair<string, int>(adp.DisplayName, adp.Id);
                }
            }

            else if (fn == MetaType.DataSubscriptions)
            {
                foreach (DataSubscription adp in DataSubscriptions)
                {
                    yield return new KeyValuePair<string, int>(adp.DisplayName, adp.Id);
                }
            }

            else if (fn == MetaType.DataOutputFiles)
            {
                foreach (DataOutputFileInfo adp in DataOutputFiles)
                {
                    yield return new KeyValuePair<string, int>(adp.DisplayName, adp.Id);
                }
            }

            else if (fn == MetaType.Units)
            {
                // A UnitDimension filter keeps the units of that dimension. A number filters only
                // when it is a defined UnitDimension value; otherwise it is ignored, like a filter
                // of any other type, and every unit is listed.
                IEnumerable<Unit> acs = Units;
                if (filter != null)
                {
                    if (filter is UnitDimension)
                    {
                        acs = acs.Where(p => p.Dimension == (UnitDimension)filter);
                    }
                    else if (Information.IsNumeric(filter) && Enum.IsDefined(typeof(UnitDimension), Convert.ToInt32(filter)))
                    {
                        acs = acs.Where(p => (int)p.Dimension == Convert.ToInt32(filter));
                    }
                }
                foreach (Unit ac in acs)
                {
                    yield return new KeyValuePair<string, int>(ac.DisplayName, ac.Id);
                }
            }

            else if (fn == MetaType.Transforms)
            {
                IEnumerable<TransformInfo> acs = TransformTypes;
                // Only a string filter applies here, matched against Category without regard to
                // case.
                if (filter is string)
                {
                    acs = acs.Where(p => string.Compare(p.Category, (string)filter, StringComparison.OrdinalIgnoreCase) == 0);
                }
                // Display names are deduplicated without regard to case, and the first entry wins.
                // Transforms ("Log", 3) followed by ("LOG", 7) yield only ("Log", 3).
                var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (TransformInfo ac in acs)
                {
                    string n = ac.DisplayName;
                    if (hs.Add(n))
                    {
                        yield return new KeyValuePair<string, int>(n, ac.Id);
                    }
                }
            }

            else if (fn == MetaType.TemplateViews)
            {
                // Template views take no filter.
                foreach (TemplateView atv in TemplateViews)
                {
                    yield return new KeyValuePair<string, int>(atv.DisplayName, atv.Id);
                }
            }

            else if (fn == MetaType.Templates)
            {
                // acs stays null unless a string or numeric filter picks an overload. The string
                // test comes first, so a string "5" goes to the string overload. A null result
                // from either overload, or a filter of any other type, falls back to the
                // unfiltered ToTemplateInfos().
                TemplateInfos acs = null;
                if (filter != null)
                {
                    if (filter is string)
                    {
                        acs = Templates.ToTemplateInfos(Convert.ToString(filter));
                    }
                    else if (Information.IsNumeric(filter))
                    {
                        acs = Templates.ToTemplateInfos(Convert.ToInt32(filter));
                    }
                }
                if (acs == null)
                {
                    acs = Templates.ToTemplateInfos();
                }
                foreach (TemplateInfo ac in acs)
                {
                    yield return new KeyValuePair<string, int>(ac.DisplayName, ac.Id);
                }
            }
        }

        /// <summary>
        /// Each explicit PopulateList member forwards to the PopulateTypeList overload for the same
        /// control type, passing the filter only in the overloads that take one.
        /// </summary>
        void IPopulateLists<MetaType>.PopulateList(ComboBox control, MetaType type, PopulateOption options)
        {
            PopulateTypeList(control, type, options);
        }

        void IPopulateLists<MetaType>.PopulateList(ComboBox control, MetaType type, object filter, PopulateOption options)
        {
            PopulateTypeList(control, type, filter, options);
        }

        void IPopulateLists<MetaType>.PopulateList(ListBox control, MetaType type, PopulateOption options)
        {
            PopulateTypeList(control, type, options);
        }

        void IPopulateLists<MetaType>.PopulateList(ListBox control, MetaType type, object filter, PopulateOption options)
        {
            PopulateTypeList(control, type, filter, options);
        }

        /// <summary>
        /// The AutoCompleteStringCollection overloads carry no PopulateOption.
        /// </summary>
        void IPopulateLists<MetaType>.PopulateList(AutoCompleteStringCollection control, MetaType type)
        {
            PopulateTypeList(control, type);
        }

        void IPopulateLists<MetaType>.PopulateList(AutoCompleteStringCollection control, MetaType type, object filter)
        {
            PopulateTypeList(control, type, filter);
        }

        void IPopulateLists<MetaType>.PopulateList(XtremePropertyGrid.PropertyGridItem control, MetaType type, PopulateOption options)
        {
            PopulateTypeList(control, type, options);
        }

        void IPopulateLists<MetaType>.PopulateList(XtremePropertyGrid.PropertyGridItem control, MetaType type, object filter, PopulateOption options)
        {
            PopulateTypeList(control, type, filter, options);
        }

        void IPopulateLists<MetaType>.PopulateList(XtremeReportControl.ReportColumn control, MetaType type, PopulateOption options)
        {
            PopulateTypeList(control, type, options);
        }

        void IPopulateLists<MetaType>.PopulateList(XtremeReportControl.ReportColumn control, MetaType type, object filter, PopulateOption options)
        {
            PopulateTypeList(control, type, filter, options);
        }

        void IPopulateLists<MetaType>.PopulateList(XtremeReportControl.ReportRecordItem control, MetaType type, PopulateOption options)
        {
            PopulateTypeList(control, type, options);
        }

        void IPopulateLists<MetaType>.PopulateList(XtremeReportControl.ReportRecordItem control, MetaType type, object filter, PopulateOption options)
        {
            PopulateTypeList(control, type, filter, options);
        }

        void IPopulateLists<MetaType>.PopulateList(XtremeReportControl.ReportRecordItemEditOptions control, MetaType type, PopulateOption options)
        {
            PopulateTypeList(control, type, options);
        }

        void IPopulateLists<MetaType>.PopulateList(XtremeReportControl.ReportRecordItemEditOptions control, MetaType type, object filter, PopulateOption options)
        {
            PopulateTypeList(control, type, filter, options);
        }

        /// <summary>
        /// Returns the lazy iterator unchanged, so the caller's enumeration decides when the lists
        /// are read and the filters converted.
        /// </summary>
        IEnumerable<KeyValuePair<string, int>> IPopulateLists<MetaType>.EnumList(MetaType type, object filter)
        {
            return EnumTypeList(type, filter);
        }

        /// <summary>
        /// Returns the backing collection for a type. TemplateViews, Templates and any value
        /// without a case, including combined flags, return null.
        /// </summary>
        IFindable<IMetaType> IPopulateLists<MetaType>.GetList(MetaType type)
        {
            switch (type)
            {
                case MetaType.DataTypes:
                    return DataTypes;
                case MetaType.AccessTypes:
                    return AccessTypes;
                case MetaType.GroupTypes:
                    return GroupTypes;
                case MetaType.ModelTypes:
                    return ModelTypes;
                case MetaType.IdentityTypes:
                    return IdentityTypes;
                case MetaType.LinkTypes:
                    return LinkTypes;
                case MetaType.ReasonTypes:
                    return ReasonTypes;
                case MetaType.TimeZoneTypes:
                    return TimeZoneTypes;
                case MetaType.EventTypes:
                    return EventTypes;
                case MetaType.EventStatusTypes:
                    return EventStatusTypes;
                case MetaType.CalendarTypes:
                    return CalendarTypes;
                case MetaType.DataSuppliers:
                    return DataSuppliers;
                case MetaType.DataPackages:
                    return DataPackages;
                case MetaType.DataSubscriptions:
                    return DataSubscriptions;
                case MetaType.DataOutputFiles:
                    return DataOutputFiles;
                case MetaType.Units:
                    return Units;
                case MetaType.Transforms:
                    return TransformTypes;
                default:
                    return null;
            }
        }

        #endregion

        #region IManagedTypeActions

        /// <summary>
        /// Opens the picker with a null filter.
        /// </summary>
        public DialogResult ShowSelectType(MetaType type, IWin32Window owner = null)
        {
            return ShowSelectType(type, null, owner);
        }

        public DialogResult ShowSelectType(MetaType type, object filter, IWin32Window owner = null)
        {
            // The template kinds are removed first, so a request for only TemplateViews or
            // Templates leaves 0 and returns Cancel without showing a dialog.
            type &= ~(MetaType.TemplateViews | MetaType.Templates);
            // The dialog opens only if a bit inside 0x3fffff is still set; bits outside that mask
            // do not count on their own.
            if (((int)type & 0x3fffff) > 0)
            {
                WaitCursor.Show();
                // With no owner given, the active form is used, and Form.ActiveForm is null when
                // the application has no active form.
                if (owner == null)
                {
                    owner = Form.ActiveForm;
                }
                // The using block disposes the dialog after ShowDialog returns. The result is
                // already stored in DialogResult, which both branches set and the method returns.
                using (var dlg = new frmTypePkr(this, type, filter))
                {
                    DialogResult = dlg.ShowDialog(owner);
                }
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
            return DialogResult;
        }

        #endregion

        #endregion
    }
}

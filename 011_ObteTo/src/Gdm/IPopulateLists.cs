/*
 * Declares one contract for filling list-like targets with the entries of a list kind T: WinForms
 * combo boxes, list boxes and autocomplete string collections, and Xtreme property-grid items and
 * report columns, record items and edit options. Each target has one form without a filter and one
 * that takes an object filter. EnumList and GetList hand back the entries themselves rather than
 * filling a control.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm
{
    /// <summary>
    /// Fills list controls with the entries of a list kind T (SecurityType, MetaType, QuickType ...),
    /// optionally narrowed by a filter.
    /// </summary>
    public interface IPopulateLists<T>
    {
        void PopulateList(ComboBox control, T type, PopulateOption options);
        void PopulateList(ComboBox control, T type, object filter, PopulateOption options);
        void PopulateList(ListBox control, T type, PopulateOption options);
        void PopulateList(ListBox control, T type, object filter, PopulateOption options);
        /// <summary>
        /// Unlike every other target, the autocomplete forms take no PopulateOption.
        /// </summary>
        void PopulateList(AutoCompleteStringCollection control, T type);
        void PopulateList(AutoCompleteStringCollection control, T type, object filter);
        void PopulateList(XtremePropertyGrid.PropertyGridItem control, T type, PopulateOption options);
        void PopulateList(XtremePropertyGrid.PropertyGridItem control, T type, object filter, PopulateOption options);
        void PopulateList(XtremeReportControl.ReportColumn control, T type, PopulateOption options);
        void PopulateList(XtremeReportControl.ReportColumn control, T type, object filter, PopulateOption options);
        void PopulateList(XtremeReportControl.ReportRecordItem control, T type, PopulateOption options);
        void PopulateList(XtremeReportControl.ReportRecordItem control, T type, object filter, PopulateOption options);
        void PopulateList(XtremeReportControl.ReportRecordItemEditOptions control, T type, PopulateOption options);
        void PopulateList(XtremeReportControl.ReportRecordItemEditOptions control, T type, object filter, PopulateOption options);
        /// <summary>
        /// Yields the entries as string and int pairs, for callers filling something no
        /// PopulateList form covers. It takes the same filter argument as the filtered forms.
        /// </summary>
        IEnumerable<KeyValuePair<string, int>> EnumList(T type, object filter);
        /// <summary>
        /// The result is typed on IMetaType whatever T is.
        /// </summary>
        IFindable<IMetaType> GetList(T type);
    }
}

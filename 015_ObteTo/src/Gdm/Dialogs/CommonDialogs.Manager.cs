namespace ObteTo.Gdm.Dialogs
{
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Settings;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public partial class CommonDialogs
    {
        #region Managers' hooks

        /// <summary>The uris the last select dialog picked.</summary>
        public StringCollection SelUris { get; protected internal set; }

        /// <summary>
        /// Adds properties to a new list; the list is SelProperties.
        /// </summary>
        public virtual DialogResult ShowAddProperties(IWin32Window owner = null)
            => ShowEditProperties(new PropertyItems(), owner);

        /// <summary>
        /// The calendar to copy a calendar from, which a manager that lists calendars asks the user
        /// for; none here.
        /// </summary>
        protected virtual ICalendarInfo ShowCopyCalendar(ICalendarInfo type) => null;

        /// <summary>
        /// The report of a calendar over a range, for a manager that has reports; none here.
        /// </summary>
        protected virtual void ShowCalendarReport(ICalendarInfo type, RangeUri range) { }

        /// <summary>
        /// What the calendar dialogs of this manager offer: copying and reports only where the
        /// manager gives them (the hooks above).
        /// </summary>
        protected virtual CalendarUIOption CalendarUIOptions => CalendarUIOption.None;

        /// <summary>
        /// Fills the combo's list with the texts (each once, blanks left out): an empty entry
        /// first with IncludeUnspecified, sorted with Sorted, a "&lt;New...&gt;" entry last with
        /// IncludeOtherLink; KeepSelected keeps the text shown.
        /// </summary>
        public void PopulateList(ComboBox control, IEnumerable<string> items, PopulateOption options = PopulateOption.None)
        {
            var shownText = control.Text;
            var list = (items ?? Enumerable.Empty<string>()).Where(s => !string.IsNullOrWhiteSpace(s)).Distinct(StringComparer.CurrentCultureIgnoreCase);
            if (options.HasFlag(PopulateOption.Sorted)) list = list.OrderBy(s => s, StringComparer.CurrentCultureIgnoreCase);
            control.BeginUpdate();
            control.Items.Clear();
            if (options.HasFlag(PopulateOption.IncludeUnspecified)) control.Items.Add(string.Empty);
            control.Items.AddRange(list.Cast<object>().ToArray());
            if (options.HasFlag(PopulateOption.IncludeOtherLink)) control.Items.Add("<New...>");
            control.EndUpdate();
            if (options.HasFlag(PopulateOption.KeepSelected)) control.Text = shownText;
        }

        /// <summary>
        /// Gives the property grid item the texts as its list (once each, blanks out; Sorted,
        /// IncludeUnspecified and IncludeOtherLink as for the combo box); the item's value is left
        /// as it is, so free text still stands.
        /// </summary>
        public void PopulateList(XtremePropertyGrid.PropertyGridItem item, IEnumerable<string> items, PopulateOption options = PopulateOption.None)
        {
            var value = item.Value;
            var list = (items ?? Enumerable.Empty<string>()).Where(s => !string.IsNullOrWhiteSpace(s)).Distinct(StringComparer.CurrentCultureIgnoreCase);
            if (options.HasFlag(PopulateOption.Sorted)) list = list.OrderBy(s => s, StringComparer.CurrentCultureIgnoreCase);
            item.Populate(list.Select(s => new KeyValuePair<string, int>(s, 0)), options & ~PopulateOption.KeepSelected);
            item.Value = value;
        }

        /// <summary>
        /// Lets go of the manager: its option pages, its selections, and the hidden window
        /// holding the shared shortcut menu.
        /// </summary>
        public virtual void Dispose()
        {
            SettingsManager.OnPageReq -= Settings_OnPageReq;
            Reset();
            SelUris = null;
            SelProperties = null;
            _CmdPopup = null;
            _CmdBars = null;
            _PopupHost?.Dispose();
            _PopupHost = null;
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ObteTo.Gdm.Controls {
    /// <summary>
    /// The band of "on" dates over a data chart: one band per date (oldest first), the dates the
    /// user picks being its selection. The range is the set of dates it offers.
    /// </summary>
    [DesignerCategory("Generic")]
    public class OnDatePicker : BandList {
        private const string KeyFormat = "yyyy-MM-dd";

        private static string GetKey(DateTime date) => date.Date.ToString(KeyFormat, CultureInfo.InvariantCulture);

        /// <summary>Gets or sets the dates offered; setting them clears the selection.</summary>
        public DateTime[] Values {
            get { return this.Select(band => (DateTime)band.Tag).ToArray(); }
            set { SetRange(value ?? new DateTime[0]); }
        }

        /// <summary>Gets or sets the selected dates (ascending); dates not offered are left out.</summary>
        public DateTime[] SelectedValues {
            get { return SelectedItems.Select(band => (DateTime)band.Tag).OrderBy(date => date).ToArray(); }
            set {
                DeselectAll();
                if (value != null && value.Length > 0) SetSelectedByKeys(value.Select(GetKey), true);
            }
        }

        /// <summary>Gets the first selected date (default when none) or selects only the date.</summary>
        public DateTime SelectedValue {
            get { return SelectedValues.FirstOrDefault(); }
            set { SelectedValues = value == default(DateTime) ? new DateTime[0] : new[] { value }; }
        }

        /// <summary>Offers the dates instead of the current ones; nothing stays selected.</summary>
        public void SetRange(IEnumerable<DateTime> dates) {
            Clear();
            foreach (var date in dates.Select(d => d.Date).Distinct().OrderBy(d => d)) {
                Add(GetKey(date), date.ToShortDateString()).Tag = date;
            }
            Redraw();
        }

        /// <summary>Offers the dates instead of the current ones, keeping selected the dates still offered.</summary>
        public void OverlayRange(IEnumerable<DateTime> dates) {
            var selected = SelectedValues;
            SetRange(dates);
            SelectedValues = selected;
        }

        /// <summary>Offers no dates.</summary>
        public void ClearRange() {
            Clear();
            Redraw();
        }
    }
}

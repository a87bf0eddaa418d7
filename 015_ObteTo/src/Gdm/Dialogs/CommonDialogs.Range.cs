namespace ObteTo.Gdm.Dialogs
{
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Settings;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;

    public partial class CommonDialogs
    {
        #region Range Picker

        /// <summary>
        /// Picks a range starting from the given one (its kind read from the text); the range is
        /// SelRangeUri.
        /// </summary>
        public DialogResult ShowSelectRange(string uri)
            => ShowSelectRange(uri, RangePickerOption.None, null);

        public DialogResult ShowSelectRange(RangeUri uri)
            => ShowSelectRange(uri, RangePickerOption.None, null);

        /// <summary>Picks a new range of the kind.</summary>
        public DialogResult ShowSelectRange(RangeKind kind)
            => ShowSelectRange(kind, RangePickerOption.None, null);

        public DialogResult ShowSelectRange(string uri, RangeKind kind, IWin32Window owner = null)
            => ShowSelectRange(string.IsNullOrEmpty(uri) ? new RangeUri(kind) : new RangeUri(uri, kind), RangePickerOption.None, owner);

        public DialogResult ShowSelectRange(string uri, RangePickerOption options, IWin32Window owner = null)
        {
            // Text of no known kind is read as a date range.
            var kind = string.IsNullOrEmpty(uri) ? RangeKind.None : RangeUri.GetKind(uri);
            if (kind == RangeKind.None) kind = RangeKind.Series;
            return ShowSelectRange(string.IsNullOrEmpty(uri) ? new RangeUri(kind) : new RangeUri(uri, kind), options, owner);
        }

        public DialogResult ShowSelectRange(RangeKind kind, RangePickerOption options, IWin32Window owner = null)
            => ShowSelectRange(new RangeUri(kind), options, owner);

        /// <summary>
        /// Picks a range starting from the given one, with the parts the options leave open; the
        /// range is SelRangeUri, or goes to the callback first (which may keep the picker open).
        /// </summary>
        public DialogResult ShowSelectRange(RangeUri uri, RangePickerOption options, IWin32Window owner = null)
        {
            SelRangeUri = null;
            owner = GetOwner(owner);
            using (var frm = new frmRangePkr(this, uri, options))
                return DialogResult = frm.ShowDialog(owner);
        }

        #endregion

        #region Range Presets

        private const string RangePresetsKey = "Settings.RangePresets";
        private const string RangePresetsValue = "Presets";

        /// <summary>
        /// Adds the user's own range presets, kept in the settings, to RangePreset.RangePresets.
        /// </summary>
        public static void SyncRangePresets()
        {
            var presets = new List<RangePreset>();
            var xml = SettingsManager.GetRegValueAsString(RangePresetsKey, RangePresetsValue);
            if (!string.IsNullOrEmpty(xml))
            {
                try
                {
                    presets.AddRange(XElement.Parse(xml).Elements("preset").Select(xe =>
                        new RangePreset((string)xe.Attribute("code"), (string)xe.Attribute("name"), (string)xe.Attribute("range"))));
                }
                catch (Exception)
                {
                    // A damaged list reads as no user presets.
                    presets.Clear();
                }
            }
            if (presets.Count > 0) RangePreset.SyncRangePresets(presets);
        }

        /// <summary>
        /// Keeps the user's presets of the list (the stock ones come with the product) in the
        /// settings, and makes RangePreset.RangePresets the stock presets plus these.
        /// </summary>
        public static void SaveRangePresets(IEnumerable<RangePreset> presets)
        {
            var user = presets.Where(rp => !rp.IsStock).ToList();
            var xe = new XElement("presets", user.Select(rp => new XElement("preset",
                new XAttribute("code", rp.Code ?? string.Empty), new XAttribute("name", rp.Name ?? string.Empty), new XAttribute("range", rp.Range ?? string.Empty))));
            SettingsManager.SetRegValue(RangePresetsKey, RangePresetsValue, xe.ToString(SaveOptions.DisableFormatting));
            RangePreset.SyncRangePresets(null);
            if (user.Count > 0) RangePreset.SyncRangePresets(user);
        }

        #endregion
    }
}

/*
 * Shows a horizontal row of selectable bands inside a WinForms control. BandList owns two spin
 * buttons and an inner BandsPanel, and passes its band operations and color properties on to that
 * panel. Each BandInfo holds its text, image, color and a BandState flag set, and most of its
 * setters call back into the panel's RecalcLayout. RecalcLayout measures the widest text to get a
 * minimum column width, then runs OnResize, which builds one rectangle per visible band starting
 * at the 1-based _BandOffset; OnPaint and the mouse handlers read those rectangles. Mouse-up
 * changes selection flags according to SelectionMode, then raises BandClick and SelectionChanged
 * through handler lists kept on BandList.
 */
using ObteTo.Gdm.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace ObteTo.Gdm.Controls {
    /// <summary>
    /// A horizontal list of bands (text, image, color and state) that can be scrolled with spin buttons
    /// and selected with the mouse.
    /// </summary>
    [DesignerCategory("Generic")]
    public class BandList : Control, IEnumerable<BandList.BandInfo> {
        #region band events
        #region eventargs
        /// <summary>
        /// Carries the band that was clicked and the single modifier key seen at mouse-up. The code
        /// that raises it never reads the arguments back after the handlers return, so nothing a
        /// handler sets on them changes the selection that was already applied.
        /// </summary>
        public class BandEventArgs : CancelableEventArgs {
            public BandInfo Band { get { return _Band; } }
            public Keys Modifiers { get { return _Modifiers; } }

            /// <summary>
            /// OnMouseUp passes Keys.Control, Keys.Shift or Keys.None, and Control wins when both
            /// keys are down. PerformClick always passes Keys.None.
            /// </summary>
            public BandEventArgs(BandInfo band, Keys modifiers) {
                _Band = band;
                _Modifiers = modifiers;
            }

            private readonly BandInfo _Band;
            private readonly Keys _Modifiers;
        }
        #endregion eventargs

        /// <summary>
        /// Event handler for band events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void BandEventHandler(object sender, BandEventArgs e);
        #endregion band events

        /// <summary>
        /// Band information: text, image, color and state
        /// </summary>
        public class BandInfo {
            /// <summary>
            /// The band's text
            /// </summary>
            public string Text { 
                // Changing the text triggers a full layout pass, because column width comes from
                // the longest band text measured in RecalcLayout.
                get { return _Text; } 
                set { 
                    _Text = value; 
                    _Host.RecalcLayout(); 
                } 
            }

            /// <summary>
            /// Setting the tooltip text causes no layout or redraw. OnMouseMove reads it the next
            /// time the pointer enters this band's rectangle.
            /// </summary>
            public string ToolTipText { 
                get { 
                    return _ToolTipText; 
                } 
                set {
                    _ToolTipText = value;
                }
            }

            /// <summary>
            /// Determines if this band's image has actually been assigned an image
            /// </summary>
            public bool HasImage { get { return _Image != null; } }

            /// <summary>
            /// If the hosting band list changes colors (selected or special), this will tell
            /// the DataBand to redraw those images
            /// </summary>
            internal void HostColorsChanged() {
                // Dropping both cached images makes the next read of SelImage or GrayImage rebuild
                // them from the current colors.
                _SelImage = null;
                _GrayImage = null;
            }

            /// <summary>
            /// A version of the Image replaced with the SelectedColor which is darkened 10%
            /// </summary>
            internal Image SelImage {
                // Built lazily and cached by calling ReplaceColor with the band's Color and a
                // darkened SelectedColor. It stays null when the band has no image, so the paint
                // code only asks for it after checking HasImage.
                get {
                    if (_SelImage == null && _Image != null) {
                        _SelImage = _Image.ReplaceColor( _Color, ControlPaint.Dark(_Host.SelectedColor, 0.1f));
                    }
                    return _SelImage;
                }
            }

            /// <summary>
            /// A grayscale version of the Image
            /// </summary>
            internal Image GrayImage {
                // Built lazily in the same way as SelImage, using a lightened GrayText color. The
                // paint code draws it for disabled bands, or for all bands when the whole control
                // is disabled.
                get {
                    if (_GrayImage == null && _Image != null) {
                        _GrayImage = _Image.ReplaceColor( _Color, ControlPaint.Light(SystemColors.GrayText) );
                    }
                    return _GrayImage;
                }
            }

            /// <summary>
            /// The paint code offsets images by 11 minus their height, so these limits also set the
            /// size of the image cell drawn at the left of each band.
            /// </summary>
            internal const int MaxImageHeight = 11;
            internal const int MaxImageWidth = 11;

            /// <summary>
            /// The image for this band.  11x11 is the maximum size
            /// </summary>
            public Image Image {
                get { return _Image; }
                // An image that is larger in either dimension is dropped rather than scaled. For
                // example, a 16x16 image, or one 11 wide and 12 tall, leaves the band with no
                // image, so it is drawn with the outlined check square instead. Both cached
                // variants are cleared so they are rebuilt from the new image.
                set {
                    if (value != null) {
                        if (value.Height > MaxImageHeight || value.Width > MaxImageWidth) {
                            value = null;
                        }
                    }
                    _Image = value;
                    _SelImage = null;
                    _GrayImage = null;
                    _Host.RecalcLayout();
                }
            }

            /// <summary>
            /// Overloads that take no id pass 0, so many bands can share id 0. IndexOfId, FindById
            /// and the single-id setters act only on the first band with a given id.
            /// </summary>
            public int Id { get { return _Id; } set { _Id = value; } }

            /// <summary>
            /// May be null when a band was added by id only. Lookups compare ordinally, and
            /// String.CompareOrdinal treats two nulls as equal, so a null key search finds the
            /// first band that has no key.
            /// </summary>
            public string Key { get { return _Key; } set { _Key = value; } }

            /// <summary>
            /// The color to be used with the image if the image is replaced with the SelectedColor
            /// </summary>
            public Color Color {
                get { return _Color; }
                // The selected image is rebuilt from this color. UseColor bands without an image
                // also fill their check square with it when selected.
                set {
                    _Color = value;
                    _SelImage = null;
                    _Host.RecalcLayout();
                }
            }

            /// <summary>
            /// The bands selection state (last band selected when using non-multi select)
            /// </summary>
            public bool Selected {
                get { return _State.HasFlag(BandState.Selected); }
                // Sets only this band's flag: other bands are not deselected and SelectionChanged
                // is not raised, unlike a mouse click. Every flag setter below also pays for a
                // full layout pass.
                set {
                    _State = value ? _State | BandState.Selected : _State & ~BandState.Selected;
                    _Host.RecalcLayout();
                }
            }

            /// <summary>
            /// The band is drawn with a special highlight 
            /// </summary>
            public bool Special {
                get { return _State.HasFlag(BandState.Special); }
                set {
                    _State = value ? _State | BandState.Special : _State & ~BandState.Special;
                    _Host.RecalcLayout();
                }
            }

            /// <summary>
            /// The band is drawn with the highlight color
            /// </summary>
            public bool Highlighted {
                get { return _State.HasFlag(BandState.Highlighted); }
                set {
                    _State = value ? _State | BandState.Highlighted : _State & ~BandState.Highlighted;
                    _Host.RecalcLayout();
                }
            }

            /// <summary>
            /// Uses the colors assigned to the images of the bands using the selected image instead of
            /// the bands using the base image
            /// </summary>
            public bool UseColor {
                get { return _State.HasFlag(BandState.UseColor); }
                // When set, a selected band without an image fills its check square with the
                // band's Color instead of the panel's SelectedColor.
                set {
                    _State = value ? _State | BandState.UseColor : _State & ~BandState.UseColor;
                    _Host.RecalcLayout();
                }
            }
            
            /// <summary>
            /// Makes the band act as a command link that is clicked but never selected
            /// </summary>
            public bool CommandLink {
                // A command link band raises BandClick on a left click but is never selected.
                // While hovered it is drawn with a SpecialColor gradient.
                get { return _State.HasFlag(BandState.CommandLink); }
                set {
                    _State = value ? _State | BandState.CommandLink : _State & ~BandState.CommandLink;
                    _Host.RecalcLayout();
                }
            }

            /// <summary>
            /// Makes the band a passive band that displays the text and an image but nothing else
            /// </summary>
            public bool DisplayLabel {
                // Checked after CommandLink in both paint and click handling, so a band with both
                // flags behaves as a command link.
                get { return _State.HasFlag(BandState.DisplayLabel); }
                set {
                    _State = value ? _State | BandState.DisplayLabel : _State & ~BandState.DisplayLabel;
                    _Host.RecalcLayout();
                }
            }

            /// <summary>
            /// If a band is disabled, it cannot be selected, shows no change when mouse hovers it and
            /// is shown gray
            /// </summary>
            public bool Enabled {
                // Stored inverted as the Disabled flag, so a band in the Default state is enabled.
                // A disabled band ignores left clicks but still raises BandRightClick.
                get { return !_State.HasFlag(BandState.Disabled); }
                set {
                    _State = value ? _State & ~BandState.Disabled : _State | BandState.Disabled;
                    _Host.RecalcLayout();
                }
            }
            
            /// <summary>
            /// Gets or sets the state of the band
            /// </summary>
            public BandState State {
                // Unlike the single-flag properties, this setter neither lays out nor redraws. The
                // bulk panel methods use it to change many bands and then redraw once.
                get { return _State; }
                set { _State = value; }
            }

            /// <summary>
            /// Makes sure this band is being shown (will move the band to the right if it isn't)
            /// </summary>
            public void EnsureVisible() {
                // Scrolls the host panel so this band falls inside the visible columns, then lays
                // out again.
                _Host.EnsureVisible(this);
            }

            /// <summary>
            /// Highlights a band (BandState.Highlighted) and unhighlights all other bands
            /// </summary>
            public void Highlight() {
                // Goes through the panel, which clears Highlighted on every other band and scrolls
                // this one into view.
                _Host.Highlight(this);
            }

            public object Tag {
                get { return _Tag; }
                set { _Tag = value; }
            }


            /// <summary>
            /// Every constructor overload ends in the last one. The bool overloads map true to
            /// Selected and false to Default.
            /// </summary>
            internal BandInfo(BandsPanel host, string key, string text, bool selected) : this(host, key, text, selected ? BandState.Selected : BandState.Default) { }
            internal BandInfo(BandsPanel host, int id, string text, bool selected) : this(host, id, null, text, selected ? BandState.Selected : BandState.Default) { }
            internal BandInfo(BandsPanel host, int id, string key, string text, bool selected) : this(host, id, key, text, selected ? BandState.Selected : BandState.Default) { }

            /// <summary>
            /// Color overloads chain with a null image and set the band's color.
            /// </summary>
            internal BandInfo(BandsPanel host, string key, string text, Color color) : this(host, key, text, (Image)null, color) { }
            internal BandInfo(BandsPanel host, int id, string text, Color color) : this(host, id, null, text, (Image)null, color) { }
            internal BandInfo(BandsPanel host, int id, string key, string text, Color color) : this(host, id, key, text, (Image)null, color) { }

            internal BandInfo(BandsPanel host, string key, string text, Image image) : this(host, key, text, image, BandState.Default) { }
            internal BandInfo(BandsPanel host, int id, string text, Image image) : this(host, id, null, text, image, BandState.Default) { }
            internal BandInfo(BandsPanel host, int id, string key, string text, Image image) : this(host, id, key, text, image, BandState.Default) { }

            internal BandInfo(BandsPanel host, string key, string text, Image image, Color color) : this(host, 0, key, text, image, color) { }
            internal BandInfo(BandsPanel host, int id, string text, Image image, Color color) : this(host, id, null, text, image, color) { }
            /// <summary>
            /// The state here is exactly UseColor, so a band created with a color starts unselected
            /// and enabled. _Color is assigned after the chained constructor has run.
            /// </summary>
            internal BandInfo(BandsPanel host, int id, string key, string text, Image image, Color color) : this(host, id, key, text, image, BandState.UseColor) { _Color = color; }

            internal BandInfo(BandsPanel host, string key, string text, BandState state) : this(host, key, text, null, state) { }
            internal BandInfo(BandsPanel host, int id, string text, BandState state) : this(host, id, null, text, null, state) { }
            internal BandInfo(BandsPanel host, int id, string key, string text, BandState state) : this(host, id, key, text, null, state) { }

            internal BandInfo(BandsPanel host, string key, string text, Image image, BandState state) : this(host, 0, key, text, image, state) { }
            internal BandInfo(BandsPanel host, int id, string text, Image image, BandState state) : this(host, id, null, text, image, state) { }
            /// <summary>
            /// The image is stored directly, not through the Image setter, so the 11x11 limit is
            /// not applied here. The paint code falls back to the check square for any image 12 or
            /// more pixels tall. No layout happens here; the panel's Add methods lay out after
            /// inserting the band.
            /// </summary>
            internal BandInfo(BandsPanel host, int id, string key, string text, Image image, BandState state) {
                _Host = host;
                _Id = id;
                _Key = key;
                _Text = text;
                _Image = image;
                _State = state;
            }

            private int _Id = 0;
            private string _Key;
            private string _Text;
            private Color _Color;
            private BandState _State;
            private Image _Image;
            private Image _SelImage;
            private Image _GrayImage;
            /// <summary>
            /// The owning panel. Every layout-affecting setter calls into it, so a band only works
            /// inside the panel that created it.
            /// </summary>
            private readonly BandsPanel _Host;
            private string _ToolTipText;
            private object _Tag;
        }

        /// <summary>
        /// The inner panel that holds, lays out and draws the bands between the spin buttons
        /// </summary>
        [DesignerCategory("Generic")]
        internal class BandsPanel : Control, IEnumerable<BandInfo> {

            #region bandlist structure and behavior
            /// <summary>
            /// Only changes how a hovered band's text area is drawn, so a repaint is enough and no
            /// layout is needed.
            /// </summary>
            [DefaultValue(true)]
            public bool UseVisualStyle { 
                get { return _UseVisualStyle; }
                set {
                    _UseVisualStyle = value;
                    Invalidate();
                }
            }

            #region band lists

            /// <summary>
            /// These overloads only fill in defaults (id 0, null key, Default state, no image) and
            /// end in one of the two full Add overloads below.
            /// </summary>
            public BandInfo Add(string key, string text) { return Add(0, key, text); }

            public BandInfo Add(int id, string text) { return Add(id, null, text); }

            public BandInfo Add(int id, string key, string text) { return Add(id, key, text, false); }

            public BandInfo Add(string key, string text, bool selected) { return Add(0, key, text, selected); }

            public BandInfo Add(int id, string text, bool selected) { return Add(id, null, text, selected); }

            public BandInfo Add(int id, string key, string text, bool selected) {
                return Add(id, key, text, selected ? BandState.Selected : BandState.Default);
            }

            public BandInfo Add(string key, string text, Color color) { return Add(0, key, text, color); }

            public BandInfo Add(int id, string text, Color color) { return Add(id, null, text, color); }

            public BandInfo Add(int id, string key, string text, Color color) {
                return Add(id, key, text, null, color);
            }

            public BandInfo Add(string key, string text, Image image) { return Add(0, key, text, image, BandState.Default); }

            public BandInfo Add(int id, string text, Image image) { return Add(id, null, text, image, BandState.Default); }

            public BandInfo Add(int id, string key, string text, Image image) { return Add(id, key, text, image, BandState.Default); }

            public BandInfo Add(string key, string text, Image image, Color color) { return Add(0, key, text, image, color); }

            public BandInfo Add(int id, string text, Image image, Color color) { return Add(id, null, text, image, color); }

            public BandInfo Add(string key, string text, BandState state) { return Add(0, key, text, null, state); }

            public BandInfo Add(int id, string text, BandState state) { return Add(id, null, text, null, state); }

            public BandInfo Add(int id, string key, string text, BandState state) { return Add(id, key, text, null, state); }

            public BandInfo Add(string key, string text, Image image, BandState state) { return Add(0, key, text, image, state); }

            public BandInfo Add(int id, string text, Image image, BandState state) { return Add(id, null, text, image, state); }

            /// <summary>
            /// Creates a band in the UseColor state, appends it after all existing bands and lays
            /// out again. The new band is returned so callers can set more properties on it.
            /// </summary>
            public BandInfo Add(int id, string key, string text, Image image, Color color) {
                BandInfo b = new BandInfo(this, id, key, text, image, color);
                _Bands.Add(b);
                RecalcLayout();
                return b;
            }

            /// <summary>
            /// Appends the band with the given state as it is, so passing Selected in
            /// SelectionMode.One can leave several bands selected.
            /// </summary>
            public BandInfo Add(int id, string key, string text, Image image, BandState state) {
                BandInfo b = new BandInfo(this, id, key, text, image, state);
                _Bands.Add(b);
                RecalcLayout();
                return b;
            }

            /// <summary>
            /// Removes only the first band whose text matches, ignoring case. Whenever the list is
            /// scrolled, the first visible position moves back one, whatever the removed band's
            /// position; for example, an offset of 3 becomes 2.
            /// </summary>
            public void RemoveByText(string key) {
                int index = IndexOfText(key);
                if (index > -1) {
                    _Bands.RemoveAt(index);
                    if (_BandOffset > 1) _BandOffset--;
                    RecalcLayout();
                }
            }

            /// <summary>
            /// Removes the first band with an ordinally equal key, and adjusts scrolling the same
            /// way as RemoveByText.
            /// </summary>
            public void RemoveByKey(string key) {
                int index = IndexOfKey(key);
                if (index > -1) {
                    _Bands.RemoveAt(index);
                    if (_BandOffset > 1) _BandOffset--;
                    RecalcLayout();
                }
            }

            /// <summary>
            /// Each key removes at most one band, the first match at that moment, so a key listed
            /// twice removes two bands that share it. The scroll offset drops once per removal, and
            /// layout runs once at the end only if something was removed.
            /// </summary>
            public void RemoveByKeys(IEnumerable<string> keys) {
                bool recalc = false;
                foreach (string key in keys) {
                    int index = IndexOfKey(key);
                    if (index > -1) {
                        _Bands.RemoveAt(index);
                        if (_BandOffset > 1) --_BandOffset;
                        recalc = true;
                    }
                }
                if (recalc) RecalcLayout();
            }

            public void RemoveById(int id) {
                int index = IndexOfId(id);
                if (index > -1) {
                    _Bands.RemoveAt(index);
                    if (_BandOffset > 1) _BandOffset--;
                    RecalcLayout();
                }
            }

            /// <summary>
            /// Works like RemoveByKeys for ids: one first-match removal per listed id and one
            /// layout pass at the end.
            /// </summary>
            public void RemoveByIds(IEnumerable<int> ids) {
                bool recalc = false;
                foreach (int id in ids) {
                    int index = IndexOfId(id);
                    if (index > -1) {
                        _Bands.RemoveAt(index);
                        if (_BandOffset > 1) --_BandOffset;
                        recalc = true;
                    }
                }
                if (recalc) RecalcLayout();
            }

            /// <summary>
            /// The index is 0-based. List.RemoveAt throws for an index outside the list, and in
            /// that case the offset is left unchanged.
            /// </summary>
            public void RemoveAt(int index) {
                _Bands.RemoveAt(index);
                if (_BandOffset > 1) --_BandOffset;
                RecalcLayout();
            }

            /// <summary>
            /// Text lookups ignore case with ordinal comparison, while key lookups are
            /// case-sensitive ordinal. Returns the 0-based position of the first match, or -1.
            /// </summary>
            public int IndexOfText(string text) {
                StringComparison comp = StringComparison.OrdinalIgnoreCase;
                for (int x = 0; x < _Bands.Count; x++) {
                    if (String.Compare(_Bands[x].Text, text, comp) == 0) return x;
                }
                return -1;
            }

            public int IndexOfKey(string key) {
                for (int x = 0; x < _Bands.Count; x++) {
                    if (String.CompareOrdinal(_Bands[x].Key, key) == 0) return x;
                }
                return -1;
            }

            /// <summary>
            /// Returns the first band with this id; with many bands sharing id 0, IndexOfId(0)
            /// returns the position of the earliest one.
            /// </summary>
            public int IndexOfId(int id) {
                for (int x = 0; x < _Bands.Count; x++) {
                    if (_Bands[x].Id == id) return x;
                }
                return -1;
            }

            /// <summary>
            /// Same search as IndexOfKey, returning whether a match exists.
            /// </summary>
            public bool ContainsKey(string key) {
                for (int x = 0; x < _Bands.Count; x++) {
                    if (String.CompareOrdinal(_Bands[x].Key, key) == 0) return true;
                }
                return false;
            }

            public bool ContainsId(int id) {
                for (int x = 0; x < _Bands.Count; x++) {
                    if (_Bands[x].Id == id) return true;
                }
                return false;
            }

            /// <summary>
            /// Returns the first match in list order, or null, which the SetXxx helpers below check
            /// before changing anything.
            /// </summary>
            public BandInfo FindByText(string text) {
                for (int x = 0; x < _Bands.Count; x++) {
                    BandInfo band = _Bands[x];
                    if (String.Compare(band.Text, text, StringComparison.OrdinalIgnoreCase) == 0) return band;
                }
                return null;
            }

            public BandInfo FindByKey(string key) {
                for (int x = 0; x < _Bands.Count; x++) {
                    BandInfo band = _Bands[x];
                    if (String.CompareOrdinal(band.Key, key) == 0) return band;
                }
                return null;
            }

            public BandInfo FindById(int id) {
                for (int x = 0; x < _Bands.Count; x++) {
                    BandInfo band = _Bands[x];
                    if (band.Id == id) return band;
                }
                return null;
            }

            /// <summary>
            /// The single-text, single-key and single-id helpers change only the first matching
            /// band and do nothing when none is found. The plural helpers change every band whose
            /// key or id is in the set.
            /// </summary>
            public void SetHighlightByText(string text, bool state) {
                BandInfo band = FindByText(text);
                if (band != null) band.Highlighted = state;
            }
            public void SetHighlightByKey(string key, bool state) {
                BandInfo band = FindByKey(key);
                if (band != null) band.Highlighted = state;
            }
            /// <summary>
            /// The HashSet makes repeated input keys harmless, and every band that shares a listed
            /// key is changed. Each change goes through the property setter, so n matching bands
            /// cause n layout passes, and none of these helpers raise SelectionChanged.
            /// </summary>
            public void SetHighlightByKeys(IEnumerable<string> keys, bool state) {
                HashSet<string> set = new HashSet<string>(keys);
                var bands = _Bands.Where(info => set.Contains(info.Key));
                foreach (var band in bands) band.Highlighted = state;
            }

            public void SetHighlightById(int id, bool state) {
                BandInfo band = FindById(id);
                if (band != null) band.Highlighted = state;
            }
            public void SetHighlightByIds(IEnumerable<int> ids, bool state) {
                HashSet<int> set = new HashSet<int>(ids);
                var bands = _Bands.Where(info => set.Contains(info.Id));
                foreach (var band in bands) band.Highlighted = state;
            }

            public void SetSelectedByText(string text, bool state) {
                BandInfo band = FindByText(text);
                if (band != null) band.Selected = state;
            }
            public void SetSelectedByKey(string key, bool state) {
                BandInfo band = FindByKey(key);
                if (band != null) band.Selected = state;
            }
            public void SetSelectedByKeys(IEnumerable<string> keys, bool state) {
                HashSet<string> set = new HashSet<string>(keys);
                var bands = _Bands.Where(info => set.Contains(info.Key));
                foreach (var band in bands) band.Selected = state;
            }

            public void SetSelectedById(int id, bool state) {
                BandInfo band = FindById(id);
                if (band != null) band.Selected = state;
            }
            public void SetSelectedByIds(IEnumerable<int> ids, bool state) {
                HashSet<int> set = new HashSet<int>(ids);
                var bands = _Bands.Where(info => set.Contains(info.Id));
                foreach (var band in bands) band.Selected = state;
            }

            public void SetEnabledByText(string text, bool state) {
                BandInfo band = FindByText(text);
                if (band != null) band.Enabled = state;
            }
            public void SetEnabledByKey(string key, bool state) {
                BandInfo band = FindByKey(key);
                if (band != null) band.Enabled = state;
            }
            public void SetEnabledByKeys(IEnumerable<string> keys, bool state) {
                HashSet<string> set = new HashSet<string>(keys);
                var bands = _Bands.Where(info => set.Contains(info.Key));
                foreach (var band in bands) band.Enabled = state;
            }

            public void SetEnabledById(int id, bool state) {
                BandInfo band = FindById(id);
                if (band != null) band.Enabled = state;
            }
            public void SetEnabledByIds(IEnumerable<int> ids, bool state) {
                HashSet<int> set = new HashSet<int>(ids);
                var bands = _Bands.Where(info => set.Contains(info.Id));
                foreach (var band in bands) band.Enabled = state;
            }
            #endregion band lists

            /// <summary>
            /// This is the string that shows if the band list has no items
            /// </summary>
            public string NoItemsText {
                // Drawn grayed, on one line and trimmed with an ellipsis, only while the list has
                // no bands.
                get { return _NoItemsText; }
                set {
                    _NoItemsText = value;
                    Redraw();
                }
            }

            /// <summary>
            /// When true, it makes the bands always fill the list
            /// </summary>
            public bool AutoFill {
                // With AutoFill on and enough width for every band, OnResize divides the whole
                // width among all bands instead of using the column count derived from the minimum
                // width.
                get { return _AutoFill; }
                set {
                    _AutoFill = value;
                    RecalcLayout();
                }
            }

            /// <summary>
            /// The band selection mode ('single' for one selected item, 'multi' for multiple selected items)
            /// </summary>
            public SelectionMode SelectionMode {
                // Existing selection flags are kept when the mode changes. The mode is read only
                // when a band is clicked in OnMouseUp.
                get { return _SelectionMode; }
                set {
                    _SelectionMode = value;
                }
            }

            /// <summary>
            /// The first or starting color of the gradient band
            /// </summary>
            public Color StartColor {
                get { return _StartColor; }
                set {
                    // The lightest tint of the start color is cached as a brush, and a hovered
                    // band that is not selected fills its empty check square with it.
                    _StartColor = value;
                    _CheckFillBrush = new SolidBrush(ControlPaint.LightLight(_StartColor));
                    Redraw();
                }
            }

            /// <summary>
            /// The second or ending color of the gradient band
            /// </summary>
            public Color EndColor {
                get { return _EndColor; }
                set {
                    _EndColor = value;
                    Redraw();
                }
            }

            /// <summary>
            /// The border color of the band
            /// </summary>
            public Color BorderColor {
                get { return _BorderColor; }
                set {
                    _BorderColor = value;
                    // The pen is used for the band edges and check squares inside the panel. The
                    // outer BandList draws its own frame with a separate themed pen.
                    _BorderPen = new Pen(_BorderColor);
                    Redraw();
                }
            }
            
            /// <summary>
            /// The special highlight used when a band is set to 'special'
            /// </summary>
            public Color SpecialColor {
                get { return _SpecialColor; }
                set {
                    _SpecialColor = value;
                    Redraw();
                }
            }

            /// <summary>
            /// The selected highlight when a band is selected
            /// </summary>
            public Color SelectedColor {
                get { return _SelectedColor; }
                set {
                    // Cached selected images are built from SelectedColor, so every band's image
                    // cache is cleared before the repaint.
                    _SelectedColor = value;
                    HostColorsChanged();
                    Redraw();
                }
            }

            /// <summary>
            /// The band highlight color used when a band is marked 'highlight'
            /// </summary>
            public Color HighlightColor {
                get { return _HighlightColor; }
                set {
                    _HighlightColor = value;
                    Redraw();
                }
            }

            /// <summary>
            /// Performs the click on the selected band if one is selected 
            /// (calls RaiseBandClick and then RaiseSelectionChanged)
            /// </summary>
            public void PerformClick() {
                // Picks the first selected band in list order, changes no selection, and raises
                // BandClick then SelectionChanged. It does nothing when no band is selected.
                var band = _Bands.Where(info => info.Selected).FirstOrDefault();
                if (band != null) {
                    _Host.RaiseBandClick(new BandEventArgs(band, Keys.None));
                    _Host.RaiseSelectionChanged();
                }
            }

            /// <summary>
            /// Selects all bands including disabled bands
            /// </summary>
            public void SelectAll() {
                // Sets the flag through State, so there is one repaint instead of one layout per
                // band. Command link, label and disabled bands are selected too, and SelectionMode
                // is not checked.
                foreach (BandInfo band in _Bands) {
                    band.State |= BandState.Selected;
                }
                Redraw();
                _Host.RaiseSelectionChanged();
            }

            /// <summary>
            /// Deselects all bands including disabled bands
            /// </summary>
            public void DeselectAll() {
                foreach (BandInfo band in _Bands) {
                    band.State &= ~BandState.Selected;
                }
                Redraw();
                _Host.RaiseSelectionChanged();
            }

            /// <summary>
            /// Unhighlights all bands
            /// </summary>
            public void UnhighlightAll() {
                // Raises no event, unlike the select and enable helpers.
                foreach (BandInfo band in _Bands) {
                    band.State &= ~BandState.Highlighted;
                }
                Redraw();
            }

            /// <summary>
            /// Enables all bands so they can be selected (or highlighted)
            /// </summary>
            public void EnableAll() {
                // SelectionChanged is raised even though no Selected flag changes.
                foreach (BandInfo band in _Bands) {
                    band.State &= ~BandState.Disabled;
                }
                Redraw();
                _Host.RaiseSelectionChanged();
            }

            /// <summary>
            /// Disables all bands so none of them can be selected (and none are highlighted)
            /// </summary>
            public void DisableAll() {
                foreach (BandInfo band in _Bands) {
                    band.State |= BandState.Disabled;
                }
                Redraw();
                _Host.RaiseSelectionChanged();
            }

            #region properties

            /// <summary>
            /// Returns the first highlighted band in list order, or null.
            /// </summary>
            public BandInfo HighlightedItem { 
                get { 
                    return _Bands.Where(info => info.Highlighted).FirstOrDefault(); 
                }
            }

            /// <summary>
            /// Gets an array of nonzero band ids that are selected
            /// </summary>
            public int[] SelectedIds {
                // Builds a new array of the selected bands' ids in list order on each read.
                get {
                    return _Bands.Where(p => p.Selected).Select(p => p.Id).ToArray();
                }
            }

            /// <summary>
            /// Gets an array of nonnull band keys that are selected
            /// </summary>
            public string[] SelectedKeys {
                get {
                    return _Bands.Where(p => p.Selected).Select(p => p.Key).ToArray();
                }
            }

            /// <summary>
            /// Gets an array of selected bands
            /// </summary>
            public BandInfo[] SelectedItems {
                get {
                    return _Bands.Where(p => p.Selected).ToArray();
                }
            }

            /// <summary>
            /// The number of selected bands
            /// </summary>
            public int SelectedCount {
                // Counts every band with the Selected flag, including disabled, label and command
                // link bands.
                get { return _Bands.Count(info => info.Selected); }
            }

            /// <summary>
            /// Gets a band by index
            /// </summary>
            public BandInfo this[int index] {
                // Indexes are 0-based here, while _BandOffset and _HoverIndex count from 1.
                get { return _Bands[index]; }
            }

            /// <summary>
            /// Gets the count of bands
            /// </summary>
            public int Count {
                get { return _Bands.Count; }
            }
            #endregion properties

            #region IEnumerable

            /// <summary>
            /// All three enumerators walk the same list, so adding or removing bands during
            /// enumeration makes List's enumerator throw.
            /// </summary>
            public IEnumerator GetEnumerator() {
                return _Bands.GetEnumerator();
            }

            IEnumerator<BandInfo> IEnumerable<BandInfo>.GetEnumerator() {
                return _Bands.GetEnumerator();
            }

            internal IEnumerator<BandInfo> GetEnumerable() {
                return _Bands.GetEnumerator();
            }
                       
            #endregion

            #endregion bandlist structures and behaviors

            /// <summary>
            /// The bands in insertion order, which is also the display order left to right.
            /// </summary>
            private readonly List<BandInfo> _Bands = new List<BandInfo>(30);
            /// <summary>
            /// Rebuilt by OnResize: entry i is the rectangle of band _Bands[_BandOffset - 1 + i],
            /// so only visible bands have rectangles.
            /// </summary>
            private readonly List<Rectangle> _BandRects = new List<Rectangle>(30);
            /// <summary>
            /// 1-based number of the first visible band. OnResize and the spin and remove paths
            /// keep it at 1 or more.
            /// </summary>
            private int _BandOffset = 1;
            /// <summary>
            /// The column count from the last OnResize. It can be larger than the number of
            /// rectangles built when fewer bands remain after the offset.
            /// </summary>
            private int _VisibleBands;
            /// <summary>
            /// 1-based position in _BandRects of the rectangle under the pointer, or 0 when the
            /// pointer is over no band.
            /// </summary>
            private int _HoverIndex;
            /// <summary>
            /// Position in _BandRects whose tooltip text was last handed to the tooltip, or -1.
            /// This stops the text being reset on every mouse move within one band.
            /// </summary>
            private int _PrevIndex = -1;
            /// <summary>
            /// Narrowest allowed column, recomputed by RecalcLayout from the panel height and the
            /// widest text.
            /// </summary>
            private int _MinWidth = 30;
            private Color _StartColor = DefaultStartColor;
            private Color _EndColor = DefaultEndColor;
            private Color _HighlightColor = DefaultHighlightColor;
            private Color _SelectedColor = DefaultSelectedColor;
            private Color _SpecialColor = DefaultSpecialColor;
            private Color _BorderColor = DefaultBorderColor;
            private Pen _BorderPen = new Pen(DefaultBorderColor);
            private SelectionMode _SelectionMode = SelectionMode.One;
            private Brush _CheckFillBrush = new SolidBrush(ControlPaint.LightLight(DefaultStartColor));
            private string _NoItemsText;
            private bool _AutoFill = true;
            private bool _UseVisualStyle = true;
            private readonly BandList _Host;
            private readonly Ixbetia.WinACL.SpinButton _SpinLeft;
            private readonly Ixbetia.WinACL.SpinButton _SpinRight;
            private Ixbetia.WinACL.ContextToolTip _ToolTip;
            /// <summary>
            /// Column count from the previous OnResize, used to notice when the panel has gained
            /// columns.
            /// </summary>
            private int _ResizedBands;
            /// <summary>
            /// True between a left mouse-down and the next mouse-up, so the hovered band is drawn
            /// pressed.
            /// </summary>
            private bool _Pressed;

            /// <summary>
            /// The spin buttons are created and owned by the host. The panel only subscribes to
            /// their clicks here and unsubscribes in Dispose. It is double-buffered and not
            /// selectable, so it never takes focus.
            /// </summary>
            internal BandsPanel(BandList host, Ixbetia.WinACL.SpinButton spinLeft, Ixbetia.WinACL.SpinButton spinRight) {
                _Host = host;
                SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.ContainerControl | ControlStyles.Selectable, false);
                
                BackColor = SystemColors.Control;
                _SpinLeft = spinLeft;
                _SpinRight = spinRight;
                _SpinLeft.Click += SpinLeft_Click;
                _SpinRight.Click += SpinRight_Click;
            }

            #region methods

            /// <summary>
            /// Clears the band list
            /// </summary>
            public void Clear() {
                // The offset and column count are reset before RecalcLayout. With no bands
                // OnResize returns before rebuilding rectangles, and OnPaint shows NoItemsText
                // instead.
                _Bands.Clear();
                _BandOffset = 1;
                _VisibleBands = 0;
                RecalcLayout();
            }

            /// <summary>
            /// Resets the styles of the selected, highlight and special color to their default states
            /// </summary>
            public void ResetStyles() {
                // Start, end and border colors are kept. The band image caches are cleared because
                // the selected color may have changed.
                _HighlightColor = DefaultHighlightColor;
                _SelectedColor = DefaultSelectedColor;
                _SpecialColor = DefaultSpecialColor;
                HostColorsChanged();
                Redraw();
            }

            /// <summary>
            /// Tells each band to update its gray and selected images
            /// </summary>
            private void HostColorsChanged() {
                // Clears each band's cached images; they are rebuilt lazily the next time they are
                // painted.
                _Bands.ForEach(info => info.HostColorsChanged());
            }
            #endregion methods
            #region user events

            #region private events

            #region mouse events
            /// <summary>
            /// Pairs band x (counting from 1) with rectangle index, starting at _BandOffset. The
            /// loop runs to Count, not to the number of rectangles, so when bands remain past the
            /// last visible column, reading _BandRects throws and the surrounding catch ends
            /// painting there. For example, with 10 bands, offset 3 and 4 rectangles, bands 3 to 6
            /// are drawn.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e) {
                base.OnPaint(e);
                try {
                    Graphics g = e.Graphics;
                    if (Count == 0) {
                        StringFormat sf = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter };
                        g.DrawString(_NoItemsText, Font, SystemBrushes.GrayText, ClientRectangle, sf);
                        return;
                    }
                    // The control's own Enabled is combined with each band's Enabled, so disabling
                    // the panel grays every band.
                    bool isEnabled = Enabled;
                    int index = 0;
                    for (int x = _BandOffset; x <= Count; x++) {
                        BandInfo band = _Bands[x - 1];
                        Rectangle bandRect = _BandRects[index];
                        // A new vertical start-to-end gradient brush is made for each band on
                        // every paint.
                        g.FillRectangle(new LinearGradientBrush(bandRect, _StartColor, _EndColor, LinearGradientMode.Vertical), bandRect);

                        g.DrawLine(_BorderPen, bandRect.X, bandRect.Y, bandRect.X, bandRect.Height);
                        g.DrawLine(_BorderPen, bandRect.Right, bandRect.Y, bandRect.Right, bandRect.Height);

                        // Branch order decides appearance: command link first, then label, then a
                        // hovered normal band, then every other case. Hover is compared as index +
                        // 1 because _HoverIndex counts from 1.
                        if (band.CommandLink) {
                            // A hovered, enabled command link gets an inset gradient frame, darker
                            // while the button is pressed. For a band at (0,0) that is 100x17, the
                            // frame is (2,1,96,14).
                            if (band.Enabled && index + 1 == _HoverIndex) {
                                Rectangle spec = new Rectangle(bandRect.X + 2, bandRect.Y + 1, bandRect.Width - 4, bandRect.Height - 3);
                                g.FillRectangle(_Pressed ? 
                                        new LinearGradientBrush(spec, Color.GhostWhite, _SpecialColor, LinearGradientMode.Vertical) : 
                                        new LinearGradientBrush(spec, Color.GhostWhite, ControlPaint.Light(_SpecialColor), LinearGradientMode.Vertical), 
                                spec);
                                g.DrawRectangle(new Pen(_SpecialColor), spec);
                            }
                            // Command links and labels draw the original image, not the recolored
                            // variants, and start their text 14 pixels in to clear the 11-pixel
                            // image cell. Without an image the text starts 2 pixels in.
                            if (band.HasImage) {
                                if (isEnabled && band.Enabled)
                                    g.DrawImage(band.Image, bandRect.X + 2, bandRect.Y + 1);
                                else
                                    ControlPaint.DrawImageDisabled(g, band.Image, bandRect.X + 2, bandRect.Y + 1, Color.Transparent);
                                g.DrawString(band.Text, Font, isEnabled && band.Enabled ? SystemBrushes.WindowText : SystemBrushes.GrayText, 
                                    bandRect.Left + 14, bandRect.Top);
                            } else {
                                g.DrawString(band.Text, Font, isEnabled && band.Enabled ? SystemBrushes.WindowText : SystemBrushes.GrayText,
                                    bandRect.Left + 2, bandRect.Top);
                            }
                        } else if (band.DisplayLabel) {
                            if (band.HasImage) {
                                if (isEnabled && band.Enabled)
                                    g.DrawImage(band.Image, bandRect.X + 2, bandRect.Y + 1);
                                else
                                    ControlPaint.DrawImageDisabled(g, band.Image, bandRect.X + 2, bandRect.Y + 1, Color.Transparent);
                                g.DrawString(band.Text, Font, isEnabled && band.Enabled ? SystemBrushes.WindowText : SystemBrushes.GrayText,
                                    bandRect.Left + 14, bandRect.Top);
                            } else {
                                g.DrawString(band.Text, Font, isEnabled && band.Enabled ? SystemBrushes.WindowText : SystemBrushes.GrayText,
                                    bandRect.Left + 2, bandRect.Top);
                            }
                        } else if (isEnabled && band.Enabled && index + 1 == _HoverIndex) {
                            Rectangle textSelRect = new Rectangle(bandRect.X + bandRect.Height + 1, bandRect.Y + 1,
                                                            bandRect.Width - bandRect.Height - 2, bandRect.Height - 1);
                            // Uses the themed toolbar button look when visual styles are wanted
                            // and the theme defines it, and falls back to the system highlight
                            // fill otherwise.
                            if (_UseVisualStyle && VisualStyleRenderer.IsElementDefined(VisualStyleElement.ToolBar.Button.Hot)) {
                                VisualStyleRenderer r = new VisualStyleRenderer(
                                    _Pressed ? VisualStyleElement.ToolBar.Button.Pressed : VisualStyleElement.ToolBar.Button.Hot);
                                r.DrawBackground(e.Graphics, textSelRect);
                            } else {
                                textSelRect.Height -= 1;
                                g.FillRectangle(SystemBrushes.Highlight, textSelRect);
                            }
                            //draw band image
                            if (band.HasImage && band.Image.Height < 12)
                                g.DrawImage(band.Selected ? band.SelImage : band.Image, bandRect.X + 2 + (11 - band.Image.Height),
                                    bandRect.Y + 1 + (11 - band.Image.Height));
                            else {
                                // Without a usable image, a check square with a side of band
                                // height minus 3 is outlined. Its inside is filled with the band
                                // color or SelectedColor when selected, and with the light
                                // start-color brush otherwise.
                                g.DrawRectangle(_BorderPen, bandRect.X + 2, bandRect.Y + 1, bandRect.Height - 3, bandRect.Height - 3);
                                if (band.Selected)
                                    g.FillRectangle(band.UseColor ? new SolidBrush(band.Color) : new SolidBrush(_SelectedColor),
                                        bandRect.X + 3, bandRect.Y + 2, bandRect.Height - 4, bandRect.Height - 4);
                                else
                                    g.FillRectangle(_CheckFillBrush, bandRect.X + 3, bandRect.Y + 2,
                                        bandRect.Height - 4, bandRect.Height - 4);
                            }

                            // Without visual styles the text sits on the system highlight fill, so
                            // the highlight text brush is used for contrast.
                            g.DrawString(band.Text, Font, _UseVisualStyle ? SystemBrushes.WindowText : SystemBrushes.HighlightText,
                                bandRect.X + bandRect.Height + 1, bandRect.Y);
                        } else {
                            //not hovered, or disabled
                            //draw band image
                            if (band.HasImage && band.Image.Height < 12) {
                                // Bands that are not hovered show the gray image when disabled. An
                                // unselected check square is only outlined, without the light fill
                                // used on hover.
                                if (isEnabled && band.Enabled)
                                    g.DrawImage(band.Selected ? band.SelImage : band.Image, bandRect.X + 2 + (11 - band.Image.Height),
                                        bandRect.Y + 1 + (11 - band.Image.Height));
                                else
                                    g.DrawImage(band.GrayImage, bandRect.X + 2 + (11 - band.Image.Height),
                                        bandRect.Y + 1 + (11 - band.Image.Height));
                            } else {
                                g.DrawRectangle(_BorderPen, bandRect.X + 2, bandRect.Y + 1, bandRect.Height - 3, bandRect.Height - 3);
                                if (isEnabled && band.Enabled && band.Selected)
                                    g.FillRectangle(band.UseColor ? new SolidBrush(band.Color) : new SolidBrush(_SelectedColor),
                                        bandRect.X + 3, bandRect.Y + 2, bandRect.Height - 4, bandRect.Height - 4);
                            }

                            // Special wins over Highlighted, and neither is drawn for hovered or
                            // disabled bands. The tint is painted before the text so the text
                            // stays on top.
                            if (isEnabled && band.Enabled) {
                                if (band.Special) {
                                    Rectangle spec = new Rectangle(bandRect.X + bandRect.Height + 1, bandRect.Y + 1,
                                                    bandRect.Width - bandRect.Height - 2, bandRect.Height - 2);

                                    g.FillRectangle(
                                        new LinearGradientBrush(spec, Color.GhostWhite, ControlPaint.Light(_SpecialColor), LinearGradientMode.Vertical), spec);
                                } else if (band.Highlighted) {
                                    Rectangle spec = new Rectangle(bandRect.X + bandRect.Height + 1, bandRect.Y + 1,
                                                    bandRect.Width - bandRect.Height - 2, bandRect.Height - 2);

                                    g.FillRectangle(
                                        new LinearGradientBrush(spec, Color.GhostWhite, ControlPaint.Light(_HighlightColor), LinearGradientMode.Vertical), spec);
                                }
                            }

                            g.DrawString(band.Text, Font, isEnabled && band.Enabled ? SystemBrushes.WindowText : SystemBrushes.GrayText,
                                bandRect.X + bandRect.Height + 1, bandRect.Y);
                        }
                        index++;
                    }
                } catch { }
            }

            /// <summary>
            /// Splits the width into columns no narrower than _MinWidth. For example, with
            /// rect.Width 400 and _MinWidth 60, testMaxCol is 6. With 5 bands and AutoFill, each
            /// gets 80. With 10 bands, colWidth is 66 and extra is 400 % 6 + 1 = 5, so the last
            /// column is 71 wide. With no bands it returns at once, and base.OnResize is not
            /// called.
            /// </summary>
            protected override void OnResize(EventArgs e) {
                if (Count == 0) return;
                try {
                    int colWidth, extra;
                    int maxCol = 1;
                    Rectangle rect = ClientRectangle;
                    rect.Width = rect.Width - (Count == 1 ? 1 : 2);
                    int testMaxCol = rect.Width / _MinWidth;
                    if (testMaxCol < 1) testMaxCol = 1;

                    if (_AutoFill && testMaxCol >= Count) {
                        colWidth = rect.Width / Count;
                        if (colWidth < _MinWidth) colWidth = _MinWidth;
                        extra = rect.Width % Count;
                        if (extra != 0) ++extra;
                    } else {
                        colWidth = rect.Width / testMaxCol;
                        extra = rect.Width % testMaxCol;
                        if (extra != 0) ++extra;
                    }
                    // When the panel has gained columns while scrolled, the offset moves back by
                    // the number of columns gained, so more bands from the left come into view.
                    // For example, going from 4 to 6 columns with offset 5 gives offset 3; the
                    // next line keeps it at least 1.
                    if (testMaxCol > _ResizedBands && _BandOffset > 1) {
                        _BandOffset -= testMaxCol - _ResizedBands;
                    }
                    if (_BandOffset < 1) _BandOffset = 1;
                    //initialize
                    _ResizedBands = testMaxCol;
                    // ClientRectangle always has Top and Left of 0, so both start at zero and the
                    // rectangles fill the full client height.
                    int left = rect.Top;
                    int top = rect.Left;
                    int height = rect.Height;
                    _BandRects.Clear();
                    _VisibleBands = testMaxCol;
                    // Builds rectangles from the first visible band until testMaxCol columns exist
                    // or the bands run out. The column numbered testMaxCol, or Count, is given the
                    // extra width.
                    for (int index = _BandOffset; index <= Count; index++) {
                        if (maxCol > testMaxCol) break;
                        if (maxCol == testMaxCol || maxCol == Count) {
                            _BandRects.Add(new Rectangle(left, top, colWidth + extra, height));
                            left = top + colWidth + extra;
                        } else {
                            _BandRects.Add(new Rectangle(left, top, colWidth, height));
                            left += colWidth;
                        }
                        maxCol++;
                    }
                    // The left spin is usable only when scrolled. The right spin is usable while
                    // bands remain past the last visible column: with 10 bands, offset 3 and 4
                    // columns, 10 > 6, so it is enabled.
                    _SpinLeft.Enabled = _BandOffset > 1;
                    _SpinRight.Enabled = Count > _BandOffset+_VisibleBands-1;
                } catch { }
                base.OnResize(e);
            }

            /// <summary>
            /// Compares by reference, since BandInfo does not override Equals. Flags are set
            /// through State, so there is only one layout, the one inside EnsureVisible. A band not
            /// in this list leaves every band unhighlighted.
            /// </summary>
            public void Highlight(BandInfo band) {
                for (int x = 0; x < _Bands.Count; x++) {
                    BandInfo b = _Bands[x];
                    if (b.Equals(band)) {
                        b.State |= BandState.Highlighted;
                    } else {
                        b.State &= ~BandState.Highlighted;
                    }
                }
                EnsureVisible(band);
            }

            /// <summary>
            /// Finds the band's 1-based position. If it lies before the first visible band, that
            /// position becomes the offset; if it lies past the last visible column, the view
            /// shifts so the band becomes the last column. With offset 2, 4 columns and position 8:
            /// 8 &gt;= 6, so the offset grows by 3 to 5, showing bands 5 to 8. Layout runs even
            /// when the band is not found.
            /// </summary>
            public void EnsureVisible(BandInfo band) {
                int x = 0, index = -1;
                while(x < _Bands.Count) {
                    if (_Bands[x].Equals(band)) {
                        index = x + 1;
                        break;
                    }
                    ++x;
                }
                if (index > -1) {
                    if (index < _BandOffset) {
                        _BandOffset -= _BandOffset - index;
                    } else if (index >= _BandOffset + _VisibleBands) {
                        _BandOffset += index - (_BandOffset + _VisibleBands) + 1;
                    }
                }
                RecalcLayout();
            }

            /// <summary>
            /// Only invalidates; painting happens later on the message loop.
            /// </summary>
            public void Redraw() {
                Invalidate();
            }

            /// <summary>
            /// Measures every band's text, limited to the panel width, and keeps the widest.
            /// _MinWidth becomes Height - 2 + longest + 5, which leaves room for the square cell,
            /// the text and a margin: a 17-pixel panel with 40-pixel text gives 60. If measuring
            /// throws, the old _MinWidth stays, but layout and repaint still run.
            /// </summary>
            public void RecalcLayout() {
                try {
                    int longest = 0;
                    if (_Bands.Count > 0) {
                        using (Graphics g = CreateGraphics()) {
                            int offset = Width;
                            for (int x = 0; x < _Bands.Count; x++) {
                                BandInfo info = _Bands[x];
                                int width = Convert.ToInt32(g.MeasureString(info.Text, Font, offset).Width);
                                if (width > longest) longest = width;
                            }
                        }
                    }
                    // Forgetting the last tooltip band makes the next hover push its text again,
                    // since positions may have shifted.
                    _PrevIndex = -1;
                    _MinWidth = Height - 2 + longest + 5;
                } catch { }
                OnResize(EventArgs.Empty);
                Redraw();
            }

            /// <summary>
            /// Hit tests include the right and bottom edges, so a point on the edge two rectangles
            /// share goes to the left-hand one, which is found first. It repaints on every move so
            /// the hover look follows the pointer.
            /// </summary>
            protected override void OnMouseMove(MouseEventArgs e) {
                _HoverIndex = 0;
                try {
                    for (int x = 0; x < _BandRects.Count; x++) {
                        Rectangle rect = _BandRects[x];
                        if (e.X >= rect.X && e.X <= rect.Right && e.Y >= rect.Y && e.Y <= rect.Bottom) {
                            // _BandRects is indexed from the first visible band, so rectangle x
                            // maps to band x + _BandOffset - 1, as in OnMouseUp.
                            if (!String.IsNullOrEmpty(_Bands[x + _BandOffset - 1].ToolTipText)) {
                                if (x != _PrevIndex) {
                                    _PrevIndex = x;
                                    _ToolTip.ToolTipText = _Bands[x + _BandOffset - 1].ToolTipText;
                                }
                            } else {
                                _PrevIndex = -1;
                            }
                            _HoverIndex = x + 1;
                            break;
                        }
                    }
                    // The tooltip is hidden when the pointer is over no band or over one without
                    // tooltip text.
                    if (_HoverIndex == 0 || _PrevIndex == -1) {
                        _ToolTip.Hide();
                        _ToolTip.ToolTipText = null;
                        _PrevIndex = -1;
                    }
                    Redraw();
                } catch { }
                base.OnMouseMove(e);
            }

            /// <summary>
            /// _Pressed is cleared first so the repaint after this shows the normal look. Left
            /// clicks count only on enabled bands. Right clicks raise BandRightClick for any band,
            /// enabled or not, and change no selection. Clicks outside every band go to BandList's
            /// MouseUp, with coordinates still relative to the panel.
            /// </summary>
            protected override void OnMouseUp(MouseEventArgs e) {
                _Pressed = false;
                try {
                    int index = -1;
                    Keys modifiers = Keys.None;
                    for (int x = 0; x < _BandRects.Count; x++) {
                        Rectangle rect = _BandRects[x];
                        if (e.X >= rect.X && e.X <= rect.Right && e.Y >= rect.Y && e.Y <= rect.Bottom) {
                            // Maps the rectangle back to a 0-based band index, the inverse of the
                            // offset used when the rectangles were built.
                            index = x + _BandOffset - 1;
                            break;
                        }
                    }
                    if (index > -1) {
                        if (GdmGlobals.IsCtrlPressed) {
                            modifiers = Keys.Control;
                        } else if (GdmGlobals.IsShiftPressed) {
                            modifiers = Keys.Shift;
                        }
                        if (e.Button == MouseButtons.Left && _Bands[index].Enabled) {
                            // Command link and label bands only raise BandClick in every mode. For
                            // other bands, the flags change first, so handlers see the new
                            // selection, then BandClick, then SelectionChanged, then a repaint.
                            // Flags are set through State, so there is no layout per band.
                            switch (_SelectionMode) {
                                // Ctrl-click toggles one band, and a plain click selects only this
                                // band. Shift only raises BandClick and does not select a range.
                                case SelectionMode.MultiExtended:
                                    if (modifiers == Keys.Control) {
                                        BandInfo b = _Bands[index];
                                        if (!b.CommandLink && !b.DisplayLabel) {
                                            if (b.Selected)
                                                b.State &= ~BandState.Selected;
                                            else
                                                b.State |= BandState.Selected;
                                            _Host.RaiseBandClick(new BandEventArgs(_Bands[index], modifiers));
                                            _Host.RaiseSelectionChanged();
                                            Redraw();
                                        } else {
                                            _Host.RaiseBandClick(new BandEventArgs(_Bands[index], modifiers));
                                        }
                                    } else if (modifiers == Keys.Shift) {
                                        _Host.RaiseBandClick(new BandEventArgs(_Bands[index], modifiers));
                                    } else {
                                        BandInfo b = _Bands[index];
                                        if (!b.CommandLink && !b.DisplayLabel) {
                                            for (int x = 0; x < _Bands.Count; x++) {
                                                b = _Bands[x];
                                                if (x == index) {
                                                    b.State |= BandState.Selected;
                                                } else {
                                                    b.State &= ~BandState.Selected;
                                                }
                                            }
                                            _Host.RaiseBandClick(new BandEventArgs(_Bands[index], modifiers));
                                            _Host.RaiseSelectionChanged();
                                            Redraw();
                                        } else {
                                            _Host.RaiseBandClick(new BandEventArgs(_Bands[index], modifiers));
                                        }
                                    }
                                    break;
                                // A plain click toggles the band and Shift only raises BandClick.
                                // Ctrl-clicks are ignored.
                                case SelectionMode.MultiSimple:
                                    if (modifiers == Keys.None) {
                                        BandInfo b = _Bands[index];
                                        if (!b.CommandLink && !b.DisplayLabel) {
                                            if (b.Selected)
                                                b.State &= ~BandState.Selected;
                                            else
                                                b.State |= BandState.Selected;
                                            _Host.RaiseBandClick(new BandEventArgs(_Bands[index], modifiers));
                                            _Host.RaiseSelectionChanged();
                                            Redraw();
                                        } else {
                                            _Host.RaiseBandClick(new BandEventArgs(_Bands[index], modifiers));
                                        }
                                    } else if (modifiers == Keys.Shift) {
                                        _Host.RaiseBandClick(new BandEventArgs(_Bands[index], modifiers));
                                    }
                                    break;
                                // A plain click selects this band and clears every other. Clicks
                                // with a modifier are ignored.
                                case SelectionMode.One:
                                    if (modifiers == Keys.None) {
                                        BandInfo b = _Bands[index];
                                        if (!b.CommandLink && !b.DisplayLabel) {
                                            for (int x = 0; x < _Bands.Count; x++) {
                                                b = _Bands[x];
                                                if (x == index) {
                                                    b.State |= BandState.Selected;
                                                } else {
                                                    b.State &= ~BandState.Selected;
                                                }
                                            }
                                            _Host.RaiseBandClick(new BandEventArgs(_Bands[index], modifiers));
                                            _Host.RaiseSelectionChanged();
                                            Redraw();
                                        } else {
                                            _Host.RaiseBandClick(new BandEventArgs(_Bands[index], modifiers));
                                        }
                                    }
                                    break;
                                // Covers SelectionMode.None: only Shift-clicks raise BandClick,
                                // and nothing is ever selected.
                                default:
                                    if (modifiers == Keys.Shift) {
                                        _Host.RaiseBandClick(new BandEventArgs(_Bands[index], modifiers));
                                    }
                                    break;
                            }
                        } else if(e.Button == MouseButtons.Right) {
                            _Host.RaiseBandRightClick(new BandEventArgs(_Bands[index], modifiers));
                        }
                    } else {
                        _Host.RaiseMouseUp(e);
                    }
                } catch { }
                base.OnMouseUp(e);
            }

            /// <summary>
            /// Clears the hover and tooltip tracking so no band stays drawn as hovered after the
            /// pointer leaves.
            /// </summary>
            protected override void OnMouseLeave(EventArgs e) {
                _ToolTip.ToolTipText = null;
                _HoverIndex = 0;
                _PrevIndex = -1;
                Redraw();
                base.OnMouseLeave(e);
            }

            /// <summary>
            /// Only the left button sets the pressed look; pressing any other button clears it.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e) {
                _Pressed = e.Button == MouseButtons.Left;
                Redraw();
                base.OnMouseDown(e);
            }
            #endregion mouse events

            #region control spinners
            /// <summary>
            /// Scrolls one band left, then lays out again, which also updates both spin buttons.
            /// </summary>
            private void SpinLeft_Click(object sender, EventArgs e) {
                if (_BandOffset <= 1) return;
                _BandOffset--;
                RecalcLayout();
            }

            /// <summary>
            /// Refuses to scroll when every band already fits in the visible columns.
            /// </summary>
            private void SpinRight_Click(object sender, EventArgs e) {
                if (_VisibleBands >= Count) return;
                _BandOffset++;
                RecalcLayout();
            }
            #endregion control spinners
            #endregion private events
            #endregion user events

            /// <summary>
            /// Detaches from the host-owned spin buttons so they no longer call into a disposed
            /// panel, and releases the tooltip.
            /// </summary>
            protected override void Dispose(bool disposing) {
                if (disposing) {
                    _SpinLeft.Click -= SpinLeft_Click;
                    _SpinRight.Click -= SpinRight_Click;
                    _ToolTip?.Dispose();
                    _ToolTip = null;
                }
                base.Dispose(disposing);
            }
            
            /// <summary>
            /// The tooltip is made here and not in the constructor because Initialize needs the
            /// window handle. Until then _ToolTip is null, and the mouse-move and mouse-leave
            /// handlers rely on it after this point.
            /// </summary>
            protected override void OnHandleCreated(EventArgs e) {
                base.OnHandleCreated(e);
                _ToolTip = new Ixbetia.WinACL.ContextToolTip {
                    IsBalloon = false,
                    StripAmpersands = false,
                    MaxWidth = 500
                };
                _ToolTip.Initialize(Handle);
            }
        }

        /// <summary>
        /// Each member is a distinct bit, so states combine; for example, Selected | UseColor is
        /// 17. Default (0) means enabled, unselected and plain.
        /// </summary>
        [Flags]
        public enum BandState {
            Default = 0,
            Selected = 1,
            Special = 1 << 1,
            Highlighted = 1 << 2,
            CommandLink = 1 << 3,
            UseColor = 1 << 4,
            DisplayLabel = 1 << 5,
            Disabled = 1 << 6,
            Locked = 1 << 7,
            Readonly = 1 << 8
        }

        #region static colors
        /// <summary>
        /// Each read returns the current value; the system colors follow the active theme.
        /// </summary>
        public static Color DefaultStartColor { get { return SystemColors.ControlLightLight; } }
        public static Color DefaultEndColor { get { return SystemColors.ControlLight; } }
        public static Color DefaultHighlightColor { get { return Color.GreenYellow; } }
        public static Color DefaultSelectedColor { get { return Color.GreenYellow; } }
        public static Color DefaultSpecialColor { get { return Color.LightSkyBlue; } }
        public static Color DefaultBorderColor { get { return SystemColors.ControlDark; } }
        #endregion

        #region control methods

        #region band methods

        /// <summary>
        /// These overloads map one-to-one onto the panel's Add methods; the bands and their state
        /// live only in the panel.
        /// </summary>
        public BandInfo Add(string key, string text) { return Bands.Add(0, key, text); }

        public BandInfo Add(int id, string text) { return Bands.Add(id, null, text); }

        public BandInfo Add(int id, string key, string text) { return Bands.Add(id, key, text, false); }

        public BandInfo Add(string key, string text, bool selected) { return Bands.Add(0, key, text, selected); }

        public BandInfo Add(int id, string text, bool selected) { return Bands.Add(id, null, text, selected); }

        public BandInfo Add(int id, string key, string text, bool selected) {
            return Bands.Add(id, key, text, selected ? BandState.Selected : BandState.Default);
        }

        public BandInfo Add(string key, string text, Color color) { return Bands.Add(0, key, text, color); }

        public BandInfo Add(int id, string text, Color color) { return Bands.Add(id, null, text, color); }

        public BandInfo Add(int id, string key, string text, Color color) {
            return Bands.Add(id, key, text, (Image)null, color);
        }

        public BandInfo Add(string key, string text, Image image) { return Bands.Add(0, key, text, image, BandState.Default); }

        public BandInfo Add(int id, string text, Image image) { return Bands.Add(id, null, text, image, BandState.Default); }

        public BandInfo Add(int id, string key, string text, Image image) { return Bands.Add(id, key, text, image, BandState.Default); }

        public BandInfo Add(string key, string text, Image image, Color color) { return Bands.Add(0, key, text, image, color); }

        public BandInfo Add(int id, string text, Image image, Color color) { return Bands.Add(id, null, text, image, color); }

        public BandInfo Add(string key, string text, BandState state) { return Bands.Add(0, key, text, null, state); }

        public BandInfo Add(int id, string text, BandState state) { return Bands.Add(id, null, text, null, state); }

        public BandInfo Add(int id, string key, string text, BandState state) { return Bands.Add(id, key, text, null, state); }

        public BandInfo Add(string key, string text, Image image, BandState state) { return Bands.Add(0, key, text, image, state); }

        public BandInfo Add(int id, string text, Image image, BandState state) { return Bands.Add(id, null, text, image, state); }

        public BandInfo Add(int id, string key, string text, Image image, Color color) {
            return Bands.Add(id, key, text, image, color);
        }

        public BandInfo Add(int id, string key, string text, Image image, BandState state) {
            return Bands.Add(id, key, text, image, state);
        }

        /// <summary>
        /// The remove and lookup methods below pass straight through to the panel, keeping its
        /// first-match and scroll-offset rules.
        /// </summary>
        public void RemoveByText(string text) {
            Bands.RemoveByText(text);
        }

        public void RemoveByKey(string key) {
            Bands.RemoveByKey(key);
        }

        public void RemoveByKeys(IEnumerable<string> keys) {
            Bands.RemoveByKeys(keys);
        }

        public void RemoveById(int id) {
            Bands.RemoveById(id);
        }

        public void RemoveByIds(IEnumerable<int> ids) {
            Bands.RemoveByIds(ids);
        }

        public void RemoveAt(int index) {
            Bands.RemoveAt(index);
        }

        public int IndexOfText(string text) {
            return Bands.IndexOfText(text);
        }

        public int IndexOfKey(string key) {
            return Bands.IndexOfKey(key);
        }

        public int IndexOfId(int id) {
            return Bands.IndexOfId(id);
        }

        public BandInfo FindByKey(string key) {
            return Bands.FindByKey(key);
        }

        public BandInfo FindByText(string text) {
            return Bands.FindByText(text);
        }

        public bool ContainsKey(string key) {
            return Bands.ContainsKey(key);
        }

        public bool ContainsId(int id) {
            return Bands.ContainsId(id);
        }

        public void SetHighlightByText(string text, bool state) {
            Bands.SetHighlightByText(text, state);
        }
        public void SetHighlightByKey(string key, bool state) {
            Bands.SetHighlightByKey(key, state);
        }
        public void SetHighlightByKeys(IEnumerable<string> keys, bool state) {
            Bands.SetHighlightByKeys(keys, state);
        }

        public void SetHighlightById(int id, bool state) {
            Bands.SetHighlightById(id, state);
        }
        public void SetHighlightByIds(IEnumerable<int> ids, bool state) {
            Bands.SetHighlightByIds(ids, state);
        }

        public void SetSelectedByText(string text, bool state) {
            Bands.SetSelectedByText(text, state);
        }
        public void SetSelectedByKey(string key, bool state) {
            Bands.SetSelectedByKey(key, state);
        }
        public void SetSelectedByKeys(IEnumerable<string> keys, bool state) {
            Bands.SetSelectedByKeys(keys, state);
        }

        /// <summary>
        /// Passes the id to the panel's SetSelectedById, which changes the first band with that id.
        /// </summary>
        public void SetSelectedByText(int id, bool state) {
            Bands.SetSelectedById(id, state);
        }
        public void SetSelectedByIds(IEnumerable<int> ids, bool state) {
            Bands.SetSelectedByIds(ids, state);
        }

        public void SetEnabledByText(string text, bool state) {
            Bands.SetEnabledByText(text, state);
        }
        public void SetEnabledByKey(string key, bool state) {
            Bands.SetEnabledByKey(key, state);
        }
        public void SetEnabledByKeys(IEnumerable<string> keys, bool state) {
            Bands.SetEnabledByKeys(keys, state);
        }

        public void SetEnabledById(int id, bool state) {
            Bands.SetEnabledById(id, state);
        }
        public void SetEnabledByIds(IEnumerable<int> ids, bool state) {
            Bands.SetEnabledByIds(ids, state);
        }
        #endregion band methods


        /// <summary>
        /// This is the string that shows if the band list has no items
        /// </summary>
        public string NoItemsText {
            // These properties only forward to the panel, so BandList keeps no copy of any of
            // these settings.
            get { return Bands.NoItemsText; }
            set { Bands.NoItemsText = value; }
        }

        /// <summary>
        /// When true, it makes the bands always fill the list
        /// </summary>
        public bool AutoFill {
            get { return Bands.AutoFill; }
            set { Bands.AutoFill = value; }
        }

        /// <summary>
        /// If true, when the mouse moves over the band, it draws the visual style colors
        /// </summary>
        [DefaultValue(true)]
        public bool UseVisualStyle {
            get { return Bands.UseVisualStyle; }
            set { Bands.UseVisualStyle = value; }
        }
        
        /// <summary>
        /// The band selection mode ('single' for one selected item, 'multi' for multiple selected items)
        /// </summary>
        public SelectionMode SelectionMode {
            get { return Bands.SelectionMode; }
            set { Bands.SelectionMode = value; }
        }

        /// <summary>
        /// The color behind the bands where the bands are not filling the entire length of the band list
        /// </summary>
        public new Color BackColor {
            // Hides Control.BackColor and sets the panel's color, which shows where the bands do
            // not fill the panel. Code holding a Control reference reaches the base property
            // instead.
            get { return Bands.BackColor; }
            set { Bands.BackColor = value; }
        }

        /// <summary>
        /// The first or starting color of the gradient band
        /// </summary>
        public Color StartColor {
            get { return Bands.StartColor; }
            set { Bands.StartColor = value; }
        }

        /// <summary>
        /// The second or ending color of the gradient band
        /// </summary>
        public Color EndColor {
            get { return Bands.EndColor; }
            set { Bands.EndColor = value; }
        }

        /// <summary>
        /// The border color of the band
        /// </summary>
        public Color BorderColor {
            get { return Bands.BorderColor; }
            set { Bands.BorderColor = value; }
        }

        /// <summary>
        /// The special highlight used when a band is set to 'special'
        /// </summary>
        public Color SpecialColor {
            get { return Bands.SpecialColor; }
            set { Bands.SpecialColor = value; }
        }

        /// <summary>
        /// The selected highlight when a band is selected
        /// </summary>
        public Color SelectedColor {
            get { return Bands.SelectedColor; }
            set { Bands.SelectedColor = value; }
        }

        /// <summary>
        /// The band highlight color used when a band is marked 'highlight'
        /// </summary>
        public Color HighlightColor {
            get { return Bands.HighlightColor; }
            set { Bands.HighlightColor = value; }
        }

        [DefaultValue(true)]
        public new bool Visible {
            get { return base.Visible; }
            set {
                // Stores the value in _Shown as well, so Shown reports the last value set here.
                // The base Visible getter also reports false while a parent is hidden. Setting
                // Visible through a Control reference skips this hiding property and leaves _Shown
                // unchanged.
                base.Visible = _Shown = value;
            }
        }

        [Browsable(false)]
        public bool Shown { get { return _Shown; } }

        /// <summary>
        /// Selects all bands including disabled bands
        /// </summary>
        public void SelectAll() {
            // The bulk selection and enable calls forward to the panel, which raises
            // SelectionChanged through this control.
            Bands.SelectAll();
        }

        /// <summary>
        /// Deselects all bands including disabled bands
        /// </summary>
        public void DeselectAll() {
            Bands.DeselectAll();
        }

        /// <summary>
        /// Unhighlights all bands
        /// </summary>
        public void UnhighlightAll() {
            Bands.UnhighlightAll();
        }

        /// <summary>
        /// Enables all bands so they can be selected (or highlighted)
        /// </summary>
        public void EnableAll() {
            Bands.EnableAll();
        }

        /// <summary>
        /// Disables all bands so none of them can be selected (and none are highlighted)
        /// </summary>
        public void DisableAll() {
            Bands.DisableAll();
        }

        /// <summary>
        /// Performs the click on the selected band if one is selected 
        /// (calls RaiseBandClick and then RaiseSelectionChanged)
        /// </summary>
        public void PerformClick() {
            Bands.PerformClick();
        }


        #region properties

        [Browsable(false)]
        public BandInfo HighlightedItem {
            // Returns the panel's first highlighted band, or null.
            get => Bands.HighlightedItem;
        }

        /// <summary>
        /// Gets an array of nonzero band ids that are selected
        /// </summary>
        [Browsable(false)]
        public int[] SelectedIds {
            get {
                return Bands.SelectedIds;
            }
        }

        /// <summary>
        /// Gets an array of nonnull band keys that are selected
        /// </summary>
        [Browsable(false)]
        public string[] SelectedKeys {
            get {
                return Bands.SelectedKeys;
            }
        }

        /// <summary>
        /// Gets an array of selected bands
        /// </summary>
        [Browsable(false)]
        public BandInfo[] SelectedItems {
            get {
                return Bands.SelectedItems;
            }
        }

        /// <summary>
        /// The number of selected bands
        /// </summary>
        [Browsable(false)]
        public int SelectedCount { get { return Bands.SelectedCount; } }
        #endregion properties

        #region IEnumerable
        /// <summary>
        /// The non-generic and generic enumerators both walk the panel's band list.
        /// </summary>
        public IEnumerator GetEnumerator() {
            return Bands.GetEnumerator();
        }

        IEnumerator<BandInfo> IEnumerable<BandInfo>.GetEnumerator() {
            return GetEnumerable();
        }

        private IEnumerator<BandInfo> GetEnumerable() {
            return Bands.GetEnumerable();
        }

        #endregion

        /// <summary>
        /// Gets a band by index (in the order they were added)
        /// </summary>
        [Browsable(false)]
        public BandInfo this[int index] { get { return Bands[index]; } }

        /// <summary>
        /// Gets the count of bands present in the band list
        /// </summary>
        [Browsable(false)]
        public int Count { get { return Bands.Count; } }
            
        /// <summary>
        /// Clears the band list
        /// </summary>
        public void Clear() {
            // Empties the panel and resets its scrolling.
            Bands.Clear();
        }

        /// <summary>
        /// Redraws the bands
        /// </summary>
        public void Redraw() {
            Bands.Redraw();
        }

        /// <summary>
        /// Recalculates the bands layout
        /// </summary>
        public void RecalcLayout() {
            // Re-measures texts and rebuilds column rectangles, as the band setters do
            // automatically.
            Bands.RecalcLayout();
        }

        /// <summary>
        /// Resets the styles of the selected, highlight and special color to their default states
        /// </summary>
        public void ResetStyles() {
            Bands.ResetStyles();
        }

        #region hidden properties
        /// <summary>
        /// These overrides exist only to hide the properties from the designer and code editor;
        /// their behavior is that of Control. The bands draw nothing from ForeColor, the background
        /// image or Text.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image BackgroundImage {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ImageLayout BackgroundImageLayout {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// TabStop defaults to false, matching the non-selectable style set in the constructor.
        /// </summary>
        [DefaultValue(false), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool TabStop {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }
        #endregion hidden properties

        #endregion

        #region control events

        #region size events
        /// <summary>
        /// The outer frame pen follows the themed border color, and is refreshed whenever system
        /// colors change.
        /// </summary>
        protected override void OnSystemColorsChanged(EventArgs e) {
            base.OnSystemColorsChanged(e);
            _BorderPen = new Pen(Ixbetia.WinAGL.WinGlobals.GetThemedBorderColor(Handle));
        }
        protected override void OnHandleCreated(EventArgs e) {
            base.OnHandleCreated(e);
            // The themed color lookup needs the window handle, so the pen is first created here;
            // OnPaint runs only after the handle exists.
            _BorderPen = new Pen(Ixbetia.WinAGL.WinGlobals.GetThemedBorderColor(Handle));
        }
        #endregion size events
        #endregion events

        #region initialize gems band list
        /// <summary>
        /// The spin buttons must be created before the panel, because the panel constructor
        /// subscribes to their Click events. With the default 454x19 size, the left spin covers x 1
        /// to 13, the right spin covers x 441 to 453, and the panel sits at x 14 with width 426 and
        /// height 17. The font is set first so the children inherit it as the ambient font.
        /// </summary>
        private void InitControls() {
            Font = DefaultFont;
            Controls.Add(SpinLeft = new Ixbetia.WinACL.SpinButton() {
                Top = 1,
                Left = 1,
                Height = Height - 3,
                Width = 12,
                Enabled = false,
                PressInterval = 210,
                AutoAcceleration = true,
                Direction = ArrowDirection.Left,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left
            });
            Controls.Add(SpinRight = new Ixbetia.WinACL.SpinButton() {
                Top = 1,
                Left = Width - 13,
                Height = Height - 3,
                Width = 12,
                Enabled = false,
                PressInterval = 210,
                AutoAcceleration = true,
                Direction = ArrowDirection.Right,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right
            });
            Controls.Add(Bands = new BandsPanel(this, SpinLeft, SpinRight));
            Bands.SetBounds(14, 1, Width - 28, Height - 2);
            // Goes through the hiding BackColor property, so this sets the panel's background, not
            // the base control's.
            BackColor = SystemColors.Control;
            _Shown = true;
        }
        #endregion initialize gems bandlist

        #region events
        /// <summary>
        /// Hides Control.DefaultFont inside this class and is cached in a static field, so all
        /// instances share one font object. If building the resource font throws, a fallback font
        /// is used instead.
        /// </summary>
        private static Font DefaultFont { 
            get {
                if (_DefaultFont != null)
                    return _DefaultFont;
                try {
                    _DefaultFont = new Font(Resources.GlobalFonts.VerdanaFont.FontFamily, 6.75f);
                } catch {
                    _DefaultFont = new Font("MS Reference Sans Serif", 7.5f);
                }
                return _DefaultFont;
            }
        }
        #region control events

        #region paint events
        /// <summary>
        /// Draws a one-pixel frame inside the client area. Width and height are reduced by one
        /// because DrawRectangle covers X through X + Width; a 454x19 control gets a frame of
        /// (0,0,453,18).
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            try {
                Graphics g = e.Graphics;
                Rectangle r = ClientRectangle;
                r.Height -= 1;
                r.Width -= 1;
                g.DrawRectangle(_BorderPen, r);
            } catch { }
        }
        #endregion paint events

        #region size events
        /// <summary>
        /// Keeps the panel inset 14 pixels on each side, between the spin buttons. Bands is null
        /// during the constructor's Size assignment, which happens before InitControls, so the call
        /// is skipped then.
        /// </summary>
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            Bands?.SetBounds(14, 1, Width-28, Height-2);
        }
        #endregion size events

        #endregion control events

        #region changed events

        #region SelectionChanged event
        /// <summary>
        /// Handlers are stored in a list: adding one twice makes it run twice, and removing it
        /// takes away one entry.
        /// </summary>
        private List<EventHandler> e_SelectionChanged;
        public event EventHandler SelectionChanged {
            add {
                (e_SelectionChanged ?? (e_SelectionChanged = new List<EventHandler>())).Add(value);
            }
            remove {
                e_SelectionChanged?.Remove(value);
            }
        }

        /// <summary>
        /// The panel calls this after mouse selection, PerformClick and the bulk select and enable
        /// methods, with BandList as the sender.
        /// </summary>
        protected internal void RaiseSelectionChanged() {
            RaiseSelectionChanged(this, EventArgs.Empty);
        }

        protected internal void RaiseSelectionChanged(object sender, EventArgs e) {
            e_SelectionChanged?.ForEach((h) => {
                h?.Invoke(sender, e);
            });
        }
        #endregion SelectionChanged event

        #endregion changed events

        #region band events

        #region BandRightClick event

        /// <summary>
        /// Raised for right clicks on any visible band, including disabled ones.
        /// </summary>
        private List<BandEventHandler> e_BandRightClick;
        /// <summary>
        /// This is raised when a band is clicked with the right mouse button (the selection is not changed)
        /// </summary>
        public event BandEventHandler BandRightClick {
            add {
                (e_BandRightClick ?? (e_BandRightClick = new List<BandEventHandler>())).Add(value);
            }
            remove {
                e_BandRightClick?.Remove(value);
            }
        }

        /// <summary>
        /// Raises the BandRightClick event
        /// </summary>
        /// <param name="e"></param>
        protected internal void RaiseBandRightClick(BandEventArgs e) {
            RaiseBandRightClick(this, e);
        }

        /// <summary>
        /// Raises the BandRightClick event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseBandRightClick(object sender, BandEventArgs e) {
            e_BandRightClick?.ForEach((h) => {
                h?.Invoke(sender, e);
            });
        }

        /// <summary>
        /// Lets the panel report clicks outside every band as BandList's own MouseUp event.
        /// </summary>
        protected internal void RaiseMouseUp(MouseEventArgs e) {
            OnMouseUp(e);
        }
        #endregion BandRightClick



        #region BandClick event

        /// <summary>
        /// Raised for every accepted left click, including command link and label bands, after any
        /// selection change and before SelectionChanged.
        /// </summary>
        private List<BandEventHandler> e_BandClick;
        /// <summary>
        /// This is raised after the band's selection has been updated
        /// The RaiseSelectionChanged will be called after, if selection was made
        /// </summary>
        public event BandEventHandler BandClick {
            add {
                (e_BandClick ?? (e_BandClick = new List<BandEventHandler>())).Add(value);
            }
            remove {
                e_BandClick?.Remove(value);
            }
        }

        /// <summary>
        /// This is raised after the band's selection has been updated
        /// The RaiseSelectionChanged will be called after, if selection was made
        /// </summary>
        /// <param name="e"></param>
        protected internal void RaiseBandClick(BandEventArgs e) {
            RaiseBandClick(this, e);
        }

        /// <summary>
        /// This is raised after the band's selection has been updated
        /// The RaiseSelectionChanged will be called after, if selection was made
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseBandClick(object sender, BandEventArgs e) {
            e_BandClick?.ForEach((h) => {
                h?.Invoke(sender, e);
            });
        }
        #endregion BandClick

        #endregion band events

        #endregion events
        /// <summary>
        /// Set only through the hiding Visible property.
        /// </summary>
        private bool _Shown;
        /// <summary>
        /// Stays null until the handle is created, because the themed color needs the handle.
        /// </summary>
        private Pen _BorderPen;
        /// <summary>
        /// Null until InitControls runs, which is why OnResize checks for it.
        /// </summary>
        private BandsPanel Bands;
        private Ixbetia.WinACL.SpinButton SpinLeft;
        private Ixbetia.WinACL.SpinButton SpinRight;


        /// <summary>
        /// Size is set before InitControls, so the spin buttons and panel are placed for 454x19.
        /// The resize this triggers finds no panel yet.
        /// </summary>
        public BandList() {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ContainerControl | ControlStyles.Selectable, false);
            Margin = new Padding(2, 3, 2, 3);
            Size = new Size(454, 19);
            InitControls();
        }

        /// <summary>
        /// Shared by every BandList and created on first use by DefaultFont.
        /// </summary>
        private static Font _DefaultFont;
    }
}

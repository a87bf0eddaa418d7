/*
 * Shows a list box whose rows are never stored in the native control: the window is created with
 * LBS_NODATA, only a row count is pushed with LB_SETCOUNT, and every time a row's content is
 * needed for drawing, reading or searching, VirtualItemNeeded is raised so the owner can fill in
 * the item for that index. Selection is read and written with list-box messages, with separate
 * paths for single and multiple selection modes. Searches walk the virtual rows one by one,
 * raising the event for each row. Optional hot tracking highlights the row under the mouse in
 * single-selection mode. Selection and scroll position are saved when the handle is destroyed and
 * restored when a new one is created.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using Ixbetia.WinAPI;
using static Ixbetia.WinAGL.WinGlobals;
using static Ixbetia.WinAPI.WinDeclarations;
using static Ixbetia.WinAPI.Constants;

namespace Ixbetia.WinACL
{
    [ToolboxBitmap(typeof(ListBox))]
    [DesignerCategory("Generic")]
    [DebuggerStepThrough]
    public class VirtualListBox : ListBox
    {
        /// <summary>
        /// Index of the row under the mouse while hot tracking, or -1 when there is none; the
        /// owner-draw code and keyboard handling read it.
        /// </summary>
        private int _HotIndex = -1;
        /// <summary>
        /// Row that was hot before the latest mouse move, kept so that row can be repainted without
        /// its highlight.
        /// </summary>
        private int _LastHotIndex = -1;

        /// <summary>
        /// Virtual row count and the only bound used by the range checks and search loops below;
        /// the native control learns it through LB_SETCOUNT.
        /// </summary>
        private int _ItemsCount;
        private bool _AutoEllipsis;

        // Selection
        private int _PrevTopIndex;
        /// <summary>
        /// Selection and top row saved in OnHandleDestroyed and reapplied in OnHandleCreated; null
        /// means there is nothing to restore.
        /// </summary>
        private int[] _PrevSelIndexes;

        // HotTracking
        private bool _HotTracking;
        private bool _HideFocusCue;

        #region ■■■■■■■■■■ Count ■■■■■■■■■■

        #region ━━━━━ Properties ━━━━━

        /// <summary>
        /// When true, OnDrawItem adds TextFormatFlags.EndEllipsis so text too long for its row is
        /// cut with an ellipsis.
        /// </summary>
        [DefaultValue(false)]
        public bool AutoEllipsis
        {
            get => _AutoEllipsis;
            set => _AutoEllipsis = value;
        }
        /// <summary>
        /// Turns on row highlighting under the mouse; OnMouseMove only acts on it in
        /// SelectionMode.One.
        /// </summary>
        protected internal bool HotTracking
        {
            get => _HotTracking;
            set => _HotTracking = value;
        }
        /// <summary>
        /// When true, OnDrawItem returns before any focus rectangle is drawn.
        /// </summary>
        protected internal bool HideFocusCue
        {
            get => _HideFocusCue;
            set => _HideFocusCue = value;
        }

        /// <summary>
        /// Setting the count resends it to the window and clears hot tracking, so indexes from the
        /// old count are dropped; while no handle exists the count is kept and sent by
        /// OnHandleCreated.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ItemsCount
        {
            get => _ItemsCount;
            set
            {
                _ItemsCount = value;
                SetVirtualCount();
            }
        }

        #endregion

        #region ━━━━━ Methods ━━━━━

        /// <summary>
        /// Drops all virtual rows by setting the count to zero; nothing is stored locally to
        /// remove.
        /// </summary>
        public void Clear()
        {
            ItemsCount = 0; // SetVirtualCount added in Setter
        }
        private void SetVirtualCount()
        {
            // In the designer no count is sent, so the design surface shows the control without
            // rows.
            if (DesignMode) return;

            ResetItems();
            ResetHotTracking(false);
        }
        private void ResetItems()
        {
            // Before the handle exists there is no window to receive the count; OnHandleCreated
            // calls SetVirtualCount again to apply it.
            if (IsHandleCreated)
                SendMessageByVal(Handle, LB_SETCOUNT, _ItemsCount, 0);
        }
        /// <summary>
        /// With redraw true, both the current and the previous hot rows are repainted so neither
        /// keeps its highlight; both indexes then return to -1.
        /// </summary>
        protected internal void ResetHotTracking(bool redraw)
        {
            if (redraw && _HotIndex > -1) InvalidateItem(_HotIndex);            
            if (redraw && _LastHotIndex > -1) InvalidateItem(_LastHotIndex);
            
            _LastHotIndex = _HotIndex = -1;
        }

        #endregion

        #endregion

        #region ■■■■■■■■■■ Virtual drawing ■■■■■■■■■■

        #region ━━━━━ Events ━━━━━

        /// <summary>
        /// Handlers are kept in a list of their own rather than a multicast delegate, and are run
        /// in the order they were added.
        /// </summary>
        private List<VirtualItemEventHandler> e_VirtualItemNeeded;
        public event VirtualItemEventHandler VirtualItemNeeded
        {
            add => (e_VirtualItemNeeded ?? (e_VirtualItemNeeded = new List<VirtualItemEventHandler>())).Add(value);
            remove => e_VirtualItemNeeded?.Remove(value);
        }
        /// <summary>
        /// GetRange copies the list first, so a handler may subscribe or unsubscribe during the
        /// call without breaking the loop; every handler receives the same event args, so the last
        /// one that sets Item decides what is returned.
        /// </summary>
        protected void RaiseVirtualItemNeeded(object sender, VirtualItemEventArgs e)
            => e_VirtualItemNeeded?.GetRange(0, e_VirtualItemNeeded.Count).ForEach((h) => h?.Invoke(sender, e));

        /// <summary>
        /// Override point for subclasses; all item lookups in this class, including drawing and
        /// searching, go through this method.
        /// </summary>
        protected virtual void OnVirtualItemNeeded(VirtualItemEventArgs e) => RaiseVirtualItemNeeded(this, e);

        #endregion

        #region ━━━━━ Properties ━━━━━

        /// <summary>
        /// In single mode LB_GETCURSEL returns LB_ERR when nothing is selected, which maps to 0,
        /// otherwise 1; SelectionMode.None always counts 0.
        /// </summary>
        [Browsable(false)]
        public int SelectedIndexesCount
        {
            get
            {
                switch (SelectionMode)
                {
                    case SelectionMode.One:
                        return SendMessageByVal(Handle, LB_GETCURSEL, 0, IntPtr.Zero) == LB_ERR ? 0 : 1;
                    case SelectionMode.MultiExtended:
                    case SelectionMode.MultiSimple:
                        return SendMessageByVal(Handle, LB_GETSELCOUNT, 0, 0);
                    default:
                        return 0;
                }
            }
        }

        #endregion

        #region ━━━━━ Methods ━━━━━

        /// <summary>
        /// In multiple modes an unmanaged buffer of count ints is filled by LB_GETSELITEMS and read
        /// back; with 3 selected rows that is 12 bytes read at offsets 0, 4 and 8.
        /// </summary>
        public int[] GetSelectedIndexes()
        {
            switch (SelectionMode)
            {
                case SelectionMode.One:
                    int i = SendMessageByVal(Handle, LB_GETCURSEL, 0, IntPtr.Zero);
                    // LB_ERR means no current selection, which falls through to the empty array.
                    if (i > LB_ERR) return new[] { i };
                    break;
                case SelectionMode.MultiExtended:
                case SelectionMode.MultiSimple:
                    int count = SendMessageByVal(Handle, LB_GETSELCOUNT, 0, 0);
                    if (count <= 0) return new int[0];
                    IntPtr ptr = Marshal.AllocCoTaskMem(count * sizeof(int));
                    SendMessage(Handle, LB_GETSELITEMS, count, ptr);
                    List<int> list = new List<int>(count);
                    for (int j = 0, k = 0; j < count; ++j, k += sizeof(int)) list.Add(Marshal.ReadInt32(ptr, k));
                    Marshal.FreeCoTaskMem(ptr);
                    return list.ToArray();
            }
            return new int[0];
        }
        
        /// <summary>
        /// Public form always raises SelectedIndexChanged if any row actually changed.
        /// </summary>
        public void SetSelectedIndexes(int[] indexes, bool state) => SetSelectedIndexes(indexes, state, false);
        /// <summary>
        /// Each row is set with notification suppressed, and the event is then raised at most once
        /// for the whole batch, only when at least one row changed state.
        /// </summary>
        protected void SetSelectedIndexes(int[] indexes, bool state, bool suppressChange)
        {
            if (indexes == null || indexes.Length == 0) return;

            bool @throw = false;
            foreach (int i in indexes) if (SetSelected(i, state, true)) @throw = true;

            if (@throw && !suppressChange) OnSelectedIndexChanged(EventArgs.Empty);
        }
        /// <summary>
        /// LB_GETSEL returns a positive value for a selected row, zero for an unselected one and
        /// LB_ERR on failure, so only a positive value counts as selected.
        /// </summary>
        public bool GetSelected(int index) => SendMessageByVal(Handle, LB_GETSEL, index, 0) > 0;
        public void SetSelected(int index, bool state) => SetSelected(index, state, false);
        /// <summary>
        /// Returns whether the state actually changed, which SetSelectedIndexes uses to decide if a
        /// change event is due.
        /// </summary>
        protected internal bool SetSelected(int index, bool state, bool suppressChange)
        {
            // If already in the requested state, nothing to do
            if (GetSelected(index) == state) return false;

            switch (SelectionMode)
            {
                case SelectionMode.One:
                    // In single mode deselecting sends LB_ERR (-1) as the index, which clears the
                    // current selection instead of targeting the given row.
                    SendMessageByVal(Handle, LB_SETCURSEL, state ? index : LB_ERR, IntPtr.Zero);
                    break;
                case SelectionMode.MultiExtended:
                case SelectionMode.MultiSimple:
                    // LB_SETSEL takes the new state in wParam and the row index in lParam.
                    SendMessageByVal(Handle, LB_SETSEL, state ? 1 : 0, index);
                    break;
            }
            if (!suppressChange) OnSelectedIndexChanged(EventArgs.Empty);
            return true;
        }

        #region ❏❏❏❏❏ Values ❏❏❏❏❏

        public string[] GetSelectedValues() => GetValues(GetSelectedIndexes());
        public string GetValue(int index) => GetValues(new[] { index }).FirstOrDefault();
        /// <summary>
        /// Each index triggers a separate VirtualItemNeeded call, and the item is turned into text
        /// through GetItemText, so formatting settings apply to the result.
        /// </summary>
        public string[] GetValues(int[] indexes)
        {
            if (indexes == null || indexes.Length == 0) return new string[0];

            List<string> newValues = new List<string>(indexes.Length);

            foreach (int index in indexes)
            { 
                var e = new VirtualItemEventArgs(index);

                OnVirtualItemNeeded(e);

                newValues.Add(GetItemText(e.Item));
            }
            return newValues.ToArray();
        }
        /// <summary>
        /// The value is found by a case-insensitive text match over all rows, and only the first
        /// matching index is changed.
        /// </summary>
        public void SetSelectedValue(string value, bool state) => SetSelectedValue(value, state, false);
        public void SetSelectedValue(string value, bool state, bool suppressChange)
        {
            int index = GetValueIndex(value);
            if (index > -1) SetSelected(index, state, suppressChange);
        }
        /// <summary>
        /// Every row whose text matches any of the given strings ignoring case is set, not just the
        /// first.
        /// </summary>
        public void SetSelectedValues(string[] items, bool value) => SetSelectedIndexes(GetValueIndexes(items), value);

        #endregion

        #region ❏❏❏❏❏ Items ❏❏❏❏❏

        public object[] GetSelectedItems() => GetItems(GetSelectedIndexes());
        public object GetItem(int index) => GetItems(new[] { index }).FirstOrDefault();
        /// <summary>
        /// Returns the raw items the handler supplies, in the order of the given indexes, with no
        /// text conversion.
        /// </summary>
        public Object[] GetItems(int[] indexes)
        {
            if (indexes == null || indexes.Length == 0) return new Object[0];

            List<object> newValues = new List<object>(indexes.Length);

            foreach (int index in indexes)
            {
                var e = new VirtualItemEventArgs(index);

                OnVirtualItemNeeded(e);

                newValues.Add(e.Item);
            }
            return newValues.ToArray();
        }
        public void SetSelectedItem(object item, bool state) => SetSelectedItem(item, state, false);
        /// <summary>
        /// GetItemIndex matches by text ignoring case or by reference, so a different object with
        /// the same text also matches.
        /// </summary>
        public void SetSelectedItem(object item, bool state, bool suppressChange)
        {
            int index = GetItemIndex(item);
            if (index > -1) SetSelected(index, state, suppressChange);
        }
        public void SetSelectedItems(object[] items, bool value) => SetSelectedIndexes(GetItemIndexes(items), value);

        #endregion
        
        /// <summary>
        /// Returns early when nothing is selected so SelectedIndexChanged is only raised when the
        /// selection really changes.
        /// </summary>
        public void ClearSelected()
        {
            if (SelectedIndexesCount == 0) return;

            ResetSelection();
            OnSelectedIndexChanged(EventArgs.Empty);
        }
        /// <summary>
        /// Clears without raising any event; ClearSelected adds the notification.
        /// </summary>
        private void ResetSelection()
        {
            switch (SelectionMode)
            {
                case SelectionMode.One:
                    SendMessage(Handle, LB_SETCURSEL, LB_ERR, IntPtr.Zero); // already invokes the UI render
                    break;
                case SelectionMode.MultiExtended:
                case SelectionMode.MultiSimple:
                    // An index of -1 with LB_SETSEL applies the state to every row at once.
                    SendMessageByVal(Handle, LB_SETSEL, 0, -1); // already invokes the UI render
                    break;
            }
        }

        /// <summary>
        /// Scrolls so the selected row is the top row, or back to row 0 when nothing is selected;
        /// for example with row 40 selected and row 10 on top, TopIndex becomes 40.
        /// </summary>
        public void EnsureVisible()
        {            
            int si = SelectedIndex, ti = TopIndex;
            if ((si == -1 && ti == 0) || ti == si) return;

            TopIndex = si > -1 ? si : 0;
        }

        #region ❏❏❏❏❏ SelectedIndex ❏❏❏❏❏

        /// <summary>
        /// Replaces the base selection logic with direct messages, since the base class works from
        /// its Items collection, which holds nothing here.
        /// </summary>
        public override int SelectedIndex
        {
            get
            {
                int index = -1;
                switch (SelectionMode)
                {
                    case SelectionMode.One:
                        index = SendMessageByVal(Handle, LB_GETCURSEL, 0, IntPtr.Zero);
                        break;
                    case SelectionMode.MultiExtended:
                    case SelectionMode.MultiSimple:
                        // With no selection the -1 default is returned; otherwise only the first
                        // index LB_GETSELITEMS reports is read, using a one-int buffer.
                        if (SendMessage(Handle, LB_GETSELCOUNT, 0, IntPtr.Zero) <= 0) return index;
                        IntPtr ptr = Marshal.AllocCoTaskMem(sizeof(int));
                        SendMessage(Handle, LB_GETSELITEMS, 1, ptr);
                        index = Marshal.ReadInt32(ptr);
                        Marshal.FreeCoTaskMem(ptr);
                        break;
                }
                return index;
            }
            set
            {
                // -1 clears the selection through ClearSelected, which raises the change event
                // only if something was selected.
                if (value == -1)
                {
                    ClearSelected();
                    return;
                }
                    
                // Setting the current index again does nothing and raises no event.
                if (value == SelectedIndex) return;

                switch (SelectionMode)
                {
                    case SelectionMode.One:
                        SendMessage(Handle, LB_SETCURSEL, value, IntPtr.Zero);
                        break;
                    case SelectionMode.MultiExtended:
                    case SelectionMode.MultiSimple:
                        // In multiple modes all rows are deselected first so the new index ends up
                        // as the only selected row.
                        SendMessage(Handle, LB_SETSEL, 0, new IntPtr(-1));
                        SendMessage(Handle, LB_SETSEL, 1, (IntPtr)value);
                        break;
                }

                OnSelectedIndexChanged(EventArgs.Empty);
            }
        }


        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedItem
        {
            // The selected item is fetched fresh from VirtualItemNeeded each time it is read;
            // nothing is cached.
            get
            {
                int si = SelectedIndex;
                if (si == -1) return null;

                var e = new VirtualItemEventArgs(si);
                OnVirtualItemNeeded(e);
                return e.Item;
            }
            set
            {
                if (value == null)
                {
                    SelectedIndex = -1;
                    return;
                }
                // A string is matched by exact text ignoring case; any other object is matched by
                // reference with FindItem; if nothing matches the selection stays as it was.
                int index = value is string ? FindStringExact(GetItemText(value)) : FindItem(value);
                if (index != -1) SelectedIndex = index;
            }
        }


        [Browsable(false), Bindable(false) , EditorBrowsable(EditorBrowsableState.Advanced), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            // Falls back to base.Text when selection is disabled or nothing is selected; otherwise
            // reports the selected row's text.
            get
            {
                if (SelectionMode == SelectionMode.None) return base.Text;
                
                object item = SelectedItem;
                if (item == null) return base.Text;
                
                if (FormattingEnabled) return GetItemText(item);
                
                return FilterItemOnProperty(item).ToString();
            }
            // The text is always stored, then the first row whose text equals it ignoring case
            // becomes selected, if one exists.
            set
            {
                base.Text = value;
                if (SelectionMode == SelectionMode.None || value == null) return;

                int index = FindStringExact(value);
                if (index != -1) SelectedIndex = index;
            }
        }
        #endregion

        public int IndexFromPoint(int x, int y) => IndexFromPoint(new Point(x, y));
        /// <summary>
        /// Walks row rectangles of ItemHeight from TopIndex downward; with ItemHeight 16 and
        /// TopIndex 10, a point at y=40 falls in the third row, spanning 32 to 47, and yields 12.
        /// </summary>
        public int IndexFromPoint(Point pt)
        {
            if (_ItemsCount < 1 || TopIndex == -1 || !ClientRectangle.Contains(pt)) return -1;
            
            var ih = ItemHeight;
            var rect = ClientRectangle;
            var itemRect = new Rectangle(0, 0, rect.Width, ih);

            for (var i = TopIndex; i < _ItemsCount; i++)
            {
                if (itemRect.Contains(pt)) return i;                

                itemRect.Y += ih;
                // Rows are tested only while they lie fully within the client area; the loop ends
                // with -1 once the next row would extend past it.
                if (!rect.Contains(itemRect)) return -1;
            }
            return -1;
        }
        /// <summary>
        /// Indexes outside 0 to ItemsCount-1 give Rectangle.Empty; otherwise the native
        /// LB_GETITEMRECT result is converted.
        /// </summary>
        public Rectangle GetItemRectangle(int index)
        {
            if (_ItemsCount < 1 || index < 0 || index >= _ItemsCount)
                return Rectangle.Empty;

            RECT rc = new RECT();
            SendMessage(Handle, LB_GETITEMRECT, index, ref rc);

            return Rectangle.FromLTRB(rc.Left, rc.Top, rc.Right, rc.Bottom);
        }

        #region ❏❏❏❏❏ Find ❏❏❏❏❏

        /// <summary>
        /// First matching index ignoring case, or -1; the whole list is still scanned.
        /// </summary>
        public int GetValueIndex(string value)
        {   
            int[] ar = GetValueIndexes(new[] { value });
            return ar == null || ar.Length == 0 ? -1 : ar[0];
        }
        /// <summary>
        /// Returns the matching indexes in ascending order with no duplicates; the cost grows with
        /// ItemsCount, since the handler is called once for each row.
        /// </summary>
        public int[] GetValueIndexes(string[] values)
        {
            if (values == null || values.Length == 0) return new int[0];

            HashSet<string> set = new HashSet<string>(values, StringComparer.OrdinalIgnoreCase);
            HashSet<int> @return = new HashSet<int>();

            for (var i = 0; i < _ItemsCount; i++)
            {
                var e = new VirtualItemEventArgs(i);

                OnVirtualItemNeeded(e);

                if (set.Contains(GetItemText(e.Item))) @return.Add(i);

                // Every item is visited, since one value may match several items.
            }
            return @return.OrderBy(i => i).ToArray();
        }

        public int GetItemIndex(object item)
        {
            int[] ar = GetItemIndexes(new[] { item });
            return ar == null || ar.Length == 0 ? -1 : ar[0];
        }
        /// <summary>
        /// A row matches when its text equals a value's text ignoring case or when it is the same
        /// object; the inner break stops after the first match for that row.
        /// </summary>
        public int[] GetItemIndexes(object[] values)
        {
            if (values == null || values.Length == 0) return new int[0];

            HashSet<int> @return = new HashSet<int>();

            for (int i = 0; i < _ItemsCount; i++)
            {
                var e = new VirtualItemEventArgs(i);

                OnVirtualItemNeeded(e);

                for (int j = 0; j < values.Length; j++)
                {
                    if (string.Compare(GetItemText(e.Item), GetItemText(values[j]),
                        StringComparison.OrdinalIgnoreCase) == 0) { @return.Add(i); break; }

                    if (e.Item == values[j]) { @return.Add(i); break; }
                }
            }
            return @return.OrderBy(i => i).ToArray();
        }

        public int FindString(string s) => FindString(s, -1);
        /// <summary>
        /// Prefix search that wraps around: with startIndex -1 rows 0 to count-1 are searched; with
        /// startIndex 5 and 10 rows, rows 6 to 9 are searched, then rows 0 to 5.
        /// </summary>
        public int FindString(string s, int startIndex)
        {
            if (startIndex < -1 || startIndex >= _ItemsCount) throw new ArgumentOutOfRangeException("startIndex");
            
            int index = FindString(s, startIndex + 1, _ItemsCount);            
            if (index == -1 && startIndex > -1) index = FindString(s, 0, startIndex + 1);
            
            return index;
        }
        /// <summary>
        /// Searches the half-open range from startIndex to endIndex; a null search string only
        /// matches a row whose text is also null.
        /// </summary>
        private int FindString(string s, int startIndex, int endIndex)
        {
            for (int i = startIndex; i < endIndex; i++)
            {
                var e = new VirtualItemEventArgs(i);

                OnVirtualItemNeeded(e);

                var text = GetItemText(e.Item);

                if (text == s || (text != null && s != null && text.StartsWith(s, StringComparison.OrdinalIgnoreCase))) return i;
            }
            return -1;
        }

        public int FindStringExact(string s) => FindStringExact(s, -1);
        /// <summary>
        /// Same wrap-around order as FindString, but the whole text must match, ignoring case.
        /// </summary>
        public int FindStringExact(string s, int startIndex)
        {
            if (startIndex < -1 || startIndex >= _ItemsCount) throw new ArgumentOutOfRangeException("startIndex");

            int index = FindStringExact(s, startIndex + 1, _ItemsCount);
            if (index == -1 && startIndex > -1) index = FindStringExact(s, 0, startIndex + 1);

            return index;
        }
        /// <summary>
        /// string.Compare treats two nulls as equal, so a null search string finds a row whose text
        /// is null.
        /// </summary>
        private int FindStringExact(string s, int startIndex, int endIndex)
        {
            for (int i = startIndex; i < endIndex; i++)
            {
                var e = new VirtualItemEventArgs(i);

                OnVirtualItemNeeded(e);

                if (string.Compare(GetItemText(e.Item), s, StringComparison.OrdinalIgnoreCase) == 0) return i;
            }
            return -1;
        }

        protected int FindItem(object item) => FindItem(item, -1);
        /// <summary>
        /// Same wrap-around order as FindString, comparing items by reference.
        /// </summary>
        protected int FindItem(object item, int startIndex)
        {
            if (startIndex < -1 || startIndex >= _ItemsCount) throw new ArgumentOutOfRangeException("startIndex");
            
            int index = FindItem(item, startIndex + 1, _ItemsCount);
            if (index == -1 && startIndex > -1) index = FindItem(item, 0, startIndex + 1);
            
            return index;
        }
        private int FindItem(object item, int startIndex, int endIndex)
        {
            for (int i = startIndex; i < endIndex; i++)
            {
                var e = new VirtualItemEventArgs(i);

                OnVirtualItemNeeded(e);

                // == on object compares references, so an equal but separate instance is not
                // found.
                if (e.Item == item) return i;
            }
            return -1;
        }

        #endregion

        #endregion

        #endregion


        #region ■■■■■■■■■■ Property hiding ■■■■■■■■■■

        #region ━━━━━ Masked properties ━━━━━

        /// <summary>
        /// The base collections and data-binding members are hidden from the designer,
        /// serialization and IntelliSense, since the native control stores no items for them to
        /// reflect.
        /// </summary>
        [Browsable(false), Bindable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new SelectedObjectCollection SelectedItems => base.SelectedItems;

        [Browsable(false), Bindable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new SelectedIndexCollection SelectedIndices => base.SelectedIndices;

        [Browsable(false), Bindable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ObjectCollection Items => base.Items;



        [Browsable(false), Bindable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool Sorted
        {
            get => base.Sorted;
            set => base.Sorted = value;
        }



        [Browsable(false), Bindable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object DataSource
        {
            get => base.DataSource;
            set => base.DataSource = value;
        }

        [Browsable(false), Bindable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string DisplayMember
        {
            get => base.DisplayMember;
            set => base.DisplayMember = value;
        }

        [Browsable(false), Bindable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string ValueMember
        {
            get => base.ValueMember;
            set => base.ValueMember = value;
        }
        #endregion

        #region ━━━━━ Locked properties ━━━━━

        /// <summary>
        /// Any assignment is ignored so the control always stays owner-drawn at a fixed height,
        /// which the no-data window style needs.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DrawMode DrawMode
        {
            get => base.DrawMode;
            set { }
        }

        #endregion


        #endregion



        #region ■■■■■■■■■■ Event Overrides ■■■■■■■■■■


        #region ━━━━━ Drawing ━━━━━
        /// <summary>
        /// Each paint of a row raises VirtualItemNeeded for that row, then fills the background and
        /// draws the item's ToString text with colors and flags computed by WinGlobals.
        /// </summary>
        [DebuggerStepThrough]
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // A negative index has no row behind it, so there is nothing to fetch or draw.
            if (e.Index < 0) return;
            var ea = new VirtualItemEventArgs(e.Index, e.State);

            OnVirtualItemNeeded(ea);

            WinGlobals.CalcDrawItemColors(this, e, _HotIndex, out Color backColor, out Color foreColor);

            using (var brush = new SolidBrush(backColor)) e.Graphics.FillRectangle(brush, e.Bounds);

            TextFormatFlags flags = WinGlobals.CalcDrawItemFormat(this, AutoEllipsis ? TextFormatFlags.EndEllipsis : TextFormatFlags.Default);

            // The drawn text comes from ToString, not GetItemText, so formatting settings affect
            // searches and values but not what is shown.
            TextRenderer.DrawText(e.Graphics, ea.Item?.ToString(), null, e.Bounds, foreColor, flags);

            if (_HideFocusCue) return;


            // With hot tracking on, the focus rectangle is drawn only on a selected row while no
            // row is hot; without hot tracking DrawFocusRectangle is called for every row drawn.
            if (_HotTracking)
            {
                if (e.State.HasFlag(DrawItemState.Selected) && _HotIndex == -1)
                {
                    WinGlobals.DrawFocusRectangle(e, foreColor, backColor);
                    return;
                }
            }
            else
                WinGlobals.DrawFocusRectangle(e, foreColor, backColor);
        }

        /// <summary>
        /// Repaints only one row's area; LB_GETITEMRECT returns -1 for an index it rejects, and
        /// then nothing is invalidated; the background is not erased, because OnDrawItem fills it
        /// itself.
        /// </summary>
        protected void InvalidateItem(int index)
        {
            if (!IsHandleCreated || index == -1) return;

            RECT itemRect = new RECT();

            // Get Rectangle of the item to update.
            if (SendMessage(Handle, LB_GETITEMRECT, index, ref itemRect) != -1)
                InvalidateRect(Handle, ref itemRect, false);
        }


        #endregion



        #region ━━━━━ Behaviors ━━━━━
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Typed characters run a prefix search over the virtual rows and move the
                // selection to the match; base.WndProc is not called for them, so the native
                // control does not handle the key itself.
                case WM_CHAR:
                    OnKeyPress(new KeyPressEventArgs((Char)m.WParam));
                    // Codes up to 27, which includes backspace, tab, enter and escape, only raise
                    // KeyPress and select nothing.
                    if (SelectionMode == SelectionMode.None || m.WParam.ToInt32() <= 27) return;

                    int currSelectedIndex = SendMessageByVal(Handle, SelectionMode == SelectionMode.One ? LB_GETCURSEL : LB_GETCARETINDEX, 0, 0);
                    // The search starts after the hot row if there is one, otherwise after the
                    // current selection in single mode or the caret row in multiple modes, and
                    // wraps to the start.
                    int foundIndex = FindString(((char)m.WParam.ToInt32()).ToString(), _HotTracking && _HotIndex > -1 ? _HotIndex : currSelectedIndex);
                    
                    if (foundIndex < 0) return;

                    if (SelectionMode == SelectionMode.One)
                    {
                        SendMessageByVal(Handle, LB_SETCARETINDEX, foundIndex, 0);
                        SendMessageByVal(Handle, LB_SETCURSEL, foundIndex, 0);
                    }
                    else
                    {
                        // Passing the count as the first index and 0 as the last makes
                        // LB_SELITEMRANGEEX clear the selection over that range, so the found row
                        // becomes the only one selected.
                        int itemCount = SendMessage(Handle, LB_GETCOUNT);
                        if (itemCount > 0)
                            SendMessageByVal(Handle, LB_SELITEMRANGEEX, itemCount, 0);
                        
                        SendMessageByVal(Handle, LB_SETSEL, 1, foundIndex);
                    }
                    OnSelectedIndexChanged(EventArgs.Empty);
                    return;

                // A key pressed while a row is hot first moves caret and selection to that row and
                // clears the hot state, so base.WndProc moves on from the row the user was
                // pointing at.
                case WM_KEYDOWN:
                    if (_HotTracking && _HotIndex > -1)
                    {
                        SendMessageByVal(Handle, LB_SETCARETINDEX, _HotIndex, 0);
                        SendMessageByVal(Handle, LB_SETCURSEL, _HotIndex, 0);
                        ResetHotTracking(true);
                    }
                    break;
                    
                // Scroll messages carry the thumb position in 16 bits, so with 65535 or more rows
                // the real 32-bit position is read from GetScrollInfo's nTrackPos and applied as
                // the top row directly.
                case WM_VSCROLL:
                    if (_ItemsCount >= 65535)
                    {
                        switch (LoWord(m.WParam))
                        {
                            case SB_THUMBTRACK: 
                            case SB_THUMBPOSITION:
                                SCROLLINFO si = new SCROLLINFO();
                                si.cbSize = Marshal.SizeOf(si);
                                si.fMask = SIF_ALL | SIF_DISABLENOSCROLL;
                                GetScrollInfo(Handle, SB_VERT, ref si);
                                si.nPos = si.nTrackPos;
                                SetScrollInfo(Handle, SB_VERT, ref si, 1);
                                SendMessageByVal(Handle, LB_SETTOPINDEX, si.nTrackPos, 0);
                                
                                // Returning skips base.WndProc, so the list box never sees the
                                // cut-off 16-bit position.
                                return;
                        }
                    }
                    break;
            }            
            base.WndProc(ref m);
        }
        #endregion

        #region ━━━━━ Hot tracking ━━━━━

        /// <summary>
        /// Stores the old hot row and repaints it, then stores and repaints the row now under the
        /// pointer, which may be -1 when the pointer is below the last row.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_HotTracking && Enabled && SelectionMode == SelectionMode.One)
            {
                int newIndex = IndexFromPoint(e.Location);            
                InvalidateItem(_LastHotIndex = _HotIndex);
                InvalidateItem(_HotIndex = newIndex);
            }
            base.OnMouseMove(e);
        }
        #endregion

        #region ━━━━━ Handle Creation & Selections ━━━━━

        /// <summary>
        /// A new window starts with no count and no selection, so the count is sent again and any
        /// saved selection is reapplied without raising SelectedIndexChanged, followed by the saved
        /// top row.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            SetVirtualCount();

            if (_PrevSelIndexes == null) return;

            SetSelectedIndexes(_PrevSelIndexes, true, true);
            TopIndex = _PrevTopIndex;
            _PrevTopIndex = -1;
            _PrevSelIndexes = null;
        }

        /// <summary>
        /// Saves top row and selection while the old window still exists to answer the messages, so
        /// a handle recreation, for instance after a style change, keeps them.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            _PrevTopIndex = TopIndex;
            _PrevSelIndexes = GetSelectedIndexes();

            ResetItems();

            base.OnHandleDestroyed(e);
        }

        #endregion



        #region ━━━━━ Window styles ━━━━━

        protected override CreateParams CreateParams
        {
            get
            {
                var createParams = base.CreateParams;

                // No sorting and no stored strings: the items are supplied on demand.
                createParams.Style = (createParams.Style & ~(LBS_SORT | LBS_HASSTRINGS));
                // The native list box accepts LBS_NODATA only together with LBS_OWNERDRAWFIXED and
                // without LBS_HASSTRINGS or LBS_SORT, and LB_SETCOUNT works only with it.
                createParams.Style = createParams.Style | LBS_NODATA | LBS_OWNERDRAWFIXED;

                return createParams;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Sets base.DrawMode directly because the DrawMode override ignores every assignment;
        /// double buffering reduces flicker when rows are redrawn.
        /// </summary>
        public VirtualListBox()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            base.DrawMode = DrawMode.OwnerDrawFixed;
            DoubleBuffered = true;

            Sorted = false;
        }
    }
}

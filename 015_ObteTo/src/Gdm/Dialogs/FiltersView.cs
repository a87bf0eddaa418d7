/*
 * Builds a filter strip over a DataTable. It shows one Column control for each table column, one
 * for each static NodeItem filter, and an optional saved-views column. Each column is filled with
 * its distinct values below a leading "*" entry that means "no filter". When a value is picked in
 * one column, CalibrateFilters narrows the lists of the other dynamic columns to the rows the
 * other selections still allow. Selections are exposed in three shapes: a dictionary,
 * PropertyItems with "AND = / OR = / OR LIKE" encoded values, or a space-joined text for Simple
 * mode. They are cached per context key (SelId or SelCode plus SelType), along with the saved view
 * and column widths. Initialize must supply dialogs, and a store if views are wanted, before
 * ShowFilters or InitializeFilters builds columns and then runs LoadViews, LoadFilters and an
 * optional SelectFilters. The ActionStatus flags and _FireSelEvent suppress re-entrant work and
 * events while the code changes selections itself.
 */
using DC = ObteTo.Gdm.Core.CoreExtensions;
using RC = ObteTo.Gdm.Resources.GlobalResources;
using SC = ObteTo.Gdm.Settings.SettingsManager;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia;
using Ixbetia.WinAGL;
using Ixbetia.WinACL;
using Ixbetia.WinAPI;
using XtremeCommandBars;

namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Lays out three areas over the same surface: rtlPanel holds the Column controls in Compact
    /// and Standard mode, pnlSimple holds the free-text box for Simple mode, and pnlStatus covers
    /// both while the control is busy. Subclasses supply tables, cache keys and background fetching
    /// through the protected members.
    /// </summary>
    public class FiltersView : UserControl
    {
        #region Cache Class

        /// <summary>
        /// Keeps a flat list of CacheItem entries, searched linearly. The key is the pair (Type,
        /// Id) or (Type, Code). The capacity of 50 only presizes the list and does not limit how
        /// many entries it holds.
        /// </summary>
        protected class CacheItems
        {
            private readonly List<CacheItem> _CacheList = new List<CacheItem>(50);

            /// <summary>
            /// Builds an id-keyed item whose Code is null; the string overload below builds a
            /// code-keyed item whose Id is 0.
            /// </summary>
            public void AddToCache(int id, KeyRefType type, DataTable table)
            {
                AddToCache(new CacheItem(id, type, table));
            } // AddToCache

            public void AddToCache(string code, KeyRefType type, DataTable table)
            {
                AddToCache(new CacheItem(code, type, table));
            } // AddToCache

            public void AddToCache(CacheItem item)
            {
                if (item is null) return;
                // Replaces any existing entry of the same Type with the same key: the Code when the
                // item has one, otherwise the Id. If nothing matches, Remove(null) is a no-op.
                _CacheList.Remove(_CacheList.FirstOrDefault(p => p.Type == item.Type && (item.Code == null ? p.Code == null && p.Id == item.Id : string.CompareOrdinal(p.Code, item.Code) == 0)));
                // The new or replacing entry is always appended, so an entry that was replaced
                // moves to the end of the list.
                _CacheList.Add(item);
            } // AddToCache

            /// <summary>
            /// Matches on Id alone and ignores Code. Items added by code carry Id 0, so a lookup
            /// with id 0 can return one of them.
            /// </summary>
            public CacheItem GetCache(int id, KeyRefType type)
            {
                return _CacheList.FirstOrDefault(item => item.Type == type && item.Id == id);
            } // GetCache

            public CacheItem GetCache(string code, KeyRefType type)
            {
                // string.CompareOrdinal treats two nulls as equal, so a null code matches any
                // id-keyed item of the type, because their Code is null. Example: GetCache(null,
                // T) returns the first id-keyed entry of type T.
                return _CacheList.FirstOrDefault(item => item.Type == type && string.CompareOrdinal(item.Code, code) == 0);
            } // GetCache

            public bool IsCached(int id, KeyRefType type)
            {
                return _CacheList.Any(item => item.Type == type && item.Id == id);
            } // IsCached

            public bool IsCached(string code, KeyRefType type)
            {
                return _CacheList.Any(item => item.Type == type && string.CompareOrdinal(item.Code, code) == 0);
            } // IsCached

            public bool HasFiltered(int id, KeyRefType type)
            {
                // True only when a matching entry exists and its SelItems holds at least one item;
                // an entry with only a cached table does not count.
                return _CacheList.Any(item => item.Type == type && item.Id == id && item.HasSelItems);
            } // HasFiltered

            public bool HasFiltered(string code, KeyRefType type)
            {
                return _CacheList.Any(item => item.Type == type && string.CompareOrdinal(item.Code, code) == 0 && item.HasSelItems);
            } // HasFiltered

            public void ResetCache()
            {
                _CacheList.Clear();
            } // ResetCache

            /// <summary>
            /// KeyRefType.None is treated as "every type" and falls through to Clear. Any other
            /// type removes all of its entries.
            /// </summary>
            public void ResetCache(KeyRefType type)
            {
                if (type != KeyRefType.None)
                {
                    for (int i = 0; i < _CacheList.Count; i++)
                    {
                        if (_CacheList[i].Type == type)
                        {
                            _CacheList.RemoveAt(i);
                            // Stepping back after RemoveAt makes the next pass look again at the
                            // element that just shifted into slot i; without it, adjacent matches
                            // would be skipped.
                            i--;
                        }
                    }
                    return;
                } // if

                _CacheList.Clear();
            } // ResetCache

            public void ResetCache(KeyInfo info)
            {
                // A non-zero Id takes precedence over Code. An info with Id 0 and a null Code
                // removes nothing.
                if (info.Id != 0) ResetCache(info.Id, info.RefType);
                else if (info.Code != null) ResetCache(info.Code, info.RefType);
            } // ResetCache

            public void ResetCache(int id, KeyRefType type)
            {
                // Removes only the first entry that matches and then stops; any later entry with
                // the same key stays in the list.
                for (int i = 0; i < _CacheList.Count; i++)
                {
                    if (_CacheList[i].Type == type && _CacheList[i].Id == id)
                    {
                        _CacheList.RemoveAt(i);
                        return;
                    }
                } // for
            } // ResetCache

            public void ResetCache(string code, KeyRefType type)
            {
                for (int i = 0; i < _CacheList.Count; i++)
                {
                    if (_CacheList[i].Type == type && string.CompareOrdinal(_CacheList[i].Code, code) == 0)
                    {
                        _CacheList.RemoveAt(i);
                        return;
                    }
                } // for
            } // ResetCache
        }

        /// <summary>
        /// Holds per-context state. The key fields and the table are fixed at construction.
        /// SelItems, SavedView and ColumnSizes are filled in later by RaiseSelectionChanged,
        /// SaveView and SaveLayout, and are read back when the context is shown again.
        /// </summary>
        protected class CacheItem
        {
            private readonly int _Id;
            private readonly string _Code;
            private readonly KeyRefType _Type;
            private readonly DataTable _Table;
            private PropertyItems _SelItems;
            private string _SavedView;
            private KeyValuePair<string, float>[] _ColumnSizes;
            private object _Tag;

            public bool HasTable
            {
                get { return _Table != null; }
            }

            public DataTable Table
            {
                get { return _Table; }
            }

            public bool HasSelItems
            {
                // An empty PropertyItems counts as "no selection", the same as null, so cache
                // restores are skipped for it.
                get { return _SelItems != null && _SelItems.Count > 0; }
            }

            public PropertyItems SelItems
            {
                get { return _SelItems; }
                set { _SelItems = value; }
            }

            public KeyRefType Type
            {
                get { return _Type; }
            }

            public int Id
            {
                get { return _Id; }
            }

            public string Code
            {
                get { return _Code; }
            }

            public string SavedView
            {
                get { return _SavedView; }
                set { _SavedView = value; }
            }

            internal KeyValuePair<string, float>[] ColumnSizes
            {
                get { return _ColumnSizes; }
                set { _ColumnSizes = value; }
            }

            public object Tag
            {
                get { return _Tag; }
                set { _Tag = value; }
            }

            public CacheItem(int id, KeyRefType type, DataTable table) :
                this(id, null, type, table)
            {
            }

            public CacheItem(string code, KeyRefType type, DataTable table) :
                this(0, code, type, table)
            {
            }

            /// <summary>
            /// Nothing is validated here. A null table simply makes HasTable false, and RunAsync
            /// then goes through the background fetch instead of reusing the cache.
            /// </summary>
            public CacheItem(int id, string code, KeyRefType type, DataTable table)
            {
                _Id = id;
                _Code = code;
                _Type = type;
                _Table = table;
            }
        }

        #endregion

        #region Column Class

        /// <summary>
        /// A composite filter control: a title label, an optional menu button, and a combo box plus
        /// a list box stacked under the header. Compact decides which of the two is visible. In
        /// virtual mode the item strings live in _Values and the virtual controls ask for them by
        /// index; otherwise the standard controls hold the items. Item 0 is the "*" entry that the
        /// host always adds first.
        /// </summary>
        protected class Column : Control
        {
            #region Standard comboBox class

            /// <summary>
            /// Combo box used in non-virtual columns. It forwards selection changes to the host
            /// only when the column is neither Locked nor updating (FireSelEvent false).
            /// </summary>
            private class StdComboBox : ComboBox
            {
                private readonly FiltersView _Host;
                private readonly Column _Column;

                protected override void OnSelectedIndexChanged(EventArgs e)
                {
                    base.OnSelectedIndexChanged(e);
                    if (!_Column.Locked && _Column.FireSelEvent) _Host.FilterColumn_SelectedIndexChanged(_Column, e);
                } // OnSelectedIndexChanged

                protected override void WndProc(ref Message m)
                {
                    if (m.Msg == WinConstants.WM_CTLCOLORLISTBOX) // 0x0134
                    {
                        // The drop-down list window is nudged sideways so it stays inside the
                        // working area of its screen. SWP_NOSIZE keeps its size, and only Left
                        // moves.
                        RECT rect = default(RECT);
                        WinDeclarations.GetWindowRect(m.LParam, ref rect);
                        Rectangle bounds = Screen.FromHandle(m.LParam).WorkingArea;
                        // Example: working area Left 0 and Width 1920, list Right 2000. The
                        // overshoot is 2000 - 0 - 1920 = 80, so Left moves 80 pixels to the left.
                        if (rect.Right - bounds.Left > bounds.Width) // off screen!
                        {
                            rect.Left -= (rect.Right - bounds.Left) - bounds.Width;
                            WinDeclarations.SetWindowPos(m.LParam, IntPtr.Zero, rect.Left, rect.Top, 0, 0, WinConstants.SWP_NOSIZE);
                        }
                        else if (rect.Left < bounds.Left) // off screen!
                        {
                            // Moves the list right so that its left edge lines up with the working
                            // area's left edge.
                            rect.Left += bounds.Left - rect.Left;
                            WinDeclarations.SetWindowPos(m.LParam, IntPtr.Zero, rect.Left, rect.Top, 0, 0, WinConstants.SWP_NOSIZE);
                        }
                    } // if

                    // The message is always passed on to the base, so normal colouring of the list
                    // still happens after any move.
                    base.WndProc(ref m);
                } // WndProc

                protected override void OnMouseHover(EventArgs e)
                {
                    _Host.ShowToolTip(_Column, this);
                    base.OnMouseHover(e);
                } // OnMouseHover

                protected override void OnMouseLeave(EventArgs e)
                {
                    _Host.HideToolTip();
                    base.OnMouseLeave(e);
                } // OnMouseLeave

                public StdComboBox(FiltersView host, Column column)
                {
                    _Host = host;
                    _Column = column;
                } // StdComboBox
            }

            #endregion

            #region Standard listBox class

            /// <summary>
            /// List box used in non-virtual columns. In multi-select modes it keeps "*" exclusive:
            /// "*" is never selected together with real values.
            /// </summary>
            private class StdListBox : ListBox
            {
                private readonly FiltersView _Host;
                private readonly Column _Column;

                protected override void OnSelectedIndexChanged(EventArgs e)
                {
                    base.OnSelectedIndexChanged(e);

                    if (!_Column.Locked && SelectionMode > SelectionMode.One)
                    {
                        // Locked stays true while the selection is corrected, so the nested
                        // SelectedIndexChanged calls that ClearSelected, SetSelected and Remove
                        // trigger neither re-run this logic nor reach the host.
                        _Column.Locked = true;

                        // Falls back to "*" alone in three cases: nothing is selected, only "*" is
                        // selected, or the caret (the item that has focus, from LB_GETCARETINDEX)
                        // is on "*". Example: with "A" and "B" selected, clicking "*" puts the
                        // caret at 0 and leaves just "*".
                        if (SelectedIndex == -1 || (SelectedIndices.Count == 1 && SelectedIndices[0] == 0) || WinDeclarations.SendMessageByVal(Handle, WinConstants.LB_GETCARETINDEX, 0, 0) == 0)
                        {
                            ClearSelected();

                            SetSelected(0, true);
                        }
                        else if (SelectedIndices.Count > 1)
                        {
                            // With the caret on a real value and several items selected, "*" is
                            // dropped. Example: "*" is selected and the user ctrl-clicks "A"; the
                            // caret is 1 and the count is 2, so only "A" remains.
                            SelectedIndices.Remove(0);
                        } // if

                        _Column.Locked = false;
                    } // if

                    // Reached once per user change, after the correction above, so the host sees
                    // only the final selection.
                    if (!_Column.Locked && _Column.FireSelEvent) _Host.FilterColumn_SelectedIndexChanged(_Column, e);
                } // OnSelectedIndexChanged

                protected override void OnMouseHover(EventArgs e)
                {
                    _Host.ShowToolTip(_Column, this);
                    base.OnMouseHover(e);
                } // OnMouseHover

                protected override void OnMouseLeave(EventArgs e)
                {
                    _Host.HideToolTip();
                    base.OnMouseLeave(e);
                } // OnMouseLeave

                public StdListBox(FiltersView host, Column column)
                {
                    _Host = host;
                    _Column = column;
                } // StdListBox
            }

            #endregion

            #region Extended comboBox class

            /// <summary>
            /// Virtual combo box. Its items are not stored in the control but handed out from the
            /// column's _Values on demand.
            /// </summary>
            private class ExtComboBox : VirtualComboBox
            {
                private readonly FiltersView _Host;
                private readonly Column _Column;

                protected override void OnSelectedIndexChanged(EventArgs e)
                {
                    base.OnSelectedIndexChanged(e);
                    if (!_Column.Locked && _Column.FireSelEvent) _Host.FilterColumn_SelectedIndexChanged(_Column, e);
                } // OnSelectedIndexChanged

                protected override void OnVirtualItemNeeded(VirtualItemEventArgs e)
                {
                    base.OnVirtualItemNeeded(e);
                    // Indexes outside _Values leave e.Item as the base set it; this covers a
                    // request that arrives after Clear has emptied the list.
                    if (e.Index < 0 || e.Index >= _Column.Values.Count) return;
                    e.Item = _Column.Values[e.Index];
                } // OnVirtualItemNeeded

                protected override void OnMouseHover(EventArgs e)
                {
                    _Host.ShowToolTip(_Column, this);
                    base.OnMouseHover(e);
                } // OnMouseHover

                protected override void OnMouseLeave(EventArgs e)
                {
                    _Host.HideToolTip();
                    base.OnMouseLeave(e);
                } // OnMouseLeave

                public ExtComboBox(FiltersView host, Column column)
                {
                    _Host = host;
                    _Column = column;
                } // ExtComboBox
            }

            #endregion

            #region Extended listBox class

            /// <summary>
            /// Virtual list box with the same "*" rule as StdListBox, using the virtual control's
            /// own selection API.
            /// </summary>
            private class ExtListBox : VirtualListBox
            {
                private readonly FiltersView _Host;
                private readonly Column _Column;

                protected override void OnSelectedIndexChanged(EventArgs e)
                {
                    base.OnSelectedIndexChanged(e);

                    if (!_Column.Locked && SelectionMode > SelectionMode.One)
                    {
                        _Column.Locked = true;

                        // Same three fallbacks as in StdListBox. SelectedIndexesCount == 1
                        // together with GetSelected(0) means "*" is the only item selected.
                        if (SelectedIndex == -1 || (SelectedIndexesCount == 1 && GetSelected(0)) || WinDeclarations.SendMessageByVal(Handle, WinConstants.LB_GETCARETINDEX, 0, 0) == 0)
                        {
                            ClearSelected();

                            SetSelected(0, true);
                        }
                        else if (SelectedIndices.Count > 1)
                        {
                            // Deselects "*" so that the real values stand alone.
                            SetSelected(0, false);
                        } // if

                        _Column.Locked = false;
                    } // if

                    if (!_Column.Locked && _Column.FireSelEvent) _Host.FilterColumn_SelectedIndexChanged(_Column, e);
                } // OnSelectedIndexChanged

                protected override void OnVirtualItemNeeded(VirtualItemEventArgs e)
                {
                    base.OnVirtualItemNeeded(e);
                    if (e.Index < 0 || e.Index >= _Column.Values.Count) return;
                    e.Item = _Column.Values[e.Index];
                } // OnVirtualItemNeeded

                protected override void OnMouseHover(EventArgs e)
                {
                    _Host.ShowToolTip(_Column, this);
                    base.OnMouseHover(e);
                } // OnMouseHover

                protected override void OnMouseLeave(EventArgs e)
                {
                    _Host.HideToolTip();
                    base.OnMouseLeave(e);
                } // OnMouseLeave

                public ExtListBox(FiltersView host, Column column)
                {
                    _Host = host;
                    _Column = column;
                } // ExtListBox
            }

            #endregion

            #region ToolButton class

            /// <summary>
            /// Header menu button. A click opens the host's shared header menu before the base
            /// click runs.
            /// </summary>
            private class ToolButtonEx : ToolButton
            {
                private readonly FiltersView _Host;
                private readonly Column _Column;

                protected override void OnClick(EventArgs e)
                {
                    _Host.ShowHeaderMenu();
                    base.OnClick(e);
                } // OnClick

                protected override void OnMouseHover(EventArgs e)
                {
                    _Host.ShowToolTip(_Column, this);
                    base.OnMouseHover(e);
                } // OnMouseHover

                protected override void OnMouseLeave(EventArgs e)
                {
                    _Host.HideToolTip();
                    base.OnMouseLeave(e);
                } // OnMouseLeave

                public ToolButtonEx(FiltersView host, Column column)
                {
                    _Host = host;
                    _Column = column;
                } // ToolButtonEx
            }

            #endregion

            #region Label class

            /// <summary>
            /// Title label. A right-click opens the same header menu as the button.
            /// </summary>
            private class LabelEx : Label
            {
                private readonly FiltersView _Host;
                private readonly Column _Column;

                protected override void OnMouseUp(MouseEventArgs e)
                {
                    if (e.Button == MouseButtons.Right) _Host.ShowHeaderMenu();
                    base.OnMouseUp(e);
                } // OnMouseUp

                protected override void OnMouseHover(EventArgs e)
                {
                    _Host.ShowToolTip(_Column, this);
                    base.OnMouseHover(e);
                } // OnMouseHover

                protected override void OnMouseLeave(EventArgs e)
                {
                    _Host.HideToolTip();
                    base.OnMouseLeave(e);
                } // OnMouseLeave

                public LabelEx(FiltersView host, Column column)
                {
                    _Host = host;
                    _Column = column;
                } // LabelEx
            }

            #endregion

            private readonly FiltersView _Host;
            /// <summary>
            /// Fixed at construction. It decides whether the Ext* virtual controls or the plain
            /// controls are created and which storage every member below reads.
            /// </summary>
            private readonly bool _VirtualMode;
            /// <summary>
            /// Backing store for the virtual controls, including the "*" entry, which goes through
            /// AddRange like any other value. The 10000 only presizes the list.
            /// </summary>
            private readonly List<string> _Values = new List<string>(10000);
            /// <summary>
            /// Count of values from the first AddRange that leaves Count above 1, normally the full
            /// unfiltered list without "*". It is never reset and feeds the "Total" figure in the
            /// tooltip.
            /// </summary>
            private int? _TotalSize;
            /// <summary>
            /// Turned off by BeginUpdate and SetViewMode and turned back on by EndUpdate. The inner
            /// list and combo classes check it before calling the host.
            /// </summary>
            private bool _FireSelEvent;
            /// <summary>
            /// Set only by the inner list boxes while they correct the "*" selection.
            /// </summary>
            private bool _Locked;
            private bool _Compact = true;

            private LabelEx _TitleLabel;
            private ToolButtonEx _MenuButton;
            private ListBox _StdListBox;
            private ComboBox _StdComboBox;
            private VirtualListBox _ExtListBox;
            private VirtualComboBox _ExtComboBox;

            protected internal List<string> Values
            {
                get { return _Values; }
            }

            protected internal int TotalSize
            {
                get { return _TotalSize.GetValueOrDefault(); }
            }

            public bool VirtualMode
            {
                get { return _VirtualMode; }
            }

            public IEnumerable<string> GetValues()
            {
                // In non-virtual mode the first item ("*") is skipped. In virtual mode _Values is
                // returned as it stands.
                return _VirtualMode ? _Values : !_Compact ? _StdListBox.Items.Cast<string>().ToArray().Skip(1) : _StdComboBox.Items.Cast<string>().ToArray().Skip(1);
            }

            public bool Compact
            {
                get { return _Compact; }
                set
                {
                    // Setting the same value does nothing. A real change rebuilds the visible
                    // control through SetViewMode, which drops the current selection.
                    if (_Compact == value) return;
                    _Compact = value;
                    SetViewMode();
                }
            }

            internal string HeaderText
            {
                get { return !string.IsNullOrEmpty(Text) ? Text : Name; }
            }

            public SelectionMode SelectionMode
            {
                // In virtual mode _StdListBox points to the same object as _ExtListBox (see
                // InitializeControls), so this setting reaches the virtual list too.
                get { return _StdListBox.SelectionMode; }
                set { _StdListBox.SelectionMode = value; }
            }

            protected internal bool Locked
            {
                get { return _Locked; }
                set { _Locked = value; }
            }

            protected internal bool FireSelEvent
            {
                get { return _FireSelEvent; }
                set { _FireSelEvent = value; }
            }

            public string GetSelectionHash()
            {
                // Compact columns hash the column name plus the shown text. Other columns hash the
                // name plus the selected values after "*", joined with no separator. Example:
                // "City" with "Oslo" and "Rome" selected hashes "CityOsloRome". The host compares
                // these hashes to skip repeated selection events.
                if (_Compact) return WinGlobals.ComputeHashToStr(ColumnName + SelectedText);

                string[] items = GetSelectedValues(0);
                if (items.Length == 0) return WinGlobals.ComputeHashToStr(ColumnName);
                if (items.Length == 1) return WinGlobals.ComputeHashToStr(ColumnName + items[0]);
                var sb = new StringBuilder(1024);
                for (int i = 0; i < items.Length; i++) sb.Append(items[i]);
                return WinGlobals.ComputeHashToStr(ColumnName + sb);
            }

            [Browsable(false)]
            public string ColumnName
            {
                get
                {
                    // Prefers the name in the Tag (PropertyItem for table columns, NodeItem for
                    // static filters) and falls back to the control's Name.
                    if (Tag is PropertyItem) return ((PropertyItem)Tag).Name;
                    return Tag is NodeItem ? ((NodeItem)Tag).Name : Name;
                }
            }

            public bool IsFiltered()
            {
                // Single-value views count as filtered when anything past "*" is chosen.
                // Multi-select lists count only when something is selected and "*" is not.
                if (_Compact || SelectionMode == SelectionMode.One) return SelectedIndex > 0;
                return !_VirtualMode ? _StdListBox.SelectedIndices.Count > 0 && !_StdListBox.GetSelected(0) : _ExtListBox.SelectedIndexesCount > 0 && !_ExtListBox.GetSelected(0);
            }

            public int GetSelectedCount()
            {
                if (_Compact || SelectionMode == SelectionMode.One) return SelectedIndex <= 0 ? 0 : 1;
                return GetSelectedIndexes().Count(i => i > 0); // skip "*"
            }

            public int[] GetSelectedIndexes()
            {
                // Always reads the list box, never the combo box, so the result reflects the
                // user's choice only when Compact is false. Callers check Compact before using it.
                return !_VirtualMode ? _StdListBox.SelectedIndices.Cast<int>().ToArray() : _ExtListBox.GetSelectedIndexes();
            }

            public string[] GetSelectedValues(int skipIndex = -1)
            {
                // Keeps only indexes greater than skipIndex. The default -1 keeps everything, and
                // 0 drops "*". Each index is turned into text through this[].
                return GetSelectedIndexes().Where(i => i > skipIndex).Select(i => this[i]).ToArray();
            }

            [Browsable(false)]
            public int SelectedIndex
            {
                get
                {
                    // Reads whichever control of the pair is the active one for the current
                    // Compact setting.
                    if (!_VirtualMode) return !_Compact ? _StdListBox.SelectedIndex : _StdComboBox.SelectedIndex;
                    return !_Compact ? _ExtListBox.SelectedIndex : _ExtComboBox.SelectedIndex;
                }
                set
                {
                    // Any exception from the controls, such as an index out of range, is
                    // swallowed, and the selection then stays as it was.
                    try
                    {
                        if (_VirtualMode)
                        {
                            if (_Compact) _ExtComboBox.SelectedIndex = value;
                            else _ExtListBox.SelectedIndex = value;
                        }
                        else
                        {
                            if (_Compact) _StdComboBox.SelectedIndex = value;
                            else _StdListBox.SelectedIndex = value;
                        } // if
                    }
                    catch
                    {
                    } // catch
                }
            }

            [Browsable(false)]
            public string SelectedText
            {
                get
                {
                    if (!_VirtualMode) return !_Compact ? _StdListBox.SelectedItem?.ToString() : _StdComboBox.SelectedItem?.ToString();
                    return !_Compact ? _ExtListBox.SelectedItem?.ToString() : _ExtComboBox.SelectedItem?.ToString();
                }
                set
                {
                    try
                    {
                        if (_VirtualMode)
                        {
                            if (_Compact)
                            {
                                // A text that is not found selects index 0 ("*") rather than
                                // leaving the selection empty. Example: setting "Paris" when the
                                // list has no "Paris" shows "*".
                                int index = _ExtComboBox.FindStringExact(value);
                                if (index < 0) index = 0;
                                _ExtComboBox.SelectedIndex = index;
                            }
                            else
                            {
                                int index = _ExtListBox.FindStringExact(value);
                                if (index < 0) index = 0;
                                _ExtListBox.SelectedIndex = index;
                            } // if
                        }
                        else
                        {
                            if (_Compact)
                            {
                                int index = _StdComboBox.FindStringExact(value);
                                if (index < 0) index = 0;
                                _StdComboBox.SelectedIndex = index;
                            }
                            else
                            {
                                int index = _StdListBox.FindStringExact(value);
                                if (index < 0) index = 0;
                                _StdListBox.SelectedIndex = index;
                            } // if
                        } // if
                    }
                    catch
                    {
                    } // catch
                }
            }

            [Browsable(false)]
            public string this[int index]
            {
                get
                {
                    // Virtual mode reads _Values directly. Otherwise it reads the item of the
                    // visible control and casts it to string.
                    return !_VirtualMode ? (string)(_Compact ? _StdComboBox.Items[index] : _StdListBox.Items[index]) : _Values[index];
                }
            }

            [Browsable(false)]
            public bool HasItems
            {
                get
                {
                    if (!_VirtualMode) return !_Compact ? _StdListBox.Items.Count > 0 : _StdComboBox.Items.Count > 0;
                    return _Values.Count > 0;
                }
            }

            public void AutoSizeDropDownList()
            {
                // Only the combo box has a drop-down to size. In virtual mode the drop-down width
                // is computed from _Values and then reset.
                if (!_Compact) return;
                if (_VirtualMode)
                {
                    _ExtComboBox.AutoSizeDropDownList(_Values);
                    _ExtComboBox.ResetDropDown();
                    return;
                } // if

                _StdComboBox.AutoSizeDropDownList();
            }

            public int Add(string value)
            {
                // In virtual mode the value is appended through AddRange and 0 is returned
                // whatever its real position. Only non-virtual columns, such as the saved-views
                // column, return the true index.
                if (!_VirtualMode) return !_Compact ? _StdListBox.Items.Add(value) : _StdComboBox.Items.Add(value);
                AddRange(new [] { value });
                return 0;
            }

            public void AddRange(string[] values)
            {
                if (_VirtualMode)
                {
                    _Values.AddRange(values);
                    // Only the visible virtual control gets the new ItemsCount; SetViewMode sets
                    // the other one when the mode changes.
                    if (_Compact) _ExtComboBox.ItemsCount = _Values.Count;
                    else _ExtListBox.ItemsCount = _Values.Count;
                }
                else
                {
                    if (_Compact)
                    {
                        // Large batches presize the list first. The literal arguments are handed
                        // to SetCapacity unchanged.
                        if (values.Length > 200) _StdComboBox.SetCapacity(values.Length, -100);
                        _StdComboBox.Items.AddRange(values);
                    }
                    else
                    {
                        if (values.Length > 200) _StdListBox.SetCapacity(values.Length, -100);
                        _StdListBox.Items.AddRange(values);
                    } // if
                } // if

                // Example: the host adds "*" (Count 1, so nothing is set) and then 40 values
                // (Count 41), so TotalSize becomes 40. Later calibrated refills leave it at 40.
                if (!_TotalSize.HasValue && Count > 1) _TotalSize = values.Length;
            }

            public void BeginUpdate()
            {
                // Turns column events off before the batch starts. EndUpdate turns them back on
                // whether or not they were on before, so calls must be paired.
                _FireSelEvent = false;
                // In virtual mode _StdComboBox and _StdListBox are the same objects as the Ext*
                // fields, so this also batches the virtual controls.
                if (_Compact) _StdComboBox.BeginUpdate();
                else _StdListBox.BeginUpdate();
            }

            public void EndUpdate()
            {
                if (_Compact) _StdComboBox.EndUpdate();
                else _StdListBox.EndUpdate();
                _FireSelEvent = true;
            }

            public void SelectItem(string value)
            {
                if (_VirtualMode)
                {
                    if (_Compact)
                    {
                        // A value that is not found sets SelectedIndex to -1, which the next line
                        // turns into "*" when the list is not empty. An empty value goes straight
                        // to "*".
                        if (!string.IsNullOrEmpty(value)) _ExtComboBox.SelectedIndex = _ExtComboBox.FindStringExact(value);
                        if ((string.IsNullOrEmpty(value) || _ExtComboBox.SelectedIndex == -1) && _Values.Count > 0) _ExtComboBox.SelectedIndex = 0;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(value)) _ExtListBox.SelectedIndex = _ExtListBox.FindStringExact(value);
                        if ((string.IsNullOrEmpty(value) || _ExtListBox.SelectedIndex == -1) && _Values.Count > 0) _ExtListBox.SelectedIndex = 0;
                    } // if
                }
                else if (_Compact)
                {
                    if (!string.IsNullOrEmpty(value)) _StdComboBox.SelectedIndex = _StdComboBox.FindStringExact(value);
                    if ((string.IsNullOrEmpty(value) || _StdComboBox.SelectedIndex == -1) && _StdComboBox.Items.Count > 0) _StdComboBox.SelectedIndex = 0;
                }
                else
                {
                    if (!string.IsNullOrEmpty(value)) _StdListBox.SelectedIndex = _StdListBox.FindStringExact(value);
                    if (string.IsNullOrEmpty(value) || _StdListBox.SelectedIndex == -1)
                    {
                        if (_StdListBox.Items.Count > 0) _StdListBox.SelectedIndex = 0;
                    }
                } // if
            }

            public void SelectItems(string[] values)
            {
                // Compact columns keep a single selection, so they ignore this call; null is
                // ignored as well.
                if (values == null || _Compact) return;

                if (_VirtualMode)
                {
                    // Values are selected in the virtual list without clearing earlier selections.
                    // If the list ends up with no selection, "*" is chosen.
                    _ExtListBox.SetSelectedValues(values, true);
                    if (_ExtListBox.SelectedIndex == -1 && _Values.Count > 0 ) _ExtListBox.SelectedIndex = 0;
                }
                else
                {
                    // Values that are not found are skipped, and existing selections are kept.
                    // Callers refill the column first, so the list starts with no selection.
                    foreach (string value in values)
                    {
                        int index = _StdListBox.FindStringExact(value);
                        if (index > -1) _StdListBox.SelectedIndices.Add(index);
                    } // foreach

                    if (_StdListBox.SelectedIndex == -1 && _StdListBox.Items.Count > 0) _StdListBox.SelectedIndex = 0;
                } // if
            }

            public string[] GetSelItems()
            {
                // Always reads the list box, so like GetSelectedIndexes it reflects the user's
                // choice only when Compact is false.
                return !_VirtualMode ? _StdListBox.GetSelItems<string>().ToArray() : _ExtListBox.GetSelectedValues();
            }

            public int Count
            {
                get
                {
                    // The count includes the "*" entry and any "Loading..." placeholder.
                    if (!_VirtualMode) return !_Compact ? _StdListBox.Items.Count : _StdComboBox.Items.Count;
                    return _Values.Count;
                }
            }

            public void RemoveAt(int index)
            {
                // Virtual columns ignore removal; only non-virtual columns, such as saved views,
                // support it.
                if (_VirtualMode) return;
                if (_Compact) _StdComboBox.Items.RemoveAt(index);
                else _StdListBox.Items.RemoveAt(index);
            }

            public void Clear()
            {
                // Both controls of the pair are emptied in either mode. _TotalSize is kept, so the
                // total shown in the tooltip survives a refill.
                if (_VirtualMode)
                {
                    _ExtComboBox.Clear();
                    _ExtListBox.Clear();
                    _Values.Clear();
                    return;
                } // if

                _StdComboBox.Items.Clear();
                _StdListBox.Items.Clear();
            }

            /// <summary>
            /// Moves the items into whichever control is now visible. _Compact has already been
            /// changed by the caller, so the AddRange calls below write into the newly active
            /// control. Selections are not carried over; the host captures them before the switch
            /// and reapplies them afterwards.
            /// </summary>
            private void SetViewMode()
            {
                _FireSelEvent = false;
                using (new WaitCursor())
                {
                    if (_VirtualMode)
                    {
                        if (_Compact)
                        {
                            _ExtComboBox.BeginUpdate();
                            _ExtComboBox.Items.Clear();
                            // Virtual data lives in _Values, so the newly visible control only
                            // needs its count reset. The hidden control is cleared so that it
                            // stops asking for items.
                            _ExtComboBox.ItemsCount = _Values.Count;
                            _ExtComboBox.AutoSizeDropDownList(_Values);
                            _ExtComboBox.EndUpdate();
                            _ExtComboBox.ResetDropDown();

                            _ExtComboBox.Visible = true;
                            _ExtListBox.Visible = false;
                            _ExtListBox.Clear();
                        }
                        else
                        {
                            _ExtListBox.BeginUpdate();
                            _ExtListBox.Clear();
                            _ExtListBox.ItemsCount = _Values.Count;
                            _ExtListBox.EndUpdate();

                            _ExtListBox.Visible = true;
                            _ExtComboBox.Visible = false;
                            _ExtComboBox.Clear();
                        } // if
                    }
                    else
                    {
                        if (_Compact)
                        {
                            _StdComboBox.BeginUpdate();
                            _StdComboBox.Items.Clear();
                            // Copies the list box items, "*" included, into the combo box, and
                            // only then clears the list box. Clearing first would lose the values.
                            AddRange(_StdListBox.Items.Cast<string>().ToArray());
                            _StdComboBox.AutoSizeDropDownList();
                            _StdComboBox.EndUpdate();

                            _StdComboBox.Visible = true;
                            _StdListBox.Visible = false;
                            _StdListBox.Items.Clear();
                        }
                        else
                        {
                            _StdListBox.BeginUpdate();
                            _StdListBox.Items.Clear();
                            AddRange(_StdComboBox.Items.Cast<string>().ToArray());
                            _StdListBox.EndUpdate();

                            _StdListBox.Visible = true;
                            _StdComboBox.Visible = false;
                            _StdComboBox.Items.Clear();
                        } // if
                    } // if
                } // using

                // Re-runs layout for the new control. DoEvents lets the switch paint before column
                // events are allowed again.
                OnResize(EventArgs.Empty);
                Application.DoEvents();
                _FireSelEvent = true;
            }

            protected override void OnCreateControl()
            {
                base.OnCreateControl();
                // Aligns the visible control with Compact once the handle exists. In non-virtual
                // mode both controls are still empty at this point.
                SetViewMode();
            }

            protected override void OnTextChanged(EventArgs e)
            {
                // Keeps the header label in step with Text. The label stays null until
                // InitializeControls has created it.
                if (_TitleLabel != null) _TitleLabel.Text = HeaderText;
                base.OnTextChanged(e);
            }

            protected internal void UpdateTheme()
            {
                // Copies the host's header and menu colours onto this column's label and button;
                // the host calls this from its own UpdateTheme.
                if (_TitleLabel != null)
                {
                    _TitleLabel.BackColor = _Host.HeaderBackColor;
                    _TitleLabel.ForeColor = _Host.HeaderForeColor;
                } // if

                if (_MenuButton == null) return;
                _MenuButton.BackColor = _Host.HeaderBackColor;
                _MenuButton.ForeColor = _Host.MenuButtonForeColor;
                _MenuButton.CheckedForeColor = _MenuButton.HoverForeColor = _Host.MenuButtonHoverColor;
            }

            /// <summary>
            /// Lays out the header label HEADER_HEIGHT (19) pixels high at the top, with the combo
            /// box (21 high) and the list box below it. The list box fills the remaining height. In
            /// virtual mode each virtual control is also stored in the matching Std* field, so code
            /// that uses the Std* fields works in both modes.
            /// </summary>
            private void InitializeControls(bool virtualMode, bool showMenu)
            {
                SuspendLayout();
                Name = "Column";
                Size = new Size(150, 82);

                Controls.Add(_TitleLabel = new LabelEx(_Host, this)
                {
                    Name = "TitleLabel",
                    Text = HeaderText,
                    AutoSize = false,
                    AutoEllipsis = true,
                    Location = new Point(0, 0),
                    Size = new Size(Width, FiltersView.HEADER_HEIGHT),
                    Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                    BackColor = _Host.HeaderBackColor,
                    ForeColor = _Host.HeaderForeColor,
                    Padding = new Padding(0, 2, 0, 2),
                    Margin = Padding.Empty,
                    TextAlign = ContentAlignment.TopLeft,
                    TabIndex = 0,
                });

                if (showMenu)
                {
                    Controls.Add(_MenuButton = new ToolButtonEx(_Host, this)
                    {
                        Name = "MenuButton",
                        Font = new Font(GlobalFonts.WebdingsFont.FontFamily, 12f),
                        Location = new Point(Width - 18, 2),
                        Size = new Size(FiltersView.MENUBTN_SIZE, FiltersView.MENUBTN_SIZE),
                        Anchor = AnchorStyles.Top | AnchorStyles.Right,
                        Margin = Padding.Empty,
                        Padding = new Padding(1, 0, 0, 1),
                        BackColor = _Host.HeaderBackColor,
                        ForeColor = _Host.MenuButtonForeColor,
                        HoverForeColor = _Host.MenuButtonHoverColor,
                        CheckedForeColor = _Host.MenuButtonHoverColor,
                        TabIndex = 1,
                        Text = "6", // StandardDropdownGlyph
                    });

                    _MenuButton.BringToFront();
                    // Right padding equal to the button width stops the ellipsised title text
                    // before it reaches the button.
                    _TitleLabel.Padding = new Padding(0, 2, FiltersView.MENUBTN_SIZE, 2);
                } // if

                // Both controls are created in either mode. Compact only decides which one is
                // shown, through SetViewMode.
                if (virtualMode)
                {
                    Controls.Add(_StdComboBox = _ExtComboBox = new ExtComboBox(_Host, this)
                    {
                        Name = "ComboBox",
                        TabIndex = 2,
                        Location = new Point(0, FiltersView.HEADER_HEIGHT),
                        Size = new Size(Width, 21),
                        Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                        MaxDropDownItems = 30,
                        DropDownHeight = 10,
                        DropDownWidth = 10,
                    });

                    Controls.Add(_StdListBox = _ExtListBox = new ExtListBox(_Host, this)
                    {
                        Name = "ListBox",
                        Location = new Point(0, FiltersView.HEADER_HEIGHT),
                        Size = new Size(Width, Height - FiltersView.HEADER_HEIGHT),
                        Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                        TabIndex = 3,
                        SelectionMode = SelectionMode.MultiExtended,
                        IntegralHeight = false,
                    });
                }
                else
                {
                    Controls.Add(_StdComboBox = new StdComboBox(_Host, this)
                    {
                        Name = "ComboBox",
                        TabIndex = 2,
                        Location = new Point(0, FiltersView.HEADER_HEIGHT),
                        Size = new Size(Width, 21),
                        Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                        MaxDropDownItems = 30,
                        DropDownStyle = ComboBoxStyle.DropDownList,
                    });

                    Controls.Add(_StdListBox = new StdListBox(_Host, this)
                    {
                        Name = "ListBox",
                        TabIndex = 3,
                        Location = new Point(0, FiltersView.HEADER_HEIGHT),
                        Size = new Size(Width, Height - FiltersView.HEADER_HEIGHT),
                        Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                        SelectionMode = SelectionMode.MultiExtended,
                        IntegralHeight = false,
                    });
                } // if

                ResumeLayout(false);
            }

            protected override void Dispose(bool disposing)
            {
                // Only the references are dropped. The child controls are in Controls, so
                // base.Dispose disposes them.
                if (disposing)
                {
                    _ExtComboBox = null;
                    _ExtListBox = null;
                    _StdComboBox = null;
                    _StdListBox = null;
                    _TitleLabel = null;
                    _MenuButton = null;
                } // if

                base.Dispose(disposing);
            }

            public Column(FiltersView host, bool virtualMode, bool showMenu)
            {
                // The column is not selectable and takes no tab stop, so focus goes straight to
                // its inner combo or list box.
                SetStyle(ControlStyles.ContainerControl | ControlStyles.Selectable, false);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);

                base.BackColor = Color.Transparent;
                TabStop = false;

                _Host = host;
                // _VirtualMode is assigned inside the argument so that it is already set when
                // InitializeControls and the later property setters read it.
                InitializeControls(_VirtualMode = virtualMode, showMenu);
                SC.ApplyTheme(this);
            }
        }

        #endregion

        #region Constants...

        /// <summary>
        /// A bit set held in Status. IsBusy is true while any bit is set. Each long operation sets
        /// its own bit on entry, returns early if that bit is already set (to block re-entry), and
        /// clears it on exit.
        /// </summary>
        [Flags]
        protected enum ActionStatus
        {
            None = 0,
            Initializing = 1,
            Loading = 2,
            Calibrating = 4,
            Selecting = 8,
            Fetching = 16,
            Updating = 32,
        }

        /// <summary>
        /// Always item 0 of every column. Selecting it means "no filter on this column", and the
        /// selection logic treats index 0 as that entry.
        /// </summary>
        private const string UNSPECIFIED_TEXT = "*";
        /// <summary>
        /// Placeholder entry that RunAsync shows at index 0 while the table is fetched in the
        /// background.
        /// </summary>
        private const string LOADING_TEXT = "Loading...";
        private const string INITIALIZING_TEXT = "Please wait, initializing filters...";
        /// <summary>
        /// Height of each column's title row. The combo and list boxes start at this offset.
        /// </summary>
        private const int HEADER_HEIGHT = 19;
        private const int MENUBTN_SIZE = 16;

        #endregion

        #region Event Declarations...

        /// <summary>
        /// Handlers for the public events below. Each list is created on the first subscription and
        /// invoked in order by the matching Raise method.
        /// </summary>
        private List<EventHandler> e_SelectionChanged;
        private List<EventHandler> e_TogglePane;
        private List<EventHandler> e_ViewChanging;
        private List<EventHandler> e_ViewChanged;
        private List<EventHandler> e_RefreshFilters;
        private List<EventHandler> e_LoadComplete;
        private List<EventHandler> e_StatusChanged;

        #endregion

        #region Designer generated code...

        private IContainer components;
        internal ThemedPanel pnlStatus;
        internal Label lblStatus;
        internal PictureBox pbIcon;
        internal TextBox txtSimple;
        private ResizableTableLayoutPanel rtlPanel;
        private Label lblSimpleFilter;
        private ToolButton tbSimpleFilterMenu;
        private TableLayoutPanel pnlSimple;
        private ThemedPanel pnlSimpleFilter;
        internal ToolButton pbGo;

        #endregion

        #region Fields...

        #region Reference Vars....

        /// <summary>
        /// Supplies the popup command bar and the save dialog. While it is null, ShowHeaderMenu
        /// does nothing.
        /// </summary>
        private CommonDialogs _Dialogs;
        /// <summary>
        /// Store for saved views. A null store or one without access turns saving off through
        /// CanSaveView.
        /// </summary>
        private StoreBase _Store;

        #endregion

        #region State Vars....

        private FiltersViewMode _ViewMode = FiltersViewMode.Standard;
        private ActionStatus _Status;
        /// <summary>
        /// One column per DataTable column, rebuilt by BuildColumns. CalibrateFilters narrows only
        /// these columns.
        /// </summary>
        private readonly List<Column> _FilterColumns;
        /// <summary>
        /// One column per static NodeItem. They are filled from child names or range presets and
        /// are never calibrated.
        /// </summary>
        private readonly List<Column> _StaticColumns;
        private NodeItems _StaticFilters;
        /// <summary>
        /// The column whose selection changed last. Calibration skips it so that the list the user
        /// is working in is not rebuilt under them.
        /// </summary>
        private Column _FocusedColumn;
        /// <summary>
        /// Together with _SelCode and _SelType this forms the cache key of the current context. -1
        /// with a null code and None means no context.
        /// </summary>
        private int _SelId = -1;
        private DataTable _Table;
        /// <summary>
        /// Filtered copy of matching rows, built during calibration when TrackFilteredView is set;
        /// FilteredView falls back to _Table when it is null.
        /// </summary>
        private DataTable _View;
        private bool _DisableView;
        /// <summary>
        /// Host-level gate. Selection handlers return early while it is false, so selections made
        /// by the code itself do not trigger calibration or events.
        /// </summary>
        private bool _FireSelEvent;
        private bool _IsFiltered;
        /// <summary>
        /// Set by Abort. The loops that fill and calibrate columns check it and stop early. User
        /// actions set it back to false.
        /// </summary>
        private bool _Aborted;
        private readonly CacheItems _CacheItems = new CacheItems();
        private string _SelCode;
        private KeyRefType _SelType;
        /// <summary>
        /// Last widths saved. RestoreLayout uses them when the cache entry for the current context
        /// has none.
        /// </summary>
        private KeyValuePair<string, float>[] _ColumnSizes;
        /// <summary>
        /// Token handed to the per-column tasks. CancelAsync cancels it while calibrating, and it
        /// is nulled after each load or calibration.
        /// </summary>
        private CancellationTokenSource _CancellationSource;
        /// <summary>
        /// Created fresh by each RunAsync and torn down by CancelAsync.
        /// </summary>
        private BackgroundWorker AsyncThread;
        private ContextToolTip _ToolTip;

        #endregion

        #region Properties Vars...

        private Color _HeaderBackColor = SystemColors.ActiveCaption;
        private Color _HeaderForeColor = SystemColors.ActiveCaptionText;
        private Color _MenuButtonForeColor = SystemColors.ControlDarkDark;
        private Color _MenuButtonHoverColor = SystemColors.ControlText;

        #endregion

        #region Other Vars...

        /// <summary>
        /// True while the Ctrl key is held in a child control. Selection events are held back until
        /// it is released, so a run of ctrl-clicks raises one SelectionChanged.
        /// </summary>
        private bool _CtlKey;
        /// <summary>
        /// Marks a selection change that has not yet been reported through SelectionChanged.
        /// </summary>
        private bool _Changed;
        /// <summary>
        /// Saved views for the current table. Each view is a property named after the view, with
        /// its PropertyItems serialized under the same name.
        /// </summary>
        private StoreData _SavedView;
        /// <summary>
        /// Created once in InitializeControls, always non-virtual and single-select. ClearColumns
        /// removes it from the panel and empties it but keeps the instance.
        /// </summary>
        private Column _SavedViewColumn;
        private bool _AllowViews;
        private bool _AllowRefresh;
        private bool _HideEmptyColumns;
        private bool _Initialized;
        private bool _MultiSelect = true;
        private bool _TrackFilteredView;
        private bool _UseAsyncTasks = true;
        private bool _UseVirtualLists = true;
        /// <summary>
        /// Hash of the last selection that was acted on. A handler that computes the same hash
        /// returns early. Rebuilds and resets null it so the next change always goes through.
        /// </summary>
        private string _PrevSelHash;

        #endregion

        #endregion

        #region Constructors/Destructors...

        public FiltersView()
        {
            SetStyle(ControlStyles.ContainerControl | ControlStyles.Selectable, false);
            TabStop = false;

            // The designer controls must exist before InitializeControls resizes them and creates
            // the saved-views column.
            InitializeComponent();
            InitializeControls();

            _Table = new DataTable();

            // The column lists are assigned after InitializeControls; UpdateTheme reaches them
            // through ?. so that it tolerates running before this point.
            _FilterColumns = new List<Column>(50);
            _StaticColumns = new List<Column>(10);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Only the designer container is disposed here; the child controls go through
                // base.Dispose.
                if (disposing && (components != null)) components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            } // try
        }

        /// <summary>
        /// Designer layout. InitializeControls later stretches pnlStatus and rtlPanel to fill the
        /// control and anchors pnlSimple across the top, so these bounds are only starting values.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlStatus = new ObteTo.Gdm.Controls.ThemedPanel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.txtSimple = new System.Windows.Forms.TextBox();
            this.tbSimpleFilterMenu = new Ixbetia.WinACL.ToolButton();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.lblSimpleFilter = new System.Windows.Forms.Label();
            this.rtlPanel = new Ixbetia.WinACL.ResizableTableLayoutPanel();
            this.pnlSimple = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSimpleFilter = new ObteTo.Gdm.Controls.ThemedPanel();
            this.pbGo = new Ixbetia.WinACL.ToolButton();
            this.pnlStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.pnlSimple.SuspendLayout();
            this.pnlSimpleFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlStatus
            // 
            this.pnlStatus.BackColor = System.Drawing.Color.Transparent;
            this.pnlStatus.Controls.Add(this.lblStatus);
            this.pnlStatus.Location = new System.Drawing.Point(1, 1);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Padding = new System.Windows.Forms.Padding(1);
            this.pnlStatus.Size = new System.Drawing.Size(407, 20);
            this.pnlStatus.TabIndex = 0;
            // 
            // lblStatus
            // 
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblStatus.Location = new System.Drawing.Point(1, 1);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(405, 18);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Loading...";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtSimple
            // 
            this.txtSimple.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSimple.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtSimple.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtSimple.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSimple.Location = new System.Drawing.Point(22, 3);
            this.txtSimple.Name = "txtSimple";
            this.txtSimple.Size = new System.Drawing.Size(362, 13);
            this.txtSimple.TabIndex = 0;
            this.txtSimple.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSimple_KeyUp);
            // 
            // tbSimpleFilterMenu
            // 
            this.tbSimpleFilterMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSimpleFilterMenu.BackColor = System.Drawing.Color.Transparent;
            this.tbSimpleFilterMenu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.tbSimpleFilterMenu.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(221)))), ((int)(((byte)(252)))));
            this.tbSimpleFilterMenu.CheckedForeColor = System.Drawing.SystemColors.WindowText;
            this.tbSimpleFilterMenu.CheckedImage = null;
            this.tbSimpleFilterMenu.DisabledImage = null;
            this.tbSimpleFilterMenu.HotImage = null;
            this.tbSimpleFilterMenu.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.tbSimpleFilterMenu.HoverForeColor = System.Drawing.SystemColors.WindowText;
            this.tbSimpleFilterMenu.Image = null;
            this.tbSimpleFilterMenu.InactiveForeColor = System.Drawing.SystemColors.GrayText;
            this.tbSimpleFilterMenu.Location = new System.Drawing.Point(350, 2);
            this.tbSimpleFilterMenu.Name = "tbSimpleFilterMenu";
            this.tbSimpleFilterMenu.PressedImage = null;
            this.tbSimpleFilterMenu.Size = new System.Drawing.Size(16, 16);
            this.tbSimpleFilterMenu.ToolTipText = null;
            this.tbSimpleFilterMenu.Click += new System.EventHandler(this.tbSimpleFilterMenu_Click);
            // 
            // pbIcon
            // 
            this.pbIcon.Location = new System.Drawing.Point(2, 3);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(16, 16);
            this.pbIcon.TabIndex = 5;
            this.pbIcon.TabStop = false;
            // 
            // lblSimpleFilter
            // 
            this.lblSimpleFilter.BackColor = System.Drawing.Color.Transparent;
            this.lblSimpleFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSimpleFilter.Location = new System.Drawing.Point(0, 0);
            this.lblSimpleFilter.Margin = new System.Windows.Forms.Padding(0);
            this.lblSimpleFilter.Name = "lblSimpleFilter";
            this.lblSimpleFilter.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.lblSimpleFilter.Size = new System.Drawing.Size(407, 19);
            this.lblSimpleFilter.TabIndex = 1;
            this.lblSimpleFilter.Text = "Filter by";
            this.lblSimpleFilter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblSimpleFilter_MouseUp);
            this.lblSimpleFilter.MouseLeave += new System.EventHandler(this.lblSimpleFilter_MouseLeave);
            this.lblSimpleFilter.MouseHover += new System.EventHandler(this.lblSimpleFilter_MouseHover);
            // 
            // rtlPanel
            // 
            this.rtlPanel.ColumnCount = 1;
            this.rtlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.rtlPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.rtlPanel.Location = new System.Drawing.Point(1, 22);
            this.rtlPanel.Margin = new System.Windows.Forms.Padding(0);
            this.rtlPanel.MinimumCtlSize = new System.Drawing.Size(24, 24);
            this.rtlPanel.Name = "rtlPanel";
            this.rtlPanel.RowCount = 1;
            this.rtlPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.rtlPanel.Size = new System.Drawing.Size(407, 27);
            this.rtlPanel.SplitSize = new System.Drawing.Size(2, 2);
            this.rtlPanel.TabIndex = 1;
            this.rtlPanel.MouseLeave += new System.EventHandler(this.rtlPanel_MouseLeave);
            this.rtlPanel.MouseHover += new System.EventHandler(this.rtlPanel_MouseHover);
            this.rtlPanel.UserResize += new System.EventHandler(this.rtlPanel_UserResize);
            // 
            // pnlSimple
            // 
            this.pnlSimple.BackColor = System.Drawing.SystemColors.Control;
            this.pnlSimple.ColumnCount = 1;
            this.pnlSimple.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlSimple.Controls.Add(this.pnlSimpleFilter, 0, 1);
            this.pnlSimple.Controls.Add(this.lblSimpleFilter, 0, 0);
            this.pnlSimple.Location = new System.Drawing.Point(0, 52);
            this.pnlSimple.Name = "pnlSimple";
            this.pnlSimple.RowCount = 2;
            this.pnlSimple.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.pnlSimple.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.pnlSimple.Size = new System.Drawing.Size(407, 40);
            this.pnlSimple.TabIndex = 6;
            this.pnlSimple.Visible = false;
            // 
            // pnlSimpleFilter
            // 
            this.pnlSimpleFilter.BackColor = System.Drawing.SystemColors.Window;
            this.pnlSimpleFilter.Controls.Add(this.pbGo);
            this.pnlSimpleFilter.Controls.Add(this.tbSimpleFilterMenu);
            this.pnlSimpleFilter.Controls.Add(this.pbIcon);
            this.pnlSimpleFilter.Controls.Add(this.txtSimple);
            this.pnlSimpleFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSimpleFilter.Location = new System.Drawing.Point(0, 19);
            this.pnlSimpleFilter.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSimpleFilter.Name = "pnlSimpleFilter";
            this.pnlSimpleFilter.Padding = new System.Windows.Forms.Padding(1);
            this.pnlSimpleFilter.Size = new System.Drawing.Size(407, 21);
            this.pnlSimpleFilter.TabIndex = 0;
            // 
            // pbGo
            // 
            this.pbGo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbGo.BackColor = System.Drawing.Color.Transparent;
            this.pbGo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.pbGo.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(221)))), ((int)(((byte)(252)))));
            this.pbGo.CheckedForeColor = System.Drawing.SystemColors.WindowText;
            this.pbGo.CheckedImage = null;
            this.pbGo.DisabledImage = null;
            this.pbGo.FlatStyle = true;
            this.pbGo.HotImage = null;
            this.pbGo.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.pbGo.HoverForeColor = System.Drawing.SystemColors.WindowText;
            this.pbGo.Image = null;
            this.pbGo.InactiveForeColor = System.Drawing.SystemColors.GrayText;
            this.pbGo.Location = new System.Drawing.Point(388, 3);
            this.pbGo.Name = "pbGo";
            this.pbGo.PressedImage = null;
            this.pbGo.Size = new System.Drawing.Size(16, 16);
            this.pbGo.ToolTipText = null;
            this.pbGo.UseVisualStyle = false;
            this.pbGo.Click += new System.EventHandler(this.pbGo_Click);
            // 
            // FiltersView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlStatus);
            this.Controls.Add(this.pnlSimple);
            this.Controls.Add(this.rtlPanel);
            this.MinimumSize = new System.Drawing.Size(100, 40);
            this.Name = "FiltersView";
            this.Size = new System.Drawing.Size(412, 96);
            this.pnlStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.pnlSimple.ResumeLayout(false);
            this.pnlSimpleFilter.ResumeLayout(false);
            this.pnlSimpleFilter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Cache....

        /// <summary>
        /// Thin wrappers over _CacheItems. Subclasses store tables and selections through the
        /// protected ones; the public ones let callers query or drop entries.
        /// </summary>
        protected void AddToCache(int id, KeyRefType type, DataTable table)
        {
            _CacheItems.AddToCache(id, type, table);
        } // AddToCache

        protected void AddToCache(string code, KeyRefType type, DataTable table)
        {
            _CacheItems.AddToCache(code, type, table);
        } // AddToCache

        protected void AddToCache(CacheItem item)
        {
            _CacheItems.AddToCache(item);
        } // AddToCache

        protected CacheItem GetCache(int id, KeyRefType type)
        {
            return _CacheItems.GetCache(id, type);
        } // GetCache

        protected CacheItem GetCache(string code, KeyRefType type)
        {
            return _CacheItems.GetCache(code, type);
        } // GetCache

        public bool IsCached(int id, KeyRefType type)
        {
            return _CacheItems.IsCached(id, type);
        } // IsCached

        public bool IsCached(string code, KeyRefType type)
        {
            return _CacheItems.IsCached(code, type);
        } // IsCached

        public bool HasFiltered(int id, KeyRefType type)
        {
            return _CacheItems.HasFiltered(id, type);
        } // HasFiltered

        public bool HasFiltered(string code, KeyRefType type)
        {
            return _CacheItems.HasFiltered(code, type);
        } // HasFiltered

        public void ResetCache()
        {
            _CacheItems.ResetCache();
        }

        public void ResetCache(KeyRefType type)
        {
            _CacheItems.ResetCache(type);
        } // ResetCache

        public void ResetCache(KeyInfo info)
        {
            _CacheItems.ResetCache(info);
        } // ResetCache

        public void ResetCache(int id, KeyRefType type)
        {
            _CacheItems.ResetCache(id, type);
        } // ResetCache

        public void ResetCache(string code, KeyRefType type)
        {
            _CacheItems.ResetCache(code, type);
        } // ResetCache

        #endregion

        #region Initializers....

        public bool ShowFilters(DataTable table)
        {
            return ShowFilters(table, null);
        } // ShowFilters

        /// <summary>
        /// Synchronous entry point. The result says whether any dynamic or static column was built.
        /// </summary>
        public bool ShowFilters(DataTable table, NodeItems staticFilters)
        {
            InitializeFilters(table, staticFilters);
            return HasColumns;
        } // ShowFilters

        protected void InitializeFilters(DataTable table)
        {
            InitializeFilters(table, null, null, false);
        } // InitializeFilters

        protected void InitializeFilters(DataTable table, NodeItems staticFilters)
        {
            InitializeFilters(table, staticFilters, null, false);
        } // InitializeFilters

        protected void InitializeFilters(DataTable table, bool async)
        {
            InitializeFilters(table, null, null, async);
        } // InitializeFilters

        protected void InitializeFilters(DataTable table, CacheItem cache, bool async)
        {
            InitializeFilters(table, null, cache, async);
        } // InitializeFilters

        protected void InitializeFilters(DataTable table, NodeItems staticFilters, bool async)
        {
            InitializeFilters(table, staticFilters, null, async);
        } // InitializeFilters

        /// <summary>
        /// Main build path. It stops any running work, clears the old columns, builds the new ones,
        /// and then either loads values now or hands off to RunAsync. A CacheItem with selections
        /// is reapplied on the synchronous path only.
        /// </summary>
        protected void InitializeFilters(DataTable table, NodeItems staticFilters, CacheItem cache, bool async)
        {
            // Abort sets _Aborted and cancels a pending worker or task set before the columns they
            // fill are disposed by ClearColumns.
            if (IsBusy) Abort();

            // Plain assignment, so any other status flags still set are replaced by Initializing
            // alone.
            Status = ActionStatus.Initializing;
            pnlStatus.Visible = true;

            ClearColumns();
            // Nothing to show when the table has no columns and there are no static filters.
            // TogglePane is still raised, as on the normal path.
            if ((table == null || table.Columns.Count == 0) && (staticFilters == null || staticFilters.Count == 0))
            {
                RaiseTogglePane(this, EventArgs.Empty);
                Status &= ~ActionStatus.Initializing;
                Application.DoEvents();
                return;
            } // if

            // A null table is replaced by an empty one when only static filters are given, so
            // later code can read _Table.Columns and Rows without null checks.
            _Table = table ?? new DataTable();
            _StaticFilters = staticFilters;

            Logger.StartTimer("FiltersView.InitializeFilters");
            try
            {
                using (new WaitCursor())
                {
                    SuspendLayout();

                    // With async set, BuildColumns skips the static columns; only the dynamic ones
                    // get the "Loading..." entry in RunAsync.
                    BuildColumns(async);

                    ResumeLayout();
                    RaiseTogglePane(this, EventArgs.Empty);
                } // using

                Application.DoEvents();
                // Synchronous order: views first, then values, then the cached selection. The
                // saved-view name is selected before SelectFilters applies the items. A null
                // SavedView selects "*".
                if (!async)
                {
                    LoadViews();
                    LoadFilters();

                    if (cache != null && cache.HasSelItems)
                    {
                        _SavedViewColumn.SelectItem(cache.SavedView);
                        SelectFilters(cache.SelItems);
                    } // if

                    // Makes sure every column forwards selection events from now on, including
                    // columns that LoadFilters did not pass through BeginUpdate and EndUpdate.
                    _FilterColumns.ForEach(cl => { cl.FireSelEvent = true; });
                    _StaticColumns.ForEach(cl => { cl.FireSelEvent = true; });
                }
                else RunAsync();
            }
            catch (Exception e)
            {
                Logger.Add(e, "FiltersView.InitializeFilters");
            }

            // Uses the table argument, which can be null when only static filters are given.
            Logger.StopTimer("FiltersView.InitializeFilters", table?.Columns.Count ?? 0, table?.Rows.Count ?? 0);

            // Clears only the Initializing bit, so a Fetching bit set by RunAsync stays on until
            // the worker finishes.
            Status &= ~ActionStatus.Initializing;
            pnlStatus.Visible = false;

            Application.DoEvents();
        } // InitializeFilters

        /// <summary>
        /// Fills every column with its unfiltered values, leaves "*" selected everywhere, clears
        /// _IsFiltered and raises LoadComplete. The Loading bit blocks re-entry.
        /// </summary>
        protected void LoadFilters()
        {
            if (Status.HasFlag(ActionStatus.Loading)) return;
            Status |= ActionStatus.Loading;
            _FireSelEvent = false;

            LoadDynamicFilters();
            LoadStaticFilters();

            _IsFiltered = false;
            _FireSelEvent = true;
            RaiseLoadComplete(this, EventArgs.Empty);

            Status &= ~ActionStatus.Loading;
        } // LoadFilters

        /// <summary>
        /// Narrows each dynamic column, except the focused one, to the values still reachable under
        /// the other columns' selections, and then restores each column's own selection. suppress
        /// skips the SelectionChanged event at the end; UpdateFilters and SelectFilters pass it.
        /// </summary>
        protected void CalibrateFilters(bool suppress)
        {
            // Simple mode has no column lists to narrow.
            if (_ViewMode == FiltersViewMode.Simple) return;
            if (Status.HasFlag(ActionStatus.Calibrating)) return;

            Status |= ActionStatus.Calibrating;
            _FireSelEvent = false;
            int count = 0;

            try
            {
                using (new WaitCursor())
                {
                    Logger.StartTimer("FiltersView.CalibrateFilters");
                    bool calibrated = false;
                    // Captured once so that every loop below skips the same column even if a
                    // handler changes _FocusedColumn meanwhile.
                    Column focused = _FocusedColumn;

                    if (_ViewMode == FiltersViewMode.Compact)
                    {
                        // One equality expression per filtered dynamic column. Example: City on
                        // "O'Neil" gives "City = 'O''Neil'". The raw text is kept in Tag so the
                        // selection can be restored after the column is refilled.
                        PropertyItems items = new PropertyItems(_FilterColumns.Where(cl => cl.IsFiltered()).Select(cl => new PropertyItem(cl.ColumnName, cl.ColumnName + " = '" + EscapeExpression(cl.SelectedText) + "'") { Tag = cl.SelectedText }));
                        // With no filtered dynamic column, calibrated stays false and the
                        // static-only branch below decides what happens.
                        if (items.Count > 0 && !_Aborted)
                        {
                            try
                            {
                                Dictionary<Column, string[]> cache = CalibrateValues(items, focused);
                                foreach (Column cl in _FilterColumns.Where(cl => !_Aborted && cl != focused))
                                {
                                    cl.BeginUpdate();
                                    cl.Clear();
                                    cl.Add(UNSPECIFIED_TEXT);
                                    if (cache.ContainsKey(cl) && cache[cl] != null) cl.AddRange(cache[cl]);

                                    PropertyItem selItem = items.Find(cl.ColumnName);
                                    // SelectedText falls back to "*" when the earlier choice is no
                                    // longer among the narrowed values.
                                    if (selItem != null && selItem.Tag is string) cl.SelectedText = (string)selItem.Tag;
                                    else cl.SelectedIndex = 0;

                                    count += cl.Count;
                                } // foreach
                            }
                            catch (Exception e)
                            {
                                Logger.Add(e, "FiltersView.CalibrateFilters");
                            }

                            calibrated = true;
                        } // if
                    }
                    else if (_ViewMode == FiltersViewMode.Standard)
                    {
                        // Each filtered column becomes an OR group of its selected values, with
                        // "*" left out. Example: City with Oslo and Rome gives "(City = 'Oslo' OR
                        // City = 'Rome')".
                        PropertyItems items = new PropertyItems();
                        foreach (Column cl in _FilterColumns.Where(cl => !_Aborted && cl.IsFiltered()))
                        {
                            List<string> values = new List<string>(cl.GetSelectedValues(0).Select(sv => cl.ColumnName + " = '" + EscapeExpression(sv) + "'"));
                            items.Add(new PropertyItem(cl.ColumnName, "(" + String.Join(" OR ", values.ToArray()) + ")"));
                        } // foreach

                        if (items.Count > 0 && !_Aborted)
                        {
                            try
                            {
                                Dictionary<Column, string[]> cache = CalibrateValues(items, focused);
                                foreach (Column cl in _FilterColumns.Where(cl => !_Aborted && cl != focused))
                                {
                                    // Read before Clear, because clearing drops the selection.
                                    // SelectItems then restores only the values that survived the
                                    // narrowing.
                                    string[] text = cl.GetSelectedValues(0);
                                    cl.BeginUpdate();
                                    cl.Clear();
                                    cl.Add(UNSPECIFIED_TEXT);
                                    if (cache.ContainsKey(cl) && cache[cl] != null) cl.AddRange(cache[cl]);

                                    if (text.Length != 0) cl.SelectItems(text);
                                    else cl.SelectedIndex = 0;

                                    count += cl.Count;
                                } // foreach
                            }
                            catch (Exception e)
                            {
                                Logger.Add(e, "FiltersView.CalibrateFilters");
                            }

                            calibrated = true;
                        } // if
                    } // if

                    // Ends the batches opened above and re-enables column events. The drop-downs
                    // are resized to the new contents.
                    foreach (Column cl in _FilterColumns.Where(cl => cl != focused))
                    {
                        cl.EndUpdate();
                        cl.AutoSizeDropDownList();
                    } // foreach

                    // Filtered when dynamic calibration ran or any static column has a choice. In
                    // the static-only case the dynamic lists go back to full values. When neither
                    // applies, ResetFilters runs; it does nothing unless _IsFiltered was already
                    // true.
                    if (calibrated || _StaticColumns.Any(cl => cl.IsFiltered()))
                    {
                        if (!calibrated) LoadDynamicFilters();
                        _IsFiltered = true;
                        if (!suppress) RaiseSelectionChanged();
                    }
                    else ResetFilters();

                    Logger.StopTimer("FiltersView.CalibrateFilters", _FilterColumns.Count, count);
                }
            }
            catch (Exception e)
            {
                Logger.Add(e, "FiltersView.CalibrateFilters");
                Logger.StopTimer("FiltersView.CalibrateFilters");
                // Reached only by exceptions that escape the inner catch blocks; the user then
                // sees a warning dialog.
                TaskDialog.Show("Filters View", ResModule.LoadResString(395), e, TaskDialogIcon.ShieldWarningBar);
            }

            _FireSelEvent = true;
            _CancellationSource = null;
            // The host gate and the Calibrating bit are restored even after an error, so later
            // selections are handled again.
            Status &= ~ActionStatus.Calibrating; // calibrating done
        } // CalibrateFilters

        /// <summary>
        /// For each dynamic column except fc, filters the table by every expression except that
        /// column's own and lists the values left. Example: with City and Year filtered, the City
        /// list is drawn from rows that match the Year expression only, so other cities stay
        /// choosable.
        /// </summary>
        private Dictionary<Column, string[]> CalibrateValues(PropertyItems fcs, Column fc)
        {
            HashSet<string> hx = null;
            // A fresh empty clone receives the matching rows of every column's view. hx removes
            // duplicates across views, ignoring case.
            if (_TrackFilteredView)
            {
                _View = _Table.Clone();
                hx = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            } // if

            Dictionary<Column, string[]> values = new Dictionary<Column, string[]>(_FilterColumns.Count);
            try
            {
                // An empty table gives every column an empty list, so callers show only "*".
                if (_Table.Rows.Count == 0)
                {
                    foreach (Column cl in _FilterColumns.Where(cl => !_Aborted && cl != fc))
                    {
                        values.Add(cl, new string[0]);
                    } // foreach
                }
                else if (_UseAsyncTasks && _FilterColumns.Count > 1)
                {
                    // One task per column when there are at least two. WaitAll blocks the UI
                    // thread until all are done. Results are copied only after WaitAll succeeds,
                    // so a failed or cancelled task leaves the dictionary empty and the exception
                    // is logged below.
                    _CancellationSource = new CancellationTokenSource();
                    Dictionary<Column, Task<string[]>> tasks = new Dictionary<Column, Task<string[]>>(_FilterColumns.Count);
                    foreach (Column cl in _FilterColumns.Where(cl => !_Aborted && cl != fc))
                    {
                        tasks.Add(cl, Task.Run(() =>
                        {
                            // Each task captures its own cl from the foreach. Its expression
                            // leaves out its own column, found by matching fx.Name to
                            // cl.ColumnName.
                            DataTable view = _Table.SelectAsTable(String.Join(" AND ", fcs.Where(fx => fx.Name != cl.ColumnName).GetValues()));
                            if (_TrackFilteredView) UpdateFilteredView(view, hx);
                            return view.EnumValues(cl.ColumnName, true).OrderBy(sv => sv).ToArray();
                        }, _CancellationSource.Token));
                    } // foreach

                    Task.WaitAll(tasks.Values.ToArray());
                    foreach (KeyValuePair<Column, Task<string[]>> tt in tasks) values.Add(tt.Key, tt.Value.Result);
                }
                else
                {
                    foreach (Column cl in _FilterColumns.Where(cl => !_Aborted && cl != fc))
                    {
                        DataTable view = _Table.SelectAsTable(String.Join(" AND ", fcs.Where(fx => fx.Name != cl.ColumnName).GetValues()));
                        if (_TrackFilteredView) UpdateFilteredView(view, hx);
                        values.Add(cl, view.EnumValues(cl.ColumnName, true).OrderBy(sv => sv).ToArray());
                    } // foreach
                } // if
            }
            catch (Exception e)
            {
                Logger.Add(e, $"{nameof(FiltersView)}.{nameof(CalibrateValues)}(async:{_UseAsyncTasks},virtual:{_UseVirtualLists})");
            }

            return values;
        } // CalibrateValues

        /// <summary>
        /// Refreshes the lists after the table changed. Without a filter they are reloaded in full;
        /// with a filter they are recalibrated without raising SelectionChanged.
        /// </summary>
        public void UpdateFilters()
        {
            if (Status.HasFlag(ActionStatus.Updating)) return;
            Status |= ActionStatus.Updating;
            _FireSelEvent = false;
            
            if (!_IsFiltered)
            {
                LoadDynamicFilters();
                LoadStaticFilters();
            }
            else CalibrateFilters(true); // do not fire column update event
            
            _FireSelEvent = true;
            Status &= ~ActionStatus.Updating;
        } // UpdateFilters

        /// <summary>
        /// A row's key is all its field values joined with no separator. Only the first row with a
        /// given key, compared ignoring case, is copied into _View.
        /// </summary>
        private void UpdateFilteredView(DataTable table, ISet<string> hs)
        {
            var sb = new StringBuilder(2048);
            foreach (DataRow row in table.Rows)
            {
                for (int i = 0; i < row.ItemArray.Length; i++) sb.Append(row[i]);
                // The lock serializes both the set and _View.Rows.Add, because calibration tasks
                // call this concurrently.
                lock (hs)
                {
                    if (hs.Add(sb.ToString())) _View.Rows.Add(row.ItemArray);
                }
                sb.Clear();
            } // foreach
        } // UpdateFilteredView

        /// <summary>
        /// With filtered set, returns the values currently listed by the column whose Name matches,
        /// ignoring case. Otherwise it returns all values of the table column. Unknown names give
        /// an empty array.
        /// </summary>
        public IEnumerable<string> GetTableValues(string name, bool filtered)
        {
            if (filtered)
            {
                return _FilterColumns?.FirstOrDefault(cl => String.Compare(cl.Name, name, StringComparison.OrdinalIgnoreCase) == 0)?.GetValues() ?? new string[0];
            } // if

            return _Table != null && _Table.Columns.Contains(name) ? _Table.EnumValues(name, true) : new string[0];
        } // GetTableValues

        public IEnumerable<string> GetStaticValues(string name)
        {
            // Child names of the static node with that name, or an empty array when there are no
            // static filters or no such node.
            return _StaticFilters != null && _StaticFilters.Contains(name) ? _StaticFilters[name].ChildItems.GetNames() : new string[0];
        } // GetStaticValues

        /// <summary>
        /// Values are computed first, possibly in parallel. Each column is then cleared and
        /// refilled with "*" followed by its values. The second loop runs for every column even
        /// after an exception, so each column ends with "*" selected and its update batch closed.
        /// </summary>
        protected void LoadDynamicFilters()
        {
            if (_FilterColumns.Count == 0) return;
            using (new WaitCursor())
            {
                Logger.StartTimer("FiltersView.LoadDynamicFilters");
                try
                {
                    Dictionary<Column, string[]> values = LoadDynamicValues();
                    foreach (Column cl in _FilterColumns.Where(cl => !_Aborted))
                    {
                        cl.BeginUpdate();
                        cl.Clear();
                        cl.Add(UNSPECIFIED_TEXT);
                        if (values.ContainsKey(cl) && values[cl] != null) cl.AddRange(values[cl]);
                    } // foreach
                }
                catch (Exception e)
                {
                    Logger.Add(e, "FiltersView.LoadDynamicFilters");
                }

                int count = 0;
                foreach (Column cl in _FilterColumns)
                {
                    cl.SelectedIndex = 0;
                    cl.EndUpdate();
                    cl.AutoSizeDropDownList();
                    count += cl.Count;
                } // foreach

                _CancellationSource = null;
                Logger.StopTimer("FiltersView.LoadDynamicFilters", _FilterColumns.Count, count);
            } // using
        } // LoadDynamicFilters

        /// <summary>
        /// Same shape as CalibrateValues without any row filter: an empty table gives empty arrays,
        /// two or more columns use one task each, and otherwise the work runs inline. On an
        /// exception the dictionary may be incomplete.
        /// </summary>
        private Dictionary<Column, string[]> LoadDynamicValues()
        {
            Dictionary<Column, string[]> values = new Dictionary<Column, string[]>(_FilterColumns.Count);
            try
            {
                if (_Table.Rows.Count == 0)
                {
                    foreach (Column cl in _FilterColumns.Where(cl => !_Aborted))
                    {
                        values.Add(cl, new string[0]);
                    } // foreach
                }
                else if (_UseAsyncTasks && _FilterColumns.Count > 1)
                {
                    // As in CalibrateValues, results are copied only after WaitAll, so a failed
                    // task leaves every column with just "*".
                    _CancellationSource = new CancellationTokenSource();
                    Dictionary<Column, Task<string[]>> tasks = new Dictionary<Column, Task<string[]>>(_FilterColumns.Count);
                    foreach (Column cl in _FilterColumns.Where(cl => !_Aborted))
                    {
                        tasks.Add(cl, Task.Run(() => _Table.EnumValues(cl.ColumnName, true).OrderBy(sv => sv).ToArray(), _CancellationSource.Token));
                    } // foreach

                    Task.WaitAll(tasks.Values.ToArray());
                    foreach (KeyValuePair<Column, Task<string[]>> tt in tasks) values.Add(tt.Key, tt.Value.Result);
                }
                else
                {
                    foreach (Column cl in _FilterColumns.Where(cl => !_Aborted))
                    {
                        values.Add(cl, _Table.EnumValues(cl.ColumnName, true).OrderBy(sv => sv).ToArray());
                    } // foreach
                } // if
            }
            catch (Exception e)
            {
                Logger.Add(e, "FiltersView.LoadDynamicValues");
            }

            return values;
        } // LoadDynamicValues

        /// <summary>
        /// Static columns list their node's child names. Range nodes without children list the
        /// non-special range preset names. Any other node shows only "*".
        /// </summary>
        protected void LoadStaticFilters()
        {
            if (_StaticColumns.Count == 0) return;
            using (new WaitCursor())
            {
                Logger.StartTimer("FiltersView.LoadStaticFilters");
                try
                {
                    foreach (Column cl in _StaticColumns.Where(cl => !_Aborted))
                    {
                        cl.BeginUpdate();
                        cl.Clear();
                        cl.Add(UNSPECIFIED_TEXT);
                        var item = (NodeItem)cl.Tag;
                        if (item.HasChildren) cl.AddRange(item.ChildItems.GetNames().ToArray());
                        else if (item.Type == BaseType.Range)
                        {
                            cl.AddRange(RangePreset.RangePresets.Where(rp => !rp.IsSpecial).Select(rp => rp.Name).ToArray());
                        } // if
                    } // foreach
                }
                catch (Exception e)
                {
                    Logger.Add(e, "FiltersView.LoadStaticFilters");
                }

                int count = 0;
                foreach (Column cl in _StaticColumns)
                {
                    cl.SelectedIndex = 0;
                    cl.EndUpdate();
                    cl.AutoSizeDropDownList();
                    count += cl.Count;
                } // foreach

                Logger.StopTimer("FiltersView.LoadStaticFilters", _StaticColumns.Count, count);
            } // using
        } // LoadStaticFilters

        /// <summary>
        /// Rebuilds the columns only when the column count differs from _Table; a table with the
        /// same count but different columns is left as it is. The current selection is captured
        /// first and reapplied after the rebuild.
        /// </summary>
        public void SyncColumns()
        {
            if (_Table == null || _Table.Columns.Count == _FilterColumns.Count) return;

            pnlStatus.Visible = true;
            DataTable table = _Table ?? new DataTable();
            try
            {
                PropertyItems items = GetSelection();
                ClearColumns();

                // ClearColumns swaps _Table for an empty table, so the copy taken at the start is
                // put back before BuildColumns reads it.
                _Table = table;
                _View = _TrackFilteredView ? _Table.Clone() : null;
                // Always synchronous here, so static columns are built too.
                BuildColumns(false);
                LoadViews();
                LoadFilters();

                if (items != null && items.Count > 0) SelectFilters(items);

                _FilterColumns.ForEach(cl => { cl.FireSelEvent = true; });
                _StaticColumns.ForEach(cl => { cl.FireSelEvent = true; });
            }
            catch (Exception e)
            {
                Logger.Add(e, "FiltersView.SyncColumns");
            }

            pnlStatus.Visible = false;
            Application.DoEvents();
        } // SyncColumns

        /// <summary>
        /// Adds one panel column for the saved views (when CanSaveView holds), then one per table
        /// column, then one per static filter, each with an equal integer percent width. Example: 3
        /// table columns plus saved views gives size 4 and 25% each; 3 columns alone give 33% each.
        /// Saved widths are reapplied at the end.
        /// </summary>
        private void BuildColumns(bool async)
        {
            rtlPanel.SuspendLayout();
            rtlPanel.ColumnStyles.Clear();

            int size = _Table.Columns.Count + (_StaticFilters?.Count ?? 0) + (CanSaveView ? 1 : 0);
            int width = 100 / size; // size can be 0
            int index = 0;

            Column ctl;
            // The first column gets right padding only, the last left padding only, and middle
            // columns both. A lone column gets no padding.
            Padding firstPadding = size == 1 ? Padding.Empty : new Padding(0, 0, 1, 0);
            Padding middlePadding = new Padding(2, 0, 1, 0);
            Padding lastPadding = new Padding(2, 0, 0, 0);

            if (CanSaveView)
            {
                _SavedViewColumn.Margin = firstPadding;
                _SavedViewColumn.Visible = true;
                rtlPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, width));
                rtlPanel.Controls.Add(_SavedViewColumn, rtlPanel.ColumnStyles.Count - 1, 0);
                index = 1;
            } // if

            _FilterColumns.Clear();
            foreach (DataColumn dc in _Table.Columns)
            {
                // Only the column at position size - 1 gets the menu button. Dynamic columns use
                // virtual lists when UseVirtualLists is set and multi-select when MultiSelect is
                // set.
                _FilterColumns.Add(ctl = new Column(this, _UseVirtualLists, index == size - 1)
                {
                    Name = dc.ColumnName,
                    Text = dc.Caption,
                    Dock = DockStyle.Fill,
                    Margin = index == 0 ? firstPadding : (index == size - 1 ? lastPadding : middlePadding),
                    Compact = _ViewMode == FiltersViewMode.Compact,
                    SelectionMode = _MultiSelect ? SelectionMode.MultiExtended : SelectionMode.One,
                    Tag = new PropertyItem(dc.ColumnName, BaseGlobals.GetBaseType(dc.DataType), null) // backup of initial values
                });

                rtlPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, width));
                rtlPanel.Controls.Add(ctl, rtlPanel.ColumnStyles.Count - 1, 0);
                index++;
            } // foreach

            if (_StaticFilters != null && !async)
            {
                _StaticColumns.Clear();
                foreach (NodeItem ni in _StaticFilters)
                {
                    // Static columns are never virtual. Only Enumeration nodes can be
                    // multi-select; every other type takes a single value.
                    _StaticColumns.Add(ctl = new Column(this, false, index == size - 1)
                    {
                        Name = ni.Name,
                        Text = ni.Value ?? ni.Name,
                        Dock = DockStyle.Fill,
                        Margin = index == 0 ? firstPadding : (index == size - 1 ? lastPadding : middlePadding),
                        Compact = _ViewMode == FiltersViewMode.Compact,
                        SelectionMode = ni.Type == BaseType.Enumeration ? _MultiSelect ? SelectionMode.MultiExtended : SelectionMode.One : SelectionMode.One,
                        Tag = ni // backup of initial values
                    });

                    rtlPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, width));
                    rtlPanel.Controls.Add(ctl, rtlPanel.ColumnStyles.Count - 1, 0);
                    index++;
                } // foreach
            } // if

            // Runs while the panel is suspended, so the restored widths apply before the first
            // layout pass.
            RestoreLayout();
            rtlPanel.PerformLayout();
            rtlPanel.ResumeLayout();
        }

        /// <summary>
        /// Does nothing unless a filter is active. It reloads the full lists, and clearing the hash
        /// guarantees that SelectionChanged is raised.
        /// </summary>
        public void ResetFilters()
        {
            if (!_IsFiltered) return;

            LoadFilters();
            _Changed = true;
            _PrevSelHash = null;
            RaiseSelectionChanged();
        } // ResetFilters

        /// <summary>
        /// Clears the cache key. Subclasses may extend it to drop their own per-context state.
        /// </summary>
        protected virtual void ResetContext()
        {
            _SelId = -1;
            _SelType = KeyRefType.None;
            _SelCode = null;
        }

        /// <summary>
        /// Each column's events are turned off before it is removed and disposed, so selection
        /// changes during teardown reach no handler. The saved-views column is detached and emptied
        /// but kept. _Table becomes an empty table, which callers replace afterwards.
        /// </summary>
        protected void ClearColumns()
        {
            HideToolTip();
            rtlPanel.SuspendLayout();
            rtlPanel.ColumnStyles.Clear();

            try
            {
                foreach (Column cl in _StaticColumns)
                {
                    cl.FireSelEvent = false;
                    rtlPanel.Controls.Remove(cl);
                    cl.Dispose();
                } // foreach

                foreach (Column cl in _FilterColumns)
                {
                    cl.FireSelEvent = false;
                    rtlPanel.Controls.Remove(cl);
                    cl.Dispose();
                } // foreach

                rtlPanel.Controls.Remove(_SavedViewColumn);
            }
            catch (Exception e)
            {
                Logger.Add(e, "FiltersView.ClearColumns");
            }

            _PrevSelHash = null;
            _FocusedColumn = null;

            _SavedViewColumn.Clear();
            _SavedViewColumn.AutoSizeDropDownList();
            _SavedViewColumn.Visible = false;
            _FilterColumns.Clear();
            _StaticColumns.Clear();
            _Table = new DataTable();
            _View = _TrackFilteredView ? _Table.Clone() : null;

            rtlPanel.PerformLayout();
            rtlPanel.ResumeLayout();
        } // ClearColumns

        /// <summary>
        /// Full reset: cancels background work, removes the columns, forgets the context, empties
        /// the simple text and its autocomplete list, and clears every status flag.
        /// </summary>
        public void ClearFilters()
        {
            pnlStatus.Visible = true;
            CancelAsync();
            ClearColumns();
            ResetContext();

            _FireSelEvent = false;
            _Table = new DataTable();
            _View = _TrackFilteredView ? _Table.Clone() : null;

            txtSimple.Clear();
            txtSimple.AutoCompleteCustomSource.Clear();

            _Aborted = false;
            Status = ActionStatus.None;
        } // ClearFilters

        /// <summary>
        /// Records each panel column as (control name, width). It is stored both in the current
        /// context's cache entry and in _ColumnSizes as a fallback.
        /// </summary>
        protected void SaveLayout()
        {
            if (rtlPanel.Controls.Count == 0 || rtlPanel.ColumnStyles.Count == 0) return;

            var sizes = new KeyValuePair<string, float>[rtlPanel.ColumnStyles.Count];
            for (int i = 0; i < sizes.Length; i++)
            {
                ColumnStyle cs = rtlPanel.ColumnStyles[i];
                Control cl = rtlPanel.GetControlFromPosition(i, 0);
                sizes[i] = new KeyValuePair<string, float>(cl.Name, cs.Width);
            } // for

            // Tries the id key first and then the code key. Because a null code matches id-keyed
            // entries, the second lookup can return an entry that was stored by id.
            CacheItem ci = GetCache(SelId, SelType) ?? GetCache(SelCode, SelType);
            if (ci != null) ci.ColumnSizes = sizes;
            _ColumnSizes = sizes;
        } // SaveLayout

        /// <summary>
        /// Reapplies saved widths only when the saved list has as many entries as the panel has
        /// controls and each position holds a control of the same name, ignoring case. Otherwise
        /// the equal widths from BuildColumns stay.
        /// </summary>
        protected void RestoreLayout()
        {
            var sizes = (GetCache(SelId, SelType) ?? GetCache(SelCode, SelType))?.ColumnSizes ?? _ColumnSizes;
            if (sizes == null || rtlPanel.ColumnStyles.Count == 0 || rtlPanel.Controls.Count != sizes.Length) return;
            if (sizes.Where((k, i) => String.Compare(rtlPanel.GetControlFromPosition(i, 0).Name, sizes[i].Key, StringComparison.OrdinalIgnoreCase) != 0).Any()) return;
            for (int i = 0; i < sizes.Length; i++)
            {
                ColumnStyle cs = rtlPanel.ColumnStyles[i];
                cs.Width = sizes[i].Value;
            } // for
        } // RestoreLayout

        /// <summary>
        /// Applies a column-name-to-values selection. Columns missing from items go back to "*". In
        /// Compact mode only the first value is used. Calibration runs when anything ended up
        /// filtered, and a selection that calibrates away to nothing is reset.
        /// </summary>
        public void SelectFilters(Dictionary<string, HashSet<string>> items)
        {
            if (Status.HasFlag(ActionStatus.Selecting)) return;

            Status |= ActionStatus.Selecting;
            _FireSelEvent = false;
            try
            {
                using (new WaitCursor())
                {
                    if (_ViewMode != FiltersViewMode.Simple)
                    {
                        bool hasFiltered = false;
                        // Stays true while every filtered column had exactly one value, and is
                        // passed to CalibrateFilters as suppress. Standard mode never changes it,
                        // so calibrating after a Standard selection never raises SelectionChanged.
                        bool hasSimpleFiltered = true;

                        _FilterColumns.ForEach(cl => cl.BeginUpdate());
                        _StaticColumns.ForEach(cl => cl.BeginUpdate());

                        try
                        {
                            foreach (Column cl in _FilterColumns.Where(cl => !_Aborted && cl.HasItems))
                            {
                                if (items == null || !items.ContainsKey(cl.ColumnName)) cl.SelectedIndex = 0;
                                else
                                {
                                    string[] values = items[cl.ColumnName].ToArray();
                                    if (values.Length >= 1)
                                    {
                                        switch (_ViewMode)
                                        {
                                            case FiltersViewMode.Compact:
                                                if (hasSimpleFiltered) hasSimpleFiltered = values.Length == 1;
                                                cl.SelectItem(values.FirstOrDefault());
                                                break;

                                            case FiltersViewMode.Standard:
                                                cl.SelectItems(values);
                                                break;
                                        } // switch

                                        if (!hasFiltered) hasFiltered = cl.IsFiltered();
                                    } // if
                                } // if
                            } // foreach

                            foreach (Column cl in _StaticColumns.Where(cl => !_Aborted && cl.HasItems))
                            {
                                if (items == null || !items.ContainsKey(cl.ColumnName)) cl.SelectedIndex = 0;
                                else
                                {
                                    // Enumeration nodes take one or more values as dynamic columns
                                    // do. Any other node type takes just the first value through
                                    // SelectItem, and a missing value falls back to "*".
                                    NodeItem ni = (NodeItem)cl.Tag;
                                    if (ni.Type == BaseType.Enumeration)
                                    {
                                        string[] values = items[cl.ColumnName].ToArray();
                                        if (values.Length != 0)
                                        {
                                            switch (_ViewMode)
                                            {
                                                case FiltersViewMode.Compact:
                                                    if (hasSimpleFiltered) hasSimpleFiltered = values.Length == 1;
                                                    cl.SelectItem(values.FirstOrDefault());
                                                    break;

                                                case FiltersViewMode.Standard:
                                                    cl.SelectItems(values);
                                                    break;
                                            } // switch
                                        } // if
                                    }
                                    else cl.SelectItem(items[cl.ColumnName].ElementAtOrDefault(0));

                                    if (!hasFiltered) hasFiltered = cl.IsFiltered();
                                } // if
                            } // foreach
                        }
                        catch (Exception e)
                        {
                            Logger.Add(e, "FiltersView.SelectFilters");
                        }

                        _IsFiltered = hasFiltered;
                        if (_IsFiltered)
                        {
                            CalibrateFilters(hasSimpleFiltered);
                            if (!HasSelection()) ResetFilters();
                        } // if

                        // Closes the batches opened at the start of this branch and turns column
                        // events back on.
                        _FilterColumns.ForEach(cl => cl.EndUpdate());
                        _StaticColumns.ForEach(cl => cl.EndUpdate());
                    }
                    else if (items != null && items.Count > 0)
                    {
                        // Simple mode puts every value into the text box, quoted when it holds a
                        // space, with duplicates dropped ignoring case, joined by spaces. Example:
                        // City "New York" and "Oslo" give "New York" in double quotes followed by
                        // Oslo.
                        txtSimple.Text = items.SelectMany(kv => kv.Value).Select(MergeExpression).Distinct(StringComparer.OrdinalIgnoreCase).Join(" ");
                        _IsFiltered = !String.IsNullOrEmpty(txtSimple.Text);
                    } // if
                } // using
            }
            catch (Exception e)
            {
                Logger.Add(e, "FiltersView.SelectFilters");
            }

            _FireSelEvent = true;
            Status &= ~ActionStatus.Selecting;
        } // SelectFilters

        /// <summary>
        /// Same flow as the dictionary overload, except that values are decoded from the encoded
        /// strings that GetSelection stores, using SplitExpressions.
        /// </summary>
        public void SelectFilters(PropertyItems items)
        {
            if (Status.HasFlag(ActionStatus.Selecting)) return;

            Status |= ActionStatus.Selecting;
            _FireSelEvent = false;
            try
            {
                using (new WaitCursor())
                {
                    if (_ViewMode != FiltersViewMode.Simple)
                    {
                        bool hasFiltered = false;
                        bool hasSimpleFiltered = true;

                        _FilterColumns.ForEach(cl => cl.BeginUpdate());
                        _StaticColumns.ForEach(cl => cl.BeginUpdate());

                        try
                        {
                            foreach (Column cl in _FilterColumns.Where(cl => !_Aborted && cl.HasItems))
                            {
                                if (items == null || !items.Contains(cl.ColumnName)) cl.SelectedIndex = 0;
                                else
                                {
                                    string[] values = SplitExpressions(items, cl);
                                    if (values.Length >= 1)
                                    {
                                        switch (_ViewMode)
                                        {
                                            case FiltersViewMode.Compact:
                                                if (hasSimpleFiltered) hasSimpleFiltered = values.Length == 1;
                                                cl.SelectItem(values.FirstOrDefault());
                                                break;

                                            case FiltersViewMode.Standard:
                                                cl.SelectItems(values);
                                                break;
                                        } // switch

                                        if (!hasFiltered) hasFiltered = cl.IsFiltered();
                                    } // if
                                } // if
                            } // foreach

                            foreach (Column cl in _StaticColumns.Where(cl => !_Aborted && cl.HasItems))
                            {
                                if (items == null || !items.Contains(cl.ColumnName)) cl.SelectedIndex = 0;
                                else
                                {
                                    NodeItem ni = (NodeItem)cl.Tag;
                                    if (ni.Type == BaseType.Enumeration)
                                    {
                                        string[] values = SplitExpressions(items, cl);
                                        // A column with no decoded values is skipped entirely,
                                        // including the hasFiltered check below.
                                        if (values.Length < 1) continue;
                                        switch (_ViewMode)
                                        {
                                            case FiltersViewMode.Compact:
                                                if (hasSimpleFiltered) hasSimpleFiltered = values.Length == 1;
                                                cl.SelectItem(values.FirstOrDefault());
                                                break;

                                            case FiltersViewMode.Standard:
                                                cl.SelectItems(values);
                                                break;
                                        } // switch
                                    }
                                    else cl.SelectItem(items.GetValue(cl.ColumnName, true));

                                    if (!hasFiltered) hasFiltered = cl.IsFiltered();
                                } // if
                            } // foreach
                        }
                        catch (Exception e)
                        {
                            Logger.Add(e, "FiltersView.SelectFilters");
                        }

                        _IsFiltered = hasFiltered;
                        if (_IsFiltered)
                        {
                            CalibrateFilters(hasSimpleFiltered);
                            if (!HasSelection()) ResetFilters();
                        } // if

                        _FilterColumns.ForEach(cl => cl.EndUpdate());
                        _StaticColumns.ForEach(cl => cl.EndUpdate());
                    }
                    else if (items != null && items.Count > 0)
                    {
                        // BuildExpression removes the encoding prefixes and quotes multi-word
                        // values before they are joined into the text box.
                        txtSimple.Text = BuildExpression(items).Join(" ");
                        _IsFiltered = !String.IsNullOrEmpty(txtSimple.Text);
                    } // if
                } // using
            }
            catch (Exception e)
            {
                Logger.Add(e, "FiltersView.SelectFilters");
            }

            _FireSelEvent = true;
            Status &= ~ActionStatus.Selecting;
        } // SelectFilters

        /// <summary>
        /// Flattens all selected values from every column into one space-joined string, with
        /// duplicates dropped ignoring case. Values are not quoted here.
        /// </summary>
        public string GetSelFilter()
        {
            if (!_IsFiltered) return String.Empty;

            HashSet<string> values = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (KeyValuePair<string, HashSet<string>> items in GetSelFilters())
            {
                values.AddRange(items.Value);
            } // foreach

            return values.Join(" ");
        } // GetSelFilter

        /// <summary>
        /// Compact requires a non-blank shown text. Standard accepts any filtered dynamic column,
        /// or a filtered static column that is multi-select or has a non-blank text. Simple needs
        /// the text to yield at least one term.
        /// </summary>
        public bool HasSelection()
        {
            if (!_IsFiltered) return false;
            switch (_ViewMode)
            {
                case FiltersViewMode.Compact:
                    return _FilterColumns.Any(cl => cl.IsFiltered() && !String.IsNullOrEmpty(Strings.Trim(cl.SelectedText))) ||
                        _StaticColumns.Any(cl => cl.IsFiltered() && !String.IsNullOrEmpty(Strings.Trim(cl.SelectedText)));

                case FiltersViewMode.Standard:
                    return _FilterColumns.Any(cl => cl.IsFiltered()) ||
                           _StaticColumns.Where(cl => cl.IsFiltered()).Any(cl => cl.SelectionMode != SelectionMode.One || !String.IsNullOrEmpty(Strings.Trim(cl.SelectedText)));

                case FiltersViewMode.Simple:
                    return !String.IsNullOrEmpty(txtSimple.Text.Trim()) && GetSimpleFilterValues().Length != 0;
            } // switch

            return false;
        } // HasSelection

        /// <summary>
        /// Maps each column name to its set of chosen values, keys compared ignoring case. In
        /// Simple mode every dynamic column receives the same terms parsed from the text box.
        /// </summary>
        public Dictionary<string, HashSet<string>> GetSelFilters()
        {
            var items = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
            if (!_IsFiltered) return items;

            switch (_ViewMode)
            {
                case FiltersViewMode.Compact:

                    foreach (Column cl in _FilterColumns.Where(cl => cl.IsFiltered() && !String.IsNullOrEmpty(Strings.Trim(cl.SelectedText))))
                    {
                        var tag = (PropertyItem)cl.Tag;
                        if (!items.ContainsKey(tag.Name)) items.Add(tag.Name, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
                        items[tag.Name].Add(cl.SelectedText);
                    } // foreach

                    foreach (Column cl in _StaticColumns.Where(cl => cl.IsFiltered() && !String.IsNullOrEmpty(Strings.Trim(cl.SelectedText))))
                    {
                        var tag = (NodeItem)cl.Tag;
                        if (!items.ContainsKey(tag.Name)) items.Add(tag.Name, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
                        items[tag.Name].Add(cl.SelectedText);
                    } // foreach

                    break;

                case FiltersViewMode.Standard:
                    foreach (Column cl in _FilterColumns.Where(cl => cl.IsFiltered()))
                    {
                        var tag = (PropertyItem)cl.Tag;
                        if (!items.ContainsKey(tag.Name)) items.Add(tag.Name, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
                        items[tag.Name].AddRange(cl.GetSelItems());
                    } // foreach

                    foreach (Column cl in _StaticColumns.Where(cl => cl.IsFiltered()))
                    {
                        if (cl.SelectionMode != SelectionMode.One)
                        {
                            var tag = (NodeItem)cl.Tag;
                            if (!items.ContainsKey(tag.Name)) items.Add(tag.Name, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
                            items[tag.Name].AddRange(cl.GetSelItems());
                        }
                        else if (!String.IsNullOrEmpty(Strings.Trim(cl.SelectedText)))
                        {
                            var tag = (NodeItem)cl.Tag;
                            if (!items.ContainsKey(tag.Name)) items.Add(tag.Name, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
                            items[tag.Name].Add(cl.SelectedText);
                        } // if
                    } // foreach

                    break;

                case FiltersViewMode.Simple:

                    if (!String.IsNullOrEmpty(txtSimple.Text.Trim()))
                    {
                        string[] values = GetSimpleFilterValues();
                        foreach (PropertyItem pi in _FilterColumns.Select(cl => (PropertyItem)cl.Tag))
                        {
                            if (!items.ContainsKey(pi.Name)) items.Add(pi.Name, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
                            items[pi.Name].AddRange(values);
                        } // foreach
                    } // if

                    break;
            } // switch

            return items;
        } // GetSelFilters

        /// <summary>
        /// Encodes the selection as PropertyItems that keep each column's base type. Standard
        /// multi-value columns use GetSelFilter's "AND = / OR =" lines. Simple mode gives the same
        /// "OR LIKE" value to every dynamic column whose TypeId is 0 or whose type is String.
        /// </summary>
        public PropertyItems GetSelection()
        {
            var items = new PropertyItems();
            if (!_IsFiltered) return items;

            switch (_ViewMode)
            {
                case FiltersViewMode.Compact:

                    foreach (Column cl in _FilterColumns.Where(cl => cl.IsFiltered() && !String.IsNullOrEmpty(Strings.Trim(cl.SelectedText))))
                    {
                        var tag = (PropertyItem)cl.Tag;
                        items.Add(new PropertyItem(tag.Name, tag.Type, cl.SelectedText));
                    } // foreach

                    foreach (Column cl in _StaticColumns.Where(cl => cl.IsFiltered() && !String.IsNullOrEmpty(Strings.Trim(cl.SelectedText))))
                    {
                        var tag = (NodeItem)cl.Tag;
                        items.Add(new PropertyItem(tag.Name, tag.Type, cl.SelectedText));
                    } // foreach

                    break;

                case FiltersViewMode.Standard:
                    foreach (Column cl in _FilterColumns.Where(cl => cl.IsFiltered()))
                    {
                        var tag = (PropertyItem)cl.Tag;
                        items.Add(new PropertyItem(tag.Name, tag.Type, GetSelFilter(cl)));
                    } // foreach

                    foreach (Column cl in _StaticColumns.Where(cl => cl.IsFiltered()))
                    {
                        if (cl.SelectionMode != SelectionMode.One)
                        {
                            var tag = (NodeItem)cl.Tag;
                            items.Add(new PropertyItem(tag.Name, tag.Type, GetSelFilter(cl)));
                        }
                        else if (!String.IsNullOrEmpty(Strings.Trim(cl.SelectedText)))
                        {
                            var tag = (NodeItem)cl.Tag;
                            items.Add(new PropertyItem(tag.Name, tag.Type, cl.SelectedText));
                        } // if
                    } // foreach

                    break;

                case FiltersViewMode.Simple:

                    if (!String.IsNullOrEmpty(txtSimple.Text.Trim()))
                    {
                        string sf = GetSimpleFilter();
                        items.AddRange(_FilterColumns.Select(cl => (PropertyItem)cl.Tag).Where(item => item.TypeId == 0 || item.Type == BaseType.String).Select(item => new PropertyItem(item.Name, item.Type, sf)));
                    } // if

                    break;
            } // switch

            return items;
        } // GetSelection

        /// <summary>
        /// One value is returned as it stands. Several values become newline-separated lines; the
        /// first gets "AND = " and the rest "OR = ". Example: Oslo, Rome, Paris give "AND =
        /// Oslo\nOR = Rome\nOR = Paris". SplitExpressions reverses this.
        /// </summary>
        protected string GetSelFilter(Column column)
        {
            string[] selItems = column.GetSelectedValues(0);
            if (selItems.Length == 1) return selItems[0];
            var sb = new StringBuilder(2048);

            for (int i = 0; i < selItems.Length; i++)
            {
                if (i == 0) sb.Append("AND = " + selItems[i] + "\n");
                else if (i == selItems.Length - 1) sb.Append("OR = " + selItems[i]);
                else sb.Append("OR = " + selItems[i] + "\n");
            }

            return sb.ToString();
        } // GetSelFilter

        /// <summary>
        /// Each term parsed from the text box becomes a line "OR LIKE term", with no newline after
        /// the last one. Example: two terms a and b give "OR LIKE a\nOR LIKE b". No terms give an
        /// empty string.
        /// </summary>
        protected string GetSimpleFilter()
        {
            string[] selItems = GetSimpleFilterValues();
            var sb = new StringBuilder(2048);

            for (int i = 0; i < selItems.Length; i++)
            {
                if (i == 0) sb.Append("OR LIKE " + selItems[i] + "\n");
                else if (i == selItems.Length - 1) sb.Append("OR LIKE " + selItems[i]);
                else sb.Append("OR LIKE " + selItems[i] + "\n");
            }

            return sb.ToString();
        } // GetSimpleFilter

        /// <summary>
        /// Splits the text box with the regular expression stored in the "SELECT_FILTER" resource.
        /// Double quotes are stripped from each match, and duplicates are dropped ignoring case.
        /// </summary>
        protected string[] GetSimpleFilterValues()
        {
            Match m = Regex.Match(txtSimple.Text, ResModule.LoadResString("SELECT_FILTER"));
            var items = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (; m.Success; m = m.NextMatch()) items.Add(m.Value.Replace(((char)34).ToString(), String.Empty));
            return items.ToArray();
        } // GetSimpleFilterValues

        /// <summary>
        /// Decodes every non-empty item's lines, strips the "AND = ", "OR = " and "OR LIKE "
        /// prefixes, and quotes values that contain a space. The result holds no duplicates,
        /// compared ignoring case.
        /// </summary>
        private static IEnumerable<string> BuildExpression(PropertyItems items)
        {
            var exs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (var item in items.Where(item => !item.IsEmpty()).SelectMany(item => item.Value.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries)))
            {
                if (item.StartsWith("AND = ", StringComparison.OrdinalIgnoreCase)) exs.Add(MergeExpression(item.Substring(6)));
                else if (item.StartsWith("OR = ", StringComparison.OrdinalIgnoreCase)) exs.Add(MergeExpression(item.Substring(5)));
                else if (item.StartsWith("OR LIKE ", StringComparison.OrdinalIgnoreCase)) exs.Add(MergeExpression(item.Substring(8)));
                else exs.Add(MergeExpression(item));
            }

            return exs.ToArray();
        } // BuildExpression

        /// <summary>
        /// Decodes one column's stored value into plain values. A missing column yields an empty
        /// string, so the result is empty. Lines without a known prefix are kept whole.
        /// </summary>
        private static string[] SplitExpressions(PropertyItems items, Column cl)
        {
            HashSet<string> exs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string item in items.GetValue(cl.ColumnName, String.Empty, true).Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (item.StartsWith("AND = ", StringComparison.OrdinalIgnoreCase)) exs.Add(item.Substring(6));
                else if (item.StartsWith("OR = ", StringComparison.OrdinalIgnoreCase)) exs.Add(item.Substring(5));
                else if (item.StartsWith("OR LIKE ", StringComparison.OrdinalIgnoreCase)) exs.Add(item.Substring(8));
                else exs.Add(item);
            } // foreach

            return exs.ToArray();
        } // SplitExpressions

        private static string MergeExpression(string expression)
        {
            // Wraps the value in double quotes when it contains a space. Example: New York comes
            // back quoted, Oslo comes back unchanged.
            return expression.Contains(Strings.Space(1)) ? ((char)34) + expression + ((char)34) : expression;
        } // MergeExpression

        private static string EscapeExpression(string expression)
        {
            // Null, empty and all-whitespace values are returned unchanged.
            if (String.IsNullOrWhiteSpace(expression)) return expression;

            var sb = new StringBuilder(expression.Length * 2);
            foreach (char x in expression)
            {
                // Doubles each single quote so the value can sit inside a quoted filter literal.
                // Example: O'Brien becomes O''Brien.
                if (x == '\'') sb.Append("''");
                else sb.Append(x);
            }

            return sb.ToString();
        } // EscapeExpression

        #endregion

        #region Saved Views Interface...

        [Browsable(false)]
        public string SelectedView
        {
            // Null while "*" is selected; otherwise the name of the selected view.
            get { return !_SavedViewColumn.IsFiltered() ? null : _SavedViewColumn.SelectedText; }
        }

        public PropertyItems GetSelection(string view)
        {
            // Deserializes the named view's stored selection. The as-cast yields null when the
            // stored object is not a PropertyItems, and an empty set is returned when no views are
            // loaded.
            return _SavedView != null ? _SavedView.GetSerialized(view, typeof(PropertyItems)) as PropertyItems : new PropertyItems();
        } // GetSelection

        public void SelectView(string name)
        {
            // Turns the host gate off so that selecting by code does not apply the view's filters;
            // a null or unknown name selects "*".
            _FireSelEvent = false;
            _SavedViewColumn.SelectItem(name);
            _FireSelEvent = true;
        } // SelectView

        /// <summary>
        /// Selects the first saved view whose stored items equal the current selection in the same
        /// order, comparing names and values ignoring case. When none matches, "*" is selected.
        /// </summary>
        protected void AutoSelectView()
        {
            if (_SavedView == null) return;
            PropertyItems items = GetSelection();
            string view = null;

            foreach (PropertyItem item in _SavedView.Properties)
            {
                PropertyItems temp = GetSelection(item.Name);
                if (temp.Count == items.Count)
                {
                    bool cas = true;
                    for (int i = 0; i < items.Count; i++)
                    {
                        if (String.Compare(items[i].Name, temp[i].Name, StringComparison.OrdinalIgnoreCase) != 0 || String.Compare(items[i].Value, temp[i].Value, StringComparison.OrdinalIgnoreCase) != 0)
                        {
                            cas = false;
                            break;
                        }
                    }

                    if (cas)
                    {
                        view = item.Name;
                        break;
                    }
                } // if
            } // foreach

            SelectView(view);
        } // AutoSelectView

        /// <summary>
        /// Reloads the saved-views column from the store: "*" first, then one entry per saved view
        /// name, with "*" selected. Events stay off while it refills.
        /// </summary>
        protected void LoadViews()
        {
            if (!CanSaveView) return;

            _FireSelEvent = false;
            _SavedViewColumn.BeginUpdate();
            _SavedViewColumn.Clear();
            _SavedViewColumn.Add(UNSPECIFIED_TEXT);
            // LoadSavedView never returns null, so the Properties read on the next line is always
            // available.
            _SavedView = LoadSavedView();
            _SavedViewColumn.AddRange(_SavedView.Properties.Select(p => p.Name).ToArray());
            _SavedViewColumn.SelectedIndex = 0;
            _SavedViewColumn.EndUpdate();
            _SavedViewColumn.AutoSizeDropDownList();
            _FireSelEvent = true;
        } // LoadViews

        /// <summary>
        /// With "*" selected the user is asked for a new view name; otherwise the selected view is
        /// overwritten. Either way the whole StoreData is rewritten under the table name in the
        /// "SearchFilters" directory.
        /// </summary>
        protected void SaveView()
        {
            // While the save dialog is open, Store_OnAction rejects names that are already in use;
            // the callback is removed at the end.
            _Dialogs.Callback = Store_OnAction;
            if (_SavedViewColumn.SelectedIndex == 0)
            {
                if (_Dialogs.ShowSaveToStore(1411, null) == DialogResult.OK)
                {
                    StoreData sd = _Dialogs.SelStoreData;
                    _SavedView.Properties.Add(new PropertyItem(sd.Name, sd.Description));
                    _SavedView.SetSerialized(sd.Name, GetSelection(), typeof(PropertyItems));
                    _Store.GetDirectory("SearchFilters").WriteSerialized(_Table.TableName, _SavedView, typeof(StoreData));

                    _FireSelEvent = false;
                    _SavedViewColumn.BeginUpdate();
                    // The saved-views column is non-virtual, so Add returns the real index of the
                    // new entry and it can be selected directly.
                    _SavedViewColumn.SelectedIndex = _SavedViewColumn.Add(sd.Name);
                    _SavedViewColumn.EndUpdate();
                    _SavedViewColumn.AutoSizeDropDownList();

                    // Records the new view name on the current context's cache entry so that it is
                    // reselected when the context returns.
                    CacheItem ci = GetCache(SelId, SelType) ?? GetCache(SelCode, SelType);
                    if (ci != null) ci.SavedView = sd.Name;
                    _FireSelEvent = true;
                } // if
            }
            else
            {
                _SavedView.SetSerialized(_SavedViewColumn.SelectedText, GetSelection(), typeof(PropertyItems));
                _Store.GetDirectory("SearchFilters").WriteSerialized(_Table.TableName, _SavedView, typeof(StoreData));
            } // if

            _Dialogs.Callback = null;
        } // SaveView

        /// <summary>
        /// Asks for confirmation, removes the view's property and its serialized selection,
        /// rewrites the store, and then removes the entry and selects "*" with events off.
        /// </summary>
        protected void DeleteView()
        {
            if (TaskDialog.Show(ResModule.LoadResString(253, _SavedViewColumn.SelectedText), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) != TaskDialogButton.Yes) return;
            _SavedView.Properties.Remove(_SavedViewColumn.SelectedText);
            _SavedView.Remove(_SavedViewColumn.SelectedText);
            _Store.GetDirectory("SearchFilters").WriteSerialized(_Table.TableName, _SavedView, typeof(StoreData));
        
            _FireSelEvent = false;
            _SavedViewColumn.RemoveAt(_SavedViewColumn.SelectedIndex);
            _SavedViewColumn.SelectedIndex = 0;
            _SavedViewColumn.AutoSizeDropDownList();
            _FireSelEvent = true;
        } // DeleteView

        /// <summary>
        /// Save-dialog callback. Choosing a name that already exists shows a message and cancels
        /// the selection, so existing views can only be overwritten through the "selected view"
        /// path of SaveView.
        /// </summary>
        public void Store_OnAction(object sender, DialogActionEventArgs e)
        {
            if (e.Action != DialogAction.OnSelected) return;
            if (!(e.WParam is StoreData sd)) return;
            if (!_SavedView.Properties.Contains(sd.Name)) return;
            TaskDialog.Show(ResModule.LoadResString(254, sd.Name), TaskDialogIcon.Information, TaskDialogButton.OK);
            e.Cancel = true;
        } // Store_OnAction

        /// <summary>
        /// Returns an empty StoreData when there is no store, when no file exists for the table
        /// name, or when the file does not deserialize to StoreData.
        /// </summary>
        protected StoreData LoadSavedView()
        {
            StoreData view = new StoreData();
            StoreBase store = _Store?.GetDirectory("SearchFilters");
            if (store != null && store.FileExists(_Table.TableName)) view = store.ReadSerialized(_Table.TableName, typeof(StoreData)) as StoreData ?? new StoreData();
            return view;
        } // LoadSavedView

        #endregion

        #region Binding Methods...

        /// <summary>
        /// Shows "Loading..." at index 0 in the saved-views column and every dynamic column. A
        /// cached table for the current context is then loaded at once; otherwise a
        /// BackgroundWorker fetches the data.
        /// </summary>
        private void RunAsync()
        {
            if (Status.HasFlag(ActionStatus.Fetching)) Abort();
            _SavedViewColumn.Add(LOADING_TEXT);
            _SavedViewColumn.SelectedIndex = 0;

            foreach (Column cl in _FilterColumns)
            {
                cl.Add(LOADING_TEXT);
                cl.SelectedIndex = 0;
                cl.FireSelEvent = true;
            } // foreach

            CacheItem cache = GetCache(SelId, SelType) ?? GetCache(SelCode, SelType);
            if (cache != null && cache.HasTable)
            {
                using (new WaitCursor())
                {
                    // SyncColumns rebuilds only when the cached table's column count differs from
                    // the columns just built. LoadViews and LoadFilters then replace the
                    // "Loading..." entries.
                    _Table = cache.Table;
                    SyncColumns();
                    LoadViews();
                    LoadFilters();

                    if (cache.HasSelItems)
                    {
                        _SavedViewColumn.SelectItem(cache.SavedView);
                        SelectFilters(cache.SelItems);
                    } // if
                }
            }
            else
            {
                // The Fetching bit stays set until CancelAsync clears it after the worker
                // completes or is cancelled.
                Status |= ActionStatus.Fetching;
                _Aborted = false;

                AsyncThread = new BackgroundWorker { WorkerSupportsCancellation = true };
                AsyncThread.DoWork += AsyncThread_DoWork;
                AsyncThread.RunWorkerCompleted += AsyncThread_RunWorkerCompleted;
                AsyncThread.RunWorkerAsync();
            }
        } // RunAsync

        /// <summary>
        /// Runs on the worker thread. It exits at once when aborted or cancelled. Exceptions from
        /// AsyncDoWork are logged here, so they never reach RunWorkerCompleted as errors.
        /// </summary>
        private void AsyncThread_DoWork(object sender, DoWorkEventArgs e)
        {
            if (_Aborted || AsyncThread == null || AsyncThread.CancellationPending) return;

            Logger.StartTimer("FiltersView.AsyncThread_DoWork");
            try
            {
                AsyncDoWork(e);
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "FiltersView.AsyncThread_DoWork");
            }

            Logger.StopTimer("FiltersView.AsyncThread_DoWork");
        } // AsyncThread_DoWork

        /// <summary>
        /// Override to do the background fetch. It runs off the UI thread, so it must not touch
        /// controls.
        /// </summary>
        protected virtual void AsyncDoWork(DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// Runs on the thread that started the worker. The columns are rebuilt only when the worker
        /// was not aborted or cancelled and AsyncWorkCompleted accepts the result. The worker is
        /// torn down in both cases.
        /// </summary>
        private void AsyncThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_Aborted || AsyncThread == null || AsyncThread.CancellationPending || !AsyncWorkCompleted(e))
            {
                CancelAsync();
                return;
            } // if
            
            SyncColumns();
            LoadViews();
            LoadFilters();
            CancelAsync();
        } // AsyncThread_RunWorkerCompleted

        /// <summary>
        /// The base returns false, so without an override the fetched result is discarded and the
        /// columns keep "Loading...".
        /// </summary>
        protected virtual bool AsyncWorkCompleted(RunWorkerCompletedEventArgs e)
        {
            return false;
        }

        /// <summary>
        /// Asks the worker to stop while fetching and cancels the tasks while calibrating. It then
        /// detaches and disposes any worker and clears both flags, whatever state it was in.
        /// </summary>
        protected virtual void CancelAsync()
        {
            if (Status.HasFlag(ActionStatus.Fetching)) AsyncThread?.CancelAsync();
            if (Status.HasFlag(ActionStatus.Calibrating)) _CancellationSource?.Cancel();
            if (AsyncThread != null)
            {
                Logger.StopTimer("FiltersView.AsyncThread_DoWork");
                AsyncThread.DoWork -= AsyncThread_DoWork;
                AsyncThread.RunWorkerCompleted -= AsyncThread_RunWorkerCompleted;
                AsyncThread.Dispose();
                AsyncThread = null;
            } // if
            
            Status &= ~(ActionStatus.Fetching | ActionStatus.Calibrating);
        }

        /// <summary>
        /// Handles a change in a dynamic or static column. The change and the focused column are
        /// recorded before the gate check, so a change made while events are off is still reported
        /// later. Identical selection hashes end processing early.
        /// </summary>
        private void Filter_SelectionChanged(object sender)
        {
            _Aborted = false;
            _Changed = true;
            _FocusedColumn = sender as Column;
            if (!_FireSelEvent) return;

            StringBuilder sb = new StringBuilder(1024);
            bool filtered = false;
            bool simpleFiltered = false;
            foreach (Column cl in _FilterColumns)
            {
                // Every column contributes one line, so the combined hash changes whenever any
                // column's selection changes.
                sb.AppendLine(cl.GetSelectionHash());
                if (cl.IsFiltered()) filtered = true;
            }

            foreach (Column cl in _StaticColumns)
            {
                sb.AppendLine(cl.GetSelectionHash());
                if (cl.IsFiltered()) simpleFiltered = true;
            }

            string hash = WinGlobals.ComputeHashToStr(sb.ToString());
            if (String.CompareOrdinal(_PrevSelHash, hash) == 0) return;
            _PrevSelHash = hash;

            // A static column only updates _IsFiltered and raises the event, because static
            // choices do not narrow other lists. A dynamic column runs a full calibration instead.
            if (_StaticColumns.Contains(_FocusedColumn))
            {
                if (!simpleFiltered) _IsFiltered = filtered;
                if (!_IsFiltered && _ViewMode != FiltersViewMode.Simple)
                {
                    _IsFiltered = _StaticColumns.Any(cl => cl.IsFiltered());
                } // if

                RaiseSelectionChanged();
            }
            else CalibrateFilters(false);
        } // Filter_SelectionChanged

        private void txtSimple_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the text box behaves like pressing the search button.
            if (e.KeyCode == Keys.Return) pbGo_Click(txtSimple, EventArgs.Empty);
        } // txtSimple_KeyUp

        private void pbGo_Click(object sender, EventArgs e)
        {
            _Aborted = false;
            _Changed = true;
            // Clears the Ctrl flag so that a held Ctrl from earlier clicks cannot block this
            // explicit search.
            _CtlKey = false;
            _IsFiltered = !String.IsNullOrEmpty(txtSimple.Text.Trim());

            // The text box name is part of the hashed string, and an unchanged text raises
            // nothing.
            string hash = WinGlobals.ComputeHashToStr(txtSimple.Name + txtSimple.Text);
            if (String.CompareOrdinal(_PrevSelHash, hash) == 0) return;
            _PrevSelHash = hash;

            RaiseSelectionChanged();
        } // pbGo_Click

        private void View_SelectionChanged()
        {
            // Saved-view changes are ignored while columns are being built.
            if (!_FireSelEvent || Status.HasFlag(ActionStatus.Initializing)) return;

            _Aborted = false;
            if (_SavedViewColumn.IsFiltered())
            {
                // A filtered state is reloaded first so that selections from before do not mix
                // with the view's items.
                if (_IsFiltered) LoadFilters();
                SelectFilters(_SavedView.GetSerialized(_SavedViewColumn.SelectedText, typeof(PropertyItems)) as PropertyItems);
                _Changed = true;
                RaiseSelectionChanged();
                return;
            } // if

            // Choosing "*" clears all filters; any other index without a filter does nothing.
            if (_SavedViewColumn.SelectedIndex == 0) ResetFilters();
        } // View_SelectionChanged

        internal void FilterColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The saved-views column gets its own handler; every other column goes through the
            // filter path.
            if (sender.Equals(_SavedViewColumn)) View_SelectionChanged();
            else Filter_SelectionChanged(sender);
        }

        #endregion

        #region User Interface...

        /// <summary>
        /// Stretches the status and column panels over the whole control, loads the icons, places
        /// the menu button inside the simple-filter label, and creates the saved-views column,
        /// which stays hidden until BuildColumns shows it.
        /// </summary>
        private void InitializeControls()
        {
            pnlStatus.SetBounds(0, 0, Width, Height);
            pnlStatus.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            rtlPanel.SetBounds(0, 0, Width, Height);
            rtlPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            pnlSimple.SetBounds(0, 0, Width, pnlSimple.Height);
            pnlSimple.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            pbIcon.Image = RC.LoadGlbResImage(GlobalSysImages.FilterSmall, ImageSize.Small);
            pbGo.Image = RC.LoadGlbResImage(GlobalSysImages.Search, ImageSize.Small);

            lblSimpleFilter.Padding = new Padding(0, 2, 16, 2);
            lblSimpleFilter.Controls.Add(tbSimpleFilterMenu);

            tbSimpleFilterMenu.Location = new Point(pnlSimple.Width - 18, 3);
            tbSimpleFilterMenu.Size = new Size(16, 16);
            tbSimpleFilterMenu.Font = new Font(GlobalFonts.WebdingsFont.FontFamily, 12f);
            tbSimpleFilterMenu.Margin = Padding.Empty;
            tbSimpleFilterMenu.Padding = new Padding(1, 0, 0, 1);
            tbSimpleFilterMenu.Text = "6"; // StandardDropdownGlyph

            _SavedViewColumn = new Column(this, false, true)
            {
                Name = "sfcSavedViews",
                Text = "Saved Views",
                Compact = _ViewMode == FiltersViewMode.Compact,
                SelectionMode = SelectionMode.One,
                Dock = DockStyle.Fill,
                FireSelEvent = true,
                Visible = false
            };
        }

        protected override void OnCreateControl()
        {
            // Applies the application theme first, then pushes the resulting colours to the child
            // controls and columns.
            base.OnCreateControl();
            ObteTo.Gdm.Settings.SettingsManager.ApplyTheme(this);
            UpdateTheme();
        }

        #endregion

        #region Event Wires...

        private void tbSimpleFilterMenu_Click(object sender, EventArgs e)
        {
            ShowHeaderMenu();
        }

        private void lblSimpleFilter_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) ShowHeaderMenu();
        }

        /// <summary>
        /// Builds the popup each time it opens. TPM_RETURNCMD makes ShowPopup return the chosen id
        /// instead of dispatching it, and the switch below acts on it. The numeric ids used in
        /// AddEx must match the case labels.
        /// </summary>
        internal void ShowHeaderMenu()
        {
            if (_Dialogs == null) return;
            CommandBar cp = _Dialogs.CmdPopup;
            cp.Clear();

            // Save and delete appear only in column mode. They are enabled only when a filter or a
            // saved view is selected and the table has a name to store under.
            if (CanSaveView && rtlPanel.Visible)
            {
                bool hasEntity = !String.IsNullOrEmpty(_Table?.TableName);
                cp.AddEx(XTPControlType.xtpControlButton, CmdIds.SaveView, "Save View").Enabled = _IsFiltered && hasEntity;
                cp.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteSavedView, "Delete View").Enabled = _SavedViewColumn.IsFiltered() && hasEntity;
            } // if

            if (!_DisableView)
            {
                cp.AddEx(XTPControlType.xtpControlRadioButton, 965, "Simple", CommandBarControlOption.TextBelow).Checked = _ViewMode == FiltersViewMode.Simple;
                cp.AddEx(XTPControlType.xtpControlRadioButton, 967, "Compact").Checked = _ViewMode == FiltersViewMode.Compact;
                cp.AddEx(XTPControlType.xtpControlRadioButton, 968, "Standard").Checked = _ViewMode == FiltersViewMode.Standard;
            } // if

            if (rtlPanel.Visible) cp.AddEx(XTPControlType.xtpControlButton, CmdIds.BestFit, "Auto Fit", CommandBarControlOption.TextBelow).Enabled = _ViewMode != FiltersViewMode.Simple;

            // Starts a new menu group in Simple mode, where no item is added above it.
            cp.AddEx(XTPControlType.xtpControlButton, 761, "Reset").BeginGroup = !rtlPanel.Visible;
            if (_AllowRefresh) cp.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, "Refresh", CommandBarControlOption.TextBelow);

            int id = cp.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD);
            cp.Clear();
            
            switch (id)
            {
                case CmdIds.SaveView:
                    SaveView();
                    break;

                case CmdIds.DeleteSavedView:
                    DeleteView();
                    break;

                case 965:
                    SetViewMode(FiltersViewMode.Simple);
                    break;

                case 967:
                    SetViewMode(FiltersViewMode.Compact);
                    break;

                case 968:
                    SetViewMode(FiltersViewMode.Standard);
                    break;

                case 761:
                    ResetFilters();
                    // Reset also returns the saved-views column to "*" when it has entries.
                    if (_SavedViewColumn.HasItems) _SavedViewColumn.SelectedIndex = 0;
                    break;

                case CmdIds.BestFit:
                    // The fitted widths are saved right away so that they survive a rebuild of the
                    // columns.
                    rtlPanel.AutoFitColumns();
                    SaveLayout();
                    break;

                case CmdIds.Refresh:
                    RaiseRefreshFilters(this, EventArgs.Empty);
                    break;
            } // switch
        }
        #endregion

        #region Others...

        #region Events...

        public event EventHandler SelectionChanged
        {
            // Handlers are kept in a list. Adding the same handler twice makes it run twice, and
            // removing takes out one occurrence.
            add { (e_SelectionChanged ?? (e_SelectionChanged = new List<EventHandler>())).Add(value); }
            remove { e_SelectionChanged?.Remove(value); }
        }

        protected internal void RaiseSelectionChanged(object sender, EventArgs e)
        {
            // Handlers run in subscription order. An exception in one handler stops the rest.
            e_SelectionChanged?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Reports a pending change unless Ctrl is held, since ProcessKeyPreview flushes it on
        /// release. The current selection and saved view are written into the context's cache entry
        /// before listeners are told.
        /// </summary>
        protected internal void RaiseSelectionChanged()
        {
            if (!_Changed || _CtlKey || GdmGlobals.IsCtrlPressed) return;
            CacheItem cache = GetCache(SelId, SelType) ?? GetCache(SelCode, SelType);
            if (cache != null)
            {
                cache.SelItems = GetSelection();
                cache.SavedView = _SavedViewColumn.SelectedText;
            }
            
            Application.DoEvents();
            _Changed = false;
            RaiseSelectionChanged(this, EventArgs.Empty);
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Watches key messages in child controls. Ctrl down starts holding events back; Ctrl
            // up stops it and flushes any change made meanwhile.
            if (!_CtlKey && m.Msg == WinConstants.WM_KEYDOWN && m.WParam.ToInt32() == (int)Keys.ControlKey)
            {
                _CtlKey = true;
            }
            else if (_CtlKey && m.Msg == WinConstants.WM_KEYUP && m.WParam.ToInt32() == (int)Keys.ControlKey)
            {
                _CtlKey = false;
                if (_Changed) RaiseSelectionChanged();
            } // if

            return base.ProcessKeyPreview(ref m);
        }

        public event EventHandler TogglePane
        {
            add { (e_TogglePane ?? (e_TogglePane = new List<EventHandler>())).Add(value); }
            remove { e_TogglePane?.Remove(value); }
        }

        protected internal void RaiseTogglePane(object sender, EventArgs e)
        {
            e_TogglePane?.ForEach(h => h?.Invoke(sender, e));
        }

        public event EventHandler ViewChanging
        {
            add { (e_ViewChanging ?? (e_ViewChanging = new List<EventHandler>())).Add(value); }
            remove { e_ViewChanging?.Remove(value); }
        }

        protected internal void RaiseViewChanging(object sender, EventArgs e)
        {
            e_ViewChanging?.ForEach(h => h?.Invoke(sender, e));
        } // RaiseViewChanging

        public event EventHandler ViewChanged
        {
            add { (e_ViewChanged ?? (e_ViewChanged = new List<EventHandler>())).Add(value); }
            remove { e_ViewChanged?.Remove(value); }
        }

        protected internal void RaiseViewChanged(object sender, EventArgs e)
        {
            e_ViewChanged?.ForEach(h => h?.Invoke(sender, e));
        }

        public event EventHandler RefreshFilters
        {
            add { (e_RefreshFilters ?? (e_RefreshFilters = new List<EventHandler>())).Add(value); }
            remove { e_RefreshFilters?.Remove(value); }
        }

        protected internal void RaiseRefreshFilters(object sender, EventArgs e)
        {
            e_RefreshFilters?.ForEach(h => h?.Invoke(sender, e));
        }

        public event EventHandler LoadComplete
        {
            add { (e_LoadComplete ?? (e_LoadComplete = new List<EventHandler>())).Add(value); }
            remove { e_LoadComplete?.Remove(value); }
        }

        protected internal void RaiseLoadComplete(object sender, EventArgs e)
        {
            e_LoadComplete?.ForEach(h => h?.Invoke(sender, e));
        }

        public event EventHandler StatusChanged
        {
            add { (e_StatusChanged ?? (e_StatusChanged = new List<EventHandler>())).Add(value); }
            remove { e_StatusChanged?.Remove(value); }
        }

        protected internal void RaiseStatusChanged(object sender, EventArgs e)
        {
            e_StatusChanged?.ForEach(h => h?.Invoke(sender, e));
        }

        #endregion

        #region Interface...

        protected void SetTable(DataTable table)
        {
            // A null table is replaced by an empty one, so readers of _Table never see null.
            _Table = table ?? new DataTable();
        } // SetTable

        [Browsable(false)]
        protected DataTable OriginalView
        {
            get { return _Table; }
        } // OriginalView

        [Browsable(false)]
        public DataTable FilteredView
        {
            // Falls back to the source table when no filtered view is tracked.
            get { return _View ?? _Table; }
        } // FilteredView

        [Browsable(false)]
        public bool IsFiltered
        {
            get { return _IsFiltered; }
        } // IsFiltered

        [Browsable(false)]
        public bool HasColumns
        {
            get { return _FilterColumns.Count > 0 || _StaticColumns.Count > 0; }
        } // HasColumns

        [Browsable(false)]
        public bool IsBusy
        {
            // True while any ActionStatus bit is set.
            get { return _Status != ActionStatus.None; }
        } // IsBusy

        [Browsable(false)]
        protected ActionStatus Status
        {
            get { return _Status; }
            // Every assignment, including the |= and &= forms used elsewhere, raises StatusChanged
            // even when the value does not change.
            set
            {
                _Status = value;
                RaiseStatusChanged(this, EventArgs.Empty);
            }
        } // Status

        protected bool Aborted
        {
            get { return _Aborted; }
        } // Aborted

        /// <summary>
        /// Sets the abort flag, lets pending messages run so that loops and handlers can see it,
        /// and then cancels the worker and tasks.
        /// </summary>
        public void Abort()
        {
            if (!IsBusy) return;
            _Aborted = true;
            Application.DoEvents();
            CancelAsync();
        } // Abort

        [DefaultValue(false)]
        public bool DisableView
        {
            get { return _DisableView; }
            set { _DisableView = value; }
        } // DisableView

        private bool CanSaveView
        {
            // Views need all four: AllowViews set, Initialize called, a store, and access to that
            // store.
            get { return (_AllowViews && _Initialized && _Store != null && _Store.HasAccess); }
        }

        [DefaultValue(false)]
        public bool AllowViews
        {
            get { return _AllowViews; }
            set { _AllowViews = value; }
        } // AllowViews

        [DefaultValue(false)]
        public bool AllowRefresh
        {
            get { return _AllowRefresh; }
            set { _AllowRefresh = value; }
        } // AllowRefresh

        [DefaultValue(false)]
        public bool HideEmptyColumns
        {
            get { return _HideEmptyColumns; }
            set { _HideEmptyColumns = value; }
        } // HideEmptyColumns

        [DefaultValue(true)]
        public bool MultiSelect
        {
            get { return _MultiSelect; }
            set { _MultiSelect = value; }
        } // MultiSelect

        [DefaultValue(false)]
        public bool TrackFilteredView
        {
            get { return _TrackFilteredView; }
            set { _TrackFilteredView = value; }
        } // TrackFilteredView

        [DefaultValue(true)]
        public bool UseAsyncTasks
        {
            get { return _UseAsyncTasks; }
            set { _UseAsyncTasks = value; }
        } // UseAsyncTasks

        [DefaultValue(true)]
        public bool UseVirtualLists
        {
            get { return _UseVirtualLists; }
            set { _UseVirtualLists = value; }
        } // UseVirtualLists

        [DefaultValue(FiltersViewMode.Standard)]
        public FiltersViewMode ViewMode
        {
            get { return _ViewMode; }
            // Values for which IsBetween(0, 2) is false fall back to Standard. The setter always
            // runs SetViewMode, even when the mode does not change.
            set { SetViewMode(Convert.ToInt32(value).IsBetween(0, 2) ? value : FiltersViewMode.Standard); }
        } // ViewMode

        protected override Size DefaultMinimumSize
        {
            get { return new Size(100, 40); }
        } // DefaultMinimumSize

        protected override Size DefaultSize
        {
            get { return new Size(300, 100); }
        } // DefaultSize

        protected int SelId
        {
            get { return _SelId; }
            set { _SelId = value; }
        } // SelId

        protected string SelCode
        {
            get { return _SelCode; }
            set { _SelCode = value; }
        } // SelCode

        protected KeyRefType SelType
        {
            get { return _SelType; }
            set { _SelType = value; }
        } // SelType

        #endregion

        #region Tooltips...

        /// <summary>
        /// Picks the tooltip by the hovered part: the menu button, the saved-views column, a value
        /// list with counts, or the title.
        /// </summary>
        private void ShowToolTip(Column column, object sender)
        {
            if (sender is ToolButton)
            {
                ShowToolTip(((Control)sender).Handle, "View Filters", "Contains view commands");
                return;
            } // if

            if (column.Equals(_SavedViewColumn))
            {
                ShowToolTip(((Control)sender).Handle, "Saved Views", "List of saved views");
                return;
            } // if

            if (sender is ComboBox || sender is ListBox)
            {
                // Filtered shows the listed values without "*", and 0 when the list is not
                // narrowed. Example: TotalSize 40 with 12 values plus "*" shows "Filtered: 12,
                // Total: 40"; the full list of 41 entries shows "Filtered: 0".
                string info = String.Format("Selected: {0}, Filtered: {1}, Total: {2}", column.GetSelectedCount(), column.TotalSize == column.Count - 1 ? 0 : column.Count - 1, column.TotalSize);
                ShowToolTip(((Control)sender).Handle, column.Name, column.HeaderText, info);
                return;
            } // if

            ShowToolTip(((Control)sender).Handle, column.Name, column.HeaderText);
        } // ShowToolTip

        /// <summary>
        /// A new handle gets a fresh tooltip. Hovering again over the same handle while the tip is
        /// visible hides it instead. The title is set only when it differs from the text, ignoring
        /// case.
        /// </summary>
        private void ShowToolTip(IntPtr handle, string title, string text, string info = null)
        {
            if (_ToolTip == null || !_ToolTip.Handle.Equals(handle))
            {
                HideToolTip();
                _ToolTip = new ContextToolTip(handle) { MaxWidth = 700 };
            }
            else if (_ToolTip.IsVisible)
            {
                HideToolTip();
                return;
            } // if

            if (String.Compare(title, text, StringComparison.OrdinalIgnoreCase) != 0) _ToolTip.ToolTipTitle = title;
            if (!String.IsNullOrEmpty(info))
            {
                // Tips with an info line wait 2100 ms and show the info under the text.
                _ToolTip.InitialDelay = 2100;
                _ToolTip.ToolTipText = (text ?? title) + "\r\n" + info;
                return;
            } // if

            _ToolTip.ToolTipText = text ?? title;
        } // ShowToolTip

        /// <summary>
        /// Drops the instance as well, so the next hover creates a new tooltip.
        /// </summary>
        private void HideToolTip()
        {
            if (_ToolTip != null)
            {
                _ToolTip.ToolTipTitle = null;
                _ToolTip.ToolTipText = null;
                _ToolTip.Hide();
            } // if

            _ToolTip = null;
        } // HideToolTip

        private void lblSimpleFilter_MouseHover(object sender, EventArgs e)
        {
            ShowToolTip(lblSimpleFilter.Handle, "Filter By", "Type any expression to filter the results");
        }

        private void lblSimpleFilter_MouseLeave(object sender, EventArgs e)
        {
            HideToolTip();
        }

        private void rtlPanel_MouseHover(object sender, EventArgs e)
        {
            HideToolTip();
        }

        private void rtlPanel_MouseLeave(object sender, EventArgs e)
        {
            HideToolTip();
        }

        /// <summary>
        /// A width dragged by the user is saved at once into the cache entry and the fallback.
        /// </summary>
        private void rtlPanel_UserResize(object sender, EventArgs e)
        {
            SaveLayout();
        }

        #endregion

        #region Theme...

        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // The status label follows the control's background.
                base.BackColor = value;
                lblStatus.BackColor = value;
            } // set
        }

        /// <summary>
        /// Each header colour setter pushes the change to the columns through UpdateTheme at once.
        /// </summary>
        public Color HeaderBackColor
        {
            get { return _HeaderBackColor; }
            set
            {
                _HeaderBackColor = value;
                UpdateTheme();
            }
        }

        public Color HeaderForeColor
        {
            get { return _HeaderForeColor; }
            set
            {
                _HeaderForeColor = value;
                UpdateTheme();
            }
        }

        public Color MenuButtonForeColor
        {
            get { return _MenuButtonForeColor; }
            set
            {
                _MenuButtonForeColor = value;
                UpdateTheme();
            }
        }

        public Color MenuButtonHoverColor
        {
            get { return _MenuButtonHoverColor; }
            set
            {
                _MenuButtonHoverColor = value;
                UpdateTheme();
            }
        }

        /// <summary>
        /// Picks colours for the current global theme; themes not listed get system colours. The
        /// private fields are set directly so that the theme is pushed once by the UpdateTheme call
        /// at the end rather than once per colour.
        /// </summary>
        public static void ApplyTheme(FiltersView control)
        {
            switch (GlobalSettings.VisualTheme)
            {
                #region Colors...

                case VisualTheme.Blue:
                case VisualTheme.Scenic:
                    control.BackColor = Color.FromArgb(187, 206, 230);
                    control._HeaderBackColor = Color.FromArgb(236, 243, 250);
                    control._HeaderForeColor = SystemColors.ControlText;
                    control._MenuButtonForeColor = SystemColors.ControlDarkDark;
                    control._MenuButtonHoverColor = SystemColors.ControlText;
                    break;

                case VisualTheme.Silver:
                    control.BackColor = Color.FromArgb(221, 225, 230);
                    control._HeaderBackColor = Color.FromArgb(243, 246, 248);
                    control._HeaderForeColor = SystemColors.ControlText;
                    control._MenuButtonForeColor = SystemColors.ControlDarkDark;
                    control._MenuButtonHoverColor = SystemColors.ControlText;
                    break;

                case VisualTheme.LightGray:
                    control.BackColor = Color.FromArgb(130, 135, 144);
                    control._HeaderBackColor = Color.FromArgb(230, 230, 230);
                    control._HeaderForeColor = SystemColors.ControlText;
                    control._MenuButtonForeColor = SystemColors.ControlDarkDark;
                    control._MenuButtonHoverColor = SystemColors.ControlText;
                    break;

                case VisualTheme.DarkGray:
                    control.BackColor = Color.FromArgb(160, 160, 160);
                    control._HeaderBackColor = Color.FromArgb(102, 102, 102);
                    control._HeaderForeColor = Color.FromArgb(200, 200, 200);
                    control._MenuButtonForeColor = Color.FromArgb(200, 200, 200);
                    control._MenuButtonHoverColor = Color.FromArgb(240, 240, 240);
                    break;

                case VisualTheme.Black:
                    control.BackColor = Color.FromArgb(68, 68, 68);
                    control._HeaderBackColor = Color.FromArgb(35, 35, 35);
                    control._HeaderForeColor = Color.FromArgb(200, 200, 200);
                    control._MenuButtonForeColor = Color.FromArgb(200, 200, 200);
                    control._MenuButtonHoverColor = Color.FromArgb(240, 240, 240);
                    break;

                case VisualTheme.Colorful:
                    control.BackColor = Color.FromArgb(220, 220, 220);
                    control._HeaderBackColor = Color.FromArgb(255, 255, 255);
                    control._HeaderForeColor = SystemColors.ControlText;
                    control._MenuButtonForeColor = SystemColors.ControlDarkDark;
                    control._MenuButtonHoverColor = SystemColors.ControlText;
                    break;

                case VisualTheme.White:
                    control.BackColor = Color.FromArgb(230, 230, 230);
                    control._HeaderBackColor = Color.FromArgb(255, 255, 255);
                    control._HeaderForeColor = SystemColors.ControlText;
                    control._MenuButtonForeColor = SystemColors.ControlDarkDark;
                    control._MenuButtonHoverColor = SystemColors.ControlText;
                    break;

                case VisualTheme.Standard:
                    control.BackColor = Color.FromArgb(45, 63, 92);
                    control._HeaderBackColor = Color.FromArgb(188, 199, 216);
                    control._HeaderForeColor = SystemColors.ControlText;
                    control._MenuButtonForeColor = SystemColors.ControlDarkDark;
                    control._MenuButtonHoverColor = SystemColors.ControlText;
                    break;

                default:
                    control.BackColor = SystemColors.Control;
                    control._HeaderBackColor = SystemColors.GradientInactiveCaption;
                    control._HeaderForeColor = SystemColors.ControlText;
                    control._MenuButtonForeColor = SystemColors.ControlDarkDark;
                    control._MenuButtonHoverColor = SystemColors.ControlText;
                    break;

                #endregion
            } // switch

            control.UpdateTheme();
        }

        protected internal void UpdateTheme()
        {
            #region Colors...

            // Resets the status text to the initializing message on every theme update.
            lblStatus.Text = INITIALIZING_TEXT;
            pnlSimple.BackColor = rtlPanel.BackColor = lblStatus.BackColor = BackColor;
            lblStatus.ForeColor = ControlPaint.Light(ForeColor);

            pnlSimpleFilter.BackColor = txtSimple.BackColor = BackColor;
            txtSimple.ForeColor = ForeColor;
            // Columns pick up the header and menu colours; the lists may still be null while the
            // constructor runs.
            _SavedViewColumn?.UpdateTheme();
            _FilterColumns?.ForEach(cl => cl.UpdateTheme());
            _StaticColumns?.ForEach(cl => cl.UpdateTheme());

            lblSimpleFilter.BackColor = _HeaderBackColor;
            lblSimpleFilter.ForeColor = _HeaderForeColor;
            tbSimpleFilterMenu.BackColor = _HeaderBackColor;
            tbSimpleFilterMenu.ForeColor = _MenuButtonForeColor;
            tbSimpleFilterMenu.HoverForeColor = tbSimpleFilterMenu.CheckedForeColor = _MenuButtonHoverColor;

            #endregion
        }

        #endregion

        [DefaultValue(false)]
        public bool Initialized
        {
            get { return _Initialized; }
        }

        public void Initialize(CommonDialogs dialogs)
        {
            Initialize(dialogs, null);
        }

        /// <summary>
        /// Runs once. A null dialogs argument is ignored and later calls change nothing, so the
        /// store cannot be swapped afterwards.
        /// </summary>
        public void Initialize(CommonDialogs dialogs, StoreBase store)
        {
            if (_Initialized || dialogs == null) return;
            _Dialogs = dialogs;
            _Store = store;
            _Initialized = true;
        }

        #endregion

        #region UI Configs...
        /// <summary>
        /// Forces a layout pass on the column panel and the control, then lets it paint.
        /// </summary>
        public void RecalcLayout()
        {
            SuspendLayout();
            rtlPanel.SuspendLayout();
            rtlPanel.PerformLayout();
            rtlPanel.ResumeLayout();
            PerformLayout();
            ResumeLayout();
            Application.DoEvents();
        }

        /// <summary>
        /// Captures the saved-view index and the selection in the old mode's encoding, switches
        /// modes, and reapplies both. Example: Standard City with Oslo and Rome is stored as "AND =
        /// Oslo\nOR = Rome"; after switching to Compact only Oslo is selected.
        /// </summary>
        protected void SetViewMode(FiltersViewMode viewMode)
        {
            int index = _SavedViewColumn.SelectedIndex;
            PropertyItems selItems = GetSelection();
            _ViewMode = viewMode;
            RaiseViewChanging(this, EventArgs.Empty);

            pnlStatus.Visible = true;
            rtlPanel.SuspendLayout();
            Application.DoEvents();

            if (_ViewMode == FiltersViewMode.Simple)
            {
                rtlPanel.Visible = false;
                pnlSimple.Visible = true;
                PopulateAutoCompleteSource();
                txtSimple.Select();
                WinGlobals.SetCueBanner(txtSimple, "Type expression to filter results...");
            }
            else
            {
                rtlPanel.Visible = true;
                pnlSimple.Visible = false;

                // Changing Compact rebuilds each column's visible control, which is why the
                // selection was captured first.
                _SavedViewColumn.Compact = _ViewMode == FiltersViewMode.Compact;
                _FilterColumns.ForEach(cl =>
                {
                    cl.Compact = _ViewMode == FiltersViewMode.Compact;
                }
                ); // ForEach

                _StaticColumns.ForEach(cl =>
                {
                    cl.Compact = _ViewMode == FiltersViewMode.Compact;
                }
                ); // ForEach
            } // if

            _SavedViewColumn.SelectedIndex = index;
            // SelectFilters decodes the captured PropertyItems in the new mode. In Simple mode it
            // writes the values into the text box.
            SelectFilters(selItems);

            // A selection that does not survive the switch, such as one decoding to nothing, is
            // reset so the lists show full values.
            if (_ViewMode != FiltersViewMode.Simple && !HasSelection()) ResetFilters();
            rtlPanel.PerformLayout();
            rtlPanel.ResumeLayout();

            pnlStatus.Visible = false;
            Application.DoEvents();
            RaiseViewChanged(this, EventArgs.Empty);
        } // SetViewMode

        private void PopulateAutoCompleteSource(bool reset = false)
        {
            // Runs only while the autocomplete list is empty, so it is filled once per table until
            // ClearFilters empties it.
            if (reset || txtSimple.AutoCompleteCustomSource.Count != 0) return;

            Logger.StartTimer("PopulateAutoCompleteSource");
            using (new WaitCursor())
            {
                // Gathers the values of every table column into one set, ignoring case, sorts
                // them, and loads them as the text box suggestions.
                HashSet<string> values = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (DataColumn dc in _Table.Columns)
                {
                    values.AddRange(_Table.GetValues<string>(dc.ColumnName, true));
                } // foreach

                string[] items = values.ToArray();
                Array.Sort(items);

                txtSimple.AutoCompleteCustomSource.Clear();
                txtSimple.AutoCompleteCustomSource.AddRange(items);
            } // using

            Logger.StopTimer("PopulateAutoCompleteSource");
        } // PopulateAutoCompleteSource
        #endregion
    }
}

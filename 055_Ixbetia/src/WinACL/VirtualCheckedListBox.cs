  /*
   * An owner-drawn virtual list box that draws a check box beside each item. It stores no check
   * state of its own: every read goes through OnVirtualItemNeeded, which fills
   * VirtualItemEventArgs.CheckState. Every change is passed to ItemCheck handlers, and the control
   * repaints if the final NewValue differs from the old state. Mouse and keyboard toggling arrive
   * through reflected LBN_SELCHANGE and LBN_DBLCLK notifications, which call ProcessSelChange,
   * while reflected virtual-key messages mark navigation keys so that moving the selection does
   * not toggle. Two registered window messages let other code read and write check state through
   * the window handle.
   */
  using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Ixbetia.WinAGL;
using Ixbetia.WinAPI;

namespace Ixbetia.WinACL {
[DesignerCategory("Generic"), ToolboxBitmap(typeof(CheckedListBox))]
[DebuggerStepThrough]
public class VirtualCheckedListBox : VirtualListBox {
//----MEMBERS----------------------------------------
//

private bool _CheckOnClick;
/// <summary>
/// Set true by WmReflectVKeyToItem for navigation keys and cleared by a click or any other key, so
/// that a selection change caused by arrow or paging keys does not toggle a check.
/// </summary>
private bool _SkipSel;

/// <summary>
/// Side length of the check glyph in pixels. It starts at 13, and OnDrawItem overwrites it with the
/// measured glyph width when visual styles are on; OnMeasureItem and the layout also use it.
/// </summary>
private int _DefaultCheckSize = 13;
/// <summary>
/// Used by ProcessSelChange to detect a selection that lands on the already selected item, such as
/// a second click, which toggles that item even without CheckOnClick.
/// </summary>
private int _LastSelectedIndex = -1;
/// <summary>
/// Inverse of ThreeDCheckBoxes, so the default of false for that property matches this true.
/// </summary>
private bool _Flat = true;

//----CONSTANTS--------------------------------------
//

private const int LB_CHECKED = 1;
private const int LB_UNCHECKED = 0;
private const int LB_ERROR = -1;

private const int BORDER_SIZE = 1;       // vc6.0 : includes up-border, down-border, lef-border or right-border
private const int BORDER_HEIGHT = 2;     // vc6.0 : only for height - up-border and down-border, both

/// <summary>
/// The 0x2000 offset is the WinForms reflection base added to WM_VKEYTOITEM (0x2E) and
/// WM_CHARTOITEM (0x2F) when the parent sends these notifications back to the list box.
/// </summary>
private const int WM_REFLECT_VKEYTOITEM = 0x202E;
private const int WM_REFLECT_CHARTOITEM = 0x202F;
private const int LB_SETITEMHEIGHT = 0x01A0;
/// <summary>
/// Makes the native list box send WM_VKEYTOITEM, which WndProc receives reflected as
/// WM_REFLECT_VKEYTOITEM.
/// </summary>
private const int LBS_WANTKEYBOARDINPUT = 0x0400;
private const int LBN_SELCHANGE = 1;
private const int LBN_DBLCLK = 2;

/// <summary>
/// Registered message ids are the same in every process that registers the same name, so other
/// windows can query or set check states with them.
/// </summary>
private static readonly int VCL_GETCHECKSTATE = WinDeclarations.RegisterWindowMessage("VCL_GETCHECKSTATE");
private static readonly int VCL_SETCHECKSTATE = WinDeclarations.RegisterWindowMessage("VCL_SETCHECKSTATE");

//----CONSTRUCTORS-----------------------------------
//

public VirtualCheckedListBox() : base() {
  // Forced to One because the SelectionMode override accepts only One or None.
  base.SelectionMode = SelectionMode.One;
}

//----PROPERTIES-------------------------------------
//

[ DefaultValue(false) ]
public bool CheckOnClick {
  get { return _CheckOnClick; }
  set { _CheckOnClick = value; }
}

[ DefaultValue(false) ]
public bool ThreeDCheckBoxes {
  get { return !_Flat; }
  set {
    // _Flat equal to !value already means the requested state, so the method returns. Example:
    // _Flat true and value false gives _Flat != value, so nothing changes.
    if (_Flat != value) { return; }
    _Flat = !value;
    Invalidate();
  }
}

//----EVENTS-----------------------------------------
//

public event ItemCheckEventHandler ItemCheck {
  // Handlers are kept in a lazily created list; adding the same delegate twice makes it run twice.
  add {
    if (e_ItemCheck == null)
      e_ItemCheck = new List<ItemCheckEventHandler>();

    e_ItemCheck.Add(value);
  }
  remove {
    if (e_ItemCheck != null) {
      e_ItemCheck.Remove(value);
    }
  }
}

protected void RaiseItemCheck(object sender, ItemCheckEventArgs e) {
  if (e_ItemCheck != null) {
    // GetRange iterates over a copy, so a handler may subscribe or unsubscribe during dispatch
    // without disturbing the loop.
    e_ItemCheck.GetRange(0, e_ItemCheck.Count).ForEach(h => { h?.Invoke(sender, e); });
  }
}

protected virtual void OnItemCheck(ItemCheckEventArgs e) {
  RaiseItemCheck(this, e);
}

//----PUBLIC-METHODS---------------------------------
//

public string[] GetCheckedValues() {
  return GetValues(GetCheckedIndexes());
}

public object[] GetCheckedItems() {
  return GetItems(GetCheckedIndexes());
}

/// <summary>
/// Asks the virtual source for every item in turn, so the cost grows with ItemsCount; Indeterminate
/// items are included because GetIndexChecked treats any nonzero state as checked.
/// </summary>
public int[] GetCheckedIndexes() {
  List<int> arrIndexes = new List<int>(ItemsCount);
  for (int i = 0; i < ItemsCount; i++) {
    if (GetIndexChecked(i)) {
      arrIndexes.Add(i);
    }
  }
  return arrIndexes.ToArray();
}

public string[] GetCheckedValues(CheckState state) {
  return GetValues(GetCheckedIndexes(state));
}

public object[] GetCheckedItems(CheckState state) {
  return GetItems(GetCheckedIndexes(state));
}

public int[] GetCheckedIndexes(CheckState state) {
  List<int> arrIndexes = new List<int>(ItemsCount);
  for (int i = 0; i < ItemsCount; i++) {
    if (GetIndexCheckState(i) == state) {
      arrIndexes.Add(i);
    }
  }
  return arrIndexes.ToArray();
}

// ==================
public bool GetIndexChecked(int index) {
  // CheckState.Unchecked is 0, so both Checked and Indeterminate return true.
  return (GetIndexCheckState(index) != 0);
}
//
public CheckState GetIndexCheckState(int index) {
  if ((index < -1) || (index >= ItemsCount)) {
    throw new ArgumentOutOfRangeException("index");
  }
  // The state comes only from whatever OnVirtualItemNeeded writes into the event args.
  VirtualItemEventArgs e = new VirtualItemEventArgs(index);
  OnVirtualItemNeeded(e);
  return e.CheckState;
}
//
public void SetItemChecked(object item, bool state) {
  SetItemCheckState(item, (state) ? CheckState.Checked : CheckState.Unchecked);
}
//
public void SetItemCheckState(object item, CheckState state) {
  // An item that is not found (index -1) is ignored silently.
  int index = GetItemIndex(item);
  if (index > -1) {
    SetIndexCheckState(index, state);
  }
}
//
public void SetValueChecked(string value, bool state) {
  SetValueCheckState(value, (state) ? CheckState.Checked : CheckState.Unchecked);
}
//
public void SetValueCheckState(string value, CheckState state) {
  int index = GetValueIndex(value);
  if (index > -1) {
    SetIndexCheckState(index, state);
  }
}
//
public void SetIndexChecked(int index, bool state) {
  SetIndexCheckState(index, (state) ? CheckState.Checked : CheckState.Unchecked);
}

public void SetIndexCheckState(int index, CheckState state) {
  if ((index < -1) || (index >= ItemsCount)) {
    throw new ArgumentOutOfRangeException("index");
  }
  VirtualItemEventArgs eVirtualItem = new VirtualItemEventArgs(index);
  OnVirtualItemNeeded(eVirtualItem);

  // No ItemCheck event is raised when the requested state already holds.
  if (state == eVirtualItem.CheckState) {
    return;
  }
  // Handlers receive the requested and current states and may change NewValue; only an outcome
  // that differs from the current state causes a repaint of that row.
  ItemCheckEventArgs eItemCheck = new ItemCheckEventArgs(index, state, eVirtualItem.CheckState);
  OnItemCheck(eItemCheck);

  if (eItemCheck.NewValue != eVirtualItem.CheckState) {
    InvalidateItem(index);
  }
}

public void CheckAll() {
  // Null stands for every index in SetIndexesCheckState.
  SetIndexesCheckState(null, CheckState.Checked);
}

public void UncheckAll() {
  SetIndexesCheckState(null, CheckState.Unchecked);
}

public void SetItemsChecked(object[] items, bool state) {
  SetItemsCheckState(items, (state) ? CheckState.Checked : CheckState.Unchecked);
}

public void SetItemsCheckState(object[] items, CheckState state) {
  int[] arrIndexes = GetItemIndexes(items);
  // This early return matters because an empty array passed on would be widened to all items by
  // SetIndexesCheckState.
  if (arrIndexes.Length == 0) { return; }
  SetIndexesCheckState(arrIndexes, state);
}

public void SetValuesChecked(string[] values, bool state) {
  SetValuesCheckState(values, (state) ? CheckState.Checked : CheckState.Unchecked);
}

public void SetValuesCheckState(string[] values, CheckState state) {
  int[] arrIndexes = GetValueIndexes(values);
  if (arrIndexes.Length == 0) { return; }
  SetIndexesCheckState(arrIndexes, state);
}

public void SetIndexesChecked(int[] indexes, bool state) {
  SetIndexesCheckState(indexes, (state) ? CheckState.Checked : CheckState.Unchecked);
}

public void SetIndexesCheckState(int[] indexes, CheckState state) {
  if (ItemsCount < 1) { return; }
  if ((indexes == null) || (indexes.Length == 0)) {
    // Null or empty selects every item. Example: ItemsCount 3 gives {0, 1, 2}.
    indexes = Enumerable.Range(0, ItemsCount).ToArray();
  }
  bool fInvalidate = false;
  //
  for (int i = 0; i < indexes.Length; i++) {
    if ((indexes[i] < -1) || (indexes[i] >= ItemsCount)) {
      // An out-of-range entry throws part-way through, after earlier entries have already raised
      // their ItemCheck events.
      throw new ArgumentOutOfRangeException("indexes");
    }   
    VirtualItemEventArgs eVirtualItem = new VirtualItemEventArgs(indexes[i]);
    OnVirtualItemNeeded(eVirtualItem);

    if (eVirtualItem.CheckState != state) {
      ItemCheckEventArgs eItemCheck = new ItemCheckEventArgs(indexes[i], state, eVirtualItem.CheckState);
      OnItemCheck(eItemCheck);

      if (eItemCheck.NewValue != eVirtualItem.CheckState) {
        fInvalidate = true;
      }
    }
  }  // for
  //
  if (fInvalidate) { Invalidate(); }
}

//----PRIVATE-METHODS--------------------------------
//

private void ProcessSelChange() {
  int index = SelectedIndex;
  if ((index < 0) || (index >= ItemsCount)) { return; }

  if (!_SkipSel) {
    // Toggles when the selection stays on the same item or CheckOnClick is set, unless the change
    // came from a navigation key.
    if ((index == _LastSelectedIndex) || (_CheckOnClick)) {
      VirtualItemEventArgs eVirtualItem = new VirtualItemEventArgs(index);
      OnVirtualItemNeeded(eVirtualItem);

      // Unchecked becomes Checked, while Checked and Indeterminate both become Unchecked; applying
      // it is up to the ItemCheck handlers.
      CheckState eNewValue = (eVirtualItem.CheckState == 0) ? CheckState.Checked : CheckState.Unchecked;
      ItemCheckEventArgs eItemCheck = new ItemCheckEventArgs(index, eNewValue, eVirtualItem.CheckState);
      OnItemCheck(eItemCheck);
    }
  }  // if skip sel
  _LastSelectedIndex = index;
  // The row is repainted even when no toggle happened, so the selection highlight updates.
  InvalidateItem(index);
}

//----OVERRIDES--------------------------------------
//

public override SelectionMode SelectionMode {
  get { return base.SelectionMode; }
  set {
    // Any mode other than One or None throws, because check toggling relies on a single selected
    // index.
    if ((value != SelectionMode.One) && (value != SelectionMode.None)) {
      throw new ArgumentException(string.Format("SelectionMode.{0} is not supported", value));
    }
    if (value == SelectionMode) { return; }
    base.SelectionMode = value;
  }
}

[ Browsable(false),
  Bindable(false),
  EditorBrowsable(EditorBrowsableState.Never),
  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
public override int ItemHeight {
  // Row height always follows the font: a font height of 15 gives 17. Assigned values are
  // discarded.
  get { return Font.Height + 2; }
  set { }
}
//------------------------------
//
[DebuggerStepThrough]
protected override void OnDrawItem(DrawItemEventArgs e) {
  // An empty list still paints background and focus so the control does not show stale pixels.
  if (ItemsCount < 1) {
    e.DrawBackground();
    e.DrawFocusRectangle();
    return;
  }
  VirtualItemEventArgs eVirtualItem = new VirtualItemEventArgs(e.Index, e.State);
  OnVirtualItemNeeded(eVirtualItem);
  
  // ====[ ACQUIRE CHECKSTATE ]====
  //
  ButtonState state = (_Flat) ? ButtonState.Flat : 0;
  if (eVirtualItem.CheckState == CheckState.Checked) {
    state |= ButtonState.Checked;

  } else if (eVirtualItem.CheckState == CheckState.Indeterminate) {
    state |= (ButtonState.Checked | ButtonState.Inactive);
  }
  // ====[ APPLICATION STYLES ]====
  //
  if (Application.RenderWithVisualStyles) {
    CheckBoxState eState = state.ToCheckBoxState(false, e.State.HasFlag(DrawItemState.HotLight));
    // The measured width persists in _DefaultCheckSize and feeds layout and OnMeasureItem.
    _DefaultCheckSize = CheckBoxRenderer.GetGlyphSize(e.Graphics, eState).Width;
  }

  // ====[ ITEM RECTANGLE ]====
  //
  int CheckTop = Math.Max((ItemHeight - _DefaultCheckSize) / 2, 0);
  if (CheckTop + _DefaultCheckSize > e.Bounds.Height) {
    CheckTop = e.Bounds.Height - _DefaultCheckSize;
  }
  // The glyph sits 1 px in from the left edge, or 1 px in from the right edge when RightToLeft is
  // Yes.
  Rectangle boundCheck = new Rectangle(e.Bounds.X + 1, e.Bounds.Y + CheckTop, _DefaultCheckSize, _DefaultCheckSize);
  if (RightToLeft == RightToLeft.Yes) {
    boundCheck.X = e.Bounds.X + e.Bounds.Width - _DefaultCheckSize - 1;
  }
  if (Application.RenderWithVisualStyles) {
    CheckBoxState eState = state.ToCheckBoxState(false, e.State.HasFlag(DrawItemState.HotLight));
    Point location = new Point(boundCheck.X, boundCheck.Y);
    CheckBoxRenderer.DrawCheckBox(e.Graphics, location, eState);

  } else {
    ControlPaint.DrawCheckBox(e.Graphics, boundCheck, state);
  }

  // The text area begins 2 px past the glyph. In right-to-left layout it starts at the left edge
  // with the same reduced width, leaving the glyph on the right.
  Rectangle boundItem = new Rectangle(
    e.Bounds.X + _DefaultCheckSize + 2, e.Bounds.Y,
    e.Bounds.Width - (_DefaultCheckSize + 2), e.Bounds.Height
  );
  if (this.RightToLeft == RightToLeft.Yes) {
    boundItem.X = e.Bounds.X;
  }
  // ====[ DRAW ITEM-BACKGROUND ]====
  //
  WinGlobals.CalcDrawItemColors(this, e, out Color backColor, out Color foreColor);

  using (SolidBrush sb = new SolidBrush(backColor)) {
    e.Graphics.FillRectangle(sb, boundItem);
  }
  // ====[ DRAW ITEM-TEXT ]====
  //
  Rectangle boundText = new Rectangle(boundItem.X + 1, boundItem.Y, boundItem.Width - 1, boundItem.Height - BORDER_HEIGHT);
  var eFlags = WinGlobals.CalcDrawItemFormat(this, (AutoEllipsis) ? TextFormatFlags.EndEllipsis : TextFormatFlags.Default);
  TextRenderer.DrawText(e.Graphics, eVirtualItem.Item?.ToString(), Font, boundText, foreColor, eFlags);

  // ====[ DRAW FOCUS-RECT ]====
  //
  e.DrawFocusRectangle(boundItem, foreColor, backColor);
}
//------------------------------
// Adjust item to check size
//
protected override void OnMeasureItem(MeasureItemEventArgs e) {
  base.OnMeasureItem(e);
  //
  if (e.ItemHeight < _DefaultCheckSize + 2) {
    e.ItemHeight = _DefaultCheckSize + 2;
  }
}
//------------------------------
//
[DebuggerStepThrough]
protected override void WndProc(ref Message m) {

  switch (m.Msg) {
  // Handle it
  case WM_REFLECT_VKEYTOITEM:
    WmReflectVKeyToItem(ref m);
    break;

  // Ignore
  case WM_REFLECT_CHARTOITEM:
    // Character notifications are answered here and never reach base.WndProc.
    m.Result = WinConstants.INVALID_PTR;
    break;

  default:
    // WParam carries the index; the result is LB_CHECKED or LB_UNCHECKED, or LB_ERROR for an index
    // outside the list. Indeterminate reports as checked.
    if (m.Msg == VCL_GETCHECKSTATE) {
      int index = (int)m.WParam;
      //
      if ((index < 0) || (index >= ItemsCount)) {
        m.Result = (IntPtr)LB_ERROR;
        break;
      }
      m.Result = GetIndexChecked(index) ? (IntPtr)LB_CHECKED : (IntPtr)LB_UNCHECKED;
      break;

    } else if (m.Msg == VCL_SETCHECKSTATE) {
      int index = (int)m.WParam;
      int value = (int)m.LParam;
      //
      if (   (index < 0) || (index >= ItemsCount) 
          || ((value != LB_CHECKED) && (value != LB_UNCHECKED))) {
        m.Result = IntPtr.Zero;
        break;
      }
      SetIndexChecked(index, value == LB_CHECKED);
      m.Result = (IntPtr)1;
      break;
    }
    base.WndProc(ref m);
    break;
  }  // switch
}

//----PROTECTED-OVERRIDES----------------------------
//

protected override void OnKeyPress(KeyPressEventArgs e) {
  // Space on the current item runs the same path as a repeat selection; the index normally equals
  // _LastSelectedIndex, so it toggles.
  if ((e.KeyChar == ' ') && (SelectionMode != SelectionMode.None)) {
    ProcessSelChange();
  }
  base.OnKeyPress(e);
}

protected override void OnClick(EventArgs e) {
  // A mouse click cancels any earlier navigation-key suppression so the following selection change
  // can toggle.
  _SkipSel = false;
  base.OnClick(e);
}

protected override void OnSelectedIndexChanged(EventArgs e) {
  base.OnSelectedIndexChanged(e);

  // Records the new selection so a later notification on the same index counts as a repeat.
  _LastSelectedIndex = SelectedIndex;
}

[DebuggerStepThrough]
protected override void WmReflectCommand(ref Message m) {
  int wMsg = WinDeclarations.HiWord(m.WParam);

  // The range 1..2 covers both LBN_SELCHANGE and LBN_DBLCLK, so a double-click also runs the
  // toggle logic.
  if ((wMsg >= LBN_SELCHANGE) && (wMsg <= LBN_DBLCLK)) {
    ProcessSelChange();
  }
  base.WmReflectCommand(ref m);
}

[DebuggerStepThrough]
private void WmReflectVKeyToItem(ref Message m) {
  // The low word holds the virtual key; PageUp through Down spans PageUp, PageDown, End, Home and
  // the four arrow keys.
  Keys wMsg = (Keys)WinDeclarations.LoWord(m.WParam);

  if ((wMsg >= Keys.PageUp) && (wMsg <= Keys.Down)) {
    _SkipSel = true;
  } else {
    _SkipSel = false;
  }
  m.Result = WinConstants.INVALID_PTR;
}
//------------------------------
//
protected override void OnHandleCreated(EventArgs e) {
  base.OnHandleCreated(e);
  // The native control keeps its own item height, so the computed ItemHeight is pushed to it once
  // the handle exists.
  WinDeclarations.SendMessageByVal(Handle, LB_SETITEMHEIGHT, 0, ItemHeight);
}

protected override void OnBackColorChanged(EventArgs e) {
  base.OnBackColorChanged(e);

  if (IsHandleCreated) {
    // Invalidates the whole client area with background erase so every row is redrawn in the new
    // color.
    WinDeclarations.InvalidateRect(Handle, (COMRECT)null, true);
  }
}

protected override void OnFontChanged(EventArgs e) {
  if (IsHandleCreated) {
    // Re-sends the font-based height before base handling so the native rows match the new font.
    WinDeclarations.SendMessageByVal(Handle, LB_SETITEMHEIGHT, 0, ItemHeight);
  }
  base.OnFontChanged(e);
}
//------------------------------
//
protected override CreateParams CreateParams {
  get {
    CreateParams cp = base.CreateParams;
    // Required for WM_VKEYTOITEM, and with it the navigation-key suppression.
    cp.Style |= LBS_WANTKEYBOARDINPUT;
    return cp;
  }
}
//----EVENTS-INTERNAL--------------------------------
//

private List<ItemCheckEventHandler> e_ItemCheck;

}  // class VirtualCheckedListBox
}  // namespace Ixbetia.WinACL

/*
 * VirtualComboBox is a drop-down list whose items come from handlers instead of a stored
 * collection. It puts a VirtualListBox subclass inside a popup and forwards list, search, color
 * and update calls to it. When the list selection changes, the VirtualItemNeeded handlers are
 * asked for the object at that index. The base combo's Items is then replaced with that one
 * object, so the closed box shows only the current choice. Key and mouse messages in the inner
 * list close the drop-down, and members that would let callers store or style items themselves are
 * hidden or pinned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Ixbetia.WinAGL;
using static Ixbetia.WinAGL.WinGlobals;
using ComboBoxStyle = System.Windows.Forms.ComboBoxStyle;
// ReSharper disable SpecifyACultureInStringConversionExplicitly
// ReSharper disable ConvertIfStatementToReturnStatement
// ReSharper disable VirtualMemberCallInConstructor
// ReSharper disable ClassNeverInstantiated.Global
// ReSharper disable RedundantDefaultMemberInitializer
// ReSharper disable ConvertTypeCheckToNullCheck
#pragma warning disable 618
#pragma warning disable 659

namespace Ixbetia.WinACL
  {
    [ToolboxBitmap(typeof(ComboBox)), DesignerCategory("Generic"), DebuggerStepThrough]
    public class VirtualComboBox : ComboBoxControlHost
      {
        /// <summary>
        /// The virtual list shown in the drop-down, which holds the item count and the real
        /// selection; the base Items holds at most the one selected object.
        /// </summary>
        private readonly VirtualListBox _ListBox;
        /// <summary>
        /// Created on the first subscription, so an unsubscribed control raises nothing and
        /// allocates no list.
        /// </summary>
        private List<VirtualItemEventHandler> e_VirtualItemNeeded;

        [DefaultValue(false)]
        public bool AutoEllipsis { get => _ListBox.AutoEllipsis; set => _ListBox.AutoEllipsis = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ItemsCount { get => _ListBox.ItemsCount; set => _ListBox.ItemsCount = value; }

        /// <summary>
        /// Both are cleared because the list holds the count and selection while base Items holds
        /// the displayed object.
        /// </summary>
        public void Clear()
          {
            _ListBox.Clear();
            Items.Clear();
          }

        public int FindString(string s) => FindString(s, -1);
        public int FindString(string s, int startIndex) => _ListBox.FindString(s, startIndex);
        public int FindStringExact(string s) => FindStringExact(s, -1);
        public int FindStringExact(string s, int startIndex) => _ListBox.FindStringExact(s, startIndex);

        public int SelectedIndex { get => _ListBox.SelectedIndex; set => _ListBox.SelectedIndex = value; }
        public object SelectedItem { get => _ListBox.SelectedItem; set => _ListBox.SelectedItem = value; }
        /// <summary>
        /// Reads and writes the inner list's Text, not the base combo's selected-text range.
        /// </summary>
        public string SelectedText { get => _ListBox.Text; set => _ListBox.Text = value; }

        public bool DroppedDown => IsShown;

        /// <summary>
        /// True while focus is on the popup list too, not just the box.
        /// </summary>
        public override bool Focused => base.Focused || _ListBox.Focused;

        #region Docking

        public override void FocusChild() => _ListBox.Focus();
        public override void SelectChild() => _ListBox.Select();

        #endregion

        #region Colors

        /// <summary>
        /// The null checks cover any call made before the constructor body assigns _ListBox.
        /// </summary>
        public override Color ForeColor { get => base.ForeColor; set { base.ForeColor = value; if (_ListBox != null) _ListBox.ForeColor = value; } }
        public override Color BackColor { get => base.BackColor; set { base.BackColor = value; if (_ListBox != null) _ListBox.BackColor = value; } }
        public override Font Font { get => base.Font; set { base.Font = value; if (_ListBox != null) _ListBox.Font = value; } }

        #endregion

        #region Base Properties

        public string FormatString { get => base.FormatString; set { base.FormatString = value; if (_ListBox != null) _ListBox.FormatString = value; } }
        public bool FormattingEnabled { get => base.FormattingEnabled; set { base.FormattingEnabled = value; if (_ListBox != null) _ListBox.FormattingEnabled = value; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ItemHeight { get => _ListBox.ItemHeight; set => _ListBox.ItemHeight = value; }

        public override string Text {
          get => _ListBox?.Text;
          set
            {
              // With no handle yet, a non-empty value that no item matches exactly is ignored, so
              // DropDownList never keeps text that is not in the list.
              if (DropDownStyle == ComboBoxStyle.DropDownList && !IsHandleCreated && !string.IsNullOrEmpty(value) && FindStringExact(value) == -1)
                  return;

              base.Text = value;

              if (DesignMode) return;

              if (value != null)
                {
                  var val = SelectedItem;

                  // Stops when the current item's text already equals the value, compared
                  // case-sensitively in the current culture, so setting the same text does not
                  // reselect it.
                  if (val != null && string.Compare(value, GetItemText(val), false, System.Globalization.CultureInfo.CurrentCulture) == 0) return;

                  // The result goes to SelectedIndex, which moves the list and so refills Items
                  // through ListBox_SelectedIndexChanged.
                  var index = FindString(value);

                  if (index == -1) return;

                  SelectedIndex = index;
                }
              else
                  SelectedIndex = -1;
            }
          }
        #endregion

        #region Auto Size

        public void AutoSizeDropDownList<T>(IEnumerable<T> items) => AutoSizeDropDownList(items, item => item?.ToString());

        /// <summary>
        /// Sets DropDownWidth from the widest formatted item, and never narrows it below the box
        /// itself. For example, with Width 120, a widest text of 150 pixels, 12 items against
        /// MaxDropDownItems 8 and a 17-pixel scrollbar, the result is 167.
        /// </summary>
        public void AutoSizeDropDownList<T>(IEnumerable<T> items, Func<T, string> func)
          {
            WinGlobals.GetMaxDisplaySize(Font, items, func, out var count, out var formattedText, StringFormat.GenericDefault);

            var width  = TextRenderer.MeasureText(formattedText, Font, new Size(short.MaxValue, short.MaxValue), TextFormatFlags.SingleLine).Width;
                width += count > MaxDropDownItems ? SystemInformation.VerticalScrollBarWidth : 0;

            DropDownWidth = Math.Max(Width, width);
          }

        #endregion

        #region Update

        public void BeginUpdate()
          {
            _ListBox.BeginUpdate();
            base.BeginUpdate();
          }

        public void EndUpdate()
          {
            _ListBox.EndUpdate();
            base.EndUpdate();
          }

        #endregion

        #region Override

        protected override Size RecalcSize()
          {
            // Limits left on the hosted control are cleared so they do not bound the size the base
            // computes.
            if (base.Control != null) base.Control.MinimumSize =
                                   base.Control.MaximumSize = Size.Empty;

            return base.RecalcSize();
          }

        protected override Size CalcMinimumSize()
          {
            // Resizable or movable popups get a wider frame allowance.
            int borders = Resizable || Moveable ? 4 : 2;
            // For example, MaxDropDownItems 8, three items of height 15 and a 2-pixel border give
            // 47. Zero items still reserves one row, giving 17.
            int allowedHeight = CalcDropDownHeight(Math.Min(MaxDropDownItems, _ListBox.ItemsCount), _ListBox.ItemHeight) + borders;

            return new Size(Math.Max(DropDownWidth, Width), Math.Max(DropDownHeight, allowedHeight));
          }

        protected override Size CalcMaximumSize() => Size.Empty;
        protected override ToolStripControlHost CreateControlHost() {
            // The list is wrapped in a CtlHost so the popup gets a borderless container that lets
            // focus pass to the list.
            return  PopupContainer.CreateControlHost(this, new CtlHost(_ListBox));
            }
        #endregion
        #region Events

        public event VirtualItemEventHandler VirtualItemNeeded
          {
            add => (e_VirtualItemNeeded ?? (e_VirtualItemNeeded = new List<VirtualItemEventHandler>())).Add(value);
            remove => e_VirtualItemNeeded?.Remove(value);
          }

        /// <summary>
        /// Handlers run in subscription order, and an exception stops the rest. The list is copied
        /// first, so a handler that subscribes or unsubscribes during the call does not break
        /// List.ForEach. Null handlers are skipped.
        /// </summary>
        protected internal void RaiseVirtualItemNeeded(object sender, VirtualItemEventArgs e) => e_VirtualItemNeeded?.GetRange(0, e_VirtualItemNeeded.Count).ForEach(h => h?.Invoke(sender, e));
        /// <summary>
        /// Derived classes may override this to see or change the item before the subscribed
        /// handlers run.
        /// </summary>
        protected virtual void OnVirtualItemNeeded(VirtualItemEventArgs e) => RaiseVirtualItemNeeded(this, e);
        #endregion
        #region Hidden new members

        [Browsable(false),
         Bindable(false),
         EditorBrowsable(EditorBrowsableState.Never),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ObjectCollection Items { get => base.Items; }

        [Browsable(false),
         Bindable(false),
         EditorBrowsable(EditorBrowsableState.Never),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool Sorted { get => base.Sorted; set => base.Sorted = value; }

        [Browsable(false),
         Bindable(false),
         EditorBrowsable(EditorBrowsableState.Never),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object DataSource { get => base.DataSource; set => base.DataSource = value; }

        [Browsable(false),
         Bindable(false),
         EditorBrowsable(EditorBrowsableState.Never),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string DisplayMember { get => base.DisplayMember; set => base.DisplayMember = value; }

        [Browsable(false),
         Bindable(false),
         EditorBrowsable(EditorBrowsableState.Never),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new AutoCompleteMode AutoCompleteMode { get => base.AutoCompleteMode; set => base.AutoCompleteMode = value == AutoCompleteMode.None ? value : AutoCompleteMode.None; }

        [Browsable(false),
         Bindable(false),
         EditorBrowsable(EditorBrowsableState.Never),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new AutoCompleteSource AutoCompleteSource { get => base.AutoCompleteSource; set => base.AutoCompleteSource = value == AutoCompleteSource.None ? value : AutoCompleteSource.None; }

        [Browsable(false),
         Bindable(false),
         EditorBrowsable(EditorBrowsableState.Never),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new AutoCompleteStringCollection AutoCompleteCustomSource { get => base.AutoCompleteCustomSource; set => base.AutoCompleteCustomSource = value; }

        [Browsable(false),
         Bindable(false),
         EditorBrowsable(EditorBrowsableState.Never),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new int MaxLength { get => base.MaxLength; set => base.MaxLength = value; }

        [Browsable(false),
         Bindable(false),
         EditorBrowsable(EditorBrowsableState.Never),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ComboBoxStyle DropDownStyle { get => base.DropDownStyle; set => base.DropDownStyle = value == ComboBoxStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDownList; }

        [Browsable(false),
         Bindable(false),
         EditorBrowsable(EditorBrowsableState.Never),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool IntegralHeight { get => base.IntegralHeight; set => base.IntegralHeight = value; }

        [Browsable(false),
         Bindable(false),
         EditorBrowsable(EditorBrowsableState.Never),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string ValueMember { get => base.ValueMember; set => base.ValueMember = value; }

        [Browsable(false),
         Bindable(false),
         EditorBrowsable(EditorBrowsableState.Never),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Control Control { get => _ListBox; set => base.Control = value; }

        [Browsable(false),
         Bindable(false),
         EditorBrowsable(EditorBrowsableState.Never),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DrawMode DrawMode { get => base.DrawMode; set => base.DrawMode = value == DrawMode.Normal ? DrawMode.Normal : DrawMode.Normal; }

        #endregion

        protected internal override void OnOpening(CancelEventArgs e) {
            // Runs before base.OnOpening so the selected row is scrolled into view and no stale
            // hover highlight shows when the popup appears.
            _ListBox.EnsureVisible();
            _ListBox.ResetHotTracking(false);
            
            base.OnOpening(e);
            }

        protected internal override void OnClosed(ToolStripDropDownClosedEventArgs e) {
            _ListBox.EnsureVisible();
            _ListBox.ResetHotTracking(false);
            
            base.OnClosed(e);
            }

        protected internal void ListBox_SelectedIndexChanged()
          {
            // A selection makes the handlers produce the item at the list's index. Base Items is
            // then reset to hold just that object at index 0. If no handler supplies an item, the
            // selection is cleared. A cleared selection only empties Items.
            if (SelectedIndex > -1)
              {
                var e = new VirtualItemEventArgs(_ListBox.SelectedIndex);

                OnVirtualItemNeeded(e);

                Items.Clear();

                if (e.Item != null)
                  {
                    Items.Add(e.Item);
                    // base is used because this class's SelectedIndex setter would move the list
                    // again instead of the combo.
                    base.SelectedIndex = 0;
                  }
                else
                    SelectedIndex = -1;
              }
            else
                Items.Clear();
          }

        protected internal void ListBox_DrawItem(DrawItemEventArgs e) => OnDrawItem(e);
        protected internal void ListBox_VirtualItemNeeded(VirtualItemEventArgs e) => OnVirtualItemNeeded(e);
      
        /// <summary>
        /// The inner list is disposed on both dispose paths before the base releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
          {
            _ListBox?.Dispose();
            base.Dispose(disposing);
          }

        /// <summary>
        /// Counts below one are raised to one, so an empty list still gets one row's height.
        /// </summary>
        private static int CalcDropDownHeight(int count, int height) => (count < 1 ? 1 : count) * height;

        public VirtualComboBox()
          {
            // Base members are set directly because the hidden new wrappers pin these same values.
            base.Sorted = false;
            base.DrawMode = DrawMode.Normal;
            base.AutoCompleteMode = AutoCompleteMode.None;
            base.DropDownStyle = ComboBoxStyle.DropDownList;
            NavigateOnTab = true;

            // The list cannot take focus on its own and has no border of its own. It holds one
            // selection and highlights the row under the mouse.
            var listBox = new ListBoxImpl(this)
              {
                BorderStyle = BorderStyle.None,
                SelectionMode = SelectionMode.One,
                HotTracking = true,
                TabIndex = 0,
                IntegralHeight = false
              };

            _ListBox = listBox;
            // _ListBox is assigned before base.Control, so overrides that forward to it find it
            // set.
            base.Control = listBox;
          }

        [DebuggerStepThrough]
        private class CtlHost : Control
          {
            protected override CreateParams CreateParams {
              get {
                CreateParams cp = base.CreateParams;
                // WS_EX_CONTROLPARENT lets dialog keyboard navigation move into the child list.
                // The client edge and the border are removed so only the list's own drawing shows.
                cp.ExStyle |= (int) (ExtendedWindowStyles.WS_EX_CONTROLPARENT);
                cp.ExStyle &= ~(int) (ExtendedWindowStyles.WS_EX_CLIENTEDGE); // remove
                cp.Style &= ~(int) (WindowStyles.WS_BORDER); // remove

                return cp;
                }
              }

            public CtlHost(Control ctl) {
              // It is a transparent container that cannot be selected, and TabStop is off, so
              // focus goes to the list rather than the wrapper.
              SetStyle(ControlStyles.ContainerControl | ControlStyles.SupportsTransparentBackColor, true);
              SetStyle(ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint, false);

              BackColor = Color.Transparent;
              TabStop = false;
              // The list's minimum size is copied before docking, so the wrapper never gets
              // smaller than the list allows.
              MinimumSize = ctl.MinimumSize;

              Controls.Add(ctl);

              ctl.Dock = DockStyle.Fill;
              }
            }
        [DebuggerStepThrough]
        private class ListBoxImpl : VirtualListBox
          {
            private readonly VirtualComboBox _Host;

            protected override void OnSelectedIndexChanged(EventArgs e) => _Host.ListBox_SelectedIndexChanged();
            protected override void OnVirtualItemNeeded(VirtualItemEventArgs e) => _Host.ListBox_VirtualItemNeeded(e);

            protected override void OnDrawItem(DrawItemEventArgs e)
              {
                // Nothing is drawn while the list is empty, so the host's DrawItem is not raised
                // for a row that has no item.
                if (ItemsCount < 1)
                    return;

                base.OnDrawItem(e);
                _Host.ListBox_DrawItem(e);
              }
            
            [DebuggerStepThrough]
            protected override void WndProc(ref Message m) {
              switch (m.Msg) {
                case (int)WindowsMessages.WM_KEYDOWN:
                  // F4 or Enter closes an open drop-down. The message still reaches base.WndProc
                  // afterwards, so the list handles the key too.
                  if (_Host.IsShown && ((int) m.WParam == (int)VirtualKeys.F4 || (int) m.WParam == (int)VirtualKeys.VK_RETURN))
                    _Host.HideDropDown();
                  break;

                case (int)WindowsMessages.WM_KEYUP:
                  // Tab on key-up closes the popup and moves focus to the control after the combo,
                  // in tab order, when NavigateOnTab is set.
                  if (_Host.NavigateOnTab && _Host.IsShown)
                    if (m.WParam.ToInt32() == '\t') {
                        _Host.HideDropDown();
                        _Host.Parent?.GetNextControl(_Host, true)?.Focus();
                      }

                  break;

                case (int)WindowsMessages.WM_LBUTTONDBLCLK:
                case (int) WindowsMessages.WM_LBUTTONUP:
                  // A click or double-click on a non-empty list closes the popup after the list
                  // has taken the selection.
                  if (ItemsCount > 0 && _Host.IsShown) _Host.HideDropDown();
                  break;
                }

              base.WndProc(ref m);
              }


            internal ListBoxImpl(VirtualComboBox host) {
              // The list is made non-selectable and out of the tab order; the combo keeps focus
              // and keys reach it while it is shown.
              SetStyle(ControlStyles.Selectable, false);
              TabStop = false;
              _Host = host;
              }
            }        }
    }

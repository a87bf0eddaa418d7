/*
 * Extends TableLayoutPanel so the user can drag the gap between two neighbouring child controls to
 * resize a column or a row, and can spread sizes evenly with AutoFit. While hovering with no
 * button held, it hit-tests just left of or above the mouse to pick a split cursor. A single left
 * click records the orientation, the cell of the control before the gap and the mouse position.
 * Each later move with the left button held passes that state to ResizeColumn or ResizeRow, which
 * shift size from one style to its neighbour. Mouse up raises UserResize if any step changed a
 * style; mouse up, mouse leave and the four public property setters clear the drag state through
 * ResetHitInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Ixbetia.WinACL
{
    [DesignerCategory("Generic")]
    [ToolboxBitmap(typeof(TableLayoutPanel))]
    [DebuggerStepThrough]
    public class ResizableTableLayoutPanel : TableLayoutPanel
    {
        #region Properties

        #region Properties\AllowResizeColumns
        /// <summary>
        /// When false, column gaps are neither hit-tested on hover nor picked on mouse down; if
        /// this and AllowResizeRows are both false, every mouse override returns right after
        /// calling the base method.
        /// </summary>
        private bool _AllowResizeColumns = true;

        [DefaultValue(true)]
        public bool AllowResizeColumns
        {
            get => _AllowResizeColumns;
            // Setting clears any drag under way, so a resize cannot continue with indices recorded
            // under the old setting.
            set { _AllowResizeColumns = value; ResetHitInfo(); }
        }
        #endregion

        #region Properties\AllowResizeRows
        private bool _AllowResizeRows = true;

        [DefaultValue(true)]
        public bool AllowResizeRows
        {
            get => _AllowResizeRows;
            set { _AllowResizeRows = value; ResetHitInfo(); }
        }
        #endregion

        #region Properties\MinimumCtlSize
        /// <summary>
        /// Fallback minimum for a child whose MinimumSize is empty (both sides zero); a drag step
        /// is refused when it would leave the shrinking control at or below this width or height
        /// plus SplitSize.
        /// </summary>
        private Size _MinimumCtlSize = new Size(24, 24);

        public Size MinimumCtlSize
        {
            get => _MinimumCtlSize;
            set { _MinimumCtlSize = value; ResetHitInfo(); }
        }
        #endregion

        #region Properties\SplitSize
        /// <summary>
        /// Size of the gap between cells: hover and mouse-down hit-test twice this far left of or
        /// above the mouse, and the resize minimum adds it once.
        /// </summary>
        private Size _SplitSize = new Size(2, 2);

        public Size SplitSize
        {
            get => _SplitSize;
            set { _SplitSize = value; ResetHitInfo(); }
        }
        #endregion

        #region Properties\_Orientation
        /// <summary>
        /// Vertical while a column boundary is dragged, Horizontal for a row boundary, and -1 when
        /// no drag is active.
        /// </summary>
        private Orientation _Orientation;
        #endregion

        #region Properties\_Resized
        /// <summary>
        /// Set by a drag step that changed the styles; OnMouseUp raises UserResize only when it is
        /// true.
        /// </summary>
        private bool _Resized;
        #endregion

        #region Properties\_CurPos
        /// <summary>
        /// Mouse position from the last mouse-down or drag step; Point.Empty means no drag, which
        /// sends OnMouseMove back to hover handling.
        /// </summary>
        private Point _CurPos = Point.Empty;
        #endregion

        #region Properties\_ColumnIndex
        /// <summary>
        /// Column and row of the control before the dragged boundary (left of it or above it); -1
        /// while idle.
        /// </summary>
        private int _ColumnIndex = -1;
        #endregion

        #region Properties\_RowIndex
        private int _RowIndex = -1;
        #endregion

        #endregion

        #region Methods

        #region Methods\AutoFit()
        /// <summary>
        /// Layout is suspended once around both passes, which run with forceUpdate false so only
        /// the closing ResumeLayout lays out the panel.
        /// </summary>
        public void AutoFit()
        {
            SuspendLayout();
            AutoFitColumns(false);
            AutoFitRows(false);
            ResumeLayout();
        }
        #endregion

        #region Methods\AutoFitColumns()
        public void AutoFitColumns() => AutoFitColumns(true);

        /// <summary>
        /// Percent columns each get an equal share of 100 and Absolute columns an equal share of
        /// Width, divided by ColumnCount rather than by the number of styles of that type; AutoSize
        /// styles are left alone.
        /// </summary>
        private void AutoFitColumns(bool forceUpdate)
        {
            if (forceUpdate) SuspendLayout();
            // Both divisions are integer divisions before conversion to float: with 3 columns p is
            // 33, so three percent columns total 99, and a ColumnCount of 0 throws
            // DivideByZeroException.
            float p = 100 / ColumnCount;
            float a = Width / ColumnCount;

            foreach (ColumnStyle style in ColumnStyles)
            {
                if (style.SizeType == SizeType.Percent) style.Width = p;
                else if (style.SizeType == SizeType.Absolute) style.Width = a;
            }

            if (forceUpdate) ResumeLayout();
        }
        #endregion

        #region Methods\AutoFitRows()
        public void AutoFitRows() => AutoFitRows(true);

        /// <summary>
        /// Same rule as AutoFitColumns, applied to RowStyles with RowCount and Height.
        /// </summary>
        private void AutoFitRows(bool forceUpdate)
        {
            if (forceUpdate) SuspendLayout();
            float p = 100 / RowCount;
            float a = Height / RowCount;

            foreach (RowStyle style in RowStyles)
            {
                if (style.SizeType == SizeType.Percent) style.Height = p;
                else if (style.SizeType == SizeType.Absolute) style.Height = a;
            }

            if (forceUpdate) ResumeLayout();
        }
        #endregion

        #region Methods\ResizeColumn()
        /// <summary>
        /// Moves size between column _ColumnIndex and the next one, using the controls in those
        /// cells on row _RowIndex, which OnMouseDown checked exist. The amount is measured from
        /// _CurPos, the position from the previous call, because OnMouseMove stores e.Location only
        /// after this returns; the new position only picks the direction.
        /// </summary>
        private void ResizeColumn(MouseEventArgs e)
        {
            Control a = GetControlFromPosition(_ColumnIndex, _RowIndex);
            Control b = GetControlFromPosition(_ColumnIndex + 1, _RowIndex);
            ColumnStyle style1 = ColumnStyles[_ColumnIndex];
            ColumnStyle style2 = ColumnStyles[_ColumnIndex + 1];

            // Mouse moved left: shrink the first column and grow the second.
            if (_CurPos.X - e.Location.X > 0)
            {
                // newRight is how far the previous position lay inside a's right edge, plus one; a
                // position in the gap past a.Right gives a value below 1 and the step is skipped,
                // as it is when a would keep no more than its minimum width plus SplitSize.Width.
                int newRight = a.Right - (_CurPos.X - 1);
                if (newRight < 1 ||
                    a.Width - newRight <= (a.MinimumSize.IsEmpty ? _MinimumCtlSize.Width : a.MinimumSize.Width) + _SplitSize.Width) return;

                float widthNew = a.Width - newRight;
                // Example: a.Width 100, a.Right 110, _CurPos.X 105 give newRight 6 and widthNew
                // 94; with style1.Width 50, delta is 6 / 94 * 50, about 3.19, moved from style1 to
                // style2 in the styles' own units, with style1 clamped at zero.
                float delta = (a.Width - widthNew) / widthNew * style1.Width;

                SuspendLayout();
                style1.Width = Math.Max(style1.Width - delta, 0);
                style2.Width += delta;
                ResumeLayout();

                _Resized = true;
            }
            else if (_CurPos.X - e.Location.X < 0)
            {
                // Mouse moved right: newWidth is how far the previous position lay past a.Right,
                // plus one (a.Right 110, _CurPos.X 115 gives 6), and the same calculation shrinks
                // the second column, limited by b's minimum width.
                int newX = _CurPos.X + 1;
                int newWidth = newX - a.Right;
                if (newWidth < 1 || b.Width - newWidth <= (b.MinimumSize.IsEmpty ? _MinimumCtlSize.Width : b.MinimumSize.Width) + _SplitSize.Width) return;

                float widthNew = b.Width - newWidth;
                float delta = (b.Width - widthNew) / widthNew * style2.Width;

                SuspendLayout();
                style2.Width = Math.Max(style2.Width - delta, 0);
                style1.Width += delta;
                ResumeLayout();

                _Resized = true;
            }
        }
        #endregion

        #region Methods\ResizeRow()
        /// <summary>
        /// Mirror of ResizeColumn on rows: heights, Bottom and the Y axis replace widths, Right and
        /// X, and b is the control below.
        /// </summary>
        private void ResizeRow(MouseEventArgs e)
        {
            Control a = GetControlFromPosition(_ColumnIndex, _RowIndex);
            Control b = GetControlFromPosition(_ColumnIndex, _RowIndex + 1);
            RowStyle style1 = RowStyles[_RowIndex];
            RowStyle style2 = RowStyles[_RowIndex + 1];

            if (_CurPos.Y - e.Location.Y > 0)
            {
                int newBottom = a.Bottom - (_CurPos.Y - 1);
                if (newBottom < 1 ||
                    a.Height - newBottom <= (a.MinimumSize.IsEmpty ? _MinimumCtlSize.Height : a.MinimumSize.Height) + _SplitSize.Height) return;

                float heightNew = a.Height - newBottom;
                float delta = (a.Height - heightNew) / heightNew * style1.Height;

                SuspendLayout();
                style1.Height = Math.Max(style1.Height - delta, 0);
                style2.Height += delta;
                ResumeLayout();

                _Resized = true;
            }
            else if (_CurPos.Y - e.Location.Y < 0)
            {
                int newY = _CurPos.Y + 1;
                int newHeight = newY - a.Bottom;
                if (newHeight < 1 || b.Height - newHeight <= (b.MinimumSize.IsEmpty ? _MinimumCtlSize.Height : b.MinimumSize.Height) + _SplitSize.Height) return;

                float heightNew = b.Height - newHeight;
                float delta = (b.Height - heightNew) / heightNew * style2.Height;

                SuspendLayout();
                style2.Height = Math.Max(style2.Height - delta, 0);
                style1.Height += delta;
                ResumeLayout();

                _Resized = true;
            }
        }
        #endregion

        #region Methods\ResetHitInfo()
        /// <summary>
        /// Ends any drag: the next mouse move goes back to hover handling, and _Resized false keeps
        /// OnMouseUp from raising UserResize.
        /// </summary>
        private void ResetHitInfo()
        {
            _CurPos = Point.Empty;
            _ColumnIndex = _RowIndex = -1;
            // -1 lies outside Orientation's values, Horizontal 0 and Vertical 1, so the >= 0 and <
            // 0 checks detect the idle state.
            _Orientation = (Orientation)(-1);
            _Resized = false;
        }
        #endregion

        #endregion

        #region Events

        #region Events\UserResize
        /// <summary>
        /// Handlers are kept in a list created on first subscription; duplicates are allowed and
        /// each copy is invoked, and remove drops only the first match.
        /// </summary>
        private List<EventHandler> e_UserResize;
        public event EventHandler UserResize
        {
            add { (e_UserResize ?? (e_UserResize = new List<EventHandler>())).Add(value); }
            remove { e_UserResize?.Remove(value); }
        }
        /// <summary>
        /// Invokes a copy made by GetRange, so a handler that subscribes or unsubscribes during the
        /// call does not disturb the loop; null entries are skipped, and nothing happens before the
        /// first subscription.
        /// </summary>
        protected internal void RaiseUserResize(object sender, EventArgs e) => e_UserResize?.GetRange(0, e_UserResize.Count).ForEach(h => h?.Invoke(sender, e));
        protected internal virtual void OnUserResize(EventArgs e) => RaiseUserResize(this, e);
        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// User painting with double buffering draws each repaint off-screen, and ResizeRedraw
        /// repaints the whole panel whenever its size changes.
        /// </summary>
        public ResizableTableLayoutPanel()
        {
            SetStyle(
                ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer,
                true);

            DoubleBuffered = true;
        }

        #endregion

        #region Overrides

        #region Overrides\OnMouseMove(e);
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_AllowResizeColumns && !_AllowResizeRows) return;

            // Hover branch: no drag is active and no button is held. The panel gets mouse moves
            // only where no child covers it, so the mouse is in a gap; looking 2 * SplitSize.Width
            // to the left (4 pixels by default) finds the control whose right edge borders it. The
            // split cursor shows only if that control is not in the last column and has a
            // neighbour in the next one, and column gaps are tested before row gaps.
            if (_CurPos.IsEmpty && e.Button == MouseButtons.None)
            {
                Control part;
                if (_AllowResizeColumns)
                {
                    part = GetChildAtPoint(new Point(e.Location.X - _SplitSize.Width * 2, e.Location.Y));
                    if (part != null && GetColumn(part) < ColumnStyles.Count - 1 && GetControlFromPosition(GetColumn(part) + 1, GetRow(part)) != null)
                    {
                        Cursor = Cursors.VSplit;
                        return;
                    }
                }
                if (_AllowResizeRows)
                {
                    part = GetChildAtPoint(new Point(e.Location.X, e.Location.Y - _SplitSize.Height * 2));
                    if (part != null && GetRow(part) < RowStyles.Count - 1 && GetControlFromPosition(GetColumn(part), GetRow(part) + 1) != null)
                    {
                        Cursor = Cursors.HSplit;
                        return;
                    }
                }
                Cursor = Cursors.Default;
            }
            else if (e.Button == MouseButtons.Left && _Orientation >= 0 && _ColumnIndex != -1 && _RowIndex != -1)
            {
                // Drag branch, reached only after OnMouseDown found a boundary; the cursor set
                // while hovering is left unchanged.
                if (_Orientation == Orientation.Vertical)
                {  // Resize Columns
                    ResizeColumn(e);
                }
                else if (_Orientation == Orientation.Horizontal)
                {  // Resize Rows
                    ResizeRow(e);
                }

                // Stored after the resize call, so the next step measures from this position.
                _CurPos = e.Location;
            }
        }
        #endregion

        #region Overrides\OnMouseDown(e);
        /// <summary>
        /// ResetHitInfo runs before the button check, so any click clears a previous drag, while
        /// only a single left click can start a new one.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!_AllowResizeColumns && !_AllowResizeRows) return;

            ResetHitInfo();
            if (e.Button != MouseButtons.Left || e.Clicks != 1) return;

            Control part = null;
            if (_AllowResizeColumns)
            {
                part = GetChildAtPoint(new Point(e.Location.X - _SplitSize.Width * 2, e.Location.Y));
                if (part != null && GetColumn(part) < ColumnStyles.Count - 1 && GetControlFromPosition(GetColumn(part) + 1, GetRow(part)) != null)
                {
                    _Orientation = Orientation.Vertical;
                }
            }
            // Rows are tried only when no column boundary was found, so at a corner the column
            // wins and part keeps the column hit.
            if (_Orientation < 0 && _AllowResizeRows)
            {
                part = GetChildAtPoint(new Point(e.Location.X, e.Location.Y - _SplitSize.Height * 2));
                if (part != null && GetRow(part) < RowStyles.Count - 1 && GetControlFromPosition(GetColumn(part), GetRow(part) + 1) != null)
                {
                    _Orientation = Orientation.Horizontal;
                }
            }
            if (_Orientation < 0) return;

            // The cell of the control before the gap becomes the origin that ResizeColumn or
            // ResizeRow reads.
            _ColumnIndex = GetColumn(part);
            _RowIndex = GetRow(part);
            _CurPos = e.Location;
        }
        #endregion

        #region Overrides\OnMouseUp(e);
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!_AllowResizeColumns && !_AllowResizeRows) return;

            // UserResize fires once per drag, and only if some step changed a style.
            if (_Resized) OnUserResize(EventArgs.Empty);
            ResetHitInfo();
            Cursor = Cursors.Default;
        }
        #endregion

        #region Overrides\OnMouseLeave(e);
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (!_AllowResizeColumns && !_AllowResizeRows) return;

            // Clears the drag state without raising UserResize, even if a step already changed the
            // styles.
            ResetHitInfo();
            Cursor = Cursors.Default;
        }
        #endregion

        #endregion
    }
}

/*
 * Defines the event-argument types passed to browser event handlers, built from
 * XtremeReportControl hit-test results, draw events, or explicit column, row and item values. The
 * base type stores the column, row, record and item, derives the record from the row, and reports
 * -1 for a missing row or column index. Derived types add a value that handlers may fill in
 * (tooltip text, new value), the clicked in-place button, drag data with allowed effects, a sort
 * order, or a device context and cell rectangle for custom drawing. Every type inherits
 * HandleableEventArgs, either directly or through the base type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ObteTo.Gdm.Core;

using XtremeReportControl;

namespace ObteTo.Gdm.Extensibility
{
    [CLSCompliant(false)]
    public class IdeBrowserEventArgs : HandleableEventArgs
    {
        /// <summary>
        /// Returns -1 when no row was hit or supplied.
        /// </summary>
        public int RowIndex
        {
            get
            {
                if (this._Row != null)
                    return this._Row.Index;
                return -1;
            }
        }

        /// <summary>
        /// Taken from the column's ItemIndex; -1 when there is no column, as with the preview-item
        /// constructor.
        /// </summary>
        public int ColumnIndex
        {
            get
            {
                if (this._Column != null)
                    return this._Column.ItemIndex;
                return -1;
            }
        }

        public ReportRecordItem Item
        {
            get
            {
                return this._Item;
            }
        }

        public ReportRecord Record
        {
            get
            {
                return this._Record;
            }
        }

        public ReportRow Row
        {
            get
            {
                return this._Row;
            }
        }

        public ReportColumn Column
        {
            get
            {
                return this._Column;
            }
        }


        private readonly ReportColumn _Column;
        private readonly ReportRow _Row;
        private readonly ReportRecord _Record;
        private readonly ReportRecordItem _Item;

        /// <summary>
        /// A null hit-test result leaves every member null, so both indexes read -1.
        /// </summary>
        public IdeBrowserEventArgs(ReportHitTestInfo info)
        {
            if (info == null)
            {
                return;
            }

            this._Row = info.Row;
            this._Column = info.Column;
            // The item comes from the hit-test info; it is null when no cell item was hit.
            this._Item = info.Item;
            // The record is taken from the row, so it is null whenever the row is.
            this._Record = this._Row?.Record;
        }

        public IdeBrowserEventArgs(AxXtremeReportControl._DReportControlEvents_DrawItemEvent e)
        {
            if (e == null)
            {
                return;
            }

            this._Column = e.column;
            this._Item = e.item;
            this._Row = e.row;
            this._Record = this._Row?.Record;
        }

        /// <summary>
        /// Preview draw events carry no column here, so ColumnIndex reads -1 for arguments built
        /// this way.
        /// </summary>
        public IdeBrowserEventArgs(AxXtremeReportControl._DReportControlEvents_DrawPreviewItemEvent e)
        {
            if (e == null)
            {
                return;
            }

            this._Item = e.item;
            this._Row = e.row;
            this._Record = this._Row?.Record;
        }

        public IdeBrowserEventArgs(ReportColumn column, ReportRow row, ReportRecordItem item)
        {
            this._Column = column;
            this._Row = row;
            this._Item = item;
            this._Record = this._Row?.Record;
        }
    }

    [CLSCompliant(false)]
    public class IdeBrowserToolTipEventArgs : IdeBrowserEventArgs
    {
        /// <summary>
        /// Starts as null; handlers may set it.
        /// </summary>
        private string _ToolTipText;

        public string ToolTipText
        {
            get
            {
                return this._ToolTipText;
            }
            set
            {
                this._ToolTipText = value;
            }
        }

        public IdeBrowserToolTipEventArgs(ReportColumn column, ReportRow row, ReportRecordItem item)
            : base(column, row, item)
        {
        }
    }

    [CLSCompliant(false)]
    public class IdeBrowserChangeEventArgs : IdeBrowserEventArgs
    {
        /// <summary>
        /// Starts as null; handlers may set it.
        /// </summary>
        private string _NewValue;

        public string NewValue
        {
            get
            {
                return this._NewValue;
            }
            set
            {
                this._NewValue = value;
            }
        }

        public IdeBrowserChangeEventArgs(ReportColumn column, ReportRow row, ReportRecordItem item)
            : base(column, row, item)
        {
        }
    }

    [CLSCompliant(false)]
    public class IdeBrowserButtonClickEventArgs : IdeBrowserEventArgs
    {
        private readonly ReportInplaceButton _Button;

        public ReportInplaceButton Button
        {
            get
            {
                return this._Button;
            }
        }

        /// <summary>
        /// The base constructor reads the button's column, row and item before this body runs, so
        /// the button must not be null.
        /// </summary>
        public IdeBrowserButtonClickEventArgs(ReportInplaceButton button)
            : base(button.Column, button.Row, button.Item)
        {
            this._Button = button;
        }
    }

    public class IdeBrowserDragEventArgs : HandleableEventArgs
    {
        private object _Data;
        private DragDropEffects _AllowedEffect;

        public DragDropEffects AllowedEffect
        {
            get
            {
                return this._AllowedEffect;
            }
            set
            {
                this._AllowedEffect = value;
            }
        }

        public object Data
        {
            get
            {
                return this._Data;
            }
            set
            {
                this._Data = value;
            }
        }

        /// <summary>
        /// Defaults to no data and no allowed drop effect.
        /// </summary>
        public IdeBrowserDragEventArgs()
            : this(null, DragDropEffects.None)
        { }

        public IdeBrowserDragEventArgs(object data, DragDropEffects allowedEffect)
        {
            this._Data = data;
            this._AllowedEffect = allowedEffect;
        }
    }

    [CLSCompliant(false)]
    public class IdeBrowserSortOrderEventArgs : HandleableEventArgs
    {
        private readonly Base.SortColumns _SortOrder;

        /// <summary>
        /// True only for a non-null order with at least one column, so an empty SortColumns counts
        /// as no order.
        /// </summary>
        public bool HasSortOrder
        {
            get
            {
                return this._SortOrder != null && this._SortOrder.Count > 0;
            }
        }

        public Base.SortColumns SortOrder
        {
            get
            {
                return this._SortOrder;
            }
        }

        public IdeBrowserSortOrderEventArgs(Base.SortColumns sortOrder)
        {
            this._SortOrder = sortOrder;
        }

        public IdeBrowserSortOrderEventArgs(ReportColumnOrder sortOrder)
        {
            // Converts the control's column order into SortColumns through GdmExtensions.
            this._SortOrder = GdmExtensions.GetSortOrder(sortOrder);
        }
    }


    [CLSCompliant(false)]
    public class IdeBrowserDrawItemEventArgs : IdeBrowserEventArgs, IDisposable
    {
        private Graphics _Graphics;
        private readonly Rectangle _CellBounds;
        private readonly IntPtr _Handle;

        public Rectangle CellBounds
        {
            get
            {
                return this._CellBounds;
            }
        }

        /// <summary>
        /// Created from the event's device context on first access and then cached, so repeated
        /// reads return the same Graphics; Dispose releases it only if it was created.
        /// </summary>
        public Graphics Graphics
        {
            get
            {
                return this._Graphics ?? (this._Graphics = Graphics.FromHdc(this._Handle));
            }
        }

        public void Dispose()
        {
            this._Graphics?.Dispose();
            GC.SuppressFinalize(this);
        }

        public IdeBrowserDrawItemEventArgs(AxXtremeReportControl._DReportControlEvents_DrawItemEvent e)
            : base(e)
        {
            // With null event data, the handle and bounds keep their default values.
            if (e == null)
            {
                return;
            }

            this._Handle = new IntPtr(e.hDC);
            // Turns edge coordinates into a size, e.g. left 10, top 5, right 110, bottom 25 gives
            // a 100 by 20 rectangle at (10, 5).
            this._CellBounds = new Rectangle(e.left, e.top, e.right - e.left, e.bottom - e.top);
        }

        public IdeBrowserDrawItemEventArgs(AxXtremeReportControl._DReportControlEvents_DrawPreviewItemEvent e)
            : base(e)
        {
            if (e == null)
            {
                return;
            }

            this._Handle = new IntPtr(e.hDC);
            this._CellBounds = new Rectangle(e.left, e.top, e.right - e.left, e.bottom - e.top);
        }
    }

}

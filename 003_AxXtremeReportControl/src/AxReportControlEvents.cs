/*
 * Each control notification arrives through one interface method on the sink. That method packs
 * its arguments into a new argument object, or a bare EventArgs when there are none, and passes it
 * to the matching RaiseOn method of the AxReportControl given at construction. Where the
 * notification has ref parameters, the sink then writes the chosen fields back. The sink's only
 * state is that wrapper reference. No argument object is reused between calls, and the sink passes
 * the wrapper as the sender in every call.
 */
namespace AxXtremeReportControl
{
    // Event argument classes and handler delegates of AxReportControl, and the sink that receives
    // the control's _DReportControlEvents and raises them on the wrapper. Each argument class holds
    // one public field per event parameter, named as the parameter with a lower-case first letter;
    // for ref parameters the sink copies the field back after the handlers ran, so a handler's
    // answer (cancel, doDefault, height...) reaches the control.

    public delegate void _DReportControlEvents_ColumnClickEventHandler(object sender, _DReportControlEvents_ColumnClickEvent e);

    /// <summary>
    /// A pure notification: ColumnClick reads nothing back from this object, so a handler that
    /// assigns a different column to the field changes nothing on the control side.
    /// </summary>
    public class _DReportControlEvents_ColumnClickEvent
    {
        /// <summary>
        /// Holds exactly the reference the sink received from the control; nothing is looked up or
        /// converted on the way in.
        /// </summary>
        public XtremeReportControl.ReportColumn column;

        /// <summary>
        /// Assigns without any null check, so a null column passed by the control reaches the
        /// handlers as null.
        /// </summary>
        public _DReportControlEvents_ColumnClickEvent(XtremeReportControl.ReportColumn column)
        {
            this.column = column;
        }
    }

    /// <summary>
    /// RowRClick and RowDblClick carry the same two fields but have separate delegate and argument
    /// types, so a handler written for one cannot be attached to the other.
    /// </summary>
    public delegate void _DReportControlEvents_RowRClickEventHandler(object sender, _DReportControlEvents_RowRClickEvent e);

    /// <summary>
    /// Gives handlers the row and the record item the control reported; neither field is read back
    /// after raising.
    /// </summary>
    public class _DReportControlEvents_RowRClickEvent
    {
        /// <summary>
        /// Row as passed by the control. The sink does not check that the item below belongs to
        /// this row.
        /// </summary>
        public XtremeReportControl.ReportRow row;
        /// <summary>
        /// May be null whenever the control passes null. The constructor takes the value as it
        /// comes.
        /// </summary>
        public XtremeReportControl.ReportRecordItem item;

        public _DReportControlEvents_RowRClickEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item)
        {
            this.row = row;
            this.item = item;
        }
    }

    /// <summary>
    /// Delegate for the double-click notification; sender is again the wrapper, never the sink.
    /// </summary>
    public delegate void _DReportControlEvents_RowDblClickEventHandler(object sender, _DReportControlEvents_RowDblClickEvent e);

    /// <summary>
    /// Same two-field shape as the right-click argument. Changes a handler makes to the fields are
    /// dropped, since RowDblClick copies nothing back.
    /// </summary>
    public class _DReportControlEvents_RowDblClickEvent
    {
        public XtremeReportControl.ReportRow row;
        public XtremeReportControl.ReportRecordItem item;

        public _DReportControlEvents_RowDblClickEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item)
        {
            this.row = row;
            this.item = item;
        }
    }

    /// <summary>
    /// One of the veto-style notifications: the handler's verdict travels back through the cancel
    /// field rather than through a return value.
    /// </summary>
    public delegate void _DReportControlEvents_SelectionChangingEventHandler(object sender, _DReportControlEvents_SelectionChangingEvent e);

    /// <summary>
    /// The sink seeds cancel with the control's incoming value and returns whatever the field holds
    /// once raising finishes.
    /// </summary>
    public class _DReportControlEvents_SelectionChangingEvent
    {
        /// <summary>
        /// Passed through unchanged. It is by value in SelectionChanging, so editing it has no
        /// effect.
        /// </summary>
        public XtremeReportControl.XTPReportSelectionChangeType type;
        /// <summary>
        /// Whatever value is here when raising returns is copied to the control's ref cancel. If
        /// the control passes false and handlers set true then false, the control receives false.
        /// </summary>
        public bool cancel;

        /// <summary>
        /// Keeps the argument order type, then cancel. This is the same order SelectionChanging
        /// uses when it builds the object.
        /// </summary>
        public _DReportControlEvents_SelectionChangingEvent(XtremeReportControl.XTPReportSelectionChangeType type, bool cancel)
        {
            this.type = type;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Key events reuse the names of the platform's keyboard events, but these are separate
    /// delegate types with their own argument classes.
    /// </summary>
    public delegate void _DReportControlEvents_KeyDownEventHandler(object sender, _DReportControlEvents_KeyDownEvent e);

    /// <summary>
    /// The only keyboard argument where a handler can rewrite the key code the control goes on to
    /// use.
    /// </summary>
    public class _DReportControlEvents_KeyDownEvent
    {
        /// <summary>
        /// Copied to the control's ref keyCode after raising. If the control passes 65 and a
        /// handler sets 0, the control continues with 0.
        /// </summary>
        public short keyCode;
        /// <summary>
        /// By value in KeyDown and never read back, so assigning it inside a handler is lost.
        /// </summary>
        public short shift;

        /// <summary>
        /// Takes keyCode first, then shift, matching the parameter order of KeyDown.
        /// </summary>
        public _DReportControlEvents_KeyDownEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    /// <summary>
    /// Delegate for key release; only keyCode flows back, exactly as for KeyDown.
    /// </summary>
    public delegate void _DReportControlEvents_KeyUpEventHandler(object sender, _DReportControlEvents_KeyUpEvent e);

    /// <summary>
    /// Mirrors the KeyDown argument field for field, but KeyUp raises it through its own raise
    /// method.
    /// </summary>
    public class _DReportControlEvents_KeyUpEvent
    {
        /// <summary>
        /// After the handlers run, KeyUp writes this value into its ref keyCode parameter.
        /// </summary>
        public short keyCode;
        /// <summary>
        /// Modifier value as received; KeyUp ignores any change to it.
        /// </summary>
        public short shift;

        public _DReportControlEvents_KeyUpEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    /// <summary>
    /// Raised after a check change; the sink offers no way to veto it.
    /// </summary>
    public delegate void _DReportControlEvents_ItemCheckEventHandler(object sender, _DReportControlEvents_ItemCheckEvent e);

    /// <summary>
    /// Same row/item pair as the click arguments; ItemCheck reads neither field back.
    /// </summary>
    public class _DReportControlEvents_ItemCheckEvent
    {
        public XtremeReportControl.ReportRow row;
        public XtremeReportControl.ReportRecordItem item;

        public _DReportControlEvents_ItemCheckEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item)
        {
            this.row = row;
            this.item = item;
        }
    }

    /// <summary>
    /// Raised before a row is drawn, with a metrics object alongside the row and item.
    /// </summary>
    public delegate void _DReportControlEvents_BeforeDrawRowEventHandler(object sender, _DReportControlEvents_BeforeDrawRowEvent e);

    /// <summary>
    /// Nothing is copied back. A handler can influence the result only by acting on the metrics
    /// object itself, not by replacing the field.
    /// </summary>
    public class _DReportControlEvents_BeforeDrawRowEvent
    {
        public XtremeReportControl.ReportRow row;
        public XtremeReportControl.ReportRecordItem item;
        /// <summary>
        /// The same metrics reference the control handed to BeforeDrawRow. Assigning a new object
        /// here is invisible to the control.
        /// </summary>
        public XtremeReportControl.ReportRecordItemMetrics metrics;

        public _DReportControlEvents_BeforeDrawRowEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item, XtremeReportControl.ReportRecordItemMetrics metrics)
        {
            this.row = row;
            this.item = item;
            this.metrics = metrics;
        }
    }

    /// <summary>
    /// The Ex form of column-order change, carrying the column and a reason. The parameterless
    /// ColumnOrderChanged raises a separate event with plain EventArgs.
    /// </summary>
    public delegate void _DReportControlEvents_ColumnOrderChangedExEventHandler(object sender, _DReportControlEvents_ColumnOrderChangedExEvent e);

    /// <summary>
    /// Has the same field layout as the GroupOrderChangedEx argument, but it is a distinct type
    /// raised by a different sink method.
    /// </summary>
    public class _DReportControlEvents_ColumnOrderChangedExEvent
    {
        public XtremeReportControl.ReportColumn column;
        /// <summary>
        /// Reason value as sent by the control; treated as read-only because it is not copied back.
        /// </summary>
        public XtremeReportControl.XTPReportColumnOrderChangedReason reason;

        public _DReportControlEvents_ColumnOrderChangedExEvent(XtremeReportControl.ReportColumn column, XtremeReportControl.XTPReportColumnOrderChangedReason reason)
        {
            this.column = column;
            this.reason = reason;
        }
    }

    /// <summary>
    /// An after-the-fact notification: unlike ValueChanging, there is no newValue or cancel to
    /// answer with.
    /// </summary>
    public delegate void _DReportControlEvents_ValueChangedEventHandler(object sender, _DReportControlEvents_ValueChangedEvent e);

    /// <summary>
    /// Fields are in the order row, column, item, matching ValueChanged's parameters.
    /// </summary>
    public class _DReportControlEvents_ValueChangedEvent
    {
        public XtremeReportControl.ReportRow row;
        public XtremeReportControl.ReportColumn column;
        public XtremeReportControl.ReportRecordItem item;

        public _DReportControlEvents_ValueChangedEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item)
        {
            this.row = row;
            this.column = column;
            this.item = item;
        }
    }

    /// <summary>
    /// Reports only the in-place button. No row or item is included, so a handler must get to them
    /// through the button object if needed.
    /// </summary>
    public delegate void _DReportControlEvents_InplaceButtonDownEventHandler(object sender, _DReportControlEvents_InplaceButtonDownEvent e);

    public class _DReportControlEvents_InplaceButtonDownEvent
    {
        public XtremeReportControl.ReportInplaceButton button;

        public _DReportControlEvents_InplaceButtonDownEvent(XtremeReportControl.ReportInplaceButton button)
        {
            this.button = button;
        }
    }

    /// <summary>
    /// Mouse arguments keep the control's own types: short for button and shift, int for the
    /// coordinates.
    /// </summary>
    public delegate void _DReportControlEvents_MouseMoveEventHandler(object sender, _DReportControlEvents_MouseMoveEvent e);

    /// <summary>
    /// Nothing in any of the three mouse arguments is read back, so a handler cannot alter the
    /// coordinates the control works with.
    /// </summary>
    public class _DReportControlEvents_MouseMoveEvent
    {
        public short button;
        public short shift;
        /// <summary>
        /// Coordinate exactly as the control reported it; the sink does no conversion.
        /// </summary>
        public int x;
        public int y;

        public _DReportControlEvents_MouseMoveEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Delegate for the press half of a click; its argument has the same four fields as the move
    /// event.
    /// </summary>
    public delegate void _DReportControlEvents_MouseDownEventHandler(object sender, _DReportControlEvents_MouseDownEvent e);

    /// <summary>
    /// A separate type from the move and up arguments even though the fields match, so one handler
    /// method cannot serve all three without separate delegates.
    /// </summary>
    public class _DReportControlEvents_MouseDownEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DReportControlEvents_MouseDownEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Delegate for button release, raised by MouseUp with the wrapper as sender.
    /// </summary>
    public delegate void _DReportControlEvents_MouseUpEventHandler(object sender, _DReportControlEvents_MouseUpEvent e);

    /// <summary>
    /// Button, shift and position at release; none of them flows back to the control.
    /// </summary>
    public class _DReportControlEvents_MouseUpEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DReportControlEvents_MouseUpEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Owner-draw hook. The only value sent back to the control is doDefault; the geometry and
    /// handle are for the handler to read.
    /// </summary>
    public delegate void _DReportControlEvents_DrawItemEventHandler(object sender, _DReportControlEvents_DrawItemEvent e);

    /// <summary>
    /// Carries the cell's row, column and item plus a device-context handle and four edges.
    /// DrawItem copies only doDefault back.
    /// </summary>
    public class _DReportControlEvents_DrawItemEvent
    {
        public XtremeReportControl.ReportRow row;
        public XtremeReportControl.ReportColumn column;
        public XtremeReportControl.ReportRecordItem item;
        /// <summary>
        /// The control's device-context handle, passed as an int exactly as received.
        /// </summary>
        public int hDC;
        /// <summary>
        /// left, top, right and bottom are copied in one by one from DrawItem's by-value
        /// parameters. None of them is read back.
        /// </summary>
        public int left;
        public int top;
        public int right;
        public int bottom;
        /// <summary>
        /// Seeded from the control's ref doDefault. If the control passes true and a handler sets
        /// false, DrawItem writes false back.
        /// </summary>
        public bool doDefault;

        /// <summary>
        /// Nine parameters, in the same order as DrawItem's. Reordering either side would mix up
        /// fields of the same type, such as top and bottom.
        /// </summary>
        public _DReportControlEvents_DrawItemEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item, int hDC, int left, int top, int right, int bottom, bool doDefault)
        {
            this.row = row;
            this.column = column;
            this.item = item;
            this.hDC = hDC;
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
            this.doDefault = doDefault;
        }
    }

    /// <summary>
    /// Delegate for the DrawItemV notification. It is separate from DrawItem even though the
    /// argument shapes match.
    /// </summary>
    public delegate void _DReportControlEvents_DrawItemVEventHandler(object sender, _DReportControlEvents_DrawItemVEvent e);

    /// <summary>
    /// Has the same nine fields as the DrawItem argument. DrawItemV raises it through its own raise
    /// method and copies doDefault back the same way.
    /// </summary>
    public class _DReportControlEvents_DrawItemVEvent
    {
        public XtremeReportControl.ReportRow row;
        public XtremeReportControl.ReportColumn column;
        public XtremeReportControl.ReportRecordItem item;
        public int hDC;
        public int left;
        public int top;
        public int right;
        public int bottom;
        /// <summary>
        /// The one field DrawItemV returns to the control after raising.
        /// </summary>
        public bool doDefault;

        public _DReportControlEvents_DrawItemVEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item, int hDC, int left, int top, int right, int bottom, bool doDefault)
        {
            this.row = row;
            this.column = column;
            this.item = item;
            this.hDC = hDC;
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
            this.doDefault = doDefault;
        }
    }

    /// <summary>
    /// Lets a handler supply a row height. Width comes in for reference but only height goes back.
    /// </summary>
    public delegate void _DReportControlEvents_MeasureRowEventHandler(object sender, _DReportControlEvents_MeasureRowEvent e);

    /// <summary>
    /// MeasureRow seeds height from its ref parameter and copies the field back once raising
    /// returns.
    /// </summary>
    public class _DReportControlEvents_MeasureRowEvent
    {
        public XtremeReportControl.ReportRow row;
        public int hDC;
        /// <summary>
        /// By value in MeasureRow, so a changed width here never reaches the control.
        /// </summary>
        public int width;
        /// <summary>
        /// If the control passes 18 and a handler sets 40, MeasureRow writes 40 into the control's
        /// height. If the handlers leave it alone, the control gets 18 back.
        /// </summary>
        public int height;

        public _DReportControlEvents_MeasureRowEvent(XtremeReportControl.ReportRow row, int hDC, int width, int height)
        {
            this.row = row;
            this.hDC = hDC;
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>
    /// Delegate for the MeasureRowV notification, kept apart from MeasureRow.
    /// </summary>
    public delegate void _DReportControlEvents_MeasureRowVEventHandler(object sender, _DReportControlEvents_MeasureRowVEvent e);

    /// <summary>
    /// Same fields as the MeasureRow argument. MeasureRowV copies height back in the same way.
    /// </summary>
    public class _DReportControlEvents_MeasureRowVEvent
    {
        public XtremeReportControl.ReportRow row;
        public int hDC;
        public int width;
        public int height;

        public _DReportControlEvents_MeasureRowVEvent(XtremeReportControl.ReportRow row, int hDC, int width, int height)
        {
            this.row = row;
            this.hDC = hDC;
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>
    /// Single-row notification with nothing to answer.
    /// </summary>
    public delegate void _DReportControlEvents_RowExpandedEventHandler(object sender, _DReportControlEvents_RowExpandedEvent e);

    /// <summary>
    /// RowExpanded reads nothing back from this object.
    /// </summary>
    public class _DReportControlEvents_RowExpandedEvent
    {
        public XtremeReportControl.ReportRow row;

        public _DReportControlEvents_RowExpandedEvent(XtremeReportControl.ReportRow row)
        {
            this.row = row;
        }
    }

    /// <summary>
    /// Veto point before an edit starts: setting cancel in a handler is carried back through
    /// RequestEdit's ref parameter.
    /// </summary>
    public delegate void _DReportControlEvents_RequestEditEventHandler(object sender, _DReportControlEvents_RequestEditEvent e);

    /// <summary>
    /// Row, column and item identify the cell; only cancel is returned.
    /// </summary>
    public class _DReportControlEvents_RequestEditEvent
    {
        public XtremeReportControl.ReportRow row;
        public XtremeReportControl.ReportColumn column;
        public XtremeReportControl.ReportRecordItem item;
        /// <summary>
        /// Starts as the control's value and goes back to it unchanged unless a handler assigns it.
        /// </summary>
        public bool cancel;

        public _DReportControlEvents_RequestEditEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item, bool cancel)
        {
            this.row = row;
            this.column = column;
            this.item = item;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Delegate for the RequestEditV notification; it uses the same cancel round trip as
    /// RequestEdit.
    /// </summary>
    public delegate void _DReportControlEvents_RequestEditVEventHandler(object sender, _DReportControlEvents_RequestEditVEvent e);

    /// <summary>
    /// Same shape as the RequestEdit argument, but a distinct type raised by RequestEditV.
    /// </summary>
    public class _DReportControlEvents_RequestEditVEvent
    {
        public XtremeReportControl.ReportRow row;
        public XtremeReportControl.ReportColumn column;
        public XtremeReportControl.ReportRecordItem item;
        public bool cancel;

        public _DReportControlEvents_RequestEditVEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item, bool cancel)
        {
            this.row = row;
            this.column = column;
            this.item = item;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Two values flow back here, the values array and cancel, which makes this one of the richer
    /// round trips.
    /// </summary>
    public delegate void _DReportControlEvents_BeforeCopyToTextEventHandler(object sender, _DReportControlEvents_BeforeCopyToTextEvent e);

    /// <summary>
    /// BeforeCopyToText copies both valuesArray and cancel back after raising; record is by value
    /// and is not returned.
    /// </summary>
    public class _DReportControlEvents_BeforeCopyToTextEvent
    {
        public XtremeReportControl.ReportRecord record;
        /// <summary>
        /// Typed as object. A handler may replace it with a different object, and BeforeCopyToText
        /// hands that object back to the control.
        /// </summary>
        public object valuesArray;
        public bool cancel;

        public _DReportControlEvents_BeforeCopyToTextEvent(XtremeReportControl.ReportRecord record, object valuesArray, bool cancel)
        {
            this.record = record;
            this.valuesArray = valuesArray;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Here the direction is reversed compared with copy: the values array comes in read-only and
    /// the record can be replaced.
    /// </summary>
    public delegate void _DReportControlEvents_BeforePasteFromTextEventHandler(object sender, _DReportControlEvents_BeforePasteFromTextEvent e);

    /// <summary>
    /// BeforePasteFromText copies back record and cancel, but not valuesArray.
    /// </summary>
    public class _DReportControlEvents_BeforePasteFromTextEvent
    {
        /// <summary>
        /// By value in BeforePasteFromText, so assigning a new array to this field has no effect on
        /// the control.
        /// </summary>
        public object valuesArray;
        /// <summary>
        /// Copied back to the control's ref record, so a handler may supply a different record
        /// object, or null.
        /// </summary>
        public XtremeReportControl.ReportRecord record;
        public bool cancel;

        /// <summary>
        /// The constructor takes valuesArray first and record second, the reverse of the copy
        /// argument's order.
        /// </summary>
        public _DReportControlEvents_BeforePasteFromTextEvent(object valuesArray, XtremeReportControl.ReportRecord record, bool cancel)
        {
            this.valuesArray = valuesArray;
            this.record = record;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Record and cancel both make the round trip through BeforePaste's ref parameters.
    /// </summary>
    public delegate void _DReportControlEvents_BeforePasteEventHandler(object sender, _DReportControlEvents_BeforePasteEvent e);

    /// <summary>
    /// Unlike BeforePasteFromText, there is no values array; a handler works on the record alone.
    /// </summary>
    public class _DReportControlEvents_BeforePasteEvent
    {
        /// <summary>
        /// Whatever reference is here after raising replaces the control's ref record.
        /// </summary>
        public XtremeReportControl.ReportRecord record;
        public bool cancel;

        public _DReportControlEvents_BeforePasteEvent(XtremeReportControl.ReportRecord record, bool cancel)
        {
            this.record = record;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// The only ValueChanging answers are a replacement value and a veto; row, column and item are
    /// by value.
    /// </summary>
    public delegate void _DReportControlEvents_ValueChangingEventHandler(object sender, _DReportControlEvents_ValueChangingEvent e);

    /// <summary>
    /// ValueChanging writes back newValue first and then cancel, both taken from this object after
    /// raising.
    /// </summary>
    public class _DReportControlEvents_ValueChangingEvent
    {
        public XtremeReportControl.ReportRow row;
        public XtremeReportControl.ReportColumn column;
        public XtremeReportControl.ReportRecordItem item;
        /// <summary>
        /// Typed as object. If the control proposes 5 and a handler stores 7, the control receives
        /// 7; with cancel also set, both values go back.
        /// </summary>
        public object newValue;
        public bool cancel;

        public _DReportControlEvents_ValueChangingEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item, object newValue, bool cancel)
        {
            this.row = row;
            this.column = column;
            this.item = item;
            this.newValue = newValue;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Delegate for the ValueChangingV notification, kept apart from ValueChanging.
    /// </summary>
    public delegate void _DReportControlEvents_ValueChangingVEventHandler(object sender, _DReportControlEvents_ValueChangingVEvent e);

    /// <summary>
    /// Field for field the same as the ValueChanging argument, and with the same two copy-backs.
    /// </summary>
    public class _DReportControlEvents_ValueChangingVEvent
    {
        public XtremeReportControl.ReportRow row;
        public XtremeReportControl.ReportColumn column;
        public XtremeReportControl.ReportRecordItem item;
        /// <summary>
        /// Returned to the control's ref newValue by ValueChangingV.
        /// </summary>
        public object newValue;
        public bool cancel;

        public _DReportControlEvents_ValueChangingVEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item, object newValue, bool cancel)
        {
            this.row = row;
            this.column = column;
            this.item = item;
            this.newValue = newValue;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Runs ahead of the key-down notification. Both keyCode and cancel come back from it, while
    /// shift does not.
    /// </summary>
    public delegate void _DReportControlEvents_PreviewKeyDownEventHandler(object sender, _DReportControlEvents_PreviewKeyDownEvent e);

    /// <summary>
    /// PreviewKeyDown copies keyCode and then cancel from this object once raising returns.
    /// </summary>
    public class _DReportControlEvents_PreviewKeyDownEvent
    {
        /// <summary>
        /// A handler can swap the key; for example 65 passed in and 0 set comes back as 0.
        /// </summary>
        public short keyCode;
        public short shift;
        /// <summary>
        /// Becomes the control's ref cancel after raising.
        /// </summary>
        public bool cancel;

        public _DReportControlEvents_PreviewKeyDownEvent(short keyCode, short shift, bool cancel)
        {
            this.keyCode = keyCode;
            this.shift = shift;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Delegate for the PreviewKeyDownV notification. It has the same round trip as PreviewKeyDown.
    /// </summary>
    public delegate void _DReportControlEvents_PreviewKeyDownVEventHandler(object sender, _DReportControlEvents_PreviewKeyDownVEvent e);

    /// <summary>
    /// Same three fields as the PreviewKeyDown argument, raised by PreviewKeyDownV through its own
    /// raise method.
    /// </summary>
    public class _DReportControlEvents_PreviewKeyDownVEvent
    {
        public short keyCode;
        public short shift;
        public bool cancel;

        public _DReportControlEvents_PreviewKeyDownVEvent(short keyCode, short shift, bool cancel)
        {
            this.keyCode = keyCode;
            this.shift = shift;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Start of a record drag; it reports the records collection and has no veto.
    /// </summary>
    public delegate void _DReportControlEvents_BeginDragEventHandler(object sender, _DReportControlEvents_BeginDragEvent e);

    /// <summary>
    /// BeginDrag reads nothing back, so the collection is only for inspection or for work on the
    /// object itself.
    /// </summary>
    public class _DReportControlEvents_BeginDragEvent
    {
        public XtremeReportControl.ReportRecords records;

        public _DReportControlEvents_BeginDragEvent(XtremeReportControl.ReportRecords records)
        {
            this.records = records;
        }
    }

    /// <summary>
    /// Delegate for the drop notification that carries only the records, with no target.
    /// </summary>
    public delegate void _DReportControlEvents_DropRecordsEventHandler(object sender, _DReportControlEvents_DropRecordsEvent e);

    /// <summary>
    /// Compare with the DropRecordsEx argument, which adds the target record and a below flag.
    /// </summary>
    public class _DReportControlEvents_DropRecordsEvent
    {
        public XtremeReportControl.ReportRecords records;

        public _DReportControlEvents_DropRecordsEvent(XtremeReportControl.ReportRecords records)
        {
            this.records = records;
        }
    }

    /// <summary>
    /// Edit-cancel notification with no row field, only column and item.
    /// </summary>
    public delegate void _DReportControlEvents_EditCanceledEventHandler(object sender, _DReportControlEvents_EditCanceledEvent e);

    /// <summary>
    /// EditCanceled passes column and item and returns nothing.
    /// </summary>
    public class _DReportControlEvents_EditCanceledEvent
    {
        public XtremeReportControl.ReportColumn column;
        public XtremeReportControl.ReportRecordItem item;

        public _DReportControlEvents_EditCanceledEvent(XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item)
        {
            this.column = column;
            this.item = item;
        }
    }

    /// <summary>
    /// Reports which hyperlink inside an item was clicked, by index.
    /// </summary>
    public delegate void _DReportControlEvents_HyperlinkClickEventHandler(object sender, _DReportControlEvents_HyperlinkClickEvent e);

    /// <summary>
    /// HyperlinkClick reads no field back, so the index is informational.
    /// </summary>
    public class _DReportControlEvents_HyperlinkClickEvent
    {
        public XtremeReportControl.ReportRow row;
        public XtremeReportControl.ReportRecordItem item;
        /// <summary>
        /// Index as reported by the control. The sink passes it through without any range check.
        /// </summary>
        public int hyperlinkIndex;

        public _DReportControlEvents_HyperlinkClickEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item, int hyperlinkIndex)
        {
            this.row = row;
            this.item = item;
            this.hyperlinkIndex = hyperlinkIndex;
        }
    }

    /// <summary>
    /// Owner-draw hook for the preview area. Unlike DrawItem, it carries no column.
    /// </summary>
    public delegate void _DReportControlEvents_DrawPreviewItemEventHandler(object sender, _DReportControlEvents_DrawPreviewItemEvent e);

    /// <summary>
    /// Eight fields. DrawPreviewItem copies only doDefault back to the control.
    /// </summary>
    public class _DReportControlEvents_DrawPreviewItemEvent
    {
        public XtremeReportControl.ReportRow row;
        public XtremeReportControl.ReportRecordItem item;
        public int hDC;
        public int left;
        public int top;
        public int right;
        public int bottom;
        /// <summary>
        /// Seeded from and returned to DrawPreviewItem's ref doDefault.
        /// </summary>
        public bool doDefault;

        public _DReportControlEvents_DrawPreviewItemEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item, int hDC, int left, int top, int right, int bottom, bool doDefault)
        {
            this.row = row;
            this.item = item;
            this.hDC = hDC;
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
            this.doDefault = doDefault;
        }
    }

    /// <summary>
    /// Delegate for the DrawPreviewItemV notification, separate from DrawPreviewItem.
    /// </summary>
    public delegate void _DReportControlEvents_DrawPreviewItemVEventHandler(object sender, _DReportControlEvents_DrawPreviewItemVEvent e);

    /// <summary>
    /// Same eight fields as the DrawPreviewItem argument; DrawPreviewItemV returns doDefault the
    /// same way.
    /// </summary>
    public class _DReportControlEvents_DrawPreviewItemVEvent
    {
        public XtremeReportControl.ReportRow row;
        public XtremeReportControl.ReportRecordItem item;
        public int hDC;
        public int left;
        public int top;
        public int right;
        public int bottom;
        public bool doDefault;

        public _DReportControlEvents_DrawPreviewItemVEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item, int hDC, int left, int top, int right, int bottom, bool doDefault)
        {
            this.row = row;
            this.item = item;
            this.hDC = hDC;
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
            this.doDefault = doDefault;
        }
    }

    /// <summary>
    /// Veto point while a constraint is being chosen for an item.
    /// </summary>
    public delegate void _DReportControlEvents_ConstraintSelectingEventHandler(object sender, _DReportControlEvents_ConstraintSelectingEvent e);

    /// <summary>
    /// The fields are ordered row, item, column, which differs from the row, column, item order of
    /// most other arguments here.
    /// </summary>
    public class _DReportControlEvents_ConstraintSelectingEvent
    {
        public XtremeReportControl.ReportRow row;
        public XtremeReportControl.ReportRecordItem item;
        public XtremeReportControl.ReportColumn column;
        /// <summary>
        /// The candidate constraint object. It is not copied back, so only cancel decides the
        /// outcome on the sink side.
        /// </summary>
        public XtremeReportControl.ReportRecordItemConstraint constraint;
        public bool cancel;

        /// <summary>
        /// Parameter order is row, item, column, constraint, cancel. ConstraintSelecting passes
        /// them in that order, so the two must be kept in step.
        /// </summary>
        public _DReportControlEvents_ConstraintSelectingEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItemConstraint constraint, bool cancel)
        {
            this.row = row;
            this.item = item;
            this.column = column;
            this.constraint = constraint;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Drag-over on the OLE level; only effect flows back to the control.
    /// </summary>
    public delegate void _DReportControlEvents_OLEDragOverEventHandler(object sender, _DReportControlEvents_OLEDragOverEvent e);

    /// <summary>
    /// OLEDragOver copies effect back; button, shift, x, y and state are by value and are ignored
    /// if changed.
    /// </summary>
    public class _DReportControlEvents_OLEDragOverEvent
    {
        public XtremeReportControl.DataObject data;
        /// <summary>
        /// Seeded from the control's ref effect. If the control passes 1 and a handler stores 0,
        /// the control receives 0.
        /// </summary>
        public int effect;
        public short button;
        public short shift;
        public int x;
        public int y;
        /// <summary>
        /// Present only on the drag-over argument, not on the drop argument.
        /// </summary>
        public short state;

        public _DReportControlEvents_OLEDragOverEvent(XtremeReportControl.DataObject data, int effect, short button, short shift, int x, int y, short state)
        {
            this.data = data;
            this.effect = effect;
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
            this.state = state;
        }
    }

    /// <summary>
    /// Delegate for the OLE drop notification, raised by OLEDragDrop.
    /// </summary>
    public delegate void _DReportControlEvents_OLEDragDropEventHandler(object sender, _DReportControlEvents_OLEDragDropEvent e);

    /// <summary>
    /// Same fields as the drag-over argument minus state. Effect is again the one value that goes
    /// back.
    /// </summary>
    public class _DReportControlEvents_OLEDragDropEvent
    {
        public XtremeReportControl.DataObject data;
        /// <summary>
        /// Returned to OLEDragDrop's ref effect after raising.
        /// </summary>
        public int effect;
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DReportControlEvents_OLEDragDropEvent(XtremeReportControl.DataObject data, int effect, short button, short shift, int x, int y)
        {
            this.data = data;
            this.effect = effect;
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// A handler fills in tooltip details by acting on the passed object, since nothing is copied
    /// back.
    /// </summary>
    public delegate void _DReportControlEvents_GetToolTipInfoEventHandler(object sender, _DReportControlEvents_GetToolTipInfoEvent e);

    /// <summary>
    /// GetToolTipInfo builds this object around the control's toolTipInfo reference and never reads
    /// it back.
    /// </summary>
    public class _DReportControlEvents_GetToolTipInfoEvent
    {
        public XtremeReportControl.ReportToolTipInfo toolTipInfo;

        public _DReportControlEvents_GetToolTipInfoEvent(XtremeReportControl.ReportToolTipInfo toolTipInfo)
        {
            this.toolTipInfo = toolTipInfo;
        }
    }

    /// <summary>
    /// Reports where records landed: the target record, the moved records and whether they went
    /// below the target.
    /// </summary>
    public delegate void _DReportControlEvents_RecordsDroppedEventHandler(object sender, _DReportControlEvents_RecordsDroppedEvent e);

    /// <summary>
    /// RecordsDropped copies nothing back, so the below flag and the target cannot be changed from
    /// a handler.
    /// </summary>
    public class _DReportControlEvents_RecordsDroppedEvent
    {
        public XtremeReportControl.ReportRecord targetRecord;
        public XtremeReportControl.ReportRecords records;
        /// <summary>
        /// By value from the control; a handler's change is dropped.
        /// </summary>
        public bool below;

        public _DReportControlEvents_RecordsDroppedEvent(XtremeReportControl.ReportRecord targetRecord, XtremeReportControl.ReportRecords records, bool below)
        {
            this.targetRecord = targetRecord;
            this.records = records;
            this.below = below;
        }
    }

    /// <summary>
    /// Delegate for DropRecordsEx, which carries the same three values as RecordsDropped.
    /// </summary>
    public delegate void _DReportControlEvents_DropRecordsExEventHandler(object sender, _DReportControlEvents_DropRecordsExEvent e);

    /// <summary>
    /// Same fields as the RecordsDropped argument, but a distinct type raised through its own raise
    /// method.
    /// </summary>
    public class _DReportControlEvents_DropRecordsExEvent
    {
        public XtremeReportControl.ReportRecord targetRecord;
        public XtremeReportControl.ReportRecords records;
        public bool below;

        public _DReportControlEvents_DropRecordsExEvent(XtremeReportControl.ReportRecord targetRecord, XtremeReportControl.ReportRecords records, bool below)
        {
            this.targetRecord = targetRecord;
            this.records = records;
            this.below = below;
        }
    }

    /// <summary>
    /// Veto point before focus moves. The fields describe the destination row, column and item.
    /// </summary>
    public delegate void _DReportControlEvents_FocusChangingEventHandler(object sender, _DReportControlEvents_FocusChangingEvent e);

    /// <summary>
    /// FocusChanging returns only cancel; the new* fields are by value.
    /// </summary>
    public class _DReportControlEvents_FocusChangingEvent
    {
        public XtremeReportControl.ReportRow newRow;
        public XtremeReportControl.ReportColumn newColumn;
        public XtremeReportControl.ReportRecordItem newItem;
        /// <summary>
        /// Written to the control's ref cancel after raising; if left as passed in, the control
        /// gets its own value back.
        /// </summary>
        public bool cancel;

        public _DReportControlEvents_FocusChangingEvent(XtremeReportControl.ReportRow newRow, XtremeReportControl.ReportColumn newColumn, XtremeReportControl.ReportRecordItem newItem, bool cancel)
        {
            this.newRow = newRow;
            this.newColumn = newColumn;
            this.newItem = newItem;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Delegate for the FocusChangingV notification, kept apart from FocusChanging.
    /// </summary>
    public delegate void _DReportControlEvents_FocusChangingVEventHandler(object sender, _DReportControlEvents_FocusChangingVEvent e);

    /// <summary>
    /// Same four fields as the FocusChanging argument, with the same single copy-back of cancel.
    /// </summary>
    public class _DReportControlEvents_FocusChangingVEvent
    {
        public XtremeReportControl.ReportRow newRow;
        public XtremeReportControl.ReportColumn newColumn;
        public XtremeReportControl.ReportRecordItem newItem;
        public bool cancel;

        public _DReportControlEvents_FocusChangingVEvent(XtremeReportControl.ReportRow newRow, XtremeReportControl.ReportColumn newColumn, XtremeReportControl.ReportRecordItem newItem, bool cancel)
        {
            this.newRow = newRow;
            this.newColumn = newColumn;
            this.newItem = newItem;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Completion of a drag-and-drop; unlike the drop arguments, it has no below flag.
    /// </summary>
    public delegate void _DReportControlEvents_DragDropCompletedEventHandler(object sender, _DReportControlEvents_DragDropCompletedEvent e);

    /// <summary>
    /// DragDropCompleted reads nothing back from this object.
    /// </summary>
    public class _DReportControlEvents_DragDropCompletedEvent
    {
        public XtremeReportControl.ReportRecord targetRecord;
        public XtremeReportControl.ReportRecords records;

        public _DReportControlEvents_DragDropCompletedEvent(XtremeReportControl.ReportRecord targetRecord, XtremeReportControl.ReportRecords records)
        {
            this.targetRecord = targetRecord;
            this.records = records;
        }
    }

    /// <summary>
    /// Start-of-edit notification with no veto, unlike RequestEdit.
    /// </summary>
    public delegate void _DReportControlEvents_BeginEditEventHandler(object sender, _DReportControlEvents_BeginEditEvent e);

    /// <summary>
    /// BeginEdit passes row, column and item and returns none of them.
    /// </summary>
    public class _DReportControlEvents_BeginEditEvent
    {
        public XtremeReportControl.ReportRow row;
        public XtremeReportControl.ReportColumn column;
        public XtremeReportControl.ReportRecordItem item;

        public _DReportControlEvents_BeginEditEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item)
        {
            this.row = row;
            this.column = column;
            this.item = item;
        }
    }

    /// <summary>
    /// Veto or rewrite of the text typed in place. newValue is a string here, not an object as in
    /// ValueChanging.
    /// </summary>
    public delegate void _DReportControlEvents_InplaceEditChangingEventHandler(object sender, _DReportControlEvents_InplaceEditChangingEvent e);

    /// <summary>
    /// InplaceEditChanging copies back newValue and then cancel.
    /// </summary>
    public class _DReportControlEvents_InplaceEditChangingEvent
    {
        public XtremeReportControl.ReportRow row;
        public XtremeReportControl.ReportColumn column;
        public XtremeReportControl.ReportRecordItem item;
        /// <summary>
        /// If a handler replaces the typed text, that string becomes the control's ref newValue;
        /// null is passed back as is.
        /// </summary>
        public string newValue;
        public bool cancel;

        public _DReportControlEvents_InplaceEditChangingEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item, string newValue, bool cancel)
        {
            this.row = row;
            this.column = column;
            this.item = item;
            this.newValue = newValue;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Delegate for the InplaceEditChangingV notification, separate from InplaceEditChanging.
    /// </summary>
    public delegate void _DReportControlEvents_InplaceEditChangingVEventHandler(object sender, _DReportControlEvents_InplaceEditChangingVEvent e);

    /// <summary>
    /// Same fields as the InplaceEditChanging argument; InplaceEditChangingV returns newValue and
    /// cancel the same way.
    /// </summary>
    public class _DReportControlEvents_InplaceEditChangingVEvent
    {
        public XtremeReportControl.ReportRow row;
        public XtremeReportControl.ReportColumn column;
        public XtremeReportControl.ReportRecordItem item;
        public string newValue;
        public bool cancel;

        public _DReportControlEvents_InplaceEditChangingVEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item, string newValue, bool cancel)
        {
            this.row = row;
            this.column = column;
            this.item = item;
            this.newValue = newValue;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Height request for the preview area, following the same pattern as MeasureRow.
    /// </summary>
    public delegate void _DReportControlEvents_MeasurePreviewItemEventHandler(object sender, _DReportControlEvents_MeasurePreviewItemEvent e);

    /// <summary>
    /// MeasurePreviewItem seeds height from its ref parameter and copies the field back once
    /// raising returns.
    /// </summary>
    public class _DReportControlEvents_MeasurePreviewItemEvent
    {
        public XtremeReportControl.ReportRow row;
        public int hDC;
        public int width;
        /// <summary>
        /// If the control passes 0 and a handler sets 30, the control receives 30.
        /// </summary>
        public int height;

        public _DReportControlEvents_MeasurePreviewItemEvent(XtremeReportControl.ReportRow row, int hDC, int width, int height)
        {
            this.row = row;
            this.hDC = hDC;
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>
    /// Delegate for the MeasurePreviewItemV notification.
    /// </summary>
    public delegate void _DReportControlEvents_MeasurePreviewItemVEventHandler(object sender, _DReportControlEvents_MeasurePreviewItemVEvent e);

    /// <summary>
    /// Same four fields as the MeasurePreviewItem argument; MeasurePreviewItemV returns height.
    /// </summary>
    public class _DReportControlEvents_MeasurePreviewItemVEvent
    {
        public XtremeReportControl.ReportRow row;
        public int hDC;
        public int width;
        public int height;

        public _DReportControlEvents_MeasurePreviewItemVEvent(XtremeReportControl.ReportRow row, int hDC, int width, int height)
        {
            this.row = row;
            this.hDC = hDC;
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>
    /// Raised while records are dragged over a target; it has no veto and no effect value.
    /// </summary>
    public delegate void _DReportControlEvents_DragOverRecordsEventHandler(object sender, _DReportControlEvents_DragOverRecordsEvent e);

    /// <summary>
    /// Same three fields as the RecordsDropped argument; DragOverRecords reads nothing back.
    /// </summary>
    public class _DReportControlEvents_DragOverRecordsEvent
    {
        public XtremeReportControl.ReportRecord targetRecord;
        public XtremeReportControl.ReportRecords records;
        public bool below;

        public _DReportControlEvents_DragOverRecordsEvent(XtremeReportControl.ReportRecord targetRecord, XtremeReportControl.ReportRecords records, bool below)
        {
            this.targetRecord = targetRecord;
            this.records = records;
            this.below = below;
        }
    }

    /// <summary>
    /// Reports a width change after the fact, with both widths available.
    /// </summary>
    public delegate void _DReportControlEvents_ColumnWidthChangedEventHandler(object sender, _DReportControlEvents_ColumnWidthChangedEvent e);

    /// <summary>
    /// The change can be derived from the two fields: prevWidth 80 and newWidth 120 give a growth
    /// of 40. Nothing is copied back.
    /// </summary>
    public class _DReportControlEvents_ColumnWidthChangedEvent
    {
        public XtremeReportControl.ReportColumn column;
        public int prevWidth;
        public int newWidth;

        public _DReportControlEvents_ColumnWidthChangedEvent(XtremeReportControl.ReportColumn column, int prevWidth, int newWidth)
        {
            this.column = column;
            this.prevWidth = prevWidth;
            this.newWidth = newWidth;
        }
    }

    /// <summary>
    /// Delegate for GroupOrderChangedEx. The parameterless GroupOrderChanged raises a separate
    /// event with plain EventArgs.
    /// </summary>
    public delegate void _DReportControlEvents_GroupOrderChangedExEventHandler(object sender, _DReportControlEvents_GroupOrderChangedExEvent e);

    /// <summary>
    /// Same column and reason fields as the column-order Ex argument, raised by
    /// GroupOrderChangedEx.
    /// </summary>
    public class _DReportControlEvents_GroupOrderChangedExEvent
    {
        public XtremeReportControl.ReportColumn column;
        public XtremeReportControl.XTPReportColumnOrderChangedReason reason;

        public _DReportControlEvents_GroupOrderChangedExEvent(XtremeReportControl.ReportColumn column, XtremeReportControl.XTPReportColumnOrderChangedReason reason)
        {
            this.column = column;
            this.reason = reason;
        }
    }

    /// <summary>
    /// Click on a button inside an item; it carries the row, item and button.
    /// </summary>
    public delegate void _DReportControlEvents_ItemButtonClickEventHandler(object sender, _DReportControlEvents_ItemButtonClickEvent e);

    /// <summary>
    /// ItemButtonClick copies nothing back.
    /// </summary>
    public class _DReportControlEvents_ItemButtonClickEvent
    {
        public XtremeReportControl.ReportRow row;
        public XtremeReportControl.ReportRecordItem item;
        public XtremeReportControl.ReportItemButton button;

        public _DReportControlEvents_ItemButtonClickEvent(XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item, XtremeReportControl.ReportItemButton button)
        {
            this.row = row;
            this.item = item;
            this.button = button;
        }
    }

    /// <summary>
    /// Veto point for expanding or collapsing through the plus/minus glyph.
    /// </summary>
    public delegate void _DReportControlEvents_PlusMinusClickEventHandler(object sender, _DReportControlEvents_PlusMinusClickEvent e);

    /// <summary>
    /// PlusMinusClick returns cancel; row is by value.
    /// </summary>
    public class _DReportControlEvents_PlusMinusClickEvent
    {
        public XtremeReportControl.ReportRow row;
        /// <summary>
        /// Goes back to the control's ref cancel after raising.
        /// </summary>
        public bool cancel;

        public _DReportControlEvents_PlusMinusClickEvent(XtremeReportControl.ReportRow row, bool cancel)
        {
            this.row = row;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Scroll position report. The sink passes section and position through as ints.
    /// </summary>
    public delegate void _DReportControlEvents_HScrollEventHandler(object sender, _DReportControlEvents_HScrollEvent e);

    /// <summary>
    /// HScroll reads nothing back, so handlers cannot redirect the scroll.
    /// </summary>
    public class _DReportControlEvents_HScrollEvent
    {
        public int section;
        public int position;

        public _DReportControlEvents_HScrollEvent(int section, int position)
        {
            this.section = section;
            this.position = position;
        }
    }

    /// <summary>
    /// Delegate for the vertical counterpart, raised by VScroll.
    /// </summary>
    public delegate void _DReportControlEvents_VScrollEventHandler(object sender, _DReportControlEvents_VScrollEvent e);

    /// <summary>
    /// Same two fields as the horizontal argument, but a distinct type.
    /// </summary>
    public class _DReportControlEvents_VScrollEvent
    {
        public int section;
        public int position;

        public _DReportControlEvents_VScrollEvent(int section, int position)
        {
            this.section = section;
            this.position = position;
        }
    }

    /// <summary>
    /// Drag feedback: a handler can switch the default cursors on or off, but cannot change the
    /// effect.
    /// </summary>
    public delegate void _DReportControlEvents_GiveFeedbackEventHandler(object sender, _DReportControlEvents_GiveFeedbackEvent e);

    /// <summary>
    /// GiveFeedback copies useDefaultCursors back; effect is by value.
    /// </summary>
    public class _DReportControlEvents_GiveFeedbackEvent
    {
        public int effect;
        /// <summary>
        /// If the control passes true and a handler sets false, GiveFeedback writes false back.
        /// </summary>
        public bool useDefaultCursors;

        public _DReportControlEvents_GiveFeedbackEvent(int effect, bool useDefaultCursors)
        {
            this.effect = effect;
            this.useDefaultCursors = useDefaultCursors;
        }
    }

    /// <summary>
    /// Reports a row's new height after the fact.
    /// </summary>
    public delegate void _DReportControlEvents_RowHeightChangedEventHandler(object sender, _DReportControlEvents_RowHeightChangedEvent e);

    /// <summary>
    /// RowHeightChanged reads nothing back; this height is informational, unlike the one in the
    /// measure arguments.
    /// </summary>
    public class _DReportControlEvents_RowHeightChangedEvent
    {
        public XtremeReportControl.ReportRow row;
        public int height;

        public _DReportControlEvents_RowHeightChangedEvent(XtremeReportControl.ReportRow row, int height)
        {
            this.row = row;
            this.height = height;
        }
    }

    /// <summary>
    /// With ClassInterfaceType.None, COM reaches this sink only through _DReportControlEvents.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxReportControlEventMulticaster : XtremeReportControl._DReportControlEvents
    {
        /// <summary>
        /// Set once by the constructor and never reassigned here. Every interface method
        /// dereferences it, so a null parent makes each notification throw NullReferenceException.
        /// </summary>
        private AxReportControl parent;

        /// <summary>
        /// Takes the wrapper without a null check; the sink is useful only while that wrapper can
        /// still raise its events.
        /// </summary>
        public AxReportControlEventMulticaster(AxReportControl parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Builds the argument object and raises through the wrapper; there is no copy-back.
        /// </summary>
        public virtual void ColumnClick(XtremeReportControl.ReportColumn column)
        {
            _DReportControlEvents_ColumnClickEvent e = new _DReportControlEvents_ColumnClickEvent(column);
            // The parent is passed both as the object whose RaiseOn method runs and as the sender
            // the handlers see.
            parent.RaiseOnColumnClick(parent, e);
        }

        public virtual void RowRClick(XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item)
        {
            _DReportControlEvents_RowRClickEvent e = new _DReportControlEvents_RowRClickEvent(row, item);
            parent.RaiseOnRowRClick(parent, e);
        }

        public virtual void RowDblClick(XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item)
        {
            _DReportControlEvents_RowDblClickEvent e = new _DReportControlEvents_RowDblClickEvent(row, item);
            parent.RaiseOnRowDblClick(parent, e);
        }

        /// <summary>
        /// Round trip: cancel goes into the argument object, handlers run, and the field's final
        /// value goes back out.
        /// </summary>
        public virtual void SelectionChanging(XtremeReportControl.XTPReportSelectionChangeType type, ref bool cancel)
        {
            _DReportControlEvents_SelectionChangingEvent e = new _DReportControlEvents_SelectionChangingEvent(type, cancel);
            parent.RaiseOnSelectionChanging(parent, e);
            // Reached only if raising returns normally. If a handler throws, the exception leaves
            // this method before this assignment.
            cancel = e.cancel;
        }

        /// <summary>
        /// Parameterless notification; a new EventArgs is created for each call and carries no
        /// data.
        /// </summary>
        public virtual void SelectionChanged()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnSelectionChanged(parent, e);
        }

        /// <summary>
        /// Only keyCode is ref, so only it is written back; shift stays as the control sent it.
        /// </summary>
        public virtual void KeyDown(ref short keyCode, short shift)
        {
            _DReportControlEvents_KeyDownEvent e = new _DReportControlEvents_KeyDownEvent(keyCode, shift);
            parent.RaiseOnKeyDownEvent(parent, e);
            // Writes the handler's key code into the control's ref parameter, overwriting the
            // original even when no handler changed it.
            keyCode = e.keyCode;
        }

        /// <summary>
        /// Same keyCode round trip as KeyDown, routed to the key-up raise method.
        /// </summary>
        public virtual void KeyUp(ref short keyCode, short shift)
        {
            _DReportControlEvents_KeyUpEvent e = new _DReportControlEvents_KeyUpEvent(keyCode, shift);
            parent.RaiseOnKeyUpEvent(parent, e);
            keyCode = e.keyCode;
        }

        /// <summary>
        /// A pure notification; the argument object is dropped after raising.
        /// </summary>
        public virtual void ItemCheck(XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item)
        {
            _DReportControlEvents_ItemCheckEvent e = new _DReportControlEvents_ItemCheckEvent(row, item);
            parent.RaiseOnItemCheck(parent, e);
        }

        /// <summary>
        /// Passes the metrics reference through; any drawing change has to come from handlers
        /// acting on that object.
        /// </summary>
        public virtual void BeforeDrawRow(XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item, XtremeReportControl.ReportRecordItemMetrics metrics)
        {
            _DReportControlEvents_BeforeDrawRowEvent e = new _DReportControlEvents_BeforeDrawRowEvent(row, item, metrics);
            parent.RaiseOnBeforeDrawRow(parent, e);
        }

        /// <summary>
        /// Parameterless counterpart of ColumnOrderChangedEx, raised on its own event with empty
        /// EventArgs.
        /// </summary>
        public virtual void ColumnOrderChanged()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnColumnOrderChanged(parent, e);
        }

        /// <summary>
        /// Carries column and reason, and nothing flows back.
        /// </summary>
        public virtual void ColumnOrderChangedEx(XtremeReportControl.ReportColumn column, XtremeReportControl.XTPReportColumnOrderChangedReason reason)
        {
            _DReportControlEvents_ColumnOrderChangedExEvent e = new _DReportControlEvents_ColumnOrderChangedExEvent(column, reason);
            parent.RaiseOnColumnOrderChangedEx(parent, e);
        }

        /// <summary>
        /// Notification without arguments; handlers must query the control for the new sort order
        /// themselves.
        /// </summary>
        public virtual void SortOrderChanged()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnSortOrderChanged(parent, e);
        }

        /// <summary>
        /// After the value has changed; compare ValueChanging, which lets handlers veto or rewrite.
        /// </summary>
        public virtual void ValueChanged(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item)
        {
            _DReportControlEvents_ValueChangedEvent e = new _DReportControlEvents_ValueChangedEvent(row, column, item);
            parent.RaiseOnValueChanged(parent, e);
        }

        /// <summary>
        /// Raises with only the button object.
        /// </summary>
        public virtual void InplaceButtonDown(XtremeReportControl.ReportInplaceButton button)
        {
            _DReportControlEvents_InplaceButtonDownEvent e = new _DReportControlEvents_InplaceButtonDownEvent(button);
            parent.RaiseOnInplaceButtonDown(parent, e);
        }

        /// <summary>
        /// The mouse methods copy nothing back, because all four parameters are by value.
        /// </summary>
        public virtual void MouseMove(short button, short shift, int x, int y)
        {
            _DReportControlEvents_MouseMoveEvent e = new _DReportControlEvents_MouseMoveEvent(button, shift, x, y);
            parent.RaiseOnMouseMoveEvent(parent, e);
        }

        /// <summary>
        /// Same shape as MouseMove, raised through the mouse-down raise method.
        /// </summary>
        public virtual void MouseDown(short button, short shift, int x, int y)
        {
            _DReportControlEvents_MouseDownEvent e = new _DReportControlEvents_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
        }

        /// <summary>
        /// Same shape again, raised through the mouse-up raise method.
        /// </summary>
        public virtual void MouseUp(short button, short shift, int x, int y)
        {
            _DReportControlEvents_MouseUpEvent e = new _DReportControlEvents_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
        }

        /// <summary>
        /// Eight by-value inputs and one ref output; only doDefault is returned after raising.
        /// </summary>
        public virtual void DrawItem(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item, int hDC, int left, int top, int right, int bottom, ref bool doDefault)
        {
            _DReportControlEvents_DrawItemEvent e = new _DReportControlEvents_DrawItemEvent(row, column, item, hDC, left, top, right, bottom, doDefault);
            parent.RaiseOnDrawItem(parent, e);
            // Overwrites the control's doDefault with the field. Handlers that leave the field
            // alone return the incoming value unchanged.
            doDefault = e.doDefault;
        }

        /// <summary>
        /// Same round trip as DrawItem, with its own argument type and raise method.
        /// </summary>
        public virtual void DrawItemV(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item, int hDC, int left, int top, int right, int bottom, ref bool doDefault)
        {
            _DReportControlEvents_DrawItemVEvent e = new _DReportControlEvents_DrawItemVEvent(row, column, item, hDC, left, top, right, bottom, doDefault);
            parent.RaiseOnDrawItemV(parent, e);
            doDefault = e.doDefault;
        }

        /// <summary>
        /// Width and hDC are inputs only; height makes the round trip.
        /// </summary>
        public virtual void MeasureRow(XtremeReportControl.ReportRow row, int hDC, int width, ref int height)
        {
            _DReportControlEvents_MeasureRowEvent e = new _DReportControlEvents_MeasureRowEvent(row, hDC, width, height);
            parent.RaiseOnMeasureRow(parent, e);
            // Final height value after the handlers; for example 18 in, 40 set, 40 out.
            height = e.height;
        }

        /// <summary>
        /// MeasureRow's pattern, routed through its own argument type and raise method.
        /// </summary>
        public virtual void MeasureRowV(XtremeReportControl.ReportRow row, int hDC, int width, ref int height)
        {
            _DReportControlEvents_MeasureRowVEvent e = new _DReportControlEvents_MeasureRowVEvent(row, hDC, width, height);
            parent.RaiseOnMeasureRowV(parent, e);
            height = e.height;
        }

        /// <summary>
        /// Reports the row only; nothing is returned.
        /// </summary>
        public virtual void RowExpanded(XtremeReportControl.ReportRow row)
        {
            _DReportControlEvents_RowExpandedEvent e = new _DReportControlEvents_RowExpandedEvent(row);
            parent.RaiseOnRowExpanded(parent, e);
        }

        /// <summary>
        /// Cell coordinates go in and the veto comes out through cancel.
        /// </summary>
        public virtual void RequestEdit(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item, ref bool cancel)
        {
            _DReportControlEvents_RequestEditEvent e = new _DReportControlEvents_RequestEditEvent(row, column, item, cancel);
            parent.RaiseOnRequestEdit(parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// Same as RequestEdit, with its own argument type and raise method.
        /// </summary>
        public virtual void RequestEditV(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item, ref bool cancel)
        {
            _DReportControlEvents_RequestEditVEvent e = new _DReportControlEvents_RequestEditVEvent(row, column, item, cancel);
            parent.RaiseOnRequestEditV(parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// Two copy-backs in a fixed order: valuesArray first, then cancel.
        /// </summary>
        public virtual void BeforeCopyToText(XtremeReportControl.ReportRecord record, ref object valuesArray, ref bool cancel)
        {
            _DReportControlEvents_BeforeCopyToTextEvent e = new _DReportControlEvents_BeforeCopyToTextEvent(record, valuesArray, cancel);
            parent.RaiseOnBeforeCopyToText(parent, e);
            valuesArray = e.valuesArray;
            cancel = e.cancel;
        }

        /// <summary>
        /// valuesArray is by value here, so only record and cancel are written back.
        /// </summary>
        public virtual void BeforePasteFromText(object valuesArray, ref XtremeReportControl.ReportRecord record, ref bool cancel)
        {
            _DReportControlEvents_BeforePasteFromTextEvent e = new _DReportControlEvents_BeforePasteFromTextEvent(valuesArray, record, cancel);
            parent.RaiseOnBeforePasteFromText(parent, e);
            // Lets a handler substitute the record the control will paste into.
            record = e.record;
            cancel = e.cancel;
        }

        /// <summary>
        /// Round trip for both record and cancel; there are no other inputs.
        /// </summary>
        public virtual void BeforePaste(ref XtremeReportControl.ReportRecord record, ref bool cancel)
        {
            _DReportControlEvents_BeforePasteEvent e = new _DReportControlEvents_BeforePasteEvent(record, cancel);
            parent.RaiseOnBeforePaste(parent, e);
            record = e.record;
            cancel = e.cancel;
        }

        /// <summary>
        /// Replacement value and veto both flow back, newValue first.
        /// </summary>
        public virtual void ValueChanging(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item, ref object newValue, ref bool cancel)
        {
            _DReportControlEvents_ValueChangingEvent e = new _DReportControlEvents_ValueChangingEvent(row, column, item, newValue, cancel);
            parent.RaiseOnValueChanging(parent, e);
            // Assigns whatever object the handlers left, including null if one stored null.
            newValue = e.newValue;
            cancel = e.cancel;
        }

        /// <summary>
        /// Same round trip as ValueChanging, with its own argument type and raise method.
        /// </summary>
        public virtual void ValueChangingV(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item, ref object newValue, ref bool cancel)
        {
            _DReportControlEvents_ValueChangingVEvent e = new _DReportControlEvents_ValueChangingVEvent(row, column, item, newValue, cancel);
            parent.RaiseOnValueChangingV(parent, e);
            newValue = e.newValue;
            cancel = e.cancel;
        }

        /// <summary>
        /// keyCode and cancel make the round trip; shift is input only.
        /// </summary>
        public virtual void PreviewKeyDown(ref short keyCode, short shift, ref bool cancel)
        {
            _DReportControlEvents_PreviewKeyDownEvent e = new _DReportControlEvents_PreviewKeyDownEvent(keyCode, shift, cancel);
            parent.RaiseOnPreviewKeyDownEvent(parent, e);
            keyCode = e.keyCode;
            cancel = e.cancel;
        }

        /// <summary>
        /// Same as PreviewKeyDown, routed to its own raise method.
        /// </summary>
        public virtual void PreviewKeyDownV(ref short keyCode, short shift, ref bool cancel)
        {
            _DReportControlEvents_PreviewKeyDownVEvent e = new _DReportControlEvents_PreviewKeyDownVEvent(keyCode, shift, cancel);
            parent.RaiseOnPreviewKeyDownV(parent, e);
            keyCode = e.keyCode;
            cancel = e.cancel;
        }

        /// <summary>
        /// Drag start; records are passed through and nothing is returned.
        /// </summary>
        public virtual void BeginDrag(XtremeReportControl.ReportRecords records)
        {
            _DReportControlEvents_BeginDragEvent e = new _DReportControlEvents_BeginDragEvent(records);
            parent.RaiseOnBeginDrag(parent, e);
        }

        /// <summary>
        /// Records only, with no target; compare DropRecordsEx.
        /// </summary>
        public virtual void DropRecords(XtremeReportControl.ReportRecords records)
        {
            _DReportControlEvents_DropRecordsEvent e = new _DReportControlEvents_DropRecordsEvent(records);
            parent.RaiseOnDropRecords(parent, e);
        }

        /// <summary>
        /// Column and item of the edit that was abandoned; nothing is returned.
        /// </summary>
        public virtual void EditCanceled(XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item)
        {
            _DReportControlEvents_EditCanceledEvent e = new _DReportControlEvents_EditCanceledEvent(column, item);
            parent.RaiseOnEditCanceled(parent, e);
        }

        /// <summary>
        /// Passes the hyperlink index through as the control reported it.
        /// </summary>
        public virtual void HyperlinkClick(XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item, int hyperlinkIndex)
        {
            _DReportControlEvents_HyperlinkClickEvent e = new _DReportControlEvents_HyperlinkClickEvent(row, item, hyperlinkIndex);
            parent.RaiseOnHyperlinkClick(parent, e);
        }

        /// <summary>
        /// Preview drawing hook; doDefault is the only output.
        /// </summary>
        public virtual void DrawPreviewItem(XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item, int hDC, int left, int top, int right, int bottom, ref bool doDefault)
        {
            _DReportControlEvents_DrawPreviewItemEvent e = new _DReportControlEvents_DrawPreviewItemEvent(row, item, hDC, left, top, right, bottom, doDefault);
            parent.RaiseOnDrawPreviewItem(parent, e);
            doDefault = e.doDefault;
        }

        /// <summary>
        /// DrawPreviewItem's round trip, with its own argument type and raise method.
        /// </summary>
        public virtual void DrawPreviewItemV(XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item, int hDC, int left, int top, int right, int bottom, ref bool doDefault)
        {
            _DReportControlEvents_DrawPreviewItemVEvent e = new _DReportControlEvents_DrawPreviewItemVEvent(row, item, hDC, left, top, right, bottom, doDefault);
            parent.RaiseOnDrawPreviewItemV(parent, e);
            doDefault = e.doDefault;
        }

        /// <summary>
        /// The argument constructor is called in this method's own parameter order, row, item,
        /// column, constraint, cancel, which differs from most other methods here.
        /// </summary>
        public virtual void ConstraintSelecting(XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItemConstraint constraint, ref bool cancel)
        {
            _DReportControlEvents_ConstraintSelectingEvent e = new _DReportControlEvents_ConstraintSelectingEvent(row, item, column, constraint, cancel);
            parent.RaiseOnConstraintSelecting(parent, e);
            // Returns the veto; the constraint itself is not written back.
            cancel = e.cancel;
        }

        /// <summary>
        /// Seven inputs; effect is the only ref parameter and the only value written back.
        /// </summary>
        public virtual void OLEDragOver(XtremeReportControl.DataObject data, ref int effect, short button, short shift, int x, int y, short state)
        {
            _DReportControlEvents_OLEDragOverEvent e = new _DReportControlEvents_OLEDragOverEvent(data, effect, button, shift, x, y, state);
            parent.RaiseOnOLEDragOver(parent, e);
            // Hands the handlers' chosen effect back to the control.
            effect = e.effect;
        }

        /// <summary>
        /// Like OLEDragOver but without state; effect is again the only output.
        /// </summary>
        public virtual void OLEDragDrop(XtremeReportControl.DataObject data, ref int effect, short button, short shift, int x, int y)
        {
            _DReportControlEvents_OLEDragDropEvent e = new _DReportControlEvents_OLEDragDropEvent(data, effect, button, shift, x, y);
            parent.RaiseOnOLEDragDrop(parent, e);
            effect = e.effect;
        }

        /// <summary>
        /// The handler's only way to answer is by acting on the toolTipInfo object.
        /// </summary>
        public virtual void GetToolTipInfo(XtremeReportControl.ReportToolTipInfo toolTipInfo)
        {
            _DReportControlEvents_GetToolTipInfoEvent e = new _DReportControlEvents_GetToolTipInfoEvent(toolTipInfo);
            parent.RaiseOnGetToolTipInfo(parent, e);
        }

        /// <summary>
        /// Reports the drop target and the below flag; no value flows back.
        /// </summary>
        public virtual void RecordsDropped(XtremeReportControl.ReportRecord targetRecord, XtremeReportControl.ReportRecords records, bool below)
        {
            _DReportControlEvents_RecordsDroppedEvent e = new _DReportControlEvents_RecordsDroppedEvent(targetRecord, records, below);
            parent.RaiseOnRecordsDropped(parent, e);
        }

        /// <summary>
        /// Same three inputs as RecordsDropped, raised on a separate event.
        /// </summary>
        public virtual void DropRecordsEx(XtremeReportControl.ReportRecord targetRecord, XtremeReportControl.ReportRecords records, bool below)
        {
            _DReportControlEvents_DropRecordsExEvent e = new _DReportControlEvents_DropRecordsExEvent(targetRecord, records, below);
            parent.RaiseOnDropRecordsEx(parent, e);
        }

        /// <summary>
        /// Destination row, column and item go in; only cancel comes back.
        /// </summary>
        public virtual void FocusChanging(XtremeReportControl.ReportRow newRow, XtremeReportControl.ReportColumn newColumn, XtremeReportControl.ReportRecordItem newItem, ref bool cancel)
        {
            _DReportControlEvents_FocusChangingEvent e = new _DReportControlEvents_FocusChangingEvent(newRow, newColumn, newItem, cancel);
            parent.RaiseOnFocusChanging(parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// Same as FocusChanging, routed to its own raise method.
        /// </summary>
        public virtual void FocusChangingV(XtremeReportControl.ReportRow newRow, XtremeReportControl.ReportColumn newColumn, XtremeReportControl.ReportRecordItem newItem, ref bool cancel)
        {
            _DReportControlEvents_FocusChangingVEvent e = new _DReportControlEvents_FocusChangingVEvent(newRow, newColumn, newItem, cancel);
            parent.RaiseOnFocusChangingV(parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// Reports target and records after completion; nothing is returned.
        /// </summary>
        public virtual void DragDropCompleted(XtremeReportControl.ReportRecord targetRecord, XtremeReportControl.ReportRecords records)
        {
            _DReportControlEvents_DragDropCompletedEvent e = new _DReportControlEvents_DragDropCompletedEvent(targetRecord, records);
            parent.RaiseOnDragDropCompleted(parent, e);
        }

        /// <summary>
        /// Edit-start notification without a veto.
        /// </summary>
        public virtual void BeginEdit(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item)
        {
            _DReportControlEvents_BeginEditEvent e = new _DReportControlEvents_BeginEditEvent(row, column, item);
            parent.RaiseOnBeginEdit(parent, e);
        }

        /// <summary>
        /// Text replacement and veto both flow back, newValue before cancel.
        /// </summary>
        public virtual void InplaceEditChanging(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item, ref string newValue, ref bool cancel)
        {
            _DReportControlEvents_InplaceEditChangingEvent e = new _DReportControlEvents_InplaceEditChangingEvent(row, column, item, newValue, cancel);
            parent.RaiseOnInplaceEditChanging(parent, e);
            newValue = e.newValue;
            cancel = e.cancel;
        }

        /// <summary>
        /// Same as InplaceEditChanging, with its own argument type and raise method.
        /// </summary>
        public virtual void InplaceEditChangingV(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column, XtremeReportControl.ReportRecordItem item, ref string newValue, ref bool cancel)
        {
            _DReportControlEvents_InplaceEditChangingVEvent e = new _DReportControlEvents_InplaceEditChangingVEvent(row, column, item, newValue, cancel);
            parent.RaiseOnInplaceEditChangingV(parent, e);
            newValue = e.newValue;
            cancel = e.cancel;
        }

        /// <summary>
        /// Preview height round trip; width is an input only.
        /// </summary>
        public virtual void MeasurePreviewItem(XtremeReportControl.ReportRow row, int hDC, int width, ref int height)
        {
            _DReportControlEvents_MeasurePreviewItemEvent e = new _DReportControlEvents_MeasurePreviewItemEvent(row, hDC, width, height);
            parent.RaiseOnMeasurePreviewItem(parent, e);
            height = e.height;
        }

        /// <summary>
        /// Same as MeasurePreviewItem, routed to its own raise method.
        /// </summary>
        public virtual void MeasurePreviewItemV(XtremeReportControl.ReportRow row, int hDC, int width, ref int height)
        {
            _DReportControlEvents_MeasurePreviewItemVEvent e = new _DReportControlEvents_MeasurePreviewItemVEvent(row, hDC, width, height);
            parent.RaiseOnMeasurePreviewItemV(parent, e);
            height = e.height;
        }

        /// <summary>
        /// Drag-over report with target and below flag; nothing goes back.
        /// </summary>
        public virtual void DragOverRecords(XtremeReportControl.ReportRecord targetRecord, XtremeReportControl.ReportRecords records, bool below)
        {
            _DReportControlEvents_DragOverRecordsEvent e = new _DReportControlEvents_DragOverRecordsEvent(targetRecord, records, below);
            parent.RaiseOnDragOverRecords(parent, e);
        }

        /// <summary>
        /// Passes both widths through unchanged and returns nothing.
        /// </summary>
        public virtual void ColumnWidthChanged(XtremeReportControl.ReportColumn column, int prevWidth, int newWidth)
        {
            _DReportControlEvents_ColumnWidthChangedEvent e = new _DReportControlEvents_ColumnWidthChangedEvent(column, prevWidth, newWidth);
            parent.RaiseOnColumnWidthChanged(parent, e);
        }

        /// <summary>
        /// Parameterless group-order notification with empty EventArgs.
        /// </summary>
        public virtual void GroupOrderChanged()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnGroupOrderChanged(parent, e);
        }

        /// <summary>
        /// Column and reason for the group-order change; nothing is returned.
        /// </summary>
        public virtual void GroupOrderChangedEx(XtremeReportControl.ReportColumn column, XtremeReportControl.XTPReportColumnOrderChangedReason reason)
        {
            _DReportControlEvents_GroupOrderChangedExEvent e = new _DReportControlEvents_GroupOrderChangedExEvent(column, reason);
            parent.RaiseOnGroupOrderChangedEx(parent, e);
        }

        /// <summary>
        /// Row, item and clicked button go out; nothing comes back.
        /// </summary>
        public virtual void ItemButtonClick(XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item, XtremeReportControl.ReportItemButton button)
        {
            _DReportControlEvents_ItemButtonClickEvent e = new _DReportControlEvents_ItemButtonClickEvent(row, item, button);
            parent.RaiseOnItemButtonClick(parent, e);
        }

        /// <summary>
        /// Row as input and cancel as the only output.
        /// </summary>
        public virtual void PlusMinusClick(XtremeReportControl.ReportRow row, ref bool cancel)
        {
            _DReportControlEvents_PlusMinusClickEvent e = new _DReportControlEvents_PlusMinusClickEvent(row, cancel);
            parent.RaiseOnPlusMinusClick(parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// Section and position are raised as reported, with no copy-back.
        /// </summary>
        public virtual void HScroll(int section, int position)
        {
            _DReportControlEvents_HScrollEvent e = new _DReportControlEvents_HScrollEvent(section, position);
            parent.RaiseOnHScroll(parent, e);
        }

        /// <summary>
        /// Vertical counterpart of HScroll, with the same shape.
        /// </summary>
        public virtual void VScroll(int section, int position)
        {
            _DReportControlEvents_VScrollEvent e = new _DReportControlEvents_VScrollEvent(section, position);
            parent.RaiseOnVScroll(parent, e);
        }

        /// <summary>
        /// effect is by value and useDefaultCursors is ref, so only the cursor choice returns.
        /// </summary>
        public virtual void GiveFeedback(int effect, ref bool useDefaultCursors)
        {
            _DReportControlEvents_GiveFeedbackEvent e = new _DReportControlEvents_GiveFeedbackEvent(effect, useDefaultCursors);
            parent.RaiseOnGiveFeedbackEvent(parent, e);
            useDefaultCursors = e.useDefaultCursors;
        }

        /// <summary>
        /// Reports row and height after the change; nothing is returned.
        /// </summary>
        public virtual void RowHeightChanged(XtremeReportControl.ReportRow row, int height)
        {
            _DReportControlEvents_RowHeightChangedEvent e = new _DReportControlEvents_RowHeightChangedEvent(row, height);
            parent.RaiseOnRowHeightChanged(parent, e);
        }

        /// <summary>
        /// Parameterless notification; handlers receive only the wrapper as sender and an empty
        /// EventArgs.
        /// </summary>
        public virtual void ReCreated()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnReCreated(parent, e);
        }
    }
}

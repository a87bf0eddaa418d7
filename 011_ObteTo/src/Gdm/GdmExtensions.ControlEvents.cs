/*
 * Adapts the report and task panel ActiveX controls to WinForms types. It turns their
 * ref-parameter rectangle calls into Rectangle values, adds bitmaps and icons to their image
 * managers as GDI handles, and maps the raw button, key code and shift integers of their event
 * classes to MouseButtons and Keys through GdmGlobals. A keyboard menu key press becomes a
 * synthetic mouse-up or row right-click call: the cursor is placed on the last selected row and
 * the control is hit tested there. HighlightFilter paints a fill behind each filter word found in
 * a cell's text while the cell is drawn. This part of the static class declares no fields, and
 * each method works only on its arguments and the global cursor position.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm
{
	public static partial class GdmExtensions
	{
		/// <summary>
		/// Defaults alpha to true and delegates to the five-argument overload, so the same bitmap
		/// handle is registered under every id in the sequence for one image state.
		/// </summary>
		public static void AddBitmap(this XtremeReportControl.IImageManagerIcons icons, Bitmap picture, IEnumerable<int> ids, XtremeReportControl.XTPImageState state)
		{
			AddBitmap(icons, picture, ids, state, true);
		}

		/// <summary>
		/// A null picture is skipped silently. Otherwise a new HBITMAP is created from the Bitmap
		/// and passed to the manager as a 32-bit integer, the form its AddBitmap call takes.
		/// </summary>
		public static void AddBitmap(this XtremeReportControl.IImageManagerIcons icons, Bitmap picture, IEnumerable<int> ids, XtremeReportControl.XTPImageState state, bool alpha)
		{
			if (picture != null)
				icons.AddBitmap(picture.GetHbitmap().ToInt32(), ids, state, alpha);
		}

		/// <summary>
		/// The control reports four integers through ref parameters, and Rectangle.FromLTRB treats
		/// them as left, top, right and bottom. With x=10, y=20, w=110 and h=40 the result is 100
		/// wide and 20 high.
		/// </summary>
		public static Rectangle GetRect(this XtremeReportControl.ReportInplaceButton button)
		{
			int x = 0, y = 0, w = 0, h = 0;

			( (XtremeReportControl.IReportInplaceButton)button).GetRect(ref x, ref y, ref w, ref h);

			return Rectangle.FromLTRB(x, y, w, h);
		}

		public static Rectangle GetRect(this XtremeReportControl.ReportGroupRow row)
		{
			int x = 0, y = 0, w = 0, h = 0;

			( (XtremeReportControl.IReportGroupRow)row).GetRect(ref x, ref y, ref w, ref h);

			return Rectangle.FromLTRB(x, y, w, h);
		}

		/// <summary>
		/// Same four-integer pattern as GetRect, but for a single item cell within the row. The
		/// third and fourth values are read as right and bottom edges.
		/// </summary>
		public static Rectangle GetItemRect(this XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item)
		{
			int x = 0, y = 0, w = 0, h = 0;

			( (XtremeReportControl.IReportRow)row).GetItemRect(item, ref x, ref y, ref w, ref h);

			return Rectangle.FromLTRB(x, y, w, h);
		}

		/// <summary>
		/// Calls GetItemRectAsMerged instead of GetItemRect and passes the merged flag through
		/// unchanged. The result is built with FromLTRB exactly like the other overload.
		/// </summary>
		public static Rectangle GetItemRect(this XtremeReportControl.ReportRow row, XtremeReportControl.ReportRecordItem item, bool merged)
		{
			int x = 0, y = 0, w = 0, h = 0;

			( (XtremeReportControl.IReportRow)row).GetItemRectAsMerged(item, ref x, ref y, ref w, ref h, merged);

			return Rectangle.FromLTRB(x, y, w, h);
		}

		/// <summary>
		/// Unlike the FromLTRB helpers above, this one builds the Rectangle with new Rectangle, so
		/// the third and fourth values become width and height rather than right and bottom.
		/// </summary>
		public static Rectangle GetElementRect(this AxXtremeReportControl.AxReportControl control, XtremeReportControl.XTPReportElementRect flags)
		{
			int x = 0, y = 0, w = 0, h = 0;

			control.GetElementRect(flags, ref x, ref y, ref w, ref h);

			return new Rectangle(x, y, w, h);
		}

		#region Control Extenions

		/// <summary>
		/// Meant to be called from a KeyUp handler. It does nothing unless the key data equals
		/// Keys.Apps exactly, so the menu key together with any modifier is ignored. An empty
		/// selection is also ignored.
		/// </summary>
		public static void SimulateMenuEvent(this AxXtremeReportControl.AxReportControl control, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e, System.Action<object, AxXtremeReportControl._DReportControlEvents_MouseUpEvent> action)
		{
			if (e.GetKeyData() != Keys.Apps)
				return;

			// Row lookup below uses Count - 1, so an empty selection would give an index of -1;
			// this guard prevents that.
			if (control.SelectedRows.Count < 1)
				return;

			int x = 0, y = 0, cx = 0, cy = 0;

			// Uses the last selected row, not the focused row. The four values are read as left,
			// top, right and bottom, the same order as the FromLTRB helpers.
			control.SelectedRows.get_Row(control.SelectedRows.Count - 1).GetRect(ref x, ref y, ref cx, ref cy);

			Point point = new Point(x, y);

			// The row's top-left corner is moved to screen space so it can be assigned to
			// Cursor.Position, which is in screen coordinates.
			point = control.PointToScreen(point);
			point.X++;
			// Moves the point one pixel right of the left edge and one pixel above the bottom
			// edge. With y=40, cy=60 and a screen point of (110,240), the result is (111,259).
			point.Y += cy - y - 1;

			// Moving the real cursor means later code that reads Cursor.Position, such as the
			// HitTest extension, sees the row position instead of where the mouse was.
			Cursor.Position = point;

			// Reading Cursor.Position back and converting it gives client coordinates, here
			// (11,59) in the example above.
			point = control.PointToClient(Cursor.Position);

			// Builds a mouse-up event with button value 2 and the key event's shift state at the
			// client point. The control itself is passed as sender to the caller's handler.
			action.Invoke(control, new AxXtremeReportControl._DReportControlEvents_MouseUpEvent(2, e.shift, point.X, point.Y));
		}

		/// <summary>
		/// Same cursor placement as the mouse-up overload, but the handler gets a row right-click
		/// event built from a hit test, so it receives row and item objects instead of coordinates.
		/// </summary>
		public static void SimulateMenuEvent(this AxXtremeReportControl.AxReportControl control, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e, System.Action<object, AxXtremeReportControl._DReportControlEvents_RowRClickEvent> action)
		{
			if (e.GetKeyData() != Keys.Apps)
				return;

			if (control.SelectedRows.Count < 1)
				return;

			int x = 0, y = 0, cx = 0, cy = 0;

			control.SelectedRows.get_Row(control.SelectedRows.Count - 1).GetRect(ref x, ref y, ref cx, ref cy);

			Point point = new Point(x, y);

			point = control.PointToScreen(point);
			point.X++;
			point.Y += cy - y - 1;

			Cursor.Position = point;

			point = control.PointToClient(Cursor.Position);

			// Hit testing at the computed point finds the row and item under it. A point one pixel
			// inside the row's left edge can still land on no item.
			XtremeReportControl.ReportHitTestInfo info = control.HitTest(point.X, point.Y);

			// The handler runs only when both row and item were found; otherwise the key press has
			// no effect, although the cursor has already moved.
			if (info.Row != null && info.Item != null)
				action.Invoke(control, new AxXtremeReportControl._DReportControlEvents_RowRClickEvent(info.Row, info.Item));
		}

		/// <summary>
		/// Hit tests wherever the mouse cursor is now, converted to client coordinates. This makes
		/// it usable from handlers whose event arguments carry no position.
		/// </summary>
		public static XtremeReportControl.ReportHitTestInfo HitTest(this AxXtremeReportControl.AxReportControl control)
		{
			Point point = control.PointToClient(Cursor.Position);

			return control.HitTest(point.X, point.Y);
		}

		#endregion

		#region Report HitTesting Extenions

		/// <summary>
		/// Treats an unknown hit code as the general report area, so callers can test for one value
		/// instead of two. Every other code is returned as is.
		/// </summary>
		public static XtremeReportControl.XTPReportHitTestInfoCode GetLocation(this XtremeReportControl.ReportHitTestInfo info)
		{
			if (info.ht == XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestReportArea || info.ht == XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestUnknown)
				return XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestReportArea;

			return info.ht;
		}

		public static bool HasRow(this XtremeReportControl.ReportHitTestInfo info)
		{
			return info.Row != null;
		}

		/// <summary>
		/// Both this and IsItem compare the hit object's Index, while IsColumn compares ItemIndex.
		/// A missing object gives false instead of a null reference.
		/// </summary>
		public static bool IsRow(this XtremeReportControl.ReportHitTestInfo info, int index)
		{
			return info.Row != null && info.Row.Index == index;
		}

		public static bool HasColumn(this XtremeReportControl.ReportHitTestInfo info)
		{
			return info.Column != null;
		}

		/// <summary>
		/// Matches on the column's ItemIndex, the index of the record item the column shows, not
		/// the column's display position.
		/// </summary>
		public static bool IsColumn(this XtremeReportControl.ReportHitTestInfo info, int itemIndex)
		{
			return info.Column != null && info.Column.ItemIndex == itemIndex;
		}

		public static bool HasItem(this XtremeReportControl.ReportHitTestInfo info)
		{
			return info.Item != null;
		}

		public static bool IsItem(this XtremeReportControl.ReportHitTestInfo info, int index)
		{
			return info.Item != null && info.Item.Index == index;
		}

		#endregion

		#region MouseDown Extentions

		/// <summary>
		/// The raw integer button value from the ActiveX event is converted by GdmGlobals; the same
		/// mapping is used for every mouse event type in this file.
		/// </summary>
		public static MouseButtons GetMouseButtons(this AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
		{
			return GdmGlobals.GetMouseButtons(e.button);
		}

		/// <summary>
		/// Mouse events carry no key code, so 0 is passed and only the shift mask contributes to
		/// the returned key data.
		/// </summary>
		public static Keys GetKeyData(this AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
		{
			return GdmGlobals.GetKeyData(0, e.shift);
		}

		public static Keys GetKeyModifiers(this AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
		{
			return GdmGlobals.GetKeyModifiers(e.shift);

		}

		/// <summary>
		/// Tests one modifier bit in the mask built by GetKeyModifiers. The Shift and Alt checks
		/// below use the same mask and pattern, so several can be true at once.
		/// </summary>
		public static bool IsCtrlPressed(this AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Control) == Keys.Control;
		}

		public static bool IsShiftPressed(this AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Shift) == Keys.Shift;
		}

		public static bool IsAltPressed(this AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Alt) == Keys.Alt;
		}

		#endregion

		#region MouseUp Extentions

		/// <summary>
		/// Same conversions as the mouse-down group, repeated because each ActiveX event class is a
		/// distinct type without a shared base these extensions could target.
		/// </summary>
		public static MouseButtons GetMouseButtons(this AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
		{
			return GdmGlobals.GetMouseButtons(e.button);
		}

		/// <summary>
		/// Passes 0 as the key code, as the mouse-down version does, so only modifier state reaches
		/// the result.
		/// </summary>
		public static Keys GetKeyData(this AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
		{
			return GdmGlobals.GetKeyData(0, e.shift);
		}

		public static Keys GetKeyModifiers(this AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
		{
			return GdmGlobals.GetKeyModifiers(e.shift);

		}

		public static bool IsCtrlPressed(this AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Control) == Keys.Control;
		}

		public static bool IsShiftPressed(this AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Shift) == Keys.Shift;
		}

		public static bool IsAltPressed(this AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Alt) == Keys.Alt;
		}

		#endregion

		#region MouseMove Extentions

		/// <summary>
		/// Mouse-move events get the same button and modifier helpers; the state is read from this
		/// event's button and shift fields.
		/// </summary>
		public static MouseButtons GetMouseButtons(this AxXtremeReportControl._DReportControlEvents_MouseMoveEvent e)
		{
			return GdmGlobals.GetMouseButtons(e.button);
		}

		public static Keys GetKeyData(this AxXtremeReportControl._DReportControlEvents_MouseMoveEvent e)
		{
			return GdmGlobals.GetKeyData(0, e.shift);
		}

		public static Keys GetKeyModifiers(this AxXtremeReportControl._DReportControlEvents_MouseMoveEvent e)
		{
			return GdmGlobals.GetKeyModifiers(e.shift);

		}

		public static bool IsCtrlPressed(this AxXtremeReportControl._DReportControlEvents_MouseMoveEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Control) == Keys.Control;
		}

		public static bool IsShiftPressed(this AxXtremeReportControl._DReportControlEvents_MouseMoveEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Shift) == Keys.Shift;
		}

		public static bool IsAltPressed(this AxXtremeReportControl._DReportControlEvents_MouseMoveEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Alt) == Keys.Alt;
		}

		#endregion

		#region KeyDowm Extentions

		/// <summary>
		/// Key events supply their own key code, so the result combines that code with the modifier
		/// state from the shift mask. SimulateMenuEvent relies on this through the key-up version.
		/// </summary>
		public static Keys GetKeyData(this AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
		{
			return GdmGlobals.GetKeyData(e.keyCode, e.shift);
		}

		public static Keys GetKeyModifiers(this AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
		{
			return GdmGlobals.GetKeyModifiers(e.shift);

		}

		/// <summary>
		/// Casts the raw integer directly to Keys, without modifier bits, whereas GetKeyData
		/// combines the code with the modifiers.
		/// </summary>
		public static Keys GetKeyCode(this AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
		{
			return (Keys)e.keyCode;
		}

		/// <summary>
		/// Returns the unconverted integer code for callers that compare numeric values instead of
		/// Keys members.
		/// </summary>
		public static int GetKeyValue(this AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
		{
			return e.keyCode;
		}

		public static bool IsCtrlPressed(this AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Control) == Keys.Control;
		}

		public static bool IsShiftPressed(this AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Shift) == Keys.Shift;
		}

		public static bool IsAltPressed(this AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Alt) == Keys.Alt;
		}

		#endregion

		#region KeyUp Extentions

		/// <summary>
		/// Key-up version of GetKeyData; SimulateMenuEvent compares its result with Keys.Apps, so
		/// any modifier makes that comparison fail.
		/// </summary>
		public static Keys GetKeyData(this AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
		{
			return GdmGlobals.GetKeyData(e.keyCode, e.shift);
		}

		public static Keys GetKeyModifiers(this AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
		{
			return GdmGlobals.GetKeyModifiers(e.shift);

		}

		public static Keys GetKeyCode(this AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
		{
			return (Keys)e.keyCode;
		}

		public static int GetKeyValue(this AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
		{
			return e.keyCode;
		}

		public static bool IsCtrlPressed(this AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Control) == Keys.Control;
		}

		public static bool IsShiftPressed(this AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Shift) == Keys.Shift;
		}

		public static bool IsAltPressed(this AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Alt) == Keys.Alt;
		}

		#endregion

		#region PreviewKeyDown Extentions

		/// <summary>
		/// Preview-key-down events get the same helpers as key-down and key-up, reading the code
		/// and shift fields of this event type.
		/// </summary>
		public static Keys GetKeyData(this AxXtremeReportControl._DReportControlEvents_PreviewKeyDownEvent e)
		{
			return GdmGlobals.GetKeyData(e.keyCode, e.shift);
		}

		public static Keys GetKeyModifiers(this AxXtremeReportControl._DReportControlEvents_PreviewKeyDownEvent e)
		{
			return GdmGlobals.GetKeyModifiers(e.shift);

		}

		public static Keys GetKeyCode(this AxXtremeReportControl._DReportControlEvents_PreviewKeyDownEvent e)
		{
			return (Keys)e.keyCode;
		}

		public static int GetKeyValue(this AxXtremeReportControl._DReportControlEvents_PreviewKeyDownEvent e)
		{
			return e.keyCode;
		}

		public static bool IsCtrlPressed(this AxXtremeReportControl._DReportControlEvents_PreviewKeyDownEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Control) == Keys.Control;
		}

		public static bool IsShiftPressed(this AxXtremeReportControl._DReportControlEvents_PreviewKeyDownEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Shift) == Keys.Shift;
		}

		public static bool IsAltPressed(this AxXtremeReportControl._DReportControlEvents_PreviewKeyDownEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Alt) == Keys.Alt;
		}

		#endregion

		#region DrawFilter

		/// <summary>
		/// Intended for the report control's item drawing event. Paints a filled box behind the
		/// first match of each filter word in the cell's text, using the device context the event
		/// supplies.
		/// </summary>
		public static void HighlightFilter(this AxXtremeReportControl.AxReportControl control, AxXtremeReportControl._DReportControlEvents_DrawItemEvent e)
		{
			// Cells in columns that are not filterable or not visible are left to normal drawing.
			if (!e.column.Filterable || !e.column.Visible)
				return;

			// An empty filter or a cell with no value gives nothing to match, so nothing is
			// painted.
			if (string.IsNullOrEmpty(control.FilterText) || e.item.Value == null)
				return;

			var value = e.item.Value.ToString();

			// Splits the filter text on spaces and drops empty pieces, so "ab  Cd" yields "ab" and
			// "Cd". It then keeps only the words found in the value, ignoring case; for the value
			// "xxABcd" both words are kept.
			var filter = control.FilterText.Split(new string[] { " " }, System.StringSplitOptions.RemoveEmptyEntries).Distinct(true).
			  Where(f => value.IndexOf(f, System.StringComparison.OrdinalIgnoreCase) > -1).ToArray();

			// No matching words means nothing to paint and doDefault stays unchanged.
			if (filter.Length == 0)
				return;

			// 'Rectangle of the e.item.Value
			var rect = new Rectangle(e.left - 1, e.top + 1,
																e.right - (e.left - 1),
																e.bottom - (e.top + 1));

			// The rectangle built above starts one pixel left of and below the cell's top-left
			// corner. For left=10, top=20, right=110 and bottom=40 it is (9,21) with width 101 and
			// height 19. Graphics and font both come from the event's device context, so
			// measurement matches the font the control selected into it.
			using (Graphics g = Graphics.FromHdc(new System.IntPtr(e.hDC)))
			using (Font font = Font.FromHdc(new System.IntPtr(e.hDC)))
			using (var brush = new SolidBrush(Color.FromArgb(255, 255, 229, 102)))
			using (var format = (StringFormat)StringFormat.GenericTypographic.Clone())
			{
				// Maps the column alignment to the StringFormat, so measured character positions
				// line up with where the control places the text. Other alignment values leave the
				// format's own alignment in place.
				System.Action<XtremeReportControl.XTPColumnAlignment> align =
					x =>
				{
					switch (x) // dynamically change the align
					{
						case XtremeReportControl.XTPColumnAlignment.xtpAlignmentCenter:
							format.Alignment = StringAlignment.Center;
							break;
						case XtremeReportControl.XTPColumnAlignment.xtpAlignmentRight:
							format.Alignment = StringAlignment.Far;
							break;
						case XtremeReportControl.XTPColumnAlignment.xtpAlignmentLeft:
							format.Alignment = StringAlignment.Near;
							break;
					}
				};

				align(e.column.Alignment);

				// Anti-aliasing affects how glyphs would be measured and rendered on this
				// Graphics; only rectangles are filled here.
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

				// Each distinct kept word is highlighted once, at its first case-insensitive
				// occurrence in the value; later repeats of the word in the same cell are not
				// painted.
				foreach (var txt in filter)
				{
					// The search repeats the test from the filter step; a word that reached this
					// loop was already found there by the same comparison.
					var index = value.IndexOf(txt, System.StringComparison.OrdinalIgnoreCase);
					if (index >= 0)
					{
						// One measurable range covering exactly the matched characters, so the
						// measurement below returns a single region.
						format.SetMeasurableCharacterRanges(new CharacterRange[] { new CharacterRange(index, txt.Length) });

						// Index 0 is the only region because one range was set. Its bounds are
						// where those characters fall when the whole value is laid out in rect
						// with the chosen alignment.
						RectangleF r = g.MeasureCharacterRanges(value, font, rect, format)[0].GetBounds(g);

						// Shifts the box 2 pixels right and widens it by 2, so its right edge
						// moves 4 pixels and its left edge 2.
						r.X += 2;
						r.Width += 2;

						g.FillRectangle(brush, r);
					}
				}

				// Set only after at least one word matched and its boxes were filled; every early
				// return leaves the event's flag as it was.
				e.doDefault = true;
			}
		}

		#endregion

		/// <summary>
		/// Uses ImageSize.Automatic and the normal image state, so the icon is added at both sizes
		/// handled by the overload below.
		/// </summary>
		public static void AddIcon(this XtremeTaskPanel.IImageManagerIcons icons, Icon picture, int id)
		{
			AddIcon(icons, picture, id, ImageSize.Automatic, XtremeTaskPanel.XTPImageState.xtpImageNormal);
		}

		public static void AddIcon(this XtremeTaskPanel.IImageManagerIcons icons, Icon picture, int id, ImageSize size)
		{
			AddIcon(icons, picture, id, size, XtremeTaskPanel.XTPImageState.xtpImageNormal);
		}

		/// <summary>
		/// A null icon is ignored. Automatic adds the same icon twice under one id, once at the
		/// 16x16 size and once at 32x32; any other size adds one copy at the size GetSize returns.
		/// </summary>
		public static void AddIcon(this XtremeTaskPanel.IImageManagerIcons icons, Icon picture, int id, ImageSize size, XtremeTaskPanel.XTPImageState state)
		{
			if (picture == null)
				return;

			if (size == ImageSize.Automatic)
			{
				AddIcon(icons, picture, id, GetSize(ImageSize.Image16x16), state);
				AddIcon(icons, picture, id, GetSize(ImageSize.Image32x32), state);
			}
			else
			{
				AddIcon(icons, picture, id, GetSize(size), state);
			}
		}

		public static void AddIcon(this XtremeTaskPanel.IImageManagerIcons icons, Icon picture, int id, Size size)
		{
			AddIcon(icons, picture, id, size, XtremeTaskPanel.XTPImageState.xtpImageNormal);
		}

		/// <summary>
		/// Converts the icon to the requested size with ToIcon before registering it; a null
		/// picture passes null on, and the final overload then skips it.
		/// </summary>
		public static void AddIcon(this XtremeTaskPanel.IImageManagerIcons icons, Icon picture, int id, Size size, XtremeTaskPanel.XTPImageState state)
		{
			AddIcon(icons, picture != null ? ToIcon(picture, size, true) : null, id, state);
		}

		/// <summary>
		/// The icon's native handle is cast to int for the manager's AddIcon call; no size
		/// conversion happens at this step.
		/// </summary>
		public static void AddIcon(this XtremeTaskPanel.IImageManagerIcons icons, Icon picture, int id, XtremeTaskPanel.XTPImageState state)
		{
			if (picture != null)
				icons.AddIcon((int)picture.Handle, id, state);
		}

		public static void AddBitmap(this XtremeTaskPanel.IImageManagerIcons icons, Bitmap picture, int id)
		{
			AddBitmap(icons, picture, id, XtremeTaskPanel.XTPImageState.xtpImageNormal, true);
		}

		public static void AddBitmap(this XtremeTaskPanel.IImageManagerIcons icons, Bitmap picture, int id, XtremeTaskPanel.XTPImageState state)
		{
			AddBitmap(icons, picture, id, state, true);
		}

		/// <summary>
		/// Same handle conversion as the report-control version: a new HBITMAP from the Bitmap,
		/// passed as a 32-bit integer, with null pictures skipped.
		/// </summary>
		public static void AddBitmap(this XtremeTaskPanel.IImageManagerIcons icons, Bitmap picture, int id, XtremeTaskPanel.XTPImageState state, bool alpha)
		{
			if (picture != null)
				icons.AddBitmap(picture.GetHbitmap().ToInt32(), id, state, alpha);
		}

		public static void AddBitmap(this XtremeTaskPanel.IImageManagerIcons icons, Bitmap picture, IEnumerable<int> ids)
		{
			AddBitmap(icons, picture, ids, XtremeTaskPanel.XTPImageState.xtpImageNormal, true);
		}

		public static void AddBitmap(this XtremeTaskPanel.IImageManagerIcons icons, Bitmap picture, IEnumerable<int> ids, XtremeTaskPanel.XTPImageState state)
		{
			AddBitmap(icons, picture, ids, state, true);
		}

		/// <summary>
		/// Registers one bitmap handle for a sequence of ids in the given state; the two shorter
		/// overloads above default the state to normal and alpha to true.
		/// </summary>
		public static void AddBitmap(this XtremeTaskPanel.IImageManagerIcons icons, Bitmap picture, IEnumerable<int> ids, XtremeTaskPanel.XTPImageState state, bool alpha)
		{
			if (picture != null)
				icons.AddBitmap(picture.GetHbitmap().ToInt32(), ids, state, alpha);
		}

		/// <summary>
		/// Unlike the report-control GetRect helpers, this builds the rectangle with new Rectangle,
		/// so the third and fourth values are read as width and height.
		/// </summary>
		public static Rectangle GetRect(this XtremeTaskPanel.TaskPanelGroupItem item)
		{
			int x = 0, y = 0, w = 0, h = 0;

			((XtremeTaskPanel.ITaskPanelGroupItem)item).GetRect(ref x, ref y, ref w, ref h);

			return new Rectangle(x, y, w, h);
		}

		#region TaskPanel MouseDown Extentions

		/// <summary>
		/// Task panel mouse events use the same GdmGlobals conversions as the report control
		/// events; only the event class differs.
		/// </summary>
		public static MouseButtons GetMouseButtons(this AxXtremeTaskPanel._DTaskPanelEvents_MouseDownEvent e)
		{
			return GdmGlobals.GetMouseButtons(e.button);
		}

		/// <summary>
		/// Mouse events have no key code, so 0 is passed and only the shift mask feeds the result.
		/// </summary>
		public static Keys GetKeyData(this AxXtremeTaskPanel._DTaskPanelEvents_MouseDownEvent e)
		{
			return GdmGlobals.GetKeyData(0, e.shift);
		}

		public static Keys GetKeyModifiers(this AxXtremeTaskPanel._DTaskPanelEvents_MouseDownEvent e)
		{
			return GdmGlobals.GetKeyModifiers(e.shift);

		}

		public static bool IsCtrlPressed(this AxXtremeTaskPanel._DTaskPanelEvents_MouseDownEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Control) == Keys.Control;
		}

		public static bool IsShiftPressed(this AxXtremeTaskPanel._DTaskPanelEvents_MouseDownEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Shift) == Keys.Shift;
		}

		public static bool IsAltPressed(this AxXtremeTaskPanel._DTaskPanelEvents_MouseDownEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Alt) == Keys.Alt;
		}

		#endregion

		#region TaskPanel MouseUp Extentions

		public static MouseButtons GetMouseButtons(this AxXtremeTaskPanel._DTaskPanelEvents_MouseUpEvent e)
		{
			return GdmGlobals.GetMouseButtons(e.button);
		}

		public static Keys GetKeyData(this AxXtremeTaskPanel._DTaskPanelEvents_MouseUpEvent e)
		{
			return GdmGlobals.GetKeyData(0, e.shift);
		}

		public static Keys GetKeyModifiers(this AxXtremeTaskPanel._DTaskPanelEvents_MouseUpEvent e)
		{
			return GdmGlobals.GetKeyModifiers(e.shift);

		}

		public static bool IsCtrlPressed(this AxXtremeTaskPanel._DTaskPanelEvents_MouseUpEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Control) == Keys.Control;
		}

		public static bool IsShiftPressed(this AxXtremeTaskPanel._DTaskPanelEvents_MouseUpEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Shift) == Keys.Shift;
		}

		public static bool IsAltPressed(this AxXtremeTaskPanel._DTaskPanelEvents_MouseUpEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Alt) == Keys.Alt;
		}

		#endregion

		#region TaskPanel MouseMove Extentions

		public static MouseButtons GetMouseButtons(this AxXtremeTaskPanel._DTaskPanelEvents_MouseMoveEvent e)
		{
			return GdmGlobals.GetMouseButtons(e.button);
		}

		public static Keys GetKeyData(this AxXtremeTaskPanel._DTaskPanelEvents_MouseMoveEvent e)
		{
			return GdmGlobals.GetKeyData(0, e.shift);
		}

		public static Keys GetKeyModifiers(this AxXtremeTaskPanel._DTaskPanelEvents_MouseMoveEvent e)
		{
			return GdmGlobals.GetKeyModifiers(e.shift);

		}

		public static bool IsCtrlPressed(this AxXtremeTaskPanel._DTaskPanelEvents_MouseMoveEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Control) == Keys.Control;
		}

		public static bool IsShiftPressed(this AxXtremeTaskPanel._DTaskPanelEvents_MouseMoveEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Shift) == Keys.Shift;
		}

		public static bool IsAltPressed(this AxXtremeTaskPanel._DTaskPanelEvents_MouseMoveEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Alt) == Keys.Alt;
		}

		#endregion

		#region TaskPanel KeyDowm Extentions

		/// <summary>
		/// Task panel key events pass their own key code along with the shift mask, giving the key
		/// with its modifier bits.
		/// </summary>
		public static Keys GetKeyData(this AxXtremeTaskPanel._DTaskPanelEvents_KeyDownEvent e)
		{
			return GdmGlobals.GetKeyData(e.keyCode, e.shift);
		}

		public static Keys GetKeyModifiers(this AxXtremeTaskPanel._DTaskPanelEvents_KeyDownEvent e)
		{
			return GdmGlobals.GetKeyModifiers(e.shift);

		}

		public static Keys GetKeyCode(this AxXtremeTaskPanel._DTaskPanelEvents_KeyDownEvent e)
		{
			return (Keys)e.keyCode;
		}

		public static int GetKeyValue(this AxXtremeTaskPanel._DTaskPanelEvents_KeyDownEvent e)
		{
			return e.keyCode;
		}

		public static bool IsCtrlPressed(this AxXtremeTaskPanel._DTaskPanelEvents_KeyDownEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Control) == Keys.Control;
		}

		public static bool IsShiftPressed(this AxXtremeTaskPanel._DTaskPanelEvents_KeyDownEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Shift) == Keys.Shift;
		}

		public static bool IsAltPressed(this AxXtremeTaskPanel._DTaskPanelEvents_KeyDownEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Alt) == Keys.Alt;
		}

		#endregion

		#region TaskPanel KeyUp Extentions

		/// <summary>
		/// Key-up version for the task panel; GetKeyCode and GetKeyValue below give the bare code
		/// as Keys or as an integer.
		/// </summary>
		public static Keys GetKeyData(this AxXtremeTaskPanel._DTaskPanelEvents_KeyUpEvent e)
		{
			return GdmGlobals.GetKeyData(e.keyCode, e.shift);
		}

		public static Keys GetKeyModifiers(this AxXtremeTaskPanel._DTaskPanelEvents_KeyUpEvent e)
		{
			return GdmGlobals.GetKeyModifiers(e.shift);

		}

		public static Keys GetKeyCode(this AxXtremeTaskPanel._DTaskPanelEvents_KeyUpEvent e)
		{
			return (Keys)e.keyCode;
		}

		public static int GetKeyValue(this AxXtremeTaskPanel._DTaskPanelEvents_KeyUpEvent e)
		{
			return e.keyCode;
		}

		public static bool IsCtrlPressed(this AxXtremeTaskPanel._DTaskPanelEvents_KeyUpEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Control) == Keys.Control;
		}

		public static bool IsShiftPressed(this AxXtremeTaskPanel._DTaskPanelEvents_KeyUpEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Shift) == Keys.Shift;
		}

		public static bool IsAltPressed(this AxXtremeTaskPanel._DTaskPanelEvents_KeyUpEvent e)
		{
			return (e.GetKeyModifiers() & Keys.Alt) == Keys.Alt;
		}

		#endregion
	}
}

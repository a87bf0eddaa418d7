/*
 * Holds the display settings for status marks and short info text in data grid cells, and paints
 * them while a cell is painted. Each StatusesInfo instance keeps two bit sets: _Flags, toggled
 * through the Show properties, and _HideFlags, changed through SetStatus and SetAllStatuses.
 * Colours, pens, font, regexes, alignment, position and the two glyph lists are static, so every
 * instance shares them. DrawStatusInfo and DrawTenorSource first ask GetAlignment for a target
 * rectangle inside the cell and then lay text out in it. SeriesRangeInfo holds a date range, a
 * time zone and bit masks of selected years, months, weeks, weekdays, days and hours, and Reset
 * gives each mask its full default size.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using TimeZone = ObteTo.Gdm.Base.TimeZone;

namespace ObteTo.Gdm.Extensibility
{
	public abstract partial class DataCharts
	{
		public partial class StatusesInfo
		{
			#region constants

			/// <summary>
			/// Indexes into DefaultStatuses and CustomStatuses. NewStatusImages adds one image for
			/// each index from 0 up to SIMG_NORMAL, which gives 17 entries numbered 0 to 16.
			/// </summary>
			public const int SIMG_APPROVED = 0;

			public const int SIMG_REJECTED = 1;

			public const int SIMG_VENDORCORRECTED = 2;

			public const int SIMG_USERCORRECTED = 3;

			public const int SIMG_LOCKED = 4;

			public const int SIMG_CORRECTED = 5;

			public const int SIMG_UNAVAILABLE = 6;

			public const int SIMG_MSVALID = 7;

			public const int SIMG_MSFAILED = 8;

			public const int SIMG_RERELEASED = 9;

			public const int SIMG_OK = 10;

			public const int SIMG_NOTOK = 11;

			public const int SIMG_UNSEEN = 12;

			public const int SIMG_LIVEINDEX = 13;

			public const int SIMG_HIGH = 14;

			public const int SIMG_LOW = 15;

			public const int SIMG_NORMAL = 16;

			/// <summary>
			/// Arm length in pixels of each side of the corner mark that GetGlyphPoints builds.
			/// </summary>
			protected const int STATUS_GLYPH_SIZE = 6;

			/// <summary>
			/// Each SHOW_ constant is a single distinct bit of _Flags, so several can be combined
			/// with | and tested independently.
			/// </summary>
			protected const int SHOW_STATUSES = 0x00000001;

			public const int SHOW_VALID = 0x00000002;

			public const int SHOW_FAILED = 0x00000004;

			public const int SHOW_IGNORED = 0x00000008;

			public const int SHOW_UNCHECKED = 0x00000010;

			public const int SHOW_PLAUSIBLE = 0x00000020;

			public const int SHOW_LOCKED = 0x00000040;

			public const int SHOW_APPROVED = 0x00000080;

			public const int SHOW_REJECTED = 0x00000100;

			public const int SHOW_UNAPPROVED = 0x00000200;

			public const int SHOW_CORRECTED = 0x00000400;

			public const int SHOW_UNAVAILABLE = 0x00000800;

			public const int SHOW_MSVALID = 0x00001000;

			public const int SHOW_MSFAILED = 0x00002000;

			public const int SHOW_RERELEASED = 0x00004000;

			public const int SHOW_UNSEEN = 0x00008000;

			public const int SHOW_LIVEINDEX = 0x00010000;

			public const int SHOW_NORMAL = 0x00020000;

			/// <summary>
			/// HIDE_NONE is the _HideFlags value for which TrueForAll holds. SetAllStatuses(false)
			/// stores HIDE_ALL in one step.
			/// </summary>
			private const int HIDE_NONE = 0;

			private const int HIDE_ALL = 0x0001FFFF;

			#endregion

			/// <summary>
			/// Show bits, read and written only through the Show properties.
			/// </summary>
			private int _Flags;
			/// <summary>
			/// Bits that SetStatus turns on or off. TrueForAll is true only while this value is
			/// zero.
			/// </summary>
			private int _HideFlags;
			/// <summary>
			/// Set by Initialize and never cleared here, so once an instance is initialized it
			/// stays initialized.
			/// </summary>
			private bool _Initialized;

			/// <summary>
			/// Every Show property follows this pattern. The getter tests one bit of _Flags, and
			/// the setter ORs that bit in for true or masks it out for false, leaving the other
			/// bits as they were.
			/// </summary>
			public virtual bool ShowStatuses {
				get => CoreExtensions.HasFlag(_Flags, SHOW_STATUSES);
				set => _Flags = value ? _Flags | SHOW_STATUSES : _Flags & ~SHOW_STATUSES;
			}

			/// <summary>
			/// True only when no hide bit is set, for example right after construction or after
			/// SetAllStatuses(true).
			/// </summary>
			public virtual bool TrueForAll() => _HideFlags == HIDE_NONE;

			/// <summary>
			/// true clears every hide bit. false overwrites _HideFlags with HIDE_ALL, discarding
			/// the bits that earlier SetStatus calls set.
			/// </summary>
			public virtual void SetAllStatuses(bool value) => _HideFlags = value ? HIDE_NONE : HIDE_ALL;

			protected virtual bool Initialized => _Initialized;

			private IDataChart _DataChart;

			public StatusesInfo()
			{
			}

			public StatusesInfo(IDataChart dataChart)
			{
				_DataChart = dataChart;
			}

			/// <summary>The data chart the statuses are drawn for; null when none was given.</summary>
			protected virtual IDataChart DataChart => _DataChart;

			/// <summary>
			/// Marks the info initialized, so Initialized reads true from now on. A chart given here
			/// replaces the one given to the constructor; null keeps it.
			/// </summary>
			public virtual void Initialize(IDataChart dataChart)
			{
				if (dataChart != null) _DataChart = dataChart;
				_Initialized = true;
			}

			/// <summary>
			/// The corner mark of a check state: a right angle STATUS_GLYPH_SIZE pixels long on each
			/// side, in the cell corner Position names (the left corners unless Position is a right one).
			/// </summary>
			protected Point[] GetGlyphPoints(Rectangle cellBounds)
			{
				// Example: with the default BottomLeft and a cell at (10, 20) sized 50 x 30, Left
				// is 10 and Bottom is 50. That gives x 11, y 48, dx 6 and dy -6, so the points are
				// (17,48), (11,48), (11,42). Any Position other than the two top ones counts as
				// bottom, and any other than the two right ones counts as left.
				bool top = Position == ArrangeStartingPosition.TopLeft || Position == ArrangeStartingPosition.TopRight;
				bool right = Position == ArrangeStartingPosition.TopRight || Position == ArrangeStartingPosition.BottomRight;
				int x = right ? cellBounds.Right - 2 : cellBounds.Left + 1;
				int y = top ? cellBounds.Top + 1 : cellBounds.Bottom - 2;
				int dx = right ? -STATUS_GLYPH_SIZE : STATUS_GLYPH_SIZE;
				int dy = top ? STATUS_GLYPH_SIZE : -STATUS_GLYPH_SIZE;
				return new[] { new Point(x + dx, y), new Point(x, y), new Point(x, y + dy) };
			}

			protected virtual int HideFlags => _HideFlags;

			protected virtual int Flags => _Flags;

			public virtual bool IsStatusSet(double status) => false;

			/// <summary>
			/// Works on a whole mask. For example, SetStatus(SHOW_VALID | SHOW_FAILED, true) adds
			/// bits 0x2 and 0x4, and TrueForAll stays false until both bits are cleared again or
			/// SetAllStatuses(true) runs.
			/// </summary>
			public virtual void SetStatus(int status, bool value) => _HideFlags = value ? _HideFlags | status : _HideFlags & ~status;

			#region private statics
			/// <summary>
			/// Created on first read of DefaultStatuses or CustomStatuses, then shared by every
			/// instance.
			/// </summary>
			private static ImageList _DefaultStatuses;
			private static ImageList _CustomStatuses;

			// Declared before the colours below, which start from it.
			private static Color _DefaultStatusColor = Color.Gray;
			private static Color _ApprovedColor = DefaultStatusColor;
			private static Color _RejectedColor = DefaultStatusColor;
			private static Color _RereleasedColor = DefaultStatusColor;
			private static Color _VendorCorrectedColor = DefaultStatusColor;
			private static Color _UserCorrectedColor = DefaultStatusColor;
			private static Color _LockedColor = DefaultStatusColor;
			private static Color _UnavailableColor = DefaultStatusColor;
			private static Color _MSValidColor = DefaultStatusColor;
			private static Color _MSFailedColor = DefaultStatusColor;
			private static Color _UnseenColor = DefaultStatusColor;
			private static Color _HighColor = DefaultStatusColor;
			private static Color _LowColor = DefaultStatusColor;
			private static Color _NormalColor = DefaultStatusColor;
			private static Color _InfoColor = DefaultStatusColor;
			private static Brush _InfoBrush = new SolidBrush(_InfoColor);
			private static Font _InfoFont;
			private static Regex _InfoTextRgx;
			private static Regex _InfoImageRgx;
			private static StringFormat _InfoTextFormat;
			/// <summary>
			/// These colours start as the default Color and their pens start as null. A pen exists
			/// only after the matching colour setter has run with a different value.
			/// </summary>
			private static Color _ValidColor;
			private static Color _FailedColor;
			private static Color _IgnoredColor;
			private static Color _UncheckedColor;
			private static Color _PlausibleColor;
			private static Pen _ValidPen;
			private static Pen _FailedPen;
			private static Pen _IgnoredPen;
			private static Pen _UncheckedPen;
			private static Pen _PlausiblePen;
			#endregion

			#region Info Symbols
			/// <summary>
			/// Static layout settings shared by every instance. Changing one affects how every
			/// StatusesInfo draws.
			/// </summary>
			private static System.Windows.Forms.ToolStripItemDisplayStyle _InfoStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;

			private static DataGridViewContentAlignment _Alignment = DataGridViewContentAlignment.MiddleCenter;

			private static ArrangeStartingPosition _Position = ArrangeStartingPosition.BottomLeft;

			public static ToolStripItemDisplayStyle InfoStyle { get => _InfoStyle; set => _InfoStyle = value; }

			public static DataGridViewContentAlignment Alignment { get => _Alignment; set => _Alignment = value; }

			public static ArrangeStartingPosition Position { get => _Position; set => _Position = value; }

			/// <summary>
			/// Created on first read and cached. Every measurement and drawing of info text uses
			/// it, so its Height sets the line step when DrawStatusInfo wraps.
			/// </summary>
			public static Font InfoFont => _InfoFont ?? (_InfoFont = new Font("MS Reference Sans Serif", 7.5f, FontStyle.Regular, GraphicsUnit.Point));

			public static StringFormat InfoTextFormat {
				get {
					if (_InfoTextFormat != null)
						return _InfoTextFormat;

					// Built once from the typographic preset and then adjusted. Trailing spaces
					// now count in measured widths, NoWrap and LineLimit are removed so text can
					// wrap, and overflow ends in an ellipsis.
					_InfoTextFormat = StringFormat.GenericTypographic;
					_InfoTextFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
					_InfoTextFormat.FormatFlags &= ~(StringFormatFlags.NoWrap | StringFormatFlags.LineLimit);
					_InfoTextFormat.Trimming = StringTrimming.EllipsisCharacter;

					return _InfoTextFormat;
				}
			}

			/// <summary>
			/// Both patterns come from resource strings and are built on first use. DrawStatusInfo
			/// reads the named groups check and state from InfoImageRgx matches, and the whole
			/// match text from InfoTextRgx matches.
			/// </summary>
			public static Regex InfoTextRgx => _InfoTextRgx ?? (_InfoTextRgx = new Regex(ResModule.LoadResString("StatusInfoTextRgx")));

			public static Regex InfoImageRgx => _InfoImageRgx ?? (_InfoImageRgx = new Regex(ResModule.LoadResString("StatusInfoImageRgx")));

			public static Color InfoColor {
				get => _InfoColor;
				// The setter also replaces InfoBrush so the brush keeps drawing in InfoColor. The
				// brush is rebuilt even when the colour is unchanged.
				set {
					_InfoColor = value;
					_InfoBrush = new SolidBrush(value);
				}
			}

			public static Brush InfoBrush => _InfoBrush;

		#endregion

		#region Normal, LiveIndex and Unseen

		public static Color DefaultStatusColor => _DefaultStatusColor;

			/// <summary>
			/// The status glyphs, indexed by the SIMG_ constants. No resource of this assembly holds
			/// them, so each glyph is a blank 12 x 12 placeholder.
			/// </summary>
			public static ImageList.ImageCollection DefaultStatuses => (_DefaultStatuses ?? (_DefaultStatuses = NewStatusImages())).Images;

			/// <summary>The glyphs the chart kinds draw for their own statuses, by the same indexes.</summary>
			public static ImageList.ImageCollection CustomStatuses => (_CustomStatuses ?? (_CustomStatuses = NewStatusImages())).Images;

			/// <summary>
			/// Fills one bitmap per SIMG_ index, so reading any of those indexes from either list
			/// stays in range.
			/// </summary>
			private static ImageList NewStatusImages()
			{
				var list = new ImageList { ImageSize = new Size(12, 12), ColorDepth = ColorDepth.Depth32Bit };
				for (int i = 0; i <= SIMG_NORMAL; i++) list.Images.Add(new Bitmap(12, 12));
				return list;
			}

			public static Color HighColor => _HighColor;

			public static Color LowColor => _LowColor;

			public static Color NormalColor => _NormalColor;

			public virtual bool ShowNormal {
				get => CoreExtensions.HasFlag(_Flags, SHOW_NORMAL);
				set => _Flags = value ? _Flags | SHOW_NORMAL : _Flags & ~SHOW_NORMAL;
			}

			public virtual bool ShowLiveIndex {
				get => CoreExtensions.HasFlag(_Flags, SHOW_LIVEINDEX);
				set => _Flags = value ? _Flags | SHOW_LIVEINDEX : _Flags & ~SHOW_LIVEINDEX;
			}

			public static Color UnseenColor => _UnseenColor;

			public virtual bool ShowUnseen {
				get => CoreExtensions.HasFlag(_Flags, SHOW_UNSEEN);
				set => _Flags = value ? _Flags | SHOW_UNSEEN : _Flags & ~SHOW_UNSEEN;
			}
		#endregion 

		#region Approved, Rejected, Rereleased

		public static Color ApprovedColor => _ApprovedColor;

            public virtual bool ShowApproved {
				get => CoreExtensions.HasFlag(_Flags, SHOW_APPROVED);
				set => _Flags = value ? _Flags | SHOW_APPROVED : _Flags & ~SHOW_APPROVED;
			}

			public static Color RejectedColor => _RejectedColor;

			public virtual bool ShowRejected {
				get => CoreExtensions.HasFlag(_Flags, SHOW_REJECTED);
				set => _Flags = value ? _Flags | SHOW_REJECTED : _Flags & ~SHOW_REJECTED;
			}

			public static Color RereleasedColor => _RereleasedColor;

			public virtual bool ShowRereleased {
				get => CoreExtensions.HasFlag(_Flags, SHOW_RERELEASED);
				set => _Flags = value ? _Flags | SHOW_RERELEASED : _Flags & ~SHOW_RERELEASED;
			}

			public virtual bool ShowUnapproved {
				get => CoreExtensions.HasFlag(_Flags, SHOW_UNAPPROVED);
				set => _Flags = value ? _Flags | SHOW_UNAPPROVED : _Flags & ~SHOW_UNAPPROVED;
			}
		#endregion

		#region Corrected, Vendor Corrected, UserCorrected

		public static Color  VendorCorrectedColor => _VendorCorrectedColor;

            public static Color  UserCorrectedColor => _UserCorrectedColor;

			public virtual bool ShowCorrected {
				get => CoreExtensions.HasFlag(_Flags, SHOW_CORRECTED);
				set => _Flags = value ? _Flags | SHOW_CORRECTED : _Flags & ~SHOW_CORRECTED;
			}
		#endregion

		#region Unavailable, MSValid and MSFailed
		public static Color UnavailableColor => _UnavailableColor;

            public virtual bool ShowUnavailable {
				get => CoreExtensions.HasFlag(_Flags, SHOW_UNAVAILABLE);
				set => _Flags = value ? _Flags | SHOW_UNAVAILABLE : _Flags & ~SHOW_UNAVAILABLE;
			}

			public static Color  MSValidColor => _MSValidColor;

            public virtual bool ShowMSValid {
				get => CoreExtensions.HasFlag(_Flags, SHOW_MSVALID);
				set => _Flags = value ? _Flags | SHOW_MSVALID : _Flags & ~SHOW_MSVALID;
			}

			public static Color  MSFailedColor => _MSFailedColor;

            public virtual bool ShowMSFailed
			{
				get => CoreExtensions.HasFlag(_Flags, SHOW_MSFAILED);
				set => _Flags = value ? _Flags | SHOW_MSFAILED : _Flags & ~SHOW_MSFAILED;
			}
		#endregion

		#region Valid, Failed, Ignored, Unchecked, Plausible

		public virtual bool ShowValid
			{
				get => CoreExtensions.HasFlag(_Flags, SHOW_VALID);
				set => _Flags = value ? _Flags | SHOW_VALID : _Flags & ~SHOW_VALID;
			}

			public static Pen ValidPen => _ValidPen;

            /// <summary>
            /// Rebuilds ValidPen only on a real change. Assigning the current value, including the
            /// initial default Color, leaves the pen as it is, and at the start that pen is null.
            /// FailedColor, IgnoredColor, UncheckedColor and PlausibleColor keep the same rule.
            /// </summary>
            public static Color  ValidColor {
				get => _ValidColor;
				set {
					if (_ValidColor==value)
						return;

					_ValidColor = value;
					_ValidPen = new Pen(value);
				}
			}

			public virtual bool ShowFailed {
				get => CoreExtensions.HasFlag(_Flags, SHOW_FAILED);
				set => _Flags = value ? _Flags | SHOW_FAILED : _Flags & ~SHOW_FAILED;
			}

			public static Pen FailedPen => _FailedPen;

            public static Color  FailedColor {
				get => _FailedColor;
				set {
					if (_FailedColor == value)
						return;

					_FailedColor = value;
					_FailedPen = new Pen(value);
				}
			}

            public virtual bool ShowIgnored
			{
				get => CoreExtensions.HasFlag(_Flags, SHOW_IGNORED);
				set => _Flags = value ? _Flags | SHOW_IGNORED : _Flags & ~SHOW_IGNORED;
			}

			public static Pen IgnoredPen => _IgnoredPen;

            public static Color  IgnoredColor {
				get => _IgnoredColor;
				set {
					if (_IgnoredColor == value)
						return;

					_IgnoredColor = value;
					_IgnoredPen = new Pen(value);
				}
			}

            public virtual bool ShowUnchecked
			{
				get => CoreExtensions.HasFlag(_Flags, SHOW_UNCHECKED);
				set => _Flags = value ? _Flags | SHOW_UNCHECKED : _Flags & ~SHOW_UNCHECKED;
			}

			public static Pen UncheckedPen => _UncheckedPen;

            public static Color  UncheckedColor {
				get => _UncheckedColor;
				set {
					if (_UncheckedColor == value)
						return;

					_UncheckedColor = value;
					_UncheckedPen = new Pen(value);
				}
			}
		#endregion

		#region Locked, Plausible

		public static Color  LockedColor => _LockedColor;

            public virtual bool ShowLocked
			{
				get => CoreExtensions.HasFlag(_Flags, SHOW_LOCKED);
				set => _Flags = value ? _Flags | SHOW_LOCKED : _Flags & ~SHOW_LOCKED;
			}

            public virtual bool ShowPlausible
			{
				get => CoreExtensions.HasFlag(_Flags, SHOW_PLAUSIBLE);
				set => _Flags = value ? _Flags | SHOW_PLAUSIBLE : _Flags & ~SHOW_PLAUSIBLE;
			}

			public static Pen PlausiblePen => _PlausiblePen;

            public static Color  PlausibleColor {
				get => _PlausibleColor;
				set {
					if (_PlausibleColor == value)
						return;

					_PlausibleColor = value;
					_PlausiblePen = new Pen(value);
				}
			}
		#endregion

		#region painting
		public virtual void DrawLiveIndex(DataGridViewCellPaintingEventArgs e)
			{
				// The live-index glyph goes one pixel inside the cell's top-left corner. When
				// statuses are shown and Position is TopLeft, it moves to Left + 5 instead of Left
				// + 1.
				if (ShowStatuses)
                {
					e.Graphics.DrawImage(CustomStatuses[SIMG_LIVEINDEX],
						Position == ArrangeStartingPosition.TopLeft ? e.CellBounds.Left + 5 : e.CellBounds.Left + 1, e.CellBounds.Top + 1);
				}
				else
                {
					e.Graphics.DrawImage(CustomStatuses[SIMG_LIVEINDEX], e.CellBounds.Left + 1, e.CellBounds.Top + 1);
				}
			}

			public virtual void DrawStatuses(double status, DataGridViewCellPaintingEventArgs e)
			{
			}

			/// <summary>
			/// Splits info into tokens and draws them left to right inside the GetAlignment area,
			/// wrapping to a new line when a token does not fit. The last token that overflows is
			/// drawn stretched to the area's right edge and clipped with an ellipsis, and the loop
			/// stops there. If anything throws, the catch block draws the raw info string in one go
			/// instead.
			/// </summary>
			public virtual void DrawStatusInfo(string info, DataGridViewCellPaintingEventArgs e)
            {
				if (string.IsNullOrEmpty(info))
					return;

				var area = GetAlignment(e);
				try {
					var x = area.X;
					var y = area.Y;

					// ImageAndText shows OK and NOTOK as glyphs from DefaultStatuses. Every other
					// style draws all tokens as text.
					if (InfoStyle == ToolStripItemDisplayStyle.ImageAndText) {
						for (var m = InfoImageRgx.Match(info); m.Success; m = m.NextMatch()) {
							// A match's text comes from the check group, or from the state group
							// when check is blank. A match where both are blank only adds a gap.
							var value = Strings.Trim(m.Groups["check"].Value);
							if (value.Length == 0)
								value = Strings.Trim(m.Groups["state"].Value);

							if (value.Length > 0) {
								var size = new SizeF();
								// OK and NOTOK are drawn as glyphs, so they take a fixed 9-pixel
								// width and one font line of height instead of a measured string
								// size. Any other token is case-converted and then measured.
								if (value.Equals("OK", StringComparison.OrdinalIgnoreCase) ||
									value.Equals("NOTOK", StringComparison.OrdinalIgnoreCase)) {
									size.Width = 9f;
									size.Height = InfoFont.Height;
								}
								else {
									value = Strings.StrConv(value, StrConvType.ProperCase);
									size = e.Graphics.MeasureString(value, InfoFont, int.MaxValue, InfoTextFormat);
								}

								var rect = new Rectangle(x, y, Convert.ToInt32(size.Width) + 1, Convert.ToInt32(size.Height) + 1);

								var matched = true;
								// Wraps only if three things hold: the token does not fit, it is
								// not already at the start of a line, and two font lines still fit
								// below y. Example with font height 12 and area height 30: from y
								// 0, the check is 0 + 24 < 30, so the token moves to y 12. From y
								// 12, the check is 12 + 24 = 36, so it stays and is treated as
								// overflow.
								if (!area.Contains(rect) && rect.X > area.X && y - area.Y + InfoFont.Height * 2 < area.Height) {
									x = area.X;
									y += InfoFont.Height;
									rect = new Rectangle(x, y, Convert.ToInt32(size.Width) + 1, Convert.ToInt32(size.Height) + 1);
								}

								// Each next token starts one pixel left of this one's right edge,
								// so neighbouring tokens overlap by one pixel.
								if (area.Contains(rect))
									x = rect.Right - 1;
								else {
									// Stretches the rectangle to 3 pixels past the area's right
									// edge so the string format's ellipsis trimming cuts the text
									// there. matched false then ends the loop after this draw.
									rect.Width = area.Right - rect.Left + 3;
									matched = false;
								}

								if (value.Equals("NOTOK", StringComparison.OrdinalIgnoreCase))
                                {
									e.Graphics.DrawImage(DefaultStatuses[SIMG_NOTOK], rect.X + 1, rect.Y + 2);
								}
								else if (value.Equals("OK", StringComparison.OrdinalIgnoreCase))
                                {
									e.Graphics.DrawImage(DefaultStatuses[SIMG_OK], rect.X + 1, rect.Y + 2);
								}
								else {
									e.Graphics.DrawString(value, InfoFont, InfoBrush, rect, InfoTextFormat);
								}

								if (!matched)
									break;
							}
							else
                            {
								// Blank matches advance x by 5 pixels in this mode, and by 3 in
								// the text mode below.
								x += 5;
							}
						}
					}
					else {
						// In text mode, each whole match is one token. OK and NOTOK keep their
						// case and get fixed blue and red brushes, while other tokens use
						// InfoBrush.
						for (var m = InfoTextRgx.Match(info); m.Success; m = m.NextMatch()) {
							var value = Strings.Trim(m.Value);
							if (value.Length > 0) {
								if (!value.Equals("OK", StringComparison.OrdinalIgnoreCase) &&
										!value.Equals("NOTOK", StringComparison.OrdinalIgnoreCase)) {
									value = Strings.StrConv(value, StrConvType.ProperCase);
								}
								var size = e.Graphics.MeasureString(value, InfoFont, int.MaxValue, InfoTextFormat);
								var rect = new Rectangle(x, y, Convert.ToInt32(size.Width) + 1, Convert.ToInt32(size.Height) + 1);

								var matched = true;
								if (!area.Contains(rect) && rect.X > area.X && y - area.Y + InfoFont.Height * 2 < area.Height) {
									x = area.X;
									y += InfoFont.Height;
									rect = new Rectangle(x, y, Convert.ToInt32(size.Width) + 1, Convert.ToInt32(size.Height) + 1);
								}

								if (area.Contains(rect))
									x = rect.Right - 1;
								else {
									rect.Width = area.Right - rect.Left + 3;
									matched = false;
								}

								if (value.Equals("OK", StringComparison.OrdinalIgnoreCase)) {
									e.Graphics.DrawString(value, InfoFont, Brushes.Blue, rect, InfoTextFormat);
								}
								else if (value.Equals("NOTOK", StringComparison.OrdinalIgnoreCase)) {
									e.Graphics.DrawString(value, InfoFont, Brushes.Red, rect, InfoTextFormat);
								}
								else {
									e.Graphics.DrawString(value, InfoFont, InfoBrush, rect, InfoTextFormat);
								}

								if (!matched)
									break;
							}
							else
								x += 3;
						}
					}
				}
				catch
				{
					// Fallback for any exception from matching, measuring or drawing. It writes
					// the whole unparsed info with TextRenderer in InfoColor. Alignments other
					// than these three draw nothing here.
					switch (Alignment)
					{
						case DataGridViewContentAlignment.MiddleLeft:
							TextRenderer.DrawText(e.Graphics, info, InfoFont,
								area, InfoColor, TextFormatFlags.EndEllipsis | TextFormatFlags.TextBoxControl | TextFormatFlags.VerticalCenter);
							break;

						case DataGridViewContentAlignment.MiddleCenter:
							TextRenderer.DrawText(e.Graphics, info, InfoFont,
								area, InfoColor, TextFormatFlags.EndEllipsis | TextFormatFlags.TextBoxControl | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
							break;

						case DataGridViewContentAlignment.BottomLeft:
							TextRenderer.DrawText(e.Graphics, info, InfoFont,
								area, InfoColor, TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
							break;
					}
				}
			}

			/// <summary>
			/// Draws source as a single run from the area's top-left corner, with no tokenizing or
			/// wrapping logic.
			/// </summary>
			public virtual void DrawTenorSource(string source, DataGridViewCellPaintingEventArgs e)
			{
				if (string.IsNullOrEmpty(source))
					return;

				var area = GetAlignment(e);

				var x = area.X;
				var y = area.Y;

				var size = e.Graphics.MeasureString(source, InfoFont, int.MaxValue, InfoTextFormat);
				var rect = new Rectangle(x, y, Convert.ToInt32(size.Width) + 1, Convert.ToInt32(size.Height) + 1);
				// The width always reaches 3 pixels past the area's right edge, whatever was
				// measured, so long text is cut by ellipsis trimming at that edge. Only the
				// measured height is kept.
				rect.Width = area.Right - rect.Left + 3;

				e.Graphics.DrawString(source, InfoFont, InfoBrush, rect, InfoTextFormat);
			}

			public virtual void DrawUnseenTenor(DataGridViewCellPaintingEventArgs e)
            {
				if (ShowUnseen)
                {
					// The upward offset is SIMG_UNSEEN's value, 12, which equals the 12-pixel
					// glyph height. The image's bottom edge therefore meets the cell's bottom
					// edge.
					e.Graphics.DrawImage(CustomStatuses[SIMG_UNSEEN],
						e.CellBounds.Left, e.CellBounds.Bottom - SIMG_UNSEEN);
				}
			}
			#endregion

			/// <summary>
			/// Shrinks the cell bounds to the region left free for info text, based on Alignment.
			/// Alignments without a case here return the full cell bounds unchanged.
			/// </summary>
			protected virtual System.Drawing.Rectangle GetAlignment(DataGridViewCellPaintingEventArgs e)
			{
				var area = e.CellBounds;

				switch (Alignment)
				{
					case DataGridViewContentAlignment.MiddleLeft:
						//measure string, trim the boundaries for the rect
						var valueSz = TextRenderer.MeasureText(e.Value?.ToString() ?? "WMW", e.CellStyle.Font, new System.Drawing.Size(e.CellBounds.Height, e.ClipBounds.Width), 
							TextFormatFlags.Right | TextFormatFlags.SingleLine);

						// Example: a cell at (0,0) sized 120 x 22 with padding 2 on each side and
						// a value 30 pixels wide gives X 3, Y 4, width 120 - (2 + 2 + 30 + 7) =
						// 79, and height 22 - 8 = 14. A wide enough value drives the width to zero
						// or below. In that case DrawStatusInfo draws only its first token.
						area.X = area.X + e.CellStyle.Padding.Left + 1;
						area.Y = area.Y + 4;
						area.Width = area.Width - (e.CellStyle.Padding.Left + e.CellStyle.Padding.Right + valueSz.Width + 7);
						area.Height = area.Height - 8;
						break;
					case DataGridViewContentAlignment.MiddleCenter:
						//measure string, trim the boundaries for the rect
						valueSz = TextRenderer.MeasureText(e.Value?.ToString() ?? "WMW", e.CellStyle.Font, new System.Drawing.Size(e.CellBounds.Height, e.ClipBounds.Width),
							TextFormatFlags.Right | TextFormatFlags.SingleLine);

						// Same horizontal trimming as MiddleLeft, but the height is not reduced
						// after Y moves down 4.
						area.X = area.X + e.CellStyle.Padding.Left + 1;
						area.Y = area.Y + 4;
						area.Width = area.Width - (e.CellStyle.Padding.Left + e.CellStyle.Padding.Right + valueSz.Width + 7);
						break;

					case DataGridViewContentAlignment.BottomLeft:
						// A strip along the cell bottom whose height is SIMG_HIGH's value, 14. No
						// value width is subtracted here, only the padding and 7 pixels.
						area.Y = area.Bottom - SIMG_HIGH;
						area.Height = SIMG_HIGH;

						area.X = area.X + e.CellStyle.Padding.Left + 1;
						area.Width = area.Width - (e.CellStyle.Padding.Left + e.CellStyle.Padding.Right + 7);
						break;
				}

				return area;
			}
		}

		public partial class SeriesRangeInfo
		{
			public SeriesRangeInfo(RangeUri rangeUri)
			{
				// Reset runs first so every mask exists at its full size and any field the range
				// does not supply keeps its default.
				Reset();

				_Frequency = rangeUri.FrequencyMethod;

				_FromDate = rangeUri.FromDate;
				_ToDate = rangeUri.ToDate;

				// The time zone is copied only when the range has one. Otherwise Reset's empty
				// TimeZone and null TimeZoneInfo remain, and HasTimeZone stays false.
				if (rangeUri.HasTimeZone)
				{
					_TimeZone = TimeZone.GetTimeZone(rangeUri.TimeZone);
					_TimeZoneInfo = rangeUri.TimeZoneInfo;
				}

				// One bit per year from the range's year difference, taken as a positive value and
				// counted inclusively, with all bits selected. A difference of 2 gives 3 bits, and
				// a reversed range gives the same count through Math.Abs.
				_Years = new System.Collections.BitArray (Math.Abs (Convert.ToInt32 (Core.DateAndTime.DateDiff (Core.DateInterval.Year, _FromDate, _ToDate, Core.FirstDayOfWeek.Sunday, Core.FirstWeekOfYear.Jan1))) + 1, true);
			}

			#region Frequency

			#region SetQuarter

			/// <summary>
			/// Quarter 1 to 4 sets the three month bits starting at (quarter - 1) * 3, so quarter 2
			/// sets indexes 3, 4 and 5. Any other number changes nothing.
			/// </summary>
			public virtual void SetQuarter(int quarter, bool value)
			{
				switch (quarter) {
					case 1:
						_Months.Set (0, value);
						_Months.Set (1, value);
						_Months.Set (2, value);

						break;
					case 2:
						_Months.Set (3, value);
						_Months.Set (4, value);
						_Months.Set (5, value);

						break;
					case 3:
						_Months.Set (6, value);
						_Months.Set (7, value);
						_Months.Set (8, value);

						break;
					case 4:
						_Months.Set (9, value);
						_Months.Set (10, value);
						_Months.Set (11, value);

						break;
				}
			}

			public virtual void SetAllQuarters(bool value) => _Months.SetAll (value);

			#endregion

			#region SetMonth

			/// <summary>
			/// Months are 1-based, so month 1 is bit 0. A month outside 1 to 12 makes BitArray.Set
			/// throw ArgumentOutOfRangeException.
			/// </summary>
			public virtual void SetMonth(int month, bool value) => _Months.Set (month - 1, value);

			/// <summary>
			/// Both ends are inclusive and 1-based: SetMonths(3, 5, v) sets indexes 2, 3 and 4. A
			/// fromMonth greater than toMonth sets nothing.
			/// </summary>
			public virtual void SetMonths(int fromMonth, int toMonth, bool value)
			{
				for (var index = fromMonth - 1; index < toMonth; ++index)
					_Months.Set (index, value);
			}

			public virtual void SetAllMonths(bool value) => _Months.SetAll (value);

			#endregion

			#region SetWeek

			/// <summary>
			/// Weeks are 1-based over 5 bits, so week 1 is bit 0.
			/// </summary>
			public virtual void SetWeek(int week, bool value) => _Weeks.Set (week - 1, value);

			public virtual void SetAllWeeks(bool value) => _Weeks.SetAll (value);

			#endregion

			#region SetWeekday

			/// <summary>
			/// Weekdays are 0-based over 7 bits. Unlike weeks, months and days, the number is used
			/// as the index directly.
			/// </summary>
			public virtual void SetWeekday(int weekday, bool value) => _Weekdays.Set (weekday, value);

			public virtual void SetAllWeekdays(bool value) => _Weekdays.SetAll (value);

			#endregion

			#region SetDay

			/// <summary>
			/// Days are 1-based over 31 bits, so day 31 is bit 30.
			/// </summary>
			public virtual void SetDay(int day, bool value) => _Days.Set (day - 1, value);

			public virtual void SetAllDays(bool value) => _Days.SetAll (value);

			#endregion

			#region SetHour

			/// <summary>
			/// Hours are 0-based over 24 bits, 0 to 23.
			/// </summary>
			public virtual void SetHour(int hour, bool value) => _Hours.Set (hour, value);

			public virtual void SetAllHours(bool value) => _Hours.SetAll (value);

			#endregion

			#endregion

			/// <summary>
			/// Restores the default frequency, empty dates and time zone, an empty year mask, and
			/// full masks of 12 months, 5 weeks, 7 weekdays, 31 days and 24 hours, all selected.
			/// The Set methods depend on these sizes for their valid ranges.
			/// </summary>
			public virtual void Reset()
			{
				_Frequency = FrequencyMethod.Default;

				_FromDate = new DateTime();
				_ToDate = new DateTime();

				_TimeZone = new TimeZone();
				_TimeZoneInfo = null;

				_Years = new System.Collections.BitArray (0);
				_Months = new System.Collections.BitArray (12, true);
				_Weeks = new System.Collections.BitArray (5, true);
				_Weekdays = new System.Collections.BitArray (7, true);
				_Days = new System.Collections.BitArray (31, true);
				_Hours = new System.Collections.BitArray (24, true);
			}

			/// <summary>
			/// Depends only on TimeZoneInfo. A range whose time zone was copied but whose
			/// TimeZoneInfo was null still reports false here.
			/// </summary>
			public virtual bool HasTimeZone => _TimeZoneInfo!=null;

			public virtual System.TimeZoneInfo TimeZoneInfo => _TimeZoneInfo;

			public virtual TimeZone TimeZone => _TimeZone;
		}
	}
}

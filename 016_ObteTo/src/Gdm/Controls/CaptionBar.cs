using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Resources;
using Ixbetia.WinAPI;

namespace ObteTo.Gdm.Controls {
	/// <summary>
	/// Represents a Caption Bar control. This kind of control is used in the GDM to indicate overall status
	/// of whatever list, grid, or similar control is presented 'under' it, and what kind of object that
	/// control presents information about.
	/// </summary>
	[DesignerCategory("Generic")]
	public class CaptionBar : Control {
		#region Public Fields

		private Color _StartColor   = DefaultStartColor;
		private Color _EndColor     = DefaultEndColor;

		/// <summary>
		/// The borders start with the same colours as the gradient ends, so by default they blend
		/// into it.
		/// </summary>
		private Color _TopBorderColor   = DefaultStartColor;
		private Color _BottomBorderColor= DefaultEndColor;

		private Image _Image;

		private string _InfoText;
		private bool   _InfoTextVisible;

		private TextFormatFlags _TextFormat;

		/// <summary>
		/// The default colours are read once, when the type is first used, so later changes to the
		/// system colours are not picked up.
		/// </summary>
		private static readonly Color _DefaultStartColor = ColorTranslator.FromWin32(WinDeclarations.GetSysColor((int) WinEnums.SystemColorIndex.COLOR_BTNHIGHLIGHT));
		private static readonly Color _DefaultEndColor   = ColorTranslator.FromWin32(WinDeclarations.GetSysColor((int) WinEnums.SystemColorIndex.COLOR_BTNFACE));

		/// <summary> Gets the default start color of captionbars. </summary>
		public static Color DefaultStartColor {
			get { return _DefaultStartColor; }
		}

		/// <summary> Gets the default end color of captionbars. </summary>
		public static Color DefaultEndColor {
			get { return _DefaultEndColor; }
		}

		/// <summary> Gets or sets the information text shown on the right side of the caption bar. </summary>
		[Browsable(true)]
		public string InfoText {
			get { return _InfoText; }
			set {
				_InfoText = value;
				Redraw();
			}
		}

		/// <summary> Gets or sets an image to show on the captionbar. </summary>
		[Browsable(true)]
		public Image Image {
			get { return _Image; }
			set {
				_Image = value;
				Redraw();
			}
		}

		/// <summary> Gets or sets the captions text. </summary>
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Bindable(true)]
		public override string Text {
			get { return base.Text; }
			set {
				base.Text = value;
				Redraw();
			}
		}

		/// <summary> Gets or sets the start color of the caption. </summary>
		[Browsable(true)]
		public Color StartColor {
			get { return _StartColor; }
			// Changing the gradient or border colours does not repaint the bar; the new colour
			// appears on the next paint, for example after a resize or a Redraw call.
			set { _StartColor = value; }
		}

		/// <summary> Gets or sets the end color of the caption. </summary>
		[Browsable(true)]
		public Color EndColor {
			get { return _EndColor; }
			set { _EndColor = value; }
		}

		/// <summary> Gets or sets the border color of the top border. </summary>
		[Browsable(true)]
		public Color TopBorderColor {
			get { return _TopBorderColor; }
			set { _TopBorderColor = value; }
		}

		/// <summary> Gets or sets the border color of the bottom border. </summary>
		[Browsable(true)]
		public Color BottomBorderColor {
			get { return _BottomBorderColor; }
			set { _BottomBorderColor = value; }
		}

		/// <summary> Gets or sets whether the InfoText is visible. </summary>
		[Browsable(true)]
		public bool InfoTextVisible {
			get { return _InfoTextVisible; }
			set {
				_InfoTextVisible = value;
				Redraw();
			}
		}

		/// <summary> This property is not relevant for this class. </summary>
		/// <returns> A <see cref="T:System.Drawing.Color"/> that represents the background color of the control.</returns>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColor {
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}

		/// <summary> This property is not relevant for this class. </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Image BackgroundImage {
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}

		/// <summary>This property is not relevant for this class.</summary>
		/// <returns>One of the <see cref="T:System.Windows.Forms.ImageLayout"/> values.</returns>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ImageLayout BackgroundImageLayout {
			get { return base.BackgroundImageLayout; }
			set { base.BackgroundImageLayout = value; }
		}

		/// <summary>This property is not relevant for this class.</summary>
		/// <returns>true if the user can give the focus to the control using the TAB key; otherwise, false. The default is false.</returns>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool TabStop {
			get { return base.TabStop; }
			set { base.TabStop = value; }
		}
		#endregion

		/// <summary> Initializes a new instance of the <see cref="CaptionBar"/> class. </summary>
		public CaptionBar() {
			// UserPaint with AllPaintingInWmPaint and DoubleBuffer lets OnPaint draw the whole bar
			// without flicker, and ResizeRedraw repaints it whenever the size changes, since the
			// gradient depends on the height.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			// The bar is never meant to take focus, which also matches the hidden TabStop.
			SetStyle(ControlStyles.Selectable, false);

			// Height 26 fits the 1-pixel borders and the 16-pixel text band at offset 6.
			Size = new Size(300, 26);

			Reset();
		}
       
		#region Public Members

		/// <summary>Resets the caption bar to its default values (no caption, no image, no information).</summary>
		public void Reset() {
			// Setting base.Text directly avoids the overridden Text setter; one Redraw at the end
			// covers every field reset here.
			base.Text = _InfoText = null;

			_Image = null;

			// Caption and info text are drawn on one line, truncated with an ellipsis, and an
			// ampersand is shown literally instead of marking a mnemonic.
			_TextFormat = TextFormatFlags.EndEllipsis | TextFormatFlags.HidePrefix | TextFormatFlags.SingleLine;

			Redraw();
		}

		/// <summary>Sets a <c>caption</c> on the caption bar.</summary>
		/// <param name="text"><c>Text</c> to set and display on the caption bar.</param>
		public void SetCaption(string text) {
			SetCaption(text, null, (string) null);
		}

		/// <summary>
		/// Sets a <c>caption</c> on the caption bar.
		/// If <paramref name="image"/> is NULL, an image will not be shown.
		/// </summary>
		/// <param name="text"><c>Text</c> to set and display on the caption bar.</param>
		/// <param name="image">An image to set and display on the caption bar.</param>
		public void SetCaption(string text, Image image) {
			SetCaption(text, null, image);
		}

		/// <summary>
		/// Sets a <c>caption</c> on the caption bar.
		/// </summary>
		/// <param name="text"><c>Text</c> to set and display on the caption bar.</param>
		/// <param name="imageKey">A global image key, or NULL or ciImageMissing.</param>
		public void SetCaption(string text, string imageKey) {
			SetCaption(text, null, imageKey);
		}

		/// <summary>
		/// Sets a <c>caption</c> on the caption bar.
		/// </summary>
		/// <param name="text"><c>Text</c> to set and display on the caption bar.</param>
		/// <param name="description">A <c>description</c> text appended to the caption.</param>
		/// <param name="imageKey">A global image key, or NULL or ciImageMissing.</param>
		public void SetCaption(string text, string description, string imageKey) {
			// An empty or null key means no image, so no resource lookup happens.
			SetCaption(text, description, !string.IsNullOrEmpty(imageKey) ? GlobalResources.LoadGlbResImage(imageKey, ImageSize.Small) : null);
		}

		/// <summary>
		/// Sets a <c>caption</c> on the captionbar.
		/// </summary>
		/// <param name="text"><c>Text</c> to set and display on the caption bar.</param>
		/// <param name="description">A <c>description</c> text, appended to the caption.</param>
		/// <param name="imageId">A global image id, or 0.</param>
		public void SetCaption(string text, string description, int imageId) {
			// An id of 0 means no image.
			SetCaption(text, description, imageId != 0 ? GlobalResources.LoadGlbResImage(imageId, ImageSize.Small) : null);
		}

		/// <summary>
		/// Sets a <c>caption</c> on the caption bar.
		/// </summary>
		/// <param name="text"><c>Text</c> to set and display on the caption bar.</param>
		/// <param name="description">A <c>description</c> text, appended to the caption.</param>
		/// <param name="image">An image to set and display on the caption bar.</param>
		public void SetCaption(string text, string description, Image image) {
			// Image is set before Text, and each setter calls Redraw; Invalidate only marks the
			// control dirty, so the two changes are painted together.
			Image = image;
			// A description is appended after " - ", for example "Orders" and "3 open" give
			// "Orders - 3 open"; a null or empty description leaves the text alone.
			Text = !string.IsNullOrEmpty(description) ? (text + " - " + description) : text;
		}

		/// <summary>
		/// Redraws the control.
		/// </summary>
		public void Redraw() {
			Invalidate();
		}
		#endregion

		#region Overriders
		/// <summary>
		/// Called when the control is redrawn.
		/// </summary>
		/// <param name="e">The data for the event.</param>
		protected override void OnPaint(PaintEventArgs e) {
			// Any exception during painting is swallowed so a drawing failure leaves a partly
			// painted bar rather than breaking the paint cycle; base.OnPaint still runs
			// afterwards.
			try {
				var g = e.Graphics;
				var rc = ClientRectangle;

				// The text band is a fixed 16 pixels tall starting 6 pixels below the top, so on
				// the default 26-pixel height it is centred vertically; it does not scale with
				// Height or Font.
				var rcText = new Rectangle(rc.X, rc.Y + 6, rc.Width, 16);

				 //clear out background
				g.Clear(BackColor);

				g.DrawLine(new Pen(_TopBorderColor),    rc.X, rc.Y,    rc.Width, rc.Y);
				g.DrawLine(new Pen(_BottomBorderColor), rc.X, rc.Bottom - 1, rc.Width, rc.Bottom - 1);

				// Steps inside the two border lines so the gradient covers only the rows between
				// them; on the default 26-pixel height the gradient spans rows 1 to 24.
				rc.Y++;
				rc.Height -= 2;

				g.FillRectangle(new System.Drawing.Drawing2D.LinearGradientBrush(rc, _StartColor, _EndColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical), rc);

				// Shrinks the area a further pixel on each side; from here rc is only used to
				// place the image.
				rc.Y++;
				rc.Height -= 2;

				if(_Image != null) {
					// Draw image
					g.DrawImage(_Image, rc.X + 5, rc.Y + 4);

					// With an image the text starts 24 pixels in and keeps 5 pixels of right
					// margin: 24 + 5 = 29 pixels taken from the width, leaving room for a small
					// image drawn at offset 5.
					rcText.X     += 24;
					rcText.Width  -= 29;

					TextRenderer.DrawText(g, Text, Font, rcText, ForeColor, _TextFormat);
				} else {
					// Without an image the text gets a 5-pixel margin on both sides, so 10 pixels
					// come off the width.
					rcText.X     += 5;
					rcText.Width  -= 10;

					TextRenderer.DrawText(g, Text, Font, rcText, ForeColor, _TextFormat);
				}

				// The info text shares the caption's rectangle and is only right-aligned, so a
				// long caption and the info text can overlap; both use EndEllipsis to clip at the
				// band's edge.
				if(_InfoTextVisible) {
					// Draw informationtext
					TextRenderer.DrawText(g, _InfoText, Font, rcText, ForeColor, _TextFormat | TextFormatFlags.Right);
				}
			} catch {}

			base.OnPaint(e);
		}

		/// <summary>
		/// Called when the control is first created; invalidates the control so it is painted.
		/// </summary>
		protected override void OnCreateControl() {
			base.OnCreateControl();

			Invalidate();
		}
		#endregion
    }

	/// <summary>
	/// Encapsulates event parameters raised when an error kind is changed.
	/// Source can be used to exclude errors from the same source.
	/// Category can be used to exclude all errors from the same category.
	/// </summary>
	public class ErrorListEventArgs : EventArgs {
		/// <summary>
		/// All properties below read from this item, so the event data reflects the item passed in.
		/// </summary>
		private readonly ErrorListView.ErrorItem _Item;

		/// <summary>A project unique error key. Usually the localized text of the enumerated value.</summary>
		public string Key        => _Item.Key;

		/// <summary>The text line of the error.</summary>
		public int    Line       => _Item.Line;

		/// <summary>The text position of the error.</summary>
		public int    Column     => _Item.Column;

		/// <summary>Error kind.</summary>
		public ErrorKind Kind    => _Item.Kind;

		/// <summary>Error description.</summary>
		public string Description=> _Item.Description;

		/// <summary>Error source.</summary>
		public string Source     => _Item.Source;

		/// <summary>Error category.</summary>
		public string Category   => _Item.Category;

		/// <summary>Creates a new instance of ErrorListEventArgs.</summary>
		/// <param name="kind">The type of error to apply to the list item.</param>
		/// <param name="description">The description of the error to apply to the list item.</param>
		public ErrorListEventArgs(ErrorKind kind, string description)
			: this(new ErrorListView.ErrorItem(description, kind)) { }

		/// <summary>Creates a new instance of ErrorListEventArgs.</summary>
		/// <param name="key">Unique key.</param>
		/// <param name="kind">Error kind.</param>
		/// <param name="description">Error description.</param>
		/// <param name="source">Error source.</param>
		/// <param name="category">Error category.</param>
		public ErrorListEventArgs(string key, ErrorKind kind, string description, string source, string category)
			: this(new ErrorListView.ErrorItem(key, description, source, category, kind)) { }

		/// <summary>Creates a new instance of ErrorListEventArgs.</summary>
		/// <param name="item">The error instance.</param>
		internal ErrorListEventArgs(ErrorListView.ErrorItem item) { _Item = item; }
	}
}

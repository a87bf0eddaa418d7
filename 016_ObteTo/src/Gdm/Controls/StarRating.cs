/*
 * Draws a row of 13-pixel star images as a clickable rating, with up to 30 stars. The mouse
 * handlers track which star the pointer is over in _HoverIndex. A left click turns that hover
 * position into a new _Rating, and every change calls Redraw so that OnPaint picks star images
 * from the rating, the hover position and the Enabled state. Rating changes from the setter, Clear
 * and clicks all notify subscribers through SelectionChanged. The static ToImage overloads render
 * the same row of gold and gray stars into a standalone bitmap or icon without needing a control
 * instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Core;
using Ixbetia.WinAGL;

namespace ObteTo.Gdm.Controls {
    [DesignerCategory("Generic")]
    public class StarRating : Control {
        /// <summary>
        /// The star images are loaded once per type and shared by every instance; OnPaint draws
        /// only from these fields.
        /// </summary>
        private static readonly Image _GoldStar = ResModule.LoadResImage("PNG_GOLDSTAR", ImageSize.Small);
        private static readonly Image _YellowStar = ResModule.LoadResImage("PNG_YELLOWSTAR", ImageSize.Small);
        private static readonly Image _BlueStar = ResModule.LoadResImage("PNG_BLUESTAR", ImageSize.Small);
        private static readonly Image _GrayStar = ResModule.LoadResImage("PNG_GRAYSTAR", ImageSize.Small);
        private static readonly Image _HoverStar = ResModule.LoadResImage("PNG_HOVERSTAR", ImageSize.Small);
        private int _MaxStars = 5;
        /// <summary>
        /// Holds the control's pixel width; ResizeClient recomputes it as STAR_WIDTH times
        /// _MaxStars, so the starting 65 matches 5 stars of 13 pixels.
        /// </summary>
        private int _MaxWidth = 65;
        private const int MAX_STARS = 5;
        private const int STAR_WIDTH = 13;
        private const int STAR_HEIGHT = 15;
        /// <summary>
        /// Created lazily by the first subscription, so it stays null while nobody listens.
        /// </summary>
        private List<EventHandler> _SelectionChangedHandlers;
        [DefaultValue(0)]
        public int Rating { get => this._Rating;
            set {
                // Out-of-range or unchanged values are ignored without an error, so no redraw and
                // no event happen for them.
                if (value == this._Rating || value < 0 || value > this._MaxStars) { return; }
                this._Rating = value;
                this.Redraw();
                this.RaiseSelectionChanged(this, EventArgs.Empty);
            }
        }
        private int _Rating = 0;    // index value
        [DefaultValue(5)]
        public int MaxStars { get => this._MaxStars;
            set
            {
                // Values are clamped to 1..30 rather than rejected, so 0 becomes 1 and 50 becomes
                // 30.
                if (value < 1) { value = 1; }
                if (value > 30) { value = 30; }
                if (value == this._MaxStars) { return; }
                // The stored hover position may point past the new star count, so it is cleared
                // before the size changes.
                this._HoverIndex = 0;   // Reset hover index
                this._MaxStars = value;
                this.ResizeClient();
            }
        }
        /// <summary>
        /// Goes through the Rating setter, so the event fires only when the rating was not already
        /// 0.
        /// </summary>
        public void Clear() {
            this.Rating = 0;
        }
        /// <summary>
        /// The paint code draws only images, so these inherited appearance properties are hidden
        /// from the designer and from IntelliSense.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor { get => base.ForeColor; set => base.ForeColor = value; }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor { get => base.BackColor; set => base.BackColor = value; }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image BackgroundImage { get => base.BackgroundImage; set => base.BackgroundImage = value; }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ImageLayout BackgroundImageLayout { get => base.BackgroundImageLayout; set => base.BackgroundImageLayout = value; }
        [DefaultValue(false), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
        public new bool TabStop { get => base.TabStop; set => base.TabStop = value; }
        public event EventHandler SelectionChanged {
            // Handlers go into a plain list, so the same handler added twice is kept twice and
            // called twice.
            add { (this._SelectionChangedHandlers ?? (this._SelectionChangedHandlers = new List<EventHandler>())).Add(value); }
            remove { this._SelectionChangedHandlers?.Remove(value); }
        }
        protected internal void RaiseSelectionChanged(object sender, EventArgs e)
        {
            // Null entries in the list are skipped; handlers run in subscription order.
            this._SelectionChangedHandlers?.ForEach(h => h?.Invoke(sender, e));
        }
        protected override void OnMouseUp(MouseEventArgs e) {
            if (e.Button == MouseButtons.Left && this._HoverIndex >= 1) { // Clicked left mouse button and hovering over a star                
                // Clicking the star that equals the current rating lowers it by one, and any other
                // star sets the rating to it. With rating 3, clicking star 3 gives 2 and clicking
                // star 5 gives 5. The field is written directly, so the setter's checks are
                // bypassed.
                this._Rating = this._Rating == this._HoverIndex ? this._Rating - 1 : this._HoverIndex;
                this.Redraw();  
                this.RaiseSelectionChanged(this, EventArgs.Empty);
            }
            base.OnMouseUp(e);
        }
        protected override void OnMouseMove(MouseEventArgs e) {
            this._HoverIndex = 0;
            int left = 0;
            for (int i = 1; i <= this._MaxStars; i++) {
                // Each star's range includes both of its edges, so a shared edge belongs to the
                // earlier star. For example, X = 13 gives star 1, while X = 20 fails 0..13, moves
                // to 13..26 and gives star 2.
                if (e.X >= left && e.X <= (left + STAR_WIDTH)) {
                    this._HoverIndex = i;
                    break;
                } else {
                    left += STAR_WIDTH;
                }
            }
            // The control repaints on every mouse move, even when the hover position stays the
            // same.
            this.Redraw();
            base.OnMouseMove(e);
        }
        protected override void OnMouseLeave(EventArgs e) {
            this._HoverIndex = 0;
            this.Redraw();
            base.OnMouseLeave(e);
        }
        private int _HoverIndex = 0; // index value
        public Icon ToIcon() {
            return Icon.FromHandle(this.ToBitmap().GetHicon());
        }
        public Bitmap ToBitmap() {
            return (Bitmap)this.ToImage();
        }
        public Image ToImage() {
            return StarRating.ToImage(this._MaxStars, this._Rating);
        }
        public static Icon ToIcon(int maxStars, int rating) {
            return Icon.FromHandle(((Bitmap)StarRating.ToImage(maxStars, rating)).GetHicon());
        }
        public static Bitmap ToBitmap(int maxStars, int rating) {
            return (Bitmap)StarRating.ToImage(maxStars, rating);
        }
        public static Image ToImage(int maxStars, int rating) {
            if (maxStars < 1) { maxStars = 1; }
            if (maxStars > 30) { maxStars = 30; }
            if (rating < 1) { rating = 0; }
            if (rating > maxStars) { rating = maxStars; }
            // Any failure while creating or drawing the bitmap makes ToImage return null.
            try {
                // Each star takes a 13-pixel slot, and the bitmap is 13 pixels high.
                Bitmap img = new Bitmap(STAR_WIDTH * maxStars, STAR_WIDTH);
                using (Graphics g = Graphics.FromImage(img)) {
                    // These images are loaded on every call instead of using the shared static
                    // fields.
                    Image goldStar = ResModule.LoadResImage("PNG_GOLDSTAR", ImageSize.Small);
                    Image grayStar = ResModule.LoadResImage("PNG_GRAYSTAR", ImageSize.Small);
                    int left = 0;
                    for (int i = 1; i <= maxStars; i++) {
                        g.DrawImage((i <= rating) ? goldStar : grayStar, new Point(left, 0));
                        left += STAR_WIDTH;
                    }
                    return img;
                }
            } catch { return null; }
        }
        protected override void OnPaint(PaintEventArgs e) {
            try {
                Graphics g = e.Graphics;
                int left = 0;
                if (this.Enabled) {
                    for (int i = 1; i <= this._MaxStars; i++) {
                        // While hovering, stars up to the hover index that are not yet rated show
                        // as blue previews, and rated stars after the hover index turn blue. With
                        // rating 2 and hover 4, the stars are gold, gold, blue, hover, gray. With
                        // rating 4 and hover 2, they are gold, yellow, blue, blue, gray.
                        if (this._HoverIndex > 0) {
                            if (i <= this._Rating) {
                                if (i == this._HoverIndex) {
                                    g.DrawImage(StarRating._YellowStar, new Point(left, 0));
                                } else if (i > this._HoverIndex && i <= this._Rating) {
                                    g.DrawImage(StarRating._BlueStar, new Point(left, 0));
                                } else {
                                    g.DrawImage(StarRating._GoldStar, new Point(left, 0));
                                }
                            } else {
                                if (i == this._HoverIndex) {
                                    g.DrawImage(StarRating._HoverStar, new Point(left, 0));
                                } else if (i < this._HoverIndex) {
                                    g.DrawImage(StarRating._BlueStar, new Point(left, 0));
                                } else {
                                    g.DrawImage(StarRating._GrayStar, new Point(left, 0));
                                }
                            }
                        } else {
                            // With no hover, rated stars are gold and the rest are gray.
                            g.DrawImage((i <= this._Rating) ? StarRating._GoldStar : StarRating._GrayStar, new Point(left, 0));
                        }
                        left += STAR_WIDTH;
                    }
                } else {
                    // A disabled control shows its rating in blue and ignores hover.
                    for (int i = 1; i <= this._MaxStars; i++) {
                        g.DrawImage((i <= this._Rating) ? StarRating._BlueStar : StarRating._GrayStar, new Point(left, 0));
                        left += STAR_WIDTH;
                    }
                }

            } catch { }
            base.OnPaint(e);
        }
        public void Redraw() {
            this.Invalidate();
        }
        public StarRating() {
            // Double-buffered user painting lets the frequent mouse-move repaints draw without
            // flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // The control cannot take focus.
            this.SetStyle(ControlStyles.Selectable, false);
            this.Size = new Size(_MaxWidth, STAR_HEIGHT);
            this.ResizeClient();
        }
        private void ResizeClient() {
            this.SuspendLayout();
            // Setting the minimum and maximum size to the same value locks the control to exactly
            // the star row. With 5 stars it becomes 65 by 15 pixels.
            this._MaxWidth = STAR_WIDTH * this._MaxStars;
            this.Size = new Size(this._MaxWidth, STAR_HEIGHT);
            this.MinimumSize = new Size(this._MaxWidth, STAR_HEIGHT);
            this.MaximumSize = new Size(this._MaxWidth, STAR_HEIGHT);
            this.ResumeLayout();
        }
    }
}

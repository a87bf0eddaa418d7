/*
 * Holds the drawing resources shared by the step display: two fonts, two text-format flag sets, a
 * border pen, background brush and foreground pen built from settable colours, and a fixed palette
 * of PaintInfo colour pairs for step states and display columns. Each colour setter clears its
 * cached pen or brush, so the next read builds a new one from the new colour. PaintInfo repeats
 * the same lazy-build pattern for its own pair. ProcessStep picks one of the palette entries as
 * its StatusPaint whenever its status changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObteTo.Gdm.Workflow
{
    internal static class ProcessPaint
    {
        #region Private Constants And Statics

        /// <summary>
        /// Same as TEXT_FORMAT but without EndEllipsis, so small text that is too wide is cut off
        /// rather than shortened with "...". Both sets keep the Graphics clip region through
        /// PreserveGraphicsClipping.
        /// </summary>
        private const TextFormatFlags SMALL_TEXT_FORMAT = TextFormatFlags.SingleLine
                                                          | TextFormatFlags.PreserveGraphicsClipping;

        /// <summary>
        /// EndEllipsis replaces the end of any single-line text that does not fit its rectangle
        /// with "...".
        /// </summary>
        private const TextFormatFlags TEXT_FORMAT = TextFormatFlags.EndEllipsis
                                                    | TextFormatFlags.SingleLine
                                                    | TextFormatFlags.PreserveGraphicsClipping;

        /// <summary>
        /// Cached GDI objects. Null means not yet built, or the matching colour has changed; the
        /// Border, Brush and Pen getters fill them on first read.
        /// </summary>
        private static Pen _Border;
        private static Brush _Brush;
        private static Pen _Pen;

        #endregion

        #region Fonts And Format

        /// <summary>
        /// Created once for the life of the process and handed out to every caller, so one caller
        /// disposing a font would affect all others.
        /// </summary>
        private static readonly Font _SmallFont = new Font("Segoe UI", 7.25f, FontStyle.Regular,
                                                           GraphicsUnit.Point, 0);

        private static readonly Font _NormalFont = new Font("Segoe UI", 8.25f, FontStyle.Regular,
                                                            GraphicsUnit.Point, 0);

        public static TextFormatFlags SmallTextFormat
        {
            get { return SMALL_TEXT_FORMAT; }
        }

        public static TextFormatFlags TextFormat
        {
            get { return TEXT_FORMAT; }
        }

        public static Font SmallFont
        {
            get { return _SmallFont; }
        }

        public static Font NormalFont
        {
            get { return _NormalFont; }
        }

        #endregion

        #region Colours

        /// <summary>
        /// The default border is GrayText lightened twice, first by LightLight and then by Light,
        /// which gives a very pale grey.
        /// </summary>
        private static Color _BorderColor = ControlPaint.Light(ControlPaint.LightLight(SystemColors.GrayText));

        public static Color BorderColor
        {
            get { return _BorderColor; }
            set
            {
                _BorderColor = value;
                // Dropping the cached pen makes the next read of Border build a pen with the new
                // colour.
                _Border = null;
            }
        }

        public static Pen Border
        {
            // Builds the pen on first access and reuses it until BorderColor is set again.
            get { return _Border ?? (_Border = new Pen(_BorderColor)); }
        }

        private static Color _BackColor = SystemColors.Window;

        public static Color BackColor
        {
            get { return _BackColor; }
            set
            {
                _BackColor = value;
                // Dropping the cached brush makes the next read of Brush build a brush with the
                // new background colour.
                _Brush = null;
            }
        }

        public static Brush Brush
        {
            get { return _Brush ?? (_Brush = new SolidBrush(_BackColor)); }
        }

        private static Color _ForeColor = SystemColors.WindowText;

        public static Color ForeColor
        {
            get { return _ForeColor; }
            set
            {
                _ForeColor = value;
                // Dropping the cached pen makes the next read of Pen build a pen with the new
                // foreground colour.
                _Pen = null;
            }
        }

        public static Pen Pen
        {
            get { return _Pen ?? (_Pen = new Pen(_ForeColor)); }
        }

        #endregion

        #region Paint Info

        /// <summary>
        /// Started, Ended, Elapsed and Waiting share one neutral WhiteSmoke background. Each
        /// remaining state has its own background colour, and Skipped also dims its text with
        /// GrayText.
        /// </summary>
        private static readonly PaintInfo _Started = new PaintInfo(Color.WhiteSmoke, SystemColors.WindowText);

        private static readonly PaintInfo _Ended = new PaintInfo(Color.WhiteSmoke, SystemColors.WindowText);

        private static readonly PaintInfo _Elapsed = new PaintInfo(Color.WhiteSmoke, SystemColors.WindowText);

        private static readonly PaintInfo _Waiting = new PaintInfo(Color.WhiteSmoke, SystemColors.WindowText);

        private static readonly PaintInfo _Ready = new PaintInfo(Color.FromArgb(255, 192, 151), SystemColors.WindowText);

        private static readonly PaintInfo _Running = new PaintInfo(Color.FromArgb(0, 178, 243), SystemColors.WindowText);

        private static readonly PaintInfo _Success = new PaintInfo(Color.FromArgb(0, 255, 101), SystemColors.WindowText);

        private static readonly PaintInfo _Warning = new PaintInfo(Color.FromArgb(255, 230, 97), SystemColors.WindowText);

        private static readonly PaintInfo _Failed = new PaintInfo(Color.FromArgb(255, 98, 98), SystemColors.WindowText);

        private static readonly PaintInfo _Skipped = new PaintInfo(Color.FromArgb(211, 205, 235), SystemColors.GrayText);

        /// <summary>
        /// Progress pairs a light green background with a darker green foreground.
        /// </summary>
        public static PaintInfo _Progress = new PaintInfo(Color.FromArgb(97, 214, 84), Color.FromArgb(35, 111, 14));

        #endregion

        #region Paint Info Properties

        public static PaintInfo Started
        {
            get { return _Started; }
        }

        public static PaintInfo Ended
        {
            get { return _Ended; }
        }

        public static PaintInfo Elapsed
        {
            get { return _Elapsed; }
        }

        public static PaintInfo Waiting
        {
            get { return _Waiting; }
        }

        public static PaintInfo Ready
        {
            get { return _Ready; }
        }

        public static PaintInfo Running
        {
            get { return _Running; }
        }

        public static PaintInfo Success
        {
            get { return _Success; }
        }

        public static PaintInfo Warning
        {
            get { return _Warning; }
        }

        public static PaintInfo Failed
        {
            get { return _Failed; }
        }

        public static PaintInfo Skipped
        {
            get { return _Skipped; }
        }

        public static PaintInfo Progress
        {
            get { return _Progress; }
        }

        #endregion

        #region Nested Classes

        /// <summary>
        /// A background/foreground colour pair whose brush and pen are created on first use.
        /// Changing a colour drops the matching cached object. Dispose releases both objects and
        /// nulls the fields, so a later read of Brush or Pen creates fresh ones.
        /// </summary>
        internal class PaintInfo : IDisposable
        {
            #region Overrides

            public void Dispose()
            {
                if (_Brush != null)
                {
                    _Brush.Dispose();

                    _Brush = null;
                }

                // No pen was ever created, or it was already released, so there is nothing more to
                // free.
                if (_Pen == null)
                {
                    return;
                }

                _Pen.Dispose();

                _Pen = null;
            }

            #endregion

            #region Private Attributes

            private Color _BackColor;

            private Color _ForeColor;

            private Brush _Brush;

            private Pen _Pen;

            #endregion

            #region Public Properties

            public Color BackColor
            {
                get { return _BackColor; }
                set
                {
                    _BackColor = value;

                    // The next read of Brush builds a brush with the new colour.
                    _Brush = null;
                }
            }

            public Color ForeColor
            {
                get { return _ForeColor; }
                set
                {
                    _ForeColor = value;

                    // The next read of Pen builds a pen with the new colour.
                    _Pen = null;
                }
            }

            public Brush Brush
            {
                // The brush is built from BackColor and the pen from ForeColor. Each is reused
                // until its colour changes or Dispose runs.
                get { return _Brush ?? (_Brush = new SolidBrush(_BackColor)); }
            }

            public Pen Pen
            {
                get { return _Pen ?? (_Pen = new Pen(_ForeColor)); }
            }

            #endregion

            #region Constructors

            /// <summary>
            /// Only stores the colours; no GDI object exists until Brush or Pen is first read.
            /// </summary>
            public PaintInfo(Color backColor, Color foreColor)
            {
                _BackColor = backColor;
                _ForeColor = foreColor;
            }

            #endregion
        }

        #endregion
    }
}

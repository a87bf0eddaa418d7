using System.Drawing;
using System.Windows.Forms;

using XtremeCommandBars;

namespace ObteTo.Gdm
{
    public static partial class GdmExtensions
    {
        /// <summary>The OLE font for a control's Font property, made from the managed font.</summary>
        public static stdole.StdFont ToOleFont(this Font font)
        {
            return font == null ? null : OleFontConverter.ToOleFont(font);
        }

        /// <summary>Adds a spacer of the width the bars mostly use (3 px before DPI scaling).</summary>
        public static void AddSpacer(this ICommandBarControls controls)
        {
            controls.AddSpacer(3);
        }

        /// <summary>Reaches the font conversion that AxHost keeps for its derived classes.</summary>
        private sealed class OleFontConverter : AxHost
        {
            private OleFontConverter() : base(string.Empty) { }

            internal static stdole.StdFont ToOleFont(Font font) => (stdole.StdFont)GetIFontFromFont(font);
        }
    }
}

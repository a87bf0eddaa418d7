using System;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using ObteTo.Gdm.Core;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Resources
{
    /// <summary>
    /// Fonts come from embedded resources, sized and styled like the system default font.
    /// </summary>
    public static class GlobalFonts
    {
        #region Member Fields

        /// <summary>
        /// Every loaded font is added to this one collection, so family lookups in LoadFont search
        /// all fonts loaded so far.
        /// </summary>
        private static readonly PrivateFontCollection _Fonts = new PrivateFontCollection();
        private static Font _CalibriFont;
        private static Font _VerdanaFont;
        private static Font _SegoeuiFont;
        private static Font _WebdingsFont;
        private static Font _WingdingFont;

        #endregion

        #region Built In Font Methods

        public static Font CalibriFont
        {
            get
            {
                // Loaded on first access and cached; two threads reading at once may each load the
                // font, adding it to the collection twice.
                return _CalibriFont ?? (_CalibriFont = LoadFont("CalibriFont"));
            }
        }

        public static Font VerdanaFont
        {
            get
            {
                return _VerdanaFont ?? (_VerdanaFont = LoadFont("VerdanaFont"));
            }
        }

        public static Font SegoeuiFont
        {
            get
            {
                return _SegoeuiFont ?? (_SegoeuiFont = LoadFont("SegoeuiFont"));
            }
        }

        public static Font WebdingsFont
        {
            get
            {
                return _WebdingsFont ?? (_WebdingsFont = LoadFont("WebdingsFont"));
            }
        }

        public static Font WingdingFont
        {
            get
            {
                return _WingdingFont ?? (_WingdingFont = LoadFont("WingdingFont"));
            }
        }

        #endregion

        #region Font Methods

        /// <summary>
        /// Extracts the named font resource from the global resources,
        /// and creates a font object from that resource, associated with the current instance.
        /// The main idea to use the resources as the font resource can bring a much more fonts in our project.
        /// </summary>
        /// <returns>
        /// Font object created from the embedded font resource
        /// </returns>
        private static Font LoadFont(string key)
        {
            using (var stream = new MemoryStream(GlobalResources.LoadGlbResBytes(key)))
            {
                // The cast assumes the resource fits in an int; the whole buffer is read in one
                // call, which a MemoryStream over a byte array satisfies.
                var length = (int)stream.Length;
                var fontdata = new byte[length]; //allocate a byte array to read the font into
                stream.Read(fontdata, 0, length); //read the contents of the embedded font file into the array
                stream.Close();
                //create space in unmanaged memory and copy contents of this array there
                var ptrFont = Marshal.AllocCoTaskMem(length);
                Marshal.Copy(fontdata, 0, ptrFont, length);

                //pass the font to the font collection
                _Fonts.AddMemoryFont(ptrFont, length);

                AppDomain.CurrentDomain.ProcessExit += (s, e) => Marshal.FreeCoTaskMem(ptrFont); //free the unmanaged memory when the process exits

                // The key minus its last four characters is the family name to match:
                // "CalibriFont" gives "Calibri", compared ignoring case against family names with
                // whitespace stripped.
                var font = key.Substring(0, key.Length - 4);
                //find the font family from the provided embedded font
                //fall back to the last loaded family when no family name matches
                return new Font(_Fonts.Families.FirstOrDefault(f => string.Compare(f.Name.StripWhitespace(), font, StringComparison.OrdinalIgnoreCase) == 0) ??
                                _Fonts.Families.Last(), SystemFonts.DefaultFont.Size, SystemFonts.DefaultFont.Style);
            }
        }

        #endregion
    }
}

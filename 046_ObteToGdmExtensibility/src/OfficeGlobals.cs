using ObteTo.Gdm.Base;
using Microsoft.Office.Interop.Excel;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Global Office definitions and methods. (Static Class)
	/// </summary>
	public static class OfficeGlobals
	{
        /// <summary>
        /// Gets a number formatted as a string.
        /// </summary>
        /// <param name="number">Specifies the number to format as a string.</param>
        public static string GetNumberFormat(double number)
        {
            // Zero precision yields the integer format with no decimal point.
            if (number == 0)
            {
                return "0";
            }
            string format = "0.";
            // The loop runs while i < number, so a fractional value rounds up: 2 gives "0.00", 2.5
            // gives "0.000".
            for (int i = 0; i < number; i++)
            {
                format += "0";
            }
            return format;
        }
        /// <summary>
        /// Returns the precision defined in the given number <paramref name="format"/>.
        /// </summary>
        /// <param name="format">Specifies the number format containing the precision to get.</param>
        public static int GetPrecision(string format)
        {
            // This reads back formats built by GetNumberFormat: "0.00" has length 4, so it returns
            // 2. The integer format "0" returns 0; any other shape returns -1.
            if (format == "0")
            {
                return 0;
            }
            if (format.StartsWith("0.", StringComparison.OrdinalIgnoreCase))
            {
                return format.Length - 2;
            }
            return -1;
        }
        /// <summary>
        /// Calculates the number of columns for a given string.
        /// </summary>
        /// <param name="text">Specifies the text to measure (see remarks).</param>
        /// <remarks>
        /// The minimum (and default) text width is <value>8</value>.
        /// </remarks>
        public static int CalTextWidth(string text)
        {
            // The measured pixel width is divided by this to give an approximate column width,
            // e.g. 60 pixels gives 10.
            int sizeCorrector = 6;
            int textWidth = (TextRenderer.MeasureText(text, SystemFonts.DefaultFont).Width / sizeCorrector);
            // Short or empty text never goes below 8 columns.
            if (textWidth < 8)
            {
                textWidth = 8;
            }
            return textWidth;
        }
        /// <summary>
        /// Disposes the unmanaged COM object.
        /// </summary>
        /// <param name="obj">Specifies the unmanaged COM object to release.</param>
        /// <remarks>
        /// This method is used to release COM objects.
        /// 
        /// The caller indicates that it has finished with an object by calling one of the following methods:
        /// 
        /// Marshal.ReleaseComObject(Object)
        /// 
        /// Marshal.FinalReleaseComObject(Object)
        /// 
        /// Calling Marshal.ReleaseComObject or Marshal.FinalReleaseComObject informs the common language runtime 
        /// (CLR) that it no longer needs the RCW for the given Object. As a result, the CLR decrements the 
        /// reference counts of the COM object and, depending on the method called, can release all references it 
        /// holds on the object. When the reference count on the underlying COM object reaches zero, the COM object 
        /// and the RCW are released from memory. If the COM object requires the client to release resources on it, 
        /// the calling application can call the dispose method on the COM object.
        /// </remarks>
        public static void ReleaseObject(object obj)
        {
            // A null reference is ignored, so callers may release without checking first.
            if (obj != null)
            {
                try
                {
                    // This decrements the runtime-callable wrapper count once. Any exception, such
                    // as the one raised for an object that is not a COM object, is swallowed.
                    Marshal.ReleaseComObject(obj);
                }
                catch
                {
                    // do nothing
                }
            }
        }
    }
}

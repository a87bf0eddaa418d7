/*
 * Wraps a COM color manager object, so managed code can create it with new and call two dispatch
 * members: one sets an OLE_COLOR for a color slot and one reports the current system theme.
 */
namespace XtremeTaskPanel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("C0DE1910-F3FE-46E7-BB64-DB033F439F8B"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class ColorManagerClass : IColorManager, ColorManager
    {
        /// <summary>
        /// An OLE_COLOR with a zero high byte is laid out as 0x00BBGGRR, so pure red is 0x000000FF.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetColor(XTPColorManagerColor Index, [ComAliasName("stdole.OLE_COLOR")] uint Color);
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern XTPCurrentSystemTheme GetCurrentSystemTheme();
    }
}

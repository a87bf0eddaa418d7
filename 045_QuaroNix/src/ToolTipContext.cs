using System;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    /// <summary>
    /// The coclass interface of the tooltip context. It shares the Guid of IToolTipContext and
    /// names ToolTipContextClass in CoClass.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-BFB7-4925-9BB5-D3A0DDA469AF")]
    [CoClass(typeof(ToolTipContextClass))]
    public interface ToolTipContext : IToolTipContext
    {
    }
}

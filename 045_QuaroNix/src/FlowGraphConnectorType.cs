using System;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    /// <summary>
    /// How the paint manager draws connections. Callers pass the style as a number the control
    /// knows (for example (FlowGraphConnectorType)5), so no member is named here.
    /// </summary>
    [Guid("C0DE1910-4D2A-4E8B-9C71-5B3F0A6E2D18")]
    public enum FlowGraphConnectorType
    {
    }
}

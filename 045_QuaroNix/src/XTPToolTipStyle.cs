/*
 * Standard is 0, and the values rise by one through Markup at 7.
 */
using System;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    [Guid("C0DE1910-B35E-475C-A137-D4F6EB712324")]
    public enum XTPToolTipStyle
    {
        xtpToolTipStandard,
        xtpToolTipBalloon,
        xtpToolTipOffice,
        xtpToolTipRTF,
        xtpToolTipLuna,
        xtpToolTipResource,
        xtpToolTipHTML,
        xtpToolTipMarkup,
        /// <summary>
        /// Office2013 and Office2016 both have the value 8, so a switch cannot list both as case
        /// labels, and ToString on 8 may return either name.
        /// </summary>
        xtpToolTipOffice2013 = 8,
        xtpToolTipOffice2016 = 8
    }
}

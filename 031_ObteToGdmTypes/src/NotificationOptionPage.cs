/*
 * Flags choosing notification pages; All equals Emails and Alerts combined.
 */
using System;

namespace ObteTo.Gdm.Types
{
    [Flags]
    public enum NotificationOptionPage
    {
        Emails      = 0x00000001,
        Alerts      = 0x00000002,
        All         = 0x00000003,
    }
}

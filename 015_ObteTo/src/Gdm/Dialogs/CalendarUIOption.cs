using System;

namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Provides options that specifies user interface elements to display.
    /// </summary>
    [Flags]
    public enum CalendarUIOption
    {
        /// <summary>
        /// Indicates the absence of specified flags.
        /// </summary>
        None = 0,
        /// <summary>
        /// Indicates activation of the eReport menu item.
        /// </summary>
        CanShowReport = 1,
        /// <summary>
        /// Indicates activation of the  Copy Calendar item.
        /// </summary>
        CanCopyCalendar = 2,
        /// <summary>
        /// Indicates activation all the options.
        /// </summary>
        /// <summary>
        /// The calendar shown can be updated from the dialog.
        /// </summary>
        CanUpdate = 4,
        /// <summary>
        /// The calendar view is shown in a tab control.
        /// </summary>
        InTabControl = 8,
        Holiday = 16,
        Rollover = 32,
        OnlyExecutable = 64,
        All = CanShowReport | CanCopyCalendar
    }
}

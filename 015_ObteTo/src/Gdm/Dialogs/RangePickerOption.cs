using System;

namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Provides the option flags for controlling options of the 'range picker' control in the dialog
    /// editor: <see cref="CommonDialogs.ShowDateTimeRdrDialog"/>, <see cref="CommonDialogs.ShowOrchestralRdrDialog"/> 
    /// and <see cref="CommonDialogs.ShowWatchmanRdrDialog"/>.
    /// </summary>
    [Flags]
    public enum RangePickerOption
    {
        /// <summary>
        /// No option selected.
        /// </summary>
        None = 0,
        /// <summary>
        /// Hides the control from the UI.
        /// </summary>
        DisableFrequency = 1,
        /// <summary>
        /// Hides the control from the UI.
        /// </summary>
        DisableScale = 2,
        /// <summary>
        /// Hides the control from the UI.
        /// </summary>
        DisableRange = 4,
        /// <summary>
        /// Hides the control from the UI.
        /// </summary>
        DisableFill = 8,
        /// <summary>
        /// Used to determine user support mode.
        /// </summary>
        Override = 16,
        /// <summary>
        /// Similar to NCSADEFAULT.
        /// </summary>
        InitDefaults = 32,
        /// <summary>
        /// Include rollovers.
        /// </summary>
        IncludeRollovers = 64,
        /// <summary>
        /// Hides the control from the UI.
        /// </summary>
        DisableTimeZone = 128,
        /// <summary>
        /// Display range preset item menu.
        /// </summary>
        RangePreset = 256,
        /// <summary>
        /// Show define range menu item.
        /// </summary>
        DefineRange = 512,
        /// <summary>
        /// Hides the control from the UI.
        /// </summary>
        DisableRangeName = 1024,
    }
}

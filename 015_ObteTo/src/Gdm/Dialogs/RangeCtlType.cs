namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Specifies the type of range controls used for selecting of numeric ranges.
    /// </summary>
    public enum RangeCtlType
    {
        /// <summary>
        /// Specifies the spinner control.
        /// </summary>
        Spinner = 0,
        /// <summary>
        /// Specifies the trackbar(slider) control.
        /// </summary>
        Slider = 1
    }
}

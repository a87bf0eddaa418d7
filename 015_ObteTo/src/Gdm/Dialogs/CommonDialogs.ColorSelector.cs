namespace ObteTo.Gdm.Dialogs
{
    using XtremeCommandBars;

    public partial class CommonDialogs
    {
        #region Colour selector

        /// <summary>
        /// Fills a popup control with the colour choices: the colour selector (control id
        /// CmdIds.ColorSelectorControl; its Color is the colour picked) and a "More Colors..."
        /// button (CmdIds.ColorPicker) after it. Both carry the popup's id as their Parameter, so a
        /// handler can tell which popup they belong to. Returns the popup.
        /// </summary>
        public CommandBarControl CreateColorSelector(CommandBarControl popup)
            => CreateColorSelector(popup, CommandBarControlOption.None);

        /// <summary>
        /// As above, with the options applied to the colour selector.
        /// </summary>
        public CommandBarControl CreateColorSelector(CommandBarControl popup, CommandBarControlOption options)
        {
            var parameter = popup.Id.ToString();
            var controls = popup.CommandBar.Controls;
            var selector = CmdBars.CreateCommandBarControl("CXTPControlColorSelector");
            selector.Id = CmdIds.ColorSelectorControl;
            selector.Parameter = parameter;
            controls.AddControl(selector);
            if (options != CommandBarControlOption.None)
                selector.SetOptions(options);
            var more = controls.Add(XTPControlType.xtpControlButton, CmdIds.ColorPicker, "More Colors...");
            more.Parameter = parameter;
            return popup;
        }

        /// <summary>
        /// As above, with the choices enabled or not.
        /// </summary>
        public CommandBarControl CreateColorSelector(CommandBarControl popup, bool enabled)
        {
            CreateColorSelector(popup, CommandBarControlOption.None);
            foreach (CommandBarControl control in popup.CommandBar.Controls)
                control.Enabled = enabled;
            return popup;
        }

        /// <summary>The command bars holding the shared popup (made with it).</summary>
        private AxXtremeCommandBars.AxCommandBars CmdBars
        {
            get
            {
                _ = CmdPopup;
                return _CmdBars;
            }
        }

        #endregion
    }
}

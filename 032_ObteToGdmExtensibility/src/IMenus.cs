/*
 * Lets an extension write the main, info and line parts of the status bar, and subscribe to menu,
 * tab, status pane and popup events.
 */
using System;
using System.Drawing;

namespace ObteTo.Gdm.Extensibility
{
    [System.CLSCompliant(false)]
    public interface IMenus
    {
        void SetStatusText(string text);
        void SetStatusText(string text, StatusStyle style);
        /// <summary>
        /// Alternative to a StatusStyle: explicit back and fore colors.
        /// </summary>
        void SetStatusText(string text, Color backColor, Color foreColor);
        void ResetStatusStyle();
        void ClearStatusText();

        void SetInfoStatusText(string text);
        void ClearInfoStatusText();

        void SetLineStatusInfo(Point location);
        void ClearLineStatusInfo();

        // menus events

        event IdeMenuActionEventHandler IdeMenuUpdate;
        event IdeMenuCmdEventHandler IdeMenuExecute;
        event IdeMenuNotifyEventHandler IdeMenuNotify;
        event IdeMenuTabEventHandler IdeTab;

        /// <summary>
        /// Click and double-click on a status pane share IdeStatusPaneEventHandler.
        /// </summary>
        event IdeStatusPaneEventHandler IdeStatusPaneClick;
        event IdeStatusPaneEventHandler IdeStatusPaneDoubleClick;
        event IdeMenuPopupEventHandler IdeMenuPopup;
    }

}

/*
 * Declares how IDE code reaches a form that hosts a model browser. It covers the form's view
 * state, its caption bar and browser control, its column selection and its folder and model
 * managers, plus one call to bring the browser forward.
 */
#region Using Directives

using System.Windows.Forms;
using ObteTo.Gdm.Extensibility;
using XtremeReportControl;
using ObteTo.Gdm.Base;
using XtremeCommandBars;
using ObteTo.Gdm.Controls;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.WebSockets;
using XtremeDockingPane;
using System.Drawing.Printing;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Windows.Extensions;
using ActiproSoftware.Text;
using ObteTo.Gdm.Editors;
using ActiproSoftware.Shared.UI.Docking;
using Ixbetia;

#endregion

namespace ObteTo.Gdm.Ide
{
    #region IBrowserCtlExt

    internal interface IBrowserCtlExt
    {
        IdeViewMode ViewMode { get; set; }
        CaptionBar CaptionBar { get;}
        IdeBrowserExt Browser { get; }
        IdeViewMode HandledViews { get; }
        /// <summary>
        /// Only a getter is declared, so callers can read the selected report column but cannot
        /// change it through this interface.
        /// </summary>
        ReportColumn SelColumn { get; }
        FolderManager IdeFolders { get; }
        ModelManager Manager { get; }

        void SelectBrowser();
    }
    #endregion
}

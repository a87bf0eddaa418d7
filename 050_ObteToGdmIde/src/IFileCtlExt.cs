#region Using Directives

using System.Windows.Forms;
using ObteTo.Gdm.Extensibility;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using ObteTo.Gdm.UI.Services.Ctls.CSVAdapter;
using ObteTo.Gdm.UI.Services.Ctls.DataArchive;
using ObteTo.Gdm.WebSockets;
using XtremeCommandBars;
using XtremeDockingPane;
using ObteTo.Gdm.Editor.XtremeCtrls;
using ObteTo.Gdm.Newsbeat.XtremeCtrls;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Settings.XtremeUI;
using ObteTo.Gdm.UI.Properties.XtremeCtrls;
using ObteTo.Gdm.UI.Services.Ctls.Email;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.DataCharts;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.UI.Properties.Dialogs;
using ObteTo.Gdm.UI.Windows;
using ObteTo.Gdm.Transforms;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Windows.Extensions;
using ActiproSoftware.Text;
using ActiproSoftware.Shared.UI.Docking;
using ModelOperations = ObteTo.Gdm.Controls.ModelOperations;
using Ixbetia;
using Ixbetia.Windows.Presentation;
using Ixbetia.Property;
using Ixbetia.Forms;
using CommandBar = ObteTo.Gdm.Settings.WinUI.CommandBar;
using CommandBars = ObteTo.Gdm.Settings.WinUI.CommandBars;
using CommandBarPopup = ObteTo.Gdm.Settings.WinUI.CommandBarPopup;
using CommandBarButton = ObteTo.Gdm.Settings.WinUI.CommandBarButton;
using PageMargins = ObteTo.Gdm.Settings.WinUI.PageMargins;
using ObteTo.Gdm.Scripting.Services.Ctls.Python;
using ObteTo.Gdm.Security.API;
using odp = ObteTo.Gdm.API.ODataProvider;
#endregion

namespace ObteTo.Gdm.Ide
{
    #region IFileCtlExt
    /// <summary>
    /// Implemented by windows that show a file tab, giving callers access to that tab's persisted
    /// description.
    /// </summary>
    internal interface IFileCtlExt
    {
        FileTabInfo TabInfo { get; }
    }
    #endregion

}

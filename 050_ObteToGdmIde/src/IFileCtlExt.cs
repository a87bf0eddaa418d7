/*
 * Declares a one-member contract that lets IDE code read a file tab's FileTabInfo without knowing
 * the concrete form type. Only a getter is exposed, so the tab info cannot be replaced through it.
 */
#region Using Directives

using System.Windows.Forms;
using ObteTo.Gdm.Extensibility;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using ObteTo.Gdm.WebSockets;
using XtremeCommandBars;
using XtremeDockingPane;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Transforms;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Windows.Extensions;
using ActiproSoftware.Text;
using ActiproSoftware.Shared.UI.Docking;
using Ixbetia;
#endregion

namespace ObteTo.Gdm.Ide
{
    #region IFileCtlExt
    internal interface IFileCtlExt
    {
        FileTabInfo TabInfo { get; }
    }
    #endregion

}

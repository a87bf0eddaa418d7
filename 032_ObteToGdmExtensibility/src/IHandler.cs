/*
 * Combines IDE access, dialogs, menus, panes, task panel and folder events, thread marshaling
 * through ISynchronizeInvoke, and disposal, plus its own initialization.
 */
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
    [System.CLSCompliant(false)]
    public interface IHandler : ICom, IApp, IMenus, IPanes, ITaskPanel, IFolders, ISynchronizeInvoke, IDisposable // base interface
    {
        bool Initialized { get; }

        void Initialize(IdeCom ideCom, IdeApp ideApp);
        void Uninitialize();

        // -----------------------------------------------------
        // general event
        //
        event EventHandler IdePoliciesChanged;
    }
}

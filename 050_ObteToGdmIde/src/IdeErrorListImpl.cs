/*
 * Runs the error list pane. It delegates pane state and visibility to the shared pane manager and
 * sends double-clicked entries to the MDI form they belong to. The pane is shown automatically the
 * first time the list holds entries, and the status-bar icon is updated on every change.
 * `Initialize` applies the theme and turns on every message category.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using System;
using System.Windows.Forms;
using static ObteTo.Gdm.Core.Information;

namespace ObteTo.Gdm.Ide
{
    internal class IdeErrorListImpl : IdeErrorList
    {
        public override bool Closed
        {
            get
            {
                return MyApp.IdeCom.Panes.IsPaneClosed(836);
            }
        }
        public override bool Hidden
        {
            get
            {
                return MyApp.IdeCom.Panes.IsPaneHidden(836);
            }
        }
        public override bool Shown
        {
            get
            {
                return MyApp.IdeCom.Panes.IsPaneShown(836);
            }
        }

        public override void Close()
        {
            MyApp.IdeCom.Panes.ClosePane(CmdIds.ErrorList);
        }
        public override void Hide()
        {
            MyApp.IdeCom.Panes.HidePane(836);
        }
        public override void Show()
        {
            MyApp.IdeCom.Panes.ShowPane(CmdIds.ErrorList);
        }

        private void IdeErrorListImpl_OnItemDoubleClick(object sender, ErrorListEventArgs e)
        {
            // Only numeric keys can name a form, so items with other keys are ignored.
            if (!IsNumeric(e.Key))
            {
                return;
            }

            // The integer key is treated as a window handle for looking up an MDI child. If no
            // form matches, or it is not an `IdeForm`, the double-click does nothing.
            Form form = MyApp.IdeWindows.FindMdiChild(new IntPtr(CoreGlobals.ParseInteger(e.Key)));
            if (!(form is IdeForm))
            {
                return;
            }

            // The form is activated only when it is not already the active tab. It then gets the
            // original event args inside an `ErrorListDoubleClick` message.
            if (!(form as IdeForm).IsActiveTab())
            {
                form.Activate();
            }

            ((IMsgProcessor)form).ProcessMessage(form, new IdeMsgEventArgs(IdeMsg.ErrorListDoubleClick, e));
        }

        /// <summary>
        /// Stays true until the list first gets an entry, and is never set back afterwards.
        /// </summary>
        private bool _FirstErr = true;

        private void IdeErrorListImpl_OnListChanged(object sender, EventArgs e)
        {
            // The pane opens itself only on the first change to a non-empty list. Later changes
            // don't reopen it, even if the user has closed it since.
            if (_FirstErr && Count > 0)
            {
                _FirstErr = false;
                Show();
                MyApp.IdeCom.Panes.ShowErrorListPane();
            }

            // Picks one of two icon indexes for the status pane, depending on whether the list has
            // any entries.
            MyApp.IdeCom.Menus.ErrorListStatusPane.IconIndex = Count > 0 ? 836 : 1521;
        }

        public void Initialize()
        {
            Logger.Add("Initializing Error List...");
            ObteTo.Gdm.Settings.SettingsManager.ApplyTheme(ErrorList);
            ErrorList.ShowErrors = true;
            ErrorList.ShowWarnings = true;
            ErrorList.ShowMessages = true;
            ErrorList.ShowLogs = true;
        }
        public void Uninitialize()
        {
            Logger.Add("Uninitializing Error List...");
            base.Uninitialize();
        }

        public IdeErrorListImpl(ErrorListView errorList) : base(errorList)
        {
            OnItemDoubleClick += new ErrorListEventHandler(IdeErrorListImpl_OnItemDoubleClick);
            OnListChanged += new EventHandler(IdeErrorListImpl_OnListChanged);
        }

    }
}

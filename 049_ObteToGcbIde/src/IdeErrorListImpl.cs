/*
 * Manages the error list pane, id 836. It shows the pane the first time entries appear, keeps the
 * status bar icon in step with the entry count, and sends a double-clicked entry to the MDI child
 * window that owns it.
 */
using System;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gcb.Ide;

internal class IdeErrorListImpl : IdeErrorList
{
	private bool _FirstErr = true;

	public override bool Closed => MyApp.IdeCom.Panes.IsPaneClosed(836);
        public override bool Hidden => MyApp.IdeCom.Panes.IsPaneHidden(836);
        public override bool Shown => MyApp.IdeCom.Panes.IsPaneShown(836);
        public override void Close() => MyApp.IdeCom.Panes.ClosePane(836);
        public override void Hide() => MyApp.IdeCom.Panes.HidePane(836);
        public override void Show() => MyApp.IdeCom.Panes.ShowPane(836);

		private void IdeErrorListImpl_OnItemDoubleClick(object sender, ErrorListEventArgs e)
		{
			// Keys are expected to hold a window handle as a number; non-numeric keys, and handles
			// that find no IdeForm, are ignored.
			if (!Information.IsNumeric(e.Key)) return;

			var form = MyApp.IdeWindows.FindMdiChild(new IntPtr(CoreGlobals.ParseInteger(e.Key)));
			if (!(form is IdeForm)) return;

			// The form is activated only when it is not already the active tab, then it receives
			// the double click as an ErrorListDoubleClick message.
			if (!((IdeForm)form).IsActiveTab()) {
				form.Activate();
			}
			((IMsgProcessor)form).ProcessMessage(form, new IdeMsgEventArgs(IdeMsg.ErrorListDoubleClick, e));
		}

		private void IdeErrorListImpl_OnListChanged(object sender,EventArgs e)
		{
			// _FirstErr starts true and is cleared here, so the pane opens by itself only once, on
			// the first change that leaves Count above zero.
			if (_FirstErr && (Count > 0))
			{
				_FirstErr = false;
				Show();
			}
			
			// The icon index is 836 while the list holds entries and 1521 once it is empty.
			MyApp.IdeCom.Menus.ErrorListStatusPane.IconIndex = (Count > 0) ? 836 : 1521;
		}

		public void Initialize()
		{
			Logger.Add("Initializing Error List...");
			SettingsManager.ApplyTheme(ErrorList);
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
			OnItemDoubleClick += IdeErrorListImpl_OnItemDoubleClick;
			OnListChanged += IdeErrorListImpl_OnListChanged;
		}
	}

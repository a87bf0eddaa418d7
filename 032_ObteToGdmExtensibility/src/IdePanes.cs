/*
 * Wraps one docking-pane control for the host and re-raises its events to subscribers. The
 * constructor binds the control once through Initialize, which subscribes three handlers;
 * Uninitialize detaches them and drops the reference. Pane operations by id go straight to the
 * control. A missing pane counts as neither shown, closed nor hidden. The stock pane properties
 * are set by derived or same-assembly code and only read here. For action and popup-menu events,
 * the subscriber's Cancel or Handled value is copied back to the control's event once the handlers
 * return.
 */
using System;
using XtremeDockingPane;
using AxXtremeDockingPane;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Base for the host docking panes: it wraps one AxDockingPane, keeps the stock panes the host
    /// creates, and relays the control's attach, action and popup-menu events to subscribers.
    /// </summary>
    [CLSCompliant(false)]
    public abstract class IdePanes : IPanes
    {
        /// <summary>
        /// Null until Initialize binds a control, and null again after Uninitialize. The pane
        /// methods below use it without a check, so they need a bound control.
        /// </summary>
        private AxDockingPane _DockingPane;

        public event IdePaneEventHandler IdePanePopupMenu;
        public event IdePaneActionEventHandler IdePaneAction;
        public event IdePaneEventHandler IdePaneAttach;

        /// <summary>
        /// A null argument leaves the object unbound, and a derived class may call Initialize
        /// later, since the guard only refuses when a control is already bound.
        /// </summary>
        protected IdePanes(AxDockingPane dockingPane) { Initialize(dockingPane); }

        protected internal AxDockingPane DockingPane { get { return _DockingPane; } }

        public Pane FoldersPane { get; protected internal set; }
        public Pane TaskPane { get; protected internal set; }
        public Pane ErrorListPane { get; protected internal set; }
        public Pane CalendarsPane { get; protected internal set; }
        public Pane DocViewPane { get; protected internal set; }
        public Pane QuickFindPane { get; protected internal set; }

        /// <summary>
        /// False when the task pane was never created, the same as when it is closed.
        /// </summary>
        public bool IsTaskPaneShown { get { return TaskPane != null && !TaskPane.Closed; } }
        public bool IsDocViewPaneShown { get { return DocViewPane != null && !DocViewPane.Closed; } }
        /// <summary>
        /// With no document pane, both this and IsDocViewPaneShown are false, so the two are not
        /// opposites.
        /// </summary>
        public bool IsDocViewPaneClosed { get { return DocViewPane != null && DocViewPane.Closed; } }

        /// <summary>
        /// Ignores a null control and refuses to rebind once one is attached, so the events are
        /// wired at most once.
        /// </summary>
        protected void Initialize(AxDockingPane dockingPane)
        {
            if (dockingPane == null || _DockingPane != null) { return; }

            _DockingPane = dockingPane;
            _DockingPane.AttachPaneEvent += DockingPane_AttachPane;
            _DockingPane.Action += DockingPane_Action;
            _DockingPane.PanePopupMenu += DockingPane_PanePopupMenu;
        }

        /// <summary>
        /// After this the object is unbound, so Initialize may bind the same or another control
        /// again.
        /// </summary>
        protected void Uninitialize()
        {
            if (_DockingPane == null) { return; }

            _DockingPane.AttachPaneEvent -= DockingPane_AttachPane;
            _DockingPane.Action -= DockingPane_Action;
            _DockingPane.PanePopupMenu -= DockingPane_PanePopupMenu;
            _DockingPane = null;
        }

        public Pane CreatePane(int id, int cx, int cy, DockingDirection direction)
        {
            return _DockingPane.CreatePane(id, cx, cy, direction);
        }

        /// <summary>
        /// An id with no pane is ignored rather than passed to DestroyPane.
        /// </summary>
        public void RemovePane(int id)
        {
            var pane = _DockingPane.FindPane(id);
            if (pane != null) { _DockingPane.DestroyPane(pane); }
        }

        public void RedrawPanes() { _DockingPane.RedrawPanes(); }

        /// <summary>
        /// For an unknown id all three tests return false. A pane that is hidden but not closed
        /// counts as shown here.
        /// </summary>
        public bool IsPaneShown(int id) { var pane = _DockingPane.FindPane(id); return pane != null && !pane.Closed; }
        public bool IsPaneClosed(int id) { var pane = _DockingPane.FindPane(id); return pane != null && pane.Closed; }
        public bool IsPaneHidden(int id) { var pane = _DockingPane.FindPane(id); return pane != null && pane.Hidden; }

        public void ShowPane(int id) { _DockingPane.ShowPane(id); }
        /// <summary>
        /// Close and Hide do nothing for an unknown id, while ShowPane passes the id straight to
        /// the control.
        /// </summary>
        public void ClosePane(int id) { _DockingPane.FindPane(id)?.Close(); }
        public void HidePane(int id) { _DockingPane.FindPane(id)?.Hide(); }

        /// <summary>
        /// Closes a shown pane, shows a closed one.
        /// </summary>
        public void TogglePane(int id)
        {
            // An unknown id is not shown, so it goes to ShowPane. A hidden but not closed pane
            // counts as shown, so it gets closed.
            if (IsPaneShown(id)) { ClosePane(id); } else { ShowPane(id); }
        }

        public void ShowErrorListPane()
        {
            // Does nothing until the error list pane has been set.
            if (ErrorListPane != null) { _DockingPane.ShowPane(ErrorListPane.Id); }
        }

        private void DockingPane_AttachPane(object sender, _DDockingPaneEvents_AttachPaneEvent e)
        {
            IdePaneAttach?.Invoke(this, new IdePaneEventArgs(e.item));
        }

        private void DockingPane_Action(object sender, _DDockingPaneEvents_ActionEvent e)
        {
            // Handlers run synchronously inside Invoke, so by the next line every subscriber has
            // had its chance to set Cancel. With no subscriber, the value written back is whatever
            // the new args start with.
            var args = new IdePaneActionEventArgs(e.action, e.pane, e.container);
            IdePaneAction?.Invoke(this, args);
            e.cancel = args.Cancel;
        }

        private void DockingPane_PanePopupMenu(object sender, _DDockingPaneEvents_PanePopupMenuEvent e)
        {
            var args = new IdePaneEventArgs(e.pane);
            IdePanePopupMenu?.Invoke(this, args);
            // Written back after the handlers so the control knows whether the popup menu was
            // dealt with.
            e.handled = args.Handled;
        }
    }

    /// <summary>
    /// Pane attach and popup-menu events: the pane concerned.
    /// </summary>
    [CLSCompliant(false)]
    public class IdePaneEventArgs : Core.HandleableEventArgs
    {
        public Pane Pane { get; }

        public IdePaneEventArgs(Pane pane) { Pane = pane; }
    }

    /// <summary>
    /// Pane action event: the action, the pane and its container; Cancel stops the action.
    /// </summary>
    [CLSCompliant(false)]
    public class IdePaneActionEventArgs : Core.HandleableEventArgs
    {
        public DockingPaneAction Action { get; }
        public Pane Pane { get; }
        public PaneContainer Container { get; }

        public IdePaneActionEventArgs(DockingPaneAction action, Pane pane, PaneContainer container)
        {
            Action = action;
            Pane = pane;
            Container = container;
        }
    }
}

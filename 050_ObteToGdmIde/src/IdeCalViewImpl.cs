/*
 * Presents the calendar form as the IDE calendar view. It maps the closed, hidden and shown state
 * and the close, hide and show actions to docking pane 1405 through the IDE pane manager.
 */
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;

// ReSharper disable All

namespace ObteTo.Gdm.Ide
{
    internal class IdeCalViewImpl : IdeCalView
    {
        private const int CalendarPaneID = 1405;

        private readonly frmCalendarView _CalendarView;

        /// <summary>
        /// The base receives the form's inner calendar control, while this class keeps the form
        /// itself for ShowCalendar.
        /// </summary>
        public IdeCalViewImpl(frmCalendarView calendarView) : base(calendarView.CalendarView1)
        {
            _CalendarView = calendarView;
        }

        public override void ShowCalendar(object context)
        {
            // show dock if needed
            if (MyApp.IdeCom.Panes.IsPaneHidden(CalendarPaneID) || MyApp.IdeCom.Panes.IsPaneClosed(CalendarPaneID))
                MyApp.IdeCom.Panes.ShowPane(CalendarPaneID);

            _CalendarView.ShowCalendar(context);
        }

        #region " Overrides "

        public override bool Closed
        {
            get { return MyApp.IdeCom.Panes.IsPaneClosed(CalendarPaneID); }
        }

        public override bool Hidden
        {
            get { return MyApp.IdeCom.Panes.IsPaneHidden(CalendarPaneID); }
        }

        public override bool Shown
        {
            get { return MyApp.IdeCom.Panes.IsPaneShown(CalendarPaneID); }
        }

        public override void Close()
        {
            MyApp.IdeCom.Panes.ClosePane(CalendarPaneID);
        }

        public override void Hide()
        {
            MyApp.IdeCom.Panes.HidePane(CalendarPaneID);
        }

        public override void Show()
        {
            MyApp.IdeCom.Panes.ShowPane(CalendarPaneID);
        }

        #endregion
    }
}

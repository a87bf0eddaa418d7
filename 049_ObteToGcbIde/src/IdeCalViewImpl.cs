/*
 * Drives the calendar pane, pane id 1405, through the IDE pane manager and forwards calendar
 * requests to the wrapped calendar form.
 */
using System.Windows.Forms;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gcb.Ide;

internal class IdeCalViewImpl : IdeCalView
{
	private readonly frmCalendarView _CalendarView;

	public override void ShowCalendar(object context)
	{
		// A hidden or closed pane is shown first, so the pane is visible before the context is
		// passed on.
		if (MyApp.IdeCom.Panes.IsPaneHidden(1405) || MyApp.IdeCom.Panes.IsPaneClosed(1405))
		{
			MyApp.IdeCom.Panes.ShowPane(1405);
		}

		_CalendarView.ShowCalendar(context);
	}

	public override bool Closed
	{
		get
		{
			return MyApp.IdeCom.Panes.IsPaneClosed(1405);
		}
	}

	public override bool Hidden
	{
		get
		{
			return MyApp.IdeCom.Panes.IsPaneHidden(1405);
		}
	}

	public override bool Shown
	{
		get
		{
			return MyApp.IdeCom.Panes.IsPaneShown(1405);
		}
	}

	public override void Close()
	{
		MyApp.IdeCom.Panes.ClosePane(1405);
	}

	public override void Hide()
	{
		MyApp.IdeCom.Panes.HidePane(1405);
	}

	public override void Show()
	{
		MyApp.IdeCom.Panes.ShowPane(1405);
	}

	/// <summary>
	/// The base receives the form's inner calendar control, while the form itself is kept for
	/// ShowCalendar.
	/// </summary>
	public IdeCalViewImpl(frmCalendarView calendarView) : base(calendarView.CalendarView1)
	{
		_CalendarView = calendarView;
	}
}

/*
 * Lists the scheduled tasks whose names start with a fixed prefix in a report grid. The user can
 * create, edit, enable or disable, run, stop and delete them from a ribbon or toolbar, a
 * right-click popup and keyboard shortcuts. Load builds the commands, columns and popup, and Shown
 * then calls LoadTaskList, which fills the grid from a fresh Tasks collection and starts a
 * one-second refresh timer. Each record's Tag holds its Task, and UpdateRecord writes a task's
 * fields into its row. _Idle is cleared while a command or refresh runs, so timer ticks and
 * command-state updates skip that period.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using AxXtremeCommandBars;
using AxXtremeReportControl;
using XtremeCommandBars;
using XtremeReportControl;

using Ixbetia.WinAGL;

using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

using static XtremeCommandBars.XTPControlType;
using static XtremeCommandBars.XTPBarPosition;
using static XtremeReportControl.XTPReportCustomDraw;
using static XtremeReportControl.XTPReportHitTestInfoCode;

using static ObteTo.Gdm.Resources.ResourceManager;
using static ObteTo.Gdm.Resources.GlobalResources;

using static Ixbetia.WinACL.TaskDialogButton;
using static Ixbetia.WinACL.TaskDialogIcon;
using static Ixbetia.WinAGL.TaskStatus;
using static Ixbetia.WinAGL.TaskFlags;

using TaskDialog = Ixbetia.WinACL.TaskDialog;

#endregion

namespace ObteTo.Gdm.Dialogs;

partial class frmTaskList : Form
{
    /// <summary>
    /// Only tasks whose names begin with this prefix (case-insensitive) are listed, and the prefix
    /// is cut off before a name is shown or put into a message.
    /// </summary>
    const string ReservedTaskPrefix = "GDM6H38D0_";

    /// <summary>
    /// Command IDs shared by the registered actions, ribbon or toolbar buttons, popup entries and
    /// shortcuts; Execute and UpdateEvent switch on them.
    /// </summary>
    const int cmTaskNew         = 651;
    const int cmTaskEdit        = 756;
    const int cmTaskDelete      = 759;
    const int cmTaskSettings    = 904;
    const int cmTaskRefresh     = 804;
    const int cmTaskRun         = 1512;
    const int cmTaskStop        = 1501;
    const int cmReportFilterExp = 961;
    const int cmTabHome         = 309;
    const int cmReportResults   = 313;

    /// <summary>
    /// Notification codes that ControlNotify accepts from the filter edit box; any other code is
    /// ignored.
    /// </summary>
    const int ncEditChanged      = 768;
    const int ncBuddyButtonClick = 4106;

    const int icTask          = 925;
    const int icIconColumn    = 1700;
    const int icChecked       = 1702;
    const int icNotChecked    = 1703;
    const int ciConsoleFilter = 1780;
    const int ciClearFilter   = 1782;

    /// <summary>
    /// Column item indexes: Load creates the columns with these indexes and UpdateRecord writes
    /// each record's cells by the same numbers, so both must stay in step.
    /// </summary>
    const int iaIcon        = 0;
    const int iaItem        = 1;
    const int iaTask        = 2;
    const int iaProgram     = 3;
    const int iaSchedule    = 4;
    const int iaStatus      = 5;
    const int iaNextRunTime = 6;
    const int iaLastRunTime = 7;
    const int iaExitCode    = 8;

    /// <summary>
    /// Resource string IDs passed to LoadResString for the confirmation and error messages.
    /// </summary>
    const int qsDeleteTask           = 324;
    const int qsDeleteTasks          = 325;
    const int emTaskIsRunning        = 326;
    const int emCannotEnumerateTasks = 327;
    const int emCannotDeleteTask     = 328;

    readonly CommonDialogs    _MngRef;
    /// <summary>
    /// Set to null when enumeration fails, which leaves the New command disabled in UpdateEvent.
    /// </summary>
    Tasks                     _Tasks;
    /// <summary>
    /// False while a command, toggle or refresh is running; the timer tick and UpdateEvent return
    /// at once when it is false.
    /// </summary>
    bool                      _Idle;
    /// <summary>
    /// Shortcut popup that is emptied and refilled on each right click in the report area.
    /// </summary>
    CommandBar                _CmdPopup;
    CommandBarEdit            _CmdFilterExp;
    /// <summary>
    /// Null whenever no refresh timer is running; LoadTaskList creates it and CancelRefreshTimer
    /// disposes it.
    /// </summary>
    Timer                     RefreshTmr = null;

    #region Private Methods
    /// <summary>
    /// A null task opens frmTask to create one; only in that case is a row added here, while
    /// callers that edit an existing task refresh its row themselves.
    /// </summary>
    void ShowTask(Task task)
    {
        WaitCursor.Show();
        using var frmTask = new frmTask(_MngRef, _Tasks, task);
        frmTask.ShowDialog(this);
        // Returns for edits, for a cancelled dialog, and when the dialog produced no task.
        if ((task != null) || (frmTask.DialogResult != DialogResult.OK) || (frmTask.SelTask == null)) return;
        var rc = UpdateRecord(frmTask.SelTask, null);
        if (rc == null) return;
        // The row is looked up from the record, since sorting and filtering reorder the rows.
        var row = Rpt1.Rows.FindRow(rc);
        if (row == null) return;
        Rpt1.FocusedRow = row;
        // The new row replaces any earlier selection, so it is the only selected row.
        Rpt1.SelectedRows.DeleteAll();
        Rpt1.SelectedRows.Add(Rpt1.FocusedRow);
        SetHdrChkState();
    }
    /// <summary>
    /// Works on the first selected row; UpdateEvent enables this command only when exactly one row
    /// is selected.
    /// </summary>
    void EditSettings()
    {
        var rc = Rpt1.SelectedRows[0].Record;
        var tsk = (Task)rc.Tag;
        // Strings.Mid is 1-based, so the start of prefix length plus one skips the whole prefix:
        // with the 10-character prefix, a name of prefix plus "Backup" yields Mid(name, 11) =
        // "Backup".
        tsk.ShowSettings(Strings.Mid(tsk.Name, Strings.Len(ReservedTaskPrefix) + 1), TaskPages.CmdLine);
        // Settings are saved before the row is refreshed, so the row shows the stored values.
        tsk.Save();
        UpdateRecord(tsk, rc);
    }
    void EditTask()
    {
        var rc = Rpt1.SelectedRows[0].Record;
        var tsk = (Task)rc.Tag;
        ShowTask(tsk);
        // ShowTask returns early for an existing task, so this call is what refreshes the edited
        // row.
        UpdateRecord(tsk, rc);
    }
    /// <summary>
    /// Run and Stop act on the first selected row; UpdateEvent enables each only for a single
    /// selection whose status fits (not running for Run, running for Stop).
    /// </summary>
    void RunTask() => ((Task)Rpt1.SelectedRows[0].Record.Tag).Run();
    void StopTask() => ((Task)Rpt1.SelectedRows[0].Record.Tag).Terminate();
    /// <summary>
    /// A single selection gets a confirmation naming the task, and a multiple selection gets one
    /// naming the count. Running tasks are never removed.
    /// </summary>
    void DeleteTask()
    {
        var changed = false;

        _Idle = false;
        if (Rpt1.SelectedRows.Count == 1)
        {
            var tsk = (Task)Rpt1.SelectedRows[0].Record.Tag;

            if (TaskDialog.Show(ResModule.LoadResString(qsDeleteTask, Strings.Mid(tsk.Name, Strings.Len(ReservedTaskPrefix) + 1)), Question, YesNo) == Yes)
            {
                if (tsk.Status == TS_RUNNING)
                    TaskDialog.Show(ResModule.LoadResString(emTaskIsRunning, Strings.Mid(tsk.Name, Strings.Len(ReservedTaskPrefix) + 1)), Warning, Ok);
                else
                {
                    try
                    {
                        // The task is removed from the scheduler first; its row goes only if that
                        // call did not throw.
                        _Tasks.Remove(tsk.Name);
                        Rpt1.RemoveRowEx(Rpt1.SelectedRows[0]);
                        changed = true;
                    }
                    catch (Exception exc)
                    { TaskDialog.Show("Scheduled Tasks", ResModule.LoadResString(emCannotDeleteTask, tsk.Name), exc, Error, Ok); }
                }
            }
        }
        else
        {
            if (TaskDialog.Show(ResModule.LoadResString(qsDeleteTasks, Rpt1.SelectedRows.Count), Question, YesNo) == Yes)
            {
                // The selection is copied to an array before the loop, because rows are removed
                // while it runs.
                var sRows = Rpt1.GetSelRows().ToArray();
                foreach (var r in sRows)
                {
                    var tsk = (Task)r.Record.Tag;

                    if (tsk.Status == TS_RUNNING)
                    {
                        TaskDialog.Show(ResModule.LoadResString(emTaskIsRunning, Strings.Mid(tsk.Name, Strings.Len(ReservedTaskPrefix) + 1)), Warning, Ok);
                        // The loop stops at the first running task, but tasks deleted before it
                        // stay deleted.
                        break;
                    }
                    else
                    {
                        try
                        {
                            _Tasks.Remove(tsk.Name);
                            Rpt1.RemoveRowEx(r);
                            changed = true;
                        }
                        catch (Exception exc)
                        {
                            TaskDialog.Show("Scheduled Tasks", ResModule.LoadResString(emCannotDeleteTask, tsk.Name), exc, Error, Ok);
                            break;
                        }
                    }
                }
            }
        }

        // The grid is repopulated and the header checkbox recomputed only if at least one task was
        // removed.
        if (changed) { Rpt1.Populate(); SetHdrChkState(); }
        _Idle = true;
    }

    void CmdBar1_Execute(object sender, _DCommandBarsEvents_ExecuteEvent e)
    {
        _Idle = false;
        switch (e.control.Id)
        {
            case cmTaskNew:
                ShowTask(null);
                break;
            case cmTaskEdit:
                EditTask();
                break;
            case cmTaskSettings:
                EditSettings();
                break;
            case cmTaskDelete:
                DeleteTask();
                break;
            case cmTaskRun:
                RunTask();
                break;
            case cmTaskStop:
                StopTask();
                break;
            case cmTaskRefresh:
                // The timer is cancelled first because LoadTaskList starts a new one.
                CancelRefreshTimer();
                LoadTaskList();
                break;
        }
        _Idle = true;
    }

    void Rpt1_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e) => Rpt1.SelectRow(e.GetKeyData());

    /// <summary>
    /// Group rows carry no task in their record Tag, so double-clicking one does nothing.
    /// </summary>
    void Rpt1_RowDblClick(object sender, _DReportControlEvents_RowDblClickEvent e)
    {
        if (e.IsGroupRow()) return;
        _Idle = false;
        EditTask();
        _Idle = true;
    }

    /// <summary>
    /// A click in the Enabled column toggles that row's task. A click on the Enabled header (no
    /// row) passes null, which toggles every task; nothing happens while the grid has no records.
    /// </summary>
    void Rpt1_MouseDownEvent(object sender, _DReportControlEvents_MouseDownEvent e)
    {
        var hti = Rpt1.HitTest(e.x, e.y);
        if ((hti.GetLocation() == xtpHitTestReportArea) || (hti.GetLocation() == xtpHitTestHeader))
        {
            if ((Rpt1.Records.Count > 0) && (hti.Column != null) && (hti.Column.ItemIndex == iaItem) && ((hti.Row != null) || (hti.GetLocation() == xtpHitTestHeader))) SetChkState(hti.Row);
        }
    }

    /// <summary>
    /// On a right click in the report area, a click on empty space clears the selection first, so
    /// Edit, Settings and Delete show disabled and only New is usable.
    /// </summary>
    void Rpt1_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
    {
        if (e.GetMouseButtons() != MouseButtons.Right) return;

        var hti = Rpt1.HitTest(e.x, e.y);
        if (hti.GetLocation() == xtpHitTestReportArea)
        {
            if (hti.Row == null) Rpt1.SelectedRows.DeleteAll();

            _Idle = false;
            _CmdPopup.Clear();
            _ = _CmdPopup.AddEx(xtpControlButton, cmTaskNew);
            _CmdPopup.AddEx(xtpControlButton, cmTaskEdit, CommandBarControlOption.BeginGroup).Enabled = Rpt1.SelectedRows.Count == 1;
            _CmdPopup.AddEx(xtpControlButton, cmTaskSettings).Enabled = Rpt1.SelectedRows.Count == 1;
            _CmdPopup.AddEx(xtpControlButton, cmTaskDelete, CommandBarControlOption.BeginGroup).Enabled = Rpt1.SelectedRows.Count > 0;
            // The popup is cleared again after it closes, so it holds no controls between right
            // clicks.
            _CmdPopup.ShowPopup(Type.Missing, Type.Missing, Type.Missing);
            _CmdPopup.Clear();
            _Idle = true;
            return;
        }

        // A right click on the header opens the column chooser instead of the popup.
        if (hti.GetLocation() == xtpHitTestHeader) _MngRef.ShowSelectColumns(Rpt1);
    }

    void Rpt1_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
    {
        // Space toggles the enabled state of the focused row's task, just as clicking its checkbox
        // does.
        if ((Rpt1.FocusedRow != null) && (e.GetKeyCode() == Keys.Space)) SetChkState(Rpt1.FocusedRow);
        // The key event is handed to SimulateMenuEvent along with the right-click handler above.
        Rpt1.SimulateMenuEvent(e, Rpt1_MouseUpEvent);
    }

    /// <summary>
    /// Called for each cell because Load turned on item custom drawing with SetCustomDraw.
    /// </summary>
    void Rpt1_DrawItem(object sender, _DReportControlEvents_DrawItemEvent e) => Rpt1.HighlightFilter(e);

    void CmdBar1_UpdateEvent(object sender, _DCommandBarsEvents_UpdateEvent e)
    {
        // While a command or refresh is running, the enabled states are left as they were.
        if (!_Idle) return;

        switch (e.control.Id)
        {
            case cmTaskNew:
                e.control.Enabled = _Tasks != null;
                break;
            case cmTaskEdit:
            case cmTaskSettings:
                e.control.Enabled = Rpt1.SelectedRows.Count == 1;
                break;
            case cmTaskDelete:
                e.control.Enabled = Rpt1.SelectedRows.Count > 0;
                break;
            case cmTaskRun:
                e.control.Enabled = (Rpt1.SelectedRows.Count == 1) && (((Task)Rpt1.SelectedRows[0].Record.Tag).Status != TS_RUNNING);
                break;
            case cmTaskStop:
                e.control.Enabled = (Rpt1.SelectedRows.Count == 1) && (((Task)Rpt1.SelectedRows[0].Record.Tag).Status == TS_RUNNING);
                break;
        }
    }

    void CmdBar1_ControlNotify(object sender, _DCommandBarsEvents_ControlNotifyEvent e)
    {
        if (e.control.Id != cmReportFilterExp) return;

        // The clear button empties the text and falls through so the empty filter is applied; any
        // code other than an edit change returns.
        if (e.code == ncBuddyButtonClick)
        {
            _CmdFilterExp.Text = string.Empty;
            _CmdFilterExp.BuddyButtonId = 0;
        }
        else if (e.code != ncEditChanged)
            return;

        // The clear button is shown only while the filter has text. Setting FilterText alone does
        // not refilter, so Populate follows.
        _CmdFilterExp.BuddyButtonId = !string.IsNullOrEmpty(_CmdFilterExp.Text) ? ciClearFilter : 0;
        Rpt1.FilterText = _CmdFilterExp.Text;
        Rpt1.Populate();
    }

    /// <summary>
    /// A null row means the header was clicked: if the header icon is not the checked one, every
    /// task is enabled, otherwise every task is disabled. For example, with one task disabled the
    /// header shows unchecked, so all tasks become enabled and the header becomes checked.
    /// </summary>
    void SetChkState(ReportRow row)
    {
        _Idle = false;

        if (row == null)
        {
            var col = Rpt1.Columns.Find(iaItem);
            var enable = col.Icon != icChecked;
            col.Icon = enable ? icChecked : icNotChecked;

            foreach (ReportRecord rc in Rpt1.Records)
            {
                var tsk = (Task)rc.Tag;
                tsk.Flags = enable ? tsk.Flags & ~TF_DISABLED : tsk.Flags | TF_DISABLED;
                tsk.Save();
                // show is false so each record is not repainted one by one; one Populate follows
                // the loop.
                UpdateRecord(tsk, rc, false);
            }

            Rpt1.Populate();
        }
        else
        {
            var tsk = (Task)row.Record.Tag;

            if (tsk.Flags.HasFlag(TF_DISABLED))
                tsk.Flags &= ~TF_DISABLED;
            else
                tsk.Flags |= TF_DISABLED;

            tsk.Save();
            UpdateRecord(tsk, row.Record);
        }

        _Idle = true;
    }

    /// <summary>
    /// The header shows checked only when the grid has at least one record and none of their tasks
    /// has TF_DISABLED; an empty grid shows unchecked. Returns the state it set.
    /// </summary>
    bool SetHdrChkState()
    {
        var cb = true;

        if (Rpt1.Records.Count > 0)
        {
            if (Rpt1.Records.Cast<ReportRecord>().Select(rc => (Task)rc.Tag).Any(tsk => tsk.Flags.HasFlag(TF_DISABLED))) cb = false;
        }
        else
            cb = false;

        Rpt1.Columns.Find(iaItem).Icon = cb ? icChecked : icNotChecked;
        return cb;
    }

    /// <summary>
    /// Each tick reopens every listed task and rewrites its row. If the number of prefixed tasks in
    /// the scheduler differs from the row count, or anything throws, the whole list is reloaded
    /// instead.
    /// </summary>
    void RefreshTmr_Tick(object sender, EventArgs e)
    {
        if (!_Idle) return;

        _Idle = false;
        var reload = false;

        try
        {
            // GetTaskCount returns 0 when enumeration fails, so a failure forces a reload unless
            // the grid is also empty.
            if (Rpt1.Records.Count == GetTaskCount())
            {
                // With several rows selected, the selection is captured by record before the row
                // updates and then re-applied. The other branch leaves the selection untouched.
                if (Rpt1.SelectedRows.Count > 1)
                {
                    // Records, not rows, are kept, since refreshing cells can move rows when
                    // sorted, and rows are found again afterwards.
                    var selRows = new ArrayList(Rpt1.SelectedRows.Count);

                    foreach (ReportRecord rc in Rpt1.Records)
                    {
                        var row = Rpt1.Rows.FindRow(rc);
                        if ((row != null) && row.Selected) selRows.Add(rc);

                        var tsk = (Task)rc.Tag;
                        tsk.Reopen();
                        UpdateRecord(tsk, rc, false);
                    }

                    SetHdrChkState();

                    Rpt1.SelectedRows.DeleteAll();
                    foreach (ReportRecord selRc in selRows)
                    {
                        var selRow = Rpt1.Rows.FindRow(selRc);
                        if (selRow != null) Rpt1.SelectedRows.Add(selRow);
                    }
                }
                else
                {
                    foreach (ReportRecord rec in Rpt1.Records)
                    {
                        var tsk = (Task)rec.Tag;
                        tsk.Reopen();
                        UpdateRecord(tsk, rec, false);
                    }
                    SetHdrChkState();
                }
            }
            else
                reload = true;
        }
        catch
        { reload = true; }

        if (reload)
        {
            // The current timer is cancelled before LoadTaskList creates a new one.
            CancelRefreshTimer();
            LoadTaskList();
        }

        _Idle = true;
    }

    /// <summary>
    /// A null record appends a new empty record with one cell per column. With show false, nothing
    /// is repainted and the header is left alone, so batch callers can Populate once at the end.
    /// Returns the record, or null if any step throws.
    /// </summary>
    ReportRecord UpdateRecord(Task task, ReportRecord record, bool show = true)
    {
        try
        {
            var add = false;

            if (record == null)
            {
                record = Rpt1.Records.AddEmpty(Rpt1.Columns.Count);
                add = true;
            }

            record[iaIcon].Icon = icTask;
            record[iaItem].Icon = task.Flags.HasFlag(TF_DISABLED) ? icNotChecked : icChecked;
            record[iaTask].Value = Strings.Mid(task.Name, Strings.Len(ReservedTaskPrefix) + 1);
            record[iaProgram].Value = Strings.Trim(task.Program);
            // Shows a placeholder when the task has no triggers or its status is disabled, not
            // scheduled or not installed; otherwise only the first trigger's description is shown.
            if ((task.Triggers.Count == 0) || (task.Status == TS_DISABLED) || (task.Status == TS_NOTSCHEDULED) || (task.Status == TS_NOTINSTALLED))
                record[iaSchedule].Value = "<Task not scheduled>";
            else
                record[iaSchedule].Value = Strings.Trim(task.Triggers[0].Description);
            // The status enum's name is passed through AsBrokenWords for display.
            record[iaStatus].Value = task.Status.ToString().AsBrokenWords();
            // A time equal to default (never set) is shown as an empty cell.
            record[iaNextRunTime].Value = task.NextRunTime != default ? task.NextRunTime.ToString() : string.Empty;
            record[iaLastRunTime].Value = task.MostRecentTime != default ? task.MostRecentTime.ToString() : string.Empty;
            // The exit code is shown in uppercase hexadecimal: an exit code of 255 becomes "FF".
            record[iaExitCode].Value = Convert.ToString(task.ExitCode, 16).ToUpper();

            // The Task stored in Tag is what every command reads back from the selected rows.
            record.Tag = task;

            if (!show) return record;

            // A new record only appears after Populate, while an existing one can be refreshed in
            // place.
            if (add)
                Rpt1.Populate();
            else
                Rpt1.UpdateRecord(record);

            SetHdrChkState();

            return record;
        }
        catch
        { return null; }
    }

    /// <summary>
    /// Each load builds a new Tasks collection and clears the grid. It adds every prefixed task
    /// without repainting, then populates once and recomputes the header. The timer is started and
    /// _Idle set only when all of this succeeds.
    /// </summary>
    void LoadTaskList()
    {
        try
        {
            _Tasks = new Tasks();
            Rpt1.Records.DeleteAll();
            Rpt1.Populate();

            foreach (var task in _Tasks.Cast<Task>().Where(tsk => Strings.InStr(tsk.Name, ReservedTaskPrefix, true) == 1)) UpdateRecord(task, null, false);

            Rpt1.Populate();
            SetHdrChkState();

            RefreshTmr = new Timer { Interval = 1000, Enabled = true };
            RefreshTmr.Tick += RefreshTmr_Tick;
            _Idle = true;
        }
        catch (Exception exc)
        {
            // The scheduler's own exception is reported when it has one, since it says more than
            // the exception caught here.
            if ((_Tasks?.Scheduler != null) && (_Tasks.Scheduler.HasException))
                TaskDialog.Show("Scheduled Tasks", ResModule.LoadResString(emCannotEnumerateTasks), _Tasks.Scheduler.Exception, Error, Ok);
            else
                TaskDialog.Show("Scheduled Tasks", ResModule.LoadResString(emCannotEnumerateTasks), exc, Error, Ok);

            // With _Tasks null and no timer started, the grid stays empty and New stays disabled
            // until Refresh succeeds.
            _Tasks = null;
        }
    }

    /// <summary>
    /// Counts the scheduler's tasks with the same prefix rule LoadTaskList uses; returns 0 if
    /// enumeration throws.
    /// </summary>
    static int GetTaskCount()
    {
        try
        { return new Tasks().Cast<Task>().Count(tsk => Strings.InStr(tsk.Name, ReservedTaskPrefix, true) == 1); }
        catch
        { }
        return default;
    }

    /// <summary>
    /// Does nothing when no timer exists. Unhooking before Dispose means no further tick reaches
    /// this form.
    /// </summary>
    void CancelRefreshTimer()
    {
        if (RefreshTmr == null) return;
        RefreshTmr.Tick -= RefreshTmr_Tick;
        RefreshTmr.Dispose();
        RefreshTmr = null;
    }

    void frmTaskList_Shown(object sender, EventArgs e)
    {
        // Lets the form finish painting before the possibly slow task enumeration.
        System.Windows.Forms.Application.DoEvents();
        LoadTaskList();
    }

    /// <summary>
    /// Actions are registered before any button or popup entry is added, since controls are added
    /// only by command ID. The ribbon or the toolbar is chosen by GlobalSettings.RibbonUI, and both
    /// branches create _CmdFilterExp, which is configured after the branch.
    /// </summary>
    void frmTaskList_Load(object sender, EventArgs e)
    {
        SuspendLayout();

        Icon = LoadGlbResIcon(912);
        SettingsManager.RestoreState(this);
        SettingsManager.ApplyTheme(this);

        CmdBar1.Icons = MenuIcons;
        CmdBar1.EnableActions();

        _ = CmdBar1.AddAction(cmTaskNew, "New Task", string.Empty, ResModule.LoadResMenuString(cmTaskNew), true, false, true);
        _ = CmdBar1.AddAction(cmTaskEdit, "Edit Task", string.Empty, ResModule.LoadResMenuString("TaskList", cmTaskEdit), true, false, true);
        _ = CmdBar1.AddAction(cmTaskDelete, "Delete Task", string.Empty, ResModule.LoadResMenuString("TaskList", cmTaskDelete), true, false, true);
        _ = CmdBar1.AddAction(cmTaskSettings, "Task Settings", string.Empty, ResModule.LoadResMenuString("TaskList", cmTaskSettings), true, false, true);
        _ = CmdBar1.AddAction(cmTaskRun, "Run Task", string.Empty, ResModule.LoadResMenuString("TaskList", cmTaskRun), true, false, true);
        _ = CmdBar1.AddAction(cmTaskStop, "Stop Task", string.Empty, ResModule.LoadResMenuString("TaskList", cmTaskStop), true, false, true);
        _ = CmdBar1.AddAction(cmTaskRefresh, "Refresh", string.Empty, ResModule.LoadResMenuString("TaskList", cmTaskRefresh), true, false, true);

        if (GlobalSettings.RibbonUI)
        {
            var ribbonBar = CmdBar1.AddRibbonBar("Ribbon", RibbonBarOption.Default);
            SettingsManager.ApplyTheme(CmdBar1);
            var hTab = ribbonBar.AddTab(cmTabHome, "&Home", RibbonTabOption.None);

            var rbGroup = hTab.AddGroup("Tasks", cmTaskNew, RibbonGroupOption.CenterControls);
            _ = rbGroup.AddEx(xtpControlButton, cmTaskNew);
            _ = rbGroup.AddEx(xtpControlButton, cmTaskEdit, CommandBarControlOption.BeginGroup);
            _ = rbGroup.AddEx(xtpControlButton, cmTaskDelete);
            _ = rbGroup.AddEx(xtpControlButton, cmTaskSettings, CommandBarControlOption.BeginGroup);

            rbGroup = hTab.AddGroup("Execute", cmTaskRun, RibbonGroupOption.CenterControls);
            _ = rbGroup.AddEx(xtpControlButton, cmTaskRun);
            _ = rbGroup.AddEx(xtpControlButton, cmTaskStop);
            _ = rbGroup.AddEx(xtpControlButton, cmTaskRefresh, CommandBarControlOption.BeginGroup);

            rbGroup = hTab.AddGroup("Results", cmReportResults, RibbonGroupOption.ShowOptionButton);
            _CmdFilterExp = rbGroup.AddEx(xtpControlEdit, cmReportFilterExp, CommandBarControlOption.BeginGroup).AsType<CommandBarEdit>();
        }
        else
        {
            var CmdBar = CmdBar1.Add("Standard", CommandBarOption.Default);
            _ = CmdBar.AddEx(xtpControlButton, cmTaskNew, CommandBarControlOption.Icon | CommandBarControlOption.Caption);
            _ = CmdBar.AddEx(xtpControlButton, cmTaskEdit, CommandBarControlOption.BeginGroup);
            _ = CmdBar.AddEx(xtpControlButton, cmTaskDelete);
            _ = CmdBar.AddEx(xtpControlButton, cmTaskSettings, CommandBarControlOption.BeginGroup | CommandBarControlOption.Icon | CommandBarControlOption.Caption);
            _ = CmdBar.AddEx(xtpControlButton, cmTaskRun, CommandBarControlOption.BeginGroup | CommandBarControlOption.Icon | CommandBarControlOption.Caption);
            _ = CmdBar.AddEx(xtpControlButton, cmTaskStop);
            _ = CmdBar.AddEx(xtpControlButton, cmTaskRefresh, CommandBarControlOption.BeginGroup);
            _CmdFilterExp = CmdBar.AddEx(xtpControlEdit, cmReportFilterExp, CommandBarControlOption.BeginGroup | CommandBarControlOption.Caption).AsType<CommandBarEdit>();
        }

        CmdBar1.AddShortcut(Keys.Control, Keys.N, cmTaskNew);
        CmdBar1.AddShortcut(Keys.Control, Keys.Return, cmTaskEdit);
        CmdBar1.AddShortcut(Keys.Control, Keys.Delete, cmTaskDelete);
        CmdBar1.AddShortcut(Keys.Return, cmTaskSettings);
        CmdBar1.AddShortcut(Keys.F5, cmTaskRun);
        CmdBar1.AddShortcut(Keys.Control, Keys.End, cmTaskStop);

        _CmdFilterExp.EditIconId = ciConsoleFilter;
        _CmdFilterExp.EditHint = "Type expression to filter results";
        _CmdFilterExp.TooltipText = "Filter";
        _CmdFilterExp.Width = 250;

        CmdBar1.StatusBar.AddPane(0, StatusPaneOption.PopOut | StatusPaneOption.AutoFill);
        CmdBar1.StatusBar.AddPane(1, 120, StatusPaneOption.PopOut);
        CmdBar1.StatusBar.Visible = true;

        // The shortcut popup is created once here and filled on each right click.
        _CmdPopup = CmdBar1.Add("Shortcut", xtpBarPopup);

        Rpt1.Icons = ReportIcons;
        _ = Rpt1.Columns.Add(iaIcon, "Icon", icIconColumn, string.Empty, ReportColumnOption.ShowInChooser);
        _ = Rpt1.Columns.Add(iaItem, "Enabled", icNotChecked, string.Empty, ReportColumnOption.ShowInChooser | ReportColumnOption.Groupable);
        _ = Rpt1.Columns.Add(iaTask, "Name", 75, ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Dragable | ReportColumnOption.Movable | ReportColumnOption.ShowInChooser);
        var col = Rpt1.Columns.Add(iaProgram, "Program", 100, ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Removable | ReportColumnOption.Dragable | ReportColumnOption.Movable);
        // The Program column is created hidden; it is Removable, so it can be added back through
        // the column chooser.
        col.Visible = false;
        _ = Rpt1.Columns.Add(iaSchedule, "Schedule", 150, ReportColumnOption.Default);
        _ = Rpt1.Columns.Add(iaStatus, "Status", 50, ReportColumnOption.Default);
        _ = Rpt1.Columns.Add(iaNextRunTime, "Next Run Time", 90, ReportColumnOption.Default);
        _ = Rpt1.Columns.Add(iaLastRunTime, "Last Run Time", 90, ReportColumnOption.Default);
        _ = Rpt1.Columns.Add(iaExitCode, "Exit Code", 50, ReportColumnOption.AlignRight | ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.Removable | ReportColumnOption.Dragable | ReportColumnOption.Movable);

        Rpt1.SetCustomDraw(xtpCustomDrawItem);

        // The saved grid layout is restored only after all columns exist.
        SettingsManager.RestoreState(Rpt1);

        // This static event is unhooked in FormClosing so the closed form is no longer called.
        SettingsManager.OnChange += SettingsManager_OnChange;

        ResumeLayout();
    }

    void SettingsManager_OnChange(object sender, SettingEventArgs e)
    {
        SuspendLayout();
        switch (e.Key)
        {
            case "Settings.VisualThemes":
                SettingsManager.ApplyTheme(this);
                break;
        }
        ResumeLayout();
    }

    /// <summary>
    /// The form is hidden first and the timer stopped, so no refresh runs while the grid and form
    /// state are being saved.
    /// </summary>
    void frmTaskList_FormClosing(object sender, FormClosingEventArgs e)
    {
        Hide();
        CancelRefreshTimer();

        SettingsManager.OnChange -= SettingsManager_OnChange;

        SettingsManager.SaveState(Rpt1);
        SettingsManager.SaveState(this);
    }

    /// <summary>
    /// Gives focus back to the owner window once this form has closed.
    /// </summary>
    void frmTaskList_FormClosed(object sender, FormClosedEventArgs e) => Owner?.Activate();

    /// <summary>
    /// Sizes the report to the client rectangle that the command bars report, so it resizes with
    /// the form and bars.
    /// </summary>
    void CmdBar1_ResizeEvent(object sender, EventArgs e)
    {
        var rc = CmdBar1.GetClientRect();
        Rpt1.SetBounds(rc.Left, rc.Top, rc.Width - rc.Left, rc.Height - rc.Top);
    }
    #endregion

    /// <summary>
    /// The manager is kept for opening frmTask and for the column chooser.
    /// </summary>
    public frmTaskList(CommonDialogs manager)
    {
        InitializeComponent();

        _MngRef = manager;
    }
}

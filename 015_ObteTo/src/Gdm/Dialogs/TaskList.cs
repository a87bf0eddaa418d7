/*
 * Manages scheduled tasks whose names start with a fixed prefix. Static bulk methods walk every
 * scheduled task, keep the prefixed ones, and count, stop, enable, disable, delete, show or hide
 * them. Instance methods open one task by putting the prefix in front of a caller's name, then run
 * it, stop it or open a dialog for it. All bulk methods except the listing and the status query
 * first compare their key argument ordinally with a constant and return false without touching any
 * task when it differs. Bulk methods catch exceptions and report success as a bool, while
 * single-task methods throw ArgumentException when no task opens. Dialog methods store their
 * result on the CommonDialogs instance given at construction.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Represents the managed task list dialog.
    /// </summary>
    public class TaskList
    {
        // Object reference
        private readonly CommonDialogs _MngRef;

        // Task name prefix and access key for bulk task operations
        internal const string GDMTASK_PREFIX = "GDM6H38D0_";
        /// <summary>
        /// Compared with string.CompareOrdinal, so the match is exact and case-sensitive; a null
        /// key never compares equal, so the guarded methods return false for it.
        /// </summary>
        internal const string GDMTASKLIST_KEY = "03563627-6dcb-4fbe-90de-5860f2b05834";

        /// <summary>
        /// Returns an array of all the names of the managed tasks.
        /// </summary>
        public static string[] GetAllTaskNames()
        {
            // Declared before the try so the collection can still be disposed after the catch when
            // enumeration throws partway through.
            Ixbetia.WinAGL.Tasks winTasks = null;
            // Starts with room for 12 names and grows as needed; it is trimmed before conversion
            // so no spare slots are carried over.
            var nameList = new System.Collections.ArrayList(12);

            try
            {
                winTasks = new Ixbetia.WinAGL.Tasks();

                // A task is kept when InStr reports position 1, which is taken as its name
                // starting with the prefix; every bulk method here uses the same test.
                foreach (Ixbetia.WinAGL.Task gdmTask in from Ixbetia.WinAGL.Task tsk in winTasks
                                                          where Core.Strings.InStr(tsk.Name, GDMTASK_PREFIX, true) == 1
                                                          select tsk)
                {
                    // The name is stored with the prefix still on; KillTask, RunTask and the
                    // dialog methods add the prefix themselves, so they expect the name without
                    // it.
                    nameList.Add(gdmTask.Name);
                    // Each matched task is released as soon as its name has been copied.
                    gdmTask.Dispose();
                }
            }
            catch
            {
            }

            // Exceptions are swallowed above, so a failure partway returns the names gathered so
            // far, or an empty array if none were found.
            winTasks?.Dispose();
            nameList.TrimToSize();
            // ArrayList.ToArray with a type returns an Array whose elements are strings, so the
            // cast to string[] holds.
            return (string[])nameList.ToArray(typeof(string));
        }

        /// <summary>
        /// Returns the status of all managed tasks.
        /// </summary>
        public static bool QueryAllTasks(ref int readyTasks, ref int runningTasks, ref int disabledTasks)
        {
            Ixbetia.WinAGL.Tasks winTasks = null;
            // Stays 0 on success; only the catch sets it to -1, which turns the return value to
            // false.
            var rtnval = 0;

            try
            {
                winTasks = new Ixbetia.WinAGL.Tasks();

                foreach (Ixbetia.WinAGL.Task gdmTask in from Ixbetia.WinAGL.Task tsk in winTasks
                                                          where Core.Strings.InStr(tsk.Name, GDMTASK_PREFIX, true) == 1
                                                          select tsk)
                {
                    // The counters are incremented, not assigned, so callers should pass in
                    // starting values such as zero; for example, two ready tasks and one running
                    // task add 2 and 1. Tasks in any other status add to no counter.
                    switch (gdmTask.Status)
                    {
                        case Ixbetia.WinAGL.TaskStatus.TaskReady:
                            readyTasks++;
                            break;
                        case Ixbetia.WinAGL.TaskStatus.TaskRunning:
                            runningTasks++;
                            break;
                        case Ixbetia.WinAGL.TaskStatus.TaskDisabled:
                            disabledTasks++;
                            break;
                    }
                    gdmTask.Dispose();
                }
            }
            catch
            {
                // Counts gathered before the failure stay in the ref arguments even though the
                // method returns false.
                rtnval = -1;
            }

            winTasks?.Dispose();

            // Return result
            return rtnval == 0;
        }

        /// <summary>
        /// Kills all managed tasks that are running.
        /// </summary>
        public static bool KillAllTasks(string key)
        {
            // The guard runs before any scheduler object is created, so a wrong key has no side
            // effects.
            if (string.CompareOrdinal(key, GDMTASKLIST_KEY) != 0)
            {
                return false;
            }

            Ixbetia.WinAGL.Tasks winTasks = null;
            var rtnval = 0;

            try
            {
                winTasks = new Ixbetia.WinAGL.Tasks();

                foreach (Ixbetia.WinAGL.Task gdmTask in from Ixbetia.WinAGL.Task tsk in winTasks
                                                          where Core.Strings.InStr(tsk.Name, GDMTASK_PREFIX, true) == 1
                                                          select tsk)
                {
                    // Only running tasks are terminated; the others are just released.
                    if (gdmTask.Status == Ixbetia.WinAGL.TaskStatus.TaskRunning)
                    {
                        gdmTask.Terminate();
                    }
                    gdmTask.Dispose();
                }
            }
            catch
            {
                rtnval = -1;
            }

            winTasks?.Dispose();

            // Return result
            return rtnval == 0;
        }

        /// <summary>
        /// Enables all managed tasks.
        /// </summary>
        public static bool EnableAllTasks(string key)
        {
            if (string.CompareOrdinal(key, GDMTASKLIST_KEY) != 0)
            {
                return false;
            }

            Ixbetia.WinAGL.Tasks winTasks = null;
            var rtnval = 0;

            try
            {
                winTasks = new Ixbetia.WinAGL.Tasks();

                foreach (Ixbetia.WinAGL.Task gdmTask in from Ixbetia.WinAGL.Task tsk in winTasks
                                                          where Core.Strings.InStr(tsk.Name, GDMTASK_PREFIX, true) == 1
                                                          select tsk)
                {
                    // Clearing only the Disabled bit keeps the task's other flags; Save writes the
                    // change back to the scheduler.
                    gdmTask.Flags &= ~Ixbetia.WinAGL.TaskFlags.Disabled;
                    gdmTask.Save();
                    gdmTask.Dispose();
                }
            }
            catch
            {
                rtnval = -1;
            }

            winTasks?.Dispose();

            // Return result
            return rtnval == 0;
        }

        /// <summary>
        /// Disables all managed tasks.
        /// </summary>
        public static bool DisableAllTasks(string key)
        {
            if (string.CompareOrdinal(key, GDMTASKLIST_KEY) != 0)
            {
                return false;
            }

            Ixbetia.WinAGL.Tasks winTasks = null;
            var rtnval = 0;

            try
            {
                winTasks = new Ixbetia.WinAGL.Tasks();

                foreach (Ixbetia.WinAGL.Task gdmTask in from Ixbetia.WinAGL.Task tsk in winTasks
                                                          where Core.Strings.InStr(tsk.Name, GDMTASK_PREFIX, true) == 1
                                                          select tsk)
                {
                    // Setting the Disabled bit leaves other flags as they were, and Save persists
                    // the change.
                    gdmTask.Flags |= Ixbetia.WinAGL.TaskFlags.Disabled;
                    gdmTask.Save();
                    gdmTask.Dispose();
                }
            }
            catch
            {
                rtnval = -1;
            }

            winTasks?.Dispose();

            // Return result
            return rtnval == 0;
        }

        /// <summary>
        /// Deletes all managed tasks.
        /// </summary>
        public static bool DeleteAllTasks(string key)
        {
            if (string.CompareOrdinal(key, GDMTASKLIST_KEY) != 0)
            {
                return false;
            }

            var rtnval = 0;

            try
            {
                // Deletion works from task names rather than Task objects, so matching tasks are
                // removed by name without being opened.
                var winRoot = new Ixbetia.WinAGL.Scheduler();
                foreach (var taskName in winRoot.GetTaskNames().Where(name => Core.Strings.InStr(name, GDMTASK_PREFIX, true) == 1))
                {
                    // An exception here stops the loop, so tasks earlier in the list are already
                    // removed when false is returned.
                    winRoot.RemoveTask(taskName);
                }
            }
            catch
            {
                rtnval = -1;
            }

            // Return result
            return rtnval == 0;
        }

        /// <summary>
        /// Displays (makes visible) all hidden managed tasks.
        /// </summary>
        public static bool ShowAllTasks(string key)
        {
            if (string.CompareOrdinal(key, GDMTASKLIST_KEY) != 0)
            {
                return false;
            }

            Ixbetia.WinAGL.Tasks winTasks = null;
            var rtnval = 0;

            try
            {
                winTasks = new Ixbetia.WinAGL.Tasks();

                foreach (Ixbetia.WinAGL.Task gdmTask in from Ixbetia.WinAGL.Task tsk in winTasks
                                                          where Core.Strings.InStr(tsk.Name, GDMTASK_PREFIX, true) == 1
                                                          select tsk)
                {
                    // Each prefixed task is made visible and saved one at a time.
                    gdmTask.Hidden = false;
                    gdmTask.Save();
                    gdmTask.Dispose();
                }
            }
            catch
            {
                rtnval = -1;
            }

            winTasks?.Dispose();

            // Return result
            return rtnval == 0;
        }

        /// <summary>
        /// Hides (makes invisible) all managed tasks.
        /// </summary>
        public static bool HideAllTasks(string key)
        {
            if (string.CompareOrdinal(key, GDMTASKLIST_KEY) != 0)
            {
                return false;
            }

            Ixbetia.WinAGL.Tasks winTasks = null;
            var rtnval = 0;

            try
            {
                winTasks = new Ixbetia.WinAGL.Tasks();

                foreach (Ixbetia.WinAGL.Task gdmTask in from Ixbetia.WinAGL.Task tsk in winTasks
                                                          where Core.Strings.InStr(tsk.Name, GDMTASK_PREFIX, true) == 1
                                                          select tsk)
                {
                    // Each prefixed task is marked hidden and saved one at a time.
                    gdmTask.Hidden = true;
                    gdmTask.Save();
                    gdmTask.Dispose();
                }
            }
            catch
            {
                rtnval = -1;
            }

            winTasks?.Dispose();

            // Return result
            return rtnval == 0;
        }

        /// <summary>
        /// Kills a running task with the specified name.
        /// </summary>
        public void KillTask(string name)
        {
            var winRoot = new Ixbetia.WinAGL.Scheduler();
            // The caller's name gets the prefix, so a name N opens the task called GDMTASK_PREFIX
            // + N.
            var winTask = winRoot.OpenTask(GDMTASK_PREFIX + name);

            // OpenTask returning null is treated as no task with that name.
            if (winTask != null)
            {
                if (winTask.Status == Ixbetia.WinAGL.TaskStatus.TaskRunning)
                {
                    // Terminate is called only for a running task, so a stopped task is just
                    // released.
                    winTask.Terminate();
                }
                winTask.Dispose();
            }
            else
            {
                throw new ArgumentException("No task found with the specified name.");
            }
        }

        /// <summary>
        /// Runs the task with the specified name.
        /// </summary>
        public void RunTask(string name)
        {
            var winRoot = new Ixbetia.WinAGL.Scheduler();
            var winTask = winRoot.OpenTask(GDMTASK_PREFIX + name);

            if (winTask != null)
            {
                // Run is skipped when the task is already running, so a repeat call only releases
                // the task.
                if (winTask.Status != Ixbetia.WinAGL.TaskStatus.TaskRunning)
                {
                    winTask.Run();
                }
                winTask.Dispose();
            }
            else
            {
                throw new ArgumentException("No task found with the specified name.");
            }
        }

        /// <summary>
        /// Displays the task setting dialog for the task with the specified name.
        /// </summary>
        public DialogResult ShowTaskSettings(string name)
        {
            var winRoot = new Ixbetia.WinAGL.Scheduler();
            var winTask = winRoot.OpenTask(GDMTASK_PREFIX + name);

            if (winTask != null)
            {
                // The page flags combine the schedule and settings pages into one settings view.
                winTask.ShowSettings(name, Ixbetia.WinAGL.TaskPages.TaskSchedule | Ixbetia.WinAGL.TaskPages.TaskSettings);
                winTask.Dispose();
            }
            else
            {
                throw new ArgumentException("No task found with the specified name.");
            }

            // Set dialog result
            _MngRef.DialogResult = DialogResult.OK;

            // Return mode flag
            return _MngRef.DialogResult;
        }

        /// <summary>
        /// Displays the task editor dialog for the task with the specified name.
        /// </summary>
        public DialogResult ShowEditTask(string name, IWin32Window owner = null)
        {
            var winRoot = new Ixbetia.WinAGL.Scheduler();
            var winTask = winRoot.OpenTask(GDMTASK_PREFIX + name);

            // The existence check comes before the wait cursor, so nothing is shown when the name
            // is unknown.
            if (winTask == null)
            {
                throw new ArgumentException("No task found with the specified name.");
            }

            WaitCursor.Show();
            if (owner == null)
            {
                // With no owner given, the active form is used; this may itself be null when no
                // form of the application is active.
                owner = Form.ActiveForm;
            }

            // The editor gets a new Tasks collection and the opened task; ShowAddTask passes null
            // in place of the task to create a new one.
            using (var dlgForm = new frmTask(_MngRef, new Ixbetia.WinAGL.Tasks(), winTask))
            {
                _MngRef.DialogResult = dlgForm.ShowDialog(owner);
            }
            // The task is released only after the editor has closed, because the form uses it
            // while open.
            winTask.Dispose();

            // Return mode flag
            return _MngRef.DialogResult;
        }

        /// <summary>
        /// Displays the new task dialog.
        /// </summary>
        public DialogResult ShowAddTask(IWin32Window owner = null)
        {
            // When the group policy disables scheduled tasks, an error is shown and Abort is
            // returned without opening any form.
            if (GroupPolicies.DisableScheduledTasks)
            {
                ErrorDialog.Show(GenericError.FeatureDenied);
                _MngRef.DialogResult = DialogResult.Abort;

                return DialogResult.Abort;
            }

            WaitCursor.Show();
            if (owner == null)
            {
                owner = Form.ActiveForm;
            }

            // A null task tells the editor to create a new task rather than edit an existing one.
            using (var dlgForm = new frmTask(_MngRef, new Ixbetia.WinAGL.Tasks(), null))
            {
                _MngRef.DialogResult = dlgForm.ShowDialog(owner);

                // Return mode flag
                return dlgForm.DialogResult;
            }
        }

        /// <summary>
        /// Displays the task list dialog.
        /// </summary>
        public DialogResult ShowTaskList(IWin32Window owner = null, bool modeless = false)
        {
            if (GroupPolicies.DisableScheduledTasks)
            {
                ErrorDialog.Show(GenericError.FeatureDenied);
                _MngRef.DialogResult = DialogResult.Abort;

                return _MngRef.DialogResult;
            }

            WaitCursor.Show();
            // Reset to None so the modeless path, which does not wait for the form, returns None.
            _MngRef.DialogResult = DialogResult.None;
            if (owner == null)
            {
                // A modeless window is shown without an owner when none is given; a modal one
                // falls back to the active form.
                owner = modeless ? null : Form.ActiveForm;
            }

            if (modeless)
            {
                // An already open task-list window is reused, so at most one modeless instance is
                // opened by this method.
                var dlgForm = Application.OpenForms.Find<frmTaskList>();

                if (dlgForm == null)
                {
                    dlgForm = new frmTaskList(_MngRef);
                    dlgForm.SetShowOptions(FormShowOption.StartupLocation |
                                           FormShowOption.NoShowCenter);
                    // Show returns at once, leaving the form open and owned by the application's
                    // open-forms list.
                    dlgForm.Show();
                }
                else
                {
                    // Bring the form as foreground
                    dlgForm.Restore(true);
                }
            }
            else
            {
                // The modal path creates a new form each time and disposes it after ShowDialog
                // returns.
                var dlgForm = new frmTaskList(_MngRef);
                dlgForm.SetShowOptions(FormShowOption.NoShowInTaskbar |
                                       FormShowOption.OwnerCenter);
                _MngRef.DialogResult = dlgForm.ShowDialog(owner);
                dlgForm.Dispose();
            }

            // Return mode flag
            return _MngRef.DialogResult;
        }

        // ---- Construction ----

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskList"/> class.
        /// </summary>
        public TaskList() : this(new CommonDialogs())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskList"/> class.
        /// </summary>
        protected internal TaskList(CommonDialogs manager)
        {
            // The manager is shared and receives every dialog result; the parameterless
            // constructor supplies a new CommonDialogs.
            _MngRef = manager;
        }
    }
}

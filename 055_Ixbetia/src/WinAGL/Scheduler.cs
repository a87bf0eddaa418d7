using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using Ixbetia.WinAPI;

namespace Ixbetia.WinAGL
{
    /// <summary>
    /// Microsoft Windows Scheduler
    /// </summary>
    [DebuggerStepThrough()]
    [CLSCompliant(false)]
    public class Scheduler
    {
        // define variables
        private Tasks _Tasks;
        private string _TargetComputer;
        private Exception _Exception;

        /// <summary>
        /// Creates a new task
        /// </summary>
        /// <param name="name">Task name</param>
        /// <returns>
        /// Task
        /// </returns>
        public Task CreateTask(string name)
        {
            // Default flags for a task with no program: interactive, and run only while the
            // account is logged on.
            return CreateTask(name, null, null, ProcessPriorityClass.Normal, (TaskFlags.Interactive | TaskFlags.RunOnlyIfLoggedOn));
        }

        /// <summary>
        /// Creates a new task
        /// </summary>
        /// <param name="name">Task name</param>
        /// <param name="flags">Flags</param>
        /// <returns>
        /// Task
        /// </returns>
        public Task CreateTask(string name, TaskFlags flags)
        {
            return CreateTask(name, null, null, ProcessPriorityClass.Normal, flags);
        }

        /// <summary>
        /// Creates a new task
        /// </summary>
        /// <param name="name">Task name</param>
        /// <param name="program">Program</param>
        /// <param name="parameters">Parameters</param>
        /// <returns>
        /// Task
        /// </returns>
        public Task CreateTask(string name, string program, string parameters)
        {
            return CreateTask(name, program, parameters, ProcessPriorityClass.Normal, (TaskFlags.Interactive | TaskFlags.RunOnlyIfLoggedOn));
        }

        /// <summary>
        /// Creates a new task
        /// </summary>
        /// <param name="name">Task name</param>
        /// <param name="priority">Task priority</param>
        /// <param name="flags">Flags</param>
        /// <returns>
        /// Task
        /// </returns>
        public Task CreateTask(string name, ProcessPriorityClass priority, TaskFlags flags)
        {
            return CreateTask(name, null, null, priority, flags);
        }

        /// <summary>
        /// Creates a new task
        /// </summary>
        /// <param name="name">Task name</param>
        /// <param name="program">Program</param>
        /// <param name="parameters">Parameters</param>
        /// <param name="priority">Task priority</param>
        /// <param name="flags">Flags</param>
        /// <returns>
        /// Task
        /// </returns>
        public Task CreateTask(string name, string program, string parameters, ProcessPriorityClass priority, TaskFlags flags)
        {
            // The working directory defaults to the program's folder. Path.GetDirectoryName
            // returns null for a null program, so a name-only task gets no directory from here.
            return CreateTask(name, program, parameters, Path.GetDirectoryName(program), (string)null, (SecureString)null, priority, flags);
        }

        /// <summary>
        /// Creates a new task
        /// </summary>
        /// <param name="name">Task name</param>
        /// <param name="program">Program</param>
        /// <param name="parameters">Parameters</param>
        /// <param name="workingDirectory">Working Directory</param>
        /// <param name="priority">Task priority</param>
        /// <param name="flags">Flags</param>
        /// <returns>
        /// Task
        /// </returns>
        public Task CreateTask(string name, string program, string parameters, string workingDirectory, ProcessPriorityClass priority, TaskFlags flags)
        {
            return CreateTask(name, program, parameters, workingDirectory, (string)null, (SecureString)null, priority, flags);
        }

        /// <summary>
        /// Creates a new task
        /// </summary>
        /// <param name="name">Task name</param>
        /// <param name="program">Program</param>
        /// <param name="parameters">Parameters</param>
        /// <param name="accountName">Account name</param>
        /// <param name="password">Password</param>
        /// <param name="priority">Task priority</param>
        /// <param name="flags">Flags</param>
        /// <returns>
        /// Task
        /// </returns>
        public Task CreateTask(string name, string program, string parameters, string accountName, string password, ProcessPriorityClass priority, TaskFlags flags)
        {
            // Passing null as the working directory makes the final overload fall back to the
            // program's folder.
            return CreateTask(name, program, parameters, null, accountName, password, priority, flags);
        }

        /// <summary>
        /// Creates a new task
        /// </summary>
        /// <param name="name">Task name</param>
        /// <param name="program">Program</param>
        /// <param name="parameters">Parameters</param>
        /// <param name="workingDirectory">Working Directory</param>
        /// <param name="accountName">Account name</param>
        /// <param name="password">Password</param>
        /// <param name="priority">Task priority</param>
        /// <param name="flags">Flags</param>
        /// <returns>
        /// Task
        /// </returns>
        public Task CreateTask(string name, string program, string parameters, string workingDirectory, string accountName, string password, ProcessPriorityClass priority, TaskFlags flags)
        {
            SecureString securepassword = null;

            // A password is wrapped only when both the account and password are given. Otherwise
            // null is passed on and no account information is set.
            if ((accountName != null) && (password != null))
            {
                securepassword = new SecureString();
                // The SecureString is filled here and handed on without being disposed, so it
                // stays alive as long as the caller's references do.
                WinGlobals.SetPassword(securepassword, password);
            }
            return CreateTask(name, program, parameters, workingDirectory, accountName, securepassword, priority, flags);
        }

        /// <summary>
        /// Creates a new task
        /// </summary>
        /// <param name="name">Task name</param>
        /// <param name="program">Program</param>
        /// <param name="parameters">Parameters</param>
        /// <param name="accountName">Account name</param>
        /// <param name="password">Password</param>
        /// <param name="priority">Task priority</param>
        /// <param name="flags">Flags</param>
        /// <returns>
        /// Task
        /// </returns>
        public Task CreateTask(string name, string program, string parameters, string accountName, SecureString password, ProcessPriorityClass priority, TaskFlags flags)
        {
            // Same working-directory default as the overload without credentials: the folder of
            // the program path.
            return CreateTask(name, program, parameters, Path.GetDirectoryName(program), accountName, password, priority, flags);
        }

        /// <summary>
        /// Creates a new task
        /// </summary>
        /// <param name="name">Task name</param>
        /// <param name="program">Program</param>
        /// <param name="parameters">Parameters</param>
        /// <param name="workingDirectory">Working Directory</param>
        /// <param name="accountName">Account name</param>
        /// <param name="password">Password</param>
        /// <param name="priority">Task priority</param>
        /// <param name="flags">Flags</param>
        /// <returns>
        /// Task
        /// </returns>
        public Task CreateTask(string name, string program, string parameters, string workingDirectory, string accountName, SecureString password, ProcessPriorityClass priority, TaskFlags flags)
        {
            // clear any exceptions
            ClearException();

            // clear the job name if necessary
            name = GetTaskName(name);

            // open the selected instance or a new one
            Task t = OpenTask(name);
            // An existing task with this name is returned as it is. The program, parameters,
            // priority, flags and account passed in are not applied to it.
            if (t != null)
            {
                return t;
            }

            // This scheduler object is released only on the success path below. If the try block
            // throws, it is not released.
            ITaskScheduler s = GetScheduler();
            if (s == null)
            {
                return null;
            }

            // create the task
            try
            {
                // initialize an empty task
                object o = null;
                // These GUIDs come from the COM interop types' own Guid attributes, so the
                // scheduler builds a CTask and hands back its ITask interface.
                Guid oClass = Marshal.GenerateGuidForType(typeof(CTask));
                Guid oInterface = Marshal.GenerateGuidForType(typeof(ITask));
                s.NewWorkItem(name, ref oClass, ref oInterface, ref o);

                // The work item is created but not stored until Save runs. Any failure before Save
                // is cleaned up by the RemoveTask call in the catch.
                ITask task = (ITask) o;

                // create the Win-AGL task
                t = new Task(this, task, name);

                // set properties
                t.Program = program;
                // A blank or whitespace-only directory is treated as missing. For example, "  "
                // with program "C:\Tools\run.exe" gives "C:\Tools".
                t.WorkingDirectory = string.IsNullOrEmpty(Strings.Trim(workingDirectory)) ?
                    Path.GetDirectoryName(program) : workingDirectory;
                t.Parameters = parameters;
                t.Priority = priority;
                t.Flags = flags;
                // An empty account name skips credentials even if a password is given, so the task
                // keeps the scheduler's default account.
                if (!string.IsNullOrEmpty(accountName) && (password != null))
                {
                    t.SetAccountInformation(accountName, password);
                }

                // save the newly added task
                t.Save();
            }
            catch (Exception e)
            {
                // set the last error
                Exception = e;

                // remove the new task
                RemoveTask(name);

                // rethrow the original error
                throw;
            }

            // release reference
            Marshal.ReleaseComObject(s);

            return t;
        }

        /// <summary>
        /// Strips a trailing ".job" in any letter case. For example, "Backup.JOB" becomes "Backup".
        /// Null passes through unchanged.
        /// </summary>
        private static string GetTaskName(string name)
        {
            // clear the job name if necessary
            return ((name != null) && name.EndsWith(".job", StringComparison.OrdinalIgnoreCase)) ? name.Substring(0, name.Length - 4) : name;
        }

        /// <summary>
        /// Gets the task scheduler
        /// </summary>
        [CLSCompliant(false)]
        protected internal ITaskScheduler GetScheduler()
        {
            // create the scheduler
            var scheduler = (ITaskScheduler)new CTaskScheduler();

            // target a specific computer if necessary
            if (!string.IsNullOrEmpty(_TargetComputer))
            {
                // An empty or null name leaves the scheduler on the local computer.
                scheduler.SetTargetComputer(_TargetComputer);
            }

            return scheduler;
        }

        /// <summary>
        /// Determines if the specified task exists
        /// </summary>
        /// <param name="name">Task name</param>
        [CLSCompliant(false)]
        protected internal bool IsTaskValid(string name)
        {
            // Existence check with no error reporting. Any exception simply means the task is not
            // valid, and the last error is left untouched.
            ITaskScheduler s = null;
            try
            {
                if ((s = GetScheduler()) != null)
                {
                    object o = null;
                    var riid = Marshal.GenerateGuidForType(typeof(ITask));
                    s.Activate(name, ref riid, ref o);
                    var x = o as ITask;
                    // The scheduler is released here, and the reference is cleared so finally
                    // does not release it again.
                    Marshal.ReleaseComObject(s);
                    s = null;

                    // task exists if valid
                    return (x != null);
                }
            }
            catch {}
            finally
            {
                if (s != null)
                {
                    Marshal.ReleaseComObject(s);
                }
            }

            // an error occurred -- task is not valid
            return false;
        }

        /// <summary>
        /// Gets a task
        /// </summary>
        /// <param name="name">Task name</param>
        [CLSCompliant(false)]
        protected internal ITask GetTask(string name)
        {
            // Returns null both for a missing task and on failure. Only a failure sets Exception.
            ITaskScheduler s = null;

            // clear any exceptions
            ClearException();

            try
            {
                if ((s = GetScheduler()) != null)
                {
                    object o = null;
                    var riid = Marshal.GenerateGuidForType(typeof(ITask));
                    s.Activate(name, ref riid, ref o);
                    var x = o as ITask;
                    // The returned ITask outlives the scheduler that activated it, so the caller
                    // owns that reference.
                    Marshal.ReleaseComObject(s);
                    return x;
                }
            }
            catch (Exception e)
            {
                // set the last error
                Exception = e;

                // release reference
                if (s != null)
                {
                    Marshal.ReleaseComObject(s);
                }
                return null;
            }

            // no task specified or other error
            return null;
        }

        /// <summary>
        /// Opens a task
        /// </summary>
        /// <param name="name">Task name</param>
        public Task OpenTask(string name)
        {
            // clear any exceptions
            ClearException();

            // Clears the error that GetTask records, so after a failed open HasException reports
            // the caught exception only if GetTask itself threw.
            try
            {
                var t = GetTask(name);
                // The name is kept exactly as given. Unlike CreateTask and RemoveTask, a ".job"
                // suffix is not stripped here.
                return (t != null) ? new Task(this, t, name) : null;
            }
            catch (Exception e)
            {
                // set the last error
                Exception = e;

                return null;
            }
        }

        /// <summary>
        /// Removes a task
        /// </summary>
        /// <param name="name">Task name</param>
        public bool RemoveTask(string name)
        {
            ITaskScheduler s = null;

            // clear any exceptions
            ClearException();

            try
            {
                // True means only that Delete did not throw. A missing task shows up as an
                // exception and returns false.
                if ((s = GetScheduler()) != null)
                {
                    // call the delete interface
                    s.Delete(GetTaskName(name));

                    // release reference
                    Marshal.ReleaseComObject(s);

                    return true;
                }
            }
            catch (Exception e)
            {
                // set the last error
                Exception = e;

                // release reference
                if (s != null)
                {
                    Marshal.ReleaseComObject(s);
                }
            }

            // an invalid task, or an error occurred
            return false;
        }

        /// <summary>
        /// Returns a list of the available tasks
        /// </summary>
        protected internal List<string> GetTaskList()
        {
            ITaskScheduler s = null;
            // 30 is only the starting capacity, and the list grows past it as needed.
            var l = new List<string>(30);

            // clear any exceptions
            ClearException();

            try
            {
                if ((s = GetScheduler()) != null)
                {
                    // get the enumerator
                    IEnumWorkItems oE = null;
                    s.Enum(ref oE);

                    // get the task list
                    uint u;
                    IntPtr oworks;
                    // Asks for up to 12 names per batch. u receives how many were actually
                    // returned, and 0 ends the outer loop.
                    oE.Next(12, out oworks, out u);
                    while (u != 0)
                    {
                        while (u > 0)
                        {
                            // Walks the batch backwards, so names within each batch of 12 are
                            // added in reverse order.
                            u = Convert.ToUInt32(u - 1);
                            try
                            {
                                // read the task name
                                var oref = Marshal.ReadIntPtr(oworks, Convert.ToInt32(u) * IntPtr.Size);
                                // Each entry is a COM-allocated wide string that the caller must
                                // free. The batch array itself is freed after the inner loop.
                                var name = Marshal.PtrToStringUni(oref);

                                // free the string pointer
                                Marshal.FreeCoTaskMem(oref);

                                // strip the .JOB file extension if present
                                name = GetTaskName(name);

                                // only valid task accounts
                                if (IsTaskValid(name))
                                {
                                    l.Add( name );
                                }
                            }
                            catch (Exception e)
                            {
                                // set the last error
                                Exception = e;
                            }
                        }

                        // free the task works
                        Marshal.FreeCoTaskMem(oworks);

                        oE.Next(12, out oworks, out u);
                    }
                }
            }
            catch (Exception e)
            {
                // set the last error
                Exception = e;

                // trim the collection
                l.TrimExcess();
            }

            // release reference
            if (s != null)
            {
                Marshal.ReleaseComObject(s);
            }

            return l;
        }

        /// <summary>
        /// Scheduled tasks
        /// </summary>
        /// <returns>
        /// Tasks
        /// </returns>
        public Tasks Tasks
        {
            get
            {
                // Created on first use. This reads the full task list from the scheduler once, and
                // that list is not refreshed later.
                return _Tasks ?? (_Tasks = new Tasks(this));
            }
            internal protected set
            {
                _Tasks = value;
            }
        }

        /// <summary>
        /// Target computer name
        /// </summary>
        public string TargetComputer
        {
            get
            {
                return _TargetComputer;
            }
            set
            {
                _TargetComputer = value;
            }
        }

        /// <summary>
        /// Returns a string array of the available tasks
        /// </summary>
        public string[] GetTaskNames ()
        {
            return GetTaskList().ToArray();
        }

        /// <summary>
        /// Indicates if there is an exception
        /// </summary>
        public bool HasException
        {
            get
            {
                return (_Exception != null);
            }
        }

        /// <summary>
        /// Clears the last exception if any
        /// </summary>
        public void ClearException()
        {
            _Exception = null;
        }

        /// <summary>
        /// Exceptions raised by the scheduler
        /// </summary>
        public Exception Exception
        {
            get
            {
                return _Exception;
            }
            internal protected set
            {
                _Exception = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Ixbetia.WinAGL.Scheduler" /> class
        /// </summary>
        /// <param name="targetComputer">Target computer, <c>null</c> to use the local scheduler</param>
        public Scheduler (string targetComputer)
        {
            _TargetComputer = targetComputer;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Ixbetia.WinAGL.Scheduler" /> class
        /// </summary>
        public Scheduler()
        {
            // Empty and null both select the local computer in GetScheduler.
            _TargetComputer = string.Empty;
        }
    }
}

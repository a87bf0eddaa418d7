using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security;

namespace Ixbetia.WinAGL
{
    /// <summary>
    /// Task collection
    /// </summary>
    [DebuggerStepThrough]
    [CLSCompliant(false)]
    public class Tasks : IDisposable, ICollection
    {
        // define variables
        private Scheduler _Scheduler;
        /// <summary>
        /// This is a snapshot of names taken when the collection is built. Adds and removes made
        /// through this collection update it, but changes made elsewhere do not.
        /// </summary>
        private List<string> _TaskList;

        /// <summary>
        /// Copies the entire collection to a one-dimensional array, starting at the specified index of the target array
        /// </summary>
        /// <param name="list">The one-dimensional array that is the destination of the elements copied from collection</param>
        /// <param name="index">The zero-based index in array at which copying begins</param>
        /// <exception cref="ArgumentException">Space</exception>
        public void CopyTo (Array list, int index)
        {
            // Checks space only. A negative index, or a null or multidimensional array, fails
            // inside Array.
            if ((_TaskList.Count <= (list.Length - index)))
            {
                for (int i = 0; (i < _TaskList.Count); i++)
                {
                    list.SetValue(_TaskList[i], (index + i));
                }
            }
            else
            {
                throw new ArgumentException("Array has insufficient space to copy the collection.");
            }
        }

        /// <summary>
        /// Returns the number of tasks in the collection
        /// </summary>
        public int Count {
            get
            {
                return _TaskList.Count;
            }
        }

        /// <summary>
        /// Gets whether the collection is synchronized
        /// </summary>
        public bool IsSynchronized {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the collection's SyncRoot
        /// </summary>
        public object SyncRoot {
            get
            {
                // Returns null, so callers cannot lock on this collection through ICollection.
                return null;
            }
        }

        /// <summary>
        /// Returns an IEnumerator for the collection
        /// </summary>
        public IEnumerator GetEnumerator ()
        {
            return new Enumerator(this, _TaskList);
        }

        private class Enumerator : IEnumerator
        {
            private readonly Tasks _Tasks;
            private readonly List<string> _TaskList;
            /// <summary>
            /// Starts at -1, which is before the first item, so MoveNext must be called before
            /// Current.
            /// </summary>
            private int _Index;

            public object Current {
                get
                {
                    // Each Current opens a fresh Task from the scheduler. It is null if the task
                    // no longer exists there.
                    return _Tasks[_Index];
                }
            }

            // advance the index
            public bool MoveNext()
            {
                _Index++;
                // Reads the live list, so adding or removing names during enumeration shifts what
                // is visited.
                return (_Index < _TaskList.Count);
            }

            public void Reset()
            {
                // reset the index
                _Index = - 1;
            }

            internal Enumerator(Tasks tasks, List<string> taskList)
            {
                _Tasks = tasks;
                _TaskList = taskList;
                Reset();
            }
        }

        /// <summary>
        /// Queries for the number of tasks that have a status of the specified type
        /// </summary>
        /// <param name="status">Tasks status to query for</param>
        /// <param name="result">Count of tasks that match the specified status</param>
        public bool Query (TaskStatus status, ref int result)
        {
            // assume no error
            int ret = 0;

            try
            {
                // initialize count
                result = 0;

                // enumerate collection for valid tasks
                foreach (Task t in this)
                {
                    // A task deleted after the snapshot gives a null Current, which throws here.
                    // The count then stops and false is returned.
                    if (t.Status == status)
                    {
                        result += 1;
                    }
                    // Each task opened by the enumerator is disposed once it has been checked.
                    t.Dispose();
                }
            }
            catch
            {
                ret = - 1;
            }

            // Returns false on any failure. result may already hold a partial count.
            return (ret == 0);
        }

        /// <summary>
        /// Adds a new task to the collection
        /// </summary>
        /// <param name="name">Task name</param>
        public Task Add(string name)
        {
            // Uses the same defaults as Scheduler.CreateTask(name).
            return Add(name, null, null, ProcessPriorityClass.Normal, (TaskFlags.Interactive | TaskFlags.RunOnlyIfLoggedOn));
        }

        /// <summary>
        /// Adds a new task to the collection
        /// </summary>
        /// <param name="name">Task name</param>
        /// <param name="flags">Flags</param>
        public Task Add(string name, TaskFlags flags)
        {
            return Add(name, null, null, ProcessPriorityClass.Normal, flags);
        }

        /// <summary>
        /// Adds a new task to the collection
        /// </summary>
        /// <param name="name">Task name</param>
        /// <param name="program">Program</param>
        /// <param name="parameters">Parameters</param>
        public Task Add(string name, string program, string parameters)
        {
            return Add(name, program, parameters, ProcessPriorityClass.Normal, (TaskFlags.Interactive | TaskFlags.RunOnlyIfLoggedOn));
        }

        /// <summary>
        /// Adds a new task to the collection
        /// </summary>
        /// <param name="name">Task name</param>
        /// <param name="program">Program</param>
        /// <param name="parameters">Parameters</param>
        /// <param name="workingDirectory">Working Directory</param>
        public Task Add(string name, string program, string parameters, string workingDirectory)
        {
           return Add(name, program, parameters, workingDirectory, (string)null, (SecureString)null, ProcessPriorityClass.Normal, (TaskFlags.Interactive | TaskFlags.RunOnlyIfLoggedOn));
        }

        /// <summary>
        /// Adds a new task to the collection, run as the given account, with the defaults of the
        /// short overloads (normal priority, interactive, only when the user is logged on).
        /// </summary>
        public Task Add(string name, string program, string parameters, string workingDirectory, string accountName, string password)
        {
            return Add(name, program, parameters, workingDirectory, accountName, password, ProcessPriorityClass.Normal, (TaskFlags.Interactive | TaskFlags.RunOnlyIfLoggedOn));
        }

        /// <summary>
        /// Adds a new task to the collection
        /// </summary>
        /// <param name="name">Task name</param>
        /// <param name="priority">Task priority</param>
        /// <param name="flags">Flags</param>
        public Task Add(string name, ProcessPriorityClass priority, TaskFlags flags)
        {
            return Add(name, null, null, priority, flags);
        }

        /// <summary>
        /// Adds a new task to the collection
        /// </summary>
        /// <param name="name">Task name</param>
        /// <param name="program">Program</param>
        /// <param name="parameters">Parameters</param>
        /// <param name="priority">Task priority</param>
        /// <param name="flags">Flags</param>
        public Task Add(string name, string program, string parameters, ProcessPriorityClass priority, TaskFlags flags)
        {
            // Null is passed as the working directory, so CreateTask uses the program's folder.
            return Add(name, program, parameters, (string)null, (string)null, (SecureString)null, priority, flags);
        }

        /// <summary>
        /// Adds a new task to the collection
        /// </summary>
        /// <param name="name">Task name</param>
        /// <param name="program">Program</param>
        /// <param name="parameters">Parameters</param>
        /// <param name="accountName">Account name</param>
        /// <param name="password">Password</param>
        /// <param name="priority">Task priority</param>
        /// <param name="flags">Flags</param>
        public Task Add(string name, string program, string parameters, string accountName, string password, ProcessPriorityClass priority, TaskFlags flags)
        {
            return Add(name, program, parameters, null, accountName, password, priority, flags);
        }

        /// <summary>
        /// Adds a new task to the collection
        /// </summary>
        /// <param name="name">Task name</param>
        /// <param name="program">Program</param>
        /// <param name="parameters">Parameters</param>
        /// <param name="workingDirectory">Working Directory</param>
        /// <param name="accountName">Account name</param>
        /// <param name="password">Password</param>
        /// <param name="priority">Task priority</param>
        /// <param name="flags">Flags</param>
        public Task Add(string name, string program, string parameters, string workingDirectory, string accountName, string password, ProcessPriorityClass priority, TaskFlags flags)
        {
            // create the task
            var task = _Scheduler.CreateTask(name, program, parameters, workingDirectory, accountName, password, priority, flags);
            if (task == null)
            {
                return null;
            }

            // keep an internal list as well for faster access
            if (! _TaskList.Contains(Convert.ToString(name)))
            {
                _TaskList.Add(task.Name);
            }

            // return the task
            return task;
        }

        /// <summary>
        /// Adds a new task to the collection
        /// </summary>
        /// <param name="name">Task name</param>
        /// <param name="program">Program</param>
        /// <param name="parameters">Parameters</param>
        /// <param name="accountName">Account name</param>
        /// <param name="password">Password</param>
        /// <param name="priority">Task priority</param>
        /// <param name="flags">Flags</param>
        public Task Add(string name, string program, string parameters, string accountName, SecureString password, ProcessPriorityClass priority, TaskFlags flags)
        {
            return Add(name, program, parameters, null, accountName, password, priority, flags);
        }

        /// <summary>
        /// Adds a new task to the collection
        /// </summary>
        /// <param name="name">Task name</param>
        /// <param name="program">Program</param>
        /// <param name="parameters">Parameters</param>
        /// <param name="workingDirectory">Working Directory</param>
        /// <param name="accountName">Account name</param>
        /// <param name="password">Password</param>
        /// <param name="priority">Task priority</param>
        /// <param name="flags">Flags</param>
        public Task Add(string name, string program, string parameters, string workingDirectory, string accountName, SecureString password, ProcessPriorityClass priority, TaskFlags flags)
        {

            // create the task
            var task = _Scheduler.CreateTask(name, program, parameters, workingDirectory, accountName, password, priority, flags);
            if (task == null)
            {
                return null;
            }

            // keep an internal list as well for faster access
            if (! _TaskList.Contains(Convert.ToString(name)))
            {
                _TaskList.Add(task.Name);
            }

            // return the task
            return task;
        }

        /// <summary>
        /// Gets a specific task
        /// </summary>
        public Task this[int index] {
            get
            {
                // Throws ArgumentOutOfRangeException for an index outside the snapshot. Returns
                // null if the task has since been removed from the scheduler.
                return _Scheduler.OpenTask(Convert.ToString(_TaskList[index]));
            }
        }

        /// <summary>
        /// Gets a specific task
        /// </summary>
        public Task this[string name] {
            get
            {
                // An unknown name gives IndexOf -1, which makes the list indexer throw rather than
                // return null.
                return _Scheduler.OpenTask(Convert.ToString(_TaskList[_TaskList.IndexOf(name)]));
            }
        }

        /// <summary>
        /// Gets the index of the specified task name
        /// </summary>
        public int IndexOf(string name)
        {
            // The match is an exact, case-sensitive compare against the snapshot. A name differing
            // only in case returns -1.
            return _TaskList.IndexOf(name);
        }

        /// <summary>
        /// Gets the index of the specified task
        /// </summary>
        public int IndexOf(Task value)
        {
            return _TaskList.IndexOf(value.Name);
        }

        /// <summary>
        /// Determines if the specified task exists in the collection
        /// </summary>
        /// <param name="name">Task name</param>
        public bool Contains(string name)
        {
            return (_TaskList.IndexOf(name) > - 1);
        }

        /// <summary>
        /// Determines if the specified task exists in the collection
        /// </summary>
        /// <param name="value">An entry in the TaskCollection</param>
        public bool Contains(Task value)
        {
            return (_TaskList.IndexOf(value.Name) > - 1);
        }

        /// <summary>
        /// Removes a Task from the collection
        /// </summary>
        /// <param name="name">Task name</param>
        public bool Remove(string name)
        {
            // remove
            if (_Scheduler.RemoveTask(name))
            {
                // The scheduler deletes the name with ".job" stripped, but the list removes the
                // name exactly as given. A suffixed name can leave a stale entry behind.
                _TaskList.Remove(Convert.ToString(name));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes a task from the collection at the specified index
        /// </summary>
        /// <param name="index">An entry in the TaskCollection</param>
        public bool RemoveAt(int index)
        {
            // remove
            if (_Scheduler.RemoveTask(Convert.ToString(_TaskList[index])))
            {
                _TaskList.RemoveAt(index);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the specified task in the collection
        /// </summary>
        /// <param name="name">Task name</param>
        public Task Find(string name)
        {
            // require the index
            int index = _TaskList.IndexOf(name);
            // Returns null for an unknown name instead of throwing, unlike the string indexer.
            return index > - 1 ? this[index] : null;
        }

        /// <summary>
        /// Releases resources used by this instance
        /// </summary>
        public void Dispose()
        {
            // clear resources
            _TaskList = null;
            // After Dispose, every member that reads the list or the scheduler throws
            // NullReferenceException.
            _Scheduler = null;

            // suppress finalization
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets the scheduler instance that owns this collection
        /// </summary>
        public Scheduler Scheduler {
            get
            {
                return _Scheduler;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Tasks" /> class
        /// </summary>
        public Tasks() : this(new Scheduler())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Tasks" /> class
        /// </summary>
        /// <param name="targetComputer">Target computer</param>
        public Tasks(string targetComputer) : this(new Scheduler(targetComputer))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Tasks" /> class
        /// </summary>
        /// <param name="scheduler">Scheduler</param>
        public Tasks(Scheduler scheduler)
        {
            _Scheduler = scheduler;
            // Building the collection queries the scheduler right away, so the constructor costs a
            // full enumeration.
            _TaskList = _Scheduler.GetTaskList();
        }
    }
}

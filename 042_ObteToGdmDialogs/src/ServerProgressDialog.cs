/*
 * Runs an array of items through a background worker in batches, one batch per worker cycle, while
 * showing progress. The constructor picks a batch size from the item count, splits the items into
 * _Batches and subscribes to server connection events. Each worker run processes the batch at
 * _Index, and each completion updates the text and bar, advances _Index, and closes after the last
 * batch. Subclasses supply per-batch work and completion handling through the overloads that take
 * a batch. Server offline and online events pause and resume the run, a disconnect closes it, and
 * closing disposes the actions object.
 */
namespace ObteTo.Gdm.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Threading;

    using Ixbetia.WinACL;
    using Ixbetia.WinAGL;

    using ObteTo.Gdm;
    using ObteTo.Gdm.API;
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;

    /// <summary>
    /// The ServerProgressDialog gdm class definition.
    /// </summary>
    public class ServerProgressDialog<TActions, TItems>
        : ProgressDialog
        where TActions : ServiceActions
    {
        #region Private Fields
        private readonly List<TItems[]> _Batches;
        private TActions _Actions;
        /// <summary>
        /// Position of the batch now being processed; only OnRunWorkerCompleted advances it.
        /// </summary>
        private int _Index;
        #endregion

        #region Protected Properties
        protected TActions Actions
        {
            get { return _Actions; }
        }

        protected int TotalBatches
        {
            get
            {
                return _Batches.Count;
            }
        }

        protected int Index
        {
            get
            {
                return _Index;
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Maps the total item count to a batch size through ordered range checks, where the first
        /// matching range wins; counts that match no range, such as 0 or anything above 500, get
        /// 50.
        /// </summary>
        protected virtual int CalcBatchSize(int count)
        {
            if (count.IsBetween(1d, 5d))
            {
                return 1;
            }
            else if (count.IsBetween(5d, 10d))
            {
                return 2;
            }
            else if (count.IsBetween(10d, 30d))
            {
                return 5;
            }
            else if (count.IsBetween(30d, 50d))
            {
                return 10;
            }
            else if (count.IsBetween(50d, 100d))
            {
                return 20;
            }
            else if (count.IsBetween(100d, 500d))
            {
                return 25;
            }

            return 50;
        }

        protected override void OnDoWork(object sender, DoWorkEventArgs e)
        {
            // Does nothing when all batches are done or the dialog is not running, so a paused
            // dialog starts no work.
            if (_Index < _Batches.Count && State == ProgressDialogState.Running)
            {
                if (CommandLineArgs.Current.IsSimulation)
                {
                    // Simulation mode skips the real work, waits three seconds and hands the batch
                    // back as the result.
                    Thread.Sleep(3000);

                    e.Result = _Batches[_Index];
                }
                else
                {
                    OnDoWork(sender, e, _Batches[_Index]);
                }
            }
        }

        protected override void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_Index < _Batches.Count)
            {
                if (State == ProgressDialogState.Running)
                {
                    TItems[] batch = _Batches[_Index];
                    if (State != ProgressDialogState.Paused)
                    {
                        // Shows the count left after this batch: with Maximum 12, Value 0 and a
                        // batch of 5 it reads "Items remaining: 7 (5/b)", and the suffix appears
                        // only for batches larger than one.
                        InfoText = string.Format("Items remaining: {0}", Maximum - (Value + batch.Length)) + (batch.Length > 1 ? string.Format(" ({0}/b)", batch.Length) : string.Empty);
                    }

                    if (State == ProgressDialogState.Running)
                    {
                        // A subclass marks a failed batch by putting an Exception in e.Result,
                        // which switches the bar to its error state.
                        this.ProgressBarState = e.Result is Exception ? ProgressBarState.Error : ProgressBarState.Normal;
                    }

                    // The subclass hook runs before Increment, so Value still leaves out this
                    // batch while the hook runs.
                    OnRunWorkerCompleted(sender, e, batch);

                    Increment(batch.Length);
                }
                else if (State == ProgressDialogState.Paused)
                {
                    // Returning here keeps _Index on the same batch and skips the increment, so a
                    // paused batch is neither counted nor skipped.
                    return;
                }

                if (_Index + 1 < _Batches.Count)
                {
                    _Index += 1;
                }
                else
                {
                    // After the last batch the bar is set to full before the dialog closes.
                    Value = Maximum;

                    Close();
                }
            }
            else
            {
                // With no batches, as for an empty item array, the first completion closes the
                // dialog.
                Close();
            }
        }

        /// <summary>
        /// Override to process one batch on the worker thread, and set e.Result to an Exception to
        /// mark the batch as failed.
        /// </summary>
        protected virtual void OnDoWork(object sender, DoWorkEventArgs e, TItems[] batch)
        {

        }

        protected virtual void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e, TItems[] batch)
        {

        }
        #endregion

        #region Private Methods
        private void AppEvents_OnDisconnect(object sender, EventArgs e)
        {
            Close();
        }

        private void AppEvents_OnServerOffline(object sender, EventArgs e)
        {
            // Losing the server pauses the run until the online event resumes it.
            Pause();

            this.ProgressBarState = ProgressBarState.Paused;
            this.InfoText = "Server offline, awaiting connection...";
        }

        private void AppEvents_OnServerOnline(object sender, EventArgs e)
        {
            Resume();

            this.ProgressBarState = ProgressBarState.Normal;
            this.InfoText = "Server online, resuming connection...";
        }
        #endregion

        #region Protected Methods
        protected override void OnClosing(object sender, EventArgs e)
        {
            // Disposes the actions object on closing and clears the field, so the Actions property
            // returns the default afterwards.
            _Actions?.Dispose();
            _Actions = default(TActions);
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // Unhooks the three handlers attached in the constructor, so the event source no
            // longer calls into a disposed dialog.
            AppEvents.OnDisconnect -= new System.EventHandler(AppEvents_OnDisconnect);
            AppEvents.OnServerOnline -= new System.EventHandler(AppEvents_OnServerOnline);
            AppEvents.OnServerOffline -= new System.EventHandler(AppEvents_OnServerOffline);

            base.Dispose(disposing);
        }
        #endregion

        #region Public Constructors
        public ServerProgressDialog(TActions actions, TItems[] items)
        {
            this.MinimizeButton = true;
            this.CancelButton = true;
            this.AutoClose = true;
            this.AutoTimer = true;
            this.AutoWorkerAsync = true;

            _Index = 0;

            _Actions = actions;
            // The batch size is chosen once from the full item count; for 40 items CalcBatchSize
            // gives 10.
            _Batches = new List<TItems[]>(from b in items.Split(CalcBatchSize(items.Length)) select b.ToArray());

            this.Value = 0;
            this.Maximum = items.Length;
            // Checks that the batch list is not empty before reading the first batch's length for
            // the suffix.
            this.InfoText = string.Format("Items remaining: {0}", Maximum) + ((_Batches.Count > 0 && _Batches[0].Length > 1) ? string.Format(" ({0}/b)", _Batches.First().Length) : string.Empty);

            AppEvents.OnDisconnect += new System.EventHandler(AppEvents_OnDisconnect);
            AppEvents.OnServerOnline += new System.EventHandler(AppEvents_OnServerOnline);
            AppEvents.OnServerOffline += new System.EventHandler(AppEvents_OnServerOffline);
        }
        #endregion
    }
}

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Ixbetia.WinAGL;

namespace Ixbetia.WinACL
{
    /// <summary>
    /// Whether a progress dialog's work goes on.
    /// </summary>
    public enum ProgressDialogState
    {
        Running = 0,
        Paused = 1
    }

    /// <summary>
    /// A small window with a title, a main text, a progress bar and an information line, that
    /// runs its work in passes on a background worker: each pass calls OnDoWork off the UI thread
    /// and then OnRunWorkerCompleted on it, and the next pass starts while the dialog is running
    /// and not closed. A subclass does one step of its work per pass and calls Close after the
    /// last. Pause stops the passes, Resume starts them again.
    /// </summary>
    [DesignerCategory("Code")]
    public class ProgressDialog : Component
    {
        private Form _Form;
        private Label _MainLabel;
        private ProgressBar _ProgressBar;
        private Label _InfoLabel;
        private Label _TimeLabel;
        private Button _CancelButton;
        private BackgroundWorker _Worker;
        private Timer _Timer;
        private readonly Stopwatch _Elapsed = new Stopwatch();

        private string _TitleText = string.Empty;
        private string _MainText = string.Empty;
        private string _InfoText = string.Empty;
        private int _Value;
        private int _Maximum = 100;
        private ProgressBarState _ProgressBarState = ProgressBarState.Normal;
        private ProgressDialogState _State = ProgressDialogState.Running;
        private bool _Closed;
        private bool _Completed;

        #region Options

        /// <summary>The window has a minimize box.</summary>
        public bool MinimizeButton { get; set; }

        /// <summary>The window has a Cancel button, which closes the dialog and stops the work.</summary>
        public bool CancelButton { get; set; }

        /// <summary>
        /// Close shuts the window at once; otherwise the window stays, complete, until the user
        /// closes it.
        /// </summary>
        public bool AutoClose { get; set; }

        /// <summary>The window shows the time elapsed since it was shown.</summary>
        public bool AutoTimer { get; set; }

        /// <summary>The passes of work start by themselves when the window is shown.</summary>
        public bool AutoWorkerAsync { get; set; }

        /// <summary>Show keeps the caller waiting (ShowDialog) until the dialog closes.</summary>
        public bool Modal { get; set; }

        #endregion

        #region Texts and progress

        public string TitleText
        {
            get => _TitleText;
            set { _TitleText = value ?? string.Empty; if (_Form != null) _Form.Text = _TitleText; }
        }

        public string MainText
        {
            get => _MainText;
            set { _MainText = value ?? string.Empty; if (_MainLabel != null) _MainLabel.Text = _MainText; }
        }

        public string InfoText
        {
            get => _InfoText;
            set { _InfoText = value ?? string.Empty; if (_InfoLabel != null) _InfoLabel.Text = _InfoText; }
        }

        /// <summary>The progress, kept between 0 and Maximum.</summary>
        public int Value
        {
            get => _Value;
            set { _Value = Math.Max(0, Math.Min(_Maximum, value)); UpdateBar(); }
        }

        public int Maximum
        {
            get => _Maximum;
            set { _Maximum = Math.Max(0, value); _Value = Math.Min(_Value, _Maximum); UpdateBar(); }
        }

        /// <summary>The colour state of the bar: normal, error (red) or paused (yellow).</summary>
        public ProgressBarState ProgressBarState
        {
            get => _ProgressBarState;
            set { _ProgressBarState = value; UpdateBar(); }
        }

        public ProgressDialogState State => _State;

        public void Increment(int value) => Value = _Value + value;

        #endregion

        #region Running

        /// <summary>Stops starting new passes; the pass under way finishes.</summary>
        public void Pause()
        {
            _State = ProgressDialogState.Paused;
        }

        /// <summary>Starts the passes again after Pause.</summary>
        public void Resume()
        {
            if (_State == ProgressDialogState.Running) return;
            _State = ProgressDialogState.Running;
            RunNext();
        }

        /// <summary>
        /// Ends the work: OnClosing runs once, no new pass starts, and the window closes (with
        /// AutoClose) or stays showing the finished progress until the user closes it.
        /// </summary>
        public void Close()
        {
            if (_Completed) return;
            _Completed = true;
            _Timer?.Stop();
            _Elapsed.Stop();
            OnClosing(this, EventArgs.Empty);
            if (AutoClose || _Form == null)
                CloseForm();
            else if (_CancelButton != null)
            {
                _CancelButton.Text = "Close";
                _CancelButton.Visible = true;
            }
        }

        /// <summary>
        /// Shows the window over the owner and starts the work when AutoWorkerAsync is set.
        /// </summary>
        public void Show(IWin32Window owner)
        {
            if (_Form == null) CreateForm();
            if (AutoWorkerAsync) _Form.Shown += (s, e) => RunNext();
            if (Modal)
            {
                _Form.ShowDialog(owner);
                Dispose();
            }
            else
                _Form.Show(owner);
        }

        protected virtual void OnDoWork(object sender, DoWorkEventArgs e)
        {
        }

        protected virtual void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        protected virtual void OnClosing(object sender, EventArgs e)
        {
        }

        private void RunNext()
        {
            if (_Completed || _Closed || _State != ProgressDialogState.Running) return;
            if (_Worker == null)
            {
                _Worker = new BackgroundWorker();
                _Worker.DoWork += (s, e) => OnDoWork(s, e);
                _Worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            }
            if (!_Worker.IsBusy)
            {
                if (AutoTimer && !_Elapsed.IsRunning && !_Completed) { _Elapsed.Start(); _Timer?.Start(); }
                _Worker.RunWorkerAsync();
            }
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_Closed) return;
            OnRunWorkerCompleted(sender, e);
            RunNext();
        }

        #endregion

        #region Window

        private void CreateForm()
        {
            _Form = new Form
            {
                Text = _TitleText,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MaximizeBox = false,
                MinimizeBox = MinimizeButton,
                ShowInTaskbar = MinimizeButton,
                StartPosition = FormStartPosition.CenterParent,
                ClientSize = new Size(400, 130),
                Font = SystemFonts.MessageBoxFont
            };
            _MainLabel = new Label { Text = _MainText, AutoEllipsis = true, Location = new Point(12, 10), Size = new Size(376, 22), Font = new Font(_Form.Font.FontFamily, _Form.Font.Size + 2f) };
            _ProgressBar = new ProgressBar { Location = new Point(12, 38), Size = new Size(376, 18), Minimum = 0, Style = ProgressBarStyle.Continuous };
            _InfoLabel = new Label { Text = _InfoText, AutoEllipsis = true, Location = new Point(12, 62), Size = new Size(376, 18) };
            _TimeLabel = new Label { AutoEllipsis = true, Location = new Point(12, 96), Size = new Size(280, 18), Visible = AutoTimer, ForeColor = SystemColors.GrayText };
            _CancelButton = new Button { Text = "Cancel", Location = new Point(313, 92), Size = new Size(75, 25), Visible = CancelButton };
            _CancelButton.Click += (s, e) => CloseForm();
            _Form.Controls.AddRange(new Control[] { _MainLabel, _ProgressBar, _InfoLabel, _TimeLabel, _CancelButton });
            _Form.FormClosed += Form_FormClosed;
            if (AutoTimer)
            {
                _Timer = new Timer { Interval = 1000 };
                _Timer.Tick += (s, e) => _TimeLabel.Text = "Elapsed time: " + _Elapsed.Elapsed.ToString(@"hh\:mm\:ss");
            }
            UpdateBar();
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            _Closed = true;
            _Timer?.Stop();
            // A window closed by the user (Cancel or the close box) ends the work too.
            if (!_Completed)
            {
                _Completed = true;
                _Elapsed.Stop();
                OnClosing(this, EventArgs.Empty);
            }
            // The dialog is done once its window has closed; a modal one is disposed when
            // ShowDialog returns.
            if (!Modal) Dispose();
        }

        private void CloseForm()
        {
            if (_Form != null && !_Form.IsDisposed && _Form.Visible)
                _Form.Close();
        }

        private void UpdateBar()
        {
            if (_ProgressBar == null) return;
            _ProgressBar.Maximum = Math.Max(1, _Maximum);
            _ProgressBar.Value = Math.Min(_Value, _ProgressBar.Maximum);
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && _ProgressBar.IsHandleCreated)
                _ProgressBar.SetProgressBarState(_ProgressBarState);
            else
                _ProgressBar.ForeColor = _ProgressBarState == ProgressBarState.Error ? Color.Red : _ProgressBarState == ProgressBarState.Paused ? Color.Goldenrod : SystemColors.Highlight;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _Timer?.Dispose();
                _Worker?.Dispose();
                _Form?.Dispose();
                _Timer = null;
                _Worker = null;
                _Form = null;
            }
            base.Dispose(disposing);
        }
    }
}

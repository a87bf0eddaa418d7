using System;
using System.Windows.Forms;
using Ixbetia.WinACL;
using Steema.TeeChart;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// The chart settings dialog: the settings view of a chart, opened on the chart part the user
    /// clicked. Every change is reported to the caller's callback as a ChartSetting action whose
    /// WParam is the ChartSettingEventArgs; Close returns OK once anything was changed.
    /// </summary>
    internal class frmSettings : Form
    {
        private readonly TChart _Control;
        private readonly object _Selected;
        private readonly DialogActionEventHandler _Callback;
        private readonly ChartSettingsView _View;
        private readonly Button _Close;

        public frmSettings(TChart control, object selected, DialogActionEventHandler callback)
        {
            _Control = control;
            _Selected = selected;
            _Callback = callback;

            _View = new ChartSettingsView { Dock = DockStyle.Fill };
            _Close = new Button { Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };

            SuspendLayout();
            Text = "Chart Settings";
            ClientSize = new System.Drawing.Size(360, 480);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            Controls.Add(_View);
            Controls.Add(_Close);
            CancelButton = _Close;
            ResumeLayout(false);

            _View.OnChange += View_OnChange;
            _Close.Click += (s, e) => Close();
            Load += (s, e) => _View.ShowSettings(_Control, _Selected);
            FormClosing += (s, e) => DialogResult = _View.Changed ? DialogResult.OK : DialogResult.Cancel;
        }

        private void View_OnChange(object sender, ChartSettingEventArgs e)
        {
            _Callback?.Invoke(this, new DialogActionEventArgs(DialogAction.ChartSetting, e));
        }
    }
}

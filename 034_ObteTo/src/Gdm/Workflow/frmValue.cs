/*
 * ShowVariable fills the labels, the text box and the navigation buttons from the current
 * variable, and runs on load and after each move. KeepValue writes the text back before every move
 * and on OK, so edits are not lost while stepping through the list. Cancel closes without calling
 * KeepValue, but values kept by earlier moves stay in their variables.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Workflow.API;

namespace ObteTo.Gdm.Workflow
{
    /// <summary>
    /// Dialog that edits the value of a step or argument variable as text (the variable's value
    /// parses it by its kind). With a navigator, Previous and Next keep the edit and move to the
    /// neighbouring variable of the caller's list, which the navigator selects and refreshes.
    /// A read-only variable is shown but not changed. The editor lists no step results, so
    /// hideStepResults changes nothing here.
    /// </summary>
    internal class frmValue : Form
    {
        private readonly WorkflowManager _Manager;
        private readonly IListNavigator<Variable> _Navigator;
        private readonly bool _HideStepResults;
        private readonly bool _ReadOnly;
        private Variable _Variable;

        private Label lblName;
        private Label lblDescription;
        private TextBox txtValue;
        private Button btnPrevious;
        private Button btnNext;
        private Button btnOK;
        private Button btnCancel;

        public frmValue(WorkflowManager manager, IListNavigator<Variable> navigator, Variable variable, bool hideStepResults, bool readOnly)
        {
            InitializeComponent();
            _Manager = manager;
            _Navigator = navigator;
            // A null variable is replaced by an empty one so ShowVariable can read its name and
            // kind.
            _Variable = variable ?? new Variable();
            _HideStepResults = hideStepResults;
            _ReadOnly = readOnly;
        }

        private void frmValue_Load(object sender, EventArgs e)
        {
            SettingsManager.ApplyTheme(this);
            ShowVariable();
        }

        private void ShowVariable()
        {
            lblName.Text = _Variable.Name + " (" + _Variable.Kind + ")";
            lblDescription.Text = _Variable.DisplayDescription;
            // The box shows the variable's default value as text, or stays empty when it has none.
            txtValue.Text = _Variable.HasDefaultValue ? _Variable.DefaultValue.ToString() : string.Empty;
            txtValue.ReadOnly = _ReadOnly;
            // Each call re-reads HasPrevious and HasNext, so at either end of the list the
            // matching button is disabled. With no navigator both stay off, which keeps the click
            // handlers from calling a null navigator.
            btnPrevious.Enabled = _Navigator != null && _Navigator.HasPrevious;
            btnNext.Enabled = _Navigator != null && _Navigator.HasNext;
        }

        /// <summary>
        /// Writes the edited text into the variable and lets the navigator refresh its row; a
        /// read-only variable is left as it is.
        /// </summary>
        private void KeepValue()
        {
            if (_ReadOnly) return;
            _Variable.SetValue(txtValue.Text);
            _Navigator?.Update(_Variable);
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            KeepValue();
            // A null from the navigator keeps the current variable on screen.
            _Variable = _Navigator.GetPrevious() ?? _Variable;
            ShowVariable();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            KeepValue();
            _Variable = _Navigator.GetNext() ?? _Variable;
            ShowVariable();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            KeepValue();
            // SelVariable is set even for a read-only variable, which is then unchanged.
            _Manager.SelVariable = _Variable;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            lblName = new Label { Name = "lblName", Location = new Point(12, 12), Size = new Size(400, 16), Font = new Font(SystemFonts.DialogFont, FontStyle.Bold) };
            lblDescription = new Label { Name = "lblDescription", Location = new Point(12, 32), Size = new Size(400, 30) };
            txtValue = new TextBox { Name = "txtValue", Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(12, 66), Size = new Size(400, 120), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, TabIndex = 0 };
            btnPrevious = new Button { Name = "btnPrevious", Text = "< &Previous", Location = new Point(12, 196), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Left, TabIndex = 1 };
            btnNext = new Button { Name = "btnNext", Text = "&Next >", Location = new Point(93, 196), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Left, TabIndex = 2 };
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(256, 196), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, TabIndex = 3 };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(337, 196), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, TabIndex = 4 };
            btnPrevious.Click += btnPrevious_Click;
            btnNext.Click += btnNext_Click;
            btnOK.Click += btnOK_Click;
            SuspendLayout();
            CancelButton = btnCancel;
            ClientSize = new Size(424, 231);
            Controls.AddRange(new Control[] { lblName, lblDescription, txtValue, btnPrevious, btnNext, btnOK, btnCancel });
            MinimizeBox = false;
            Name = "frmValue";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Value";
            Load += frmValue_Load;
            ResumeLayout(false);
        }
    }
}
